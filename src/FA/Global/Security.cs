/*
 * Handles sign-in against the users table on the system connection and the rights check. isLogin
 * shows LoginForm, whose OK button calls Login. A successful Login copies the user's row into
 * Session. CheckRights reads those Session values, so it relies on an earlier Login.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FA.Global
{
    public class Security
    {
        public static bool isLogin()
        {
            using (LoginForm form = new LoginForm())
            {
                // True only when the dialog ended with OK, which LoginForm sets after Login
                // succeeds.
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        public static bool Login(string userName, string password)
        {
            DataSet ds = new DataSet();
            // The password is hashed by the database's md5 function and compared there; quotes in
            // both inputs are doubled.
            if (!Sql.SQLRetrieve(Public.syscn, string.Format("SELECT * FROM users WHERE user_name = '{0}' AND password = md5('{1}')",
                userName.Replace("'", "''"), password.Replace("'", "''")), "users", ref ds))
                throw new DataException(Public.M_LAN == "E" ? "Cannot read the users from the database." : "Không đọc được người dùng từ cơ sở dữ liệu.");
            // No returned table or no matching row both mean wrong credentials.
            if (ds.Tables["users"] == null || ds.Tables["users"].Rows.Count == 0) return false;
            DataRow user = ds.Tables["users"].Rows[0];
            Session.CurrUserId = Public.Get_Int(user["user_id"]);
            Session.UserName = Public.Get_String(user["user_name"]);
            Session.Is_Admin = Public.Get_Int(user["is_admin"]) == 1;
            Session.DfUnit = Public.Get_String(user["ma_dvcs"]);
            Session.Rights = Public.Get_String(user["rights"]);
            Session.Branches = Public.Get_String(user["branches"]);
            return true;
        }

        public static bool CheckRights(string right)
        {
            // Admins pass every check; other users need the right in Session.Rights as tested by
            // Strings.InList.
            return Session.Is_Admin || Strings.InList(Session.Rights, right);
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so the dialog stays open after a failed
        /// attempt.
        /// </summary>
        private class LoginForm : System.Windows.Forms.Form
        {
            private TextBox txtUser = new TextBox();
            private TextBox txtPassword = new TextBox();
            private Label lblError = new Label();
            /// <summary>
            /// Counts wrong credentials only. The third one closes the dialog with Cancel, and
            /// database errors are not counted.
            /// </summary>
            private int tries;

            public LoginForm()
            {
                bool en = Public.M_LAN == "E";
                Text = en ? "Login" : "Đăng nhập";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                ClientSize = new Size(300, 130);
                Controls.Add(new Label { Text = en ? "User name" : "Tên đăng nhập", Location = new Point(10, 14), AutoSize = true });
                Controls.Add(new Label { Text = en ? "Password" : "Mật khẩu", Location = new Point(10, 44), AutoSize = true });
                txtUser.SetBounds(110, 10, 180, 20);
                txtPassword.SetBounds(110, 40, 180, 20);
                txtPassword.UseSystemPasswordChar = true;
                lblError.SetBounds(10, 70, 280, 20);
                lblError.ForeColor = Color.Red;
                Button ok = new Button { Text = en ? "&OK" : "&Nhận", Location = new Point(130, 95) };
                Button cancel = new Button { Text = en ? "&Cancel" : "&Hủy", Location = new Point(215, 95), DialogResult = DialogResult.Cancel };
                ok.Click += delegate
                {
                    try
                    {
                        if (Login(txtUser.Text, txtPassword.Text))
                            DialogResult = DialogResult.OK;
                        else if (++tries >= 3)
                            DialogResult = DialogResult.Cancel;
                        else
                            lblError.Text = en ? "Wrong user name or password." : "Sai tên đăng nhập hoặc mật khẩu.";
                    }
                    catch (DataException ex)
                    {
                        lblError.Text = ex.Message;
                    }
                };
                Controls.AddRange(new Control[] { txtUser, txtPassword, lblError, ok, cancel });
                // Enter triggers OK and Escape triggers Cancel.
                AcceptButton = ok;
                CancelButton = cancel;
            }
        }
    }
}
