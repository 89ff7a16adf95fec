// The reply editor that SetCannFrm opens to add or edit a canned reply, which no file holds; written from its callers
// (SetCannFrm.4/.5): the title (textBox1), the hot key (m modifiers, k key; textBox2 shows it as SetCannFrm.ConvertHotKey
// writes it and takes a new one from the keys pressed in it) and the reply's html (htmlEdit21). The language is the one
// the hot key text is written for.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class CannEditFrm : FieldDialog
    {
        public TextBox textBox1, textBox2;
        public HtmlEdit2 htmlEdit21;
        public int m, k;
        private readonly string lng;

        public CannEditFrm(string lng)
        {
            this.lng = lng;
            textBox1 = AddRow("textBox1", new TextBox());
            textBox2 = AddRow("textBox2", new TextBox { ReadOnly = true });
            htmlEdit21 = AddRow("htmlEdit21", new HtmlEdit2 { Height = 160 });
            AddButtons();
            textBox2.KeyDown += OnHotKeyDown;
        }

        // Modifier bits as ConvertHotKey reads them: 2 Shift, 4 Control, 1 Alt; Delete or Back clears the key.
        private void OnHotKeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            Keys key = e.KeyCode;
            if (key == Keys.ShiftKey || key == Keys.ControlKey || key == Keys.Menu) return;
            bool clear = e.Modifiers == Keys.None && (key == Keys.Delete || key == Keys.Back);
            m = clear ? 0 : (e.Shift ? 2 : 0) | (e.Control ? 4 : 0) | (e.Alt ? 1 : 0);
            k = clear ? 0 : (int)key;
            textBox2.Text = SetCannFrm.ConvertHotKey(m, k, lng);
        }
    }
}
