/*
 * Builds SQL filter text from the dialog's inputs and reloads the shared voucher data in
 * voucherlib with it. Each filter control's Tag holds a '#'-separated template whose second field
 * is a SQL fragment. cmdOk_Click fills that fragment with the entered value and appends it to a
 * header clause or a detail clause. The detail clause is folded into the header clause as an
 * EXISTS subquery. boVoucher's previous PhWhere, First and CtWhere are saved before the read and
 * restored when nothing matches, so an empty search leaves the earlier filter in force.
 * search_Load prepares the lookups, the status list and the per-user filter before the user can
 * press OK.
 */
using System;
using System.Data;
using FA.Global;
using voucherlib;
using System.Windows.Forms;

namespace voucher
{
    public class search : FA.Form.Control.FAForm
    {
        private FA.Form.Control.FATabControl tabSearch;
        private System.Windows.Forms.TabPage pageDk;
        private FA.Form.Control.FAButton cmdOk;
        private FA.Form.Control.FAButton cmdCancel;
        private FA.Form.Control.FAGroupBox faGroupBox3;
        private FA.Form.Control.FAGroupBox faGroupBox2;
        private FA.Form.Control.FAGroupBox faGroupBox1;
        private FA.Form.Control.FADateTime txtNgay_Lct2;
        private FA.Form.Control.FADateTime txtNgay_Lct1;
        private FA.Form.Control.FALabel faLabel2;
        private FA.Form.Control.FATextBox txtSo_Ct2;
        private FA.Form.Control.FATextBox txtSo_Ct1;
        private FA.Form.Control.FALabel faLabel1;
        private FA.Form.Control.FATextBox txtMa_Kh;
        private FA.Form.Control.FALabel faLabel12;
        private FA.Form.Control.FATextBox txtma_bp;
        private FA.Form.Control.FALabel faLabel3;
        private FA.Form.Control.FALabel lblten_bp;
        private FA.Form.Control.FALabel lblten_kh;
        private FA.Form.Control.FATextBox txtSo_dh;
        private FA.Form.Control.FALabel faLabel4;
        private FA.Form.Control.FATextBox txtMa_dvcs;
        private FA.Form.Control.FALabel faLabel24;
        private FA.Form.Control.FALabel lblTen_dvcs;
        private FA.Form.Control.FATextBox txtMa_Vt;
        private FA.Form.Control.FALabel faLabel13;
        private FA.Form.Control.FALabel lblten_kho;
        private FA.Form.Control.FALabel faLabel6;
        private FA.Form.Control.FATextBox txtMa_Kho;
        private FA.Form.Control.FALabel lblten_vt;
        private FA.Form.Control.FACombo txtStatus;
        private FA.Form.Control.FALabel faLabel10;
        private FA.Form.Control.FATextBox txtLoc_NSD;
        private FA.Form.Control.FALabel faLabel9;
        private FA.Form.Control.FATextBox txtSo_ct;
        private FA.Form.Control.FALabel faLabel7;
        private FA.Form.Control.FALabel faLabel5;
        private FA.Form.Control.FATextBox txtSo_ct_pxa;
        private FA.Form.Control.FATextBox txtSo_ct_pr1;
        private FA.Form.Control.FALabel faLabel8;
        private FA.Form.Control.FATextBox txtSo_ct_pnd;
        private FA.Form.Control.FALabel faLabel11;
        private FA.Form.Control.FATextBox txtSo_ct_pxe;
        private FA.Form.Control.FALabel faLabel14;
        private System.ComponentModel.IContainer components = null;

        public search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the value through Public.Get_String, then doubles each single quote so the text
        /// stays inside a quoted SQL literal; for example O'Hara becomes O''Hara. A null result is
        /// returned unchanged.
        /// </summary>
        private static string EscapeSql(object value)
        {
            string _text = Public.Get_String(value);
            return _text == null ? _text : _text.Replace("'", "''");
        }

        /// <summary>
        /// Appends one condition for each non-empty input to _phWhere (header) or _ctWhere
        /// (detail). A status of "*" adds no status condition. Runs the read, then closes the
        /// dialog whether or not anything was found.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            string _branchRights = SmRightsLib.VoucherRights.GetBranchRights();
            // Header rows whose status is '*' are always excluded, and only the current voucher
            // type Ma_Ct is searched.
            string _phWhere = string.Format("status <> '*'   AND ma_ct = '{0}'", voucherlib.voucherlib.Ma_Ct);
            _phWhere += string.Format(" AND inlist(ma_dvcs,'{0}')", _branchRights);
            // The branch-rights condition is appended before this branch, so it applies in both
            // paths. An entered unit code adds the txtMa_dvcs template on top, a LIKE '%code%'
            // match.
            if (Public.Get_String(txtMa_dvcs.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_dvcs.Tag), 2, '#'), EscapeSql(txtMa_dvcs.Value));
            else
                _phWhere += string.Format(" AND inlist(ma_dvcs,'{0}')", _branchRights);
            string _ctWhere = "1=1";

            // When the value is "1", only vouchers whose user_id0 equals the current session user
            // are returned. search_Load forces "1" for users without read rights.
            if (Public.Get_String(txtLoc_NSD.Value) == "1")
                _phWhere += string.Format(" AND user_id0 = {0}", Session.CurrUserId);

            //Trang thai
            if (Public.Get_String(txtStatus.SelectedValue) != "*")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtStatus.Tag), 2, '#'), Public.Get_String(txtStatus.SelectedValue));

            // The length of so_ct is read from the columns metadata. Both range bounds pad number
            // and input to that width with lpad. With a length of 10, '95' and '100' become '
            // 95' and '       100', and these compare in numeric order.
            int _soct_len = Public.Get_Int(Sql.GetValue(Public.cn, "columns", "length", "trim(column_name) = 'so_ct'"));
            if (Public.Get_String(txtSo_Ct1.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct1.Tag), 2, '#'), _soct_len, EscapeSql(txtSo_Ct1.Value));
            if (Public.Get_String(txtSo_Ct2.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_Ct2.Tag), 2, '#'), _soct_len, EscapeSql(txtSo_Ct2.Value));

            // An empty date leaves that side of the range open. A set date is converted with
            // Convert_to_en_US before it is placed inside the quotes.
            if (Public.Get_DateTime(txtNgay_Lct1.Value) != Public.GetEmptyDate())
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct1.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct1.Value));

            if (Public.Get_DateTime(txtNgay_Lct2.Value) != Public.GetEmptyDate())
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtNgay_Lct2.Tag), 2, '#'), Public.Convert_to_en_US(txtNgay_Lct2.Value));

            //KHach hang
            if (Public.Get_String(txtMa_Kh.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kh.Tag), 2, '#'), EscapeSql(txtMa_Kh.Value));

            if (Public.Get_String(txtma_bp.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtma_bp.Tag), 2, '#'), EscapeSql(txtma_bp.Value));

            // This template is LIKE '%{0}', so it matches voucher numbers that end with the
            // entered text.
            if (Public.Get_String(txtSo_ct.Value) != "")
                _phWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct.Tag), 2, '#'), EscapeSql(txtSo_ct.Value));

            //Detail
            if (Public.Get_String(txtMa_Vt.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Vt.Tag), 2, '#'), EscapeSql(txtMa_Vt.Value));

            if (Public.Get_String(txtMa_Kho.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtMa_Kho.Tag), 2, '#'), EscapeSql(txtMa_Kho.Value));

            if (Public.Get_String(txtSo_dh.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_dh.Tag), 2, '#'), EscapeSql(txtSo_dh.Value));

            //Tham chieu
            if (Public.Get_String(txtSo_ct_pxa.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pxa.Tag), 2, '#'), EscapeSql(txtSo_ct_pxa.Value));
            // These reference-number conditions go into the detail clause. The designer hides
            // txtSo_ct_pxa and txtSo_ct_pxe, so they normally add nothing.
            if (Public.Get_String(txtSo_ct_pr1.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pr1.Tag), 2, '#'), EscapeSql(txtSo_ct_pr1.Value));
            if (Public.Get_String(txtSo_ct_pnd.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pnd.Tag), 2, '#'), EscapeSql(txtSo_ct_pnd.Value));
            if (Public.Get_String(txtSo_ct_pxe.Value) != "")
                _ctWhere += string.Format(Strings.GetWordNum(Public.Get_String(txtSo_ct_pxe.Tag), 2, '#'), EscapeSql(txtSo_ct_pxe.Value));

            // Only runs if a detail condition was added. It keeps header rows that have at least
            // one detail row in M_Ct linked through stt_rec and matching _ctWhere.
            if (_ctWhere.Trim() != "1=1")
                _phWhere += string.Format(" AND exists (select 1 from {0} where stt_rec = {1}.stt_rec and {2})", voucherlib.voucherlib.boDmct.M_Ct, voucherlib.voucherlib.boDmct.M_Ph, _ctWhere);


            //Backup
            string old_phWhere = voucherlib.voucherlib.boVoucher.PhWhere;
            int old_boVoucher_first = voucherlib.voucherlib.boVoucher.First;
            string old_ctWhere = voucherlib.voucherlib.boVoucher.CtWhere;

            //Read data
            voucherlib.voucherlib.boVoucher.PhWhere = voucherlib.voucherlib.GetPhWhere(_phWhere);
            // The header clause is stored after passing through GetPhWhere. First is set to -1 for
            // this read.
            voucherlib.voucherlib.boVoucher.First = -1;
            voucherlib.voucherlib.boVoucher.CtWhere = _ctWhere;
            DataSet _newds = voucherlib.voucherlib.boVoucher.ReadData();

            //Nếu có dữ liệu
            if (voucherlib.voucherlib.boVoucher.AffectedRecords >= 1)
            {
                // The new dataset replaces the shared dsVoucher. VoucherInit(false) and
                // SetDBindings then run in that order, so the form binds to the new data.
                voucherlib.voucherlib.dsVoucher = _newds;
                voucherlib.voucherlib.VoucherInit(false);
                voucherlib.voucherlib.SetDBindings();

                // More than one header row opens the list view. A single row calls
                // cmPh_PositionChanged directly with null arguments to show that voucher.
                if (voucherlib.voucherlib.ListDataViews[0].Count > 1)
                    voucherlib.voucherlib.View();
                else
                    voucherlib.voucherlib.cmPh_PositionChanged(null, null);
            }
            ////Nếu ko có dữ liệu
            else
            {
                // No match shows message 017 and puts back the saved filter. The dataset already
                // loaded stays in use.
                Msg.Alert(SysMessage.Str("017"), this.Text);
                voucherlib.voucherlib.boVoucher.PhWhere = old_phWhere;
                voucherlib.voucherlib.boVoucher.First = old_boVoucher_first;
                voucherlib.voucherlib.boVoucher.CtWhere = old_ctWhere;
            }
            Close();
        }


        /// <summary>
        /// Defaults the unit code to the session's unit and binds each code box to its name label
        /// through LookUpLib. Only the unit lookup is limited by branch rights, and the warehouse
        /// lookup reads dmkho2.
        /// </summary>
        private void search_Load(object sender, EventArgs e)
        {
            txtMa_dvcs.Value = Session.DfUnit;
            string _branchRights = SmRightsLib.VoucherRights.GetBranchRights();
            string _fwhere = string.Format("inlist(ma_dvcs,'{0}')", _branchRights);

            FA.Form.LookUpLib _lookupDvcs = new FA.Form.LookUpLib(txtMa_dvcs, lblTen_dvcs, false, true,  _fwhere, "dmdvcs");
            FA.Form.LookUpLib _lookupBp = new FA.Form.LookUpLib(txtma_bp, lblten_bp, false, true, "dmbp");
            FA.Form.LookUpLib _lookupKh = new FA.Form.LookUpLib(txtMa_Kh, lblten_kh, false, true, "dmkh");
            FA.Form.LookUpLib _lookupVt = new FA.Form.LookUpLib(txtMa_Vt, lblten_vt, false, true, "dmvt");
            FA.Form.LookUpLib _lookupKho = new FA.Form.LookUpLib(txtMa_Kho, lblten_kho, false, true, "dmkho2");

            // Fills the status combo from dmttct for the current voucher type, using statusname
            // for "V" and statusname2 for "E". Any other language leaves the list as the designer
            // set it.
            switch (Public.M_LAN)
            {
                case "V":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
                case "E":
                    SoreportLib.Control.Init_Combobox(txtStatus, Public.syscn, "dmttct", "select status as id, statusname2 as name from dmttct where ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "' ORDER BY status", "*");
                    break;
            }

            //Moi NSD chi duoc tham khao cac phieu da nhap
            if (Security.CheckRights("read") || Session.Is_Admin)
            {
                txtLoc_NSD.Enabled = true;
            }
            else
            {
                // A user who lacks read rights and is not an admin is locked to their own
                // vouchers. The value is forced to "1" and the box is disabled.
                txtLoc_NSD.Value = "1";
                txtLoc_NSD.Enabled = false;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        ///
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

       
        /// <summary>
        /// Filter boxes carry Tags of the form "Master#fragment#" or "Detail#fragment#", and
        /// cmdOk_Click uses only the fragment. The txtSo_Ct1 and txtSo_Ct2 fragments take the
        /// column length as {0} and the value as {1}. Editing any Tag changes the generated SQL.
        /// </summary>
        private void InitializeComponent() {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(search));
            FA.Form.Control.FAList faList1 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            FA.Form.Control.FAList faList2 = new FA.Form.Control.FAList();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.tabSearch = new FA.Form.Control.FATabControl();
            this.pageDk = new System.Windows.Forms.TabPage();
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtSo_ct = new FA.Form.Control.FATextBox();
            this.faLabel7 = new FA.Form.Control.FALabel();
            this.txtSo_dh = new FA.Form.Control.FATextBox();
            this.faLabel4 = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.txtma_bp = new FA.Form.Control.FATextBox();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.lblten_bp = new FA.Form.Control.FALabel();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.txtMa_Kh = new FA.Form.Control.FATextBox();
            this.lblten_kh = new FA.Form.Control.FALabel();
            this.faLabel12 = new FA.Form.Control.FALabel();
            this.txtSo_Ct1 = new FA.Form.Control.FATextBox();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.txtSo_Ct2 = new FA.Form.Control.FATextBox();
            this.txtNgay_Lct1 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtNgay_Lct2 = new FA.Form.Control.FADateTime();
            this.faGroupBox2 = new FA.Form.Control.FAGroupBox();
            this.txtSo_ct_pxe = new FA.Form.Control.FATextBox();
            this.faLabel14 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pnd = new FA.Form.Control.FATextBox();
            this.faLabel11 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pr1 = new FA.Form.Control.FATextBox();
            this.faLabel8 = new FA.Form.Control.FALabel();
            this.txtSo_ct_pxa = new FA.Form.Control.FATextBox();
            this.faLabel5 = new FA.Form.Control.FALabel();
            this.txtMa_Vt = new FA.Form.Control.FATextBox();
            this.faLabel13 = new FA.Form.Control.FALabel();
            this.lblten_kho = new FA.Form.Control.FALabel();
            this.faLabel6 = new FA.Form.Control.FALabel();
            this.txtMa_Kho = new FA.Form.Control.FATextBox();
            this.lblten_vt = new FA.Form.Control.FALabel();
            this.faGroupBox3 = new FA.Form.Control.FAGroupBox();
            this.txtStatus = new FA.Form.Control.FACombo();
            this.faLabel10 = new FA.Form.Control.FALabel();
            this.txtLoc_NSD = new FA.Form.Control.FATextBox();
            this.faLabel9 = new FA.Form.Control.FALabel();
            this.cmdOk = new FA.Form.Control.FAButton();
            this.cmdCancel = new FA.Form.Control.FAButton();
            this.tabSearch.SuspendLayout();
            this.pageDk.SuspendLayout();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_bp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).BeginInit();
            this.faGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_vt)).BeginInit();
            this.faGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSearch
            // 
            this.tabSearch.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.tabSearch.Controls.Add(this.pageDk);
            this.tabSearch.Location = new System.Drawing.Point(0, 0);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.SelectedIndex = 0;
            this.tabSearch.Size = new System.Drawing.Size(503, 379);
            this.tabSearch.TabIndex = 0;
            // 
            // pageDk
            // 
            this.pageDk.Controls.Add(this.faGroupBox1);
            this.pageDk.Controls.Add(this.faGroupBox2);
            this.pageDk.Controls.Add(this.faGroupBox3);
            this.pageDk.Location = new System.Drawing.Point(4, 22);
            this.pageDk.Name = "pageDk";
            this.pageDk.Padding = new System.Windows.Forms.Padding(3);
            this.pageDk.Size = new System.Drawing.Size(495, 353);
            this.pageDk.TabIndex = 0;
            this.pageDk.Tag = "#L=101#";
            this.pageDk.Text = "Dieu kien loc";
            this.pageDk.UseVisualStyleBackColor = true;
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtSo_ct);
            this.faGroupBox1.Controls.Add(this.faLabel7);
            this.faGroupBox1.Controls.Add(this.txtSo_dh);
            this.faGroupBox1.Controls.Add(this.faLabel4);
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel24);
            this.faGroupBox1.Controls.Add(this.txtma_bp);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Controls.Add(this.lblten_bp);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.txtMa_Kh);
            this.faGroupBox1.Controls.Add(this.lblten_kh);
            this.faGroupBox1.Controls.Add(this.faLabel12);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct1);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Controls.Add(this.txtSo_Ct2);
            this.faGroupBox1.Controls.Add(this.txtNgay_Lct1);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Controls.Add(this.txtNgay_Lct2);
            this.faGroupBox1.Location = new System.Drawing.Point(6, 6);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(482, 185);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            this.faGroupBox1.Tag = "";
            // 
            // txtSo_ct
            // 
            this.txtSo_ct.AttachInGrid = false;
            this.txtSo_ct.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct.Items = null;
            this.txtSo_ct.Location = new System.Drawing.Point(114, 37);
            this.txtSo_ct.MaxLength = 0;
            this.txtSo_ct.Name = "txtSo_ct";
            this.txtSo_ct.OldValue = null;
            this.txtSo_ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct.TabIndex = 1;
            this.txtSo_ct.Tag = "Master# AND so_ct LIKE \'%{0}\'#";
            // 
            // faLabel7
            // 
            this.faLabel7.AutoSize = true;
            this.faLabel7.Location = new System.Drawing.Point(6, 41);
            this.faLabel7.Name = "faLabel7";
            this.faLabel7.Size = new System.Drawing.Size(55, 15);
            this.faLabel7.TabIndex = 196;
            this.faLabel7.Tag = "#L=008#";
            this.faLabel7.Value = "Ma khach hang";
            // 
            // txtSo_dh
            // 
            this.txtSo_dh.AttachInGrid = false;
            this.txtSo_dh.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_dh.Items = null;
            this.txtSo_dh.Location = new System.Drawing.Point(114, 157);
            this.txtSo_dh.MaxLength = 0;
            this.txtSo_dh.Name = "txtSo_dh";
            this.txtSo_dh.OldValue = null;
            this.txtSo_dh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_dh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_dh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_dh.Size = new System.Drawing.Size(90, 20);
            this.txtSo_dh.TabIndex = 8;
            this.txtSo_dh.Tag = "Detail# AND so_dh LIKE \'%{0}%\'#";
            // 
            // faLabel4
            // 
            this.faLabel4.AutoSize = true;
            this.faLabel4.Location = new System.Drawing.Point(6, 161);
            this.faLabel4.Name = "faLabel4";
            this.faLabel4.Size = new System.Drawing.Size(55, 15);
            this.faLabel4.TabIndex = 192;
            this.faLabel4.Tag = "#L=202#";
            this.faLabel4.Value = "So chung tu/den";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.AttachInGrid = false;
            this.txtMa_dvcs.BackColor = System.Drawing.Color.White;
            this.txtMa_dvcs.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(114, 13);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_dvcs.Size = new System.Drawing.Size(90, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = "Master# AND ma_dvcs LIKE \'%{0}%\'#";
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(6, 17);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(62, 15);
            this.faLabel24.TabIndex = 190;
            this.faLabel24.Tag = "#L=007#";
            this.faLabel24.Value = "Mã đvcs";
            // 
            // txtma_bp
            // 
            this.txtma_bp.AttachInGrid = false;
            this.txtma_bp.BorderColor = System.Drawing.Color.Gray;
            this.txtma_bp.Items = null;
            this.txtma_bp.Location = new System.Drawing.Point(114, 133);
            this.txtma_bp.MaxLength = 0;
            this.txtma_bp.Name = "txtma_bp";
            this.txtma_bp.OldValue = null;
            this.txtma_bp.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtma_bp.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtma_bp.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtma_bp.Size = new System.Drawing.Size(90, 20);
            this.txtma_bp.TabIndex = 7;
            this.txtma_bp.Tag = "Master# AND ma_bp LIKE \'%{0}%\'#";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(210, 17);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(72, 15);
            this.lblTen_dvcs.TabIndex = 189;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "";
            // 
            // lblten_bp
            // 
            this.lblten_bp.AutoSize = true;
            this.lblten_bp.Location = new System.Drawing.Point(210, 137);
            this.lblten_bp.Name = "lblten_bp";
            this.lblten_bp.Size = new System.Drawing.Size(58, 15);
            this.lblten_bp.TabIndex = 24;
            this.lblten_bp.Tag = null;
            this.lblten_bp.Value = "";
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(6, 137);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(55, 15);
            this.faLabel3.TabIndex = 24;
            this.faLabel3.Tag = "#L=002#";
            this.faLabel3.Value = "Ma khach hang";
            // 
            // txtMa_Kh
            // 
            this.txtMa_Kh.AttachInGrid = false;
            this.txtMa_Kh.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kh.Items = null;
            this.txtMa_Kh.Location = new System.Drawing.Point(114, 109);
            this.txtMa_Kh.MaxLength = 0;
            this.txtMa_Kh.Name = "txtMa_Kh";
            this.txtMa_Kh.OldValue = null;
            this.txtMa_Kh.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Kh.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Kh.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Kh.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kh.TabIndex = 6;
            this.txtMa_Kh.Tag = "Master# AND ma_kh LIKE \'%{0}%\'#";
            // 
            // lblten_kh
            // 
            this.lblten_kh.AutoSize = true;
            this.lblten_kh.Location = new System.Drawing.Point(210, 113);
            this.lblten_kh.Name = "lblten_kh";
            this.lblten_kh.Size = new System.Drawing.Size(57, 15);
            this.lblten_kh.TabIndex = 24;
            this.lblten_kh.Tag = null;
            this.lblten_kh.Value = "";
            // 
            // faLabel12
            // 
            this.faLabel12.AutoSize = true;
            this.faLabel12.Location = new System.Drawing.Point(6, 113);
            this.faLabel12.Name = "faLabel12";
            this.faLabel12.Size = new System.Drawing.Size(62, 15);
            this.faLabel12.TabIndex = 24;
            this.faLabel12.Tag = "#L=003#";
            this.faLabel12.Value = "Ma khach hang";
            // 
            // txtSo_Ct1
            // 
            this.txtSo_Ct1.AttachInGrid = false;
            this.txtSo_Ct1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct1.Items = null;
            this.txtSo_Ct1.Location = new System.Drawing.Point(114, 61);
            this.txtSo_Ct1.MaxLength = 0;
            this.txtSo_Ct1.Name = "txtSo_Ct1";
            this.txtSo_Ct1.OldValue = null;
            this.txtSo_Ct1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_Ct1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_Ct1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_Ct1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct1.TabIndex = 2;
            this.txtSo_Ct1.Tag = "Master# AND lpad(so_ct, {0}, \' \')>=lpad(\'{1}\', {0}, \' \')#";
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(6, 65);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(55, 15);
            this.faLabel1.TabIndex = 11;
            this.faLabel1.Tag = "#L=102#";
            this.faLabel1.Value = "So chung tu/den";
            // 
            // txtSo_Ct2
            // 
            this.txtSo_Ct2.AttachInGrid = false;
            this.txtSo_Ct2.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_Ct2.Items = null;
            this.txtSo_Ct2.Location = new System.Drawing.Point(210, 61);
            this.txtSo_Ct2.MaxLength = 0;
            this.txtSo_Ct2.Name = "txtSo_Ct2";
            this.txtSo_Ct2.OldValue = null;
            this.txtSo_Ct2.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_Ct2.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_Ct2.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_Ct2.Size = new System.Drawing.Size(90, 20);
            this.txtSo_Ct2.TabIndex = 3;
            this.txtSo_Ct2.Tag = "Master# AND lpad(so_ct, {0}, \' \')<=lpad(\'{1}\', {0}, \' \')#";
            // 
            // txtNgay_Lct1
            // 
            this.txtNgay_Lct1.AttachInGrid = false;
            this.txtNgay_Lct1.EmptyAsNull = true;
            this.txtNgay_Lct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct1.Location = new System.Drawing.Point(114, 85);
            this.txtNgay_Lct1.Name = "txtNgay_Lct1";
            this.txtNgay_Lct1.OldValue = null;
            this.txtNgay_Lct1.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Lct1.TabIndex = 4;
            this.txtNgay_Lct1.Tag = "Master# AND ngay_lct>=\'{0}\'#";
            this.txtNgay_Lct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(6, 89);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(55, 15);
            this.faLabel2.TabIndex = 14;
            this.faLabel2.Tag = "#L=103#";
            this.faLabel2.Value = "Ngay chung tu/den";
            // 
            // txtNgay_Lct2
            // 
            this.txtNgay_Lct2.AttachInGrid = false;
            this.txtNgay_Lct2.EmptyAsNull = true;
            this.txtNgay_Lct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Lct2.Location = new System.Drawing.Point(210, 85);
            this.txtNgay_Lct2.Name = "txtNgay_Lct2";
            this.txtNgay_Lct2.OldValue = null;
            this.txtNgay_Lct2.Size = new System.Drawing.Size(90, 20);
            this.txtNgay_Lct2.TabIndex = 5;
            this.txtNgay_Lct2.Tag = "Master# AND ngay_lct<=\'{0}\'#";
            this.txtNgay_Lct2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faGroupBox2
            // 
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pxe);
            this.faGroupBox2.Controls.Add(this.faLabel14);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pnd);
            this.faGroupBox2.Controls.Add(this.faLabel11);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pr1);
            this.faGroupBox2.Controls.Add(this.faLabel8);
            this.faGroupBox2.Controls.Add(this.txtSo_ct_pxa);
            this.faGroupBox2.Controls.Add(this.faLabel5);
            this.faGroupBox2.Controls.Add(this.txtMa_Vt);
            this.faGroupBox2.Controls.Add(this.faLabel13);
            this.faGroupBox2.Controls.Add(this.lblten_kho);
            this.faGroupBox2.Controls.Add(this.faLabel6);
            this.faGroupBox2.Controls.Add(this.txtMa_Kho);
            this.faGroupBox2.Controls.Add(this.lblten_vt);
            this.faGroupBox2.Location = new System.Drawing.Point(6, 191);
            this.faGroupBox2.Name = "faGroupBox2";
            this.faGroupBox2.Size = new System.Drawing.Size(482, 109);
            this.faGroupBox2.TabIndex = 1;
            this.faGroupBox2.TabStop = false;
            this.faGroupBox2.Tag = "";
            // 
            // txtSo_ct_pxe
            // 
            this.txtSo_ct_pxe.AttachInGrid = false;
            this.txtSo_ct_pxe.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pxe.Items = null;
            this.txtSo_ct_pxe.Location = new System.Drawing.Point(408, 61);
            this.txtSo_ct_pxe.MaxLength = 0;
            this.txtSo_ct_pxe.Name = "txtSo_ct_pxe";
            this.txtSo_ct_pxe.OldValue = null;
            this.txtSo_ct_pxe.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_pxe.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_pxe.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_pxe.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pxe.TabIndex = 203;
            this.txtSo_ct_pxe.Tag = "Master# AND so_ct_pxe LIKE \'%{0}\'#";
            this.txtSo_ct_pxe.Visible = false;
            // 
            // faLabel14
            // 
            this.faLabel14.AutoSize = true;
            this.faLabel14.Location = new System.Drawing.Point(315, 65);
            this.faLabel14.Name = "faLabel14";
            this.faLabel14.Size = new System.Drawing.Size(62, 15);
            this.faLabel14.TabIndex = 202;
            this.faLabel14.Tag = "#L=512#";
            this.faLabel14.Value = "Số phiếu GC";
            this.faLabel14.Visible = false;
            // 
            // txtSo_ct_pnd
            // 
            this.txtSo_ct_pnd.AttachInGrid = false;
            this.txtSo_ct_pnd.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pnd.Items = null;
            this.txtSo_ct_pnd.Location = new System.Drawing.Point(114, 84);
            this.txtSo_ct_pnd.MaxLength = 0;
            this.txtSo_ct_pnd.Name = "txtSo_ct_pnd";
            this.txtSo_ct_pnd.OldValue = null;
            this.txtSo_ct_pnd.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_pnd.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_pnd.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_pnd.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pnd.TabIndex = 201;
            this.txtSo_ct_pnd.Tag = "Master# AND so_ct_pnd LIKE \'%{0}\'#";
            // 
            // faLabel11
            // 
            this.faLabel11.AutoSize = true;
            this.faLabel11.Location = new System.Drawing.Point(6, 88);
            this.faLabel11.Name = "faLabel11";
            this.faLabel11.Size = new System.Drawing.Size(62, 15);
            this.faLabel11.TabIndex = 200;
            this.faLabel11.Tag = "#L=510#";
            this.faLabel11.Value = "Số phiếu GC";
            // 
            // txtSo_ct_pr1
            // 
            this.txtSo_ct_pr1.AttachInGrid = false;
            this.txtSo_ct_pr1.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pr1.Items = null;
            this.txtSo_ct_pr1.Location = new System.Drawing.Point(114, 60);
            this.txtSo_ct_pr1.MaxLength = 0;
            this.txtSo_ct_pr1.Name = "txtSo_ct_pr1";
            this.txtSo_ct_pr1.OldValue = null;
            this.txtSo_ct_pr1.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_pr1.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_pr1.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_pr1.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pr1.TabIndex = 199;
            this.txtSo_ct_pr1.Tag = "Master# AND so_ct_pr1 LIKE \'%{0}\'#";
            // 
            // faLabel8
            // 
            this.faLabel8.AutoSize = true;
            this.faLabel8.Location = new System.Drawing.Point(6, 64);
            this.faLabel8.Name = "faLabel8";
            this.faLabel8.Size = new System.Drawing.Size(55, 15);
            this.faLabel8.TabIndex = 198;
            this.faLabel8.Tag = "#L=022#";
            this.faLabel8.Value = "Ma vat tu";
            // 
            // txtSo_ct_pxa
            // 
            this.txtSo_ct_pxa.AttachInGrid = false;
            this.txtSo_ct_pxa.BorderColor = System.Drawing.Color.Gray;
            this.txtSo_ct_pxa.Items = null;
            this.txtSo_ct_pxa.Location = new System.Drawing.Point(408, 37);
            this.txtSo_ct_pxa.MaxLength = 0;
            this.txtSo_ct_pxa.Name = "txtSo_ct_pxa";
            this.txtSo_ct_pxa.OldValue = null;
            this.txtSo_ct_pxa.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtSo_ct_pxa.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtSo_ct_pxa.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtSo_ct_pxa.Size = new System.Drawing.Size(90, 20);
            this.txtSo_ct_pxa.TabIndex = 197;
            this.txtSo_ct_pxa.Tag = "Master# AND so_ct_pxa LIKE \'%{0}\'#";
            this.txtSo_ct_pxa.Visible = false;
            // 
            // faLabel5
            // 
            this.faLabel5.AutoSize = true;
            this.faLabel5.Location = new System.Drawing.Point(315, 40);
            this.faLabel5.Name = "faLabel5";
            this.faLabel5.Size = new System.Drawing.Size(55, 15);
            this.faLabel5.TabIndex = 45;
            this.faLabel5.Tag = "#L=021#";
            this.faLabel5.Value = "Ma vat tu";
            this.faLabel5.Visible = false;
            // 
            // txtMa_Vt
            // 
            this.txtMa_Vt.AttachInGrid = false;
            this.txtMa_Vt.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Vt.Items = null;
            this.txtMa_Vt.Location = new System.Drawing.Point(114, 12);
            this.txtMa_Vt.MaxLength = 0;
            this.txtMa_Vt.Name = "txtMa_Vt";
            this.txtMa_Vt.OldValue = null;
            this.txtMa_Vt.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Vt.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Vt.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Vt.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Vt.TabIndex = 0;
            this.txtMa_Vt.Tag = "Detail# AND ma_vt LIKE \'%{0}%\'#";
            // 
            // faLabel13
            // 
            this.faLabel13.AutoSize = true;
            this.faLabel13.Location = new System.Drawing.Point(6, 16);
            this.faLabel13.Name = "faLabel13";
            this.faLabel13.Size = new System.Drawing.Size(62, 15);
            this.faLabel13.TabIndex = 41;
            this.faLabel13.Tag = "#L=104#";
            this.faLabel13.Value = "Ma vat tu";
            // 
            // lblten_kho
            // 
            this.lblten_kho.AutoSize = true;
            this.lblten_kho.Location = new System.Drawing.Point(210, 38);
            this.lblten_kho.Name = "lblten_kho";
            this.lblten_kho.Size = new System.Drawing.Size(64, 15);
            this.lblten_kho.TabIndex = 41;
            this.lblten_kho.Tag = null;
            this.lblten_kho.Value = "";
            // 
            // faLabel6
            // 
            this.faLabel6.AutoSize = true;
            this.faLabel6.Location = new System.Drawing.Point(6, 38);
            this.faLabel6.Name = "faLabel6";
            this.faLabel6.Size = new System.Drawing.Size(55, 15);
            this.faLabel6.TabIndex = 42;
            this.faLabel6.Tag = "#L=105#";
            this.faLabel6.Value = "Ma kho";
            // 
            // txtMa_Kho
            // 
            this.txtMa_Kho.AttachInGrid = false;
            this.txtMa_Kho.BorderColor = System.Drawing.Color.Gray;
            this.txtMa_Kho.Items = null;
            this.txtMa_Kho.Location = new System.Drawing.Point(114, 36);
            this.txtMa_Kho.MaxLength = 0;
            this.txtMa_Kho.Name = "txtMa_Kho";
            this.txtMa_Kho.OldValue = null;
            this.txtMa_Kho.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtMa_Kho.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtMa_Kho.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtMa_Kho.Size = new System.Drawing.Size(90, 20);
            this.txtMa_Kho.TabIndex = 1;
            this.txtMa_Kho.Tag = "Detail# AND ma_kho LIKE \'%{0}%\'#";
            // 
            // lblten_vt
            // 
            this.lblten_vt.AutoSize = true;
            this.lblten_vt.Location = new System.Drawing.Point(210, 15);
            this.lblten_vt.Name = "lblten_vt";
            this.lblten_vt.Size = new System.Drawing.Size(52, 15);
            this.lblten_vt.TabIndex = 43;
            this.lblten_vt.Tag = null;
            this.lblten_vt.Value = "";
            // 
            // faGroupBox3
            // 
            this.faGroupBox3.Anchor = System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
            this.faGroupBox3.Controls.Add(this.txtStatus);
            this.faGroupBox3.Controls.Add(this.faLabel10);
            this.faGroupBox3.Controls.Add(this.txtLoc_NSD);
            this.faGroupBox3.Controls.Add(this.faLabel9);
            this.faGroupBox3.Location = new System.Drawing.Point(6, 297);
            this.faGroupBox3.Name = "faGroupBox3";
            this.faGroupBox3.Size = new System.Drawing.Size(482, 42);
            this.faGroupBox3.TabIndex = 2;
            this.faGroupBox3.TabStop = false;
            // 
            // txtStatus
            // 
            this.txtStatus.AddItemSeparator = ';';
            this.txtStatus.Caption = "";
            this.txtStatus.CaptionHeight = 17;
            this.txtStatus.CaptionStyle = style1;
            this.txtStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatus.ColumnCaptionHeight = 17;
            this.txtStatus.ColumnFooterHeight = 17;
            this.txtStatus.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownList;
            this.txtStatus.ContentHeight = 18;
            this.txtStatus.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.txtStatus.EditorBackColor = System.Drawing.SystemColors.Window;
            this.txtStatus.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatus.EditorHeight = 18;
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
            this.txtStatus.Location = new System.Drawing.Point(260, 13);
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
            this.txtStatus.Size = new System.Drawing.Size(138, 24);
            this.txtStatus.Style = style8;
            this.txtStatus.TabIndex = 1;
            this.txtStatus.Tag = "Master# AND status = \'{0}\'#";
            this.txtStatus.Text = "faCombo1";
            this.txtStatus.PropBag = resources.GetString("txtStatus.PropBag");
            // 
            // faLabel10
            // 
            this.faLabel10.AutoSize = true;
            this.faLabel10.Location = new System.Drawing.Point(180, 17);
            this.faLabel10.Name = "faLabel10";
            this.faLabel10.Size = new System.Drawing.Size(62, 15);
            this.faLabel10.TabIndex = 36;
            this.faLabel10.Tag = "#L=115#";
            this.faLabel10.Value = "Trang thai";
            // 
            // txtLoc_NSD
            // 
            this.txtLoc_NSD.AttachInGrid = false;
            this.txtLoc_NSD.BorderColor = System.Drawing.Color.Gray;
            this.txtLoc_NSD.Items = "0|1";
            this.txtLoc_NSD.Location = new System.Drawing.Point(114, 13);
            this.txtLoc_NSD.MaxLength = 1;
            this.txtLoc_NSD.Name = "txtLoc_NSD";
            this.txtLoc_NSD.OldValue = null;
            this.txtLoc_NSD.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.PostValidatingEvent;
            this.txtLoc_NSD.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.CaseSensitive | C1.Win.C1Input.PreValidationInheritFlags.TrimStart)
                        | C1.Win.C1Input.PreValidationInheritFlags.TrimEnd)));
            this.txtLoc_NSD.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.PreValidatingEvent;
            this.txtLoc_NSD.Size = new System.Drawing.Size(36, 20);
            this.txtLoc_NSD.TabIndex = 0;
            this.txtLoc_NSD.TabStop = false;
            this.txtLoc_NSD.Tag = null;
            this.txtLoc_NSD.Value = "0";
            // 
            // faLabel9
            // 
            this.faLabel9.AutoSize = true;
            this.faLabel9.Location = new System.Drawing.Point(6, 16);
            this.faLabel9.Name = "faLabel9";
            this.faLabel9.Size = new System.Drawing.Size(55, 15);
            this.faLabel9.TabIndex = 35;
            this.faLabel9.Tag = "#L=114#";
            this.faLabel9.Value = "Lọc theo NSD (0/1)";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
            this.cmdOk.Location = new System.Drawing.Point(16, 383);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(78, 24);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Tag = "#L=116#";
            this.cmdOk.Text = "&Nhan";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(100, 383);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Tag = "#L=117#";
            this.cmdCancel.Text = "&Huy";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(505, 419);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.tabSearch);
            this.Name = "search";
            this.Tag = "#L=100#";
            this.Text = "Tim kiem";
            this.Load += new System.EventHandler(this.search_Load);
            this.tabSearch.ResumeLayout(false);
            this.pageDk.ResumeLayout(false);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_dh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtma_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_bp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Lct2)).EndInit();
            this.faGroupBox2.ResumeLayout(false);
            this.faGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct_pxa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Vt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_Kho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblten_vt)).EndInit();
            this.faGroupBox3.ResumeLayout(false);
            this.faGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoc_NSD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel9)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
