// The sign-in's IPSN confirmation (LoginFrm_New opens it when the server's reply carries one), which no file holds;
// written from its caller: it shows the value and OK retries the sign-in. Its text is a marker.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class IpsnConfirmForm : Form
    {
        public string IPSN;

        public IpsnConfirmForm()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(260, 48) };
            var ok = new Button { Location = new Point(116, 70), Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Location = new Point(197, 70), Text = "Cancel", DialogResult = DialogResult.Cancel };
            this.ClientSize = new Size(284, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.AddRange(new Control[] { label, ok, cancel });
            this.Load += (s, e) => label.Text = "[res:IpsnConfirmForm.Confirm] " + IPSN;
        }
    }
}
