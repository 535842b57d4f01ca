/*
 * Dialog that edits the voucher list filter kept in static voucher fields: a branch code, a
 * supplier code and a date range. Load copies the stored codes in, attaches the lookups and
 * switches captions to English when M_LAN is E. OK writes the trimmed codes and the dates back.
 */
using System;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace voucher
{
    public class frmDataFilter : FAForm
    {
        public FATextBox txtMa_dvcs;
        public FATextBox txtMa_kh;
        public FADateTime txtNgay_Ct1;
        public FADateTime txtNgay_Ct2;
        private FAGroupBox faGroupBox1;
        private FALabel faLabel24;
        private FALabel lblTen_dvcs;
        private FALabel faLabel3;
        private FALabel lblTen_kh;
        private FALabel faLabel2;
        private FAButton btnOk;

        public frmDataFilter()
        {
            InitializeComponent();
        }

        private void frmDataFilter_Load(object sender, EventArgs e)
        {
            txtMa_dvcs.Value = voucher.ma_dvcs_loc;
            txtMa_kh.Value = voucher.ma_ncc_loc;
            // Both dates start at today on every load; the stored range is not read back.
            txtNgay_Ct1.Value = DateTime.Today;
            txtNgay_Ct2.Value = DateTime.Today;
            if (Public.M_LAN == "E")
            {
                faLabel24.Value = "Branch";
                faLabel3.Value = "Supplier";
                faLabel2.Value = "Date from/to";
                btnOk.Text = "&OK";
            }
            // Limits the branch lookup to the codes from GetBranchRights, passed into an inlist
            // call.
            string lstrFilter = string.Format("inlist(ma_dvcs,'{0}')", SmRightsLib.VoucherRights.GetBranchRights());
            // These objects are not stored; each lives on through the Validated handler it
            // attaches. Branch is required, while supplier is optional and limited to cc_yn = 1.
            new LookUpLib(txtMa_dvcs, lblTen_dvcs, true, true, lstrFilter, "dmdvcs");
            new LookUpLib(txtMa_kh, lblTen_kh, false, true, "cc_yn = 1", "dmkh");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty date box, with EmptyAsNull set, becomes DateTime.MinValue through
            // Get_DateTime.
            voucher.ngay_ct_1_loc = Public.Get_DateTime(txtNgay_Ct1.Value);
            voucher.ngay_ct_2_loc = Public.Get_DateTime(txtNgay_Ct2.Value);
            voucher.ma_dvcs_loc = Public.Get_String(txtMa_dvcs.Value).Trim();
            voucher.ma_ncc_loc = Public.Get_String(txtMa_kh.Value).Trim();
            Close();
        }

        /// <summary>
        /// Sets the Vietnamese captions, which Load replaces for English. btnOk also carries
        /// DialogResult OK, so clicking it ends a modal show.
        /// </summary>
        private void InitializeComponent()
        {
            this.faGroupBox1 = new FA.Form.Control.FAGroupBox();
            this.txtMa_dvcs = new FA.Form.Control.FATextBox();
            this.faLabel24 = new FA.Form.Control.FALabel();
            this.lblTen_dvcs = new FA.Form.Control.FALabel();
            this.txtMa_kh = new FA.Form.Control.FATextBox();
            this.faLabel3 = new FA.Form.Control.FALabel();
            this.lblTen_kh = new FA.Form.Control.FALabel();
            this.txtNgay_Ct1 = new FA.Form.Control.FADateTime();
            this.txtNgay_Ct2 = new FA.Form.Control.FADateTime();
            this.faLabel2 = new FA.Form.Control.FALabel();
            this.btnOk = new FA.Form.Control.FAButton();
            this.faGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_kh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).BeginInit();
            this.SuspendLayout();
            // 
            // faGroupBox1
            // 
            this.faGroupBox1.Controls.Add(this.txtMa_dvcs);
            this.faGroupBox1.Controls.Add(this.faLabel24);
            this.faGroupBox1.Controls.Add(this.lblTen_dvcs);
            this.faGroupBox1.Controls.Add(this.txtMa_kh);
            this.faGroupBox1.Controls.Add(this.faLabel3);
            this.faGroupBox1.Controls.Add(this.lblTen_kh);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct1);
            this.faGroupBox1.Controls.Add(this.txtNgay_Ct2);
            this.faGroupBox1.Controls.Add(this.faLabel2);
            this.faGroupBox1.Location = new System.Drawing.Point(5, -1);
            this.faGroupBox1.Name = "faGroupBox1";
            this.faGroupBox1.Size = new System.Drawing.Size(377, 102);
            this.faGroupBox1.TabIndex = 0;
            this.faGroupBox1.TabStop = false;
            // 
            // txtMa_dvcs
            // 
            this.txtMa_dvcs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_dvcs.Location = new System.Drawing.Point(110, 18);
            this.txtMa_dvcs.Name = "txtMa_dvcs";
            this.txtMa_dvcs.Size = new System.Drawing.Size(85, 20);
            this.txtMa_dvcs.TabIndex = 0;
            // 
            // faLabel24
            // 
            this.faLabel24.AutoSize = true;
            this.faLabel24.Location = new System.Drawing.Point(9, 21);
            this.faLabel24.Name = "faLabel24";
            this.faLabel24.Size = new System.Drawing.Size(54, 13);
            this.faLabel24.Value = "Mã đvcs";
            // 
            // lblTen_dvcs
            // 
            this.lblTen_dvcs.AutoSize = true;
            this.lblTen_dvcs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_dvcs.Location = new System.Drawing.Point(207, 21);
            this.lblTen_dvcs.Name = "lblTen_dvcs";
            this.lblTen_dvcs.Size = new System.Drawing.Size(65, 13);
            this.lblTen_dvcs.Value = "";
            // 
            // txtMa_kh
            // 
            this.txtMa_kh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMa_kh.Location = new System.Drawing.Point(110, 44);
            this.txtMa_kh.Name = "txtMa_kh";
            this.txtMa_kh.Size = new System.Drawing.Size(85, 20);
            this.txtMa_kh.TabIndex = 1;
            // 
            // faLabel3
            // 
            this.faLabel3.AutoSize = true;
            this.faLabel3.Location = new System.Drawing.Point(9, 47);
            this.faLabel3.Name = "faLabel3";
            this.faLabel3.Size = new System.Drawing.Size(54, 13);
            this.faLabel3.Value = "Nhà cung cấp";
            // 
            // lblTen_kh
            // 
            this.lblTen_kh.AutoSize = true;
            this.lblTen_kh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTen_kh.Location = new System.Drawing.Point(207, 47);
            this.lblTen_kh.Name = "lblTen_kh";
            this.lblTen_kh.Size = new System.Drawing.Size(65, 13);
            this.lblTen_kh.Value = "";
            // 
            // txtNgay_Ct1
            // 
            this.txtNgay_Ct1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct1.EmptyAsNull = true;
            this.txtNgay_Ct1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct1.Location = new System.Drawing.Point(110, 70);
            this.txtNgay_Ct1.Name = "txtNgay_Ct1";
            this.txtNgay_Ct1.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct1.TabIndex = 2;
            this.txtNgay_Ct1.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // txtNgay_Ct2
            // 
            this.txtNgay_Ct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNgay_Ct2.EmptyAsNull = true;
            this.txtNgay_Ct2.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.txtNgay_Ct2.Location = new System.Drawing.Point(200, 70);
            this.txtNgay_Ct2.Name = "txtNgay_Ct2";
            this.txtNgay_Ct2.Size = new System.Drawing.Size(85, 20);
            this.txtNgay_Ct2.TabIndex = 3;
            this.txtNgay_Ct2.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // faLabel2
            // 
            this.faLabel2.AutoSize = true;
            this.faLabel2.Location = new System.Drawing.Point(9, 73);
            this.faLabel2.Name = "faLabel2";
            this.faLabel2.Size = new System.Drawing.Size(48, 13);
            this.faLabel2.Value = "Từ/đến ngày";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(13, 111);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Nhận";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmDataFilter
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(385, 147);
            this.Controls.Add(this.faGroupBox1);
            this.Controls.Add(this.btnOk);
            this.Name = "frmDataFilter";
            this.Load += new System.EventHandler(this.frmDataFilter_Load);
            this.faGroupBox1.ResumeLayout(false);
            this.faGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_dvcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMa_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTen_kh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNgay_Ct2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faLabel2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
