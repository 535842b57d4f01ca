/*
 * A filter dialog that limits the unit-code lookup to the branches the current user has rights to,
 * then, on OK, copies the unit code, date range and voucher number into fields reached through
 * voucher and closes, leaving them for other code to read.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;

#endregion

namespace voucher
{
    /// <summary>
    ///   Summary description for frmDataFilter.
    /// </summary>
    public class frmDataFilterPXA : FAForm
    {
        public FATextBox txtMa_dvcs;
        private FAGroupBox faGroupBox1;
        private FALabel faLabel24;
        private FALabel lblTen_dvcs;
        public FADateTime txtNgay_Ct2;
        public FADateTime txtNgay_Ct1;
        private FALabel faLabel2;
        public FATextBoxPadL txtSo_ct;
        private FALabel faLabel1;
        private FAButton btnOk;


        public frmDataFilterPXA()
        {
            InitializeComponent();
        }

        private void frmDataFilterPXA_Load(object sender, EventArgs e)
        {
            string branchrights = SmRightsLib.VoucherRights.GetBranchRights();
            // The branch-rights string is wrapped as the second argument of an inlist expression
            // on ma_dvcs, which becomes the lookup's filter.
            string lstrFilter = string.Format("inlist(ma_dvcs,\'{0}\')", branchrights);
            LookUpLib lookUpLib1 = new LookUpLib(txtMa_dvcs, lblTen_dvcs, true, true, lstrFilter, "dmdvcs");
        }

        //-------------------------------------------------------------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            voucher.so_ct_loc = FA.Global.Public.Get_String(txtSo_ct.Value);
            // Both date boxes are set EmptyAsNull, so an empty box passes null to Get_DateTime.
            voucher.ngay_ct1_loc = FA.Global.Public.Get_DateTime(txtNgay_Ct1.Value);
            voucher.ngay_ct2_loc = FA.Global.Public.Get_DateTime(txtNgay_Ct2.Value);
            voucher.ma_dvcs_loc=FA.Global.Public.Get_String(txtMa_dvcs.Value);
            // btnOk carries DialogResult.OK, so a caller showing this form modally gets OK.
            Close();
        }

        //-------------------------------------------------------------------------------
		private void InitializeComponent()
		{
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtNgay_Ct2 = new FA.Form.Control.FADateTime();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.txtSo_ct = new FA.Form.Control.FATextBoxPadL();
            this.faLabel1 = new FA.Form.Control.FALabel();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.btnOk = new FA.Form.Control.FAButton();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct2);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct1);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Controls.Add(this.txtSo_ct);
            this.faGroupBox1.Controls.Add(this.faLabel1);
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel24);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -1);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(377, 102);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtNgay_Ct2
            // 
            this.txtNgay_Ct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct2.EmptyAsNull = true;
            this.txtNgay_Ct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct2.Location = new System.Drawing.Point(200, 44);
            this.txtNgay_Ct2.Name = "txtNgay_Ct2";
            this.txtNgay_Ct2.OldValue = null;
            this.txtNgay_Ct2.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct2.TabIndex = 2;
            this.txtNgay_Ct2.Tag = null;
            this.txtNgay_Ct2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct1.Location = new System.Drawing.Point(110, 44);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.OldValue = null;
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 1;
            this.txtNgay_Ct1.Tag = null;
            this.txtNgay_Ct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(9, 48);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.TabIndex = 3;
            this.faLabel2.Tag = null;
            this.faLabel2.Value = "Từ ngày";
            // 
            // txtSo_ct
            // 
            this.txtSo_ct.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSo_ct.Items = null;
            this.txtSo_ct.Location = new System.Drawing.Point(110, 70);
            this.txtSo_ct.MaxLength = 0;
            this.txtSo_ct.Name = "txtSo_ct";
            this.txtSo_ct.OldValue = null;
            this.txtSo_ct.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.Required;
            this.txtSo_ct.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtSo_ct.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Required;
            this.txtSo_ct.Size = new System.Drawing.Size(85, 20);
            this.txtSo_ct.TabIndex = 3;
            this.txtSo_ct.Tag = null;
            this.txtSo_ct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSo_ct.TrimStart = true;
            // 
            // faLabel1
            // 
            this.faLabel1.AutoSize = true;
            this.faLabel1.Location = new System.Drawing.Point(9, 74);
            this.faLabel1.Name = "faLabel1";
            this.faLabel1.Size = new System.Drawing.Size(48, 13);
            this.faLabel1.TabIndex = 6;
            this.faLabel1.Tag = null;
            this.faLabel1.Value = "Số PX gia công";
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_dvcs.Items = null;
            this.txtMa_dvcs.Location = new System.Drawing.Point(110, 18);
            this.txtMa_dvcs.MaxLength = 0;
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.OldValue = null;
            this.txtMa_dvcs.PostValidation.Validation = C1.Win.C1Input.PostValidationTypeEnum.Required;
            this.txtMa_dvcs.PreValidation.Inherit = ((C1.Win.C1Input.PreValidationInheritFlags)(((C1.Win.C1Input.PreValidationInheritFlags.KeyMask | C1.Win.C1Input.PreValidationInheritFlags.RangeMinMax) 
            | C1.Win.C1Input.PreValidationInheritFlags.RangeLength)));
            this.txtMa_dvcs.PreValidation.Validation = C1.Win.C1Input.PreValidationTypeEnum.Required;
            this.txtMa_dvcs.Size = new System.Drawing.Size(85, 20);
            this.txtMa_dvcs.TabIndex = 0;
            this.txtMa_dvcs.Tag = null;
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(9, 21);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.TabIndex = 0;
            this.faLabel24.Tag = null;
            this.faLabel24.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(207, 21);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.TabIndex = 2;
            this.lblTen_dvcs.Tag = null;
            this.lblTen_dvcs.Value = "faLabel11";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(13, 111);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Tag = "";
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmDataFilterPXA
            // 
            this.ClientSize = new System.Drawing.Size(385, 147);
            this.Controls.Add(this.faGroupBox1);
            this.Controls.Add(this.btnOk);
            this.Name = "frmDataFilterPXA";
            this.Load += new System.EventHandler(this.frmDataFilterPXA_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSo_ct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            this.ResumeLayout(false);

        }

        
    }
}
