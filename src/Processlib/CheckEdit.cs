/*
 * Allows a voucher when the option holds no date, or when the voucher's date falls strictly after
 * that date.
 */
using FA.Global;

namespace Processlib
{
    public class CheckEdit
    {
        public static bool PoProcess(string stt_rec, string ma_ct)
        {
            string closing = Options.Str("M_PO_KS").Trim();
            if (closing == "") return true;
            // The voucher header table name is read from dmct for the given voucher code.
            string table = Public.Get_String(Sql.GetValue(Public.syscn, "dmct", "m_phdbf", "ma_ct = '" + ma_ct.Replace("'", "''") + "'")).Trim();
            object date = Sql.GetValue(Public.cn, table, "ngay_ct", "stt_rec = '" + stt_rec.Replace("'", "''") + "'");
            return Public.Get_DateTime(date) > Public.Get_DateTime(closing);
        }
    }
}
