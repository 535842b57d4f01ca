/*
 * Tests the quality-check voucher data layer against a database reset before each test to the
 * catalogs and vouchers QC1A, QC1B and QC1C in date order. The connections in Public are opened
 * only when not already open, so they carry over between tests. Read builds a QualityCheckPosting,
 * reads with a header limit and asserts that ReadData raised no exception.
 */
using System;
using System.Data;
using FA.Business;
using FA.Global;
using Xunit;

namespace tests
{
    public class DataTests
    {
        public DataTests()
        {
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05") + Data.Voucher("QC1B", "000002", "2026-01-06")
                + Data.Voucher("QC1C", "000003", "2026-01-07"));
            if (Public.cn == null || Public.cn.State != ConnectionState.Open)
            {
                Public.CreateConnection();
                Public.CreatePublic();
            }
            voucherlib.voucherlib.Ma_Ct = "QC1";
        }

        private static QualityCheckPosting Read(int first, out DataSet ds)
        {
            QualityCheckPosting bt = new QualityCheckPosting { PhOrder = voucherlib.voucherlib.PhOrderDefault, CtOrder = voucherlib.voucherlib.CtOrderDefault };
            // Leaves out vouchers with status *.
            bt.PhWhere = voucherlib.voucherlib.GetPhWhere("status <> '*'");
            // Limits how many headers are read. The save test passes -1 because a limit of 2 would
            // leave out QC1A.
            bt.First = first;
            ds = bt.ReadData();
            Assert.Null(bt.Exception);
            return bt;
        }

        [Fact]
        public void ReadData_reads_the_newest_vouchers_with_lines_lots_and_joined_names()
        {
            DataSet ds;
            Read(2, out ds);
            DataTable ph = ds.Tables["phqc"];
            // Headers come newest first, so a limit of 2 gives QC1C then QC1B.
            Assert.Equal(new[] { "QC1C", "QC1B" }, new[] { ph.Rows[0]["stt_rec"], ph.Rows[1]["stt_rec"] });
            Assert.Equal("Phòng kiểm tra chất lượng", ph.Rows[0]["ten_bp"]);
            // Only the first 17 characters of the joined name are compared.
            Assert.Equal("Kiểm tra hàng mua", ph.Rows[0]["ten_gd"].ToString().Substring(0, 17));
            // Lines of the two vouchers read, two each, as the Ph_Ct check below shows for QC1C.
            Assert.Equal(4, ds.Tables["ctqc"].Rows.Count);
            Assert.Equal("Vải cotton", ds.Tables["ctqc"].Select("stt_rec = 'QC1C' AND ln = 1")[0]["ten_vt"]);
            Assert.Equal(2, ds.Tables["ctloqc1"].Rows.Count);
            Assert.Equal(2, ph.Rows[0].GetChildRows("Ph_Ct").Length);
        }

        [Fact]
        public void SaveData_inserts_changes_and_deletes_across_the_three_tables_and_posts()
        {
            DataSet ds;
            QualityCheckPosting bt = Read(-1, out ds);
            DataRow ph = ds.Tables["phqc"].Rows.Find("QC1A");
            ph["dien_giai"] = "Kiểm lại";
            ds.Tables["ctqc"].Rows.Find(new object[] { "QC1A", 1 })["so_luong"] = 7m;
            ds.Tables["phqc"].Rows.Find("QC1B").Delete();
            DataRow added = ds.Tables["phqc"].NewRow();
            added["stt_rec"] = "QC1D";
            added["ma_ct"] = "QC1";
            added["so_ct"] = "000004";
            added["status"] = "1";
            // Joined fields on new rows, such as ten_bp here and ten_vt below, are not columns of
            // the stored tables and must be skipped on save.
            added["ten_bp"] = "not a column of phqc";
            ds.Tables["phqc"].Rows.Add(added);
            DataRow line = ds.Tables["ctqc"].NewRow();
            line["stt_rec"] = "QC1D";
            line["ln"] = 1;
            line["ma_vt"] = "VT1";
            line["ten_vt"] = "joined";
            ds.Tables["ctqc"].Rows.Add(line);
            voucherlib.voucherlib.curVoucherID = "QC1D";
            bt.SaveData(ds);
            Assert.Null(bt.Exception);
            // A successful save accepts the changes, leaving nothing pending.
            Assert.False(ds.HasChanges());
            Assert.Equal("Kiểm lại", Harness.Scalar("SELECT dien_giai FROM phqc WHERE stt_rec = 'QC1A'"));
            Assert.Equal(7m, Harness.Scalar("SELECT so_luong FROM ctqc WHERE stt_rec = 'QC1A' AND ln = 1"));
            // count(*) is a PostgreSQL bigint, hence 0L. Deleting QC1B must also remove its lines
            // and its lots.
            Assert.Equal(0L, Harness.Scalar("SELECT count(*) FROM phqc WHERE stt_rec = 'QC1B'"));
            Assert.Equal(0L, Harness.Scalar("SELECT count(*) FROM ctqc WHERE stt_rec = 'QC1B'"));
            Assert.Equal(0L, Harness.Scalar("SELECT count(*) FROM ctloqc1 WHERE stt_rec = 'QC1B'"));
            // The reference, never set on the new line, must be stored as an empty string.
            Assert.Equal("", Harness.Scalar("SELECT stt_rec_pr1 FROM ctqc WHERE stt_rec = 'QC1D'"));
        }

        [Fact]
        public void Open_lines_of_outsourcing_issues_and_purchase_receipts_follow_the_filters()
        {
            Harness.Exec(@"
INSERT INTO ph84 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, status) VALUES ('PXA1', 'GC01', '2026-02-01', 'CTY', 'NCC1', '1'), ('PXA2', 'GC02', '2026-03-01', 'CTY', 'NCC1', '1');
INSERT INTO ct84 (stt_rec, ln, ma_vt, ma_vv, dvt, so_luong) VALUES ('PXA1', 1, 'VT1', 'VT1', 'M', 20), ('PXA2', 1, 'VT1', 'VT1', 'M', 5);
INSERT INTO ph77 (stt_rec, so_ct, ngay_ct, ma_dvcs, ma_kh, status) VALUES ('PR1', 'NM01', '2026-02-01', 'CTY', 'NCC1', '1');
INSERT INTO ct77 (stt_rec, ln, ma_vt, dvt, so_luong) VALUES ('PR1', 1, 'VT2', 'CUON', 12);
INSERT INTO ctlo (stt_rec, ln_item, ln, ma_vt, ma_lo, so_luong) VALUES ('PR1', 1, 1, 'VT2', 'LO1', 12);
UPDATE ctqc SET stt_rec_pxa = 'PXA1', ln_pxa = 1, so_luong_qc = 8 WHERE stt_rec = 'QC1A' AND ln = 1;
UPDATE ctqc SET stt_rec_pr1 = 'PR1', ln_pr1 = 1, so_luong_qc = 5 WHERE stt_rec = 'QC1A' AND ln = 2;");
            // The date window ends before the second issue, so one voucher qualifies. Its open
            // quantity is 20 issued minus 8 already checked, which is 12.
            Inctpxa pxa = new Inctpxa { BranchCode = "CTY", Ngay_ct1 = new DateTime(2026, 1, 1), Ngay_ct2 = new DateTime(2026, 2, 28) };
            DataSet ds = pxa.ReadData();
            Assert.Equal(1, ds.Tables["phxx"].Rows.Count);
            Assert.Equal(12m, ds.Tables["ctqtgc12"].Rows[0]["so_luong"]);
            // An empty end date removes the upper bound, so both issues are read.
            pxa.Ngay_ct2 = Public.GetEmptyDate();
            Assert.Equal(2, pxa.ReadData().Tables["phxx"].Rows.Count);

            Poctpr1 pr1 = new Poctpr1 { BranchCode = "CTY", CustomerCode = "NCC1", Ngay_ct1 = new DateTime(2026, 1, 1), Ngay_ct2 = new DateTime(2026, 2, 28) };
            ds = pr1.ReadData();
            // Open receipt quantity is 12 received minus 5 checked, which is 7.
            Assert.Equal(7m, ds.Tables["ct77"].Rows[0]["so_luong"]);
            Assert.Single(ds.Tables["phxx"].Rows[0].GetChildRows("rPh_Ct"));
            pr1.CustomerCode = "NV1";
            // A code that is not the receipt's supplier finds nothing.
            Assert.Empty(pr1.ReadData().Tables["phxx"].Rows);
            Assert.Equal("LO1", Poctpr1.Getctlo("PR1", 1).Rows[0]["ma_lo"]);
        }

        [Fact]
        public void TrySearch_finds_only_active_matching_rows()
        {
            // True when the table has a row meeting the condition; NV1 has none with cc_yn = 1.
            Assert.True(QualityCheckPosting.TrySearch("dmkh", "upper(ten_kh) like '%AN PHÚ%' and cc_yn = 1"));
            Assert.False(QualityCheckPosting.TrySearch("dmkh", "ma_kh = 'NV1' and cc_yn = 1"));
        }
    }
}
