using SolteTro.LR;
using SolteTro.LR.Dialog;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SolteTro.LR.Dialog;
public partial class LoginFrm_Ext : Form
{
    /// <summary>
    /// Splits the sign-in block into entries and keeps four recognised values by key prefix,
    /// matched without regard to case. Any failure is swallowed, so bad input leaves the form
    /// unchanged.
    /// </summary>
    private void ParseLoginData(string a)
    {
        try
        {
            string[] b = a.Split(new string[1]
            {
                GetString(40770)
            }, StringSplitOptions.RemoveEmptyEntries);
            if (b.Length == 0)
            {
                return;
            }
            string c = string.Empty;
            string d = string.Empty;
            string e = string.Empty;
            string g = string.Empty;
            foreach (string h in b)
            {
                if (h.StartsWith(GetString(454538), StringComparison.OrdinalIgnoreCase))
                {
                    // Takes everything after the first separator. If there is no separator,
                    // IndexOf gives -1, so the whole entry is kept.
                    c = h.Substring(h.IndexOf(GetString(40784)) + 1);
                }
                else if (h.StartsWith(GetString(454558), StringComparison.OrdinalIgnoreCase))
                {
                    d = h.Substring(h.IndexOf(GetString(40784)) + 1);
                }
                else if (h.StartsWith(GetString(454570), StringComparison.OrdinalIgnoreCase))
                {
                    e = h.Substring(h.IndexOf(GetString(40784)) + 1);
                }
                else if (h.StartsWith(GetString(454582), StringComparison.OrdinalIgnoreCase))
                {
                    g = h.Substring(h.IndexOf(GetString(40784)) + 1);
                }
            }
            // Keys that are absent are passed on as empty strings. If a key repeats, the last
            // entry wins.
            ApplyLoginData(c, d, e, g);
        }
        catch
        {
        }
    }

    private void HandleFormLoad(object a, EventArgs b)
    {
        helpLink.Visible = false;
        confirmButton.Text = GetString(6962);
        if (CheckLoginOption(GetLoginOption()))
        {
            UpdateLoginButton(loginButton2);
        }
        dragSurface.MouseDown += HandleDragStart;
        dragSurface.MouseMove += HandleDragMove;
        dragSurface.MouseUp += HandleDragEnd;
        SetQrCodeOwner(qrCodeLogin, this);
        SetQrCodeStatusLabel(qrCodeLogin, statusLabel2);
        InitializeQrCode(qrCodeLogin);
    }

    /// <summary>
    /// Hands the drag to Windows: releasing capture lets the system start a native window move
    /// (WM_SYSCOMMAND with a move command) from this mouse-down.
    /// </summary>
    private void HandleTitleBarMouseDown(object a, MouseEventArgs b)
    {
        ReleaseCapture();
        SendMessage(Handle, 274, 61458, 0);
    }

    private void HandleDragStart(object a, MouseEventArgs b)
    {
        if (b.Button != MouseButtons.Left)
        {
            return;
        }
        // The offset is stored negated, so adding it to the screen cursor position gives the
        // top-left of the window.
        dragOffset = new Point(-b.X, -b.Y);
        isDragging = true;
    }

    private void HandleDragMove(object a, MouseEventArgs b)
    {
        if (!isDragging)
        {
            return;
        }
        // Screen coordinates are used so the offset stays steady while the window moves under the
        // cursor.
        Point point = Control.MousePosition;
        point.Offset(dragOffset.X, dragOffset.Y);
        ((PictureBox)a).Parent.Location = point;
    }

    private void HandleDragEnd(object a, MouseEventArgs b)
    {
        if (isDragging)
        {
            isDragging = false;
        }
    }
}
