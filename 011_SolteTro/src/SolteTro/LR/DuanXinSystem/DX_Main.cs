// STAND-IN for the SMS system's main window (SolteTro.LR.DuanXinSystem), which the CRM main window opens for its SMS
// function: the SMS module (its screens and the SMS gateway it sends through) is not in the repository. A plain
// window that says so; nothing is sent.
using System.Windows.Forms;

namespace SolteTro.LR.DuanXinSystem
{
    public partial class DX_Main : Form
    {
        public DX_Main()
        {
            Text = "SMS";
            ClientSize = new System.Drawing.Size(400, 120);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "The SMS system is not part of this build." });
        }
    }
}
