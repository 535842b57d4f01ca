/*
 * Tests imports that select source documents in the frmList lookup form instead of a modal pick
 * list: outsourcing issues (ph84/ct84) through RetrieveItemsFromPXA and purchase receipts with
 * lots (ph77/ct77, ctlo) through RetrieveItemsFromPO1. NewVoucher opens a type-2 voucher and
 * queues the answer that fills and confirms the filter dialog. The lookup form is driven directly
 * inside Ui steps, ticking headers through the grid events and confirming from its menu. The
 * seeded ct84 lines carry VT2 in ma_vt and the expected item in ma_vv, and the tests expect the
 * imported line to show the ma_vv item.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using Xunit;
using V = voucherlib.voucherlib;

namespace tests
{
    public class ListImportTests
    {
        public ListImportTests()
        {
            Harness.Reset(Data.Catalogs + string.Format(@"
INSERT INTO ph84 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, status) VALUES ('XA1', 'XA01', '{0}', 'CTY', 'NCC1', '1'), ('XA2', 'XA02', '{0}', 'CTY', 'NCC1', '1');
INSERT INTO ct84 (stt_rec, ln, ma_vt, ma_vv, ma_kho, dvt, so_luong) VALUES ('XA1', 1, 'VT2', 'VT1', 'K1', 'CAY', 7), ('XA1', 2, 'VT2', 'VT2', 'K1', 'CUON', 2), ('XA2', 1, 'VT2', 'VT1', 'K1', 'M', 4);
INSERT INTO ph77 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, status) VALUES ('NM1', 'NM01', '{0}', 'CTY', 'NCC1', '1');
INSERT INTO ct77 (stt_rec, ln, ma_vt, dvt, ma_kho, stt_rec_dh, so_dh, ln_dh, so_luong, so_luong1) VALUES ('NM1', 1, 'VT2', 'CUON', 'K1', 'DH1', 'DH01', 3, 9, 9);
INSERT INTO ctlo (stt_rec, ln_item, ln, ma_kho, ma_vt, ma_lo, dvt, so_luong) VALUES ('NM1', 1, 1, 'K1', 'VT2', 'LO1', 'CUON', 9);", DateTime.Today.ToString("yyyy-MM-dd")));
        }

        private static Harness NewVoucher(Action<Form> filter = null)
        {
            Harness app = new Harness();
            app.Command(0);
            app.Ui(() => V.drvPh["ma_gd"] = 2);
            // The optional callback edits the filter dialog first; btnOk is searched for in nested
            // containers too.
            app.Answer(f => { if (filter != null) filter(f); ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick(); });
            return app;
        }

        // A tick on the header list's check box, the way the grid raises it: the value first, then the key or click event.
        private static void Tick(int row, bool key)
        {
            FAGrid g = frmList.FormList.grdLookUp;
            g.EditCell(row, Data.Col(g, "tag"), 1);
            // OnKeyUp and OnMouseClick are protected, so they are invoked through reflection; key
            // true sends Space and false sends one left click.
            MethodInfo raise = typeof(System.Windows.Forms.Control).GetMethod(key ? "OnKeyUp" : "OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(g, new object[] { key ? (object)new KeyEventArgs(Keys.Space) : new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        private static string Lines(int table, string columns)
        {
            return string.Join(" ", V.ListDataViews[table].Cast<DataRowView>().Select(r => string.Join(":", columns.Split(',').Select(c => r[c] is decimal ? ((decimal)r[c]).ToString("0.####") : Convert.ToString(r[c])))));
        }

        [Fact]
        public void Lines_come_from_an_outsourcing_issue()
        {
            using (Harness app = NewVoucher())
            {
                app.Ui(() => app.Form.RetrieveItemsFromPXA());
                app.Ui(() =>
                {
                    Assert.Equal("QCTran", FA.Global.Public.SysID);
                    // Both seeded outsourcing issues pass the filter.
                    Assert.Equal("XA01 XA02", string.Join(" ", frmList.dv.Cast<DataRowView>().Select(r => r["so_ct"])));
                    Tick(1, true);
                    // The first item of the first menu confirms the selection and closes the list.
                    frmList.FormList.Menu.MenuItems[0].MenuItems[0].PerformClick();
                });
                app.Ui(() =>
                {
                    Assert.False(frmList.FormList.Visible);
                    Assert.Equal("XA1:1:VT1:Vải cotton:50:7 XA1:2:VT2:Chỉ may:1:2", Lines(1, "stt_rec_pxa,ln_pxa,ma_vt,ten_vt,he_so,so_luong_qc"));
                    Assert.Equal("NCC1", V.drvPh["ma_kh"]);
                });
                Assert.Empty(app.Unexpected);
                // A cancelled filter ends the import, and SysID is still QCTran afterwards.
                app.Answer(DialogResult.Cancel);
                app.Ui(() => app.Form.RetrieveItemsFromPXA());
                app.Ui(() => Assert.Equal("QCTran", FA.Global.Public.SysID));
            }
        }

        [Fact]
        public void Lines_and_lots_come_from_a_purchase_receipt()
        {
            string unknown = null;
            using (Harness app = NewVoucher(f =>
            {
                // Enters a known customer, then unknown NCC9 whose name label should be empty,
                // then NCC1 again, so the filter runs with a valid customer.
                FATextBox kh = (FATextBox)f.Controls.Find("txtMa_kh", true)[0];
                kh.Value = "NCC1";
                VoucherTests.Leave(kh);
                kh.Value = "NCC9";
                VoucherTests.Leave(kh);
                unknown = Convert.ToString(((FALabel)f.Controls.Find("lblTen_kh", true)[0]).Value);
                kh.Value = "NCC1";
                VoucherTests.Leave(kh);
            }))
            {
                // Queued after the filter answer, so it cancels the next modal dialog the import
                // opens.
                app.Answer(DialogResult.Cancel);
                app.Ui(() => app.Form.RetrieveItemsFromPO1());
                Assert.Equal("", unknown);
                app.Ui(() =>
                {
                    Assert.Equal(1, frmList.dv.Count);
                    Tick(1, false);
                    frmList.FormList.Menu.MenuItems[0].MenuItems[0].PerformClick();
                });
                app.Ui(() =>
                {
                    Assert.Equal("NM1:1:NM01:DH1:3:VT2:9:1", Lines(1, "stt_rec_pr1,ln_pr1,so_ct_pr1,stt_rec_dh,ln_dh,ma_vt,so_luong_qc,ket_qua_qc"));
                    Assert.Equal("VT2:LO1:9", Lines(2, "ma_vt,ma_lo,so_luong"));
                });
                Assert.Empty(app.Unexpected);
            }
        }

        [Fact]
        public void Ticking_a_header_ticks_its_lines_only()
        {
            using (Harness app = NewVoucher())
            {
                app.Ui(() => app.Form.RetrieveItemsFromPXA());
                app.Ui(() =>
                {
                    // Row 2 is XA2; ticking it must tag only XA2's line in dtImp1 and leave both
                    // XA1 lines at 0.
                    frmList.FormList.grdLookUp.Select(2, 2);
                    Tick(2, true);
                    DataTable lines = voucher.voucher.dtImp1;
                    Assert.Equal("XA1:0 XA1:0 XA2:1", string.Join(" ", lines.Rows.Cast<DataRow>().Select(r => r["stt_rec"] + ":" + r["tag"])));
                    // Closing the list without the menu confirmation imports nothing.
                    frmList.FormList.Close();
                });
                app.Ui(() => Assert.Equal(0, V.ListDataViews[1].Count));
            }
        }
    }
}
