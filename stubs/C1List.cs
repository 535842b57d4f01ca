// Small stand-in replacing ComponentOne C1List (the style objects the combo designers set), built for WinForms controls.
using System.Drawing;

namespace C1.Win.C1List
{
	public enum LineStyleEnum { None, Single, Raised, Inset }
	public enum ComboStyleEnum { DropdownCombo, SimpleCombo, DropdownList }

	public class Style
	{
	}

	public class RowDivider
	{
		public Color Color { get; set; }
		public LineStyleEnum Style { get; set; }
	}
}
