/*
 * Shows stored temporary chat records as a list on the left and the selected record's HTML in an
 * embedded browser on the right, with a keyword filter above. On load a background worker fetches
 * the records through TmpHistory.GetTmpList. Its completion handler, which runs on the UI thread,
 * stores them in tmpList and fills the tree through RebuildList. Selecting a node passes that
 * record's words to HtmlContent, which strips page-level tags and either writes the body at once
 * or parks the text in the browser's Tag until the document exists. The search button filters
 * tmpList in memory and rebuilds the tree from the matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.HistoryData;
using mshtml;
using System.Text.RegularExpressions;
using SolteTro.LR.JSONData;
using Newtonsoft.Json;
using SolteTro.LP;
using SolteTro.LR.Basic;
using SolteTro.LR.Utility;
using SolteTro.LR.ChatMsg;

namespace SolteTro.LR.Dialog
{
    public partial class frmMsgManage : Form
    {
        /// <summary>
        /// Action tag checked by both worker handlers; it is the only action this form sets, and
        /// any other value makes them do nothing.
        /// </summary>
        private const string LoadTmpListAction = "LoadTmpList";
        /// <summary>
        /// Anchors whose href equals this value are not passed to OpenUrl, but the ip-link check
        /// below still applies to them.
        /// </summary>
        private const string IgnoredHref = "ignored-link";
        private const string IpLinkName = "ip-link";
        private const string IpTextElementId = "ip-text";
        private const string IpLinkLanguage = "ip-language";

        /// <summary>
        /// Set before RunWorkerAsync and read again on the UI thread when the worker completes, so
        /// it must not change while the worker runs.
        /// </summary>
        private string currentAction;
        /// <summary>
        /// Full unfiltered result of the last load; searches always filter this list, so an earlier
        /// filter never narrows a later one.
        /// </summary>
        private List<TmpHistoryItem> tmpList;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmMsgManage()
        {
            this.tmpList = null;
            this.currentAction = string.Empty;

            // Must run before InitializeHtmlContent, because webBrowser1 only exists once the
            // designer code has created it.
            InitializeComponent();

            this.Icon = Basic.ResImg.online;

            this.Font = Utility.FontHelper.getFontBySystemLanguage();

            this.InitializeHtmlContent();
        }

        private void frmMsgManage_Load(object sender, EventArgs e)
        {
            // Starts the box in its placeholder state: hint text, italic, grey;
            // searchTextBox_Enter clears it only while it holds exactly this string.
            this.txtKeyword.Text = "輸入關鍵字查詢";
            this.txtKeyword.Font = new Font(this.txtKeyword.Font, this.txtKeyword.Font.Style | System.Drawing.FontStyle.Italic);
            this.txtKeyword.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSearch.Text = SolteTro.LR.Properties.Strings.查询中___;

            // The wait cursor stays on until worker_RunWorkerCompleted calls EndBusy.
            this.ShowBusy();

            // The action must be set before the worker starts, because worker_DoWork returns
            // without loading anything unless it matches LoadTmpListAction.
            this.currentAction = LoadTmpListAction;
            this.backgroundWorker1.RunWorkerAsync();
        }


        private void InitializeHtmlContent()
        {
            // The configured font list is '|'-separated; with five or fewer entries the browser
            // keeps no script shell or root div.
            string[] fonts = global::SolteTro.LP.PublicData.Instance.fonts.Split('|');

            if (fonts.Length <= 5)
            {
                return;
            }

            // Document-level click script: an IMG whose src contains "faceopen" has that part
            // rewritten to "face"; an anchor whose href contains neither "javascript" nor "#"
            // makes the page navigate to that href; script errors are reported through alert.
            string script = @"
            <script  language=javascript><!--
            var ctx = null;


            function document.onclick()
            {
                try
                {
                    sendhref();
                }
                catch(ex)
                {
                    showmessage(ex.description );
                }
            }
    
            function sendhref()
            {
                try
                {
                    var e = window.event.srcElement;
                    if (e.tagName == ""IMG"")
                    {
                        if(e.src.indexOf(""faceopen"")>=0)
                        {
                            var a = e.src.replace(""faceopen"",""face"");
                            e.src = a;
                        }
                        return;
                    }
                    if (e.tagName != ""A"") 
                    {
                        return;
                    }
                    if(e.href.indexOf(""javascript"")>=0)
                        return;

                    if(e.href.indexOf(""#"")>=0)
                        return;

                    var u =  e.href;

                    window.location.href = u ;
                }
                catch(ex)
                {
                    showmessage(ex.description );
                }
            }

            function showmessage(message)
            {
                if(!message) return;

                alert(message );
            }
        </script>";

            // Assigning DocumentText loads the page asynchronously, so Document.Body can still be
            // null right after this returns; HtmlContent handles that through the Tag fallback.
            this.webBrowser1.DocumentText = script + "<div id='htmlRoot'></div>";
        }


        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Applies HTML that the HtmlContent setter parked in Tag because the body did not
            // exist yet, then clears Tag so it is applied once.
            if (this.webBrowser1.Tag != null)
            {
                this.webBrowser1.Document.Body.InnerHtml = this.webBrowser1.Tag.ToString();
                this.webBrowser1.Tag = null;
            }

            // Removing before adding keeps exactly one body click handler even when the document
            // completes more than once.
            this.webBrowser1.Document.Body.Click -= new HtmlElementEventHandler(this.webBrowserBody_Click);
            this.webBrowser1.Document.Body.Click += new HtmlElementEventHandler(this.webBrowserBody_Click);
        }


        private void webBrowserBody_Click(object sender, HtmlElementEventArgs e)
        {
            if (this.webBrowser1.Document.Body == null)
            {
                return;
            }

            // The anchor is read from the focused element, not from the event target, so a click
            // that leaves focus on a non-anchor element falls through as no anchor.
            IHTMLDocument2 doc = this.webBrowser1.Document.DomDocument as IHTMLDocument2;
            IHTMLAnchorElement anchor = doc.activeElement as IHTMLAnchorElement;

            // Without an anchor the click keeps its default handling.
            if (anchor == null)
            {
                e.ReturnValue = true;
                return;
            }

            // Links open through FontHelper.OpenUrl rather than by navigating the embedded
            // browser.
            if (anchor.href != IgnoredHref)
            {
                Utility.FontHelper.OpenUrl(anchor.href);
            }

            // The name match ignores case, but the language setting must equal IpLinkLanguage
            // exactly; only when both match is the IP dialog offered.
            if (anchor.name != null
                && string.Compare(anchor.name, IpLinkName, true) == 0
                && SolteTro.LR.Properties.Settings.Default.lng == IpLinkLanguage)
            {
                // The address comes from the element with id ip-text in the current page, not from
                // the clicked link.
                HtmlElement element = this.webBrowser1.Document.GetElementById(IpTextElementId);

                if (element != null)
                {
                    string ip = element.InnerText;

                    // An empty text in the ip-text element opens no dialog.
                    if (!string.IsNullOrEmpty(ip))
                    {
                        frmIPAdd dlg = new frmIPAdd();
                        dlg.textBox1.Text = ip;
                        dlg.textBox2.Text = "";
                        dlg.ShowDialog();
                    }
                }
            }

            // Any anchor click is cancelled here, after the link has been opened or the dialog
            // shown.
            e.ReturnValue = false;
        }


        public string HtmlContent
        {
            get
            {

                string initText = string.Empty;

                // Returns an empty string, not null, while the document or its body is not loaded
                // yet.
                if ( this.webBrowser1.Document != null
                    && this.webBrowser1.Document.Body != null)
                {
                    initText = this.webBrowser1.Document.Body.InnerHtml;
                }

                return initText;
            }
            set
            {
                // Null becomes "", so all later steps work on a non-null string.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // These two replacements are exact-case, unlike the regex replacements below,
                // which ignore case.
                value = value.Replace("<HEAD>", "");
                value = value.Replace("</HEAD>", "");
                // Each lazy pattern stops at the first '>', so "<HTML lang=x><BODY
                // class=y>hi</BODY></HTML>" is reduced to "hi", leaving only markup that fits
                // inside the existing body.
                value = Regex.Replace(value, "<!DOCTYPE.*?>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<HTML.*?>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "</HTML>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<BODY.*?>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "</BODY>", "", RegexOptions.IgnoreCase);
                value = Utility.CheckData.ReplaceHtmlOnerror(value);

                try
                {

                    // Before DocumentCompleted has fired there is no body yet, so the cleaned
                    // value is stored in Tag and applied by webBrowser1_DocumentCompleted.
                    bool isValidString = this.webBrowser1.Document != null && this.webBrowser1.Document.Body != null;

                    if (!isValidString)
                    {
                        this.webBrowser1.Tag = value;
                        return;
                    }

                    string oldHtml = this.webBrowser1.Document.Body.InnerHtml;

                    // Rewriting is skipped only when both strings are non-empty and equal ignoring
                    // case; an empty value still clears the body.
                    if (string.IsNullOrEmpty(oldHtml)
                        || string.IsNullOrEmpty(value)
                        || !oldHtml.Equals(value, StringComparison.OrdinalIgnoreCase))
                    {
                        this.webBrowser1.Document.Body.InnerHtml = value;
                    }

                    // Scrolls to the bottom so the end of the conversation is visible, even when
                    // the content was left unchanged.
                    this.webBrowser1.Document.Body.ScrollTop = this.webBrowser1.Document.Body.ScrollRectangle.Height;

                }
                catch (Exception ex)
                {
                    // Browser errors are only logged, so a failed update leaves the previous
                    // content on screen.
                    MyDeBug.debug("EXCEPTION HtmlContent " + ex.ToString());
                }

            }
        }


        private void tvTmpMsg_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = this.tvTmpMsg.SelectedNode;

            // The label is cleared first and refilled only when the node carries a record, so a
            // node without one shows an empty label and empty content.
            this.RelatedAgentName.Text = "";

            if (node == null)
            {
                this.HtmlContent = string.Empty;
                return;
            }

            // Tree nodes built by RebuildList carry their TmpHistoryItem in Tag; other nodes give
            // null here.
            TmpHistoryItem item = node.Tag as TmpHistoryItem;

            if (item == null)
            {
                this.HtmlContent = string.Empty;
                return;
            }

            //显示访客端消息
            this.HtmlContent = item.words;
            this.RelatedAgentName.Text = string.Format("與訪客 [{0}] 的對話內容", item.visitorname);
        }

        /// <summary>
        /// 未保存记录选择前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvTmpMsg_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Clears the highlight painted by tvTmpMsg_Leave from the node that is about to be
            // deselected.
            if (this.tvTmpMsg.SelectedNode == null)
            {
                return;
            }

            this.tvTmpMsg.SelectedNode.BackColor = Color.Empty;
            this.tvTmpMsg.SelectedNode.ForeColor = Color.Black;
        }

        /// <summary>
        /// 未保存记录离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tvTmpMsg_Leave(object sender, EventArgs e)
        {
            if (this.tvTmpMsg.SelectedNode == null)
            {
                return;
            }

            // Paints the selection by hand so it stays visible after the tree loses focus;
            // tvTmpMsg_BeforeSelect undoes this on the next selection.
            this.tvTmpMsg.SelectedNode.BackColor = SystemColors.Highlight;
            this.tvTmpMsg.SelectedNode.ForeColor = Color.White;
        }


        private void toolStrip1_Validating(object sender, CancelEventArgs e)
        {
        }


        /// <summary>
        /// 搜索框失去光标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchTextBox_Leave(object sender, System.EventArgs e)
        {
            this.ShowSearchHint();
        }


        private void ShowSearchHint()
        {
            // Only a completely empty box gets the hint back; text made of spaces is kept as it
            // is.
            if (this.txtKeyword.Text.Equals(""))
            {
                this.txtKeyword.Text = "輸入關鍵字查詢";
                //设置搜索栏为倾斜，颜色为灰色。
                this.txtKeyword.Font = new Font(this.txtKeyword.Font, this.txtKeyword.Font.Style | System.Drawing.FontStyle.Italic);
                this.txtKeyword.ForeColor = System.Drawing.SystemColors.ControlDark;
            }
        }


        /// <summary>
        /// 搜索栏获取光标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchTextBox_Enter(object sender, EventArgs e)
        {
            //如果搜索栏为：“输入关键词进行查找”
            if (this.txtKeyword.Text.Equals("輸入關鍵字查詢"))
            {
                this.txtKeyword.Text = "";
                // 消除倾斜效果，恢复默认文字颜色
                this.txtKeyword.Font = new Font(this.txtKeyword.Font, System.Drawing.FontStyle.Regular);
                this.txtKeyword.ForeColor = System.Drawing.SystemColors.WindowText;
                return;
            }
        }

        /// <summary>
        /// 显示忙碌图标
        /// </summary>
        private void ShowBusy()
        {
            // UseWaitCursor applies the wait cursor to the form and all its child controls.
            this.UseWaitCursor = true;
        }

        /// <summary>
        /// 关闭忙碌状态
        /// </summary>
        private void EndBusy()
        {
            // Replaces the searching text set on load with the title shown once the query has
            // finished.
            this.lblSearch.Text = SolteTro.LR.Properties.Title.历史消息;

            this.UseWaitCursor = false;
        }

        /// <summary>
        /// 获取经过搜索后的历史消息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Restores the hint first when the box is empty, so the hint comparison below also
            // catches an empty search.
            this.ShowSearchHint();

            if (this.tmpList == null || this.tmpList.Count == 0)
            {
                return;
            }

            // A blank keyword or the hint text shows the whole list again rather than filtering.
            if (string.IsNullOrEmpty(this.txtKeyword.Text.Trim())
                || string.Compare(this.txtKeyword.Text, "輸入關鍵字查詢") == 0)
            {
                this.RebuildList(this.tmpList);
                return;
            }

            List<TmpHistoryItem> part = new List<TmpHistoryItem>();
            // Matching is a case-sensitive substring test on visitor name or words, so keyword
            // "Ann" matches a visitor "Anna" but not "anna".
            foreach (TmpHistoryItem v in this.tmpList)
            {
                if (v.visitorname.IndexOf(this.txtKeyword.Text.Trim()) > -1 ||
                    v.words.IndexOf(this.txtKeyword.Text.Trim()) > -1)
                {
                    part.Add(v);
                }
            }
            this.RebuildList(part);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RebuildList(List<SolteTro.LR.HistoryData.TmpHistoryItem> nodes)
        {
            try
            {
                // BeginUpdate stops the tree from redrawing for each added node until EndUpdate.
                this.tvTmpMsg.BeginUpdate();
                this.tvTmpMsg.Nodes.Clear();
                this.HtmlContent = "";
                this.RelatedAgentName.Text = "";

                // A null or empty list leaves the tree, the browser and the label all empty.
                if (nodes != null && nodes.Count > 0)
                {
                    foreach (SolteTro.LR.HistoryData.TmpHistoryItem node in nodes)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Text = node.visitorname;
                        tn.Tag = node;
                        tn.ImageIndex = 0;

                        this.tvTmpMsg.Nodes.Add(tn);
                    }
                    // Selecting the first node raises AfterSelect, which loads that record into
                    // the browser and sets the label.
                    if (this.tvTmpMsg.Nodes.Count > 0)
                    {
                        this.tvTmpMsg.SelectedNode = this.tvTmpMsg.Nodes[0];
                    }
                }
                this.tvTmpMsg.EndUpdate();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("EXCEPTION RebuidHtml " + ex.ToString());
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread; any action other than the list load returns with no
                // Result, and the completion handler then stops at its own action check.
                if (string.Compare(this.currentAction, LoadTmpListAction) != 0)
                {
                    return;
                }

                List<TmpHistoryItem> tmpList = SolteTro.LR.HistoryData.TmpHistory.GetTmpList();

                // Result is a two-element array: a status word and either the record list or, on
                // failure, the exception message.
                e.Result = new object[] { "end", tmpList };

            }
            catch (Exception ex)
            {
                // The failure is returned as data rather than rethrown, so e.Error stays null and
                // the completion handler still runs its rebuild.
                e.Result = new object[] { "Error", ex.Message };

                MyDeBug.debug("Exception" + ex.ToString());
            }
        }



        /// <summary>
        /// 查询结束设置提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Called first so the wait cursor is cleared even when the run was cancelled or
                // failed.
                this.EndBusy();

                if (e.Cancelled || e.Error != null)
                {
                    return;
                }

                object[] item = (object[])e.Result;

                // Checked again on the UI thread, so a result is only applied while the form is
                // still in the list-loading action.
                if (string.Compare(this.currentAction, LoadTmpListAction) != 0)
                {
                    return;
                }

                // On the error result item[1] is a message string, so the cast yields null and
                // RebuildList leaves the tree empty.
                this.tmpList = item[1] as List<TmpHistoryItem>;

                this.RebuildList(this.tmpList);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("RunWorkerCompleted,Exception" + ex.ToString());
            }
        }
    }
}
