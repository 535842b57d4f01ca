/*
 * Tests printing the saved voucher with command 6 and its print dialog. The seed sets two copies
 * in dmct, and each test removes the prints folder that printing writes to. Dialog checks the
 * defaults, changes the title and copy count, and closes with OK to print or Yes to preview.
 */
using System;
using System.IO;
using System.Windows.Forms;
using solib;
using Xunit;

namespace tests
{
    public class PrintTests
    {
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "prints");

        public PrintTests()
        {
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05") + "UPDATE dmct SET so_lien = 2;");
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Returns an answer for the print dialog; its assertions run on the UI thread inside that
        /// answer.
        /// </summary>
        private static Action<Form> Dialog(int copies, DialogResult result)
        {
            return f =>
            {
                print p = (print)f;
                Assert.Equal("PHIẾU KIỂM TRA CHẤT LƯỢNG", p.txtTitle.Value);
                Assert.Equal(2, FA.Global.Public.Get_Int(p.txtSo_Lien.Value));
                Assert.Equal("Phiếu kiểm tra chất lượng", p.cboMau_Bao_Cao.Text);
                p.txtTitle.Value = "PHIẾU KCS";
                p.txtSo_Lien.Value = copies;
                f.DialogResult = result;
            };
        }

        [Fact]
        public void Print_writes_every_copy_and_zero_copies_print_nothing()
        {
            using (Harness app = new Harness())
            {
                app.Answer(Dialog(2, DialogResult.OK));
                app.Command(6);
                // One text file per copy, named after the report and the voucher's stt_rec.
                string[] files = Directory.GetFiles(Folder, "poctqc1_QC1A_*.txt");
                Assert.Equal(2, files.Length);
                string text = File.ReadAllText(files[0]);
                Assert.Equal(text, File.ReadAllText(files[1]));
                // The 2026-01-05 voucher date is printed as 05/01/2026, and both detail tables
                // appear with their rows.
                foreach (string s in new[] { "PHIẾU KCS", "so_ct: 000001", "ngay_ct: 05/01/2026", "ma_kh: NCC1", "@_company: Văn phòng công ty", "== ctqc ==", "VT1", "== ctloqc1 ==", "LO1" })
                    Assert.Contains(s, text);
                Directory.Delete(Folder, true);
                // Zero copies print nothing whether the dialog is closed with OK or with Yes.
                app.Answer(Dialog(0, DialogResult.OK)).Answer(Dialog(0, DialogResult.Yes));
                app.Command(6);
                app.Command(6);
                Assert.False(Directory.Exists(Folder));
                Assert.Empty(app.Unexpected);
            }
        }

        [Fact]
        public void Preview_shows_the_report_in_a_window()
        {
            using (Harness app = new Harness())
            {
                string shown = null;
                // Preview opens a second modal window; its first control holds the report text,
                // read before closing it.
                app.Answer(Dialog(1, DialogResult.Yes)).Answer(f => { shown = f.Controls[0].Text; f.Close(); });
                app.Command(6);
                Assert.Contains("PHIẾU KCS", shown);
                Assert.Contains("LO1", shown);
                Assert.False(Directory.Exists(Folder));
            }
        }
    }
}
