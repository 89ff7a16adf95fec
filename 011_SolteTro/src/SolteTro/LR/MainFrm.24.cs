/*
 * Handles menu clicks and a timer for the chat session selected in the main form. Most handlers
 * begin with PublicData.Instance.currentsessionid and look up that session's row in the chat table
 * of PublicData.Instance.ods. They then show a dialog and turn its result into an HttpRequestPM
 * whose cmd names the server action. Those requests are added to TaskList unless an equal one is
 * already there, but the keyword edit goes straight to SecondaryWorker. Every handler catches its
 * own exceptions: most log them with LogDebug, and the timer handler discards them.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Newtonsoft.Json;
using SolteTro.LR.Dialog;
using NPOI.XSSF.UserModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace SolteTro.LR
{
    #region UI事件处理函数
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Changes the chat kind of the selected session. JudgeSiteIdSearchChatType decides which
        /// of two dialogs is shown. Each dialog is set up by its batch-set helper with false and
        /// prefilled from the row's USERKIND value. No request is queued if the dialog is
        /// cancelled, or if there is no session or row.
        /// </summary>
        private void OnSetChatKindClicked(object sender, EventArgs e)
        {
            try
            {
                DataRow row = null;

                if (PublicData.Instance.currentsessionid == null)
                    return;
                row = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (row == null)
                    return;

                String chatkind;
                if (!JudgeSiteIdSearchChatType())
                {
                    SetChatKindFrm dialog = new SetChatKindFrm();
                    SetChatKindBatchSetData(dialog, false);
                    dialog.chatkindStr = row[USERKIND].ToString();
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    chatkind = dialog.chatkindStr;
                }
                else
                {
                    DCT_AWT_SetChatKindFrm dialog = new DCT_AWT_SetChatKindFrm();
                    SetDctAwtBatchSetData(dialog, false);
                    dialog.chatkindStr = row[USERKIND].ToString();
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    chatkind = dialog.chatkindStr;
                }

                // Returns early when the chosen kind equals the current one, so nothing is queued.
                // String.Compare here is case-sensitive, so a value that differs only in case
                // still counts as a change.
                if (String.Compare(chatkind, row[USERKIND].ToString()) == 0)
                    return;

                HttpRequestPM rqp = new HttpRequestPM();
                rqp.cmd = "SetChatKind";
                rqp.sid = PublicData.Instance.currentsessionid;
                rqp.otherdata = new string[] { chatkind };
                // For rows that IsWeiboVisitor accepts, otherdata is replaced by five entries: the
                // kind, the ASESSIONID, BSESSIONID and CSESSIONID values, and the literal "2".
                if (IsWeiboVisitor(row))
                {
                    rqp.otherdata = new string[] { chatkind, row[ASESSIONID].ToString(),
                        row[BSESSIONID].ToString(),row[CSESSIONID].ToString(),
                        "2"};
                }

                // The Contains check stops a request equal to one already in TaskList from being
                // added a second time.
                if (!TaskList.Contains(rqp))
                    TaskList.Add(rqp);
            }
            catch (Exception ex)
            {
                LogDebug("修改组ToolStripMenuItem_Click err:" + ex.ToString());
            }
        }

        #region 更改现场关键词
        /// <summary>
        /// Edits the keywords of the selected session in a RENTEVAN_KeyWordEdit dialog prefilled
        /// from the KEYWORDS column. If no row matches the session, a message is shown and no
        /// dialog opens.
        /// </summary>
        private void OnKeyWordEditClicked(object sender, EventArgs e)
        {
            try
            {
                DataRow row = null;

                if (PublicData.Instance.currentsessionid == null)
                    return;
                row = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);

                if (row != null)
                {
                    RENTEVAN_KeyWordEdit form = new RENTEVAN_KeyWordEdit(
                        row[KEYWORDS].ToString());
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The payload is the UrlEncodeText value of a looked-up column, then
                        // BrowserStartupHelper.SeparatorChar, then the UrlEncodeText value of the
                        // new keywords.
                        String newkeywords = String.Concat(
                            UrlEncodeText(row[(string)LookupById(17178)].ToString()),
                            Access.BrowserStartupHelper.SeparatorChar,
                            UrlEncodeText(form._keywords));

                        HttpRequestPM rqp = new HttpRequestPM();
                        rqp.cmd = "upDateKeywords";
                        rqp.otherdata = new string[] { PublicData.Instance.currentsessionid, newkeywords };
                        // Unlike the other handlers, sid is left unset here and the session id
                        // travels as the first otherdata entry. The request is started on
                        // SecondaryWorker instead of being queued in TaskList.
                        SecondaryWorker.RunWorkerAsync(rqp);
                    }
                }
                else
                {
                    ShowSimpleMessage(LookupById(1082526));
                }
            }
            catch (Exception ex)
            {
                LogDebug("toolStripMenuItem1_Click err:" + ex.ToString());
            }
        }
        #endregion

        #region 定时函数
        /// <summary>
        /// Each timer tick calls Gongjiguest. The empty catch keeps an error on one tick from
        /// leaving the tick handler.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            try
            {
                Gongjiguest();
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Queues a request for the current session after two gate checks. Each check sits in its
        /// own try/catch. If a check throws, the error is logged and the handler goes on as if that
        /// check had passed. Only a check that actually refuses shows a message and stops the
        /// request.
        /// </summary>
        private void OnQueueRequestClicked(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.Instance.currentsessionid == null)
                    return;

                try
                {
                    if (CheckSiteAuthorized())
                    {
                        DataRow checkrow = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                        // This check runs only when CheckSiteAuthorized holds. The session's row
                        // must then pass JudgeMrrCanInvite, or the user sees a message and nothing
                        // is queued.
                        if (!JudgeMrrCanInvite(checkrow))
                        {
                            ShowSimpleMessage(LookupById(1082622));
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogDebug(LookupById(1082652) + ex.ToString());
                }

                try
                {
                    // Applies only where JudgeSiteIdLzt holds: the login name from the default
                    // settings must then pass IsLoginAllowed.
                    if (JudgeSiteIdLzt() && !IsLoginAllowed(GetLoginName(GetSettingsDefault())))
                    {
                        ShowSimpleMessage(LookupById(1082730));
                        return;
                    }
                }
                catch (Exception ex)
                {
                    LogDebug(LookupById(1082760) + ex.ToString());
                }

                // The row is fetched again only to stop on a missing session. The queued request
                // carries just cmd and sid.
                DataRow row = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (row == null)
                    return;

                HttpRequestPM rqp = new HttpRequestPM();
                rqp.cmd = (string)LookupById(1013112);
                rqp.sid = PublicData.Instance.currentsessionid;
                if (!TaskList.Contains(rqp))
                    TaskList.Add(rqp);
            }
            catch (Exception ex)
            {
                LogDebug(LookupById(1082842) + ex.ToString());
            }
        }


        #region 转接客人
        /// <summary>
        /// Opens TransferFrm prefilled from a looked-up column of the row. Cross-site mode is set
        /// on the form before it is shown.
        /// </summary>
        private void OnTransferClicked(object sender, EventArgs e)
        {
            try
            {
                if (PublicData.Instance.currentsessionid == null)
                    return;
                DataRow row = (DataRow)FindChattbBySessionId(GetChattbTable(PublicData.Instance.ods), PublicData.Instance.currentsessionid);
                if (row == null)
                    return;

                String initvalue = row[(string)LookupById(16166)].ToString();
                TransferFrm form = new TransferFrm(initvalue);
                // CheckInt reads the cross-site column. A value of 0 always selects true. Any
                // other value, for example 1, selects true only when one of the three visitor
                // checks matches, and false otherwise.
                int crosssite = CheckInt(row[(string)LookupById(17722)]);
                if (crosssite == 0 || IsSoGouTgVisitorSwtChat(row) || IsUctgVisitorSwtChat(row) || Is360TgVisitorSwtChat(row))
                    SetTransferCrossSite(form, true);
                else
                    SetTransferCrossSite(form, false);

                if (form.ShowDialog(this) != DialogResult.OK)
                    return;

                HttpRequestPM rqp = new HttpRequestPM();
                rqp.cmd = (string)LookupById(723590);
                rqp.sid = PublicData.Instance.currentsessionid;
                // If the form returns a thirdid, otherdata has four entries: thirdid, thirdName
                // and the two text box values. Otherwise it has one entry, the list box's selected
                // value through Convert.ToString, which gives an empty string for null.
                if (!String.IsNullOrEmpty(form.thirdid))
                {
                    rqp.otherdata = new string[] { form.thirdid, form.thirdName,
                        form.textBox2.Text, form.textBox3.Text };
                }
                else
                {
                    rqp.otherdata = new string[] { Convert.ToString(form.listBox1.SelectedValue) };
                }

                if (!TaskList.Contains(rqp))
                    TaskList.Add(rqp);
            }
            catch (Exception ex)
            {
                LogDebug(LookupById(1082914) + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Lets the user choose which chat list nodes to show. It is refused with a message when
        /// PublicData.Instance.friends equals the string ConcatThreeStrings builds from the
        /// separator, the login name and the separator.
        /// </summary>
        private void OnChatListClicked(object sender, EventArgs e)
        {
            try
            {
                String separator = (string)LookupById(40784);
                if (StringEquals(PublicData.Instance.friends, ConcatThreeStrings(separator, GetLoginName(GetSettingsDefault()), separator)))
                {
                    ShowSimpleMessage(GetChatListForbiddenText());
                    return;
                }

                ChatListFrm form = new ChatListFrm();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the node-show setting is first reset to the separator alone. Then
                    // each checked item extends it: ConcatThreeStrings takes the current value,
                    // the trimmed text and the separator. With two items checked, the setting is
                    // extended twice in checked order.
                    SetChatlistNodeShow(GetSettingsDefault(), separator);
                    foreach (object item in form.checkedListBox1.CheckedItems)
                    {
                        object settings = GetSettingsDefault();
                        object text = CheckStringValue(item);
                        // Five ReplaceText calls remove fixed texts from the item before it is
                        // stored. This keeps only the cleaned text in the setting.
                        text = ReplaceText(text, GetChatListTrimText1(), "");
                        text = ReplaceText(text, GetChatListTrimText2(), "");
                        text = ReplaceText(text, GetChatListTrimText3(), "");
                        text = ReplaceText(text, GetChatListTrimText4(), "");
                        text = ReplaceText(text, GetChatListTrimText5(), "");
                        SetChatlistNodeShow(settings, ConcatThreeStrings(GetChatlistNodeShow(settings), text, separator));
                    }
                    // The setting is fully built before the nodes are rebuilt. It is then saved
                    // under the website id from the default settings.
                    RebuildChatNode();
                    SaveSiteidUserSets(GetWebsiteId(GetSettingsDefault()));
                }
            }
            catch (Exception ex)
            {
                LogDebug(LookupById(1082986) + ex.ToString());
            }
        }
    }
    #endregion

}
