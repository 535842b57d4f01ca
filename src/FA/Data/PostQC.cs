/*
 * Runs the postqc database function for the current voucher ID. If the call fails, the user gets
 * an OK/Cancel warning whose default is Cancel; OK makes Post return false, while Cancel, like
 * success, returns true.
 */
using System.Collections.Generic;
using FA.Global;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace FA.Data
{
    public class PostQC : DataTier
    {
        public PostQC(string tablename)
            : base(tablename) { }        
        protected override void ConstructDataAdapter()
        {
        }
        public static bool Post()
        {
            if (!Sql.SQLExecute(Public.cn, string.Format("SELECT postqc('{0}')", voucherlib.voucherlib.curVoucherID)))
            {
                DialogResult result = MessageBox.Show(Options.Str("M_SURE_POST"), "Save Error",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.OK) return false;
            }
            return true;
        }
        public static List<string> _Arrstt_rec_vc = new List<string>();
    }
}
