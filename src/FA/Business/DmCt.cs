/*
 * Loads one dmct row by its code when constructed and serves that snapshot through trimmed or
 * integer properties; only So_Ct goes back to the database on each read and write, so it always
 * reflects the stored counter rather than the cached row.
 */
using System.Data;
using FA.Global;

namespace FA.Business
{
    public class DmCt
    {
        private readonly DataRow row;

        public DmCt(string maCt)
        {
            DataSet ds = new DataSet();
            // Quotes in the code are doubled so it stays inside the SQL literal, e.g. O'K becomes
            // 'O''K'.
            Sql.SQLRetrieve(Public.syscn, "SELECT * FROM dmct WHERE ma_ct = '" + maCt.Replace("'", "''") + "'", "dmct", ref ds);
            // The code must exist: with no matching row, Rows[0] throws, and if the query failed
            // the table is missing and this line throws as well.
            row = ds.Tables["dmct"].Rows[0];
        }

        public string Ma_Ct { get { return Public.Get_String(row["ma_ct"]).Trim(); } }
        public string M_Ph { get { return Public.Get_String(row["m_phdbf"]).Trim(); } }
        public string M_Ct { get { return Public.Get_String(row["m_ctdbf"]).Trim(); } }
        public int M_Sl_Ct0 { get { return Public.Get_Int(row["m_sl_ct0"]); } }
        public int M_Ngay_Ct { get { return Public.Get_Int(row["m_ngay_ct"]); } }
        public string Tieu_De_Ct { get { return Public.Get_String(row["tieu_de_ct"]); } }
        public string Tieu_De_Ct2 { get { return Public.Get_String(row["tieu_de_ct2"]); } }
        public int So_Lien { get { return Public.Get_Int(row["so_lien"]); } }
        public string M_Status { get { return Public.Get_String(row["m_status"]).Trim(); } }
        public int M_Ma_Gd { get { return Public.Get_Int(row["m_ma_gd"]); } }

        /// <summary>
        /// Unlike the other properties, this one bypasses the cached row; the getter re-reads so_ct
        /// by Ma_Ct, and the setter trims the value before writing it back, so a later get returns
        /// the new number.
        /// </summary>
        public string So_Ct
        {
            get { return Public.Get_String(Sql.GetValue(Public.syscn, "dmct", "so_ct", "ma_ct = '" + Ma_Ct.Replace("'", "''") + "'")).Trim(); }
            set { Sql.SQLExecute(Public.syscn, "UPDATE dmct SET so_ct = '" + value.Trim().Replace("'", "''") + "' WHERE ma_ct = '" + Ma_Ct.Replace("'", "''") + "'"); }
        }
    }
}
