/*
 * Input controls that save their value on focus entry as OldValue; FATextBoxPadL can strip leading
 * whitespace on both parse and format, and FALabel exposes Text as a bindable Value and raises
 * ValueChanged on each text change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1Input;

namespace FA.Form.Control
{
    public class FATextBox : C1TextBox
    {
        public object OldValue { get; set; }
        /// <summary>
        /// AttachInGrid, Items and BorderColor are only stored; nothing in this class reads them.
        /// </summary>
        public bool AttachInGrid { get; set; }
        public string Items { get; set; }
        public Color BorderColor { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            // Read before base.OnEnter, so it holds the value the control had on arrival.
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    public class FATextBoxPadL : FATextBox
    {
        public bool TrimStart { get; set; }

        /// <summary>
        /// The same trim applies on parse and format, so "  12" is both displayed and parsed as
        /// "12".
        /// </summary>
        protected override object ParseText(string s)
        {
            return base.ParseText(TrimStart ? s.TrimStart() : s);
        }

        protected override string FormatValue(object v)
        {
            return TrimStart ? base.FormatValue(v).TrimStart() : base.FormatValue(v);
        }
    }

    public class FADateTime : C1DateEdit
    {
        public object OldValue { get; set; }
        public bool AttachInGrid { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    public class FANumeric : C1NumericEdit
    {
        public object OldValue { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            OldValue = Value;
            base.OnEnter(e);
        }
    }

    /// <summary>
    /// FANumericSoLuong and FANumericTyGia add nothing to FANumeric.
    /// </summary>
    public class FANumericSoLuong : FANumeric
    {
    }

    public class FANumericTyGia : FANumeric
    {
    }

    public class FALabel : System.Windows.Forms.Label, ISupportInitialize
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// null and DBNull show as empty text, and other values go through Convert.ToString; the
        /// getter returns Text, so a bound value reads back as a string.
        /// </summary>
        [Bindable(true)]
        public object Value
        {
            get { return Text; }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Fires on every Text change, including direct assignments and changes pushed by a
            // binding.
            if (ValueChanged != null) ValueChanged(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
