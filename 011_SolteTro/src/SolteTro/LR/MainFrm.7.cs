/*
 * Handles clicks inside the form's embedded web browser and re-attaches a body click handler each
 * time a document finishes loading. HandleLinkClick finds the clicked anchor through the MSHTML
 * event object and then takes one of two routes. If the anchor's href differs from a looked-up
 * value, it is treated as a real link: it may open in a media view or be rewritten, and then goes
 * to IsHelperFlagSet. Otherwise its name prefix selects a command such as verify, inspection,
 * copy, dialog or telephone. The branches read shared state from the PublicData singleton
 * (currentsessionid, ods, quanxianint) and from MainTabs, and one queues work on TaskList.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using mshtml;
using SolteTro.LR.Dialog;
using SolteTro.LR.Reserve;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        #region  事件绑定

        /// <summary>
        /// Gets the clicked element from the document window's current event rather than from
        /// sender or e. Setting e.ReturnValue to false stops the browser's own handling of a click
        /// that was dealt with here. Any exception is logged and shown, not rethrown.
        /// </summary>
        private void HandleLinkClick(object sender, HtmlElementEventArgs e)
        {
            // These locals are declared up front because several branches below reuse them.
            DataRow row = null;
            SolteTro.LR.Dialog.SetOperatorFrm.operatorkind quanxianint;
            string[] split;
            string command;

            try
            {
                // With no body there is no document to inspect, so the click is ignored and
                // e.ReturnValue is left untouched.
                if (this.webBrowser1.Document.Body == null)
                {
                    return;
                }

                IHTMLDocument2 htmlDocument = this.webBrowser1.Document.DomDocument as IHTMLDocument2;
                // The cast gives null for anything that is not an anchor. Such clicks fall through
                // to ReturnValue = true at the end, so the browser keeps its default behaviour.
                IHTMLAnchorElement htmlAnchorElement = htmlDocument.parentWindow.@event.srcElement as IHTMLAnchorElement;
                if (htmlAnchorElement != null)
                {
                    // An href unequal to the looked-up value counts as a real link. An anchor
                    // whose href equals it is a command anchor and is dispatched by name further
                    // down.
                    if (htmlAnchorElement.href != (string)LookupById(105030))
                    {
                        string url = htmlAnchorElement.href;
                        // All four conditions must hold: a non-empty server value, a current
                        // session accepted by IsWeiXinSessionId, a '.' after the first character
                        // of url (LastIndexOf > 0), and no looked-up excluded fragment in url.
                        if (!string.IsNullOrEmpty((string)GetWeixinServer(PublicData.GetInstance()))
                            && IsWeiXinSessionId(((PublicData)PublicData.GetInstance()).currentsessionid)
                            && url.LastIndexOf('.') > 0
                            && !url.Contains((string)LookupById(1014576)))
                        {
                            //文件链接在媒体窗口中打开
                            row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)PublicData.GetInstance()).ods), ((PublicData)PublicData.GetInstance()).currentsessionid);
                            // The url is passed on together with the looked-up column of the
                            // current session's chat row.
                            OpenMediaFileView(url, CheckStringValue(row[(string)LookupById(16918)]));
                            // Navigation is cancelled because the media view has taken over the
                            // link.
                            e.ReturnValue = false;
                            return;
                        }

                        // A url can only be rewritten on tab indexes 0 to 2, and only when it
                        // fails UrlRegex.
                        if (MainTabs.SelectedIndex == 0 || MainTabs.SelectedIndex == 1 || MainTabs.SelectedIndex == 2)
                        {
                            if (!UrlRegex.IsMatch(url))
                            {
                                bool isXstVisitor = false;
                                row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)PublicData.GetInstance()).ods), ((PublicData)PublicData.GetInstance()).currentsessionid);
                                // A row flagged by IsXstVisitorRow keeps its url unchanged.
                                if (IsXstVisitorRow(row))
                                {
                                    isXstVisitor = true;
                                }
                                if (!isXstVisitor)
                                {
                                    string baiduUrl = (string)CreateBaiduUrl(url);
                                    // A null or empty result from CreateBaiduUrl leaves the
                                    // original url in place.
                                    if (!string.IsNullOrEmpty(baiduUrl))
                                    {
                                        url = baiduUrl;
                                    }
                                }
                            }
                        }

                        // On any tab but index 0, an anchor whose name starts with the history
                        // flag (compared case-insensitively) needs admin or k54 permission. On tab
                        // 0, or for any other name, the url goes straight to IsHelperFlagSet.
                        if (MainTabs.SelectedIndex > 0
                            && !string.IsNullOrEmpty(htmlAnchorElement.name)
                            && !string.IsNullOrEmpty(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory)
                            && htmlAnchorElement.name.ToLower().StartsWith(PublicData.BaiduLingYinCallBackUrlNameFlagForHistory.ToLower()))
                        {
                            // quanxianint is an integer bit set. Casting it to operatorkind lets
                            // the k54 bit be tested with a bitwise AND.
                            quanxianint = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)PublicData.GetInstance()).quanxianint;
                            if (IsAdminUser(PublicData.GetInstance()) || (quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k54) != 0)
                            {
                                IsHelperFlagSet(url);
                            }
                            else
                            {
                                // A user without the permission gets the message from
                                // GetTertiaryConfigValue instead.
                                ShowSimpleMessage(GetTertiaryConfigValue());
                            }
                        }
                        else
                        {
                            IsHelperFlagSet(url);
                        }
                        // Navigation is cancelled whether or not the permission check passed.
                        e.ReturnValue = false;
                        return;
                    }

                    // This branch runs only when the name matches one of two looked-up forms and
                    // the language setting equals a looked-up value. The match is either exact
                    // (case-insensitive) or by prefix. All other command names are checked against
                    // further prefixes in the else.
                    if (htmlAnchorElement.name != null
                        && (string.Compare(htmlAnchorElement.name, (string)LookupById(108072), true) == 0 || htmlAnchorElement.name.StartsWith((string)LookupById(701200)))
                        && (string)GetLanguage(GetSettingsDefault()) == (string)LookupById(0))
                    {
                        if (string.Compare(htmlAnchorElement.name, (string)LookupById(108072), true) == 0)
                        {
                            // IsHelperFlagSet is called only if an element with the looked-up id
                            // exists in the current document.
                            HtmlElement element = webBrowser1.Document.GetElementById((string)LookupById(108094));
                            if (element != null)
                            {
                                IsHelperFlagSet(LookupById(1014608));
                            }
                        }
                        else if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(701200)))
                        {
                            // Replace removes every occurrence of the prefix, not just the leading
                            // one. The text that remains is passed to the verify form.
                            command = htmlAnchorElement.name.Replace((string)LookupById(701200), "");
                            SolteTro.LR.Reserve.frmVerify verifyForm = new SolteTro.LR.Reserve.frmVerify();
                            SetVerifyRid(verifyForm, command);
                            // Nothing happens unless the dialog returns OK and its Action equals
                            // the looked-up value.
                            if (verifyForm.ShowDialog(this) == DialogResult.OK)
                            {
                                if (string.Compare(verifyForm.Action, (string)LookupById(857954)) == 0)
                                {
                                    try
                                    {
                                        // Without a current session there is no chat to post the
                                        // verify result to.
                                        if (((PublicData)PublicData.GetInstance()).currentsessionid == null)
                                        {
                                            return;
                                        }

                                        string verifyHtml = (string)GetVerifyHtml(verifyForm);
                                        if (verifyHtml == null)
                                        {
                                            verifyHtml = "";
                                        }
                                        // The case-insensitive replacement is applied before the
                                        // html is both shown locally and queued for sending.
                                        verifyHtml = Regex.Replace(verifyHtml, (string)LookupById(14452), (string)LookupById(1012982), RegexOptions.IgnoreCase);

                                        row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)PublicData.GetInstance()).ods), ((PublicData)PublicData.GetInstance()).currentsessionid);
                                        if (row == null)
                                        {
                                            return;
                                        }

                                        string chatHtml = string.Empty;
                                        // Weibo visitors get their html from MakeWeiboChatHtml and
                                        // everyone else from MakeGenericChatHtml. Both calls get
                                        // kind 3, the current time, the html and the login name.
                                        if (IsWeiboVisitor(row))
                                        {
                                            chatHtml = (string)MakeWeiboChatHtml(3, GetCurrentTime(), verifyHtml, GetLoginName(GetSettingsDefault()), null);
                                        }
                                        else
                                        {
                                            chatHtml = (string)MakeGenericChatHtml(3, GetCurrentTime(), verifyHtml, GetLoginName(GetSettingsDefault()), null);
                                        }

                                        // Tab 0 is selected before the html is appended to the
                                        // chat view.
                                        if (MainTabs.SelectedIndex != 0)
                                        {
                                            MainTabs.SelectedIndex = 0;
                                        }
                                        AppendChatHtml(GetChatHtmlHeader() + chatHtml);

                                        // The queued request carries the session id, a looked-up
                                        // command and the verify html. The Contains check skips a
                                        // model that TaskList already holds under HttpRequestPM's
                                        // equality.
                                        HttpRequestPM model = new HttpRequestPM();
                                        model.sid = ((PublicData)PublicData.GetInstance()).currentsessionid;
                                        model.cmd = (string)LookupById(218008);
                                        model.otherdata = verifyHtml;
                                        if (!TaskList.Contains(model))
                                        {
                                            TaskList.Add(model);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Errors here are shown but, unlike those in the outer
                                        // catch, not logged.
                                        ShowSimpleMessage(ex.Message);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(108110)))
                        {
                            command = htmlAnchorElement.name.Replace((string)LookupById(108110), "");
                            if (!string.IsNullOrEmpty(command))
                            {
                                // The name is split on '_' with empty pieces dropped, and at least
                                // two pieces are needed. For example, "12_abc_x" gives
                                // ["12","abc","x"]: CheckInt gets "12", "abc" is passed as text
                                // and "x" is ignored.
                                split = command.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                                if (split.Length > 1)
                                {
                                    quanxianint = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)PublicData.GetInstance()).quanxianint;
                                    if (IsAdminUser(PublicData.GetInstance()) || (quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k54) != 0)
                                    {
                                        // orderguid is 2 when ScriptTab is selected, 1 when tab
                                        // index 3 is selected and it is not ScriptTab, and 0
                                        // otherwise. The ScriptTab check comes first, so it wins
                                        // if both are true.
                                        int orderguid = 0;
                                        if (this.MainTabs.SelectedTab == this.ScriptTab)
                                        {
                                            orderguid = 2;
                                        }
                                        else if (this.MainTabs.SelectedIndex == 3)
                                        {
                                            orderguid = 1;
                                        }
                                        AddActiveGroupInspection(CheckInt(split[0]), split[1], orderguid);
                                    }
                                    else
                                    {
                                        ShowSimpleMessage(GetTertiaryConfigValue());
                                    }
                                }
                            }
                        }
                        else if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(108132)))
                        {
                            command = htmlAnchorElement.name.Replace((string)LookupById(108132), "");
                            if (!string.IsNullOrEmpty(command))
                            {
                                // Same split rule as above: the first piece goes through CheckInt,
                                // the second is passed as text, and any extra pieces are ignored.
                                split = command.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                                if (split.Length > 1)
                                {
                                    quanxianint = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((PublicData)PublicData.GetInstance()).quanxianint;
                                    if (IsAdminUser(PublicData.GetInstance()) || (quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k54) != 0)
                                    {
                                        CallActiveGroupInspection(CheckInt(split[0]), split[1]);
                                    }
                                    else
                                    {
                                        ShowSimpleMessage(GetTertiaryConfigValue());
                                    }
                                }
                            }
                        }
                        else if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(108156)))
                        {
                            // Whatever remains after the prefix is removed goes to the clipboard.
                            // An empty remainder is skipped.
                            string copyText = htmlAnchorElement.name.Replace((string)LookupById(108156), "");
                            if (!string.IsNullOrEmpty(copyText))
                            {
                                SetClipboardData(copyText);
                            }
                        }
                        else if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(441938)))
                        {
                            // Opens a modal dialog owned by this form.
                            HideAutoMsgFrm hideAutoMsgForm = new HideAutoMsgFrm();
                            hideAutoMsgForm.ShowDialog(this);
                        }
                        else if (htmlAnchorElement.name != null && htmlAnchorElement.name.StartsWith((string)LookupById(1014698)))
                        {
                            // Shows the telephone dialog for the number in the name and the
                            // current session id. An empty number is skipped.
                            string telephone = htmlAnchorElement.name.Replace((string)LookupById(1014698), "");
                            if (!string.IsNullOrEmpty(telephone))
                            {
                                ShowTelephoneDialog(telephone, ((PublicData)PublicData.GetInstance()).currentsessionid);
                            }
                        }
                    }
                    // Every command-anchor path cancels navigation, including paths that ended up
                    // doing nothing.
                    e.ReturnValue = false;
                }
                else
                {
                    // Clicks on anything other than an anchor are allowed to proceed.
                    e.ReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged after a looked-up prefix, and only its message
                // is shown to the user.
                LogDebug(LookupById(1014722) + ex.ToString());
                ShowSimpleMessage(ex.Message);
            }
        }

        /// <summary>
        /// Runs after each document load. The handler is removed before it is added, so repeated
        /// completions leave exactly one HandleHtmlElementClick attached to the body. If the cast
        /// to MyWebBrowser fails or there is no body, the exception is only logged.
        /// </summary>
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                MyWebBrowser browser = (MyWebBrowser)sender;
                browser.Document.Body.Click -= new HtmlElementEventHandler(HandleHtmlElementClick);
                browser.Document.Body.Click += new HtmlElementEventHandler(HandleHtmlElementClick);
            }
            catch (Exception ex)
            {
                LogDebug(LookupById(1014746) + ex.ToString());
            }
        }

        #endregion
    }
}
