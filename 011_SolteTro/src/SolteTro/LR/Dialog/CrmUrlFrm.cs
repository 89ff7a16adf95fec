// The visitor's CRM record editor that MainFrm opens (OnCrmUrlClick), which no file holds (written from its caller):
// the contact id is shown, the name and the note are edited.
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class CrmUrlFrm : FieldDialog
    {
        public TextBox textBox2, textBox4, textBox7;

        public CrmUrlFrm()
        {
            textBox2 = AddRow("ID", new TextBox { ReadOnly = true });
            textBox4 = AddRow("名称", new TextBox());
            textBox7 = AddRow("备注", new TextBox { Multiline = true, Height = 60 });
            AddButtons();
        }
    }
}
