/*
 * Builds default header values for a new voucher: the next number after the voucher type's last
 * one, today's date, the base currency, and the type's status and transaction with its name. Apply
 * writes these into a header row. Each instance records itself in LastCreated.
 */
using System;
using System.Data;
using FA.Global;

namespace voucherlib
{
    public class VoucherDefault
    {
        public static VoucherDefault LastCreated;
        public string Ma_Dvcs, So_Ct, Ma_Nt, Status, Ten_Gd;
        public DateTime Ngay_Ct;
        public int Ma_Gd;

        public VoucherDefault(string ma_dvcs, string ma_ct)
        {
            Ma_Dvcs = ma_dvcs;
            So_Ct = NextNumber(voucherlib.boDmct.So_Ct);
            Ngay_Ct = DateTime.Today;
            Ma_Nt = Options.Str("M_MA_NT0");
            Status = voucherlib.boDmct.M_Status;
            Ma_Gd = voucherlib.boDmct.M_Ma_Gd;
            Ten_Gd = Public.Get_String(Sql.GetValue(Public.cn, "dmmagd", Public.M_LAN == "E" ? "ten_gd2" : "ten_gd",
                "ma_ct = '" + ma_ct.Replace("'", "''") + "' AND ma_gd = " + Ma_Gd));
            LastCreated = this;
        }

        /// <summary>
        /// Increments the trailing digits and keeps their width: AB0099 gives AB0100 and AB99 gives
        /// AB100. A number without trailing digits gets 000001 appended.
        /// </summary>
        public static string NextNumber(string number)
        {
            int start = number.Length;
            while (start > 0 && char.IsDigit(number[start - 1])) start--;
            string digits = number.Substring(start);
            if (digits == "") return number + "000001";
            return number.Substring(0, start) + (decimal.Parse(digits) + 1).ToString().PadLeft(digits.Length, '0');
        }

        public void Apply(DataRowView row)
        {
            row["ma_dvcs"] = Ma_Dvcs;
            row["so_ct"] = So_Ct;
            row["ngay_ct"] = row["ngay_lct"] = Ngay_Ct;
            row["ma_nt"] = Ma_Nt;
            // A rate of 1 matches the base currency set in Ma_Nt.
            row["ty_gia"] = 1m;
            row["status"] = Status;
            row["ma_gd"] = Ma_Gd;
            row["ten_gd"] = Ten_Gd;
        }
    }
}
