/*
 * Adds a Retrieve menu built from the sysmenu rows of one system; each item, when clicked, calls
 * the public parameterless method of the form named in method_name by reflection.
 */
using System.Data;
using System.Windows.Forms;
using FA.Global;

namespace FA.Form
{
    public class MenuLib
    {
        private readonly System.Windows.Forms.Form form;
        private readonly string sysId;

        public MenuLib(System.Windows.Forms.Form form, string sysId)
        {
            this.form = form;
            this.sysId = sysId;
        }

        public void AddMenuToForm()
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.syscn, "SELECT * FROM sysmenu WHERE sysid = '" + sysId.Replace("'", "''") + "' ORDER BY menu_order", "sysmenu", ref ds);
            MenuItem parent = new MenuItem(Public.M_LAN == "E" ? "&Retrieve" : "&Lấy dữ liệu");
            foreach (DataRow row in ds.Tables["sysmenu"].Rows)
            {
                // Each loop pass captures its own copy of the name; GetMethod finds only public
                // methods, and a missing name makes Invoke fail at click time rather than here.
                string method = Public.Get_String(row["method_name"]).Trim();
                parent.MenuItems.Add(Public.Get_String(row[Public.M_LAN == "E" ? "caption_e" : "caption_v"]),
                    delegate { form.GetType().GetMethod(method).Invoke(form, null); });
            }
            // A form without a main menu gets one; otherwise the item is appended to the existing
            // menu.
            if (form.Menu == null) form.Menu = new MainMenu();
            form.Menu.MenuItems.Add(parent);
        }
    }
}
