// The small dialogs that the operator managers (SetOperatorFrm, MKP_SetOperator) and PermissionFrm open and no file
// holds, written from their callers. ServerKindEditFrm edits a service kind: its id or name (textBox1) and its message
// class (comboBox1); RoleRenameFrm asks for a role template's name (tbName); both close with OK or Cancel. OnlineNumberFrm and the department/domain lists of the MOG, MOL and MRR customers (opened
// only on those customers' sites) are plain stand-ins: their callers only show them, and nothing tells what they show.
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ServerKindEditFrm : Form
    {
        public TextBox textBox1 = new TextBox { Location = new Point(12, 12), Width = 200 };
        public ComboBox comboBox1 = new ComboBox { Location = new Point(12, 40), Width = 200 };

        public ServerKindEditFrm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(56, 72) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(137, 72) };
            Controls.AddRange(new Control[] { textBox1, comboBox1, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(224, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class RoleRenameFrm : Form
    {
        public TextBox tbName = new TextBox { Location = new Point(12, 12), Width = 200 };

        public RoleRenameFrm()
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(56, 44) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(137, 44) };
            Controls.AddRange(new Control[] { tbName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(224, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class OnlineNumberFrm : Form
    {
        public OnlineNumberFrm() { FormBorderStyle = FormBorderStyle.FixedDialog; StartPosition = FormStartPosition.CenterParent; }
    }

    public class MOGDepartmentDomainList : Form
    {
        public MOGDepartmentDomainList(Form owner) { StartPosition = FormStartPosition.CenterParent; }
    }

    public class MOLDepartmentDomainList : Form
    {
        public MOLDepartmentDomainList(Form owner) { StartPosition = FormStartPosition.CenterParent; }
    }

    public class MRRUserDomainList : Form
    {
        public MRRUserDomainList(Form owner) { StartPosition = FormStartPosition.CenterParent; }
    }
}
