/*
 * Drives a voucher entry form using static state: the voucher DataSet, a header view plus one view
 * and grid per detail table, the header CurrencyManager cmPh, and M_MODE. M_MODE is 'U' while
 * viewing, 'A' after AddNew and 'E' after a successful Edit. Menu items and toolbar buttons send
 * command numbers 0 to 14 to Execute, gated by a 15-entry mask that RefreshForm rebuilds from
 * mode, row count and rights. Moving between headers refilters the detail views and refreshes the
 * form. Form-specific steps such as Save, Edit or Print run by name on frmVoucher, which must be
 * set before VoucherInit.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using FA.Business;
using FA.Form.Control;
using FA.Global;

namespace voucherlib
{
    public class voucherlib
    {
        public static string PhOrderDefault = "ngay_ct DESC, so_ct DESC, stt_rec DESC";
        public static string CtOrderDefault = "stt_rec, ln";
        public static string Ma_Ct = "";
        public static string Ma_Nt = "";
        public static DmCt boDmct;
        public static BusinessTier boVoucher;
        public static DataSet dsVoucher;
        public static string[] ListTableNames;
        public static DataTable[] ListDataTables;
        public static DataView[] ListDataViews;
        public static FAGrid[] ListGridDetails;
        public static Form frmVoucher;
        public static Form frmSearch;
        public static System.Windows.Forms.Control frmVoucherFirstControl;
        public static voucherlib vlib;
        public static CurrencyManager cmPh;
        public static int posPh;
        public static DataRowView drvPh;
        public static string curVoucherID = "";
        public static char M_MODE = 'U';
        public static bool FinishedLoad;
        public static string[] RequiredPh = { "so_ct", "ngay_ct", "ma_gd" };
        public static string[] RequiredCt = { "ma_vt" };
        private static StatusBar statusBar;
        /// <summary>
        /// Last id handed out by AddNew; it keeps ids strictly increasing even for two adds within
        /// the same millisecond.
        /// </summary>
        private static long lastId;

        public BitArray curMenuItemEnableState = new BitArray(15, true);
        public MenuItem[] MenuItems;
        public ToolStripButton[] ToolBarButtons;

        /// <summary>
        /// With Ma_Ct X1 and the filter status &lt;&gt; '*', this gives ma_ct = 'X1' AND (status
        /// &lt;&gt; '*'); the filter is inserted as given.
        /// </summary>
        public static string GetPhWhere(string filter)
        {
            return string.Format("ma_ct = '{0}' AND ({1})", Ma_Ct.Replace("'", "''"), filter);
        }

        /// <summary>
        /// Index 0 of ListTableNames is the header table and the rest are detail tables; detail
        /// views match nothing until a header becomes current. Grids are created only on first use,
        /// one per detail table, and headers with status * are hidden.
        /// </summary>
        public static void VoucherInit(bool first)
        {
            int n = ListTableNames.Length;
            ListDataTables = new DataTable[n];
            ListDataViews = new DataView[n];
            for (int i = 0; i < n; i++)
            {
                ListDataTables[i] = dsVoucher.Tables[ListTableNames[i]];
                ListDataViews[i] = new DataView(ListDataTables[i]);
                if (i > 0) ListDataViews[i].RowFilter = "stt_rec = ''";
            }
            ListDataViews[0].RowFilter = "status <> '*'";
            if (first || ListGridDetails == null)
            {
                ListGridDetails = new FAGrid[n - 1];
                for (int i = 1; i < n; i++)
                {
                    ListGridDetails[i - 1] = new FAGrid();
                    ListGridDetails[i - 1].KeyDown += GridDetail_KeyDown;
                }
            }
            // Detached before being re-attached, so a reload through VoucherInit(false) does not
            // run the handler twice per move.
            if (cmPh != null) cmPh.PositionChanged -= cmPh_PositionChanged;
            cmPh = (CurrencyManager)frmVoucher.BindingContext[ListDataViews[0]];
            cmPh.PositionChanged += cmPh_PositionChanged;
            M_MODE = 'U';
        }

        public static void SetDBindings()
        {
            Call("SetDBindings");
        }

        /// <summary>
        /// Recomputes the shared current-row state from cmPh, points every detail view at the
        /// current stt_rec and refreshes the form. It is also called directly with null arguments
        /// after saves, deletes and reloads, where the position may not change.
        /// </summary>
        public static void cmPh_PositionChanged(object sender, EventArgs e)
        {
            posPh = cmPh.Position;
            drvPh = cmPh.Count > 0 && posPh >= 0 ? (DataRowView)cmPh.Current : null;
            curVoucherID = drvPh == null ? "" : Public.Get_String(drvPh["stt_rec"]);
            Ma_Nt = drvPh == null ? "" : Public.Get_String(drvPh["ma_nt"]).Trim();
            for (int i = 1; i < ListDataViews.Length; i++)
                ListDataViews[i].RowFilter = "stt_rec = '" + curVoucherID.Replace("'", "''") + "'";
            RefreshForm();
        }

        public static void RefreshForm()
        {
            bool view = M_MODE == 'U', any = cmPh.Count > 0;
            // Entries follow the command numbers. Entry 1 (copy) is never enabled; 4 and 5 (save,
            // cancel) are enabled only outside view mode; 14 (exit) always is. Navigation needs
            // view mode and at least one header, while search and refresh need only view mode.
            bool[] state = { view && CheckRights("new"), false, view && any && CheckRights("edit"), view && any && CheckRights("delete"),
                !view, !view, view && any && CheckRights("print"), view, view && any, view && any, view && any, view && any, view && any, view, true };
            vlib.curMenuItemEnableState = new BitArray(state);
            // frmVoucher must declare public parameterless methods with these names, because Call
            // looks them up by name.
            Call("vFCRate");
            Call("vTextRefresh");
            Call("vCaptionRefresh");
            foreach (FAGrid grid in ListGridDetails)
                grid.AllowEditing = grid.AllowEditing && !view;
            LockControls(frmVoucher, view);
        }

        private static void LockControls(System.Windows.Forms.Control parent, bool view)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.DataBindings.Count > 0 && c is TextBoxBase) ((TextBoxBase)c).ReadOnly = view;
                LockControls(c, view);
            }
        }

        public void frmVoucher_Init(Form form)
        {
            bool en = Public.M_LAN == "E";
            string[] texts = en
                ? new[] { "&New", "Cop&y", "&Edit", "&Delete", "&Save", "&Cancel", "&Print", "Sea&rch", "&View", "&First", "P&revious", "Ne&xt", "&Last", "Re&fresh", "E&xit" }
                : new[] { "&Mới", "Sao &chép", "&Sửa", "&Xóa", "&Lưu", "&Hủy", "&In", "&Tìm", "&Xem", "Đầ&u", "&Trước", "Sa&u", "&Cuối", "Đọc &lại", "&Thoát" };
            Shortcut[] keys = { Shortcut.CtrlN, Shortcut.None, Shortcut.CtrlE, Shortcut.CtrlDel, Shortcut.CtrlS, Shortcut.None, Shortcut.CtrlP, Shortcut.CtrlF,
                Shortcut.CtrlL, Shortcut.CtrlShiftF1, Shortcut.CtrlShiftF2, Shortcut.CtrlShiftF3, Shortcut.CtrlShiftF4, Shortcut.F5, Shortcut.AltF4 };
            MenuItems = new MenuItem[15];
            ToolBarButtons = new ToolStripButton[15];
            ToolStrip toolBar = new ToolStrip();
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            for (int i = 0; i < 15; i++)
            {
                // Copies i so that each delegate keeps its own command number; the loop variable
                // itself is shared by all iterations.
                int command = i;
                MenuItems[i] = new MenuItem(texts[i], delegate { Execute(command); }, keys[i]);
                ToolBarButtons[i] = new ToolStripButton(texts[i].Replace("&", ""), null, delegate { Execute(command); });
                toolBar.Items.Add(ToolBarButtons[i]);
            }
            form.Menu = new MainMenu(new[] { new MenuItem(en ? "&Voucher" : "&Chứng từ", MenuItems) });
            statusBar = new StatusBar();
            form.Controls.Add(toolBar);
            form.Controls.Add(statusBar);
        }

        /// <summary>
        /// Applies the mask to menu items and buttons index by index, so buttons must be at least
        /// as long as items.
        /// </summary>
        public void frmVoucher_Refresh_Menu(BitArray state, MenuItem[] items, ToolStripButton[] buttons)
        {
            for (int i = 0; i < items.Length; i++)
                items[i].Enabled = buttons[i].Enabled = state[i];
        }

        public static void Execute(int command)
        {
            // Commands disabled in the current mask do nothing, whether a menu item, a button or a
            // shortcut raised them.
            if (!vlib.curMenuItemEnableState[command]) return;
            // Pushes any pending edit in the focused bound control into its row, and ends the
            // header edit, before a command reads or saves the data.
            frmVoucher.Validate();
            System.Windows.Forms.Control active = frmVoucher.ActiveControl;
            if (active != null && active.DataBindings["Value"] != null) active.DataBindings["Value"].WriteValue();
            if (cmPh.Count > 0) cmPh.EndCurrentEdit();
            switch (command)
            {
                case 0: AddNew(); break;
                case 2:
                    // The form's Edit must return a bool; true switches to edit mode.
                    if ((bool)Call("Edit"))
                    {
                        M_MODE = 'E';
                        RefreshForm();
                        FocusFirst();
                    }
                    break;
                case 3:
                    Call("Delete");
                    cmPh_PositionChanged(null, null);
                    break;
                case 4:
                    // On a failed save, the business object's exception, if there is one, is shown
                    // and the mode stays unchanged.
                    if ((bool)Call("Save")) cmPh_PositionChanged(null, null);
                    else if (boVoucher.Exception != null) Msg.Alert(boVoucher.Exception.Message);
                    break;
                case 5: CancelEdit(); break;
                case 6: Call("Print"); break;
                case 7: Call("Search"); break;
                case 8: View(); break;
                case 9: cmPh.Position = 0; break;
                // Clamped: Previous at 0 stays at 0, and Next on the last of 5 rows (index 4)
                // stays at 4.
                case 10: cmPh.Position = Math.Max(cmPh.Position - 1, 0); break;
                case 11: cmPh.Position = Math.Min(cmPh.Position + 1, cmPh.Count - 1); break;
                case 12: cmPh.Position = cmPh.Count - 1; break;
                case 13:
                    dsVoucher = boVoucher.ReadData();
                    VoucherInit(false);
                    SetDBindings();
                    cmPh_PositionChanged(null, null);
                    break;
                case 14: frmVoucher.Close(); break;
            }
        }

        private static void AddNew()
        {
            DataRow row = ListDataTables[0].NewRow();
            // Milliseconds since a fixed epoch, or one more than the last id when the clock has
            // not moved past it.
            long id = Math.Max(lastId + 1, (DateTime.UtcNow.Ticks - new DateTime(2020, 1, 1).Ticks) / TimeSpan.TicksPerMillisecond);
            lastId = id;
            // The record key is the voucher code followed by the id in base 36.
            row["stt_rec"] = Ma_Ct + Base36(id);
            row["ma_ct"] = Ma_Ct;
            row["ma_dvcs"] = Session.DfUnit;
            row["user_id0"] = Session.CurrUserId;
            row["status"] = boDmct.M_Status;
            ListDataTables[0].Rows.Add(row);
            M_MODE = 'A';
            int position = 0;
            while (ListDataViews[0][position].Row != row) position++;
            cmPh.Position = position;
            cmPh_PositionChanged(null, null);
            // After the form's AddNew, the most recently constructed VoucherDefault is written
            // into the new header. The handler then runs again so that Ma_Nt and the form reflect
            // those defaults.
            Call("AddNew");
            VoucherDefault.LastCreated.Apply(drvPh);
            cmPh.EndCurrentEdit();
            cmPh.Refresh();
            cmPh_PositionChanged(null, null);
            FocusFirst();
        }

        /// <summary>
        /// The most significant digit comes first: 1295 gives ZZ, 36 gives 10, and 0 gives an empty
        /// string.
        /// </summary>
        private static string Base36(long value)
        {
            string text = "";
            for (; value > 0; value /= 36) text = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[(int)(value % 36)] + text;
            return text;
        }

        private static void CancelEdit()
        {
            // Rejecting all changes drops an added header and its lines. If the position then
            // points past the end, such as 5 at a count of 5, it moves to 4.
            dsVoucher.RejectChanges();
            M_MODE = 'U';
            if (cmPh.Position >= cmPh.Count) cmPh.Position = cmPh.Count - 1;
            cmPh.Refresh();
            cmPh_PositionChanged(null, null);
        }

        private static void FocusFirst()
        {
            if (frmVoucherFirstControl != null) frmVoucherFirstControl.Focus();
        }

        private static void GridDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert or F4 adds a detail line, but only while adding or editing.
            if ((e.KeyCode == Keys.Insert || e.KeyCode == Keys.F4) && M_MODE != 'U')
                NewDetailRow((FAGrid)sender);
        }

        public static void NewDetailRow(FAGrid grid)
        {
            DataTable table = ListDataTables[Array.IndexOf(ListGridDetails, grid) + 1];
            DataRow row = table.NewRow();
            row["stt_rec"] = curVoucherID;
            object max = table.Compute("MAX(ln)", "stt_rec = '" + curVoucherID.Replace("'", "''") + "'");
            // Lines are spaced by 8 after the current maximum, so 16 gives 24; a voucher's first
            // line gets Int16.MinValue.
            row["ln"] = max == DBNull.Value ? Int16.MinValue : Public.Get_Int(max) + 8;
            if (table.Columns.Contains("ln_item"))
            {
                // Item fields come from the current row of the first detail grid, taking grid row
                // 1 at the lowest. If no bound row is there, no line is added.
                DataRowView line = ListGridDetails[0].Rows[Math.Max(ListGridDetails[0].Row, 1)].DataSource as DataRowView;
                if (line == null) return;
                foreach (string column in new[] { "ma_vt", "ten_vt", "ma_kho", "dvt", "he_so" })
                    row[column] = line[column];
                row["ln_item"] = line["ln"];
                row["nxt"] = 1;
            }
            table.Rows.Add(row);
        }

        public static void View()
        {
            using (Form form = new Form())
            {
                FAGrid grid = new FAGrid();
                grid.Dock = DockStyle.Fill;
                form.Text = Public.M_LAN == "E" ? "Vouchers" : "Danh sách chứng từ";
                form.Size = new Size(700, 400);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(grid);
                grid.SetDataBinding(ListDataViews[0], null);
                grid.SetGridDefine(Public.SysID + "_list");
                grid.AllowEditing = false;
                // Double-click or Enter closes the dialog with OK. Grid row r maps to header
                // position r - 1, and the current header is preselected on load.
                grid.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                grid.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) form.DialogResult = DialogResult.OK; };
                form.Load += delegate { if (cmPh.Count > 0) grid.Select(cmPh.Position + 1, 1); };
                if (form.ShowDialog(frmVoucher) == DialogResult.OK && grid.Row > 0)
                    cmPh.Position = grid.Row - 1;
            }
        }

        public static void frmVoucher_Init_Status(FACombo combo)
        {
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.syscn, string.Format("SELECT status AS id, {0} AS name FROM dmttct WHERE ma_ct = '{1}' ORDER BY status",
                Public.M_LAN == "E" ? "statusname2" : "statusname", Ma_Ct.Replace("'", "''")), "dmttct", ref ds);
            combo.SetItems(ds.Tables["dmttct"], "id", "name");
        }

        public static void frmVoucher_Init_Actions(FACombo combo)
        {
            frmVoucher_Init_Status(combo);
        }

        /// <summary>
        /// While adding or editing, leaving the currency box updates Ma_Nt. The base currency
        /// forces a rate of 1 in both the row and the box before the form recalculates.
        /// </summary>
        public static void frmVoucher_InitFC(FATextBox txtMa_Nt, FANumericTyGia txtTy_Gia)
        {
            txtMa_Nt.Validated += delegate
            {
                if (M_MODE == 'U' || drvPh == null) return;
                Ma_Nt = Public.Get_String(txtMa_Nt.Value).Trim();
                if (Ma_Nt == Options.Str("M_MA_NT0")) drvPh["ty_gia"] = txtTy_Gia.Value = 1m;
                Call("vFCRate");
                Call("EnableForeignCurrency");
            };
        }

        public static void frmVoucher_InitDateVoucher(FADateTime txtNgay_Lct, FADateTime txtNgay_Ct)
        {
            txtNgay_Lct.Validated += delegate
            {
                // Unless the voucher type's M_Ngay_Ct is 1, ngay_ct follows ngay_lct while adding
                // or editing.
                if (M_MODE != 'U' && drvPh != null && boDmct.M_Ngay_Ct != 1)
                    drvPh["ngay_ct"] = txtNgay_Ct.Value = txtNgay_Lct.Value;
            };
        }

        public static void SetGridDefine(string maCt, string table, FAGrid grid)
        {
            grid.SetGridDefine(maCt + "_" + table);
        }

        public static bool CheckRights(string right)
        {
            return Security.CheckRights(right);
        }

        /// <summary>
        /// Stops at the first blank required field, checking the header first and then each visible
        /// line of the first detail view. It shows that field's column name and returns false.
        /// </summary>
        public static bool CheckRowColEmpty()
        {
            foreach (string column in RequiredPh)
                if (Public.Get_String(drvPh[column]).Trim() == "") return Empty(column);
            foreach (DataRowView row in ListDataViews[1])
                foreach (string column in RequiredCt)
                    if (Public.Get_String(row[column]).Trim() == "") return Empty(column);
            return true;
        }

        private static bool Empty(string column)
        {
            Msg.Alert((Public.M_LAN == "E" ? "Please enter " : "Chưa nhập ") + column);
            return false;
        }

        public static void SetNotify(string text)
        {
            if (statusBar != null) statusBar.Text = text;
        }

        /// <summary>
        /// Runs a public parameterless method of frmVoucher by name and returns its result. An
        /// exception thrown inside it is rethrown as itself, with its original stack trace, rather
        /// than wrapped.
        /// </summary>
        private static object Call(string method)
        {
            MethodInfo info = frmVoucher.GetType().GetMethod(method, Type.EmptyTypes);
            try
            {
                return info.Invoke(frmVoucher, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
