/*
 * Reads order data as a header/detail pair. The poctpr1 database function returns detail rows for
 * a date range, branch and customer. The ph77 headers with status 1 or 2 are then read for the
 * stt_rec values it returned, and the two tables are linked by stt_rec. A static helper fetches
 * the ctlo lot rows for one voucher line.
 */
using System;
using System.Data;
using FA.Data;
using FA.Global;

namespace FA.Business {
    public class Poctpr1 : BusinessTier {
        private string _so_dh;
        private string _ma_kh;
        private string _ma_dvcs;
        private DateTime _ngay_ct1;
        private DateTime _ngay_ct2;
        public Poctpr1() {}

        public string BranchCode {
            set { _ma_dvcs = value; }
            get { return _ma_dvcs; }
        }

        public string CustomerCode {
            get { return _ma_kh; }
            set { _ma_kh = value; }
        }

        public string OrderNumber {
            get { return _so_dh; }
            set { _so_dh = value; }
        }

        public DateTime Ngay_ct2 {
            get { return _ngay_ct2; }
            set { _ngay_ct2 = value; }
        }

        public DateTime Ngay_ct1 {
            get { return _ngay_ct1; }
            set { _ngay_ct1 = value; }
        }

        private static string EscapeSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        public override DataSet ReadData() {
            DataSet dt = new DataSet("poctpr1");
            DataTable tmp_ct = null;
            DataTable tmp_phxx = null;
            string sSQLfx = string.Empty;

            string strSQL = " select  0 as tag,* from poctpr1(" +
                    "'" + FA.Global.Public.Convert_to_en_US(_ngay_ct1) + "', " +
                    "'" + FA.Global.Public.Convert_to_en_US(_ngay_ct2) + "', " +
                    "'" + EscapeSql(_ma_dvcs) + "', " +
                    "'" + EscapeSql(_ma_kh) + "') ";

            // Each detail row gets tag 0, and the same query text is reused below as a subquery,
            // so headers and details come from one selection.
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, strSQL, "ct77", ref dt);
            tmp_ct = dt.Tables["ct77"];

            sSQLfx = string.Format(" SELECT 0 as tag, * ");
            sSQLfx += string.Format(" FROM ph77 ");
            sSQLfx += string.Format(" WHERE status IN ('1', '2') AND stt_rec IN (SELECT stt_rec FROM ({0}) a)", strSQL);
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, sSQLfx, "phxx", ref dt);
            tmp_phxx = dt.Tables["phxx"];
            // Setting stt_rec as key requires it to be unique among the returned headers;
            // otherwise this assignment throws.
            tmp_phxx.PrimaryKey = new DataColumn[] { tmp_phxx.Columns["stt_rec"] };

            // The final false skips creating constraints, so a detail row whose header was left
            // out by the status filter does not cause an error.
            DataRelation r11 = new DataRelation("rPh_Ct", tmp_phxx.Columns["stt_rec"], tmp_ct.Columns["stt_rec"], false);
            dt.Relations.Add(r11);

            return dt;
        }

        /// <summary>
        /// Any failure, including a database error, yields null instead of a table, so callers must
        /// check for null. The line number is an int and goes into the SQL unquoted.
        /// </summary>
        public static DataTable Getctlo(string _stt_rec, int _ln_item) {
            try {
                string strSQL = "SELECT * FROM ctlo where stt_rec = '" + EscapeSql(_stt_rec) + "' AND ln_item = " + _ln_item;
                DataSet dtctlo = new DataSet();
                FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, strSQL, "ctlo", ref dtctlo);

                return dtctlo.Tables["ctlo"];
            } catch { return null; }
        }
    }
}
