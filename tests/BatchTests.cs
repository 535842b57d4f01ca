/*
 * UI tests of the lot detail dialog of a quality-check voucher, run through Harness against a
 * database reset to the catalogs plus voucher QC1A. Each test queues a handler for the dialog with
 * app.Answer before LotDetails opens it. It then checks the voucher dataset inside app.Ui.
 */
using System.Data;
using System.Windows.Forms;
using FA.Form.Control;
using MgBatch;
using Xunit;
using V = voucherlib.voucherlib;

namespace tests
{
    public class BatchTests
    {
        private static void Edit(FAGrid grid, int row, string column, object value)
        {
            // Resolves the column name to an index with Data.Col.
            grid.EditCell(row, Data.Col(grid, column), value);
        }

        private static void LotDetails(Harness app)
        {
            // Runs command 2, then clicks the first context-menu item of the first detail grid,
            // which the answers below receive as frmDetail.
            app.Command(2);
            app.Ui(() => V.ListGridDetails[0].ContextMenu.MenuItems[0].PerformClick());
        }

        [Fact]
        public void Lots_entered_in_the_detail_form_replace_the_voucher_lots_and_roll_up()
        {
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05"));
            using (Harness app = new Harness())
            {
                app.Answer(f =>
                {
                    frmDetail d = (frmDetail)f;
                    // Grid rows count from 1 here. Row 1 is the single existing lot in
                    // frmDetail.dv, and row 2 is the one added by AddNew.
                    Assert.Single(frmDetail.dv);
                    Edit(d.grdBatch, 1, "sl_ok", 4);
                    Edit(d.grdBatch, 1, "sl_ng", 1);
                    Edit(d.grdBatch, 1, "ket_qua_qc", "3");
                    frmDetail.dvCt.AddNew().EndEdit();
                    Edit(d.grdBatch, 2, "ma_lo", "LO2");
                    Edit(d.grdBatch, 2, "so_luong", 3);
                    Edit(d.grdBatch, 2, "sl_ok", 3);
                    Edit(d.grdBatch, 2, "ket_qua_qc", "1");
                    ((Button)d.Controls.Find("btnOk", true)[0]).PerformClick();
                });
                LotDetails(app);
                app.Ui(() =>
                {
                    // The dialog's lots must replace the voucher's: LO1 with ok 4, bad 1, result
                    // 3, and LO2 with 3, 0, 1.
                    Assert.Equal(2, V.ListDataViews[2].Count);
                    DataRow[] lots = V.dsVoucher.Tables["ctloqc1"].Select("stt_rec = 'QC1A'", "ma_lo");
                    Assert.Equal("LO1:4:1:3 LO2:3:0:1", string.Join(" ", System.Array.ConvertAll(lots, r => r["ma_lo"] + ":" + (decimal)r["sl_ok"] + ":" + (decimal)r["sl_ng"] + ":" + r["ket_qua_qc"])));
                    DataRowView line = V.ListDataViews[1][1];
                    // After the roll-up, the line's quantity, damaged quantity and result must
                    // read 4, 1 and 3.
                    Assert.Equal("4 1 3", (decimal)line["so_luong"] + " " + (decimal)line["so_luong_hong"] + " " + line["ket_qua_qc"]);
                });
            }
        }

        [Fact]
        public void Cancel_leaves_the_lots_and_no_lot_tracked_line_opens_nothing()
        {
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05"));
            using (Harness app = new Harness())
            {
                app.Answer(f =>
                {
                    Edit(((frmDetail)f).grdBatch, 1, "sl_ok", 2);
                    f.DialogResult = DialogResult.Cancel;
                });
                LotDetails(app);
                // The cancelled edit to 2 must not reach the dataset, so LO1 keeps its seeded ok
                // quantity of 5.
                app.Ui(() => Assert.Equal("LO1:5", string.Join(" ", System.Array.ConvertAll(V.dsVoucher.Tables["ctloqc1"].Select("stt_rec = 'QC1A'"), r => r["ma_lo"] + ":" + (int)(decimal)r["sl_ok"]))));
                // With no item lot-tracked, the same click must open nothing. The only queued
                // answer is already used, and app.Unexpected must stay empty.
                Harness.Exec("UPDATE dmvt SET lo_yn = 0");
                app.Ui(() => V.ListGridDetails[0].ContextMenu.MenuItems[0].PerformClick());
                Assert.Empty(app.Unexpected);
            }
        }
    }
}
