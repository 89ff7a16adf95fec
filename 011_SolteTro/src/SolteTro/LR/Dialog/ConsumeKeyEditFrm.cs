// The dialog that adds or edits one consume keyword, which ConsumeKeyWordFrm's add and edit handlers open and no file
// holds, written from them: the row it fills (setcable/DR) and the list it belongs to (setTable/DT). The keyword is
// stored as "stars|text", the form the list's cell painter reads (0 to 4 stars); an empty text or one the list already
// holds in another row is refused.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class ConsumeKeyEditFrm : Form
    {
        public DataRow DR;
        public DataTable DT;
        private readonly bool isEdit;
        private readonly ComboBox starBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(12, 12, 60, 24) };
        private readonly TextBox keywordBox = new TextBox { Bounds = new Rectangle(80, 12, 220, 24) };

        public ConsumeKeyEditFrm(bool isEdit)
        {
            this.isEdit = isEdit;
            starBox.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            starBox.SelectedIndex = 0;
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(144, 48, 75, 26) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(225, 48, 75, 26) };
            ok.Click += OnOkClick;
            Controls.AddRange(new Control[] { starBox, keywordBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Font = FontHelper.GetDefaultFont();
            ClientSize = new Size(312, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void setcable(DataRow row)
        {
            DR = row;
            string[] tags = (row["KeyWord"] as string ?? "").Split('|');
            if (isEdit && tags.Length == 2)
            {
                starBox.SelectedItem = tags[0];
                keywordBox.Text = tags[1];
            }
        }

        public void setTable(DataTable table) => DT = table;

        private void OnOkClick(object sender, EventArgs e)
        {
            string text = keywordBox.Text.Trim().Replace(" ", "");
            if (text == "")
            {
                MessageBox.Show(this, "Enter a keyword.");
                keywordBox.Focus();
                return;
            }
            string value = starBox.SelectedItem + "|" + text;
            foreach (DataRow row in DT.Rows)
                if (row != DR && row.RowState != DataRowState.Deleted && (row["KeyWord"] as string ?? "").EndsWith("|" + text))
                {
                    MessageBox.Show(this, "Keyword already listed: " + text);
                    return;
                }
            DR["KeyWord"] = value;
            DialogResult = DialogResult.OK;
        }
    }
}
