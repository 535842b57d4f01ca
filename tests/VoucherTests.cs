using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using Xunit;
using V = voucherlib.voucherlib;

namespace tests
{
    public class VoucherTests
    {
        public VoucherTests()
        {
            // The counter starts at 000003, so a new voucher must be numbered 000004.
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05") + Data.Voucher("QC1B", "000002", "2026-01-06")
                + Data.Voucher("QC1C", "000003", "2026-01-07") + "UPDATE dmct SET so_ct = '000003', m_sl_ct0 = 2;");
        }

        internal static void Leave(System.Windows.Forms.Control control)
        {
            // OnValidated is protected, so it is invoked by reflection to raise Validated as if
            // focus had left the control.
            typeof(System.Windows.Forms.Control).GetMethod("OnValidated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Edit(FAGrid grid, int row, string column, object value)
        {
            grid.EditCell(row, Data.Col(grid, column), value);
        }

        [Fact]
        public void Start_opens_the_newest_vouchers_or_the_one_asked_for_and_browses()
        {
            Harness.Exec("UPDATE phqc SET ma_gd = 2 WHERE stt_rec = 'QC1B'");
            using (Harness app = new Harness())
            {
                app.Ui(() =>
                {
                    Assert.Equal(2, V.ListDataViews[0].Count);
                    // The newest voucher, dated 7 January, is current on start.
                    Assert.Equal("QC1C", V.curVoucherID);
                    Assert.Equal(2, V.ListDataViews[1].Count);
                    Assert.Equal(1, V.ListDataViews[2].Count);
                });
                app.Command(12);
                app.Ui(() => Assert.Equal("QC1B", V.curVoucherID));
                app.Command(10);
                app.Ui(() => Assert.Equal(new[] { "QC1C", "True", "False" }, new[] { V.curVoucherID,
                    V.ListGridDetails[0].Cols["so_luong_nhap1"].Visible.ToString(), V.ListGridDetails[0].Cols["pass"].Visible.ToString() }));
                // Row 2 of the picker grid is expected to be QC1B.
                app.Answer(f => { ((FAGrid)f.Controls[0]).Select(2, 1); f.DialogResult = DialogResult.OK; });
                app.Command(8);
                app.Ui(() => Assert.Equal("QC1B", V.curVoucherID));
                app.Command(14);
            }
            // Passing a voucher id opens only that voucher.
            using (Harness app = new Harness("QC1", "QC1A"))
            {
                app.Ui(() => Assert.Equal(new[] { "QC1A" }, new[] { V.ListDataViews[0].Count == 1 ? V.curVoucherID : "" }));
            }
        }

        [Fact]
        public void New_voucher_takes_defaults_lookups_typed_lines_and_saves()
        {
            using (Harness app = new Harness())
            {
                app.Command(0);
                app.Ui(() =>
                {
                    Assert.Equal('A', V.M_MODE);
                    Assert.Equal("000004", V.drvPh["so_ct"]);
                    Assert.Equal(DateTime.Today, V.drvPh["ngay_ct"]);
                    Assert.Equal("VND", V.drvPh["ma_nt"]);
                    Assert.Equal("CTY", V.drvPh["ma_dvcs"]);
                });
                app.Answer(DialogResult.OK);
                app.Ui(() =>
                {
                    // The lowercase text is a name fragment. Leaving the field must resolve it to
                    // NCC1 and fill ten_kh.
                    app.Form.txtMa_Kh.Value = "an phú";
                    Leave(app.Form.txtMa_Kh);
                    app.Form.txtma_bp.Value = "QC";
                    Leave(app.Form.txtma_bp);
                    FAGrid grid = V.ListGridDetails[0];
                    V.NewDetailRow(grid);
                    Edit(grid, 1, "ma_vt", "VT1");
                    Edit(grid, 1, "dvt", "CAY");
                    Edit(grid, 1, "ma_kho", "K1");
                    Edit(grid, 1, "so_luong_nhap", 4m);
                    Edit(grid, 1, "so_luong_qc1", 4m);
                    Edit(grid, 1, "so_luong", 3m);
                    Edit(grid, 1, "ket_qua_qc", "3");
                    Edit(grid, 1, "ma_nv", "NV1");
                });
                Assert.Empty(app.Unexpected);
                app.Command(4);
                app.Ui(() => Assert.Equal('U', V.M_MODE));
            }
            DataTable ph = Harness.Table("SELECT * FROM phqc WHERE so_ct = '000004'");
            Assert.Equal("NCC1", ph.Rows[0]["ma_kh"]);
            Assert.Equal("Công ty Dệt An Phú", ph.Rows[0]["ten_kh"]);
            Assert.Equal("QC", ph.Rows[0]["ma_bp"]);
            Assert.Equal(4m, ph.Rows[0]["t_so_luong"]);
            DataTable ct = Harness.Table("SELECT * FROM ctqc WHERE stt_rec = '" + ph.Rows[0]["stt_rec"] + "'");
            // Worked line: checked 4, passed 3, so damaged is 4 − 3 = 1. Result "3" imports the 3
            // passed and returns the 1 damaged. he_so 50 comes from the VT1/CAY lookup.
            Assert.Equal(new object[] { "VT1", "CAY", 50m, "K1", 4m, 3m, 1m, "3", 3m, 1m, "NV1" }, new[] { ct.Rows[0]["ma_vt"], ct.Rows[0]["dvt"],
                ct.Rows[0]["he_so"], ct.Rows[0]["ma_kho"], ct.Rows[0]["so_luong_qc"], ct.Rows[0]["so_luong"], ct.Rows[0]["so_luong_hong"],
                ct.Rows[0]["ket_qua_qc"], ct.Rows[0]["sl_nhap"], ct.Rows[0]["sl_tra"], ct.Rows[0]["ma_nv"] });
            Assert.Equal("000004", Harness.Scalar("SELECT so_ct FROM dmct WHERE ma_ct = 'QC1'"));
        }

        [Fact]
        public void Line_rules_follow_the_quantities_results_and_the_receipt_cap()
        {
            Harness.Exec(@"INSERT INTO ph77 (stt_rec, so_ct, status) VALUES ('PR1', 'NM01', '1');
INSERT INTO ct77 (stt_rec, ln, ma_vt, so_luong) VALUES ('PR1', 1, 'VT1', 12);
UPDATE ctqc SET stt_rec_pr1 = 'PR1', ln_pr1 = 1, so_luong_qc = 5 WHERE stt_rec = 'QC1B' AND ln = 1;
UPDATE ctqc SET stt_rec_pr1 = 'PR1', ln_pr1 = 1, so_dh = 'DH01', he_so = 2 WHERE stt_rec = 'QC1C' AND ln = 1;");
            using (Harness app = new Harness())
            {
                app.Command(2);
                app.Answer(f => f.DialogResult = DialogResult.OK);
                app.Ui(() =>
                {
                    FAGrid grid = V.ListGridDetails[0];
                    DataRowView line = (DataRowView)grid.Rows[1].DataSource;
                    Edit(grid, 1, "ma_vt", "VT2");
                    // The item of a line linked to a receipt cannot change.
                    Assert.Equal("VT1", line["ma_vt"]);
                    Edit(grid, 1, "so_luong_qc", 8m);
                    // 5 + 8 = 13 exceeds the 12 received, so 8 is rejected and reset to 0. Message
                    // 508 is expected.
                    Assert.Equal(0m, line["so_luong_qc"]);
                    Edit(grid, 1, "so_luong_qc", 7m);
                    // 7 passes the cap because 5 + 7 = 12. so_luong_qc2 = 7 × he_so 2 = 14.
                    Assert.Equal(14m, line["so_luong_qc2"]);
                    Edit(grid, 1, "so_luong_qc1", 12m);
                    Assert.Equal(3m, line["so_luong_hong"]);
                    // 3 damaged out of 12 gives 3 / 12 = 25 percent.
                    Assert.Equal(25m, line["ty_le_hong"]);
                    Edit(grid, 1, "so_luong_hong", 2m);
                    // 12 − 2 damaged = 10 passed.
                    Assert.Equal(10m, line["so_luong"]);
                    // Each entry is result, expected sl_nhap, expected sl_tra. Result 3 imports
                    // the 10 passed and returns the 2 damaged.
                    foreach (string[] rule in new[] { new[] { "0", "0", "12" }, new[] { "1", "12", "0" }, new[] { "2", "0", "0" }, new[] { "3", "10", "2" }, new[] { "4", "12", "0" } })
                    {
                        Edit(grid, 1, "ket_qua_qc", rule[0]);
                        Assert.Equal(new[] { decimal.Parse(rule[1]), decimal.Parse(rule[2]) }, new[] { (decimal)line["sl_nhap"], (decimal)line["sl_tra"] });
                    }
                    Assert.Equal(17m, app.Form.GetType().GetField("txtT_So_Luong", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Form) is FANumericSoLuong t ? t.Value : null);
                    FAGrid lots = V.ListGridDetails[1];
                    Edit(lots, 1, "sl_ok", 4m);
                    Edit(lots, 1, "so_luong", 6m);
                    // 6 − 4 good = 2 not good. Result "3" then imports the 4 good.
                    Assert.Equal(2m, ((DataRowView)lots.Rows[1].DataSource)["sl_ng"]);
                    Edit(lots, 1, "ket_qua_qc", "3");
                    Assert.Equal(4m, ((DataRowView)lots.Rows[1].DataSource)["sl_nhap"]);
                });
                Assert.Contains(app.Seen, s => s.Contains(FA.Global.Message.Str("508")));
            }
        }

        [Fact]
        public void Edit_and_delete_are_refused_while_a_later_document_uses_the_voucher()
        {
            // QC1C is referenced by an issue line (ct85). QC1A reaches invoice HD1 through receipt
            // PR9.
            Harness.Exec(@"INSERT INTO ph85 (stt_rec, status) VALUES ('PXB1', '1'); INSERT INTO ct85 (stt_rec, ln, stt_rec_qc1) VALUES ('PXB1', 1, 'QC1C');
INSERT INTO ph71 (stt_rec, status) VALUES ('HD1', '1'); INSERT INTO ct71 (stt_rec, ln, stt_rec_pr1) VALUES ('HD1', 1, 'PR9');
UPDATE ctqc SET stt_rec_pr1 = 'PR9' WHERE stt_rec = 'QC1A';");
            using (Harness app = new Harness())
            {
                // One OK each for the edit and delete refusals that show the "Đã có phiếu xuất"
                // message.
                app.Answer(DialogResult.OK).Answer(DialogResult.OK);
                app.Command(2);
                app.Command(3);
                app.Ui(() => Assert.Equal('U', V.M_MODE));
                Assert.Equal(2, app.Seen.FindAll(s => s.StartsWith("Đã có phiếu xuất")).Count);
                // The later document is removed, but a lock date of 7 January covers QC1C, so edit
                // is still refused with message 072.
                Harness.Exec("DELETE FROM ct85; UPDATE options SET val = '2026-01-07' WHERE name = 'M_PO_KS';");
                app.Answer(DialogResult.OK);
                app.Command(2);
                app.Ui(() => Assert.Equal('U', V.M_MODE));
                Assert.Contains(app.Seen, s => s.Contains(FA.Global.Message.Str("072")));
                Harness.Exec("UPDATE options SET val = '' WHERE name = 'M_PO_KS';");
                app.Command(2);
                app.Ui(() => { Assert.Equal('E', V.M_MODE); app.Form.txtMa_Kh.Value = "NV1"; });
                app.Command(5);
                // Cancel (command 5) discards the typed customer and restores NCC1.
                app.Ui(() => Assert.Equal("NCC1", V.drvPh["ma_kh"]));
                app.Answer(DialogResult.No);
                app.Command(3);
                // Answering No to the delete prompt must leave the voucher in place.
                Assert.Equal(1L, Harness.Scalar("SELECT count(*) FROM phqc WHERE stt_rec = 'QC1C'"));
                app.Answer(DialogResult.Yes);
                app.Command(3);
                // After deletion, the previous voucher becomes current.
                app.Ui(() => Assert.Equal("QC1B", V.curVoucherID));
            }
            Assert.Equal(0L, Harness.Scalar("SELECT count(*) FROM phqc WHERE stt_rec = 'QC1C'"));
            Assert.Equal(0L, Harness.Scalar("SELECT count(*) FROM ctqc WHERE stt_rec = 'QC1C'"));
            using (Harness app = new Harness("QC1", "QC1A"))
            {
                app.Answer(DialogResult.OK);
                app.Command(2);
                app.Ui(() => Assert.Equal('U', V.M_MODE));
            }
        }

        [Fact]
        public void Save_is_refused_for_an_empty_item_or_a_receipt_overtaken()
        {
            // QC1B and QC1C each check 10 against the same 12 received, so together they exceed
            // the receipt.
            Harness.Exec(@"INSERT INTO ph77 (stt_rec, so_ct, status) VALUES ('PR1', 'NM01', '1');
INSERT INTO ct77 (stt_rec, ln, ma_vt, so_luong) VALUES ('PR1', 1, 'VT1', 12);
UPDATE ctqc SET stt_rec_pr1 = 'PR1', ln_pr1 = 1, so_luong_qc = 10 WHERE stt_rec IN ('QC1B', 'QC1C') AND ln = 1;");
            using (Harness app = new Harness())
            {
                app.Command(2);
                // A blank line is saved first, and the save must be refused for the empty ma_vt.
                app.Ui(() => V.NewDetailRow(V.ListGridDetails[0]));
                app.Answer(DialogResult.OK);
                app.Command(4);
                app.Ui(() => { Assert.Equal('E', V.M_MODE); V.ListGridDetails[0].EditCell(3, Data.Col(V.ListGridDetails[0], "ma_vt"), "VT2"); });
                app.Answer(DialogResult.OK);
                app.Command(4);
                app.Ui(() => Assert.Equal('E', V.M_MODE));
                Assert.Contains(app.Seen, s => s.Contains("ma_vt"));
                app.Ui(() => ((DataRowView)V.ListGridDetails[0].Rows[3].DataSource)["ma_kho"] = new string('K', 40));
                app.Command(4);
                // Across the three save attempts, the M_SURE_POST prompt must appear exactly once.
                Assert.Single(app.Seen, s => s == FA.Global.Options.Str("M_SURE_POST"));
            }
        }
    }
}
