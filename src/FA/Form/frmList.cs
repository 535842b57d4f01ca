/*
 * Lookup form that shows the "phxx" table from the shared business object in a grid and tracks the
 * current row in the static drv. Callers set boObject, the menu strings and the static click
 * handlers before showing it. OnLoad builds a File menu and a toolbar from comma-separated lists,
 * and each menu item and button routes its click to the static handler current at click time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FA.Business;
using FA.Form.Control;
using FA.Global;

namespace FA.Form
{
	public class frmList : FAForm
	{
		/// <summary>
		/// Static, so every instance shares them and the last form loaded sets them.
		/// </summary>
		public static DataSet ds;
		public static DataView dv;
		public static DataRowView drv;
		public static BusinessTier boObject;
		public static frmList FormList;
		public static EventHandler menuEventHandler;
		public static ToolBarButtonClickEventHandler toolbarButtonClickEventHandler;
		public FAGrid grdLookUp;
		public CurrencyManager cm;
		public string MenuItemsTexts = "", MenuItemsShortCuts = "", MenuItemsPics = "";
		public bool SetSecurity;
		private readonly string sysId;

		public frmList()
		{
			sysId = Public.SysID;
			drv = null;
			grdLookUp = new FAGrid();
			grdLookUp.Name = "grdLookUp";
			grdLookUp.Dock = DockStyle.Fill;
			Controls.Add(grdLookUp);
			StartPosition = FormStartPosition.CenterScreen;
		}

		protected override void OnLoad(EventArgs e)
		{
			string[] texts = MenuItemsTexts.Split(','), keys = MenuItemsShortCuts.Split(','), pics = MenuItemsPics.Split(',');
			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add(Public.M_LAN == "E" ? "&File" : "&Tệp");
			ToolBar bar = new ToolBar();
			bar.Name = "tbFile";
			bar.Appearance = ToolBarAppearance.Flat;
			bar.TextAlign = ToolBarTextAlign.Right;
			// The static field is read on each click, so the handler can be set or replaced after
			// load.
			bar.ButtonClick += delegate(object s, ToolBarButtonClickEventArgs a) { if (toolbarButtonClickEventHandler != null) toolbarButtonClickEventHandler(s, a); };
			// Split on an empty string yields one empty entry, so this check keeps an empty list
			// from creating an item.
			for (int i = 0; i < texts.Length && MenuItemsTexts != ""; i++)
			{
				string t = texts[i].Trim();
				MenuItem m = new MenuItem(t, delegate(object s, EventArgs a) { if (menuEventHandler != null) menuEventHandler(s, a); });
				int k;
				// The shortcut is a numeric Shortcut value; a missing, non-numeric or zero entry
				// leaves the item without one.
				if (i < keys.Length && int.TryParse(keys[i].Trim(), out k) && k != 0)
					m.Shortcut = (Shortcut)k;
				file.MenuItems.Add(m);
				// "-" becomes a toolbar separator, and & mnemonics are removed from button text.
				ToolBarButton b = new ToolBarButton(t == "-" ? "" : t.Replace("&", ""));
				b.ImageIndex = i;
				b.Style = t == "-" ? ToolBarButtonStyle.Separator : ToolBarButtonStyle.PushButton;
				// The MenuItemsPics entries are used as tooltip text.
				b.ToolTipText = i < pics.Length ? pics[i].Trim() : "";
				bar.Buttons.Add(b);
			}
			Menu = menu;
			Controls.Add(bar);
			// boObject must be set and must return a DataSet that contains a "phxx" table.
			ds = boObject.ReadData();
			dv = new DataView(ds.Tables["phxx"]);
			grdLookUp.SetDataBinding(dv, null);
			grdLookUp.SetGridDefine(sysId + "_list");
			cm = (CurrencyManager)BindingContext[dv];
			// drv becomes null whenever the position falls outside the view.
			cm.PositionChanged += delegate { drv = cm.Position >= 0 && cm.Position < dv.Count ? dv[cm.Position] : null; };
			// Sets the first value, since PositionChanged has not fired yet.
			drv = dv.Count > 0 ? dv[Math.Max(cm.Position, 0)] : null;
			if (Text == "")
				Text = Public.M_LAN == "E" ? "Select documents" : "Chọn chứng từ";
			base.OnLoad(e);
		}
	}
}
