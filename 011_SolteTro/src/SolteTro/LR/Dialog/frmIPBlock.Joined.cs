// frmIPBlock's parts that its code calls and no piece holds (written from their callers): its message strings (the
// repo lacks them: markers made from their ids) and default font, frmIPBlockEdit, the form that edits one blocked IP or host, and
// DSIPBlock, the table of blocked entries (ip key, 0 = IP / 1 = host, end time, reason).
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmIPBlock
    {
        private static class ResourceService
        {
            internal static string GetString(string id) => "[res:" + id + "]";
            /// <summary>The one object the form asks for is its "DefaultFont".</summary>
            internal static object GetObject(string name) => FontHelper.GetDefaultFont();
        }

        private class frmIPBlockEdit : FieldDialog
        {
            public DS.DSIPBlock IPBlock;
            public string ip, OldIP, blockreason;
            public int blocktype;
            public DateTime blockendtime = DateTime.Now.AddDays(1);
            private readonly TextBox ipBox, reasonBox;
            private readonly ComboBox typeBox;
            private readonly DateTimePicker endBox;

            public frmIPBlockEdit()
            {
                ipBox = AddRow("IP", new TextBox());
                typeBox = AddRow("", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
                typeBox.Items.AddRange(new object[] { ResourceService.GetString("LBL121"), ResourceService.GetString("LBL122") });
                endBox = AddRow("", new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" });
                reasonBox = AddRow("", new TextBox());
                AddButtons().DialogResult = DialogResult.None;
                ((Button)AcceptButton).Click += OnOk;
            }

            protected override void OnLoad(EventArgs e)
            {
                ipBox.Text = ip;
                typeBox.SelectedIndex = blocktype == 1 ? 1 : 0;
                endBox.Value = blockendtime;
                reasonBox.Text = blockreason;
                base.OnLoad(e);
            }

            /// <summary>An entry needs an IP or host that the list does not hold yet (its own old one aside).</summary>
            private void OnOk(object sender, EventArgs e)
            {
                string text = ipBox.Text.Trim();
                if (text.Length == 0 || (text != OldIP && IPBlock.BlockIPs.FindByip(text) != null))
                {
                    MessageBox.Show(this, ResourceService.GetString("MSG064"));
                    return;
                }
                ip = text;
                blocktype = typeBox.SelectedIndex;
                blockendtime = endBox.Value;
                blockreason = reasonBox.Text.Trim();
                DialogResult = DialogResult.OK;
            }
        }
    }
}

namespace SolteTro.LR.DS
{
    public class DSIPBlock : DataSet
    {
        public BlockIPsDataTable BlockIPs { get; } = new BlockIPsDataTable();

        public DSIPBlock() { Tables.Add(BlockIPs); }

        public class BlockIPsDataTable : DataTable
        {
            public BlockIPsDataTable() : base("BlockIPs")
            {
                PrimaryKey = new[] { Columns.Add("ip", typeof(string)) };
                Columns.Add("blocktype", typeof(int));
                Columns.Add("blockendtime", typeof(DateTime));
                Columns.Add("blockreason", typeof(string));
            }

            public DataRow NewBlockIPsRow() => NewRow();
            public DataRow FindByip(string ip) => Rows.Find(ip);
        }
    }
}
