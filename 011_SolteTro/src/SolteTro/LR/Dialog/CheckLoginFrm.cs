// The sign-in's verification-code dialog (LoginFrm_New opens it on the server's reply), which no file holds; written
// from its caller: it is given the site id and operator name, is told when the last code was wrong, and hands back the
// code typed. Its texts are strings the repo does not hold (markers).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class CheckLoginFrm : Form
    {
        public string id;
        public string name;
        public string vcode;
        public bool vcodeerr;
        private readonly Label label = new Label { Location = new Point(12, 12), Size = new Size(260, 36) };
        private readonly TextBox codeBox = new TextBox { Location = new Point(12, 52), Size = new Size(260, 21) };
        private readonly Button okButton = new Button { Location = new Point(116, 84), Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Location = new Point(197, 84), Text = "Cancel", DialogResult = DialogResult.Cancel };

        public CheckLoginFrm()
        {
            this.ClientSize = new Size(284, 119);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { label, codeBox, okButton, cancelButton });
            this.Load += (s, e) => label.Text = (vcodeerr ? "[res:CheckLoginFrm.CodeWrong] " : "[res:CheckLoginFrm.EnterCode] ") + id + " " + name;
            okButton.Click += (s, e) => vcode = codeBox.Text.Trim();
        }
    }
}
