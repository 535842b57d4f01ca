/*
 * Fills a combo from a query returning id and name columns, inserts an All row carrying allValue
 * at the top and selects it. The caption is English only for language E.
 */
using System.Data;
using FA.Form.Control;
using FA.Global;
using Npgsql;

namespace SoreportLib
{
    public class Control
    {
        public static void Init_Combobox(FACombo combo, NpgsqlConnection cn, string table, string sql, string allValue)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(cn, sql, table, ref ds);
            DataTable dt = ds.Tables[table];
            DataRow all = dt.NewRow();
            all["id"] = allValue;
            all["name"] = Public.M_LAN == "E" ? "All" : "Tất cả";
            dt.Rows.InsertAt(all, 0);
            combo.SetItems(dt, "id", "name");
            combo.SelectedIndex = 0;
        }
    }
}
