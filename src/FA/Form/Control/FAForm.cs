/*
 * On load, the form walks its control tree and replaces the caption of each control tagged
 * "#L=id#" with the text of message id; the other classes derive from standard controls and add
 * nothing.
 */
using System;

namespace FA.Form.Control
{
    public class FAForm : System.Windows.Forms.Form
    {
        protected override void OnLoad(EventArgs e)
        {
            // Captions are set before base.OnLoad, so Load handlers already see the translated
            // text.
            SetCaptions(this);
            base.OnLoad(e);
        }

        private static void SetCaptions(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                string tag = c.Tag as string;
                // Length > 4 requires a non-empty id inside "#L=" and "#"; "#L=101#" yields
                // Substring(3, 3) = "101". An empty message keeps the caption set at design time.
                if (tag != null && tag.Length > 4 && tag.StartsWith("#L=") && tag.EndsWith("#"))
                {
                    string text = FA.Global.Message.Str(tag.Substring(3, tag.Length - 4));
                    if (text != "" && c is FALabel) ((FALabel)c).Value = text;
                    else if (text != "") c.Text = text;
                }
                SetCaptions(c);
            }
        }
    }

    public class FAGroupBox : System.Windows.Forms.GroupBox
    {
    }

    public class FAButton : System.Windows.Forms.Button
    {
    }

    public class FATabControl : System.Windows.Forms.TabControl
    {
    }
}
