// The viewer the task run window opens on a task's picture (written from its caller): a window showing the
// content at the address it is given.
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class HtmlContentShow : Form
    {
        public HtmlContentShow(string url)
        {
            Text = url;
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, ImageLocation = url });
        }
    }
}
