// The password change LoginFrm_New opens when the server asks for one, which no file holds; written from its caller
// (it is given the old password). The new password, typed twice and passing PasswordStrength, is posted to the site
// server with the old one; the handler's path is a hidden string (a marker), so without that server the change fails
// and the error is shown.
using System.Drawing;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public class ResetPasswordFrm : Form
    {
        public string OldPwd;
        private const string ResetPath = "[str:ResetPasswordFrm.ResetPath]";
        private readonly TextBox newBox = new TextBox { Location = new Point(12, 12), Size = new Size(260, 21), UseSystemPasswordChar = true };
        private readonly TextBox confirmBox = new TextBox { Location = new Point(12, 42), Size = new Size(260, 21), UseSystemPasswordChar = true };

        public ResetPasswordFrm()
        {
            var ok = new Button { Location = new Point(116, 74), Text = "OK" };
            var cancel = new Button { Location = new Point(197, 74), Text = "Cancel", DialogResult = DialogResult.Cancel };
            this.ClientSize = new Size(284, 109);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.AddRange(new Control[] { newBox, confirmBox, ok, cancel });
            ok.Click += (s, e) => Save();
        }

        private void Save()
        {
            if (newBox.Text != confirmBox.Text || !PasswordStrength.PasswordCheck(newBox.Text))
            {
                MessageBox.Show(this, "[res:ResetPasswordFrm.Invalid]");
                return;
            }
            var http = new HttpHandler();
            http.AddPostKey("OldPwd", OldPwd ?? "");
            http.AddPostKey("NewPwd", newBox.Text);
            http.GetUrl(PublicData.Instance.serverurl + ResetPath);
            if (http.Error)
            {
                MessageBox.Show(this, http.ErrorMsg);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
