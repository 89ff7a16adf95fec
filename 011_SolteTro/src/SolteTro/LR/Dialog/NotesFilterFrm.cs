// The notes' filter dialog that ViewNoteFrm opens (FilterNotesClick), which no file holds (written from its caller):
// the sender, the department, the state pair, the note number, a keyword and the note kind (the caller fills the lists
// and reads the texts back). The captions are hidden strings (markers).
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class NotesFilterFrm : FieldDialog
    {
        public ComboBox comboBox1, comboBox2, comboBox3, comboBox4, comboBox5;
        public TextBox textBox1;

        public NotesFilterFrm()
        {
            comboBox1 = AddRow("[str:NotesFilterFrm.comboBox1]", new ComboBox());
            comboBox2 = AddRow("[str:NotesFilterFrm.comboBox2]", new ComboBox());
            comboBox3 = AddRow("[str:NotesFilterFrm.comboBox3]", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox4 = AddRow("[str:NotesFilterFrm.comboBox4]", new ComboBox());
            textBox1 = AddRow("[str:NotesFilterFrm.textBox1]", new TextBox());
            comboBox5 = AddRow("[str:NotesFilterFrm.comboBox5]", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            AddButtons();
        }
    }
}
