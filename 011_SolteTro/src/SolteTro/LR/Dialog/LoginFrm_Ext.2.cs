/*
 * Event handlers for a login form: two copy the second login button's image into the logo picture
 * box, and one builds an icon-only three-item status menu and shows it at the cursor.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class LoginFrm_Ext : Form
    {
        private void RefreshPressedIcon(object sender, EventArgs e)
        {
            // Shows whatever image the second login button holds at this moment.
            this.logoPictureBox.Image = this.loginButton2.Image;
        }

        private void RefreshHoverIcon(object sender, EventArgs e)
        {
            this.logoPictureBox.Image = this.loginButton2.Image;
        }

        /// <summary>
        /// 在鼠标位置弹出状态菜单
        /// </summary>
        private void BuildTrayMenu(object sender, EventArgs e)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Clear();
            // Items have empty text and share one click handler, so the handler has to tell them
            // apart by sender.
            menu.Items.Add("", this.connectedImage, new EventHandler(this.OnMenuItemClick));
            menu.Items.Add("", this.awayIcon, new EventHandler(this.OnMenuItemClick));
            menu.Items.Add("", this.busyIcon, new EventHandler(this.OnMenuItemClick));

            menu.Items[0].Size = new Size(120, 12);
            menu.Items[1].Size = new Size(120, 12);
            menu.Items[2].Size = new Size(120, 12);

            // With AutoSize off, layout keeps the fixed 120x12 size set above instead of
            // recomputing it.
            menu.Items[0].AutoSize = false;
            menu.Items[1].AutoSize = false;
            menu.Items[2].AutoSize = false;

            menu.Items[0].ImageScaling = ToolStripItemImageScaling.None;
            menu.Items[1].ImageScaling = ToolStripItemImageScaling.None;
            menu.Items[2].ImageScaling = ToolStripItemImageScaling.None;

            // MousePosition is in screen coordinates, but Show(control, point) expects a point
            // relative to this form, hence PointToClient.
            menu.Show(this, this.PointToClient(Control.MousePosition));
        }
    }
}
