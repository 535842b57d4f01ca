/*
 * Loads quality-check voucher data in two steps. The pxatranqc1 database function returns detail
 * rows for the branch, date range and voucher number held in the properties. The ph84 headers,
 * with the customer name from dmkh, are then read only for the stt_rec values that function
 * returned. Both result tables land in one DataSet with no relation between them.
 */
using System;
using System.Data;
using FA.Data;
using FA.Global;

namespace FA.Business
{
    public class Inctpxa:BusinessTier
    {
        private string _ma_dvcs;
        private string _so_ct;
        private DateTime _ngay_ct1;
        private DateTime _ngay_ct2;

        public string BranchCode
        {
            get { return _ma_dvcs; }
            set { _ma_dvcs = value; }
        }

        public string VoucherNumber
        {
            get { return _so_ct; }
            set { _so_ct = value; }
        }

        public DateTime Ngay_ct1 {
            get { return _ngay_ct1; }
            set { _ngay_ct1 = value; }
        }

        public DateTime Ngay_ct2 {
            get { return _ngay_ct2; }
            set { _ngay_ct2 = value; }
        }

        public Inctpxa()
        {
            // Starts as an empty string, so the voucher-number argument passed to pxatranqc1 is ''
            // until VoucherNumber is set.
            _so_ct = "";
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Hara
        /// becomes O''Hara; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataSet ReadData()
        {
            DataSet dt = new DataSet("inctpxa");
            DataTable tmp_ct = null;
            DataTable tmp_ph = null;

            string where = "1=1";
      		string whereS = "1=1";

            // A bound equal to the empty date adds no date filter to the header query, though both
            // dates are still passed to the function below.
            if (_ngay_ct1 != FA.Global.Public.GetEmptyDate()) where += string.Format(" and ngay_ct >='{0}'", FA.Global.Public.Convert_to_en_US(_ngay_ct1));
            if (_ngay_ct2 != FA.Global.Public.GetEmptyDate()) where += string.Format(" and ngay_ct <='{0}'", FA.Global.Public.Convert_to_en_US(_ngay_ct2));

            if (string.Compare(_ma_dvcs, string.Empty) != 0) whereS += string.Format(" and a.ma_dvcs like '%{0}%'", EscapeSql(_ma_dvcs));

            // The function's stt_rec_pxa column is renamed to stt_rec so the header query can
            // match ph84 rows against it.
            string strSQL = " SELECT stt_rec_pxa as stt_rec, * FROM pxatranqc1(6, '{0}', '{1}', '{2}', '{3}', '')";
            strSQL = string.Format(strSQL, EscapeSql(_ma_dvcs), FA.Global.Public.Convert_to_en_US(_ngay_ct1), FA.Global.Public.Convert_to_en_US(_ngay_ct2), EscapeSql(_so_ct));

            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, strSQL, "ctqtgc12", ref dt);
            tmp_ct = dt.Tables["ctqtgc12"];

            string sSQL = string.Format(" SELECT 0 as tag, a.*, b.ten_kh");
            sSQL += string.Format(" FROM ph84 a LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh");
            sSQL += string.Format(" WHERE {0} AND {1} AND a.stt_rec in (select stt_rec from ({2}) a)", where, whereS, strSQL);
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, sSQL, "phxx", ref dt);
            tmp_ph = dt.Tables["phxx"];

            return dt;
        }
    }
}
