/*
 * Lot dialog with an items grid over a lots grid, where the lots grid is filtered to the current
 * item's ln. The static views, grid ids and mode are set by the caller before showing it. A new
 * lot row takes its defaults from the current item, and OK sets t_opened on each item from its
 * remaining lots.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using FA.Form.Control;
using FA.Global;

namespace MgBatch
{
	public class frmDetail : FAForm
	{
		public static DataView dv;
		public static DataView dvCt;
		public static string gridid = "";
		public static string grididCt = "";
		public static string Sysid = "";
		/// <summary>
		/// 'U' opens the form read-only; any other mode allows editing.
		/// </summary>
		public static char M_MODE = 'U';
		public FAGrid grdItem;
		public FAGrid grdBatch;
		private Panel pnlButtons;
		private FAButton btnOk;
		private FAButton btnCancel;
		private DataRowView drvItem;

		public frmDetail()
		{
			InitializeComponent();
		}

		private void frmDetail_Load(object sender, EventArgs e)
		{
			bool edit = M_MODE != 'U';
			grdItem.SetDataBinding(dv, null);
			grdItem.SetGridDefine(gridid);
			grdItem.AllowEditing = false;
			// The handler is attached to the table, which outlives this form, so OnFormClosed
			// detaches it.
			dvCt.Table.TableNewRow += Batch_NewRow;
			grdBatch.SetDataBinding(dvCt, null);
			grdBatch.SetGridDefine(grididCt);
			grdBatch.AllowEditing = grdBatch.AllowAddNew = grdBatch.AllowDelete = edit;
			// Names are wrapped in commas so Contains matches whole names only: ",ma_lo," does not
			// match "ma_lo_x".
			string ed = ",so_luong,sl_ok,sl_ng,ket_qua_qc,sl_nhap,sl_tra,ma_lo,ma_vi_tri,ngay_sx,ngay_bdsd,ngay_hhsd,";
			// Starts at 1, so column 0 keeps its own setting.
			for (int i = 1; i < grdBatch.Cols.Count; i++)
				grdBatch.Cols[i].AllowEditing = ed.Contains("," + grdBatch.Cols[i].Name + ",");
			DataSet ds = new DataSet();
			// form_id is cast to ud_status, so the codes map ket_qua_qc values to names in the
			// current language.
			Sql.SQLRetrieve(Public.syscn, "SELECT form_id :: ud_status AS form_id, " + (Public.M_LAN == "V" ? "form_name" : "form_name2") + " AS form_name FROM sysrpoptions WHERE form = '"
				+ Sysid.Replace("'", "''") + "' ORDER BY form_order", "sysrpoptions", ref ds);
			// The map is applied only when the query succeeded and the grid has a ket_qua_qc
			// column.
			if (ds.Tables["sysrpoptions"] != null && grdBatch.Cols["ket_qua_qc"] != null)
				grdBatch.Cols["ket_qua_qc"].DataMap = new MultiColumnDictionary(ds.Tables["sysrpoptions"], "form_id", new string[] { "form_name" }, 0);
			btnOk.Visible = edit;
			if (!edit)
			{
				btnCancel.Text = Public.M_LAN == "V" ? "&Đóng" : "&Close";
				// In view mode, the Close button takes the position of the hidden OK button.
				btnCancel.Left = btnOk.Left;
			}
			else if (Public.M_LAN != "V") btnCancel.Text = "&Cancel";
			if (Public.M_LAN != "V") Text = "Lot details";
			BindingContext[dv].PositionChanged += (s, a) => ShowItem();
			ShowItem();
		}

		private void ShowItem()
		{
			int pos = BindingContext[dv].Position;
			drvItem = pos >= 0 && pos < dv.Count ? dv[pos] : null;
			// "1 = 0" shows no lots when there is no current item; an item with ln 3 gives
			// "ln_item = 3".
			dvCt.RowFilter = drvItem == null ? "1 = 0" : "ln_item = " + Public.Get_Int(drvItem["ln"]);
		}

		private void Batch_NewRow(object sender, DataTableNewRowEventArgs e)
		{
			// Decimal columns start at 0 instead of DBNull, so quantity comparisons and sums see
			// numbers.
			foreach (DataColumn c in e.Row.Table.Columns)
				if (c.DataType == typeof(decimal)) e.Row[c] = 0;
			if (drvItem == null) return;
			foreach (string c in new string[] { "stt_rec", "ma_vt", "ma_kho", "dvt" })
				e.Row[c] = drvItem[c];
			// ln_item is copied from the item's ln so the new row passes the current filter; he_so
			// defaults to 1.
			e.Row["ln_item"] = drvItem["ln"];
			e.Row["he_so"] = 1;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			grdBatch.Select(0, 0);
			foreach (DataRowView r in dv)
				r["t_opened"] = dvCt.Table.Select("ln_item = " + Public.Get_Int(r["ln"]) + " AND so_luong <> 0").Length == 0 ? 1 : 0;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			dvCt.Table.TableNewRow -= Batch_NewRow;
			base.OnFormClosed(e);
		}

		private void InitializeComponent()
		{
			this.grdItem = new FAGrid();
			this.grdBatch = new FAGrid();
			this.pnlButtons = new Panel();
			this.btnOk = new FAButton();
			this.btnCancel = new FAButton();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			this.grdItem.Dock = DockStyle.Top;
			this.grdItem.Height = 200;
			this.grdItem.Name = "grdItem";
			this.grdItem.TabIndex = 0;
			this.grdBatch.Dock = DockStyle.Fill;
			this.grdBatch.Name = "grdBatch";
			this.grdBatch.TabIndex = 1;
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new Point(8, 6);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(88, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "&Nhận";
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(100, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(88, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Hủy";
			this.pnlButtons.Controls.Add(this.btnOk);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Height = 36;
			this.pnlButtons.Name = "pnlButtons";
			this.Controls.Add(this.grdBatch);
			this.Controls.Add(this.grdItem);
			this.Controls.Add(this.pnlButtons);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(760, 480);
			this.Name = "frmDetail";
			this.Text = "Chi tiết lô";
			this.Load += new EventHandler(this.frmDetail_Load);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
