// The client's settings window that MainFrm's settings menu opens (MainFrm.31 ShowSettingsInfo; MainForm2.31 opens it as
// frmSettings), which no file holds: written from its callers. It shows, read-only, what the handler gathers about the
// client before opening it: the site, the signed-in operator, the server, the permission value, the language and the
// program.
using System.Diagnostics;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class SettingsFrm : Form
    {
        public SettingsFrm()
        {
            Text = "设置";
            Font = FontHelper.GetDefaultFont();
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 220);
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("", 140);
            list.Columns.Add("", 260);
            Properties.Settings settings = Properties.Settings.Default;
            PublicData data = PublicData.Instance;
            foreach (var item in new[]
            {
                ("websiteid", settings.websiteid), ("loginname", settings.loginname), ("server", data.serverurl1),
                ("quanxian", data.quanxianint.ToString()), ("lng", settings.lng), ("process", Process.GetCurrentProcess().ProcessName)
            })
                list.Items.Add(new ListViewItem(new[] { item.Item1, item.Item2 ?? "" }));
            Controls.Add(list);
        }
    }
}
