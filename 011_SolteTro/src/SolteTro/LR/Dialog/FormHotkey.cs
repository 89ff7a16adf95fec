// The hot-key picker the settings dialogs open (FormHotkey), which no file holds; written from its callers: it shows
// the current key text, takes the next key pressed with its modifiers, and hands back the modifiers (Shift 1, Ctrl 2,
// Alt 4, the mask the hot-key texts are made from) and the key.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class FormHotkey : Form
    {
        public int m_Modifiers;
        public Keys key;
        private readonly TextBox keyBox = new TextBox { Location = new Point(12, 12), Size = new Size(260, 21), ReadOnly = true };

        public FormHotkey(string current)
        {
            var ok = new Button { Location = new Point(116, 44), Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Location = new Point(197, 44), Text = "Cancel", DialogResult = DialogResult.Cancel };
            this.ClientSize = new Size(284, 79);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = cancel;
            this.Controls.AddRange(new Control[] { keyBox, ok, cancel });
            keyBox.Text = current;
            keyBox.KeyDown += OnKeyDown;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
                return;
            m_Modifiers = (e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0);
            key = e.KeyCode;
            keyBox.Text = (e.Control ? "Ctrl+" : "") + (e.Alt ? "Alt+" : "") + (e.Shift ? "Shift+" : "") + e.KeyCode;
            e.SuppressKeyPress = true;
        }
    }
}
