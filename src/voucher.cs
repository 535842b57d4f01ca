/*
 * Runs a data-entry form whose header binds to voucherlib's first data view and whose two detail
 * grids show the ctqc lines and the ctloqc1 lot rows. Lines are copied in from earlier documents
 * in two ways. ProcessData.GetDataFromPrevious feeds ImportItem, ImportItemPND and ImportItemPXE
 * directly. The PXA and PO1 paths open a shared non-modal frmList whose Select action calls
 * ImportItemB, which picks ImportItemPXA or ImportItemLNH by the static get_data_from. The static
 * dvImp, dvImp1, dtImp1 and gridLookUp1 carry that list state between calls. Grid edits recompute
 * quantities, UpdateTotal rolls them into the header, and Edit and Delete first query other tables
 * for rows that reference this voucher.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FA.Global;
using FA.Business;
using MgBatch;
using Npgsql;
using solib;
using voucherlib;
using Processlib;
using FA.Form;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C1.Win.C1Input;
using Message = FA.Global.Message;
namespace voucher
{
	/// <summary>
	/// Most methods reach the controls through voucherlib.voucherlib.frmVoucher cast to this type,
	/// and keep all data in voucherlib's static tables. They therefore act on whatever form that
	/// field holds, not necessarily on this instance.
	/// </summary>
	public class voucher : FA.Form.Control.FAForm
	{
		/// <summary>
		/// Replaced by AddNew with defaults built from the current header's ma_dvcs and the voucher
		/// code Ma_Ct.
		/// </summary>
		public static VoucherDefault DefaultValues;
		/// <summary>
		/// Header rows of the current import list. It is taken from ProcessData.dvImp or frmList.dv
		/// just before an import, and rows whose tag is 0 are not imported.
		/// </summary>
		public static DataView dvImp;
		/// <summary>
		/// Detail rows of the current import list. Imports, cm_PositionChanged and grdMouseClick1
		/// rewrite its RowFilter, and the last filter stays in place after they return.
		/// </summary>
		public static DataView dvImp1;
		/// <summary>
		/// Date range copied into Poctpr1 by RetrieveItemsFromPO1 after its filter dialog returns
		/// OK.
		/// </summary>
		public static DateTime ngay_ct_1_loc;
		public static DateTime ngay_ct_2_loc;
		static public string so_dh_loc = "";
		/// <summary>
		/// Seeded from the header's ma_kh by RetrieveItemsFromPO1 before its dialog, then read back
		/// as the Poctpr1 CustomerCode.
		/// </summary>
		static public string ma_ncc_loc = "";
		static public string ma_dvcs_loc = "";
		/// <summary>
		/// Voucher number filter read by RetrieveItemsFromPXA into Inctpxa.VoucherNumber.
		/// </summary>
		static public string so_ct_loc = "";
		/// <summary>
		/// Holds Public.SysID while RetrieveItemsFromPXA switches it to "QRTranPXA". It is written
		/// back both on cancel and after the list form is shown.
		/// </summary>
		static public string OldSysID = "";
		/// <summary>
		/// List window created by RetrieveItemsFromPXA or RetrieveItemsFromPO1. It is closed by the
		/// menu and toolbar handlers once ImportItemB has run.
		/// </summary>
		public static FA.Form.frmList formMain;
		/// <summary>
		/// Chooses what ImportItemB imports: 1 (set by RetrieveItemsFromPXA) runs ImportItemPXA, 2
		/// (set by RetrieveItemsFromPO1) runs ImportItemLNH, and any other value imports nothing.
		/// </summary>
		public static int get_data_from = 0;      
		/// <summary>
		/// Set from frmList.ds when the list form loads. The ctqtgc12 table is read from it on the
		/// PXA path and ct77 on the PO1 path.
		/// </summary>
		public static DataSet dsImp;
		public static DataTable dtImp;
		/// <summary>
		/// Table behind dvImp1 on the list paths. SelectRowsCt2(string, int) builds its own view
		/// over it so that dvImp1's filter is left alone.
		/// </summary>
		public static DataTable dtImp1;
		public static DataRowView drvImp;
		/// <summary>
		/// Second grid that the list-form Load handlers add below frmList's own grid to show the
		/// detail rows of the selected header.
		/// </summary>
		public static FA.Form.Control.FAGrid gridLookUp1;		
		/// <summary>
		/// Date range copied into Inctpxa by RetrieveItemsFromPXA.
		/// </summary>
		public static DateTime ngay_ct1_loc;
		public static DateTime ngay_ct2_loc;		
		/// <summary>
		/// Designer-created controls laid out in InitializeComponent. tabPh holds the header
		/// fields, and tabCt holds the two pages that voucher_Load fills with the shared detail
		/// grids.
		/// </summary>
		private FA.Form.Control.FATabControl tabCt;
		private TabPage tabpageCt_page0;
		private FA.Form.Control.FANumericSoLuong txtT_So_Luong;
		private FA.Form.Control.FALabel faLabel12;
		private FA.Form.Control.FATabControl tabPh;
		private TabPage tabpagePh_page0;
		public FA.Form.Control.FATextBox txtMa_Kh;
		private FA.Form.Control.FALabel faLabel7;
		private FA.Form.Control.FALabel faLabel9;
		private FA.Form.Control.FATextBox txtDia_chi;
		private FA.Form.Control.FATextBoxPadL txtSo_Ct;
		private FA.Form.Control.FALabel faLabel1;
		private FA.Form.Control.FALabel faLabel2;
		private FA.Form.Control.FADateTime txtNgay_Lct;
		private FA.Form.Control.FALabel faLabel3;
		private FA.Form.Control.FADateTime txtNgay_Ct;
		private FA.Form.Control.FALabel faLabel4;
		private FA.Form.Control.FATextBox txtMa_Nt;
		private FA.Form.Control.FANumericTyGia txtTy_Gia;
		private FA.Form.Control.FALabel faLabel5;
		private FA.Form.Control.FACombo txtStatus;
		private FA.Form.Control.FALabel faLabel6;
		private FA.Form.Control.FACombo cboAction;
        private FA.Form.Control.FALabel lblDvcd;
        public FA.Form.Control.FATextBox txtMa_dvcs;
		private FA.Form.Control.FALabel faLabel42;
		private FA.Form.Control.FATextBox txtDien_giai;
		private FA.Form.Control.FALabel faLabel8;
		private FA.Form.Control.FATextBox txtten_kh;
		private FA.Form.Control.FANumericSoLuong txtT_So_Luong_hong;
        private FA.Form.Control.FALabel faLabel10;
        /// <summary>
        /// Shows the header ty_le_hong percentage that UpdateTotal computes.
        /// </summary>
        private FA.Form.Control.FANumericSoLuong txtty_le_hong;
        private FA.Form.Control.FALabel faLabel11;
		public FA.Form.Control.FATextBox txtma_bp;
		private FA.Form.Control.FALabel txtten_bp;
		private FA.Form.Control.FALabel faLabel13;
		private TabPage tabPageCtlo;
		public FA.Form.Control.FANumeric txtMa_Gd;
		private FA.Form.Control.FALabel txtTen_gd;
		private FA.Form.Control.FALabel faLabel14;
		private IContainer components = null;
		/// <summary>
		/// Skips InitializeComponent when MainApp.IsInitComponent is set, which leaves every
		/// control field null and the Load handler unwired.
		/// </summary>
		public voucher()
		{
			if (!MainApp.IsInitComponent)
			{
				InitializeComponent();
			}
		}
		/// <summary>
		/// Wires the form to voucherlib's shared grids and data in a fixed order. The combos and
		/// the currency and date controls come first. The two detail grids are then named, docked
		/// into their tab pages and bound by SetDBindings, and only after that does
		/// cmPh_PositionChanged load the current header. Edit handlers are attached after binding.
		/// FinishedLoad is set only at the end, so the Validated handlers ignore events raised
		/// during setup, and SetComboKetQua runs last because it needs the bound ket_qua_qc
		/// columns.
		/// </summary>
		private void voucher_Load(object sender, EventArgs e)
		{
			voucherlib.voucherlib.frmVoucher_Init_Status(txtStatus);
			voucherlib.voucherlib.frmVoucher_Init_Actions(cboAction);
			voucherlib.voucherlib.frmVoucher_InitFC(txtMa_Nt, txtTy_Gia);
			voucherlib.voucherlib.frmVoucher_InitDateVoucher(txtNgay_Lct, txtNgay_Ct);
			// Index 0 is the ctqc line grid and index 1 the ctloqc1 lot grid, matching
			// ListDataViews[1] and [2] in SetDBindings.
			voucherlib.voucherlib.ListGridDetails[0].Name = "grdCt";
			tabpageCt_page0.Controls.Add(voucherlib.voucherlib.ListGridDetails[0]);
			voucherlib.voucherlib.ListGridDetails[0].Dock = DockStyle.Fill;
			voucherlib.voucherlib.ListGridDetails[0].BringToFront();
			voucherlib.voucherlib.ListGridDetails[1].Name = "grdctloqc1";
			tabPageCtlo.Controls.Add(voucherlib.voucherlib.ListGridDetails[1]);
			voucherlib.voucherlib.ListGridDetails[1].Dock = DockStyle.Fill;
			voucherlib.voucherlib.ListGridDetails[1].BringToFront();
			voucherlib.voucherlib.SetDBindings();
			// Called directly with null sender and args so the current header position is pushed
			// into the controls once before any navigation.
			voucherlib.voucherlib.cmPh_PositionChanged(null, null);
			// BeforeEdit locks source-linked cells, AfterEdit recomputes the line's quantities,
			// and AfterDeleteRow refreshes the header totals.
			voucherlib.voucherlib.ListGridDetails[0].BeforeEdit += new RowColEventHandler(GridCt_BeforeEdit);
			voucherlib.voucherlib.ListGridDetails[0].AfterEdit += new RowColEventHandler(GridCt_AfterEdit);
			voucherlib.voucherlib.ListGridDetails[0].AfterDeleteRow += new RowColEventHandler(GridCt_AfterDeleteRow);
			voucherlib.voucherlib.ListGridDetails[1].AfterEdit += new RowColEventHandler(GridCt1_AfterEdit);
			// The context menu on the line grid, or Ctrl+F1, opens the lot dialog in view mode
			// through ShowDetailBatch.
			ContextMenu cmenu = new ContextMenu();
			MenuItem itemNew = new MenuItem(SysMessage.Str("M24"), new EventHandler(ShowDetailBatch), Shortcut.CtrlF1);
			cmenu.MenuItems.Add(itemNew);
			voucherlib.voucherlib.ListGridDetails[0].ContextMenu = cmenu;
			MenuLib menulib = new MenuLib(voucherlib.voucherlib.frmVoucher, Public.SysID);
			menulib.AddMenuToForm();
			// Visiting every tab page once makes WinForms create each page's child controls, so
			// controls on hidden pages are ready. The first page is then shown again.
			foreach (TabPage p in tabPh.TabPages)
			{
				tabPh.SelectedTab = p;
			}
			tabPh.SelectedIndex = 0;
			foreach (TabPage p in tabCt.TabPages)
			{
				tabCt.SelectedTab = p;
			}
			tabCt.SelectedIndex = 0;
			voucherlib.voucherlib.FinishedLoad = true;
			SetComboKetQua();
		}
		/// <summary>
		/// Loads the form_id and form_name options for the current Public.SysID from sysrpoptions,
		/// ordered by form_order. It attaches one shared DataMap to the ket_qua_qc column of both
		/// detail grids, so the cells display form_name while storing form_id. vCaptionRefresh
		/// calls it again on each refresh.
		/// </summary>
		private void SetComboKetQua()
		{
			DataSet ds = new DataSet();
			Sql.SQLRetrieve(Public.syscn, "SELECT form_id :: ud_status as form_id, form_name FROM sysrpoptions WHERE form = '"
							+ Public.SysID + "' order by form_order", "sysrpoptions", ref ds);
			DataTable dt = ds.Tables["sysrpoptions"];

			MultiColumnDictionary c2 =
					new MultiColumnDictionary(dt, "form_id",
						new string[] { "form_name" }, 0);
			voucherlib.voucherlib.ListGridDetails[0].Cols["ket_qua_qc"].DataMap = c2;
			voucherlib.voucherlib.ListGridDetails[1].Cols["ket_qua_qc"].DataMap = c2;
		}
        /// <summary>
        /// Imports ph94/ct94 lines into this voucher. ProcessData.GetDataFromPrevious is given the
        /// source and target table pairs, their filters and quantity columns, and the link columns
        /// stt_rec_dh, ln_dh and so_dh. When it returns data, the two views become dvImp and dvImp1
        /// and ImportItem copies the tagged lines.
        /// </summary>
        public void RetrieveItemsFromSO1()
		{
			// Any mode other than 'A' or 'E', such as the 'U' that Save sets, returns at once
			// without importing.
			if (voucherlib.voucherlib.M_MODE != 'A' & voucherlib.voucherlib.M_MODE != 'E')
				return;
			// Both ends of the default date range are the header's ngay_ct, and the default ma_kh
			// is the header's.
			ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
			ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);

			ProcessData.GetDataFromPrevious(0, "ph94", "ct94", "qc_yn = 1 AND status IN ('2','3')", "1=1",
						"sl_duyet", "phqc", "ctqc", "status <> '0'", "1=1", "so_luong",
						"stt_rec_dh", "ln_dh", "so_dh", "", "", "", "");
			// When ProcessData.dsImp is null nothing is imported and the existing lines stay.
			if (ProcessData.dsImp != null)
			{
				dvImp = ProcessData.dvImp;
				dvImp1 = ProcessData.dvImp1;
				ImportItem();
			}
		}
		/// <summary>
		/// Replaces every line in ListDataViews[1] with the tagged detail rows of each tagged
		/// header in dvImp. Each selected header's fields are written to both drvPh and the text
		/// boxes, so with several tagged headers the last one's values remain. Each new row gets
		/// curVoucherID, links back to the source (stt_rec_dh, so_dh, ln_dh) and a he_so from
		/// dmqddvt. Lot rows are not touched.
		/// </summary>
		public void ImportItem()
		{
			// Any exception from deleting the old lines is ignored and the import carries on.
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch { }

			// Line numbers start at Int16.MinValue when no lines exist and step by 8 per added
			// row, so three imported rows get -32768, -32760 and -32752.
			int ln_i = Int16.MinValue;

			for (int i = 0; i < dvImp.Count; i++)
			{
				if (Public.Get_Int(dvImp[i]["tag"]) == 0)
					continue;

				string id = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = (Public.Get_String(dvImp[i]["so_ct"])).Trim();
				string ma_dvcs = Public.Get_String(dvImp[i]["ma_dvcs"]).Trim();
				string ma_bp = Public.Get_String(dvImp[i]["ma_bp"]).Trim();
				string ma_kh = Public.Get_String(dvImp[i]["ma_kh"]).Trim();
				string ten_kh = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
				string dia_chi = Public.Get_String(dvImp[i]["dia_chi"]).Trim();
				string dien_giai = Public.Get_String(dvImp[i]["dien_giai"]).Trim();

				voucherlib.voucherlib.drvPh["ma_dvcs"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtMa_dvcs.Value = ma_dvcs);
				voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = ma_kh;
				voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = ten_kh;
				voucherlib.voucherlib.drvPh["dia_chi"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Value = dia_chi;
				voucherlib.voucherlib.drvPh["dien_giai"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Value = dien_giai;

				// Once lines exist, including rows added for an earlier header in this same loop,
				// numbering resumes 8 above this voucher's highest ln. A MAX(ln) of -32752 gives
				// -32744.
				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					ln_i = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
				// Narrows the detail view to the current source header. dvImp1 keeps this filter
				// after the method ends.
				dvImp1.RowFilter = "stt_rec = '" + id + "'";
				for (int j = 0; j < dvImp1.Count; j++)
				{
					// Untagged detail rows are skipped even when their header is tagged.
					if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
						continue;

					DataRow drct;

					drct = voucherlib.voucherlib.ListDataTables[1].NewRow();
					drct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					drct["ln"] = ln_i;
					drct["stt_rec_dh"] = id;
					drct["so_dh"] = so_ct;
					drct["ln_dh"] = dvImp1[j]["ln"];
					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					string dvt = Public.Get_String(dvImp1[j]["dvt"]);
					drct["ma_vt"] = ma_vt;
					drct["ten_vt"] = dvImp1[j]["ten_vt"];
					drct["dvt"] = dvt;
					// he_so comes from the dmqddvt row for this ma_vt and dvt, with quotes doubled
					// for the SQL literal. A missing or zero result becomes 1, so a unit with no
					// conversion row counts one to one.
					decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + dvt.Replace("'", "''") + "'"));
					drct["he_so"] = dbl_he_so == 0 ? 1 : dbl_he_so;
					drct["ma_kho"] = dvImp1[j]["ma_kho"];
					drct["ma_vv"] = dvImp1[j]["ma_vv"];
					drct["loai_vt_xuat"] = dvImp1[j]["loai_vt_xuat"];
					decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
					drct["so_luong_nhap"] = so_luong;

					// NewRow does not attach the row, so a zero-quantity line is simply dropped
					// and does not use up a line number.
					if (so_luong != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(drct);
						ln_i = ln_i + 8;
					}
				}
			}
		}

		/// <summary>
		/// Imports ct74 lines whose header has ma_gd = 6 and whose item has qc_yn = 1 in dmvt. It
		/// works only in add or edit mode and only when this header's ma_gd is 2; otherwise it
		/// shows message 509. The ProcessData options are static fields set here before
		/// GetDataFromPrevious runs.
		/// </summary>
		public void RetrieveItemsFromPND()
		{
			if (voucherlib.voucherlib.M_MODE != 'A' & voucherlib.voucherlib.M_MODE != 'E')
				return;
			int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			if (ma_gd != 2)
			{
				Msg.Alert(Message.Str("509"));
			}
			else
			{
				ProcessData.List2Browse = true;
				ProcessData.SysID = "PNDTranQC1";
				ProcessData.Gridid = "PNDTranQC1";
				ProcessData.FormFilter = true;
				ProcessData.Ma_Kh_Visible = true;
				ProcessData.MultiSelect = true;
				ProcessData.AutoSelectCt = true;
				ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
				ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
				ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
                    // The extra select list and joins bring ten_kh from dmkh and po_khsx and
                    // dau_tuan from ct74, so that ImportItemPND can copy them onto each line.
                    ProcessData.GetDataFromPrevious(0, "ph74", "ct74", "status IN ('1','2') AND ma_gd = 6", "1=1 AND EXISTS (SELECT 1 FROM dmvt WHERE a.ma_vt = ma_vt AND qc_yn = 1)",
							"so_luong", "phqc", "ctqc", "status <> '0' AND ma_gd = 2", "1=1",
							"so_luong_qc", "stt_rec_pnd", "ln_pnd", "so_ct_pnd", "b.ten_kh as ten_kh, c.po_khsx, c.dau_tuan", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh LEFT JOIN ct74 c ON a.stt_rec = c.stt_rec AND a.ln = c.ln", "", "");
				if (ProcessData.dsImp != null)
				{
					dvImp = ProcessData.dvImp;
					dvImp1 = ProcessData.dvImp1;
					ImportItemPND();
				}
			}
		}
		/// <summary>
		/// Follows ImportItem's header and line flow but links lines through stt_rec_pnd, so_ct_pnd
		/// and ln_pnd. It seeds so_luong_qc, so_luong_nhap and so_luong with the source quantity.
		/// It also copies each source line's lot rows from Poctpr1.Getctlo into ListDataTables[2].
		/// Only the lines are cleared first, not the existing lot rows.
		/// </summary>
		public void ImportItemPND()
		{
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch { }

			int ln_i = Int16.MinValue;

			for (int i = 0; i < dvImp.Count; i++)
			{
				if (Public.Get_Int(dvImp[i]["tag"]) == 0)
					continue;

				string id = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = (Public.Get_String(dvImp[i]["so_ct"])).Trim();
				string ma_dvcs = Public.Get_String(dvImp[i]["ma_dvcs"]).Trim();
				string ma_kh = Public.Get_String(dvImp[i]["ma_kh"]).Trim();
				string ten_kh = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
				string dien_giai = Public.Get_String(dvImp[i]["dien_giai"]).Trim();

				voucherlib.voucherlib.drvPh["ma_dvcs"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtMa_dvcs.Value = ma_dvcs);
				voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = ma_kh;
				voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = ten_kh;

                    voucherlib.voucherlib.drvPh["dien_giai"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Value = dien_giai;

				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					ln_i = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
				dvImp1.RowFilter = "stt_rec = '" + id + "'";
				for (int j = 0; j < dvImp1.Count; j++)
				{
					if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
						continue;

					DataRow drct;

					drct = voucherlib.voucherlib.ListDataTables[1].NewRow();
					drct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					drct["ln"] = ln_i;
					drct["stt_rec_pnd"] = id;
					drct["so_ct_pnd"] = so_ct;
					drct["ln_pnd"] = dvImp1[j]["ln"];
					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					string dvt = Public.Get_String(dvImp1[j]["dvt"]);
					drct["ma_vt"] = ma_vt;
					drct["ten_vt"] = dvImp1[j]["ten_vt"];
					drct["po_khsx"]=dvImp1[j]["po_khsx"];
                    drct["dau_tuan"] = dvImp1[j]["dau_tuan"];
                    drct["dvt"] = dvt;
					decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + dvt.Replace("'", "''") + "'"));
					drct["he_so"] = dbl_he_so == 0 ? 1 : dbl_he_so;
					drct["ma_kho"] = dvImp1[j]["ma_kho"];
					drct["ma_vv"] = dvImp1[j]["ma_vv"];
					drct["loai_vt_xuat"] = dvImp1[j]["loai_vt_xuat"];
					decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
					drct["so_luong_qc"] = so_luong;
                    // so_luong_qc2 is the quantity times the conversion factor: 10 at a he_so of
                    // 12 gives 120.
                    drct["so_luong_qc2"] = so_luong * Public.Get_Decimal(drct["he_so"]);
					drct["so_luong_nhap"] = so_luong;
					drct["so_luong"] = so_luong;
					// Lot numbering is worked out again for each imported line as the lot table's
					// MAX(ln) for this voucher plus 8. It starts at -32768 when the lot view is
					// empty.
					int ln_iNew = Int16.MinValue;
					if (voucherlib.voucherlib.ListDataViews[2].Count != 0)
						ln_iNew = Public.Get_Int(voucherlib.voucherlib.ListDataTables[2].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

					// Getctlo gets the source document's stt_rec and line ln. Each returned row
					// becomes one lot row whose ln_item is the new line's ln_i, which is how the
					// lot grid ties back to its line.
					DataTable dt = Poctpr1.Getctlo(Public.Get_String(dvImp1[j]["stt_rec"]), Public.Get_Int(dvImp1[j]["ln"]));
					foreach (DataRow r in dt.Rows)
					{
						DataRow drctl = voucherlib.voucherlib.ListDataTables[2].NewRow();
						drctl["stt_rec"] = voucherlib.voucherlib.curVoucherID;
						drctl["ln_item"] = ln_i;
						drctl["ln"] = ln_iNew;
						drctl["nxt"] = 1;
						drctl["ma_kho"] = Public.Get_String(r["ma_kho"]);
						drctl["ma_vt"] = dvImp1[j]["ma_vt"];
						drctl["ten_vt"] = dvImp1[j]["ten_vt"];
						drctl["po_khsx"] = Public.Get_String(r["po_khsx"]);
						drctl["dau_tuan"] = Public.Get_String(r["dau_tuan"]);
						drctl["ma_lo"] = Public.Get_String(r["ma_lo"]);
						drctl["ma_vi_tri"] = Public.Get_String(r["ma_vi_tri"]);
						drctl["dvt"] = r["dvt"];
						drctl["he_so"] = r["he_so"];
						drctl["so_luong"] = Public.Get_Decimal(r["so_luong"]);
						drctl["gia_nt"] = r["gia_nt"];
						drctl["gia"] = r["gia"];
						drctl["tien_nt"] = r["tien_nt"];
						drctl["tien"] = r["tien"];
						drctl["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
						drctl["ngay_nhap"] = voucherlib.voucherlib.drvPh["ngay_ct"];
						// A lot row needs a non-zero so_luong and a non-empty ma_lo. Other lot
						// rows are dropped without using a number.
						if (Public.Get_Decimal(drctl["so_luong"]) != 0 && Public.Get_String(drctl["ma_lo"]) != "")
						{
							voucherlib.voucherlib.ListDataTables[2].Rows.Add(drctl);
							ln_iNew = ln_iNew + 8;
						}
					}

					// A zero so_luong leaves the line out and ln_i unchanged.
					if (so_luong != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(drct);
						ln_i = ln_i + 8;
					}
				}
			}
		}
		/// <summary>
		/// Only in add or edit mode with header ma_gd 2. Public.SysID is switched to "QRTranPXA"
		/// while frmDataFilterPXA runs. It then builds an Inctpxa query from the filter statics and
		/// opens a non-modal frmList bound to it. The import happens later, when Select in that
		/// list calls ImportItemB with get_data_from = 1.
		/// </summary>
		public void RetrieveItemsFromPXA()
		{
			if (voucherlib.voucherlib.M_MODE != 'A' & voucherlib.voucherlib.M_MODE != 'E')
				return;
			int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			if (ma_gd != 2)
			{
				Msg.Alert("Mã giao dịch:" + ma_gd + ", "+"không có chức năng này! \n Bạn phải chọn giao dịch 2");
			}
			else
			{
				// Set before the dialog so that a later Select in the list is routed to
				// ImportItemPXA. Cancelling the dialog leaves it at 1.
				get_data_from = 1;
				OldSysID = Public.SysID;
				Public.SysID = "QRTranPXA";
				frmDataFilterPXA frm = new frmDataFilterPXA();
				frm.Text = "Lọc dữ liệu";
				frm.txtMa_dvcs.Value = Session.DfUnit;
				frm.txtNgay_Ct1.Value = DateTime.Now;
				frm.txtNgay_Ct2.Value = DateTime.Now;
				frm.StartPosition = FormStartPosition.CenterParent;
				if (frm.ShowDialog() != DialogResult.OK)
				{
					Public.SysID = OldSysID;
					return;
				}

				Inctpxa boObject = new Inctpxa();
				boObject.VoucherNumber = so_ct_loc ;
				boObject.Ngay_ct1 = ngay_ct1_loc;
				boObject.Ngay_ct2 = ngay_ct2_loc;
				boObject.BranchCode = ma_dvcs_loc;

				formMain = new frmList();
				formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
				formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
				// These handlers are static on frmList, so the list's menu and toolbar call back
				// into this form's Main_mnuItems_Click and Main_tbFile_ButtonClick.
				frmList.menuEventHandler = new EventHandler(this.Main_mnuItems_Click);
				frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(this.Main_tbFile_ButtonClick);
				formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
				formMain.MenuItemsShortCuts = "121,0,131187";
				formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
				formMain.SetSecurity = false;
				frmList.boObject = boObject;
				frmList.FormList = formMain;
				// FormImport_LoadPXA reads frmList.ds and frmList.FormList when the list loads, so
				// both are assigned before Show.
				frmList.FormList.Load += new EventHandler(this.FormImport_LoadPXA);
				// Show does not block, so SysID goes back to OldSysID while the list form stays
				// open.
				formMain.Show();
				Public.SysID = OldSysID;				
			}
		}
		/// <summary>
		/// Splits the list window into two stacked grids: frmList's grdLookUp for header rows on
		/// top, and gridLookUp1 for ctqtgc12 detail rows below. For a 1000x700 voucher form the top
		/// grid is 992 wide and (700 - 100) / 2 = 300 high at y = 25. gridLookUp1 then starts at y
		/// = 325 with the same size.
		/// </summary>
		public void FormImport_LoadPXA(object sender, EventArgs e)
		{

			dsImp = frmList.ds;
			frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
			frmList.FormList.grdLookUp.Dock = DockStyle.None;
			frmList.FormList.grdLookUp.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			frmList.FormList.grdLookUp.Location = new Point(0, 25);
			frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 2);

			frmList.FormList.grdLookUp.AllowEditing = true;

			// Columns from index 2 on are locked, leaving only the first two columns of the header
			// grid editable.
			for (int k = 2; k < frmList.FormList.grdLookUp.Cols.Count; k++)
			{
				frmList.FormList.grdLookUp.Cols[k].AllowEditing = false;
			}

			// Space runs SelectRow for the current header and Ctrl+U clears every tag. Unlike
			// FormImport_Load, this path adds no mouse handlers.
			frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyup);

			gridLookUp1 = new FA.Form.Control.FAGrid();
			gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
			gridLookUp1.Size = frmList.FormList.grdLookUp.Size;
			gridLookUp1.AutoResize = false;
			frmList.FormList.Controls.Add(gridLookUp1);

			dtImp1 = dsImp.Tables["ctqtgc12"];
			dvImp1 = new DataView(dtImp1);

			gridLookUp1.SetDataBinding(dvImp1, null);
			gridLookUp1.SetGridDefine("QRctqtgc12");
			gridLookUp1.AllowEditing = true;

			frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
			// Moves the currency manager to the first header row when the list is not empty.
			if (frmList.FormList.cm.Count > 0)
				frmList.FormList.cm.Position = 0;

			frmList.FormList.grdLookUp.Select(0, 0);
			// Applies the current header's filter once at load; later moves are handled by
			// cm_PositionChanged.
			if (frmList.drv != null)
				dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
		}
		/// <summary>
		/// Replaces the lines with every tag = 1 row of dvImp1, sorted by ma_vt, after copying
		/// ma_kh and ten_kh from each tag = 1 row of frmList.dv into the header, where the last one
		/// remains. Lines are not grouped per header and there is no zero-quantity check. Each
		/// tagged detail row becomes a line whose so_luong, so_luong_nhap, so_luong_qc and
		/// so_luong_qc1 all take its so_luong, and UpdateTotal then refreshes the header totals.
		/// </summary>
		public void ImportItemPXA()
		{
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch { }
			dvImp = frmList.dv;
			int ln_i = Int16.MinValue;
			// dvImp is the same object as frmList.dv, so this filter stays on the list's view
			// afterwards.
			dvImp.RowFilter = "tag = 1";
			for (int i = 0; i < dvImp.Count; i++)
			{
				string id = Public.Get_String(dvImp[i]["stt_rec"]);
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = Public.Get_String(dvImp[i]["ma_kh"]).Trim();
				voucherlib.voucherlib.drvPh["ma_kh"] = Public.Get_String(dvImp[i]["ma_kh"]).Trim();				
				(voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
				voucherlib.voucherlib.drvPh["ten_kh"] = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
			}
			// Numbering is worked out once before the loop: 8 above this voucher's MAX(ln), or
			// -32768 when no lines exist, then +8 per row.
			if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
				ln_i = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
			// Replacing whatever stt_rec filter the list left with tag = 1 selects the tagged
			// detail rows of every header at once.
			dvImp1.RowFilter = "tag = 1";
			dvImp1.Sort = "ma_vt";
			for (int i = 0; i < dvImp1.Count; i++)
			{
				DataRow drct;

				drct = voucherlib.voucherlib.ListDataTables[1].NewRow();
				drct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
				string ma_vt = Public.Get_String(dvImp1[i]["ma_vt"]);
				drct["ln"] = ln_i;
				drct["stt_rec_pxa"] = dvImp1[i]["stt_rec"];
				drct["so_ct_pxa"] = dvImp1[i]["so_ct_pxa"];
				drct["ln_pxa"] = dvImp1[i]["ln_pxa"];	
				drct["ma_kho"] = dvImp1[i]["ma_kho"];
				drct["ma_vt"] = dvImp1[i]["ma_vv"];
				// ten_vt is read from dmvt using the value just stored in drct's ma_vt.
				drct["ten_vt"] = Public.Get_String(Sql.SQLExecuteScalar(Public.cn, "SELECT ten_vt FROM dmvt where ma_vt = '" + Public.Get_String(drct["ma_vt"]).Replace("'", "''") + "'"));
				drct["dvt"] = dvImp1[i]["dvt"];
				decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + Public.Get_String(dvImp1[i]["ma_vv"]).Replace("'", "''") + "' and dvt = '"+ Public.Get_String(dvImp1[i]["dvt"]).Replace("'", "''") +"'"));
				drct["he_so"] = dbl_he_so == 0 ? 1 : dbl_he_so;
				drct["ma_vv"] = dvImp1[i]["ma_vv"];
				decimal so_luong = Public.Get_Decimal(dvImp1[i]["so_luong"]);
				drct["so_luong"] = so_luong;
				drct["so_luong_nhap"] = so_luong;
				drct["so_luong_qc"] = so_luong;
				drct["so_luong_qc1"] = so_luong;
				drct["so_luong"] = so_luong;                    
				voucherlib.voucherlib.ListDataTables[1].Rows.Add(drct);
				ln_i = ln_i + 8;
			}
			UpdateTotal();
		}

		/// <summary>
		/// Only in add or edit mode. It seeds ma_dvcs_loc and ma_ncc_loc from the header, runs
		/// frmDataFilter modally, and then opens the same non-modal frmList as the PXA path over a
		/// Poctpr1 query built from the filter statics. get_data_from = 2 makes the later Select
		/// call ImportItemLNH. Public.SysID is not changed on this path.
		/// </summary>
		public void RetrieveItemsFromPO1()
		{
			if (voucherlib.voucherlib.M_MODE != 'A' & voucherlib.voucherlib.M_MODE != 'E')
				return;
			get_data_from = 2;
			frmDataFilter frm = new frmDataFilter();
			frm.Text = "Lọc dữ liệu";
			// Seeded from the header before ShowDialog, then read again after OK into Poctpr1.
			ma_dvcs_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]);
			ma_ncc_loc = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);
			frm.StartPosition = FormStartPosition.CenterParent;
			if (frm.ShowDialog() != DialogResult.OK)
				return;

			Poctpr1 boObject = new Poctpr1();
			boObject.Ngay_ct1 = ngay_ct_1_loc;
			boObject.Ngay_ct2 = ngay_ct_2_loc;
			boObject.BranchCode = ma_dvcs_loc;
			boObject.CustomerCode = ma_ncc_loc;
			boObject.OrderNumber = so_dh_loc;

			formMain = new frmList();
			formMain.Width = voucherlib.voucherlib.frmVoucher.Width;
			formMain.Height = voucherlib.voucherlib.frmVoucher.Height;
			frmList.menuEventHandler = new EventHandler(this.Main_mnuItems_Click);
			frmList.toolbarButtonClickEventHandler = new ToolBarButtonClickEventHandler(this.Main_tbFile_ButtonClick);
			formMain.MenuItemsTexts = Public.M_LAN == "V" ? "&Chọn,-,&Thoát ra" : "&Select,-,&Exit";
			formMain.MenuItemsShortCuts = "121,0,131187";
			formMain.MenuItemsPics = "Save.bmp,print.bmp,close.bmp";
			formMain.SetSecurity = false;
			frmList.boObject = boObject;
			frmList.FormList = formMain;
			frmList.FormList.Load += new EventHandler(this.FormImport_Load);
			formMain.Show();
		}
		/// <summary>
		/// Uses the same two-grid layout as FormImport_LoadPXA, bound to the ct77 table and the
		/// Poctpr1 grid definition, with dvImp1 sorted by ma_vt. It also adds mouse handlers. A
		/// single click on the header grid's TAG cell pushes the header's tag down to its detail
		/// rows. A click on the detail grid's TAG cell sets the header's tag from whether any of
		/// its detail rows is tagged.
		/// </summary>
		public void FormImport_Load(object sender, EventArgs e)
		{

			dsImp = frmList.ds;
			frmList.FormList.Size = new Size(voucherlib.voucherlib.frmVoucher.Width, voucherlib.voucherlib.frmVoucher.Height);
			frmList.FormList.grdLookUp.Dock = DockStyle.None;
			frmList.FormList.grdLookUp.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			frmList.FormList.grdLookUp.Location = new Point(0, 25);
			frmList.FormList.grdLookUp.Size = new Size(frmList.FormList.Size.Width - 8, (frmList.FormList.Size.Height - 100) / 2);

			frmList.FormList.grdLookUp.AllowEditing = true;

			for (int k = 2; k < frmList.FormList.grdLookUp.Cols.Count; k++)
			{
				frmList.FormList.grdLookUp.Cols[k].AllowEditing = false;
			}

			frmList.FormList.grdLookUp.KeyUp += new KeyEventHandler(grdKeyup);
			frmList.FormList.grdLookUp.MouseClick += new MouseEventHandler(grdMouseClick);
			gridLookUp1 = new FA.Form.Control.FAGrid();
			gridLookUp1.Location = new Point(0, frmList.FormList.grdLookUp.Size.Height + 25);
			gridLookUp1.Size = frmList.FormList.grdLookUp.Size;
			gridLookUp1.AutoResize = false;
			frmList.FormList.Controls.Add(gridLookUp1);

			dtImp1 = dsImp.Tables["ct77"];
			dvImp1 = new DataView(dtImp1);
			dvImp1.Sort = "ma_vt";
			gridLookUp1.SetDataBinding(dvImp1, null);
			gridLookUp1.SetGridDefine("Poctpr1");
			gridLookUp1.AllowEditing = true;
			gridLookUp1.MouseClick += new MouseEventHandler(grdMouseClick1);
			// Columns 1 up to Count - 3 are locked unless named SO_LUONG or TAG, and column 0 and
			// the last two columns are left as they are. With 10 columns, k runs from 1 to 7, so
			// columns 8 and 9 keep editing on.
			for (int k = 1; k < gridLookUp1.Cols.Count - 2; k++)
			{
				if (String.Compare(gridLookUp1.Cols[k].Name.ToUpper(), "SO_LUONG") != 0)
					if (String.Compare(gridLookUp1.Cols[k].Name.ToUpper(), "TAG") != 0)
						gridLookUp1.Cols[k].AllowEditing = false;
			}

			frmList.FormList.cm.PositionChanged += new EventHandler(cm_PositionChanged);
			if (frmList.FormList.cm.Count > 0)
				frmList.FormList.cm.Position = 0;

			frmList.FormList.grdLookUp.Select(0, 0);
			if (frmList.drv != null)
				dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
		}
		/// <summary>
		/// Clears both the lines and the lot rows, then imports every tag = 1 ct77 detail row of
		/// each tag = 1 header in frmList.dv. Each line links to its ct77 source (stt_rec_pr1,
		/// so_ct_pr1, ln_pr1) and to its order (stt_rec_dh, so_dh, ln_dh). Each line starts with
		/// ket_qua_qc "1" and sl_nhap equal to so_luong. The source line's lots are copied from
		/// Poctpr1.Getctlo with ket_qua_qc 1.
		/// </summary>
		public void ImportItemLNH()
		{
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch { }
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[2])
					drv.Delete();
			}
			catch { }
			dvImp = frmList.dv;
			// The header filter does the tag check here, so the loop itself has no per-row tag
			// test.
			dvImp.RowFilter = "tag=1";
			int ln_i = Int16.MinValue;

			for (int i = 0; i < dvImp.Count; i++)
			{
				string id = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = (Public.Get_String(dvImp[i]["so_ct"])).Trim();
				string ma_dvcs = Public.Get_String(dvImp[i]["ma_dvcs"]).Trim();
				string ma_bp = Public.Get_String(dvImp[i]["ma_bp"]).Trim();
				string ma_kh = Public.Get_String(dvImp[i]["ma_kh"]).Trim();
				string ten_kh = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
				string dia_chi = Public.Get_String(dvImp[i]["dia_chi"]).Trim();
				string dien_giai = Public.Get_String(dvImp[i]["dien_giai"]).Trim();

				voucherlib.voucherlib.drvPh["ma_dvcs"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtMa_dvcs.Value = ma_dvcs);
				voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = ma_kh;
				voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = ten_kh;
				voucherlib.voucherlib.drvPh["dia_chi"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Value = dia_chi;
				voucherlib.voucherlib.drvPh["dien_giai"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Value = dien_giai;

				// Each later header's lines start 256 above the current MAX(ln), and lines step by
				// 64. With a MAX(ln) of -32704, the next header's lines get -32448, then -32384.
				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					ln_i = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 256;
				// Combining tag = 1 with the header id picks only this header's tagged lines.
				dvImp1.RowFilter = "tag = 1 AND stt_rec = '" + id + "'";
				for (int j = 0; j < dvImp1.Count; j++)
				{
					DataRow drct;

					drct = voucherlib.voucherlib.ListDataTables[1].NewRow();
					drct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					drct["ln"] = ln_i;
					drct["stt_rec_pr1"] = id;
					drct["so_ct_pr1"] = dvImp1[j]["so_ct"];
					drct["ln_pr1"] = dvImp1[j]["ln"];
					drct["stt_rec_dh"] = dvImp1[j]["stt_rec_dh"];
					drct["so_dh"] = dvImp1[j]["so_dh"];
					drct["ln_dh"] = dvImp1[j]["ln_dh"];
					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					string dvt = Public.Get_String(dvImp1[j]["dvt"]);
					drct["ma_vt"] = ma_vt;
					drct["ten_vt"] = dvImp1[j]["ten_vt"];
					drct["po_khsx"] = dvImp1[j]["po_khsx"];
					drct["dau_tuan"] = dvImp1[j]["dau_tuan"];
					drct["dvt"] = dvt;

					decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + Public.Get_String(dvImp1[j]["ma_vt"]).Replace("'", "''") + "' and dvt = '"+ Public.Get_String(dvImp1[j]["dvt"]).Replace("'", "''") +"'"));
					drct["he_so"] = dbl_he_so == 0 ? 1 : dbl_he_so;
					drct["ma_kho"] = dvImp1[j]["ma_kho"];
					drct["ma_vv"] = dvImp1[j]["ma_vv"];
					drct["ma_lo"] = dvImp1[j]["ma_lo"];
					drct["muc_dich_sd"] = dvImp1[j]["muc_dich_sd"];
					drct["loai_vt_xuat"] = dvImp1[j]["loai_vt_xuat"];
					decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
					drct["so_luong_nhap"] = so_luong;
					drct["so_luong_nhap1"] = Public.Get_Decimal(dvImp1[j]["so_luong1"]);
					drct["so_luong_qc2"] = Public.Get_Decimal(dvImp1[j]["so_luong1"]);
					drct["so_luong_qc"] = so_luong;
					drct["so_luong_qc1"] = 0;
					drct["so_luong"] = so_luong;
					// Both operands are so_luong cut to int, so so_luong_hong starts at 0, and
					// sl_tra below copies that 0.
					drct["so_luong_hong"] = Public.Get_Int(drct["so_luong_qc"]) - Public.Get_Int(drct["so_luong"]);
					drct["ket_qua_qc"] = "1";
					drct["sl_nhap"] = so_luong;
					drct["sl_tra"] = Public.Get_Int(drct["so_luong_hong"]);
					int ln_iNew = Int16.MinValue;
					if (voucherlib.voucherlib.ListDataViews[2].Count != 0)
						ln_iNew = Public.Get_Int(voucherlib.voucherlib.ListDataTables[2].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;

					DataTable dt = Poctpr1.Getctlo(Public.Get_String(dvImp1[j]["stt_rec"]), Public.Get_Int(dvImp1[j]["ln"]));
					foreach (DataRow r in dt.Rows)
					{
						DataRow drctl = voucherlib.voucherlib.ListDataTables[2].NewRow();
						drctl["stt_rec"] = voucherlib.voucherlib.curVoucherID;
						drctl["ln_item"] = ln_i;
						drctl["ln"] = ln_iNew;
						drctl["nxt"] = 1;
						drctl["ma_kho"] = Public.Get_String(r["ma_kho"]);
						drctl["ma_vt"] = dvImp1[j]["ma_vt"];
						drctl["ten_vt"] = dvImp1[j]["ten_vt"];
						drctl["po_khsx"] = Public.Get_String(r["po_khsx"]);
						drctl["dau_tuan"] = Public.Get_String(r["dau_tuan"]);
						drctl["ma_lo"] = Public.Get_String(r["ma_lo"]);
						drctl["ngay_hhsd"] = Public.Get_DateTime(r["ngay_hhsd"]);
						drctl["ma_vi_tri"] = Public.Get_String(r["ma_vi_tri"]);
						drctl["dvt"] = r["dvt"];
						drctl["he_so"] = r["he_so"];
						drctl["so_luong"] = Public.Get_Decimal(r["so_luong"]);
						drctl["gia_nt"] = r["gia_nt"];
						drctl["gia"] = r["gia"];
						drctl["tien_nt"] = r["tien_nt"];
						drctl["tien"] = r["tien"];
						drctl["ket_qua_qc"] = 1;
						// Chained assignment gives sl_ok and sl_nhap the line's quantity, so sl_ng
						// and sl_tra come out as so_luong - so_luong = 0.
						drctl["sl_ok"] = drctl["sl_nhap"] = so_luong;
						drctl["sl_ng"] = drctl["sl_tra"] = so_luong - Public.Get_Decimal(drctl["sl_ok"]);
						string ma_lo = Public.Get_String(Sql.GetValue(Public.cn, "ctlo", "ma_lo", "ma_vt='" + Public.Get_String(drctl["ma_vt"]).Replace("'", "''") + "' and stt_rec = '" + id.Replace("'", "''") + "' and ln_item = '" + drct["ln_pr1"] + "'"));
						drctl["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
						drctl["ngay_nhap"] = voucherlib.voucherlib.drvPh["ngay_ct"];
						if (Public.Get_Decimal(drctl["so_luong"]) != 0 && Public.Get_String(drctl["ma_lo"]) != "")
						{
							voucherlib.voucherlib.ListDataTables[2].Rows.Add(drctl);
							ln_iNew = ln_iNew + 8;
						}
					}

					// Only non-zero lines are added, and ln_i advances by 64 for each one.
					if (so_luong != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(drct);
						ln_i = ln_i + 64;
					}
				}
			}
		}

		/// <summary>
		/// Runs the import chosen by get_data_from when Select is used in the shared list window.
		/// </summary>
		public void ImportItemB()
		{
			if (get_data_from == 1) ImportItemPXA();
			if (get_data_from == 2) ImportItemLNH();
		}
		/// <summary>
		/// Keeps the detail grid showing only the lines of the header row the list currently points
		/// at.
		/// </summary>
		private static void cm_PositionChanged(object sender, EventArgs e)
		{
			if (frmList.drv != null)
				dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";
		}
		/// <summary>
		/// Menu index 0 imports and closes the list form, index 2 closes whichever form is active,
		/// and index 1 (the "-" entry in MenuItemsTexts) does nothing.
		/// </summary>
		private void Main_mnuItems_Click(object sender, EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			switch (item.Index)
			{
				case 0: ImportItemB(); formMain.Close(); break;
				case 1: break;
				case 2: ActiveForm.Close(); break;
			}
		}
		/// <summary>
		/// Same three actions keyed by the toolbar button's ImageIndex, in the order of
		/// MenuItemsPics.
		/// </summary>
		private void Main_tbFile_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			ToolBarButton item = e.Button;
			switch (item.ImageIndex)
			{
				case 0: ImportItemB(); formMain.Close(); break;
				case 1: break;
				case 2: ActiveForm.Close(); break;
			}
		}
		/// <summary>
		/// Space without Ctrl runs SelectRow for the current header, and Ctrl+U sets tag 0 on every
		/// row of frmList.dv. The grid is repainted after any key.
		/// </summary>
		private static void grdKeyup(object sender, KeyEventArgs e)
		{
			if (!e.Control & e.KeyCode == Keys.Space)
			{
				SelectRow();
			}

			if (e.Control & e.KeyCode == Keys.U)
			{
				SelectRows(0);
			}
			frmList.FormList.grdLookUp.Refresh();
		}
		/// <summary>
		/// Writes lType into the tag of every row visible in frmList.dv; rows hidden by its filter
		/// are untouched.
		/// </summary>
		private static void SelectRows(int lType)
		{
			int SelCount = frmList.dv.Count - 1;
			for (int i = 0; i <= SelCount; i++)
			{
				frmList.dv[i]["tag"] = lType;
			}
		}
		/// <summary>
		/// Does not toggle the tag. A tag of 0 is kept as 0 and any other value becomes 1, and that
		/// same value is then written to every visible detail row in dvImp1, which is filtered to
		/// this header.
		/// </summary>
		private static void SelectRow()
		{
			if (Public.Get_Int(frmList.drv["tag"]) == 0)
			{
				frmList.drv["tag"] = 0;
				SelectRowsCt2(0);
			}
			else
			{
				frmList.drv["tag"] = 1;
				SelectRowsCt2(1);
			}
		}
		/// <summary>
		/// Sets the current header's tag to 1 when any visible detail row in dvImp1 has tag 1, and
		/// to 0 otherwise.
		/// </summary>
		private static void SelectRow1()
		{
			int so_Chonthanhcong = 0;
			foreach (DataRowView r in dvImp1)
			{
				if (Public.Get_Int(r["tag"]) == 1) so_Chonthanhcong++;
			}
			if (so_Chonthanhcong == 0)
			{
				frmList.drv["tag"] = 0;
			}
			else
			{
				frmList.drv["tag"] = 1;
			}
		}
		/// <summary>
		/// Acts only on single clicks whose current column is named TAG, compared trimmed and
		/// upper-cased.
		/// </summary>
		private static void grdMouseClick(Object sender, MouseEventArgs e)
		{
			if (e.Clicks == 1 & Strings.Trim(frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper()) == "TAG")
			{
				SelectRow();
			}
			frmList.FormList.grdLookUp.Refresh();
		}
		/// <summary>
		/// Re-applies the header filter before counting, so SelectRow1 sees only the current
		/// header's detail rows.
		/// </summary>
		private static void grdMouseClick1(Object sender, MouseEventArgs e)
		{
			dvImp1.RowFilter = "stt_rec = '" + Public.Get_String(frmList.drv["stt_rec"]) + "'";

			if (e.Clicks == 1 & Strings.Trim(gridLookUp1.Cols[gridLookUp1.Col].Name.ToUpper()) == "TAG")
			{
				SelectRow1();
			}
			gridLookUp1.Refresh();
		}
		/// <summary>
		/// Key handler that also handles Ctrl+A: Ctrl+A tags all header rows, Space runs
		/// SelectRow2, and Ctrl+U untags all of them.
		/// </summary>
		private static void grdKeyup2(object sender, KeyEventArgs e)
		{
			if (e.Control & e.KeyCode == Keys.A)
			{
				SelectRows2(1);
			}
			if (!e.Control & e.KeyCode == Keys.Space)
			{
				SelectRow2();
			}

			if (e.Control & e.KeyCode == Keys.U)
			{
				SelectRows2(0);
			}
			frmList.FormList.grdLookUp.Refresh();
		}
		/// <summary>
		/// Same as SelectRows: writes lType into the tag of each row visible in frmList.dv.
		/// </summary>
		private static void SelectRows2(int lType)
		{
			int SelCount = frmList.dv.Count - 1;
			for (int i = 0; i <= SelCount; i++)
			{
				frmList.dv[i]["tag"] = lType;
			}
		}
		/// <summary>
		/// Wraps the header change in BeginEdit and EndEdit. The default is the reverse of
		/// SelectRow: a tag of 1 is kept and any other value becomes 0, so a tag of 2 gives 0 here
		/// but 1 in SelectRow.
		/// </summary>
		private static void SelectRow2()
		{
			frmList.drv.BeginEdit();
			if (Public.Get_Int(frmList.drv["tag"]) == 1)
			{
				frmList.drv["tag"] = 1;
				SelectRowsCt2(1);
			}
			else
			{
				SelectRowsCt2(0);
				frmList.drv["tag"] = 0;
			}
			frmList.drv.EndEdit();
		}
		/// <summary>
		/// Sets the tag on every detail row currently visible in dvImp1, each inside its own
		/// BeginEdit and EndEdit, and then repaints gridLookUp1.
		/// </summary>
		public static void SelectRowsCt2(int lType)
		{
			foreach (DataRowView dr in dvImp1)
			{
				dr.BeginEdit();
				dr["tag"] = lType;
				dr.EndEdit();
			}
			gridLookUp1.Refresh();
		}
		/// <summary>
		/// Tags the detail rows of a given stt_rec through a fresh view over dtImp1, leaving
		/// dvImp1's filter as it is.
		/// </summary>
		public static void SelectRowsCt2(string stt_rec, int lType)
		{
			DataView dv = new DataView(dtImp1);
			dv.RowFilter = "stt_rec = '" + stt_rec + "'";
			int SelCount = dv.Count - 1;
			for (int i = 0; i <= SelCount; i++)
			{
				dv[i]["tag"] = lType;
			}
			gridLookUp1.Refresh();
		}
		/// <summary>
		/// Mouse counterpart of grdKeyup2: a single click on the TAG column runs SelectRow2.
		/// </summary>
		private static void grdMouseClick2(Object sender, MouseEventArgs e)
		{
			if (e.Clicks == 1 & Strings.Trim(frmList.FormList.grdLookUp.Cols[frmList.FormList.grdLookUp.Col].Name.ToUpper()) == "TAG")
			{
				SelectRow2();
			}
			frmList.FormList.grdLookUp.Refresh();
		}
		/// <summary>
		/// Imports ct88 lines whose header has ma_gd = 1 and ha_kho_yn = 1. It works only in add or
		/// edit mode and only when this header's ma_gd is 3; otherwise it shows message 511. The
		/// ProcessData options are set as on the PND path, but the first argument to
		/// GetDataFromPrevious is 5 instead of 0.
		/// </summary>
		public void RetrieveItemsFromPXE()
		{
			if (voucherlib.voucherlib.M_MODE != 'A' & voucherlib.voucherlib.M_MODE != 'E')
				return;
			int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			if (ma_gd != 3)
			{
				Msg.Alert(Message.Str("511"));
			}
			else
			{
				ProcessData.List2Browse = true;
				ProcessData.SysID = "PXETranQC1";
				ProcessData.Gridid = "PD1TranPND";
				ProcessData.FormFilter = true;
				ProcessData.Ma_Kh_Visible = true;
				ProcessData.MultiSelect = true;
				ProcessData.AutoSelectCt = true;
                ProcessData.DfDFrom = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
                ProcessData.DfDTo = Public.Get_DateTime(voucherlib.voucherlib.drvPh["ngay_ct"]);
				ProcessData.DfMa_kh = Public.Get_String(voucherlib.voucherlib.drvPh["ma_kh"]);

				ProcessData.GetDataFromPrevious(5, "ph88", "ct88", "status <> '0' AND ma_gd = 1 AND ha_kho_yn = 1", "1=1",
							"so_luong", "phqc", "ctqc", "status <> '0'", "1=1", "so_luong_qc",
							"stt_rec_pxe", "ln_pxe", "so_ct_pxe", "b.ten_kh as ten_kh", "LEFT JOIN dmkh b ON a.ma_kh = b.ma_kh", "", "");
				if (ProcessData.dsImp != null)
				{
					dvImp = ProcessData.dvImp;
					dvImp1 = ProcessData.dvImp1;
					ImportItemPXE();
				}
			}
		}
		/// <summary>
		/// Follows ImportItem's flow, linking lines through stt_rec_pxe, so_ct_pxe and ln_pxe and
		/// seeding both so_luong_nhap and so_luong_qc with the source quantity. Lot rows are not
		/// touched.
		/// </summary>
		public void ImportItemPXE()
		{
			try
			{
				foreach (DataRowView drv in voucherlib.voucherlib.ListDataViews[1])
					drv.Delete();
			}
			catch { }

			int ln_i = Int16.MinValue;

			for (int i = 0; i < dvImp.Count; i++)
			{
				if (Public.Get_Int(dvImp[i]["tag"]) == 0)
					continue;

				string id = Public.Get_String(dvImp[i]["stt_rec"]);
				string so_ct = (Public.Get_String(dvImp[i]["so_ct"])).Trim();
				string ma_dvcs = Public.Get_String(dvImp[i]["ma_dvcs"]).Trim();
				string ma_kh = Public.Get_String(dvImp[i]["ma_kh"]).Trim();
				string ten_kh = Public.Get_String(dvImp[i]["ten_kh"]).Trim();
				string dien_giai = Public.Get_String(dvImp[i]["dien_giai"]).Trim();

				voucherlib.voucherlib.drvPh["ma_dvcs"] = ((voucherlib.voucherlib.frmVoucher as voucher).txtMa_dvcs.Value = ma_dvcs);
				voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = ma_kh;
				voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = ten_kh;
				voucherlib.voucherlib.drvPh["dien_giai"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Value = dien_giai;

				if (voucherlib.voucherlib.ListDataViews[1].Count != 0)
					ln_i = Public.Get_Int(voucherlib.voucherlib.ListDataTables[1].Compute("MAX(ln)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'")) + 8;
				dvImp1.RowFilter = "stt_rec = '" + id + "'";
				for (int j = 0; j < dvImp1.Count; j++)
				{
					if (Public.Get_Int(dvImp1[j]["tag"]) == 0)
						continue;

					DataRow drct;

					drct = voucherlib.voucherlib.ListDataTables[1].NewRow();
					drct["stt_rec"] = voucherlib.voucherlib.curVoucherID;
					drct["ln"] = ln_i;
					drct["stt_rec_pxe"] = id;
					drct["so_ct_pxe"] = so_ct;
					drct["ln_pxe"] = dvImp1[j]["ln"];
					string ma_vt = Public.Get_String(dvImp1[j]["ma_vt"]);
					string dvt = Public.Get_String(dvImp1[j]["dvt"]);
					drct["ma_vt"] = ma_vt;
					drct["ten_vt"] = dvImp1[j]["ten_vt"];
					drct["dvt"] = dvt;
					decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '" + dvt.Replace("'", "''") + "'"));
					drct["he_so"] = dbl_he_so == 0 ? 1 : dbl_he_so;
					drct["ma_kho"] = dvImp1[j]["ma_kho"];
					drct["ma_vv"] = dvImp1[j]["ma_vv"];
					drct["loai_vt_xuat"] = dvImp1[j]["loai_vt_xuat"];
					decimal so_luong = Public.Get_Decimal(dvImp1[j]["so_luong"]);
						drct["so_luong_nhap"] = so_luong;
					drct["so_luong_qc"] = so_luong;

					if (so_luong != 0)
					{
						voucherlib.voucherlib.ListDataTables[1].Rows.Add(drct);
						ln_i = ln_i + 8;
					}
				}
			}
		}
		/// <summary>
		/// Locks source-linked cells. ma_vt, ma_lo and so_dh cannot be edited on a line that
		/// carries a so_dh, and so_luong_nhap is also locked when the line carries a stt_rec_pnd.
		/// When the row has no DataRowView, both strings stay empty and nothing is locked.
		/// </summary>
		private void GridCt_BeforeEdit(object sender, RowColEventArgs e)
		{
			FA.Form.Control.FAGrid grid = sender as FA.Form.Control.FAGrid;
			DataRowView dr = grid.Rows[e.Row].DataSource as DataRowView;
            string so_dh = "";
            string stt_rec_pnd = "";
            if (dr != null)
            {
                so_dh = Public.Get_String(dr["so_dh"]);
                stt_rec_pnd = Public.Get_String(dr["stt_rec_pnd"]);
            }
            switch (grid.Cols[e.Col].Name.ToLower())
			{
				case "ma_vt":
					if (!so_dh.Equals(string.Empty))
					{
						e.Cancel = true;
					}
					break;
				case "so_luong_nhap":                    
                    if (!so_dh.Equals(string.Empty) || !stt_rec_pnd.Equals(string.Empty))
					{
						e.Cancel = true;
					}
					break;
				case "ma_lo":
					if (!so_dh.Equals(string.Empty))
					{
						e.Cancel = true;
					}
					break;
				case "so_dh":
					if (!so_dh.Equals(string.Empty))
					{
						e.Cancel = true;
					}
					break;
			}
		}
		/// <summary>
		/// Recomputes dependent fields after a line-grid cell is committed. Each case first
		/// compares the new value with grid.Tag as the previous value and stops when they are
		/// equal. Lookup columns open LookUpLib on their list table and write back only when a row
		/// is returned. Quantity columns recompute so_luong_hong, ty_le_hong or so_luong_qc2 and
		/// then refresh the header totals.
		/// </summary>
		private void GridCt_AfterEdit(object sender, RowColEventArgs e)
		{
			FA.Form.Control.FAGrid grid = sender as FA.Form.Control.FAGrid;
			DataRowView dr = grid.Rows[e.Row].DataSource as DataRowView;
			// Values are read once before the switch. Each case updates both the local and the
			// row, so later code in the same case sees the new value.
			string ma_vt = Public.Get_String(dr["ma_vt"]);
			string dvt = Public.Get_String(dr["dvt"]);
			decimal he_so = Public.Get_Decimal(dr["he_so"]);
			string ma_kho = Public.Get_String(dr["ma_kho"]);
			string ma_loi = Public.Get_String(dr["ma_loi"]);
			decimal so_luong_nhap = Public.Get_Decimal(dr["so_luong_nhap"]);
			decimal so_luong = Public.Get_Decimal(dr["so_luong"]);
			decimal so_luong_hong = Public.Get_Decimal(dr["so_luong_hong"]);
			decimal so_luong_qc = Public.Get_Decimal(dr["so_luong_qc"]);
			decimal so_luong_qc1= Public.Get_Decimal(dr["so_luong_qc1"]);
			decimal so_luong_qc2 = Public.Get_Decimal(dr["so_luong_qc2"]);
			decimal ty_le_hong = Public.Get_Decimal(dr["ty_le_hong"]);
			string ma_lo = Public.Get_String(dr["ma_lo"]);
			string ma_nv = Public.Get_String(dr["ma_nv"]);
			string stt_rec_pr1 = Public.Get_String(dr["stt_rec_pr1"]);
			int ln_pr1 = Public.Get_Int(dr["ln_pr1"]);
			string ket_qua_qc = Public.Get_String(dr["ket_qua_qc"]);
			switch (grid.Cols[e.Col].Name.ToLower())
			{
				// The lot lookup is limited to dmlo rows for this line's ma_vt.
				case "ma_lo":
					if (ma_lo == Public.Get_String(grid.Tag)) break;
					LookUpLib lookupLo = new LookUpLib(ma_lo, true, true, "ma_vt ='" + ma_vt.Replace("'", "''") + "'", "dmlo");
					if (lookupLo.drvReturn != null)
					{
						dr["ma_lo"] = ma_lo = Public.Get_String(lookupLo.drvReturn["ma_lo"]);
					}
					break;
                    // Choosing a new item also resets dvt from dmvt and he_so from dmqddvt, with 1
                    // when no conversion row exists.
                    case "ma_vt":                    
						if (ma_vt == Public.Get_String(grid.Tag)) break;
						LookUpLib lookup = new LookUpLib(ma_vt, true, true, "dmvt");
						if (lookup.drvReturn != null)
						{
							dr["ma_vt"] = ma_vt = Public.Get_String(lookup.drvReturn["ma_vt"]);
							dr["ten_vt"] = lookup.drvReturn["ten_vt"];
							dr["dvt"] = dvt = Public.Get_String(lookup.drvReturn["dvt"]);
							decimal dbl_he_so = Public.Get_Decimal(Sql.GetValue(Public.cn, "dmqddvt", "he_so", "ma_vt ='" + ma_vt.Replace("'", "''") + "' and dvt = '"+ dvt.Replace("'", "''") +"'"));
							dr["he_so"] = he_so = dbl_he_so == 0 ? 1 : dbl_he_so;
						}
                            break;
				// Here he_so is taken straight from the chosen dmqddvt row, without the fallback
				// to 1.
				case "dvt":
						if (dvt == Public.Get_String(grid.Tag)) break;
						LookUpLib lookup1 = new LookUpLib(dvt, true, true, "ma_vt = '" + ma_vt.Replace("'", "''") + "'", "dmqddvt");
						if (lookup1.drvReturn != null)
						{
							dr["dvt"] = dvt = Public.Get_String(lookup1.drvReturn["dvt"]);
							dr["he_so"] = he_so = Public.Get_Decimal(lookup1.drvReturn["he_so"]);
						}
                            break;
				case "ma_kho":
						if (ma_kho == Public.Get_String(grid.Tag)) break;
						LookUpLib lookup2 = new LookUpLib(ma_kho, true, true, "dmkho");
						if (lookup2.drvReturn != null)
						{
							dr["ma_kho"] = ma_kho = Public.Get_String(lookup2.drvReturn["ma_kho"]);
						}
                            break;
				// so_luong_hong = so_luong_qc - so_luong, so 100 checked and 96 entered gives 4.
				case "so_luong":
						if (so_luong == Public.Get_Decimal(grid.Tag)) break;
						dr["so_luong_hong"] = so_luong_hong = so_luong_qc - so_luong ;
						UpdateTotal();   
						break;
				// Splits the line into sl_nhap and sl_tra by code. "0" puts so_luong +
				// so_luong_hong into sl_tra, "1" and "4" put it into sl_nhap, "2" zeroes both, and
				// "3" puts so_luong into sl_nhap and so_luong_hong into sl_tra. With 96 and 4, "3"
				// gives 96 and 4 while "0" gives 0 and 100. Other codes change nothing.
				case "ket_qua_qc":
						if (ket_qua_qc == Public.Get_String(grid.Tag)) break;
						if (ket_qua_qc == "0")
						{
							dr["sl_nhap"] = 0;
							dr["sl_tra"] = so_luong_hong + so_luong;
						}
						if (ket_qua_qc == "1")
						{
							dr["sl_nhap"] = so_luong_hong + so_luong;
							dr["sl_tra"] = 0;
						}
						if (ket_qua_qc == "2")
						{
							dr["sl_nhap"] = 0;
							dr["sl_tra"] = 0;
						}
						if (ket_qua_qc == "3")
						{
							dr["sl_nhap"] = so_luong;
							dr["sl_tra"] = so_luong_hong;
						}					
						if (ket_qua_qc == "4")
						{
							dr["sl_nhap"] = so_luong_hong + so_luong;
							dr["sl_tra"] = 0;
						}
						UpdateTotal();
						break;
				// Copies the entered quantity into so_luong_qc before the totals are refreshed.
				case "so_luong_nhap":
						if (so_luong_nhap == Public.Get_Decimal(grid.Tag)) break;
						dr["so_luong_qc"] = so_luong_qc = so_luong_nhap;
						UpdateTotal();
						break;
				// For lines linked to a ct77 row, this voucher's so_luong_qc plus the so_luong_qc
				// of other ctqc vouchers whose status is not '0' must not exceed that ct77 line's
				// so_luong. A source of 100, others totalling 70 and a new 40 give 110, so message
				// 508 appears and so_luong_qc resets to 0. Otherwise so_luong_qc2 = so_luong_qc *
				// he_so.
				case "so_luong_qc":
						if (so_luong_qc == Public.Get_Decimal(grid.Tag)) break;
						if (stt_rec_pr1 != "")
						{
							decimal dbl_so_luong_pr1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT a.so_luong FROM ct77 a left join ph77 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec = '" + stt_rec_pr1.Replace("'", "''") + "' AND a.ln = " + ln_pr1 + " AND b.status <> '0'"));
							decimal dbl_sluongthucte = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong_qc) FROM ctqc a left join phqc b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_pr1 = '" + stt_rec_pr1.Replace("'", "''") + "' AND a.ln_pr1 = " + ln_pr1 + " AND a.stt_rec <> '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "' AND b.status <> '0'")) + so_luong_qc;
							if (dbl_sluongthucte > dbl_so_luong_pr1)
							{
								Msg.Alert(Message.Str("508"));
								dr["so_luong_qc"] = so_luong_qc = 0;
								UpdateTotal();
								break;
							}
						}
						dr["so_luong_qc2"] = so_luong_qc2 = so_luong_qc * he_so;
						UpdateTotal();
						break;
				// Converts back with so_luong_qc = so_luong_qc2 / he_so before the same limit
				// check, so 120 at a he_so of 12 gives 10. A he_so of 0 makes the decimal division
				// throw DivideByZeroException.
				case "so_luong_qc2":
						if (so_luong_qc2 == Public.Get_Decimal(grid.Tag)) break;
						dr["so_luong_qc"] = so_luong_qc = so_luong_qc2 / he_so;
						
						if (stt_rec_pr1 != "")
						{
							decimal dbl_so_luong_pr1 = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT a.so_luong FROM ct77 a left join ph77 b ON a.stt_rec = b.stt_rec WHERE a.stt_rec = '" + stt_rec_pr1.Replace("'", "''") + "' AND a.ln = " + ln_pr1 + " AND b.status <> '0'"));
							decimal dbl_sluongthucte = Public.Get_Decimal(Sql.SQLExecuteScalar(Public.cn, "SELECT sum(a.so_luong_qc) FROM ctqc a left join phqc b ON a.stt_rec = b.stt_rec WHERE a.stt_rec_pr1 = '" + stt_rec_pr1.Replace("'", "''") + "' AND a.ln_pr1 = " + ln_pr1 + " AND a.stt_rec <> '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "' AND b.status <> '0'")) + so_luong_qc;
							if (dbl_sluongthucte > dbl_so_luong_pr1)
							{
								Msg.Alert(Message.Str("508"));
								dr["so_luong_qc"] = so_luong_qc = 0;
								UpdateTotal();
								break;
							}
						}
						UpdateTotal(); 
						break;
				// Sets so_luong_hong = so_luong_qc1 - so_luong and ty_le_hong as a percentage of
				// so_luong_qc1, or 0 when so_luong_qc1 is 0. 200 checked with 190 passing gives 10
				// and 5.
				case "so_luong_qc1":
						if (so_luong_qc1 == Public.Get_Decimal(grid.Tag)) break;
						dr["so_luong_hong"] = so_luong_hong = so_luong_qc1 - so_luong;
						if (so_luong_qc1 != 0) dr["ty_le_hong"] = ty_le_hong = (so_luong_hong / so_luong_qc1) * 100;
						else dr["ty_le_hong"] = ty_le_hong  =  0;
						UpdateTotal();
						UpdateTotal();
						break;
                // Works in the reverse direction: so_luong = so_luong_qc1 - so_luong_hong, with
                // the same ty_le_hong rule. 200 and 10 give 190 and 5.
                case "so_luong_hong":
						if (so_luong_hong == Public.Get_Decimal(grid.Tag)) break;
						dr["so_luong"] = so_luong = so_luong_qc1 - so_luong_hong;
						if (so_luong_qc1 != 0) dr["ty_le_hong"] = ty_le_hong = (so_luong_hong / so_luong_qc1) * 100;
						else dr["ty_le_hong"] = ty_le_hong = 0;
						UpdateTotal();
						break;
				case "ma_loi":
						if (ma_loi == Public.Get_String(grid.Tag)) break;
						LookUpLib lookup4 = new LookUpLib(ma_loi, true, true, "dmloi");
						if (lookup4.drvReturn != null)
						{
							dr["ma_loi"] = ma_loi = Public.Get_String(lookup4.drvReturn["ma_loi"]);
						}
                        break;
				// Looks up dmkh rows with nv_yn=1 and stores the chosen row's ma_kh in ma_nv.
				case "ma_nv":
						if (ma_nv == Public.Get_String(grid.Tag)) break;
						LookUpLib lookup3 = new LookUpLib(ma_nv, true, true, "nv_yn=1" ,"dmkh");
						if (lookup3.drvReturn != null)
						{
							dr["ma_nv"] = ma_nv = Public.Get_String(lookup3.drvReturn["ma_kh"]);
						}
                        break;
			}
		}
        /// <summary>
        /// Deleting a line changes the sums, so the header totals are recomputed.
        /// </summary>
        private void GridCt_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            UpdateTotal();
        }
		/// <summary>
		/// Sums so_luong_qc1 and so_luong_hong over this voucher's lines in ListDataTables[1] and
		/// writes t_so_luong, t_so_luong_hong and ty_le_hong to both the header row and the footer
		/// boxes. ty_le_hong = t_so_luong_hong / t_so_luong * 100, so 12 out of 400 gives 3. A zero
		/// total gives 0 instead of dividing.
		/// </summary>
		public void UpdateTotal()
		{
            decimal dbl_T_So_luong = Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong_qc1)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'"));
			decimal dbl_T_So_luong_hong = Public.Get_Decimal(voucherlib.voucherlib.ListDataTables[1].Compute("SUM(so_luong_hong)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'"));           
			voucherlib.voucherlib.drvPh["t_so_luong"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_So_Luong.Value = dbl_T_So_luong;
			voucherlib.voucherlib.drvPh["t_so_luong_hong"] = (voucherlib.voucherlib.frmVoucher as voucher).txtT_So_Luong_hong.Value = dbl_T_So_luong_hong;
			if (dbl_T_So_luong != 0)
			voucherlib.voucherlib.drvPh["ty_le_hong"] = (voucherlib.voucherlib.frmVoucher as voucher).txtty_le_hong.Value = (dbl_T_So_luong_hong / dbl_T_So_luong) * 100;
			else voucherlib.voucherlib.drvPh["ty_le_hong"] = (voucherlib.voucherlib.frmVoucher as voucher).txtty_le_hong.Value = 0m;
		}
		/// <summary>
		/// Creates the search dialog once and keeps it in voucherlib.frmSearch, so later calls show
		/// the same instance again.
		/// </summary>
		public void Search()
		{
			if (voucherlib.voucherlib.frmSearch == null)
			{
				search frm = new search();
				frm.Text = Message.Str("100");
				voucherlib.voucherlib.frmSearch = frm;
				voucherlib.voucherlib.frmSearch.StartPosition = FormStartPosition.CenterParent;
				voucherlib.voucherlib.frmSearch.MaximizeBox = false;
				voucherlib.voucherlib.frmSearch.MinimizeBox = false;
			}
			voucherlib.voucherlib.frmSearch.ShowDialog();
		}
		/// <summary>
		/// Binds the header controls to ListDataViews[0], the line grid to ListDataViews[1] with
		/// the ctqc layout, and the lot grid to ListDataViews[2] with the ctloqc1 layout.
		/// </summary>
		public void SetDBindings()
		{
			//txt fields
			DBindings.Set("txt", (voucherlib.voucherlib.frmVoucher as voucher), voucherlib.voucherlib.ListDataViews[0]);
			//grid fields
			voucherlib.voucherlib.ListGridDetails[0].SetDataBinding(voucherlib.voucherlib.ListDataViews[1], null, false);
			voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ctqc", voucherlib.voucherlib.ListGridDetails[0]);
			voucherlib.voucherlib.ListGridDetails[1].SetDataBinding(voucherlib.voucherlib.ListDataViews[2], null, false);
			voucherlib.voucherlib.SetGridDefine(voucherlib.voucherlib.Ma_Ct, "ctloqc1", voucherlib.voucherlib.ListGridDetails[1]);
		}
		public void vFCRate()
		{
		}
		public void vTextRefresh()
		{
		}
		/// <summary>
		/// Masks the menu enable state, then enables the header inputs and both grids, or makes
		/// them read-only, according to the edit right. It finishes by re-applying the ma_gd column
		/// visibility and reloading the ket_qua_qc combo.
		/// </summary>
		public void vCaptionRefresh()
		{
			// BitArray.And keeps each item's current state except index 1, which is forced off.
			// The pattern has 15 entries, so curMenuItemEnableState must have the same length or
			// And throws ArgumentException.
			System.Collections.BitArray t = new System.Collections.BitArray(new bool[] { true, false, true, true, true, true, true, true, true, true, true, true, true, true, true });
			voucherlib.voucherlib.vlib.curMenuItemEnableState = voucherlib.voucherlib.vlib.curMenuItemEnableState.And(t);
			voucherlib.voucherlib.vlib.frmVoucher_Refresh_Menu(voucherlib.voucherlib.vlib.curMenuItemEnableState, voucherlib.voucherlib.vlib.MenuItems, voucherlib.voucherlib.vlib.ToolBarButtons);
			EnableForeignCurrency();
			// Without the edit right every header input and both grids become read-only.
			if (!voucherlib.voucherlib.CheckRights("edit"))
			{
				(voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtma_bp.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtSo_Ct.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Lct.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1 ? false : false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0") ? false : false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Enabled = false;
				(voucherlib.voucherlib.frmVoucher as voucher).cboAction.Enabled = false;	
				
				for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
				{
					voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = false;
					voucherlib.voucherlib.ListGridDetails[i].AllowEditing = false;
					voucherlib.voucherlib.ListGridDetails[i].AllowDelete = false;
				}
			}
			else
			{
				(voucherlib.voucherlib.frmVoucher as voucher).txtDien_giai.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtma_bp.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtSo_Ct.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Lct.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtNgay_Ct.Enabled = voucherlib.voucherlib.boDmct.M_Ngay_Ct == 1 ? true : false;
				(voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = voucherlib.voucherlib.Ma_Nt == Options.Str("M_MA_NT0") ? false : true;
				(voucherlib.voucherlib.frmVoucher as voucher).txtMa_Nt.Enabled = true;
				(voucherlib.voucherlib.frmVoucher as voucher).cboAction.Enabled = true;
   				
				// With the edit right the grids allow editing and deleting but not adding rows.
				// txtNgay_Ct is enabled only when boDmct.M_Ngay_Ct is 1, and txtTy_Gia only when
				// the currency differs from M_MA_NT0.
				for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
				{
					voucherlib.voucherlib.ListGridDetails[i].AllowAddNew = false;
					voucherlib.voucherlib.ListGridDetails[i].AllowEditing = true;
					voucherlib.voucherlib.ListGridDetails[i].AllowDelete = true;
				}
			}
			Ma_gd_Refresh();
			SetComboKetQua();
		}
		/// <summary>
		/// Enables txtTy_Gia only when the header's ma_nt differs from the M_MA_NT0 option. It does
		/// nothing when there is no current header.
		/// </summary>
		public void EnableForeignCurrency()
		{
			if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0)
				return;
			if (Public.Get_String(voucherlib.voucherlib.drvPh["ma_nt"]) == Options.Str("M_MA_NT0"))
			{
				(voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = false;
			}
			else
			{
				(voucherlib.voucherlib.frmVoucher as voucher).txtTy_Gia.Enabled = true;
			}
		}
		/// <summary>
		/// Prepares defaults for a new voucher from the current header's ma_dvcs and the voucher
		/// code.
		/// </summary>
		public void AddNew()
		{
			DefaultValues = new VoucherDefault(Public.Get_String(voucherlib.voucherlib.drvPh["ma_dvcs"]), voucherlib.voucherlib.Ma_Ct);
		}
		/// <summary>
		/// Allows editing only when nothing downstream references this voucher. It checks in order
		/// ct85 (Check_PXB), ct74 (Check_PND), CheckEdit.PoProcess, ct67 (Check_RQ2) and ct71
		/// (Check_PR1). The first failing check shows its own message and returns false.
		/// </summary>
		public bool Edit()
		{
            if (!Check_PXB())
            {
                MessageBox.Show("Đã có phiếu xuất điều chuyển kho !");
                return false;
            }
            else
                if (!Check_PND())
                {
                    MessageBox.Show("Đã có phiếu nhập kho !");
                    return false;
                }
                else
            if (!CheckEdit.PoProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct))
            {
                Msg.Alert(Message.Str("072"));
                return false;
            }
            else
                if (!Check_RQ2())
                {
                    string tv = "Đã có phiếu yêu cầu xuất, trả nhà cung cấp.  Không thể sửa xóa!";
                    string ta = "Have aready return to supplier. Please check again!";
                    string msg_e = (Public.M_LAN == "V") ? tv : ta;
                    Msg.Alert(msg_e);
                    return false;
                }
                else
                    if (!Check_PR1())
                    {
                        string msg_e = "Đã có hoá đơn mua hàng trong nước. Không thể sửa xóa!";
                        Msg.Alert(msg_e);
                        return false;
                    }
                    return true;
		}
		/// <summary>
		/// Commits pending grid edits by moving each grid's selection, checks CheckRowColEmpty, and
		/// saves the whole dsVoucher through boVoucher. It returns false when nothing was affected.
		/// </summary>
		public bool Save()
		{
			try
			{
				for (int i = 0; i < voucherlib.voucherlib.ListGridDetails.Length; i++)
				{
					voucherlib.voucherlib.ListGridDetails[i].Select(1, 1); //accept the editing in grid
				}
			}
			catch
			{ }
			if (!voucherlib.voucherlib.CheckRowColEmpty())
				return false;

			voucherlib.voucherlib.SetNotify(Options.Str("m_process"));	
			voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
			if (voucherlib.voucherlib.boVoucher.AffectedRecords > 0)
			{
				// Only a newly added voucher passes its saved so_ct to boDmct.
				if (voucherlib.voucherlib.M_MODE == 'A')
					voucherlib.voucherlib.boDmct.So_Ct = Public.Get_String(voucherlib.voucherlib.drvPh["so_ct"]);
				// 'U' is the mode in which the Validated handlers and the import methods do
				// nothing.
				voucherlib.voucherlib.M_MODE = 'U';
			}
			else
			{
				return false;
			}
			voucherlib.voucherlib.SetNotify("");
			return true;
		}
		/// <summary>
		/// Runs the same reference checks as Edit, with PoProcess first this time. Only after the
		/// user confirms M_SURE_DELE does it remove the current header and save dsVoucher.
		/// Declining the question changes nothing but still returns true.
		/// </summary>
		public bool Delete()
		{
			if (!CheckEdit.PoProcess(voucherlib.voucherlib.curVoucherID, voucherlib.voucherlib.Ma_Ct))
			{
				Msg.Alert(Message.Str("072"));
				return false;
			}
            else
                if (!Check_PXB())
                {
                    MessageBox.Show("Đã có phiếu xuất điều chuyển kho !");
                    return false;
                }
                else
                    if (!Check_PND())
                    {
                        MessageBox.Show("Đã có phiếu nhập kho !");
                        return false;
                    }
                    else
                        if (!Check_RQ2())
                        {
                            string tv = "Đã có phiếu yêu cầu xuất, trả nhà cung cấp.  Không thể sửa xóa!";
                            string ta = "Have aready return to supplier. Please check again!";
                            string msg_e = (Public.M_LAN == "V") ? tv : ta;
                            Msg.Alert(msg_e);
                            return false;
                        }
                        else
                            if (!Check_PR1())
                            {
                                string msg_e = "Đã có hoá đơn mua hàng trong nước. Không thể sửa xóa!";
                                Msg.Alert(msg_e);
                                return false;
                            }
                            else
                                if (Msg.Question(Options.Str("M_SURE_DELE"), 2) == 1)
                                {
                                    voucherlib.voucherlib.SetNotify(Options.Str("m_process"));
					// Removing through cmPh deletes the current header from its view, and SaveData
					// then writes that deletion along with the rest of dsVoucher.
					voucherlib.voucherlib.cmPh.RemoveAt(voucherlib.voucherlib.posPh);
					voucherlib.voucherlib.boVoucher.SaveData(voucherlib.voucherlib.dsVoucher);
					if (voucherlib.voucherlib.cmPh.Count > 0) // so phieu giam 1, neu so phieu bang 0 thi giam nua la bi loi
					{
						// After the removal, moves forward when at position 0 and back one
						// otherwise.
						voucherlib.voucherlib.cmPh.Position = voucherlib.voucherlib.cmPh.Position == 0 ? voucherlib.voucherlib.cmPh.Position + 1 : voucherlib.voucherlib.cmPh.Position - 1;
					}
					voucherlib.voucherlib.SetNotify("");
					voucherlib.voucherlib.M_MODE = 'U';
				}
			return true;
		}
        /// <summary>
        /// Returns false when a ct85 line whose ph85 status is not '0' has stt_rec_qc1 equal to
        /// this voucher's id. The query selects the literal 1, so only a scalar of 1 counts as a
        /// match.
        /// </summary>
        public bool Check_PXB()
        {
            string SQLString = "SELECT 1 FROM ct85 a left join ph85 b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_qc1 = '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "'";
            int flag = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, SQLString));
            if (flag == 1)
                return false;
            return true;
        }
        /// <summary>
        /// Same check against ct74 lines whose ph74 status is not '0'.
        /// </summary>
        public bool Check_PND()
        {
            string SQLString = "SELECT 1 FROM ct74 a left join ph74 b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_qc1 = '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "'";
            int flag = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, SQLString));
            if (flag == 1)
                return false;
            return true;
        }
        /// <summary>
        /// Same check against ct67 lines whose ph67 status is not '0'.
        /// </summary>
        public bool Check_RQ2()
        {
            string SQLString = "SELECT 1 FROM ct67 a left join ph67 b ON a.stt_rec = b.stt_rec WHERE b.status <> '0' AND stt_rec_qc1 = '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "'";
            int flag = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, SQLString));
            if (flag == 1)
                return false;
            return true;
        }
        /// <summary>
        /// Returns false when a ct71 line whose ph71 status is not '0' shares a non-empty
        /// stt_rec_pr1 with any of this voucher's ctqc lines.
        /// </summary>
        public bool Check_PR1()
        {
            string SQLString = "SELECT 1 FROM ct71 a left join ph71 b ON a.stt_rec = b.stt_rec left join ctqc c on c.stt_rec_pr1 = a.stt_rec_pr1 WHERE b.status <> '0' AND c.stt_rec = '" + Public.Get_String(voucherlib.voucherlib.curVoucherID).Replace("'", "''") + "' AND c.stt_rec_pr1 <>''";
            int flag = Public.Get_Int(Sql.SQLExecuteScalar(Public.cn, SQLString));
            if (flag == 1)
                return false;
            return true;
        }
		/// <summary>
		/// Reads the title and copy count from the print dialog. It copies each data view into a
		/// fresh DataSet and fills each ctqc row's ma_lo from the first ctloqc1 row with the same
		/// ma_vt. It then shows the report on Yes, or prints rpt_copy copies otherwise. Nothing
		/// happens on Cancel or when the copy count is 0 or less.
		/// </summary>
		public void Print()
		{
			print frm = new print();
			frm.txtTitle.Value = Public.M_LAN == "V" ? voucherlib.voucherlib.boDmct.Tieu_De_Ct : voucherlib.voucherlib.boDmct.Tieu_De_Ct2;
			frm.txtSo_Lien.Value = voucherlib.voucherlib.boDmct.So_Lien;

			reportlib.InitComboReport(frm.cboMau_Bao_Cao, Public.SysID);
			reportlib.InitComboPrinterList(frm.cboPrinterList);

			DialogResult r = frm.ShowDialog();
			if (r != DialogResult.Cancel && Public.Get_Int(frm.txtSo_Lien.Value) > 0)
			{
				DataSet ds = new DataSet();
				for (int i = 0; i < voucherlib.voucherlib.ListDataViews.Length; i++)
				{
					// ToTable snapshots each view with its current filter under the underlying
					// table's name, which is what lets the code below index the tables as ctqc and
					// ctloqc1.
					ds.Tables.Add(voucherlib.voucherlib.ListDataViews[i].ToTable());
				}

                if (ds.Tables["ctqc"] != null && ds.Tables["ctqc"].Rows.Count > 0)
                {
                    foreach (DataRow r1 in ds.Tables["ctqc"].Rows)
                    {
                        // Matches by ma_vt alone, so for an item with several lots the first lot
                        // row returned is printed.
                        DataRow[] z = ds.Tables["ctloqc1"].Select("ma_vt='" + r1["ma_vt"] + "'");
                        if (z != null && z.Length > 0) r1["ma_lo"] = z[0]["ma_lo"];
                    }
                }
				// The report file is the rep_file of the row at the combo's selected index, under
				// Public.Rpts_Path with .rpt appended.
				string rpt_file = Public.Get_String(reportlib.dtReports.Rows[frm.cboMau_Bao_Cao.SelectedIndex]["rep_file"]);
				rpt_file = Public.Rpts_Path + rpt_file + ".rpt";
				reportlib rpt = new reportlib(frm, rpt_file, ds);
				reportlib.drReportData = voucherlib.voucherlib.drvPh.Row;
				reportlib.SetReportVar("_title", frm.txtTitle.Value);
				// so_ct_goc is passed as 0 whenever the entered value converts to integer 0.
				reportlib.SetReportVar("so_ct_goc",
					Public.Get_Int(frm.txtSo_Ct_Goc.Value) == 0 ? 0 : frm.txtSo_Ct_Goc.Value);
				reportlib.SetReportVars(Public.SysID);
				int rpt_copy = Public.Get_Int(frm.txtSo_Lien.Value);
				if (r == DialogResult.Yes)
					reportlib.ShowReport();
				else
					reportlib.PrintReport(rpt_copy);
			}            
		}
		/// <summary>
		/// Ignored before the form finishes loading and in 'U' mode. When the code changed or is
		/// empty, it opens the dmkh lookup limited to cc_yn = 1 and writes the chosen ma_kh, ten_kh
		/// and dia_chi to both the header row and the text boxes.
		/// </summary>
		private void txtMa_Kh_Validated(object sender, EventArgs e)
		{
			if (!voucherlib.voucherlib.FinishedLoad) return;
			if (voucherlib.voucherlib.M_MODE == 'U') return;
			string p_cma_kh = Public.Get_String(txtMa_Kh.Value);
			string p_pma_kh = Public.Get_String(txtMa_Kh.OldValue);
			if (String.Compare(p_cma_kh, p_pma_kh) != 0 || p_cma_kh == string.Empty)
			{
				// Matches the typed text anywhere in ma_kh, or in ten_kh or ten_kh2 depending on
				// the language, upper-cased on both sides.
				string condition = "(upper(ma_kh) like '%" + p_cma_kh.ToUpper().Trim().Replace("'", "''") + "%'";
					   condition = condition + " or " + (Public.M_LAN == "V" ? "upper(ten_kh)" : "upper(ten_kh2)") + " like '%" + p_cma_kh.ToUpper().Trim().Replace("'", "''") + "%'";
					   condition = condition + ")";
					   condition = condition + " and cc_yn = 1";

				//neu co dieu kien tim kiem
				if (!QualityCheckPosting.TrySearch("dmkh", condition)) condition = "cc_yn=1";
				//hien bảng danh mục
				LookUpLib frm = new LookUpLib(p_cma_kh, true, true, "cc_yn = 1", "dmkh");
				if (frm.drvReturn != null)
				{
					p_cma_kh = Public.Get_String(frm.drvReturn["ma_kh"]);
					string p_cdia_chi = Public.Get_String(frm.drvReturn["dia_chi"]);
					string p_cten_kh = Public.Get_String(frm.drvReturn["ten_kh"]);
					voucherlib.voucherlib.drvPh["ma_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Kh.Value = p_cma_kh;
					voucherlib.voucherlib.drvPh["ten_kh"] = (voucherlib.voucherlib.frmVoucher as voucher).txtten_kh.Value = p_cten_kh;
					voucherlib.voucherlib.drvPh["dia_chi"] = (voucherlib.voucherlib.frmVoucher as voucher).txtDia_chi.Value = p_cdia_chi;
				}
			}
		}
		/// <summary>
		/// Same guard and lookup pattern against dmbp, writing ma_bp and ten_bp to the header row
		/// and the form.
		/// </summary>
		private void txtma_bp_Validated(object sender, EventArgs e)
		{
			if (!voucherlib.voucherlib.FinishedLoad) return;
			if (voucherlib.voucherlib.M_MODE == 'U') return;
			string p_cma_bp = Public.Get_String(txtma_bp.Value);
			string p_pma_bp = Public.Get_String(txtma_bp.OldValue);
			if (String.Compare(p_cma_bp, p_pma_bp) != 0 || p_cma_bp == string.Empty)
			{
				LookUpLib frm = new LookUpLib(p_cma_bp, false, true, "dmbp");
				if (frm.drvReturn != null)
				{
					p_cma_bp = Public.Get_String(frm.drvReturn["ma_bp"]);
					voucherlib.voucherlib.drvPh["ma_bp"] =
						(voucherlib.voucherlib.frmVoucher as voucher).txtma_bp.Value = p_cma_bp;
					voucherlib.voucherlib.drvPh["ten_bp"] =
						(voucherlib.voucherlib.frmVoucher as voucher).txtten_bp.Value =
						Public.Get_String(frm.drvReturn["ten_bp"]);
				}
			}
		}
		private void txtMa_nv_Validated(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Looks up dmgd rows for this voucher's Ma_Ct and stores ma_gd and ten_gd. Once past the
		/// two guards it calls Ma_gd_Refresh whether or not a lookup ran.
		/// </summary>
		private void txtMa_Gd_Validated(object sender, EventArgs e)
		{
			if (!voucherlib.voucherlib.FinishedLoad) return;
			if (voucherlib.voucherlib.M_MODE == 'U') return;
			string p_cma_gd = Public.Get_String(txtMa_Gd.Value);
			string p_pma_gd = Public.Get_String(txtMa_Gd.OldValue);
			if (String.Compare(p_cma_gd, p_pma_gd) != 0 || p_cma_gd == string.Empty)
			{
				LookUpLib frm = new LookUpLib(p_cma_gd, true, true, "ma_ct = '" + Public.Get_String(voucherlib.voucherlib.Ma_Ct).Replace("'", "''") + "'", "dmgd");
				if (frm.drvReturn != null)
				{
					p_cma_gd = Public.Get_String(frm.drvReturn["ma_gd"]);
					string p_cten_gd = Public.Get_String(frm.drvReturn["ten_gd"]);
					voucherlib.voucherlib.drvPh["ma_gd"] = (voucherlib.voucherlib.frmVoucher as voucher).txtMa_Gd.Value = p_cma_gd;
					voucherlib.voucherlib.drvPh["ten_gd"] = (voucherlib.voucherlib.frmVoucher as voucher).txtTen_gd.Value = p_cten_gd;
				}
			}
			Ma_gd_Refresh();
		}
		/// <summary>
		/// For ma_gd 1 or 3 the line grid shows so_luong_nhap1 and so_luong_qc2 and hides pass. For
		/// every other value, including 2, it does the reverse.
		/// </summary>
		private void Ma_gd_Refresh()
		{
			if (voucherlib.voucherlib.drvPh == null || voucherlib.voucherlib.cmPh.Count <= 0)
				return;
			int ma_gd = Public.Get_Int(voucherlib.voucherlib.drvPh["ma_gd"]);
			if (ma_gd != 1 & ma_gd != 3)
			{
				voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_nhap1"].Visible = false;
				voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_qc2"].Visible = false;
				voucherlib.voucherlib.ListGridDetails[0].Cols["pass"].Visible = true;
			}
			else
			{
				voucherlib.voucherlib.ListGridDetails[0].Cols["pass"].Visible = false;
				voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_nhap1"].Visible = true;
				voucherlib.voucherlib.ListGridDetails[0].Cols["so_luong_qc2"].Visible = true;
			}
		}		
		/// <summary>
		/// Opens the lot dialog in view mode.
		/// </summary>
		private void ShowDetailBatch(object sender, EventArgs e)
		{
			AddBatchNo(true);
		}
		/// <summary>
		/// Opens the lot dialog built by MgBatch.GetItemBatch from the current lines and this
		/// voucher's ctloqc1 rows. After OK outside 'U' mode, it rebuilds those lot rows from the
		/// dialog's batch table and copies lot figures back onto lines whose item has lo_yn = 1. It
		/// returns true without changes when there are no lines, no dataset, or the mode is 'U'. It
		/// returns false on cancel or when the item table's t_opened sum is not zero.
		/// </summary>
		private bool AddBatchNo(bool viewmode)
		{
			if (voucherlib.voucherlib.ListDataViews[1].Count == 0)
				return true;
			DataView ctdv = voucherlib.voucherlib.ListDataViews[1];
			DataTable ctdt = voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"];
			DataTable ctdt2 = voucherlib.voucherlib.dsVoucher.Tables["ctqc"];
			DataView ctdv2 = new DataView(ctdt);
			ctdv2.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
			DataSet dc = MgBatch.MgBatch.GetItemBatch(voucherlib.voucherlib.Ma_Ct, ctdv, ctdv2, viewmode);
			if (dc == null)
				return true;
			DataTable dt = dc.Tables["item"];
			DataTable dt1 = dc.Tables["batch"];
			DataView dv = new DataView(dt);
			DataView dv1 = new DataView(dt1);
			frmDetail.dv = dv;
			frmDetail.dvCt = dv1;
			frmDetail.gridid = "ItemLo";
			frmDetail.grididCt = "ItemLoCt1";
			frmDetail.Sysid = Public.SysID;
			frmDetail.M_MODE = voucherlib.voucherlib.M_MODE;
			frmDetail frm = new frmDetail();
			frm.StartPosition = FormStartPosition.CenterParent;
			frm.Width = (voucherlib.voucherlib.frmVoucher as voucher).Width;
			frm.Height = (voucherlib.voucherlib.frmVoucher as voucher).Height;
			frm.ShowDialog();
			if (voucherlib.voucherlib.M_MODE == 'U')
				return true;
			// Any close other than OK drops blank lot rows and returns false.
			if (frm.DialogResult != DialogResult.OK)
			{
				DeleteBlankRows();
				return false;
			}
			ctdv2.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
			try
			{
				foreach (DataRowView dr in ctdv2)
				{
					string id = Public.Get_String(dr["stt_rec"]);
					if (id == voucherlib.voucherlib.curVoucherID)
					{
						dr.Delete();
					}
				}
			}
			catch { }
			// Rebuilt lot rows are numbered from -32768 in steps of 4 and keep the dialog's
			// ln_item, which ties each one to its line's ln.
			int ln_i = Int16.MinValue;
			DataRow[] r1 = dt1.Select("stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'");
			foreach (DataRow r in r1)
			{
				DataRow drctl = voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].NewRow();
				drctl["stt_rec"] = voucherlib.voucherlib.curVoucherID;
				drctl["ln_item"] = r["ln_item"];
				drctl["ln"] = ln_i;
				drctl["nxt"] = 1;
				drctl["ma_kho"] = Public.Get_String(r["ma_kho"]);
				string ma_vt = Public.Get_String(r["ma_vt"]);
				drctl["ma_vt"] = ma_vt;
				string ma_lo = Public.Get_String(r["ma_lo"]);
				drctl["ma_lo"] = ma_lo;
				drctl["dvt"] = r["dvt"];
				drctl["he_so"] = r["he_so"];
				decimal so_luong = Public.Get_Decimal(r["so_luong"]);
				drctl["so_luong"] = so_luong;
				drctl["gia_nt"] = r["gia_nt"];
				drctl["gia"] = r["gia"];
				drctl["tien_nt"] = r["tien_nt"];
				drctl["tien"] = r["tien"];
				drctl["ma_kh"] = voucherlib.voucherlib.drvPh["ma_kh"];
				drctl["ngay_nhap"] = voucherlib.voucherlib.drvPh["ngay_ct"];
				drctl["ngay_bdsd"] = r["ngay_bdsd"];
				drctl["ngay_hhsd"] = r["ngay_hhsd"];
				drctl["ngay_sx"] = r["ngay_sx"];
				drctl["ket_qua_qc"] = r["ket_qua_qc"];
				drctl["sl_ok"] = r["sl_ok"];
				drctl["sl_ng"] = r["sl_ng"];
				drctl["sl_nhap"] = r["sl_nhap"];
				drctl["sl_tra"] = r["sl_tra"];
				string ma_vi_tri = Public.Get_String(r["ma_vi_tri"]);
				drctl["ma_vi_tri"] = ma_vi_tri;
				// A lot row is kept only when it has a ma_vt, a ma_lo or ma_vi_tri, and a non-zero
				// so_luong.
				if (ma_vt != "" && (ma_lo != "" || ma_vi_tri != "") && so_luong != 0)
				{
					voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Rows.Add(drctl);
					ln_i = ln_i + 4;
				}
			}
			DeleteBlankRows();
			foreach (DataRowView dr in ctdv)
			{
				// Only lines whose item has dmvt lo_yn = 1 take their quantities and result from
				// the lot rows.
				int TheoLo = Public.Get_Int(Sql.GetValue(Public.cn, "dmvt", "lo_yn", "ma_vt='" + Public.Get_String(dr["ma_vt"]).Replace("'", "''") + "'"));
                if (TheoLo == 1)
                {
                    // This uses MAX, not SUM: lots with sl_ok 30 and 50 under one line set the
                    // line's so_luong to 50.
                    dr["so_luong"] = Public.Get_Decimal(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Compute("MAX(sl_ok)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ln_item = " + dr["ln"] + ""));
                    dr["so_luong_hong"] = Public.Get_Decimal(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Compute("MAX(sl_ng)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ln_item = " + dr["ln"] + ""));
                    dr["sl_nhap"] = Public.Get_Decimal(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Compute("MAX(sl_nhap)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ln_item = " + dr["ln"] + ""));
                    dr["sl_tra"] = Public.Get_Decimal(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Compute("MAX(sl_tra)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ln_item = " + dr["ln"] + ""));
                    dr["ket_qua_qc"] = Public.Get_String(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"].Compute("MAX(ket_qua_qc)", "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "' and ln_item = " + dr["ln"] + ""));
                }
			}
			// A non-zero sum of t_opened in the dialog's item table makes the method return false
			// after the rows are saved.
			if (Public.Get_Int(dt.Compute("SUM(t_opened)", "1=1")) != 0)
				return false;
			return true;
		}

		/// <summary>
		/// Applies the line grid's rules to the lot grid. Editing so_luong sets sl_ng = so_luong -
		/// sl_ok, so 100 and 95 give 5. ket_qua_qc splits sl_ok + sl_ng into sl_nhap and sl_tra
		/// with the same five codes, using sl_ok where the line grid uses so_luong.
		/// </summary>
		private void GridCt1_AfterEdit(object sender, RowColEventArgs e)
		{
			FA.Form.Control.FAGrid grid = sender as FA.Form.Control.FAGrid;
			DataRowView dr = grid.Rows[e.Row].DataSource as DataRowView;
			decimal so_luong = Public.Get_Decimal(dr["so_luong"]);
			decimal sl_ng = Public.Get_Decimal(dr["sl_ng"]);
            decimal sl_ok = Public.Get_Decimal(dr["sl_ok"]);
			string ket_qua_qc = Public.Get_String(dr["ket_qua_qc"]);
			switch (grid.Cols[e.Col].Name.ToLower())
			{
                case "so_luong":
                    if (so_luong == Public.Get_Decimal(grid.Tag)) break;
                    dr["sl_ng"] = sl_ng = so_luong - sl_ok;
                    break;
				case "ket_qua_qc":
						if (ket_qua_qc == Public.Get_String(grid.Tag)) break;
						if (ket_qua_qc == "0")
						{
							dr["sl_nhap"] = 0;
                            dr["sl_tra"] = sl_ok + sl_ng;
						}
						if (ket_qua_qc == "1")
						{
                            dr["sl_nhap"] = sl_ok + sl_ng;
							dr["sl_tra"] = 0;
						}
						if (ket_qua_qc == "2")
						{
							dr["sl_nhap"] = 0;
							dr["sl_tra"] = 0;
						}
						if (ket_qua_qc == "3")
						{
                            dr["sl_nhap"] = sl_ok;
                            dr["sl_tra"] = sl_ng;
						}
						if (ket_qua_qc == "4")
						{
                            dr["sl_nhap"] = sl_ok + sl_ng;
							dr["sl_tra"] = 0;
						}
                        break;
                case "sl_ng":
                        break;
			}
		}
		/// <summary>
		/// Deletes this voucher's lot rows whose ln_item equals pln_item, that is, the lots of one
		/// line.
		/// </summary>
		public void DeleteBatchNo(int pln_item)
		{
			DataView ctdv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"]);
			ctdv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
			foreach (DataRowView dr in ctdv)
			{
				int ln_item = Public.Get_Int(dr["ln_item"]);
				string id = Public.Get_String(dr["stt_rec"]);
				if (ln_item == pln_item && id == voucherlib.voucherlib.curVoucherID)
				{
					dr.Delete();
				}
			}
		}
		/// <summary>
		/// Builds a comma-separated list of the lines' ma_vt values and deletes this voucher's lot
		/// rows whose ma_vt Strings.InList does not find in it.
		/// </summary>
		public void DeleteBatchNotInList()
		{
			string dsVtnk = "";
			foreach (DataRowView dr in voucherlib.voucherlib.ListDataViews[1])
			{
				if (dsVtnk == "")
					dsVtnk = Public.Get_String(dr["ma_vt"]);
				else
					dsVtnk = dsVtnk + "," + Public.Get_String(dr["ma_vt"]);
			}
			DataView ctdv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"]);
			ctdv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
			foreach (DataRowView dr in ctdv)
			{
				int ln_item = Public.Get_Int(dr["ln_item"]);
				string id = Public.Get_String(dr["stt_rec"]);
				string ma_vt = Public.Get_String(dr["ma_vt"]);
				if (id == voucherlib.voucherlib.curVoucherID && !Strings.InList(dsVtnk, ma_vt))
				{
					dr.Delete();
				}
			}
		}
		/// <summary>
		/// Deletes this voucher's lot rows that have neither ma_lo nor ma_vi_tri, or a zero
		/// so_luong, which is the reverse of the keep rule in AddBatchNo.
		/// </summary>
		private void DeleteBlankRows()
		{
			DataView ctdv = new DataView(voucherlib.voucherlib.dsVoucher.Tables["ctloqc1"]);
			ctdv.RowFilter = "stt_rec = '" + voucherlib.voucherlib.curVoucherID + "'";
			foreach (DataRowView dr in ctdv)
			{
				string id = Public.Get_String(dr["stt_rec"]);
				int ln_item = Public.Get_Int(dr["ln_item"]);
				string ma_lo = Public.Get_String(dr["ma_lo"]);
				string ma_vi_tri = Public.Get_String(dr["ma_vi_tri"]);
				decimal so_luong = Public.Get_Decimal(dr["so_luong"]);
				if (id == voucherlib.voucherlib.curVoucherID && ((ma_lo == "" && ma_vi_tri == "") || so_luong == 0))
				{
					dr.Delete();
				}
			}
		}
		/// <summary>
		/// Disposes the designer container when it exists, then lets the base form dispose the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// Designer layout: header fields on tabPh's single page, two empty detail pages on tabCt
        /// that voucher_Load fills with grids, and three disabled total boxes anchored bottom-right
        /// that UpdateTotal fills. Only txtma_bp, txtMa_Kh and txtMa_Gd get Validated handlers, and
        /// the form's Load event is wired to voucher_Load.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(voucher));
            FA.Form.Control.FAList faList1 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList2 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList3 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList4 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            this.tabCt = new FA.Form.Control.FATabControl();
            this.tabpageCt_page0 = new System.Windows.Forms.TabPage();
            this.tabPageCtlo = new System.Windows.Forms.TabPage();
            this.txtT_So_Luong = new FA.Form.Control.FANumericSoLuong();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.tabPh = new FA.Form.Control.FATabControl();
            this.tabpagePh_page0 = new System.Windows.Forms.TabPage();
            this.faLabel42 = new FA.Form.Control.FALabel();
            this.txtDien_giai = new FA.Form.Control.FATextBox();
            this.lblDvcd = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.txtma_bp = new FA.Form.Control.FATextBox();
            this.txtten_bp = new FA.Form.Control.FALabel();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.txtten_kh = new FA.Form.Control.FATextBox();
            this.txtDia_chi = new FA.Form.Control.FATextBox();
            this.txtSo_Ct = new FA.Form.Control.FATextBoxPadL();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtNgay_Lct = new FA.Form.Control.FADateTime();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtNgay_Ct = new FA.Form.Control.FADateTime();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.txtMa_Nt = new FA.Form.Control.FATextBox();
            this.txtTy_Gia = new FA.Form.Control.FANumericTyGia();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.cboAction = new FA.Form.Control.FACombo();
            this.txtT_So_Luong_hong = new FA.Form.Control.FANumericSoLuong();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.txtty_le_hong = new FA.Form.Control.FANumericSoLuong();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.txtMa_Gd = new FA.Form.Control.FANumeric();
            this.txtTen_gd = new FA.Form.Control.FALabel();
            this.faLabel14 = new FA.Form.Control.FALabel();
            this.tabCt.SuspendLayout();
            this.txtT_So_Luong.BeginInit();
            this.faLabel12.BeginInit();
            this.tabPh.SuspendLayout();
            this.tabpagePh_page0.SuspendLayout();
            this.faLabel42.BeginInit();
            this.txtDien_giai.BeginInit();
            this.lblDvcd.BeginInit();
            this.txtMa_dvcs.BeginInit();
            this.txtma_bp.BeginInit();
            this.txtten_bp.BeginInit();
            this.faLabel13.BeginInit();
            this.txtMa_Kh.BeginInit();
            this.faLabel7.BeginInit();
            this.faLabel8.BeginInit();
            this.faLabel9.BeginInit();
            this.txtten_kh.BeginInit();
            this.txtDia_chi.BeginInit();
            this.txtSo_Ct.BeginInit();
            this.faLabel1.BeginInit();
            this.faLabel2.BeginInit();
            this.txtNgay_Lct.BeginInit();
            this.faLabel3.BeginInit();
            this.txtNgay_Ct.BeginInit();
            this.faLabel4.BeginInit();
            this.txtMa_Nt.BeginInit();
            this.txtTy_Gia.BeginInit();
            this.faLabel5.BeginInit();
            this.txtStatus.BeginInit();
            this.faLabel6.BeginInit();
            this.cboAction.BeginInit();
            this.txtT_So_Luong_hong.BeginInit();
            this.faLabel10.BeginInit();
            this.txtty_le_hong.BeginInit();
            this.faLabel11.BeginInit();
            this.txtMa_Gd.BeginInit();
            this.txtTen_gd.BeginInit();
            this.faLabel14.BeginInit();
            this.SuspendLayout();
            // 
            // tabCt
            // 
            this.tabCt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCt.Controls.Add(this.tabpageCt_page0);
            this.tabCt.Controls.Add(this.tabPageCtlo);
            this.tabCt.Location = new System.Drawing.Point(0, 234);
            this.tabCt.Name = "tabCt";
            this.tabCt.SelectedIndex = 0;
            this.tabCt.Size = new System.Drawing.Size(800, 192);
            this.tabCt.TabIndex = 1;
            // 
            // tabpageCt_page0
            // 
            this.tabpageCt_page0.Location = new System.Drawing.Point(4, 22);
            this.tabpageCt_page0.Name = "tabpageCt_page0";
            this.tabpageCt_page0.Padding = new System.Windows.Forms.Padding(3);
            this.tabpageCt_page0.Size = new System.Drawing.Size(792, 166);
            this.tabpageCt_page0.TabIndex = 0;
            this.tabpageCt_page0.Tag = "#L=014#";
            this.tabpageCt_page0.Text = "Chi tiet";
            this.tabpageCt_page0.UseVisualStyleBackColor = true;
            // 
            // tabPageCtlo
            // 
            this.tabPageCtlo.Location = new System.Drawing.Point(4, 22);
            this.tabPageCtlo.Name = "tabPageCtlo";
            this.tabPageCtlo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCtlo.Size = new System.Drawing.Size(792, 166);
            this.tabPageCtlo.TabIndex = 1;
            this.tabPageCtlo.Text = "Lô";
            this.tabPageCtlo.UseVisualStyleBackColor = true;
            // 
            // txtT_So_Luong
            // 
            this.txtT_So_Luong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_So_Luong.Enabled = false;
            this.txtT_So_Luong.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_So_Luong.Location = new System.Drawing.Point(698, 432);
            this.txtT_So_Luong.Name = "txtT_So_Luong";
            this.txtT_So_Luong.OldValue = null;
            this.txtT_So_Luong.Size = new System.Drawing.Size(84, 20);
            this.txtT_So_Luong.TabIndex = 2;
            this.txtT_So_Luong.Tag = null;
            this.txtT_So_Luong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_So_Luong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel12
            // 
            this.faLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(611, 436);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(54, 13);
            this.faLabel12.TabIndex = 33;
            this.faLabel12.Tag = "#L=015#";
            this.faLabel12.Value = "Tong cong";
            // 
            // tabPh
            // 
            this.tabPh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPh.Controls.Add(this.tabpagePh_page0);
            this.tabPh.Location = new System.Drawing.Point(0, 25);
            this.tabPh.Name = "tabPh";
            this.tabPh.SelectedIndex = 0;
            this.tabPh.Size = new System.Drawing.Size(800, 207);
            this.tabPh.TabIndex = 0;
            // 
            // tabpagePh_page0
            // 
            this.tabpagePh_page0.Controls.Add(this.txtMa_Gd);
            this.tabpagePh_page0.Controls.Add(this.txtTen_gd);
            this.tabpagePh_page0.Controls.Add(this.faLabel14);
            this.tabpagePh_page0.Controls.Add(this.faLabel42);
            this.tabpagePh_page0.Controls.Add(this.txtDien_giai);
            this.tabpagePh_page0.Controls.Add(this.lblDvcd);
            this.tabpagePh_page0.Controls.Add(this.txtMa_dvcs);
            this.tabpagePh_page0.Controls.Add(this.txtma_bp);
            this.tabpagePh_page0.Controls.Add(this.txtten_bp);
            this.tabpagePh_page0.Controls.Add(this.faLabel13);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Kh);
            this.tabpagePh_page0.Controls.Add(this.faLabel7);
            this.tabpagePh_page0.Controls.Add(this.faLabel8);
            this.tabpagePh_page0.Controls.Add(this.faLabel9);
            this.tabpagePh_page0.Controls.Add(this.txtten_kh);
            this.tabpagePh_page0.Controls.Add(this.txtDia_chi);
            this.tabpagePh_page0.Controls.Add(this.txtSo_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel1);
            this.tabpagePh_page0.Controls.Add(this.faLabel2);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Lct);
            this.tabpagePh_page0.Controls.Add(this.faLabel3);
            this.tabpagePh_page0.Controls.Add(this.txtNgay_Ct);
            this.tabpagePh_page0.Controls.Add(this.faLabel4);
            this.tabpagePh_page0.Controls.Add(this.txtMa_Nt);
            this.tabpagePh_page0.Controls.Add(this.txtTy_Gia);
            this.tabpagePh_page0.Controls.Add(this.faLabel5);
            this.tabpagePh_page0.Controls.Add(this.txtStatus);
            this.tabpagePh_page0.Controls.Add(this.faLabel6);
            this.tabpagePh_page0.Controls.Add(this.cboAction);
            this.tabpagePh_page0.Location = new System.Drawing.Point(4, 22);
            this.tabpagePh_page0.Name = "tabpagePh_page0";
            this.tabpagePh_page0.Padding = new System.Windows.Forms.Padding(3);
            this.tabpagePh_page0.Size = new System.Drawing.Size(792, 181);
            this.tabpagePh_page0.TabIndex = 0;
            this.tabpagePh_page0.Tag = "#L=001#";
            this.tabpagePh_page0.Text = "Chi tiet";
            this.tabpagePh_page0.UseVisualStyleBackColor = true;
            // 
            // faLabel42
            // 
            this.faLabel42.AutoSize = true;
            this.faLabel42.Location = new System.Drawing.Point(16, 130);
            this.faLabel42.Name = "faLabel42";
            this.faLabel42.Size = new System.Drawing.Size(54, 13);
            this.faLabel42.TabIndex = 241;
            this.faLabel42.Tag = "#L=006#";
            this.faLabel42.Value = "Diễn giải";
            // 
            // txtDien_giai
            // 
            this.txtDien_giai.AttachInGrid = false;
            this.txtDien_giai.Items = null;
            this.txtDien_giai.Location = new System.Drawing.Point(100, 126);
            this.txtDien_giai.MaxLength = 0;
            this.txtDien_giai.Name = "txtDien_giai";
            this.txtDien_giai.OldValue = null;
            this.txtDien_giai.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtDien_giai.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtDien_giai.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtDien_giai.Size = new System.Drawing.Size(352, 20);
            this.txtDien_giai.TabIndex = 4;
            this.txtDien_giai.Tag = null;
            // 
            // lblDvcd
            // 
            this.lblDvcd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDvcd.AutoSize = true;
            this.lblDvcd.Location = new System.Drawing.Point(555, 9);
            this.lblDvcd.Name = "lblDvcd";
            this.lblDvcd.Size = new System.Drawing.Size(43, 13);
            this.lblDvcd.TabIndex = 235;
            this.lblDvcd.Tag = "#L=007#";
            this.lblDvcd.Value = "Đơn vị";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMa_dvcs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_dvcs.Enabled = false;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(698, 5);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtMa_dvcs.ReadOnly = true;
            this.txtMa_dvcs.Size = new System.Drawing.Size(84, 20);
            this.txtMa_dvcs.TabIndex = 6;
            this.txtMa_dvcs.Tag = "#NB#";
            // 
            // txtma_bp
            // 
            this.txtma_bp.AttachInGrid = false;
            this.txtma_bp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtma_bp.Items = null;
            this.txtma_bp.Location = new System.Drawing.Point(100, 30);
            this.txtma_bp.MaxLength = 0;
            this.txtma_bp.Name = "txtma_bp";
            this.txtma_bp.OldValue = null;
            this.txtma_bp.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtma_bp.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtma_bp.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtma_bp.Size = new System.Drawing.Size(96, 20);
            this.txtma_bp.TabIndex = 0;
            this.txtma_bp.Tag = "#NB#";
            this.txtma_bp.Validated += new System.EventHandler(this.txtma_bp_Validated);
            // 
            // txtten_bp
            // 
            this.txtten_bp.AutoSize = true;
            this.txtten_bp.Location = new System.Drawing.Point(202, 34);
            this.txtten_bp.Name = "txtten_bp";
            this.txtten_bp.Size = new System.Drawing.Size(51, 13);
            this.txtten_bp.TabIndex = 79;
            this.txtten_bp.Tag = null;
            this.txtten_bp.Value = "";
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(16, 34);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(54, 13);
            this.faLabel13.TabIndex = 79;
            this.faLabel13.Tag = "#L=002#";
            this.faLabel13.Value = "Ma Kh";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(100, 54);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtMa_Kh.Size = new System.Drawing.Size(96, 20);
            this.txtMa_Kh.TabIndex = 1;
            this.txtMa_Kh.Tag = "#NB#";
            this.txtMa_Kh.Validated += new System.EventHandler(this.txtMa_Kh_Validated);
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(16, 58);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(48, 13);
            this.faLabel7.TabIndex = 79;
            this.faLabel7.Tag = "#L=003#";
            this.faLabel7.Value = "Ma Kh";
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(16, 82);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(48, 13);
            this.faLabel8.TabIndex = 80;
            this.faLabel8.Tag = "#L=004#";
            this.faLabel8.Value = "Nguoi giao hang";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(16, 106);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(48, 13);
            this.faLabel9.TabIndex = 82;
            this.faLabel9.Tag = "#L=005#";
            this.faLabel9.Value = "Dien giai";
            // 
            // txtten_kh
            // 
            this.txtten_kh.AttachInGrid = false;
            this.txtten_kh.Items = null;
            this.txtten_kh.Location = new System.Drawing.Point(100, 78);
            this.txtten_kh.MaxLength = 0;
            this.txtten_kh.Name = "txtten_kh";
            this.txtten_kh.OldValue = null;
            this.txtten_kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtten_kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtten_kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtten_kh.Size = new System.Drawing.Size(352, 20);
            this.txtten_kh.TabIndex = 2;
            this.txtten_kh.Tag = null;
            // 
            // txtDia_chi
            // 
            this.txtDia_chi.AttachInGrid = false;
            this.txtDia_chi.Items = null;
            this.txtDia_chi.Location = new System.Drawing.Point(100, 102);
            this.txtDia_chi.MaxLength = 0;
            this.txtDia_chi.Name = "txtDia_chi";
            this.txtDia_chi.OldValue = null;
            this.txtDia_chi.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtDia_chi.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtDia_chi.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtDia_chi.Size = new System.Drawing.Size(352, 20);
            this.txtDia_chi.TabIndex = 3;
            this.txtDia_chi.Tag = null;
            // 
            // txtSo_Ct
            // 
            this.txtSo_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSo_Ct.AttachInGrid = false;
            this.txtSo_Ct.Items = null;
            this.txtSo_Ct.Location = new System.Drawing.Point(698, 29);
            this.txtSo_Ct.MaxLength = 0;
            this.txtSo_Ct.Name = "txtSo_Ct";
            this.txtSo_Ct.OldValue = null;
            this.txtSo_Ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtSo_Ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtSo_Ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtSo_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtSo_Ct.TabIndex = 7;
            this.txtSo_Ct.Tag = "#NB#";
            this.txtSo_Ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_Ct.TrimStart = true;
            // 
            // faLabel1
            // 
            this.faLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(555, 33);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 63;
            this.faLabel1.Tag = "#L=008#";
            this.faLabel1.Value = "So chung tu";
            // 
            // faLabel2
            // 
            this.faLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(555, 57);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 67;
            this.faLabel2.Tag = "#L=009#";
            this.faLabel2.Value = "Ngay lap chung tu";
            // 
            // txtNgay_Lct
            // 
            this.txtNgay_Lct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Lct.AttachInGrid = false;
            this.txtNgay_Lct.EmptyAsNull = true;
            this.txtNgay_Lct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct.Location = new System.Drawing.Point(698, 53);
            this.txtNgay_Lct.Name = "txtNgay_Lct";
            this.txtNgay_Lct.OldValue = null;
            this.txtNgay_Lct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Lct.TabIndex = 8;
            this.txtNgay_Lct.Tag = "#NB#";
            this.txtNgay_Lct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel3
            // 
            this.faLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(555, 81);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(48, 13);
            this.faLabel3.TabIndex = 69;
            this.faLabel3.Tag = "#L=010#";
            this.faLabel3.Value = "Ngay hach toan";
            // 
            // txtNgay_Ct
            // 
            this.txtNgay_Ct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNgay_Ct.AttachInGrid = false;
            this.txtNgay_Ct.EmptyAsNull = true;
            this.txtNgay_Ct.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct.Location = new System.Drawing.Point(698, 77);
            this.txtNgay_Ct.Name = "txtNgay_Ct";
            this.txtNgay_Ct.OldValue = null;
            this.txtNgay_Ct.Size = new System.Drawing.Size(84, 20);
            this.txtNgay_Ct.TabIndex = 9;
            this.txtNgay_Ct.Tag = "#NB#";
            this.txtNgay_Ct.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel4
            // 
            this.faLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(555, 105);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(48, 13);
            this.faLabel4.TabIndex = 71;
            this.faLabel4.Tag = "#L=011#";
            this.faLabel4.Value = "Ty gia";
            // 
            // txtMa_Nt
            // 
            this.txtMa_Nt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMa_Nt.AttachInGrid = false;
            this.txtMa_Nt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Nt.Items = null;
            this.txtMa_Nt.Location = new System.Drawing.Point(662, 101);
            this.txtMa_Nt.MaxLength = 0;
            this.txtMa_Nt.Name = "txtMa_Nt";
            this.txtMa_Nt.OldValue = null;
            this.txtMa_Nt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtMa_Nt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtMa_Nt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtMa_Nt.Size = new System.Drawing.Size(32, 20);
            this.txtMa_Nt.TabIndex = 9;
            this.txtMa_Nt.Tag = "#NB#";
            // 
            // txtTy_Gia
            // 
            this.txtTy_Gia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTy_Gia.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtTy_Gia.Location = new System.Drawing.Point(698, 101);
            this.txtTy_Gia.Name = "txtTy_Gia";
            this.txtTy_Gia.OldValue = null;
            this.txtTy_Gia.Size = new System.Drawing.Size(84, 20);
            this.txtTy_Gia.TabIndex = 10;
            this.txtTy_Gia.Tag = "#NB#";
            this.txtTy_Gia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTy_Gia.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel5
            // 
            this.faLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(556, 129);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(48, 13);
            this.faLabel5.TabIndex = 74;
            this.faLabel5.Tag = "#L=012#";
            this.faLabel5.Value = "Trang thai";
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style1;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ContentHeight = 15;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 15;
            this.txtStatus.Enabled = false;
            this.txtStatus.EvenRowStyle = style2;
            this.txtStatus.FooterStyle = style3;
            this.txtStatus.HeadingStyle = style4;
            this.txtStatus.HighLightRowStyle = style5;
            this.txtStatus.Images.Add(((System.Drawing.Image)(resources.GetObject("txtStatus.Images"))));
            this.txtStatus.ItemHeight = 15;
            this.txtStatus.ItemsString = null;
            faList1.Display = "Sử dụng";
            faList1.Value = "1";
            this.txtStatus.List = new FA.Form.Control.FAList[] {
        faList1};
            this.txtStatus.Location = new System.Drawing.Point(645, 125);
            this.txtStatus.MatchEntryTimeout = ((long)(2000));
            this.txtStatus.MaxDropDownItems = ((short)(5));
            this.txtStatus.MaxLength = 32767;
            this.txtStatus.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.OddRowStyle = style6;
            this.txtStatus.OldValue = null;
            this.txtStatus.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.txtStatus.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.txtStatus.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList2.Display = "Sử dụng";
            faList2.Value = "1";
            this.txtStatus.select = faList2;
            this.txtStatus.SelectedStyle = style7;
            this.txtStatus.Size = new System.Drawing.Size(138, 21);
            this.txtStatus.Style = style8;
            this.txtStatus.TabIndex = 11;
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel6
            // 
            this.faLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(556, 154);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(48, 13);
            this.faLabel6.TabIndex = 76;
            this.faLabel6.Tag = "#L=013#";
            this.faLabel6.Value = "Xu ly";
            // 
            // cboAction
            // 
            this.cboAction.AddItemSeparator = ';';
            this.cboAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAction.Caption = "";
            this.cboAction.CaptionHeight = 17;
            this.cboAction.CaptionStyle = style9;
            this.cboAction.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cboAction.ColumnCaptionHeight = 17;
            this.cboAction.ColumnFooterHeight = 17;
            this.cboAction.ContentHeight = 15;
            this.cboAction.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cboAction.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cboAction.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboAction.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cboAction.EditorHeight = 15;
            this.cboAction.EvenRowStyle = style10;
            this.cboAction.FooterStyle = style11;
            this.cboAction.HeadingStyle = style12;
            this.cboAction.HighLightRowStyle = style13;
            this.cboAction.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAction.Images"))));
            this.cboAction.ItemHeight = 15;
            this.cboAction.ItemsString = null;
            faList3.Display = "Sử dụng";
            faList3.Value = "1";
            this.cboAction.List = new FA.Form.Control.FAList[] {
        faList3};
            this.cboAction.Location = new System.Drawing.Point(645, 150);
            this.cboAction.MatchEntryTimeout = ((long)(2000));
            this.cboAction.MaxDropDownItems = ((short)(5));
            this.cboAction.MaxLength = 32767;
            this.cboAction.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cboAction.Name = "cboAction";
            this.cboAction.OddRowStyle = style14;
            this.cboAction.OldValue = null;
            this.cboAction.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cboAction.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cboAction.RowSubDividerColor = System.Drawing.Color.DarkGray;
            faList4.Display = "Sử dụng";
            faList4.Value = "1";
            this.cboAction.select = faList4;
            this.cboAction.SelectedStyle = style15;
            this.cboAction.Size = new System.Drawing.Size(138, 21);
            this.cboAction.Style = style16;
            this.cboAction.TabIndex = 12;
            this.cboAction.TabStop = false;
            this.cboAction.Text = "faCombo2";
            this.cboAction.PropBag = resources.GetString("cboAction.PropBag");
            // 
            // txtT_So_Luong_hong
            // 
            this.txtT_So_Luong_hong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtT_So_Luong_hong.Enabled = false;
            this.txtT_So_Luong_hong.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtT_So_Luong_hong.Location = new System.Drawing.Point(698, 455);
            this.txtT_So_Luong_hong.Name = "txtT_So_Luong_hong";
            this.txtT_So_Luong_hong.OldValue = null;
            this.txtT_So_Luong_hong.Size = new System.Drawing.Size(84, 20);
            this.txtT_So_Luong_hong.TabIndex = 2;
            this.txtT_So_Luong_hong.Tag = null;
            this.txtT_So_Luong_hong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtT_So_Luong_hong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel10
            // 
            this.faLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(611, 459);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(54, 13);
            this.faLabel10.TabIndex = 33;
            this.faLabel10.Tag = "#L=016#";
            this.faLabel10.Value = "Tong cong";
            // 
            // txtty_le_hong
            // 
            this.txtty_le_hong.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtty_le_hong.Enabled = false;
            this.txtty_le_hong.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtty_le_hong.Location = new System.Drawing.Point(698, 478);
            this.txtty_le_hong.Name = "txtty_le_hong";
            this.txtty_le_hong.OldValue = null;
            this.txtty_le_hong.Size = new System.Drawing.Size(84, 20);
            this.txtty_le_hong.TabIndex = 2;
            this.txtty_le_hong.Tag = null;
            this.txtty_le_hong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtty_le_hong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // faLabel11
            // 
            this.faLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(611, 482);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(54, 13);
            this.faLabel11.TabIndex = 33;
            this.faLabel11.Tag = "#L=017#";
            this.faLabel11.Value = "Tong cong";
            // 
            // txtMa_Gd
            // 
            this.txtMa_Gd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMa_Gd.FormatType = C1.Win.C1Input.FormatTypeEnum.Numeric;
            this.txtMa_Gd.Location = new System.Drawing.Point(100, 5);
            this.txtMa_Gd.MaxLength = 0;
            this.txtMa_Gd.Name = "txtMa_Gd";
            this.txtMa_Gd.OldValue = null;
            this.txtMa_Gd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.RangeValidator;
            this.txtMa_Gd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtMa_Gd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Mask;
            this.txtMa_Gd.Size = new System.Drawing.Size(42, 20);
            this.txtMa_Gd.TabIndex = 242;
            this.txtMa_Gd.Tag = "#NB#";
            this.txtMa_Gd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMa_Gd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtMa_Gd.Validated += new System.EventHandler(this.txtMa_Gd_Validated);
            // 
            // txtTen_gd
            // 
            this.txtTen_gd.AutoSize = true;
            this.txtTen_gd.Location = new System.Drawing.Point(148, 9);
            this.txtTen_gd.Name = "txtTen_gd";
            this.txtTen_gd.Size = new System.Drawing.Size(55, 13);
            this.txtTen_gd.TabIndex = 244;
            this.txtTen_gd.Tag = null;
            this.txtTen_gd.Value = "Ten Gd";
            // 
            // faLabel14
            // 
            this.faLabel14.AutoSize = true;
            this.faLabel14.Location = new System.Drawing.Point(16, 8);
            this.faLabel14.Name = "faLabel14";
            this.faLabel14.Size = new System.Drawing.Size(54, 13);
            this.faLabel14.TabIndex = 243;
            this.faLabel14.Tag = "#L=020#";
            this.faLabel14.Value = "Loai phieu";
            // 
            // voucher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 527);
            this.Controls.Add(this.tabPh);
            this.Controls.Add(this.faLabel11);
            this.Controls.Add(this.faLabel10);
            this.Controls.Add(this.faLabel12);
            this.Controls.Add(this.txtty_le_hong);
            this.Controls.Add(this.txtT_So_Luong_hong);
            this.Controls.Add(this.txtT_So_Luong);
            this.Controls.Add(this.tabCt);
            this.Name = "voucher";
            this.Text = "voucher";
            this.Load += new System.EventHandler(this.voucher_Load);
            this.tabCt.ResumeLayout(false);
            this.txtT_So_Luong.EndInit();
            this.faLabel12.EndInit();
            this.tabPh.ResumeLayout(false);
            this.tabpagePh_page0.ResumeLayout(false);
            this.tabpagePh_page0.PerformLayout();
            this.faLabel42.EndInit();
            this.txtDien_giai.EndInit();
            this.lblDvcd.EndInit();
            this.txtMa_dvcs.EndInit();
            this.txtma_bp.EndInit();
            this.txtten_bp.EndInit();
            this.faLabel13.EndInit();
            this.txtMa_Kh.EndInit();
            this.faLabel7.EndInit();
            this.faLabel8.EndInit();
            this.faLabel9.EndInit();
            this.txtten_kh.EndInit();
            this.txtDia_chi.EndInit();
            this.txtSo_Ct.EndInit();
            this.faLabel1.EndInit();
            this.faLabel2.EndInit();
            this.txtNgay_Lct.EndInit();
            this.faLabel3.EndInit();
            this.txtNgay_Ct.EndInit();
            this.faLabel4.EndInit();
            this.txtMa_Nt.EndInit();
            this.txtTy_Gia.EndInit();
            this.faLabel5.EndInit();
            this.txtStatus.EndInit();
            this.faLabel6.EndInit();
            this.cboAction.EndInit();
            this.txtT_So_Luong_hong.EndInit();
            this.faLabel10.EndInit();
            this.txtty_le_hong.EndInit();
            this.faLabel11.EndInit();
            this.txtMa_Gd.EndInit();
            this.txtTen_gd.EndInit();
            this.faLabel14.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
