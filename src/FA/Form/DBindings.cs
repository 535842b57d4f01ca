/*
 * Recursively binds the Value property of each control whose lowercased name is the prefix
 * followed by a column name of the view; e.g. prefix "txt" binds "txtMa_Vt" to ma_vt.
 */
using System.Data;
using System.Windows.Forms;

namespace FA.Form
{
    public class DBindings
    {
        public static void Set(string prefix, System.Windows.Forms.Control parent, DataView view)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                string name = c.Name.ToLower();
                if (name.StartsWith(prefix.ToLower()) && view.Table.Columns.Contains(name.Substring(prefix.Length)))
                {
                    c.DataBindings.Clear();
                    // Old bindings are cleared first; values go back to the view on validation
                    // with formatting enabled, and the control must have a Value property.
                    c.DataBindings.Add(new Binding("Value", view, name.Substring(prefix.Length), true, DataSourceUpdateMode.OnValidation, null));
                }
                Set(prefix, c, view);
            }
        }
    }
}
