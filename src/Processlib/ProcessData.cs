/*
 * Lets a user pick source voucher lines that still have open quantity. GetDataFromPrevious can
 * first ask for a date range and a customer. It then loads matching headers and only the lines not
 * fully used by follow-up vouchers, and drops headers left without lines. A two-grid picker opens
 * in which only tag can be edited, and ColumnChanged handlers keep header and line ticks in step.
 * Results reach the caller only on OK, through dsImp, dvImp and dvImp1.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FA.Form;
using FA.Form.Control;
using FA.Global;

namespace Processlib
{
	public static class ProcessData
	{
		public static DateTime DfDFrom, DfDTo;
		public static string DfMa_kh = "", SysID = "", Gridid = "SO1TranQC1";
		public static bool List2Browse, FormFilter, Ma_Kh_Visible, MultiSelect = true, AutoSelectCt = true;
		public static DataSet dsImp;
		public static DataView dvImp, dvImp1;
		/// <summary>
		/// Set while Tagged writes tags, so the ColumnChanged events raised by those writes are
		/// ignored.
		/// </summary>
		private static bool busy;

		private static bool V { get { return Public.M_LAN != "E"; } }

		public static void GetDataFromPrevious(int mode, string ph, string ct, string phWhere, string ctWhere, string qty,
			string tPh, string tCt, string tPhWhere, string tCtWhere, string tQty, string lnkStt, string lnkLn, string lnkSo,
			string fields, string joins, string s17, string s18)
		{
			// Cleared first so that a cancelled filter, an empty result or a cancelled picker all
			// leave dsImp null.
			dsImp = null;
			DateTime d1 = DfDFrom, d2 = DfDTo;
			string kh = Public.Get_String(DfMa_kh).Trim();
			if (FormFilter && !Filter(ref d1, ref d2, ref kh))
				return;
			// The parentheses stop OR terms in the caller's condition from escaping the date and
			// customer terms; an empty date bound adds no term.
			string w = "(" + phWhere + ")";
			if (d1 != Public.GetEmptyDate()) w += " AND a.ngay_ct >= '" + Public.Convert_to_en_US(d1) + "'";
			if (d2 != Public.GetEmptyDate()) w += " AND a.ngay_ct <= '" + Public.Convert_to_en_US(d2) + "'";
			if (kh != "") w += " AND a.ma_kh = '" + kh.Replace("'", "''") + "'";
			// Open quantity is the line's qty minus tQty summed over follow-up lines linked by
			// lnkStt and lnkLn whose headers pass tPhWhere, with a missing sum counting as 0; a
			// qty of 10 with 4 taken gives 6.
			string open = "(a." + qty + " - COALESCE((SELECT SUM(" + tQty + ") FROM " + tCt + " WHERE (" + tCtWhere + ") AND " + lnkStt
				+ " = a.stt_rec AND " + lnkLn + " = a.ln AND stt_rec IN (SELECT stt_rec FROM " + tPh + " WHERE " + tPhWhere + ")), 0))";
			DataSet ds = new DataSet();
			Sql.SQLRetrieve(Public.cn, "SELECT 0 AS tag, a.*, (SELECT k.ten_kh FROM dmkh k WHERE k.ma_kh = a.ma_kh) AS ten_kh_dm_ FROM "
				+ ph + " a WHERE " + w + " ORDER BY a.ngay_ct, a.so_ct", ph, ref ds);
			// Only lines with positive open quantity, under headers matching the same filter, are
			// read.
			Sql.SQLRetrieve(Public.cn, "SELECT 0 AS tag, a.*" + (fields.Trim() == "" ? "" : ", " + fields)
				+ ", (SELECT v.ten_vt FROM dmvt v WHERE v.ma_vt = a.ma_vt) AS ten_vt_dm_, " + open + " AS so_luong_dm_ FROM " + ct + " a " + joins
				+ " WHERE (" + ctWhere + ") AND a.stt_rec IN (SELECT a.stt_rec FROM " + ph + " a WHERE " + w + ") AND " + open + " > 0 ORDER BY a.stt_rec, a.ln", ct, ref ds);
			DataTable tPhs = ds.Tables[ph], tCts = ds.Tables[ct];
			if (tPhs == null || tCts == null)
				return;
			Take(tPhs, "ten_kh", "ten_kh_dm_", true);
			Take(tCts, "ten_vt", "ten_vt_dm_", true);
			// so_luong is always replaced by the open quantity (6 in the example above), while the
			// names are filled only where blank.
			Take(tCts, "so_luong", "so_luong_dm_", false);
			// Headers left without lines are deleted, and AcceptChanges then removes them, so the
			// count below sees only headers that have lines.
			foreach (DataRow r in tPhs.Select())
				if (tCts.Select("stt_rec = '" + Public.Get_String(r["stt_rec"]).Replace("'", "''") + "'").Length == 0)
					r.Delete();
			ds.AcceptChanges();
			if (tPhs.Rows.Count == 0)
			{
				string s = SysMessage.Str("017");
				Msg.Alert(s != "" ? s : V ? "Không tìm thấy dữ liệu!" : "No data found!");
				return;
			}
			tPhs.ColumnChanged += delegate(object o, DataColumnChangeEventArgs e) { Tagged(e, tPhs, tCts, true); };
			tCts.ColumnChanged += delegate(object o, DataColumnChangeEventArgs e) { Tagged(e, tPhs, tCts, false); };
			DataView vPh = new DataView(tPhs), vCt = new DataView(tCts);
			if (Pick(vPh, vCt))
			{
				// The picker left the line view filtered to one header; clearing the filter
				// exposes every loaded line.
				vCt.RowFilter = "";
				dsImp = ds;
				dvImp = vPh;
				dvImp1 = vCt;
			}
		}

		/// <summary>
		/// If col is absent, tmp is simply renamed to it; otherwise col is overwritten on every
		/// row, or only where blank, and tmp is dropped.
		/// </summary>
		private static void Take(DataTable t, string col, string tmp, bool onlyEmpty)
		{
			if (!t.Columns.Contains(col))
			{
				t.Columns[tmp].ColumnName = col;
				return;
			}
			t.Columns[col].ReadOnly = false;
			foreach (DataRow r in t.Rows)
				if (!onlyEmpty || Public.Get_String(r[col]).Trim() == "")
					r[col] = r[tmp];
			t.Columns.Remove(tmp);
		}

		/// <summary>
		/// Ticking a header unticks all other vouchers when MultiSelect is off and, with
		/// AutoSelectCt, copies its tag to its lines. A change on a line sets its header's tag.
		/// </summary>
		private static void Tagged(DataColumnChangeEventArgs e, DataTable ph, DataTable ct, bool master)
		{
			if (busy || e.Column.ColumnName != "tag")
				return;
			busy = true;
			try
			{
				string id = Public.Get_String(e.Row["stt_rec"]).Replace("'", "''");
				int v = Public.Get_Int(e.ProposedValue);
				if (master)
				{
					if (v == 1 && !MultiSelect)
					{
						foreach (DataRow r in ph.Select("stt_rec <> '" + id + "'")) r["tag"] = 0;
						foreach (DataRow r in ct.Select("stt_rec <> '" + id + "'")) r["tag"] = 0;
					}
					if (AutoSelectCt)
						foreach (DataRow r in ct.Select("stt_rec = '" + id + "'")) r["tag"] = v;
				}
				else
				{
					// Unticking one line keeps the header ticked while a sibling line is still
					// ticked: with lines A and B ticked, unticking A leaves v at 1.
					if (v == 0)
						foreach (DataRow r in ct.Select("stt_rec = '" + id + "' AND tag = 1"))
							if (r != e.Row) v = 1;
					foreach (DataRow r in ph.Select("stt_rec = '" + id + "'"))
						r["tag"] = v;
				}
			}
			finally { busy = false; }
		}

		/// <summary>
		/// OK and Cancel sit 32 pixels above the bottom edge, anchored bottom-left, and serve as
		/// the accept and cancel buttons.
		/// </summary>
		private static Form NewForm(string title, int w, int h, out FAButton ok)
		{
			FAForm f = new FAForm();
			f.Text = title;
			f.StartPosition = FormStartPosition.CenterParent;
			f.ClientSize = new Size(w, h);
			f.MinimizeBox = f.MaximizeBox = false;
			ok = new FAButton();
			ok.Name = "btnOk";
			ok.Text = V ? "&Nhận" : "&OK";
			ok.DialogResult = DialogResult.OK;
			FAButton no = new FAButton();
			no.Name = "btnCancel";
			no.Text = V ? "&Hủy" : "&Cancel";
			no.DialogResult = DialogResult.Cancel;
			ok.Size = no.Size = new Size(88, 24);
			ok.Location = new Point(8, h - 32);
			no.Location = new Point(100, h - 32);
			ok.Anchor = no.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			f.Controls.Add(ok);
			f.Controls.Add(no);
			f.AcceptButton = ok;
			f.CancelButton = no;
			return f;
		}

		private static FALabel Lbl(Form f, string text, int x, int y)
		{
			FALabel l = new FALabel();
			l.AutoSize = true;
			l.Location = new Point(x, y + 3);
			l.Value = text;
			f.Controls.Add(l);
			return l;
		}

		/// <summary>
		/// Returns false on cancel and leaves the refs untouched; on OK it writes back both dates
		/// and, only when the box is shown, the customer. Empty dates display as today, so
		/// confirming without changes filters on today.
		/// </summary>
		private static bool Filter(ref DateTime d1, ref DateTime d2, ref string kh)
		{
			FAButton ok;
			using (Form f = NewForm(V ? "Lọc dữ liệu" : "Filter", 400, Ma_Kh_Visible ? 110 : 80, out ok))
			{
				FADateTime t1 = new FADateTime(), t2 = new FADateTime();
				t1.Name = "txtNgay_Ct1";
				t2.Name = "txtNgay_Ct2";
				t1.Value = d1 == Public.GetEmptyDate() ? DateTime.Today : d1;
				t2.Value = d2 == Public.GetEmptyDate() ? DateTime.Today : d2;
				t1.Location = new Point(110, 10);
				t2.Location = new Point(200, 10);
				t1.Size = t2.Size = new Size(85, 20);
				Lbl(f, V ? "Từ/đến ngày" : "Date from/to", 8, 10);
				f.Controls.Add(t1);
				f.Controls.Add(t2);
				FATextBox tk = new FATextBox();
				if (Ma_Kh_Visible)
				{
					tk.Name = "txtMa_kh";
					tk.Value = kh;
					tk.Location = new Point(110, 40);
					tk.Size = new Size(85, 20);
					Lbl(f, V ? "Mã khách" : "Customer", 8, 40);
					FALabel name = Lbl(f, "", 200, 40);
					name.ForeColor = Color.FromArgb(0, 0, 192);
					f.Controls.Add(tk);
					new LookUpLib(tk, name, false, true, "dmkh");
				}
				if (f.ShowDialog() != DialogResult.OK)
					return false;
				d1 = Public.Get_DateTime(t1.Value);
				d2 = Public.Get_DateTime(t2.Value);
				if (Ma_Kh_Visible)
					kh = Public.Get_String(tk.Value).Trim();
				return true;
			}
		}

		/// <summary>
		/// Only the column named tag, in any letter case, stays editable.
		/// </summary>
		private static FAGrid Grid(Form f, string name, DataView dv, string id)
		{
			FAGrid g = new FAGrid();
			g.Name = name;
			f.Controls.Add(g);
			g.SetDataBinding(dv, null);
			g.SetGridDefine(id);
			g.AllowEditing = true;
			for (int k = 1; k < g.Cols.Count; k++)
				g.Cols[k].AllowEditing = g.Cols[k].Name.ToLower() == "tag";
			return g;
		}

		private static bool Pick(DataView vPh, DataView vCt)
		{
			string title = Public.Get_String(Sql.GetValue(Public.syscn, "sysmessage", V ? "msg_v" : "msg_e", "sysid = '" + SysID.Replace("'", "''") + "' AND msg_id = '000'"));
			FAButton ok;
			using (Form f = NewForm(title != "" ? title : V ? "Chọn chứng từ" : "Select documents", 800, 560, out ok))
			{
				string gid = string.IsNullOrEmpty(Gridid) ? "SO1TranQC1" : Gridid;
				FAGrid gPh = Grid(f, "grdPh", vPh, gid + "_ph"), gCt = Grid(f, "grdCt", vCt, gid + "_ct");
				gPh.Location = new Point(0, 0);
				gPh.Size = new Size(800, 250);
				gCt.Location = new Point(0, 254);
				gCt.Size = new Size(800, 266);
				gPh.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				gCt.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
				CurrencyManager cm = (CurrencyManager)f.BindingContext[vPh];
				// Shows the current header's lines, or none when there is no current row; it runs
				// once directly so the lower grid starts filled.
				EventHandler follow = delegate
				{
					vCt.RowFilter = cm.Position < 0 || cm.Position >= vPh.Count ? "stt_rec = ''"
						: "stt_rec = '" + Public.Get_String(vPh[cm.Position]["stt_rec"]).Replace("'", "''") + "'";
				};
				cm.PositionChanged += follow;
				follow(null, null);
				ok.Click += delegate
				{
					gPh.Select(gPh.Row, gPh.Col);
					gCt.Select(gCt.Row, gCt.Col);
				};
				return f.ShowDialog() == DialogResult.OK;
			}
		}
	}
}
