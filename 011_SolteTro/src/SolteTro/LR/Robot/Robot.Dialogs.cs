// The small dialogs the keyword-robot screens open and no file holds, written from their callers: SetOrderCodeFrm (KeyWordFrm
// edits a row's order code in its textBox1), Frm_keykindname (Frm_KeywordsKind asks a kind name in its textBox1) and
// Frm_KeywordsHeadSetting (KeyWordFrm's column chooser: the grid's columns, the checked ones saved in order as the
// '|'-separated keywordshead setting ApplyColumnSettings reads). Captions are hidden strings: markers.
using System;
using System.Linq;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public class SetOrderCodeFrm : Form
    {
        public TextBox textBox1 = new TextBox { Dock = DockStyle.Top };

        public SetOrderCodeFrm(string code)
        {
            Text = "[res:" + GetType().Name + "]";
            textBox1.Text = code;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { textBox1, ok });
            AcceptButton = ok;
            Height = 120;
        }
    }

    public class Frm_keykindname : SetOrderCodeFrm
    {
        public Frm_keykindname() : base("") { }
    }

    public class Frm_KeywordsHeadSetting : Form
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly string[] names;

        public Frm_KeywordsHeadSetting(string[] headNames, string[] headTexts)
        {
            names = headNames;
            Text = "[res:Frm_KeywordsHeadSetting]";
            string saved = Properties.Settings.Default.keywordshead ?? "";
            for (int i = 0; i < names.Length; i++)
                list.Items.Add(headTexts[i], saved.Split('|').Contains(names[i]));
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { list, ok });
        }

        /// <summary>Stores the checked columns' names as the keywordshead setting and saves the site's user sets.</summary>
        internal void Save()
        {
            Properties.Settings.Default.keywordshead = string.Join("|", list.CheckedIndices.Cast<int>().Select(i => names[i]));
            PublicData.SaveSiteidUserSets(Properties.Settings.Default.websiteid);
        }
    }

    internal static class PublicFun
    {
        internal static System.Drawing.Font AppFont => PublicFunc.GetDefaultFont();
        internal static string UrlParam => PublicData.UrlParam;
    }

    internal static class MemoryManagement
    {
        internal static void FlushMemory() => GC.Collect();
    }
}
