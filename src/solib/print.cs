/*
 * Print options dialog for title, copies, source-document count, report template and printer.
 * Preview, Print and Cancel close it with Yes, OK and Cancel. Captions start in Vietnamese and
 * switch to English on load unless the language code is V.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FA.Form.Control;
using FA.Global;

namespace solib
{
	public class print : FAForm
	{
		public FATextBox txtTitle;
		public FANumeric txtSo_Lien;
		public FANumeric txtSo_Ct_Goc;
		public ComboBox cboMau_Bao_Cao;
		public ComboBox cboPrinterList;
		private FALabel faLabel1;
		private FALabel faLabel2;
		private FALabel faLabel3;
		private FALabel faLabel4;
		private FALabel faLabel5;
		private FAButton btnPreview;
		private FAButton btnPrint;
		private FAButton btnCancel;

		public print()
		{
			InitializeComponent();
		}

		private void print_Load(object sender, EventArgs e)
		{
			// Preview and Print stay disabled when no report template was loaded into the combo.
			btnPreview.Enabled = btnPrint.Enabled = cboMau_Bao_Cao.Items.Count > 0;
			if (Public.M_LAN == "V") return;
			Text = "Print";
			faLabel1.Value = "Title";
			faLabel2.Value = "Copies";
			faLabel3.Value = "Original documents";
			faLabel4.Value = "Report";
			faLabel5.Value = "Printer";
			btnPreview.Text = "Pre&view";
			btnPrint.Text = "&Print";
			btnCancel.Text = "&Cancel";
		}

		private FALabel Label(string text, int y)
		{
			FALabel l = new FALabel();
			l.AutoSize = true;
			l.Location = new Point(12, y + 3);
			l.Value = text;
			Controls.Add(l);
			return l;
		}

		private FAButton Button(string text, DialogResult result, int x)
		{
			FAButton b = new FAButton();
			b.Location = new Point(x, 170);
			b.Size = new Size(100, 26);
			b.Text = text;
			b.DialogResult = result;
			// The labels are added first, so the three buttons get tab indexes 5, 6 and 7, after
			// the inputs' 0 to 4.
			b.TabIndex = Controls.Count;
			Controls.Add(b);
			return b;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.faLabel1 = Label("Tiêu đề", 12);
			this.faLabel2 = Label("Số liên", 44);
			this.faLabel3 = Label("Số chứng từ gốc", 76);
			this.faLabel4 = Label("Mẫu báo cáo", 108);
			this.faLabel5 = Label("Máy in", 140);
			this.txtTitle = new FATextBox();
			this.txtTitle.Location = new Point(140, 12);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new Size(300, 20);
			this.txtTitle.TabIndex = 0;
			this.txtSo_Lien = new FANumeric();
			this.txtSo_Lien.Location = new Point(140, 44);
			this.txtSo_Lien.Name = "txtSo_Lien";
			this.txtSo_Lien.Size = new Size(60, 20);
			this.txtSo_Lien.TabIndex = 1;
			this.txtSo_Ct_Goc = new FANumeric();
			this.txtSo_Ct_Goc.Location = new Point(140, 76);
			this.txtSo_Ct_Goc.Name = "txtSo_Ct_Goc";
			this.txtSo_Ct_Goc.Size = new Size(60, 20);
			this.txtSo_Ct_Goc.TabIndex = 2;
			this.cboMau_Bao_Cao = new ComboBox();
			this.cboMau_Bao_Cao.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboMau_Bao_Cao.Location = new Point(140, 108);
			this.cboMau_Bao_Cao.Name = "cboMau_Bao_Cao";
			this.cboMau_Bao_Cao.Size = new Size(300, 21);
			this.cboMau_Bao_Cao.TabIndex = 3;
			this.cboPrinterList = new ComboBox();
			this.cboPrinterList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboPrinterList.Location = new Point(140, 140);
			this.cboPrinterList.Name = "cboPrinterList";
			this.cboPrinterList.Size = new Size(300, 21);
			this.cboPrinterList.TabIndex = 4;
			this.btnPreview = Button("&Xem", DialogResult.Yes, 12);
			this.btnPreview.Name = "btnPreview";
			this.btnPrint = Button("&In", DialogResult.OK, 176);
			this.btnPrint.Name = "btnPrint";
			this.btnCancel = Button("&Quay ra", DialogResult.Cancel, 340);
			this.btnCancel.Name = "btnCancel";
			this.Controls.AddRange(new Control[] { txtTitle, txtSo_Lien, txtSo_Ct_Goc, cboMau_Bao_Cao, cboPrinterList });
			this.AcceptButton = this.btnPrint;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(452, 208);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "print";
			this.Text = "In chứng từ";
			this.Load += new EventHandler(this.print_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
