/*
 * Drives the whole program from xUnit tests. Static helpers reset, seed and query the PostgreSQL
 * test database. Harness starts MainApp.Main on its own thread, where a WinForms timer answers
 * each modal dialog with the next action from a queue. The constructor queues the login answer
 * before the thread starts, then waits until the voucher form has loaded and is visible. A test
 * queues one answer per dialog a step will raise, then runs the step through Ui or Command, which
 * run it on the UI thread and rethrow its errors. Test parallelization is off because all tests
 * share the database and voucherlib's static state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FA.Global;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    // Runs the program as a user does: MainApp.Main on its own UI thread, the login dialog answered with the seeded admin.
    public class Harness : IDisposable
    {
        private static readonly string Connection = "Host=127.0.0.1;Port=5432;Database=qcerp;Username=qcerp;Password=qcerp";
        /// <summary>
        /// Filled by the test thread in Answer and emptied by the UI thread in Tick, so every
        /// access locks on the queue; answers are used first in, first out.
        /// </summary>
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Text of each modal dialog that appeared with no queued answer; Tick cancels such
        /// dialogs, and tests assert this list is empty.
        /// </summary>
        public readonly List<string> Unexpected = new List<string>();
        /// <summary>
        /// Text of every modal dialog Tick handled, in the order they appeared; the login dialog is
        /// always first, so tests skip it.
        /// </summary>
        public readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Dialogs already answered, so a dialog still open on a later tick is not answered twice;
        /// entries are dropped once the form is hidden.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly Thread thread;
        /// <summary>
        /// Set by Application.ThreadException or by an exception out of Main; the constructor
        /// reports it and Ui asserts it is still null.
        /// </summary>
        private Exception failure;

        /// <summary>
        /// The extra SQL is appended to the same command, so seed rows are inserted after the
        /// truncation and the document numbers and M_PO_KS option have been cleared.
        /// </summary>
        public static void Reset(string sql = "")
        {
            Exec(@"TRUNCATE phqc, ctqc, ctloqc1, ph94, ct94, ph74, ct74, ph77, ct77, ph84, ct84, ph88, ct88, ctlo, ph85, ct85, ph67, ct67, ph71, ct71,
                dmvt, dmkh, dmbp, dmkho, dmloi, dmlo, dmqddvt; UPDATE dmct SET so_ct = ''; UPDATE options SET val = '' WHERE name = 'M_PO_KS';" + sql);
        }

        /// <summary>
        /// Each call opens and disposes its own connection, and several statements separated by
        /// semicolons run as one command.
        /// </summary>
        public static void Exec(string sql)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
            {
                cn.Open();
                new NpgsqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row of the result.
        /// </summary>
        public static object Scalar(string sql)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
            {
                cn.Open();
                return new NpgsqlCommand(sql, cn).ExecuteScalar();
            }
        }

        /// <summary>
        /// The data adapter opens and closes the connection itself while filling, so no Open call
        /// is needed here.
        /// </summary>
        public static System.Data.DataTable Table(string sql)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
                new NpgsqlDataAdapter(sql, cn).Fill(table);
            return table;
        }

        /// <summary>
        /// Read from voucherlib's static field, so it is only usable once the constructor's wait
        /// has seen the form loaded.
        /// </summary>
        public voucher.voucher Form { get { return (voucher.voucher)voucherlib.voucherlib.frmVoucher; } }

        public Harness(params string[] args)
        {
            // The login dialog is the first modal, so this answer is queued first; controls 2 and
            // 3 take the user name and password before the accept button is clicked.
            Answer(f => { f.Controls[2].Text = "admin"; f.Controls[3].Text = "admin"; ((Button)f.AcceptButton).PerformClick(); });
            // The statics are cleared before start, or the wait below could see FinishedLoad and
            // the visible form left by the previous test and return at once.
            voucherlib.voucherlib.FinishedLoad = false;
            voucherlib.voucherlib.frmVoucher = null;
            voucherlib.voucherlib.frmSearch = null;
            voucher.MainApp.IsInitComponent = false;
            thread = new Thread(() =>
            {
                // The timer is created on this thread, so its Tick runs on the message loop that
                // Main runs here, checking for dialogs every 50 ms.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate { Tick(); };
                timer.Start();
                Application.ThreadException += (s, e) => failure = e.Exception;
                try
                {
                    // Main is non-public and is called by reflection; with no arguments the
                    // harness passes "QC1".
                    typeof(voucher.MainApp).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args.Length == 0 ? new[] { "QC1" } : args });
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.Start();
            // Waits at most 1200 × 50 ms = 60 s, and stops early once the form is loaded and
            // visible or the program thread has ended.
            for (int i = 0; i < 1200 && !(voucherlib.voucherlib.FinishedLoad && Form.Visible) && thread.IsAlive; i++) Thread.Sleep(50);
            Assert.True(voucherlib.voucherlib.FinishedLoad, "the voucher form did not open: " + failure + string.Join("; ", Unexpected));
        }

        // Queues answers to the next modal dialogs, in order.
        public Harness Answer(Action<Form> answer)
        {
            lock (answers) answers.Enqueue(answer);
            return this;
        }

        public Harness Answer(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return Answer(f => f.DialogResult = result);
        }

        /// <summary>
        /// Answers at most one dialog per tick: the last visible modal in OpenForms, which is the
        /// most recently opened. The answer is posted with BeginInvoke so the tick returns first,
        /// because an answer may open another modal dialog and block.
        /// </summary>
        private void Tick()
        {
            handled.RemoveWhere(f => !f.Visible);
            Form modal = null;
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.Visible) modal = f;
            if (modal == null || handled.Contains(modal)) return;
            handled.Add(modal);
            Seen.Add(Text(modal));
            Action<Form> answer = null;
            lock (answers) if (answers.Count > 0) answer = answers.Dequeue();
            if (answer != null) modal.BeginInvoke(answer, modal);
            else
            {
                Unexpected.Add(Text(modal));
                modal.DialogResult = DialogResult.Cancel;
            }
        }

        public static string Text(Form form)
        {
            // The program's message boxes keep their text in a private msgbox_text field; any
            // other form is identified by its caption.
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field != null ? (string)field.GetValue(form) : form.Text;
        }

        // Runs a step on the program's UI thread, as the user's click would.
        public void Ui(Action action)
        {
            Exception error = null;
            // The exception is caught inside the delegate so it is rethrown on the test thread
            // rather than going to Application.ThreadException.
            IAsyncResult step = Form.BeginInvoke((MethodInvoker)delegate
            {
                try { action(); } catch (Exception e) { error = e; }
            });
            // The step counts as finished only once the delegate returns, which is after any modal
            // dialog it opened has closed; after 120 s the assertion lists the dialogs seen.
            Assert.True(step.AsyncWaitHandle.WaitOne(120000), "the step did not end; dialogs seen: " + string.Join("|", Seen));
            // Gives the UI thread time to handle messages the step posted before failure is
            // checked.
            Thread.Sleep(100);
            if (error != null) throw new Exception("step failed", error);
            Assert.True(failure == null, "unhandled: " + failure);
        }

        public void Command(int command)
        {
            // The meaning of each command number is set by voucherlib.Execute; the tests use 0
            // before filling in a new voucher, 6 to print and 7 to search.
            Ui(() => voucherlib.voucherlib.Execute(command));
        }

        public void Dispose()
        {
            // Closing the voucher form has to happen on its own thread; the join then waits up to
            // 30 s for Main to return.
            if (thread.IsAlive) Form.BeginInvoke((MethodInvoker)delegate { Form.Close(); });
            thread.Join(30000);
        }
    }
}

namespace tests
{
    public static class Data
    {
        /// <summary>
        /// VT1 has no lots and converts CAY to M with factor 50; VT2 is lot-tracked with lots LO1
        /// and LO2. Supplier NCC1 and store K1 are the ones the seeded documents use.
        /// </summary>
        public const string Catalogs = @"
INSERT INTO dmvt (ma_vt, ten_vt, dvt, lo_yn, qc_yn) VALUES ('VT1', 'Vải cotton', 'M', 0, 1), ('VT2', 'Chỉ may', 'CUON', 1, 1);
INSERT INTO dmqddvt (ma_vt, dvt, he_so) VALUES ('VT1', 'M', 1), ('VT1', 'CAY', 50), ('VT2', 'CUON', 1);
INSERT INTO dmkh (ma_kh, ten_kh, dia_chi, cc_yn, nv_yn) VALUES ('NCC1', 'Công ty Dệt An Phú', 'Hà Nội', 1, 0), ('NV1', 'Nguyễn Văn Kiểm', '', 0, 1);
INSERT INTO dmbp (ma_bp, ten_bp) VALUES ('QC', 'Phòng kiểm tra chất lượng');
INSERT INTO dmkho (ma_kho, ten_kho) VALUES ('K1', 'Kho nguyên liệu');
INSERT INTO dmloi (ma_loi, ten_loi) VALUES ('L1', 'Lỗi màu');
INSERT INTO dmlo (ma_vt, ma_lo) VALUES ('VT2', 'LO1'), ('VT2', 'LO2');";

        // A saved voucher with one line of VT1 and, for VT2, one lot.
        public static string Voucher(string sttRec, string soCt, string date, string status = "1")
        {
            return string.Format(@"
INSERT INTO phqc (stt_rec, ma_ct, ma_dvcs, ma_gd, ngay_ct, ngay_lct, so_ct, ma_kh, ma_bp, ma_nt, status, user_id0)
  VALUES ('{0}', 'QC1', 'CTY', 1, '{2}', '{2}', '{1}', 'NCC1', 'QC', 'VND', '{3}', 1);
INSERT INTO ctqc (stt_rec, ln, ma_vt, dvt, ma_kho, so_luong_nhap, so_luong_qc, so_luong_qc1, so_luong, ket_qua_qc)
  VALUES ('{0}', 1, 'VT1', 'M', 'K1', 10, 10, 10, 9, '1'), ('{0}', 2, 'VT2', 'CUON', 'K1', 5, 5, 5, 5, '1');
INSERT INTO ctloqc1 (stt_rec, ln_item, ln, ma_vt, ma_lo, so_luong, sl_ok, ket_qua_qc) VALUES ('{0}', 2, 1, 'VT2', 'LO1', 5, 5, '1');",
                sttRec, soCt, date, status);
        }

        /// <summary>
        /// Matches by lowercasing each grid column name, so the name passed must already be lower
        /// case; throws ArgumentException naming the column if none matches.
        /// </summary>
        public static int Col(FA.Form.Control.FAGrid grid, string name)
        {
            for (int k = 0; k < grid.Cols.Count; k++)
                if (grid.Cols[k].Name != null && grid.Cols[k].Name.ToLower() == name) return k;
            throw new ArgumentException(name);
        }
    }
}
