/*
 * Ties a code text box to a name label through a catalog table described by its row in syslookup,
 * or looks up one code with no controls. Every public constructor first runs the private one,
 * which reads the key column, the name column for the current language and the dialog caption.
 * Find tries an exact match and, when picking is allowed, falls back to Pick, a modal grid of
 * candidates. The result is left in drvReturn, which the text-box handler then copies back into
 * the controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
    public class LookUpLib
    {
        /// <summary>
        /// Set to null at the start of each Find, so after a Find it holds only that call's exact
        /// match or pick.
        /// </summary>
        public DataRowView drvReturn;
        private readonly bool required, show;
        private readonly string filter, table;
        private string keyColumn, nameColumn, caption;

        public LookUpLib(FATextBox txt, FALabel lbl, bool required, bool show, string table)
            : this(txt, lbl, required, show, "", table)
        {
        }

        public LookUpLib(FATextBox txt, FALabel lbl, bool required, bool show, string filter, string table)
            : this(required, show, filter, table)
        {
            // Name returns "" for an empty code without querying.
            lbl.Value = Name(Public.Get_String(txt.Value));
            // The handler captures this object, so the caller need not keep a reference for the
            // lookup to keep working.
            txt.Validated += delegate
            {
                string value = Public.Get_String(txt.Value).Trim();
                // A non-empty code equal to txt.OldValue only refreshes the label and skips Find
                // and its dialog.
                if (value != "" && value == Public.Get_String(txt.OldValue).Trim())
                {
                    lbl.Value = Name(value);
                    return;
                }
                Find(value);
                if (drvReturn != null)
                {
                    txt.Value = Public.Get_String(drvReturn[keyColumn]).Trim();
                    lbl.Value = Public.Get_String(drvReturn[nameColumn]);
                }
                else if (value == "" || required)
                {
                    txt.Value = "";
                    lbl.Value = "";
                }
                else
                    lbl.Value = "";
            };
        }

        public LookUpLib(string value, bool required, bool show, string table)
            : this(value, required, show, "", table)
        {
        }

        public LookUpLib(string value, bool required, bool show, string filter, string table)
            : this(required, show, filter, table)
        {
            // The result, possibly picked in the dialog, is read from drvReturn.
            Find(value.Trim());
        }

        /// <summary>
        /// Rows[0] fails when the table has no entry in syslookup. An empty filter becomes 1=1 so
        /// it can go into a WHERE clause unchanged.
        /// </summary>
        private LookUpLib(bool required, bool show, string filter, string table)
        {
            this.required = required;
            this.show = show;
            this.filter = string.IsNullOrEmpty(filter) ? "1=1" : filter;
            this.table = table;
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.syscn, "SELECT * FROM syslookup WHERE table_name = '" + table + "'", "syslookup", ref ds);
            DataRow def = ds.Tables["syslookup"].Rows[0];
            keyColumn = Public.Get_String(def["key_col"]).Trim();
            nameColumn = Public.Get_String(def[Public.M_LAN == "E" && Public.Get_String(def["name_col2"]).Trim() != "" ? "name_col2" : "name_col"]).Trim();
            caption = Public.Get_String(def[Public.M_LAN == "E" ? "caption_e" : "caption_v"]);
        }

        private string Name(string value)
        {
            if (value == "") return "";
            // The filter is wrapped in parentheses so an OR inside it cannot bypass the key test.
            // Example: filter cc_yn = 1 and code A'B give (cc_yn = 1) AND key_col = 'A''B'.
            return Public.Get_String(Sql.GetValue(Public.cn, table, nameColumn, string.Format("({0}) AND {1} = '{2}'", filter, keyColumn, value.Replace("'", "''"))));
        }

        private void Find(string value)
        {
            drvReturn = null;
            DataSet ds = new DataSet();
            // Loads every filtered row in key order, then matches in memory through the DataView.
            Sql.SQLRetrieve(Public.cn, string.Format("SELECT * FROM {0} WHERE {1} ORDER BY {2}", table, filter, keyColumn), table, ref ds);
            DataView view = new DataView(ds.Tables[table]);
            string text = value.Replace("'", "''");
            // Ignores padding around the stored key, and uses the text before the LIKE escaping
            // below.
            view.RowFilter = string.Format("TRIM({0}) = '{1}'", keyColumn, text);
            // Brackets LIKE wildcards for the DataView. [ goes first so the brackets added for *
            // and % are not escaped again: 10%[A] becomes 10[%][[]A].
            text = text.Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            if (value != "" && view.Count > 0)
            {
                drvReturn = view[0];
                return;
            }
            if (!show || (value == "" && !required)) return;
            // Offers rows whose key or name contains the text, or the whole table if none do. An
            // empty required code gives %% and lists every row.
            view.RowFilter = string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", keyColumn, nameColumn, text);
            if (view.Count == 0) view.RowFilter = "";
            drvReturn = Pick(view);
        }

        /// <summary>
        /// Double-click or Enter sets DialogResult OK, which ends ShowDialog. Any other close, or
        /// an empty view, returns null, and OK with no current row falls back to the first row.
        /// </summary>
        private DataRowView Pick(DataView view)
        {
            using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
            {
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.AutoGenerateColumns = false;
                grid.Columns.Add(keyColumn, Public.M_LAN == "E" ? "Code" : "Mã");
                grid.Columns.Add(nameColumn, Public.M_LAN == "E" ? "Name" : "Tên");
                grid.Columns[0].DataPropertyName = keyColumn;
                grid.Columns[1].DataPropertyName = nameColumn;
                grid.Columns[1].Width = 300;
                grid.DataSource = view;
                grid.CellDoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                grid.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter) form.DialogResult = DialogResult.OK;
                };
                form.Text = caption;
                form.Size = new Size(500, 350);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(grid);
                if (form.ShowDialog() != DialogResult.OK || view.Count == 0) return null;
                return grid.CurrentRow == null ? view[0] : (DataRowView)grid.CurrentRow.DataBoundItem;
            }
        }
    }
}
