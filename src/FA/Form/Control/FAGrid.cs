/*
 * Applies column settings stored in sysgrid for one grid id, in col_order: caption by language,
 * width, format, visibility and editability. Defined columns move into that order after column 0,
 * and every column after them is hidden.
 */
using System.Collections.Generic;
using System.Data;
using C1.Win.C1FlexGrid;
using FA.Global;

namespace FA.Form.Control
{
    public class FAGrid : C1FlexGrid
    {
        public void SetGridDefine(string gridId)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.syscn, "SELECT col_name, caption_v, caption_e, width, format, visible, editable FROM sysgrid WHERE grid_id = '"
                + gridId.Replace("'", "''") + "' ORDER BY col_order, col_name", "sysgrid", ref ds);
            DataTable dt = ds.Tables["sysgrid"];
            // With no definition rows, the grid keeps its current layout.
            if (dt == null || dt.Rows.Count == 0) return;
            List<Column> defined = new List<Column>();
            foreach (DataRow r in dt.Rows)
            {
                Column c = Cols[Public.Get_String(r["col_name"]).Trim()];
                // Names without a matching column are skipped, and for a repeated name only the
                // first row applies.
                if (c == null || defined.Contains(c)) continue;
                // Uses the English caption when M_LAN is "E" and falls back to caption_v when that
                // is empty.
                string caption = Public.Get_String(r[Public.M_LAN == "E" ? "caption_e" : "caption_v"]);
                if (caption == "") caption = Public.Get_String(r["caption_v"]);
                if (caption != "") c.Caption = caption;
                c.Width = Public.Get_Int(r["width"]);
                c.Format = Public.Get_String(r["format"]).Trim();
                c.Visible = Public.Get_Int(r["visible"]) == 1;
                c.AllowEditing = Public.Get_Int(r["editable"]) == 1;
                // Column 0 stays in place, so the third defined column lands at index 3.
                Cols.Move(Cols.IndexOf(c), defined.Count + 1);
                defined.Add(c);
            }
            // Columns with no sysgrid row end up after the defined ones and are hidden.
            for (int k = defined.Count + 1; k < Cols.Count; k++)
                Cols[k].Visible = false;
        }

        public void EditCell(int row, int col, object value)
        {
            EditValue(row, col, value);
        }
    }
}
