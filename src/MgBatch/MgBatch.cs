/*
 * Builds an "item" table and a "batch" table for lot entry. Lines with no item, or whose item is
 * not lot-tracked (dmvt.lo_yn other than 1), are skipped; each kept line brings along copies of
 * its existing lots. t_opened is 1 when a line has no lots yet. Outside view mode, only lines
 * without lots are kept. The result is null when no line qualifies.
 */
using System;
using System.Data;
using FA.Global;

namespace MgBatch
{
	public class MgBatch
	{
		static readonly string[] BatchCols = { "stt_rec", "ln_item", "ln", "ma_kho", "ma_vt", "ma_lo", "ma_vi_tri", "dvt", "he_so", "so_luong", "gia_nt", "gia",
			"tien_nt", "tien", "ngay_bdsd", "ngay_hhsd", "ngay_sx", "ket_qua_qc", "sl_ok", "sl_ng", "sl_nhap", "sl_tra" };

		public static DataSet GetItemBatch(string maCt, DataView lines, DataView lots, bool viewMode)
		{
			DataSet ds = new DataSet();
			DataTable item = ds.Tables.Add("item");
			foreach (string c in new string[] { "stt_rec", "ln", "ma_vt", "ten_vt", "dvt", "ma_kho", "so_luong", "t_opened" })
				item.Columns.Add(c, c == "ln" || c == "t_opened" ? typeof(int) : c == "so_luong" ? typeof(decimal) : typeof(string));
			DataTable batch = ds.Tables.Add("batch");
			foreach (string c in BatchCols)
				batch.Columns.Add(c, lots.Table.Columns[c].DataType);
			foreach (DataRowView line in lines)
			{
				string ma_vt = Public.Get_String(line["ma_vt"]);
				// Runs one lookup query for each line.
				if (ma_vt == "" || Public.Get_Int(Sql.GetValue(Public.cn, "dmvt", "lo_yn", "ma_vt = '" + ma_vt.Replace("'", "''") + "'")) != 1)
					continue;
				int ln = Public.Get_Int(line["ln"]);
				// Lots belong to a line when stt_rec matches and ln_item equals the line's ln.
				DataRow[] lineLots = lots.Table.Select("stt_rec = '" + Public.Get_String(line["stt_rec"]).Replace("'", "''") + "' AND ln_item = " + ln);
				int opened = lineLots.Length == 0 ? 1 : 0;
				if (!viewMode && opened == 0)
					continue;
				// The item quantity comes from so_luong_qc, not so_luong.
				item.Rows.Add(line["stt_rec"], ln, ma_vt, line["ten_vt"], line["dvt"], line["ma_kho"], Public.Get_Decimal(line["so_luong_qc"]), opened);
				foreach (DataRow lot in lineLots)
				{
					DataRow b = batch.NewRow();
					foreach (string c in BatchCols)
						b[c] = lot[c];
					batch.Rows.Add(b);
				}
			}
			if (item.Rows.Count == 0)
				return null;
			// Marks all rows Unchanged, so later edits are the only changes GetChanges returns.
			ds.AcceptChanges();
			return ds;
		}
	}
}
