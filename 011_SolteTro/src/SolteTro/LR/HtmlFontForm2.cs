// The font dialog of the chat editors (written from its callers, HtmlEdit2.ShowFontDialog and WeiXin's
// HtmlContentEdit): font name (comboBox1), size 1-7 (comboBox2) and colour (comboBox3; entry N sits at index N-1).
// The callers map the font list's index to the names they send; those names are hidden strings.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class HtmlFontForm2 : Form
    {
        public ComboBox comboBox1 = new ComboBox();
        public ComboBox comboBox2 = new ComboBox();
        public ComboBox comboBox3 = new ComboBox();

        public HtmlFontForm2()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 150);
            foreach (int id in new[] { 1746, 1762, 1774, 1786, 1798, 1810, 1822, 1834, 1848 })
                comboBox1.Items.Add(HtmlEdit2.GetResourceById(id));
            for (int i = 1; i <= 7; i++)
                comboBox2.Items.Add(i.ToString());
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (Color c in new[] { Color.Black, Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Magenta, Color.Cyan, Color.Gray })
                comboBox3.Items.Add(c.Name);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 115) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 115) };
            int y = 10;
            foreach (ComboBox box in new[] { comboBox1, comboBox2, comboBox3 })
            {
                box.SetBounds(10, y, 240, 24);
                Controls.Add(box);
                y += 33;
            }
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
