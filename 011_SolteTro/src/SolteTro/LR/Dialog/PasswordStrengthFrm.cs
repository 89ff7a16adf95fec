// The notice LoginFrm_New shows after a sign-in whose password fails PasswordStrength, which no file holds; written
// from its caller. Its text is a marker.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class PasswordStrengthFrm : Form
    {
        public PasswordStrengthFrm()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(260, 48), Text = "[res:PasswordStrengthFrm.WeakPassword]" };
            var ok = new Button { Location = new Point(197, 70), Text = "OK", DialogResult = DialogResult.OK };
            this.ClientSize = new Size(284, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.Controls.AddRange(new Control[] { label, ok });
        }
    }
}
