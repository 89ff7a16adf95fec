/*
 * Shows stored records from a bound grid and fills the side views for the current row according to
 * the selected tab of LwPq4eRhYaH: the record detail, the feydj history for the row's cid or sid,
 * or cached HTML shown in Gijq4lqtjy4. bindingSource1_CurrentChanged runs on each row change and
 * picks the branch. LoadHtml reads HistoryCache and, when the row is not cached, starts the
 * nGjq4ipht6G worker instead of rendering. FKNqHCgdWRe is raised only while a button is held on
 * the header row, and it blocks HTML reloads during that press. MakeWords turns a comma-separated
 * word list into HTML.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using SolteTro.DAS;
using Microsoft.Win32;
using SolteTro.LRF;
using SolteTro.LR.DS;
using SolteTro.LR.feydj;
using HSmodels;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using SolteTro.SRV;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.usercontrol;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// The getter returns "" until a body exists. The setter turns dark-theme markup into
        /// black-on-white before showing it.
        /// </summary>
        public string Html
        {
            get
            {
                if (this.Gijq4lqtjy4.Document.Body != null)
                {
                    string t = this.Gijq4lqtjy4.Document.Body.InnerHtml;
                    return t;
                }
                return "";
            }
            set
            {
                // Only CRLF pairs become <br>; a lone "\n" is left as it is.
                value = value.Replace("\r\n", "<br>");
                // These replacements ignore case but match only this exact attribute text, so
                // "<font color='white'>" keeps its colour.
                value = Regex.Replace(value, "<body bgcolor=black class=m0>", "<body bgcolor=white class=m0>", RegexOptions.IgnoreCase);
                // Adds a UTF-8 meta tag after every <HEAD>, so the encoding is declared whether
                // the page is loaded fresh or injected.
                value = Regex.Replace(value, "<HEAD>", "<HEAD><META http-equiv=Content-Type content=\"text/html; charset=UTF-8\">", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<font color=white>", "<font color=black>", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<font color=#FFFFFF>", "<font color=#000000>", RegexOptions.IgnoreCase);
                // Before the first page loads there is no body, so the whole document is loaded
                // through DocumentText, and the scroll step is skipped.
                if (this.Gijq4lqtjy4.Document.Body == null)
                {
                    this.Gijq4lqtjy4.DocumentText = value;
                    return;
                }
                this.Gijq4lqtjy4.Document.Body.InnerHtml = value;
                // Tab 0, or no selection (-1), stays at the top; other tabs scroll to the bottom.
                if (this.LwPq4eRhYaH.SelectedIndex <= 0)
                {
                    return;
                }
                this.Gijq4lqtjy4.Document.Body.ScrollTop = this.Gijq4lqtjy4.Document.Body.ScrollRectangle.Height;
            }
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                return;
            }
            this.FKNqHCgdWRe = true;
        }

        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                return;
            }
            this.FKNqHCgdWRe = false;
        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                object current = this.w5Gq4Njmtv5.Current;
                if (current == null)
                {
                    // With no current row, the replay panel is hidden and every later step is
                    // skipped.
                    this.agSqh7sWFTg.Panel2Collapsed = true;
                    return;
                }
                DataRowView rowView = (DataRowView)current;
                // button4 is enabled when the operator has the k2 right, or when the k17 bit is
                // not set in quanxianint.
                bool hasRight = PublicData.CheckRight(SetOperatorFrm.operatorkind.k2) != 0L;
                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
                this.button4.Enabled = hasRight || (kind & SetOperatorFrm.operatorkind.k17) == 0;
                if (this.LwPq4eRhYaH.SelectedTab == this.WQjq4vRfY3R)
                {
                    this.LoadRecordDetail();
                }
                else if (this.LwPq4eRhYaH.SelectedTab == this.DQCq4pUtuMi)
                {
                    string cid = rowView.Row["cid"].ToString();
                    string sid = rowView.Row["sid"].ToString();
                    this.Lksqh6bic6t.Sid = sid;
                    this.Lksqh6bic6t.Cid = cid;
                    // UseCid picks the key, and ReLoadfeydj is told which one it got: 0 for a cid,
                    // 1 for a sid.
                    if (this.Lksqh6bic6t.UseCid)
                    {
                        this.Lksqh6bic6t.Key = cid;
                        this.ReLoadfeydj(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 0, cid);
                    }
                    else
                    {
                        this.Lksqh6bic6t.Key = sid;
                        this.ReLoadfeydj(this.dateTimePicker2.Value, this.dateTimePicker3.Value, 1, sid);
                    }
                    // The view is shown when files exist for the cid, or else for the sid; with
                    // neither, it is hidden.
                    string[] files = Historyfeydj.GetFiles(cid);
                    if (files == null)
                    {
                        files = Historyfeydj.GetSidFiles(sid);
                        this.Lksqh6bic6t.Visible = files != null;
                    }
                    else
                    {
                        this.Lksqh6bic6t.Visible = true;
                    }
                }
                else if (!this.FKNqHCgdWRe)
                {
                    this.LoadHtml();
                }
                // The replay setup runs after any tab branch, but only under the HistoryReplay
                // license.
                if (!PublicData.HasFunction(LicenseFunction.HistoryReplay))
                {
                    return;
                }
                string replay = rowView.Row["replay"].ToString();
                // The replay panel shows only when the row has replay data.
                this.agSqh7sWFTg.Panel2Collapsed = string.IsNullOrEmpty(replay);
                this.OfdqhZbZoBB.StartTime = this.dateTimePicker2.Value;
                this.OfdqhZbZoBB.EndTime = this.dateTimePicker3.Value;
                this.OfdqhZbZoBB.Sid = rowView.Row["sid"].ToString();
                this.OfdqhZbZoBB.Vid = rowView.Row["vid"].ToString();
                this.OfdqhZbZoBB.ReplayData = replay;
            }
            catch (Exception ex)
            {
                // Any failure above is reported in a message box, and the remaining steps are
                // skipped.
                MessageBox.Show("Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns false only when a background load was started. It returns true when the HTML was
        /// shown, cleared, or skipped because the view is disabled or the worker is already busy.
        /// </summary>
        private bool LoadHtml()
        {
            if (!this.h3Pq4TPJIXP.Enabled)
            {
                return true;
            }
            object current = this.w5Gq4Njmtv5.Current;
            if (current == null)
            {
                this.Html = "";
                return true;
            }
            DataRowView rowView = (DataRowView)current;
            string key = rowView.Row["sid"].ToString();
            // A config value of "1" switches the cache key from sid to cid.
            if (PublicData.Instance.Config.Get(9) == "1")
            {
                key = rowView.Row["cid"].ToString();
            }
            if (string.IsNullOrEmpty(key))
            {
                this.Html = "";
                return true;
            }
            // Rows.Find needs a primary key on HistoryCache; the key is matched against it.
            DataRow row = this.wbiq4IXUxWe.HistoryCache.Rows.Find(key);
            if (row == null)
            {
                if (this.nGjq4ipht6G.IsBusy)
                {
                    return true;
                }
                this.PrepareLoading();
                this.dUoq4PC1P4Z.Value = 0;
                this.dUoq4PC1P4Z.Visible = true;
                this.ORwq47n1pKk.Enabled = true;
                this.Fovq4xlpdJV.Text = PublicData.GetLoadingText();
                // The query text is set before the worker starts, so the worker sees it.
                this.c2pqHWtxxQF = "SELECT * FROM history";
                this.UseWaitCursor = true;
                // The worker gets the key, then the start and end of the picked date range.
                this.nGjq4ipht6G.RunWorkerAsync(new object[] { key, this.dateTimePicker2.Value, this.dateTimePicker3.Value });
                return false;
            }
            // Tab index n shows column "html" + n. Any other index leaves the current Html
            // unchanged.
            if (this.LwPq4eRhYaH.SelectedIndex == 1)
            {
                this.Html = row["html1"].ToString();
            }
            else if (this.LwPq4eRhYaH.SelectedIndex == 2)
            {
                this.Html = row["html2"].ToString();
            }
            else if (this.LwPq4eRhYaH.SelectedIndex == 3)
            {
                this.Html = row["html3"].ToString();
            }
            else if (this.LwPq4eRhYaH.SelectedIndex == 0)
            {
                this.Html = row["html0"].ToString();
            }
            return true;
        }

        /// <summary>
        /// Each comma-separated entry must have at least four space-separated fields: code, ticks,
        /// kind and name. For example, "W1 630000000000000000 Hi%21 Bob" gives GetWordName("W1"), a
        /// DateTime built from those ticks, the kind "Hi!" and the name "Bob". Entries with fewer
        /// fields are skipped, and a non-numeric tick field makes long.Parse throw.
        /// </summary>
        public static string MakeWords(string words, string oname, string cname)
        {
            StringBuilder Html = new StringBuilder();
            if (string.IsNullOrEmpty(words))
            {
                Html.Append("<font color=gray>" + PublicData.GetNoWordsText() + "</font>");
                return Html.ToString();
            }
            // A list ending in a comma is returned as it is, without parsing or HTML encoding.
            if (words.EndsWith(",", StringComparison.OrdinalIgnoreCase))
            {
                Html.Append(words);
                return Html.ToString();
            }
            string[] pairs = words.Split(',');
            for (int i = 0; i < pairs.Length; i++)
            {
                string pair = pairs[i];
                if (string.IsNullOrEmpty(pair))
                {
                    continue;
                }
                string[] split = pair.Split(new char[]
                {
                    ' '
                });
                if (split.Length > 3)
                {
                    string s = split[0];
                    DateTime time = new DateTime(long.Parse(split[1]));
                    string kind = split[2];
                    // The text is URL-decoded and then HTML-encoded, so markup in it shows as
                    // text. An empty name falls back to oname.
                    string no = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(split[3]));
                    if (string.IsNullOrEmpty(no))
                    {
                        no = oname;
                    }
                    kind = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(kind));
                    Html.Append(FormatWord(GetWordName(s), time, kind, no, cname));
                }
            }
            return Html.ToString();
        }
    }
}
