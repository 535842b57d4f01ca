// Small stand-in replacing ComponentOne C1FlexGrid, built on a read-only WinForms DataGridView with its own cell editor; row 0 / column 0 are the fixed header row / column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public delegate void RowColEventHandler(object sender, RowColEventArgs e);

	public class RowColEventArgs : EventArgs
	{
		public RowColEventArgs(int row, int col)
		{
			Row = row;
			Col = col;
		}
		public int Row { get; private set; }
		public int Col { get; private set; }
		public bool Cancel { get; set; }
	}

	public class MultiColumnDictionary : OrderedDictionary
	{
		public MultiColumnDictionary(DataTable dt, string keyColumn, string[] displayColumns, int displayIndex)
		{
			if (dt == null) return;
			foreach (DataRow r in dt.Rows)
				if (!(r[keyColumn] is DBNull) && !Contains(r[keyColumn]))
					Add(r[keyColumn], Convert.ToString(r[displayColumns[displayIndex]]));
		}
	}

	public class Column
	{
		internal DataGridViewColumn c;
		internal DataColumn dc;
		IDictionary map;

		public Column()
		{
			AllowEditing = true;
		}
		/// <summary>
		/// Name is read-only here and comes from the bound data column, so it is empty for column
		/// 0; in C1FlexGrid it can be set.
		/// </summary>
		public string Name { get { return dc == null ? "" : dc.ColumnName; } }
		public string Caption { get { return c == null ? "" : c.HeaderText; } set { if (c != null) c.HeaderText = value; } }
		/// <summary>
		/// Non-positive widths are ignored in this stub, unlike C1FlexGrid, where a width of -1
		/// restores the default width.
		/// </summary>
		public int Width { get { return c == null ? 0 : c.Width; } set { if (c != null && value > 0) c.Width = value; } }
		public bool Visible { get { return c == null || c.Visible; } set { if (c != null) c.Visible = value; } }
		public bool AllowEditing { get; set; }
		public string Format
		{
			get { return c == null ? "" : c.DefaultCellStyle.Format; }
			set { if (c != null && !string.IsNullOrEmpty(value)) c.DefaultCellStyle.Format = value; }
		}
		public IDictionary DataMap
		{
			get { return map; }
			set { map = value; if (c != null && c.DataGridView != null) c.DataGridView.Invalidate(); }
		}
		internal object Display(object v)
		{
			foreach (DictionaryEntry de in map)
				if (C1FlexGrid.Same(de.Key, v)) return de.Value;
			return v;
		}
	}

	public class ColumnCollection : IEnumerable
	{
		internal List<Column> list = new List<Column>();
		public int Count { get { return list.Count; } }
		public Column this[int index] { get { return list[index]; } }
		public Column this[string name] { get { return list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)); } }
		public int IndexOf(Column c) { return list.IndexOf(c); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

		public void Move(int from, int to)
		{
			Column c = list[from];
			list.RemoveAt(from);
			list.Insert(to, c);
			for (int i = 1; i < list.Count; i++) list[i].c.DisplayIndex = i - 1;
		}
	}

	public class Row
	{
		internal Row(DataRowView drv) { DataSource = drv; }
		public object DataSource { get; private set; }
	}

	public class RowCollection
	{
		C1FlexGrid g;
		internal RowCollection(C1FlexGrid grid) { g = grid; }
		public int Count { get { return g.View == null ? 1 : g.View.Count + 1; } }
		/// <summary>
		/// Each index read builds a new Row around the data row, so two reads never give the same
		/// object; C1FlexGrid returns the same Row object each time.
		/// </summary>
		public Row this[int index] { get { return new Row(g.RowView(index)); } }
	}

	public class C1FlexGrid : UserControl
	{
		class Grid : DataGridView
		{
			protected override bool ProcessDialogKey(Keys k) { return (k & Keys.KeyCode) != Keys.Enter && base.ProcessDialogKey(k); }
			protected override bool ProcessDataGridViewKey(KeyEventArgs e) { return e.KeyCode == Keys.Enter || base.ProcessDataGridViewKey(e); }
		}
		class EditBox : TextBox
		{
			protected override bool IsInputKey(Keys k) { return IsEditKey(k) || base.IsInputKey(k); }
		}
		class EditCombo : ComboBox
		{
			protected override bool IsInputKey(Keys k) { return IsEditKey(k) || base.IsInputKey(k); }
		}
		class MapItem
		{
			public object Key;
			public string Text;
			public override string ToString() { return Text; }
		}

		protected DataGridView dg = new Grid();
		DataView view;
		ColumnCollection cols = new ColumnCollection();
		RowCollection rows;
		EditBox ed = new EditBox();
		EditCombo cb = new EditCombo();
		Control edCtl;
		int edRow, edCol;

		public event RowColEventHandler BeforeEdit;
		public event RowColEventHandler AfterEdit;
		public event RowColEventHandler AfterDeleteRow;

		public C1FlexGrid()
		{
			rows = new RowCollection(this);
			AllowEditing = true;
			AutoResize = true;
			cols.list.Add(new Column());
			dg.Dock = DockStyle.Fill;
			dg.ReadOnly = true;
			dg.EditMode = DataGridViewEditMode.EditProgrammatically;
			dg.AllowUserToAddRows = false;
			dg.AllowUserToDeleteRows = false;
			dg.AllowUserToResizeRows = false;
			dg.AutoGenerateColumns = false;
			dg.MultiSelect = false;
			dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dg.RowHeadersWidth = 24;
			ed.Visible = false;
			cb.Visible = false;
			cb.DropDownStyle = ComboBoxStyle.DropDownList;
			Controls.Add(ed);
			Controls.Add(cb);
			Controls.Add(dg);
			dg.CellFormatting += FormatCell;
			dg.CellPainting += PaintCell;
			dg.KeyDown += GridKeyDown;
			dg.KeyPress += GridKeyPress;
			dg.KeyUp += (s, e) => OnKeyUp(e);
			dg.MouseClick += GridMouseClick;
			dg.DoubleClick += (s, e) => OnDoubleClick(e);
			dg.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && !IsTag(Col)) StartEdit(null); };
			dg.Scroll += (s, e) => FinishEdit(true);
			ed.KeyDown += EditorKeyDown;
			cb.KeyDown += EditorKeyDown;
			ed.Leave += (s, e) => FinishEdit(true);
			cb.Leave += (s, e) => FinishEdit(true);
			cb.SelectionChangeCommitted += (s, e) => { if (!cb.DroppedDown) FinishEdit(true); };
			cb.DropDownClosed += (s, e) => FinishEdit(true);
		}

		public ColumnCollection Cols { get { return cols; } }
		public RowCollection Rows { get { return rows; } }
		public bool AllowEditing { get; set; }
		public bool AllowAddNew { get; set; }
		public bool AllowDelete { get; set; }
		public bool AutoResize { get; set; }
		public object DataSource { get { return view; } set { SetDataBinding(value, null); } }
		internal DataView View { get { return view; } }

		public int Row { get { return dg.CurrentCell == null ? -1 : dg.CurrentCell.RowIndex + 1; } }
		public int Col { get { return dg.CurrentCell == null ? 0 : ColIndex(dg.CurrentCell.ColumnIndex); } }

		public void SetDataBinding(object dataSource, string dataMember)
		{
			SetDataBinding(dataSource, dataMember, false);
		}

		public void SetDataBinding(object dataSource, string dataMember, bool hold)
		{
			FinishEdit(false);
			DataSet ds = dataSource as DataSet;
			DataTable dt = dataSource as DataTable;
			if (ds != null && !string.IsNullOrEmpty(dataMember)) dt = ds.Tables[dataMember];
			view = dataSource as DataView ?? (dt != null ? dt.DefaultView : null);
			dg.DataSource = null;
			dg.Columns.Clear();
			cols.list.RemoveRange(1, cols.list.Count - 1);
			if (view == null) return;
			foreach (DataColumn dc in view.Table.Columns)
			{
				DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
				c.Name = c.DataPropertyName = c.HeaderText = dc.ColumnName;
				// Headers never sort on click in this stub, unlike C1FlexGrid, whose AllowSorting
				// lets a header click sort by default.
				c.SortMode = DataGridViewColumnSortMode.NotSortable;
				// Date columns get a fixed day/month/year format here, whatever the current
				// culture; C1FlexGrid's default format follows the culture's short date.
				if (dc.DataType == typeof(DateTime)) c.DefaultCellStyle.Format = "dd/MM/yyyy";
				if (dc.DataType == typeof(decimal) || dc.DataType == typeof(double))
				{
					c.DefaultCellStyle.Format = "#,##0.######";
					c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				Column col = new Column();
				col.c = c;
				col.dc = dc;
				c.Tag = col;
				dg.Columns.Add(c);
				cols.list.Add(col);
			}
			dg.DataSource = view;
		}

		public void Select(int row, int col)
		{
			FinishEdit(true);
			MoveTo(row, col);
		}

		protected bool EditValue(int row, int col, object value)
		{
			FinishEdit(true);
			MoveTo(row, col);
			object v;
			if (!Begin(row, col) || !ToColumn(value, cols[col].dc, out v)) return false;
			Apply(row, col, v);
			return true;
		}

		internal DataRowView RowView(int row)
		{
			return view != null && row >= 1 && row <= view.Count ? view[row - 1] : null;
		}

		internal static bool Same(object a, object b)
		{
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture).Trim(), Convert.ToString(b, CultureInfo.InvariantCulture).Trim());
		}

		static bool IsEditKey(Keys k)
		{
			k &= Keys.KeyCode;
			return k == Keys.Enter || k == Keys.Escape || k == Keys.Tab;
		}

		protected override void OnContextMenuChanged(EventArgs e)
		{
			base.OnContextMenuChanged(e);
			dg.ContextMenu = ContextMenu;
		}

		int ColIndex(int gridColumn)
		{
			return gridColumn < 0 ? 0 : cols.IndexOf((Column)dg.Columns[gridColumn].Tag);
		}

		/// <summary>
		/// Only a column whose data column is named "tag" gets a check box here: it is painted by
		/// PaintCell, toggled by Space or a left click, and stored as 1 or 0. C1FlexGrid instead
		/// draws check boxes for Boolean columns and ignores the column name.
		/// </summary>
		bool IsTag(int col)
		{
			return col >= 1 && col < cols.Count && string.Equals(cols[col].Name, "tag", StringComparison.OrdinalIgnoreCase);
		}

		void MoveTo(int row, int col)
		{
			if (RowView(row) == null || row > dg.RowCount || col < 1 || col >= cols.Count) return;
			Column c = cols[col].Visible ? cols[col] : cols.list.Find(x => x.c != null && x.Visible);
			if (c != null) dg.CurrentCell = dg[c.c.Index, row - 1];
		}

		bool Begin(int row, int col)
		{
			DataRowView drv = RowView(row);
			if (!AllowEditing || drv == null || col < 1 || col >= cols.Count || !cols[col].AllowEditing || cols[col].dc.ReadOnly) return false;
			Tag = drv[cols[col].Name];
			RowColEventArgs a = new RowColEventArgs(row, col);
			if (BeforeEdit != null) BeforeEdit(this, a);
			return !a.Cancel;
		}

		void Apply(int row, int col, object value)
		{
			DataRowView drv = RowView(row);
			drv[cols[col].Name] = value;
			if (drv.IsEdit || drv.IsNew) drv.EndEdit();
			if (AfterEdit != null) AfterEdit(this, new RowColEventArgs(row, col));
		}

		static bool ToColumn(object v, DataColumn dc, out object r)
		{
			r = DBNull.Value;
			string s = v as string;
			Type t = dc.DataType;
			if (t == typeof(string))
			{
				r = v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
				return true;
			}
			if (v == null || v is DBNull || (s != null && s.Trim().Length == 0)) return true;
			try
			{
				if (s != null && t == typeof(DateTime)) r = C1.Win.C1Input.C1DateEdit.ParseDate(s) ?? (object)Convert.ToDateTime(s, CultureInfo.CurrentCulture);
				else r = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		void StartEdit(string typed)
		{
			int row = Row, col = Col;
			if (edCtl != null || !Begin(row, col)) return;
			Column c = cols[col];
			edRow = row;
			edCol = col;
			if (c.DataMap != null)
			{
				cb.Items.Clear();
				foreach (DictionaryEntry de in c.DataMap)
				{
					MapItem it = new MapItem();
					it.Key = de.Key;
					it.Text = Convert.ToString(de.Value);
					cb.Items.Add(it);
					if (Same(de.Key, Tag)) cb.SelectedItem = it;
				}
				edCtl = cb;
			}
			else
			{
				object v = Tag;
				ed.Text = typed ?? (v is DateTime ? ((DateTime)v).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture)
					: v is decimal ? ((decimal)v).ToString("0.##########", CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture));
				edCtl = ed;
			}
			Rectangle rc = dg.GetCellDisplayRectangle(c.c.Index, row - 1, false);
			rc.Offset(dg.Location);
			edCtl.Bounds = rc;
			edCtl.Visible = true;
			edCtl.BringToFront();
			edCtl.Focus();
			if (edCtl == ed) ed.Select(ed.Text.Length, 0);
		}

		void FinishEdit(bool commit)
		{
			Control e = edCtl;
			if (e == null) return;
			edCtl = null;
			object v = e == ed ? ed.Text : cb.SelectedItem == null ? Tag : ((MapItem)cb.SelectedItem).Key;
			if (e.ContainsFocus) dg.Focus();
			e.Visible = false;
			object r;
			if (commit && RowView(edRow) != null && ToColumn(v, cols[edCol].dc, out r)) Apply(edRow, edCol, r);
		}

		void MoveNext()
		{
			int row = Row, col = Col;
			for (int i = col + 1; i < cols.Count; i++)
				if (cols[i].Visible)
				{
					MoveTo(row, i);
					return;
				}
			if (RowView(row + 1) != null) MoveTo(row + 1, 1);
		}

		void Toggle(int row, int col)
		{
			object v;
			if (Begin(row, col) && ToColumn(Same(Tag, 1) || Same(Tag, true) ? 0 : 1, cols[col].dc, out v)) Apply(row, col, v);
		}

		void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) FinishEdit(false);
			else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
			{
				object v;
				if (sender == ed && !ToColumn(ed.Text, cols[edCol].dc, out v)) ed.SelectAll();
				else
				{
					FinishEdit(true);
					MoveNext();
				}
			}
			else return;
			e.Handled = e.SuppressKeyPress = true;
		}

		void GridKeyDown(object sender, KeyEventArgs e)
		{
			int row = Row, col = Col;
			DataRowView drv = RowView(row);
			if (e.KeyCode == Keys.Enter)
			{
				OnKeyDown(e);
				if (!e.Handled) StartEdit(null);
			}
			else if (e.KeyCode == Keys.F2) StartEdit(null);
			else if (e.KeyCode == Keys.Space && IsTag(col)) Toggle(row, col);
			else if (e.KeyCode == Keys.Delete && AllowDelete && drv != null)
			{
				drv.Delete();
				if (AfterDeleteRow != null) AfterDeleteRow(this, new RowColEventArgs(row, col));
			}
			else if (e.KeyCode == Keys.Down && AllowAddNew && AllowEditing && view != null && row == view.Count)
			{
				// Pressing Down on the last row appends a row and ends its edit at once. In
				// C1FlexGrid, AllowAddNew instead shows a separate new-row template at the bottom
				// of the grid.
				view.AddNew().EndEdit();
				MoveTo(view.Count, col);
			}
			else
			{
				OnKeyDown(e);
				return;
			}
			e.Handled = e.SuppressKeyPress = true;
		}

		void GridKeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar) || IsTag(Col)) return;
			StartEdit(e.KeyChar.ToString());
			e.Handled = true;
		}

		void GridMouseClick(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo h = dg.HitTest(e.X, e.Y);
			if (e.Button == MouseButtons.Left && h.Type == DataGridViewHitTestType.Cell && IsTag(ColIndex(h.ColumnIndex)))
				Toggle(h.RowIndex + 1, ColIndex(h.ColumnIndex));
			OnMouseClick(e);
		}

		void FormatCell(object sender, DataGridViewCellFormattingEventArgs e)
		{
			Column c = e.ColumnIndex < 0 ? null : dg.Columns[e.ColumnIndex].Tag as Column;
			if (c != null && c.DataMap != null && e.RowIndex >= 0)
			{
				e.Value = c.Display(e.Value);
				e.FormattingApplied = true;
			}
		}

		void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || !IsTag(ColIndex(e.ColumnIndex))) return;
			e.PaintBackground(e.CellBounds, true);
			Rectangle b = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2, 13, 13);
			ControlPaint.DrawCheckBox(e.Graphics, b, Same(e.Value, 1) || Same(e.Value, true) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
			e.Handled = true;
		}
	}
}
