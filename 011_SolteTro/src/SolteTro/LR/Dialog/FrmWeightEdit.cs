// The URL-weight editor FrmSetWeight opens, which no file holds; written from its calls: to add, it takes the
// current records and the operators and hands back one record per chosen operator for the domain and weight typed;
// to edit, it is given one record and hands it back with its new weight. Its captions are markers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class FrmWeightEdit : Form
    {
        public List<WeightInfo> _weightInfoList = new List<WeightInfo>();
        private readonly string id;
        private readonly CheckedListBox operatorList = new CheckedListBox { Location = new Point(12, 12), Size = new Size(260, 100), CheckOnClick = true };
        private readonly TextBox domainBox = new TextBox { Location = new Point(12, 120), Size = new Size(260, 21) };
        private readonly NumericUpDown weightBox = new NumericUpDown { Location = new Point(12, 150), Size = new Size(100, 21), Maximum = 10000 };

        public FrmWeightEdit(List<WeightInfo> records, List<string> operators)
        {
            Build();
            operatorList.Items.AddRange(operators.ToArray());
        }

        public FrmWeightEdit(string id, string domainName, string operater, int weight, List<string> operators)
        {
            Build();
            this.id = id;
            operatorList.Items.Add(operater, true);
            operatorList.Enabled = false;
            domainBox.Text = domainName;
            domainBox.ReadOnly = true;
            weightBox.Value = weight;
        }

        private void Build()
        {
            var ok = new Button { Location = new Point(116, 184), Text = "OK" };
            var cancel = new Button { Location = new Point(197, 184), Text = "Cancel", DialogResult = DialogResult.Cancel };
            this.ClientSize = new Size(284, 219);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = cancel;
            this.Controls.AddRange(new Control[] { operatorList, domainBox, weightBox, ok, cancel });
            ok.Click += (s, e) => Save();
        }

        private void Save()
        {
            if (operatorList.CheckedItems.Count == 0 || domainBox.Text.Trim() == "")
            {
                MessageBox.Show(this, "[res:FrmWeightEdit.Incomplete]");
                return;
            }
            _weightInfoList.Clear();
            foreach (object op in operatorList.CheckedItems)
                _weightInfoList.Add(new WeightInfo { ID = id, Operater = op.ToString(), DomainName = domainBox.Text.Trim(), Weight = (int)weightBox.Value });
            this.DialogResult = DialogResult.OK;
        }
    }
}
