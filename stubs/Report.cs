// Plain stand-in for the report renderer and the printer, not a rebuild: the report is its data as text, previewed in a window or printed to text files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ReportStandIn
{
	public class Report
	{
		public static readonly string[] Printers = { "File printer" };
		string name;
		DataRow header;
		IDictionary<string, object> vars;
		DataSet data;

		public Report(string file, DataRow header, IDictionary<string, object> vars, DataSet data)
		{
			name = Path.GetFileNameWithoutExtension(file);
			this.header = header;
			this.vars = vars;
			this.data = data;
		}

		static string Str(object v)
		{
			if (v == null || v == DBNull.Value) return "";
			if (v is DateTime) return ((DateTime)v).ToString("dd/MM/yyyy");
			if (v is decimal) return ((decimal)v).ToString("0.####", CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
		}

		public string Render()
		{
			StringBuilder sb = new StringBuilder();
			object title;
			sb.AppendLine(vars.TryGetValue("_title", out title) ? Str(title) : name);
			sb.AppendLine("[" + name + "]");
			if (header != null)
				foreach (DataColumn c in header.Table.Columns)
					if (Str(header[c]) != "") sb.AppendLine(c.ColumnName + ": " + Str(header[c]));
			foreach (KeyValuePair<string, object> v in vars)
				sb.AppendLine("@" + v.Key + ": " + Str(v.Value));
			foreach (DataTable t in data.Tables)
			{
				if (header != null && t.TableName == header.Table.TableName) continue;
				List<DataColumn> cols = t.Columns.Cast<DataColumn>().Where(c => t.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted && Str(r[c]) != "")).ToList();
				sb.AppendLine().AppendLine("== " + t.TableName + " ==").AppendLine(string.Join(" | ", cols.Select(c => c.ColumnName)));
				foreach (DataRow r in t.Rows)
					if (r.RowState != DataRowState.Deleted) sb.AppendLine(string.Join(" | ", cols.Select(c => Str(r[c]))));
			}
			return sb.ToString();
		}

		public void Preview()
		{
			Form f = new Form { Text = name, Width = 900, Height = 600, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
			TextBox t = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
			t.Text = string.Join("\r\n", Render().Split('\n').Select(l => l.TrimEnd('\r')));
			f.Controls.Add(t);
			f.Shown += (s, e) => t.Select(0, 0);
			f.KeyPreview = true;
			f.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) f.Close(); };
			f.ShowDialog();
			f.Dispose();
		}

		public List<string> Print(int copies, string printerName, string folder)
		{
			Directory.CreateDirectory(folder);
			string key = header == null ? "" : header.Table.Columns.Contains("stt_rec") ? Str(header["stt_rec"]) : header.Table.Columns.Contains("so_ct") ? Str(header["so_ct"]) : "";
			string text = "Printer: " + printerName + Environment.NewLine + Render();
			List<string> files = new List<string>();
			for (int n = 1; n <= copies; n++)
			{
				string file = Path.Combine(folder, name + "_" + key + "_" + n + ".txt");
				File.WriteAllText(file, text, Encoding.UTF8);
				files.Add(file);
			}
			return files;
		}
	}
}
