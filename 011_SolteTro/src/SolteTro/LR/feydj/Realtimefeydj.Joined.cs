// What Realtimefeydj's pieces call and no piece holds, written from those callers: the controls its other pieces
// name under other names (the designer's btnCommand4..6 are the attack, cancel and edit buttons, lblHint the
// guest-state label, lblCaption7 the info label), the handlers the designer wires, the events the main window
// subscribes to (OnGongJj, OnEditGongji, OnQuxiao, OnViewTel), and the query's site list (BVxqAvrcuaV).
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class Realtimefeydj
    {
        Button MvkqAfQIhvB => btnCommand4;
        Button uddqA3b6qKq => btnCommand5;
        Button xBGqAi8Br3R => btnCommand6;
        Button TydqALoV2I2 => btnCommand3;
        Label k3cqAOgjpam => lblHint;
        Label FksqAlkqTHP => lblCaption7;
        OnSetRulesHandler dQDqCq5cSmJ { get => setRulesHandler; set => setRulesHandler = value; }
        object FavqAajs6s5;
        DataTable BVxqAvrcuaV;
        string wP5qArjaOKM, DfEqAoZi5uB;

        public int FeyType => feytype;

        public event OnGongJjHandler OnGongJj { add => gongJjHandler += value; remove => gongJjHandler -= value; }
        public event OnEditGongjiHandler OnEditGongji { add => editGongjiHandler += value; remove => editGongjiHandler -= value; }
        public event OnQuxiaoHandler OnQuxiao { add => quxiaoHandler += value; remove => quxiaoHandler -= value; }
        public event OnViewTelHandler OnViewTel { add => viewTelHandler += value; remove => viewTelHandler -= value; }

        public partial class GongJiEventArgs
        {
            public DateTime time0, time1;
            public int type;
            public string strCID, strIP;

            public GongJiEventArgs(string strCID, string strIP)
            {
                this.strCID = strCID;
                this.strIP = strIP;
            }
        }

        /// <summary>The search sites (session name, file name) that comboBox1 offers, keyed by session name.</summary>
        public void initComboBox1()
        {
            if (BVxqAvrcuaV.Columns.Count == 0)
            {
                BVxqAvrcuaV.PrimaryKey = new[] { BVxqAvrcuaV.Columns.Add("sessionname", typeof(string)) };
                BVxqAvrcuaV.Columns.Add("filename", typeof(string));
            }
            comboBox1.DisplayMember = comboBox1.ValueMember = "sessionname";
            comboBox1.DataSource = BVxqAvrcuaV;
        }

        GongJiEventArgs TargetArgs() => rbcid.Checked ? new GongJiEventArgs(txbCIDOrIP.Text, "") : new GongJiEventArgs("", txbCIDOrIP.Text);

        private void btnSetRules_Click(object sender, EventArgs e) => btnQuery_Click(sender, e);
        private void btnCommand1_Click(object sender, EventArgs e) => FillCurrentTarget(sender, e);
        private void btnCommand2_Click(object sender, EventArgs e) => btnAddSite_Click(sender, e);
        private void btnCommand3_Click(object sender, EventArgs e) => btnDeleteSite_Click(sender, e);
        private void btnCommand4_Click(object sender, EventArgs e) => gongJjHandler?.Invoke(this, TargetArgs());
        private void btnCommand5_Click(object sender, EventArgs e) => quxiaoHandler?.Invoke(this, TargetArgs());
        private void btnCommand6_Click(object sender, EventArgs e) => editGongjiHandler?.Invoke(this, TargetArgs());
        private void textBox1_Validating(object sender, CancelEventArgs e) => TextBox_Validating(sender, e);

        // The end of the range never comes before its start.
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker3.Value < dateTimePicker2.Value) dateTimePicker3.Value = dateTimePicker2.Value;
        }

        private void dateTimePicker3_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker2.Value > dateTimePicker3.Value) dateTimePicker2.Value = dateTimePicker3.Value;
        }

        private void panelContainer_Resize(object sender, EventArgs e) => panelContent.Width = panelContainer.ClientSize.Width;
        private void Realtimefeydj_Resize(object sender, EventArgs e) => panelContainer.Size = ClientSize;

        // A visitor link in the shown page (href holding "gjlock" or "aGongjilock" then "<id>_<key>") opens the
        // visitor's rule view, for admins and operators with the k54 right (bit 53) only.
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.Document?.Body == null) return;
            webBrowser1.Document.Body.Click -= BodyClick;
            webBrowser1.Document.Body.Click += BodyClick;
        }

        void BodyClick(object sender, HtmlElementEventArgs e)
        {
            HtmlElement el = webBrowser1.Document.ActiveElement;
            string href = el?.GetAttribute("href") ?? "";
            string kind = href.Contains("aGongjilock") ? "aGongjilock" : href.Contains("gjlock") ? "" : null;
            if (kind == null) return;
            string[] values = href.Replace(kind == "" ? "gjlock" : kind, "").Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            int id;
            if (values.Length > 1 && viewTelHandler != null && int.TryParse(values[0].Substring(values[0].LastIndexOfAny(new[] { '/', ':' }) + 1), out id))
            {
                if (PublicData.Instance.IsAdmin || (PublicData.Instance.quanxianint & (1L << 53)) != 0) viewTelHandler(id, values[1], kind);
                else MessageBox.Show(GetStringById(0));
            }
            e.ReturnValue = false;
        }

        /// <summary>The saved rule query (columns as queryCondition: 2 site, 3 words, 5 count, 9 cid/ip) and how many months back it starts.</summary>
        class RuleSettings
        {
            public static RuleSettings Current { get; } = new RuleSettings();
            public DataRow Row
            {
                get
                {
                    var condition = PublicData.instanceCommParameter.queryCondition;
                    if (condition.Count < 12) return null;
                    DataTable t = new DataTable();
                    for (int i = 0; i < condition.Count; i++) t.Columns.Add();
                    return t.Rows.Add(condition.ToArray());
                }
            }
            public int Months => 2;
        }

        static class ConvertIPV4
        {
            /// <summary>The four parts of a dotted IPv4 address, or null when the text is not one.</summary>
            public static string[] SpliteIPV4(string ip)
            {
                string[] p = (ip ?? "").Split('.');
                byte b;
                return p.Length == 4 && Array.TrueForAll(p, x => byte.TryParse(x, out b)) ? p : null;
            }
        }
    }
}
