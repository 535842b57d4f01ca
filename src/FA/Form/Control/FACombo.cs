/*
 * A drop-down-list combo whose items are FAList pairs that show Display and match by Value. The
 * Value property does the selecting: with a DataSource it uses the base SelectedValue, and
 * otherwise it selects the first FAList whose Value equals the trimmed string of the assigned
 * value. A value with no match is kept in pending and returned until an item is selected, so a
 * value assigned before the items are loaded is applied again when the List setter refills them.
 * ValueChanged is raised on every selected-index change, and OldValue records the value on focus
 * entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1List;

namespace FA.Form.Control
{
    /// <summary>
    /// ToString returns Display, which is the text the ComboBox shows for each item.
    /// </summary>
    public class FAList
    {
        public string Display { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Display;
        }
    }

    public class FACombo : ComboBox, ISupportInitialize
    {
        /// <summary>
        /// The last assigned value, returned by Value while no FAList item is selected.
        /// </summary>
        private object pending;
        private List<Image> images = new List<Image>();
        private RowDivider rowDivider = new RowDivider();

        public event EventHandler ValueChanged;

        public FACombo()
        {
            // DropDownList stops free typing, so only listed items can become the selection.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// This class stores the properties from here to PropBag but never reads them; Images and
        /// RowDivider return fixed instances.
        /// </summary>
        public object OldValue { get; set; }
        public char AddItemSeparator { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public Style CaptionStyle { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public ComboStyleEnum ComboStyle { get; set; }
        public int ContentHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Font EditorFont { get; set; }
        public Color EditorForeColor { get; set; }
        public int EditorHeight { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public List<Image> Images { get { return images; } }
        public string ItemsString { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get; set; }
        public Style OddRowStyle { get; set; }
        public RowDivider RowDivider { get { return rowDivider; } }
        public Color RowSubDividerColor { get; set; }
        public Style SelectedStyle { get; set; }
        public Style Style { get; set; }
        public string PropBag { get; set; }

        /// <summary>
        /// The getter skips items that are not FAList. The setter saves Value before Clear, which
        /// drops the selection, and assigns it again afterwards so the same code is reselected or
        /// stays pending.
        /// </summary>
        public FAList[] List
        {
            get
            {
                List<FAList> list = new List<FAList>();
                foreach (object o in Items)
                    if (o is FAList) list.Add((FAList)o);
                return list.ToArray();
            }
            set
            {
                object v = Value;
                Items.Clear();
                if (value != null) Items.AddRange(value);
                Value = v;
            }
        }

        public FAList select
        {
            get { return SelectedItem as FAList; }
            // Goes through Value by the item's code, so a different FAList object with the same
            // Value selects the listed item.
            set { Value = value == null ? null : value.Value; }
        }

        /// <summary>
        /// Codes and captions are trimmed, so a padded value such as "01  " becomes "01" and
        /// matches the trimmed comparison in Value; a null table empties the list.
        /// </summary>
        public void SetItems(DataTable dt, string valueMember, string displayMember)
        {
            List<FAList> list = new List<FAList>();
            if (dt != null)
                foreach (DataRow r in dt.Rows)
                {
                    FAList item = new FAList();
                    item.Value = FA.Global.Public.Get_String(r[valueMember]).Trim();
                    item.Display = FA.Global.Public.Get_String(r[displayMember]).Trim();
                    list.Add(item);
                }
            List = list.ToArray();
        }

        [Bindable(true), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get
            {
                if (DataSource != null) return base.SelectedValue;
                FAList item = SelectedItem as FAList;
                // With no FAList selected, the pending value is returned, so callers read back
                // what they assigned even before a match exists.
                return item != null ? item.Value : pending;
            }
            set
            {
                // DBNull is stored as null.
                pending = value is DBNull ? null : value;
                if (DataSource != null)
                {
                    base.SelectedValue = pending;
                    return;
                }
                // The comparison is exact and case-sensitive on trimmed strings; e.g. assigning 5
                // matches an item whose Value is "5".
                string s = FA.Global.Public.Get_String(pending).Trim();
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                    if (Items[i] is FAList && ((FAList)Items[i]).Value == s) index = i;
                // No match gives -1, which clears the selection; the index is assigned only when
                // it differs from the current one.
                if (index != SelectedIndex) SelectedIndex = index;
            }
        }

        /// <summary>
        /// Hides the base property so both names run the Value logic; code holding a plain ComboBox
        /// reference still reaches the base member.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object SelectedValue
        {
            get { return Value; }
            set { Value = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Once a real item is selected the pending value is dropped; a deselection made by the
            // Value setter keeps its unmatched value.
            if (SelectedItem is FAList) pending = null;
            if (ValueChanged != null) ValueChanged(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Captured before base.OnEnter, so Enter handlers can compare later edits against it.
            OldValue = Value;
            base.OnEnter(e);
        }

        /// <summary>
        /// BeginInit and EndInit are empty bodies that satisfy ISupportInitialize.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
