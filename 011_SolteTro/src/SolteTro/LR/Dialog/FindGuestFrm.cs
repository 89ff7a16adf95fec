// The visitor search box that MainFrm opens (OnFindGuestClick), which no file holds (written from its caller): the
// text to find and the three fields it is looked for in (name, and two fields whose names are hidden strings).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class FindGuestFrm : FieldDialog
    {
        public TextBox textBox1;
        public CheckBox checkBox1, checkBox2, checkBox3;

        public FindGuestFrm()
        {
            textBox1 = AddRow("查找", new TextBox());
            checkBox1 = AddRow("", new CheckBox { Text = "名称" });
            checkBox2 = AddRow("", new CheckBox { Text = "[str:16260]" });
            checkBox3 = AddRow("", new CheckBox { Text = "[str:16246]" });
            AddButtons();
        }
    }
}
