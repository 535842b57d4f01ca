/*
 * Tests importing lines into a new QC voucher from three kinds of source documents: purchase
 * orders (ph94/ct94) through RetrieveItemsFromSO1, receipts (ph74/ct74 with lots in ctlo) through
 * RetrieveItemsFromPND, and issue slips (ph88/ct88) through RetrieveItemsFromPXE. Each test
 * reseeds the database, opens a new voucher with the transaction type (ma_gd) the import needs,
 * queues answers for the filter and pick dialogs, and then reads the voucher's data views. The
 * last test checks the type each import requires and that a cancelled pick leaves the lines
 * unchanged.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FA.Form.Control;
using Processlib;
using Xunit;
using V = voucherlib.voucherlib;

namespace tests
{
    public class ImportTests
    {
        /// <summary>
        /// Seed dates use yyyy-MM-dd, a form PostgreSQL reads as a date literal.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        public ImportTests()
        {
            Harness.Reset(Data.Catalogs + string.Format(@"
INSERT INTO ph94 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, dien_giai, qc_yn, status) VALUES
  ('DH1', 'DH01', '{0}', 'CTY', 'NCC1', 'Đơn 1', 1, '2'), ('DH2', 'DH02', '{0}', 'CTY', 'NCC1', 'Đơn 2', 1, '3'), ('DH3', 'DH03', '{0}', 'CTY', 'NCC1', '', 0, '2');
INSERT INTO ct94 (stt_rec, ln, ma_vt, dvt, ma_kho, so_luong, sl_duyet) VALUES
  ('DH1', 1, 'VT1', 'CAY', 'K1', 12, 10), ('DH1', 2, 'VT2', 'CUON', 'K1', 6, 6), ('DH2', 1, 'VT1', 'M', 'K1', 3, 3), ('DH3', 1, 'VT1', 'M', 'K1', 9, 9);
INSERT INTO ph74 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_gd, status) VALUES ('PN1', 'PN01', '{0}', 'CTY', 'NCC1', 6, '1');
INSERT INTO ct74 (stt_rec, ln, ma_kh, ma_vt, dvt, ma_kho, po_khsx, so_luong) VALUES ('PN1', 1, 'NCC1', 'VT2', 'CUON', 'K1', 'KH9', 8);
INSERT INTO ctlo (stt_rec, ln_item, ln, ma_kho, ma_vt, ma_lo, dvt, so_luong) VALUES ('PN1', 1, 1, 'K1', 'VT2', 'LO1', 'CUON', 5), ('PN1', 1, 2, 'K1', 'VT2', 'LO2', 'CUON', 3);
INSERT INTO ph88 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, ma_gd, ha_kho_yn, status) VALUES ('PX1', 'PX01', '{0}', 'CTY', 'NCC1', 1, 1, '1');
INSERT INTO ct88 (stt_rec, ln, ma_kh, ma_vt, dvt, ma_kho, so_luong) VALUES ('PX1', 1, 'NCC1', 'VT1', 'M', 'K1', 10);", Today));
            // ProcessData.FormFilter is static, so it is set again before each test.
            ProcessData.FormFilter = false;
        }

        private static Harness NewVoucher(int maGd)
        {
            Harness app = new Harness();
            app.Command(0);
            // The header row's ma_gd decides which import a voucher accepts; the refusal messages
            // in the last test name types 2 and 3.
            app.Ui(() => V.drvPh["ma_gd"] = maGd);
            return app;
        }

        // Ticks every document in the pick list (its lines follow) and presses OK.
        private static Action<Form> Pick(params int[] rows)
        {
            return f =>
            {
                FAGrid ph = (FAGrid)f.Controls["grdPh"];
                // Rows are the pick grid's row indexes; writing 1 in the tag column ticks that
                // document.
                foreach (int r in rows) ph.EditCell(r, Data.Col(ph, "tag"), 1);
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        private static string Lines(string columns, int table = 1)
        {
            // Joins the chosen columns of each row with ":" and the rows with a space; decimals
            // use "0.####", so 10.0000 prints as "10" and 0.5 as "0.5". View 1 holds the item
            // lines and view 2 the lots.
            return string.Join(" ", V.ListDataViews[table].Cast<DataRowView>().Select(r => string.Join(":", columns.Split(',').Select(c => r[c] is decimal ? ((decimal)r[c]).ToString("0.####") : Convert.ToString(r[c])))));
        }

        [Fact]
        public void Lines_come_from_two_purchase_orders()
        {
            using (Harness app = NewVoucher(1))
            {
                app.Answer(Pick(1, 2));
                app.Ui(() => app.Form.RetrieveItemsFromSO1());
                app.Ui(() =>
                {
                    Assert.Equal("DH1:1:VT1:Vải cotton:50:10 DH1:2:VT2:Chỉ may:1:6 DH2:1:VT1:Vải cotton:1:3", Lines("stt_rec_dh,ln_dh,ma_vt,ten_vt,he_so,so_luong_nhap"));
                    // The header takes the supplier of the picked orders and the description of
                    // DH2, the last one picked.
                    Assert.Equal("NCC1 Công ty Dệt An Phú Đơn 2", V.drvPh["ma_kh"] + " " + V.drvPh["ten_kh"] + " " + V.drvPh["dien_giai"]);
                });
                Assert.Empty(app.Unexpected);
            }
        }

        [Fact]
        public void Lines_and_lots_come_from_a_receipt()
        {
            using (Harness app = NewVoucher(2))
            {
                // Two dialogs in order: the filter, accepted as it is, then the receipt pick list
                // with row 1 ticked.
                app.Answer(f => ((Button)f.AcceptButton).PerformClick()).Answer(Pick(1));
                app.Ui(() => app.Form.RetrieveItemsFromPND());
                app.Ui(() =>
                {
                    // Both so_luong_qc and so_luong take the receipt's 8, and the lots split it 5
                    // + 3 as seeded in ctlo.
                    Assert.Equal("PN1:1:PN01:VT2:KH9:8:8", Lines("stt_rec_pnd,ln_pnd,so_ct_pnd,ma_vt,po_khsx,so_luong_qc,so_luong"));
                    Assert.Equal("LO1:5 LO2:3", Lines("ma_lo,so_luong", 2));
                });
                // After the login dialog come the filter dialog's caption and then the pick list's
                // caption.
                Assert.Equal(new[] { "Lọc dữ liệu", "Phiếu nhập kho" }, app.Seen.Skip(1));
            }
        }

        [Fact]
        public void A_second_import_from_an_issue_slip_offers_only_what_is_left()
        {
            using (Harness app = NewVoucher(3))
            {
                app.Answer(f => ((Button)f.AcceptButton).PerformClick()).Answer(Pick(1));
                app.Ui(() => app.Form.RetrieveItemsFromPXE());
                app.Ui(() =>
                {
                    Assert.Equal("PX1:1:10", Lines("stt_rec_pxe,ln_pxe,so_luong_qc"));
                    // The first import offers the slip's full 10; only 6 is kept, and command 4
                    // below stores it, which the final query confirms.
                    V.ListGridDetails[0].EditCell(1, Data.Col(V.ListGridDetails[0], "so_luong_qc"), 6m);
                });
                app.Command(4);
                app.Command(0);
                app.Ui(() => V.drvPh["ma_gd"] = 3);
                app.Answer(f => ((Button)f.AcceptButton).PerformClick()).Answer(Pick(1));
                app.Ui(() => app.Form.RetrieveItemsFromPXE());
                // The second import offers 10 − 6 = 4, what the stored voucher has not yet used.
                app.Ui(() => Assert.Equal("PX1:1:4", Lines("stt_rec_pxe,ln_pxe,so_luong_qc")));
                Assert.Empty(app.Unexpected);
            }
            // Runs after the harness is disposed and reads the stored row directly from the
            // database.
            Assert.Equal(6m, Harness.Scalar("SELECT so_luong_qc FROM ctqc WHERE stt_rec_pxe = 'PX1'"));
        }

        [Fact]
        public void Cancel_changes_nothing_and_the_wrong_type_is_refused()
        {
            using (Harness app = NewVoucher(1))
            {
                // Row 2 of the order list here is DH2.
                app.Answer(Pick(2));
                app.Ui(() => app.Form.RetrieveItemsFromSO1());
                // The second pick is cancelled, so the lines must still be DH2's single line.
                app.Answer(f => ((Button)f.CancelButton).PerformClick());
                app.Ui(() => app.Form.RetrieveItemsFromSO1());
                app.Ui(() => Assert.Equal("DH2:1", Lines("stt_rec_dh,ln_dh")));
                // Type 1 refuses both receipt and issue-slip imports with a message box, each
                // answered OK, and no import data is left behind.
                app.Answer(DialogResult.OK).Answer(DialogResult.OK);
                app.Ui(() => app.Form.RetrieveItemsFromPND());
                app.Ui(() => app.Form.RetrieveItemsFromPXE());
                // Seen holds login, the two pick lists, and then the two refusals.
                Assert.Equal(new[] { "Chức năng này chỉ dùng cho loại phiếu 2 (kiểm tra hàng nhập)!", "Chức năng này chỉ dùng cho loại phiếu 3 (kiểm tra hàng xuất)!" }, app.Seen.Skip(3));
                Assert.Null(ProcessData.dsImp);
            }
        }
    }
}
