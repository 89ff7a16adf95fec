// SendFileFrm's helpers that its code calls and no piece holds (written from their callers): the dialog font, the
// program's folder under My Documents, opening a link, and the small form that asks for a link to add.
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SendFileFrm
    {
        private static class CommonFunction
        {
            internal static object GetDefaultFont() => Control.DefaultFont;
            internal static void SetTextBoxStyle(TextBox box) => box.Font = Control.DefaultFont;
            /// <summary>The query the program appends to its server calls is not in the repo: none is added.</summary>
            internal static string GetUrlParams() => "";
            internal static void OpenUrl(string url) => Process.Start(url);
        }

        private static class AppConfig
        {
            internal static string GetAppFolderName() => Application.ProductName;
        }

        /// <summary>Asks for one link; OK returns it in textBox1.</summary>
        private class SendUrlEditForm2 : Form
        {
            internal readonly TextBox textBox1 = new TextBox { Dock = DockStyle.Top };

            internal SendUrlEditForm2()
            {
                Font = Control.DefaultFont;
                ClientSize = new Size(360, 60);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(196, 30) };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(278, 30) };
                Controls.AddRange(new Control[] { textBox1, ok, cancel });
                AcceptButton = ok;
                CancelButton = cancel;
            }
        }
    }
}
