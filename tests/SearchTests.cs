using System.Reflection;
using System.Windows.Forms;
using FA.Form.Control;
using Xunit;
using V = voucherlib.voucherlib;

namespace tests
{
    public class SearchTests
    {
        public SearchTests()
        {
            Harness.Reset(Data.Catalogs + Data.Voucher("QC1A", "000001", "2026-01-05") + Data.Voucher("QC1B", "000002", "2026-01-06")
                + Data.Voucher("QC1C", "000003", "2026-01-07") + Data.Voucher("QC1D", "000004", "2026-01-06", "0")
                + Data.Voucher("QC1E", "000005", "2026-01-06") + @"UPDATE phqc SET user_id0 = 2 WHERE stt_rec = 'QC1E';
UPDATE ctqc SET so_ct_pnd = 'PN77' WHERE stt_rec = 'QC1C' AND ln = 2; UPDATE dmct SET m_sl_ct0 = 1;");
        }

        private static void Set(Form form, string name, object value)
        {
            // The controls are private fields of the dialog; combos take SelectedValue and every
            // other control type is set through its Value property.
            object control = form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            if (control is FACombo) ((FACombo)control).SelectedValue = value;
            else control.GetType().GetProperty("Value").SetValue(control, value);
        }

        private static void Ok(Form form)
        {
            ((Button)form.GetType().GetField("cmdOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        }

        [Fact]
        public void Search_reloads_the_list_with_the_matching_vouchers()
        {
            using (Harness app = new Harness())
            {
                // Numbers 000001–000004, dates 5–6 January, status 1 and own user leave QC1A and
                // QC1B: QC1C is dated the 7th, QC1D has status 0, and QC1E is number 000005 and
                // user 2.
                app.Answer(f =>
                {
                    Set(f, "txtMa_dvcs", "CTY");
                    Set(f, "txtSo_Ct1", "000001");
                    Set(f, "txtSo_Ct2", "000004");
                    Set(f, "txtNgay_Lct1", new System.DateTime(2026, 1, 5));
                    Set(f, "txtNgay_Lct2", new System.DateTime(2026, 1, 6));
                    Set(f, "txtMa_Kh", "NCC1");
                    Set(f, "txtma_bp", "QC");
                    Set(f, "txtStatus", "1");
                    Set(f, "txtLoc_NSD", "1");
                    Ok(f);
                }).Answer(DialogResult.OK);
                app.Command(7);
                app.Ui(() =>
                {
                    Assert.Equal(2, V.ListDataViews[0].Count);
                    // The later-dated QC1B is listed before QC1A.
                    Assert.Equal("QC1B,QC1A", V.ListDataViews[0][0]["stt_rec"] + "," + V.ListDataViews[0][1]["stt_rec"]);
                });

                app.Answer(f =>
                {
                    // Clears the earlier criteria and allows any status, so only VT2 and receipt
                    // PN77 filter, which matches QC1C alone.
                    foreach (string name in new[] { "txtSo_Ct1", "txtSo_Ct2", "txtMa_Kh", "txtma_bp", "txtLoc_NSD" }) Set(f, name, "");
                    Set(f, "txtNgay_Lct1", null);
                    Set(f, "txtNgay_Lct2", null);
                    Set(f, "txtStatus", "*");
                    Set(f, "txtMa_Vt", "VT2");                     Set(f, "txtSo_ct_pnd", "PN77");
                    Ok(f);
                });
                app.Command(7);
                app.Ui(() => Assert.Equal("QC1C", V.ListDataViews[0].Count == 1 ? V.curVoucherID : ""));

                // PN99 matches nothing; message 017 is shown and answered OK, and the list still
                // holds QC1C.
                app.Answer(f => { Set(f, "txtSo_ct_pnd", "PN99"); Ok(f); }).Answer(DialogResult.OK);
                app.Command(7);
                app.Ui(() => Assert.Equal("QC1C", V.ListDataViews[0].Count == 1 ? V.curVoucherID : ""));
                Assert.Contains(app.Seen, s => s.Contains(FA.Global.SysMessage.Str("017")));
                Assert.Empty(app.Unexpected);
            }
        }
    }
}
