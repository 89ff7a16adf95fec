/*
 * Part of the login form: it turns a callback query string into four values for
 * ProcessLoginCallback, prepares the form on load, and lets the user drag the window or a picture
 * box's parent with the mouse. Picture-box dragging shares the flag ys56heFiVbZ and offset
 * C4P6hyF0kaG: mouse-down sets both, mouse-move repositions the parent while the flag is set, and
 * mouse-up clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        private void HandleCallbackQuery(string query)
        {
            try
            {
                // Empty segments are dropped, so "a=1&&b=2" gives two parts.
                string[] parts = query.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    return;

                // Keys are matched case-insensitively and unknown keys are ignored. A repeated key
                // keeps its last value, and an absent one stays empty. The value is everything
                // after the first "=", so "cd=a=b" gives "a=b".
                string callback = "", cid = "", cname = "", cd = "";
                foreach (string part in parts)
                {
                    if (part.StartsWith("callback=", StringComparison.OrdinalIgnoreCase))
                        callback = part.Substring(part.IndexOf("=") + 1);
                    else if (part.StartsWith("cid=", StringComparison.OrdinalIgnoreCase))
                        cid = part.Substring(part.IndexOf("=") + 1);
                    else if (part.StartsWith("cname=", StringComparison.OrdinalIgnoreCase))
                        cname = part.Substring(part.IndexOf("=") + 1);
                    else if (part.StartsWith("cd=", StringComparison.OrdinalIgnoreCase))
                        cd = part.Substring(part.IndexOf("=") + 1);
                }
                ProcessLoginCallback(callback, cid, cname, cd);
            }
            catch (Exception ex)
            {
                // Any failure, such as a null query, is logged and not rethrown.
                Core.LogMsg("frmLogin.HandleCallbackQuery: " + ex.ToString());
            }
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            pcD6nSvPH9o.Visible = false;
            TnF6nqi3nAn.Text = "驗證碼";

            if (string.IsNullOrEmpty(Core.funcParm))
                Kf06ng4AZjF.Hide();

            // These handlers let the picture box drag its parent.
            Q596hvXlUXn.MouseDown += PictureBox_MouseDown;
            Q596hvXlUXn.MouseMove += PictureBox_MouseMove;
            Q596hvXlUXn.MouseUp += PictureBox_MouseUp;

            NrY6nXFo2ys.SetOwnerForm(this);
            NrY6nXFo2ys.SetTitleLabel(Ph46nPIDYKG);
            NrY6nXFo2ys.ShowQrCode();
        }

        private void DragWindow_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // Releasing capture first lets this system command hand the move to Windows, as if the
            // title bar were dragged.
            SendMessage(this.Handle, WM_SYSCOMMAND, 0xF012, 0);
        }

        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            ys56heFiVbZ = true;
            // The offset is stored negated. Pressing at (10,5) stores (-10,-5), so a cursor at
            // (300,200) moves the parent to (290,195).
            C4P6hyF0kaG = new Point(-e.X, -e.Y);
        }

        private void PictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            Point point;

            if (!ys56heFiVbZ)
                return;
            point = Control.MousePosition;
            point.Offset(C4P6hyF0kaG.X, C4P6hyF0kaG.Y);
            ((PictureBox)sender).Parent.Location = point;
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (!ys56heFiVbZ)
                return;
            // Clearing the flag makes later mouse moves do nothing.
            ys56heFiVbZ = false;
        }
    }
}
