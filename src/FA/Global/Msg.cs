/*
 * MessageBox wrappers whose captions follow M_LAN.
 */
using System.Windows.Forms;

namespace FA.Global
{
    public class Msg
    {
        public static void Alert(string message)
        {
            Alert(message, Public.M_LAN == "E" ? "Message" : "Thông báo");
        }

        public static void Alert(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static int Question(string message, int defaultButton)
        {
            // Returns 1 for Yes and 0 for No; a defaultButton of 2 makes No the default, and any
            // other value makes Yes the default.
            DialogResult result = MessageBox.Show(message, Public.M_LAN == "E" ? "Question" : "Hỏi", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, defaultButton == 2 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
            return result == DialogResult.Yes ? 1 : 0;
        }
    }
}
