// The dialog ViewNoteFrm opens to act on a note (OnAddActionClicked), which no file holds (written from its caller): a
// comment appended to the note's history, and whether the action is an attachment (radioButton1) or not. The captions
// are hidden strings (markers).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ActNoteFrm : FieldDialog
    {
        public TextBox textBox1;
        public RadioButton radioButton1, radioButton2;

        public ActNoteFrm()
        {
            radioButton1 = AddRow("", new RadioButton { Text = "[str:ActNoteFrm.radioButton1]" });
            radioButton2 = AddRow("", new RadioButton { Text = "[str:ActNoteFrm.radioButton2]", Checked = true });
            textBox1 = AddRow("[str:ActNoteFrm.textBox1]", new TextBox { Multiline = true, Height = 80 });
            AddButtons();
        }
    }
}
