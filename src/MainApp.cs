/*
 * Starts a desktop voucher form for the quality-check posting business object. It opens the
 * connection, reads a document code and an optional record key from the command line, builds a
 * header filter, loads the data and hands the shared state to the static voucherlib members before
 * running the form. Those static members are set before VoucherInit and frmVoucher_Init are
 * called. The connection is closed after the form exits or when any step throws.
 */
using System;
using FA.Global;
using FA.Business;
using System.Windows.Forms;
using voucherlib;
using Message = FA.Global.Message;

namespace voucher
{
	public class MainApp
	{
		/// <summary>
		/// Set to true just before the message loop starts, after all form setup has finished.
		/// </summary>
		public static bool IsInitComponent = false;
		[STAThread]
		static void Main(string[] args)
		{
            Public.CreateConnection();
            Public.CreatePublic();
			voucherlib.voucherlib vlib = new voucherlib.voucherlib();

            string ma_ct = "";
			string stt_rec = "";
			// With two arguments, the first is the document code and the second the record key.
			// With one, only the code is set. With none, both stay empty.
			if (args.Length==2)
            {
                stt_rec = args[1];
                ma_ct = args[0];
            }
			else if (args.Length==1)
			{
				stt_rec = "";
				ma_ct = args[0];
            }
			 
            Application.CurrentCulture = Public.ci;
			try
            {
                // Only a logged-in user gets past this check; otherwise Main returns without
                // showing a form.
                if (Security.isLogin())
                {
                    Public.SysID = "QCTran";
                    Message.InitMessage(Public.SysID);
                    BusinessTier bt = new QualityCheckPosting();
                    bt.PhOrder = voucherlib.voucherlib.PhOrderDefault;
                    bt.CtOrder = voucherlib.voucherlib.CtOrderDefault;

                    string filter = "";
                    // A given record key limits the read to that record. Otherwise records of the
                    // default unit are read, and users without read rights get only the ones they
                    // created.
                    if (stt_rec != string.Empty)
                        filter = string.Format("status <> '*' AND stt_rec = '{0}'", stt_rec.Replace("'", "''"));
                    else
                    {
                        filter = string.Format("status <> '*'");
                        filter += string.Format(" AND ma_dvcs = '{0}'", string.Concat(Session.DfUnit).Replace("'", "''"));
                        if (!Security.CheckRights("read"))
                        {
                            filter += string.Format(" AND user_id0 = {0}", Session.CurrUserId);
                        }
                    }
                    voucher frmVoucher = new voucher();
                    DmCt boDmct = new DmCt(ma_ct);
                    voucherlib.voucherlib.Ma_Ct = ma_ct;
                    voucherlib.voucherlib.boDmct = boDmct;
                    voucherlib.voucherlib.boVoucher = bt;

                    bt.PhWhere = voucherlib.voucherlib.GetPhWhere(filter);

                    voucherlib.voucherlib.boVoucher.First = boDmct.M_Sl_Ct0;

                    voucherlib.voucherlib.dsVoucher = bt.ReadData();
                    voucherlib.voucherlib.ListTableNames = new string[] {
                        "phqc",
                        "ctqc",
                        "ctloqc1",
                    };
                    voucherlib.voucherlib.frmVoucher = frmVoucher;
                    voucherlib.voucherlib.frmVoucherFirstControl = frmVoucher.txtma_bp;
                    voucherlib.voucherlib.vlib = vlib;

                    voucherlib.voucherlib.VoucherInit(true);
                    vlib.frmVoucher_Init(frmVoucher);

                    frmVoucher.Text = Message.Str("000");

                    voucherlib.voucherlib.ListDataViews[0].RowFilter = "status <> '*'";
                    voucherlib.voucherlib.ListDataViews[1].Sort = "stt_rec, ln";

                    IsInitComponent = true;
                    Application.Run(frmVoucher);

                    // Reached when the form closes without an exception; the catch block closes
                    // the connection on errors.
                    Public.CloseConnection();
                }
            }
			catch(Exception ex)
			{
				Public.PrintError(ex);
				Public.CloseConnection();
			}
        }

	}
}
