// Small stand-in replacing ComponentOne C1Input (enums, validation objects, text/date/numeric editors), built on WinForms TextBox.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
	public enum FormatTypeEnum { DefaultFormat, ShortDate, Numeric }
	[Flags]
	public enum DropDownControlButtonFlags { None = 0, DropDown = 1 }
	public enum PostValidationTypeEnum { Required, RangeValidator, PostValidatingEvent }
	public enum PreValidationTypeEnum { Required, Mask, PreValidatingEvent }
	[Flags]
	public enum PreValidationInheritFlags { None = 0, CaseSensitive = 1, TrimStart = 2, TrimEnd = 4, KeyMask = 32, RangeMinMax = 64, RangeLength = 128 }

	public class PostValidation
	{
		public PostValidationTypeEnum Validation { get; set; }
	}

	public class PreValidation
	{
		public PreValidationTypeEnum Validation { get; set; }
		public PreValidationInheritFlags Inherit { get; set; }
	}

	public class C1TextBox : TextBox, ISupportInitialize
	{
		PostValidation post = new PostValidation();
		PreValidation pre = new PreValidation();
		public event EventHandler ValueChanged;
		public FormatTypeEnum FormatType { get; set; }
		public DropDownControlButtonFlags VisibleButtons { get; set; }
		public bool EmptyAsNull { get; set; }
		/// <summary>
		/// The validation settings are stored but never checked in this stub, while C1TextBox
		/// applies them when the value is validated.
		/// </summary>
		public PostValidation PostValidation { get { return post; } }
		public PreValidation PreValidation { get { return pre; } }

		[Bindable(true), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Value
		{
			get { return ParseText(Text); }
			set
			{
				string s = FormatValue(value);
				if (s != Text) Text = s;
				Binding b = DataBindings["Value"];
				if (BoundDiffers(b)) b.WriteValue();
			}
		}

		bool BoundDiffers(Binding b)
		{
			BindingManagerBase m = b == null ? null : b.BindingManagerBase;
			if (m == null || m.Count == 0 || m.Position < 0) return false;
			PropertyDescriptor p = m.GetItemProperties().Find(b.BindingMemberInfo.BindingField, true);
			if (p == null) return false;
			object v = p.GetValue(m.Current);
			return !string.Equals(FormatValue(v).Trim(), Text.Trim(), StringComparison.OrdinalIgnoreCase);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			Binding b = DataBindings["Value"];
			DataSourceUpdateMode mode = b == null ? DataSourceUpdateMode.Never : b.DataSourceUpdateMode;
			if (b != null && !BoundDiffers(b)) b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
			try
			{
				base.OnValidating(e);
			}
			finally
			{
				if (b != null) b.DataSourceUpdateMode = mode;
			}
		}

		protected virtual object ParseText(string s)
		{
			return EmptyAsNull && s.Length == 0 ? null : s;
		}

		protected virtual string FormatValue(object v)
		{
			return v == null || v is DBNull ? "" : Convert.ToString(v);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null) ValueChanged(this, e);
		}

		protected override void OnLeave(EventArgs e)
		{
			string s = FormatValue(Value);
			if (s != Text) Text = s;
			base.OnLeave(e);
		}

		/// <summary>
		/// Both methods are empty here, so nothing is deferred between them; C1TextBox uses them to
		/// hold initialization until EndInit.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class C1DateEdit : C1TextBox
	{
		static readonly string[] formats = { "d/M/yyyy", "d/M/yy", "d-M-yyyy", "d.M.yyyy", "yyyy-M-d", "ddMMyyyy", "ddMMyy", "d/M/yyyy H:mm:ss", "yyyy-M-d H:mm:ss" };

		public C1DateEdit()
		{
			FormatType = FormatTypeEnum.ShortDate;
			EmptyAsNull = true;
		}

		internal static DateTime? ParseDate(string s)
		{
			DateTime d;
			s = s.Trim();
			// Dates are read only in these fixed day-first patterns with the invariant culture,
			// whereas C1DateEdit follows its edit format and the current culture.
			if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d.Date;
			if (DateTime.TryParseExact(s, "d/M", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d.Date;
			return null;
		}

		protected override object ParseText(string s)
		{
			return ParseDate(s);
		}

		protected override string FormatValue(object v)
		{
			if (v is string) v = ParseText((string)v);
			return v is DateTime && (DateTime)v != DateTime.MinValue ? ((DateTime)v).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : "";
		}
	}

	public class C1NumericEdit : C1TextBox
	{
		public C1NumericEdit()
		{
			FormatType = FormatTypeEnum.Numeric;
			EmptyAsNull = true;
		}

		protected override object ParseText(string s)
		{
			decimal d;
			if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
			if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
			return null;
		}

		protected override string FormatValue(object v)
		{
			if (v is string) v = ParseText((string)v);
			if (v == null || v is DBNull) return "";
			return Convert.ToDecimal(v).ToString("#,##0.######", CultureInfo.CurrentCulture);
		}
	}
}
