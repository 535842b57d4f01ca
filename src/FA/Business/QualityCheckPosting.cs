/*
 * Loads and saves quality-check vouchers as three related tables: headers from phqc, detail lines
 * from ctqc and lot lines from ctloqc1, each read and written through a Table data tier. ReadData
 * picks the headers with the inherited filter, sort and row limit, then reads details and lots
 * restricted to those same headers and ties them together by stt_rec. SaveData writes the changed
 * rows of each table and, once all writes succeed, runs posting through PostQC.Post. Errors are
 * stored in Exception with AffectedRecords set to 0 rather than thrown to the caller.
 */
using System;
using System.Data;
using FA.Data;
using voucherlib;

namespace FA.Business {
    public class QualityCheckPosting : BusinessTier {
        public QualityCheckPosting() { }

        public override DataSet ReadData() {
            DataSet dt = new DataSet("poctqc1");
            DataRelation r;
            DataTable tmp_ph;
            DataTier Ph;
            DataTable tmp_ct;
            DataTier Ct;

            try {
                Exception = null;

                Ph = new Table("phqc");
                Ph.Group = PhGroup;
                Ph.Order = PhOrder;
                Ph.Where = PhWhere;
                Ph.First = base.First;
                Ph.SetDataRelation("ten_bp", "ten_bp", "dmbp", "ma_bp", "dmbp", "ma_bp", "Phqc", null,null,false);
                // The voucher-type name lookup joins on ma_gd and ma_ct and is narrowed to the
                // voucher code currently set in voucherlib.
                Ph.SetDataRelation("ten_gd", "ten_gd", "dmmagd", "ma_gd, ma_ct", "dmmagd", "ma_gd, ma_ct", "Phqc", "ma_ct = '" + voucherlib.voucherlib.Ma_Ct + "'", null, true);

                tmp_ph = Ph.ReadData();
                tmp_ph.PrimaryKey = new DataColumn[] { tmp_ph.Columns["Stt_Rec"] };

                Ct = new Table("ctqc");
                Ct.Group = CtGroup;
                Ct.Order = CtOrder;

                // The detail filter repeats the header query with the same ORDER BY and LIMIT, so
                // with First = 20 only the lines of those same 20 headers are loaded; the filter
                // is also stored in CtWhere.
                if (Ph.First >= 0) {
                    Ct.Where = base.CtWhere = " stt_rec IN (SELECT stt_rec from phqc where " + base.PhWhere + " ORDER BY " + Ph.Order + " LIMIT " + Ph.First + ")";
                } else {
                    Ct.Where = base.CtWhere = " stt_rec IN (SELECT stt_rec from phqc where " + base.PhWhere + " ORDER BY " + Ph.Order + ")";
                }
                Ct.SetDataRelation("ten_vt, ten_vt2, gia_ton, sua_tk_vt, weight, volume, lo_yn", "ten_vt, ten_vt2, gia_ton, sua_tk_vt, weight, volume, lo_yn", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctqc", null, null, false);
                tmp_ct = Ct.ReadData();
                tmp_ct.PrimaryKey = new DataColumn[] { tmp_ct.Columns["Stt_Rec"], tmp_ct.Columns["Ln"] };

                DataTable tmp_ctlo;
                DataTier ctlo;

                ctlo = new Table("ctloqc1");

                if (Ph.First >= 0)
                {
                    ctlo.Where = " stt_rec IN ( SELECT stt_rec FROM phqc WHERE " + PhWhere + " ORDER BY " + Ph.Order + " LIMIT " + Ph.First + ")";
                }
                else
                {
                    ctlo.Where = "stt_rec IN ( SELECT stt_rec FROM phqc WHERE " + PhWhere + " ORDER BY " + Ph.Order + ")";
                }
                
                ctlo.SetDataRelation("ten_vt", "ten_vt", "dmvt", "ma_vt", "dmvt", "ma_vt", "ctloqc1", null, null, false);
                tmp_ctlo = ctlo.ReadData();
                tmp_ctlo.PrimaryKey = new DataColumn[] { tmp_ctlo.Columns["Stt_Rec"], tmp_ctlo.Columns["Ln_Item"], tmp_ctlo.Columns["Ln"] };

                dt.Tables.Add(tmp_ct);
                dt.Tables.Add(tmp_ph);
                dt.Tables.Add(tmp_ctlo);

                // These relations create constraints, so every detail and lot row must have a
                // header with its stt_rec; the shared filter keeps that true.
                r = new DataRelation("Ph_Ct", tmp_ph.Columns["stt_rec"], tmp_ct.Columns["stt_rec"]);
                DataRelation rlo = new DataRelation("Ph_Lo", tmp_ph.Columns["stt_rec"], tmp_ctlo.Columns["stt_rec"]);

                dt.Relations.Add(r);
                dt.Relations.Add(rlo);

                AffectedRecords = Ph.AffectedRecords;
                // Marking all rows Unchanged means GetChanges in SaveData later sees only edits
                // made after loading.
                dt.AcceptChanges(); // Xac nhan la da doc xong
                return dt;
            } catch (Exception e) {
                Exception = e;
                AffectedRecords = 0;
                return dt;
            }
            finally {
                Ct = null;
                tmp_ct = null;
                Ph = null;
                tmp_ph = null;
            }
        }

        public override void SaveData(DataSet dsDataSet) {
            DataTable dtsChangesPh = null;
            DataTier Ph = null;
            DataTable dtsChangesCt = null;
            DataTier Ct = null;
            DataTable dtsChangesCtlo = null;
            DataTier Ctlo = null;

            try {
                Exception = null;
                // The dataset must contain phqc, ctqc and ctloqc1; a missing one gives a null
                // table, and the resulting exception ends up in Exception.
                if (dsDataSet != null && dsDataSet.HasChanges()) {
                    dtsChangesPh = dsDataSet.Tables["phqc"].GetChanges();
                    dtsChangesCt = dsDataSet.Tables["ctqc"].GetChanges();
                    dtsChangesCtlo = dsDataSet.Tables["ctloqc1"].GetChanges();

                    if (dtsChangesCt != null || dtsChangesPh != null || dtsChangesCtlo != null)
                    {
                        Ct = new Table("ctqc");
                        Ph = new Table("phqc");
                        Ctlo = new Table("ctloqc1");

                        // Writes go header, details, lots, and the outcome of each is read
                        // afterwards from its Exception property.
                        if (dtsChangesPh != null) Ph.SaveData(dtsChangesPh);
                        if (dtsChangesCt != null) Ct.SaveData(dtsChangesCt);

                        if (dtsChangesCtlo != null) Ctlo.SaveData(dtsChangesCtlo);

                        // Posting runs only when all three writes succeeded. If Post returns
                        // false, the rows stay written, the whole dataset is accepted and
                        // AffectedRecords is 0. If it returns true, control falls through to the
                        // checks below, which then all pass.
                        if (Ph.Exception == null && Ct.Exception == null && Ctlo.Exception == null && !PostQC.Post())
                        {
                            AffectedRecords = 0;
                            dsDataSet.AcceptChanges(); // cac bang da ghi, chi chua ghi so
                            return;
                        }

                        // The first failure found, in the order details, lots, header, is thrown
                        // and caught below. Tables checked before it are already accepted, while
                        // later ones keep their pending changes; with every write successful,
                        // AffectedRecords ends as the header count.
                        if (Ct.Exception != null) {
                            AffectedRecords = 0;
                            throw Ct.Exception;
                        } else {
                            AffectedRecords = Ct.AffectedRecords;
                            dsDataSet.Tables["ctqc"].AcceptChanges();
                        }

                        if (Ctlo.Exception != null) {
                            AffectedRecords = 0;
                            throw Ctlo.Exception;
                        } else
                        {
                            AffectedRecords = Ctlo.AffectedRecords;
                            dsDataSet.Tables["ctloqc1"].AcceptChanges();
                        }

                        if (Ph.Exception != null) {
                            AffectedRecords = 0;
                            throw Ph.Exception;
                        } else {
                            AffectedRecords = Ph.AffectedRecords;
                            dsDataSet.Tables["phqc"].AcceptChanges();
                        }

                    }
                }
            } catch (Exception e) {
                Exception = e;
            }
            finally {
                dtsChangesPh = null;
                Ph = null;
                dtsChangesCt = null;
                Ct = null;
                dtsChangesCtlo = null;
                Ctlo = null;
            }
        }
        /// <summary>
        /// Returns true if at least one row of the named table has status '1' and matches _lukey,
        /// which must be a complete SQL condition and is inserted as written.
        /// </summary>
        public static bool TrySearch(string _lulist, string _lukey)
        {
            DataSet dsT = new DataSet();
            string strSQL = (string.Format(" SELECT  1 FROM {0} WHERE status = '1' and {1} LIMIT 1 ", _lulist, _lukey));
            FA.Global.Sql.SQLRetrieve(FA.Global.Public.cn, strSQL, "check", ref dsT);
            DataView dv = new DataView(dsT.Tables["check"]);
            if (dv.Count > 0) return true;
            return false;
        }
    }
}
