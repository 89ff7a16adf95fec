/*
 * Sends the operator's reply from the HTML editor to the chat session selected in
 * PublicData.currentsessionid. The editor HTML is cleaned, the session's DataRow is found in the
 * shared chat table, and a display entry (msgResult) is appended to the chat record. Then one of
 * several branches fills an HttpRequestPM with a command and a payload, depending on the row's
 * columns, the session-id prefix, fensiUid and a numeric type column. Most paths add that request
 * to TaskList only when no equal entry is already there, and then reset the editor; the early
 * returns leave the editor text in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    #region MainFrm
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Event handler; sender and e are not read. Any exception that the inner handlers do not
        /// catch ends up in the outer catch, which only writes a debug log, so a failure at any
        /// step drops the send without telling the user.
        /// </summary>
        private void SendReplyMessage(object sender, EventArgs e)
        {
            try
            {
                // With no current session there is nothing to address, so the handler exits before
                // reading the editor.
                if (((PublicData)GetPublicData()).currentsessionid == null) return;
                string msg = (string)GetHtml(htmlEditor);
                // The capture from the LookupById(1012940) pattern is taken from the HTML; when it
                // is non-empty, that capture wrapped by the 390214 and 390226 pieces is removed
                // from the message.
                string olddate = (string)GetCaptureValue(MatchRegex(msg, LookupById(1012940)));
                if (!IsEmptyText(olddate))
                {
                    msg = (string)ReplaceText(msg, ConcatThreeStrings(LookupById(390214), olddate, LookupById(390226)), "");
                }
                // Guards against a null result from the replacement so that every later string
                // helper receives a string.
                msg = msg ?? "";
                msg = (string)CheckFaceUrl(msg);
                // A case-insensitive regex rewrite runs after CheckFaceUrl, so it sees the HTML
                // that CheckFaceUrl has already changed.
                msg = (string)RegexReplaceWithOptions(msg, LookupById(14452), LookupById(1012982), RegexOptions.IgnoreCase);

                // The send is refused only when the editor's visible text is empty and the HTML
                // also lacks the LookupById(639156) marker. The timeout setting is multiplied by
                // 1000 because balloon timeouts are given in milliseconds, so a setting of 5
                // becomes 5000.
                if (IsEmptyText(GetHtmlOuterText(htmlEditor)) && FindTextIndex(msg, LookupById(639156)) == -1)
                {
                    ShowBalloon(notifyIcon1, GetShowBalloonTimeout(GetSettingsDefault()) * 1000, GetProviderData(), GetProviderValue1(), ToolTipIcon.Error);
                    return;
                }
                // Looks up the row for the current session in the shared chat table; all later
                // branching reads columns of this row.
                DataRow dr = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);

                // A missing row or a failed CheckSendText ends the send silently, with the editor
                // left unchanged.
                if (dr == null) return;
                if (!CheckSendText(msg)) return;
                // fensiUid decides the main branch further down: an empty value goes to the
                // type-driven visitor path, a non-empty one goes to the fan-message path.
                string fensiUid = (string)CheckStringValue(GetRowValue(dr, LookupById(16918)));
                string msgResult = string.Empty;
                // isReplyComment and isWeiBo are set only when IsWeiboVisitor is true, but they
                // are read again in the fan-message path, where for other rows they are still
                // false.
                bool isReplyComment = false, isWeiBo = false;
                string title = string.Empty, content = string.Empty, condition = string.Empty;
                if (IsWeiboVisitor(dr))
                {
                    string Json = (string)CheckStringValue(GetRowValue(dr, LookupById(17414)));
                    // Reply-comment mode is on exactly when column 17414 holds non-empty text, and
                    // that text is then parsed as the reply's JSON.
                    if (!IsEmptyText(Json))
                    {
                        isReplyComment = true;
                    }
                    else
                    {
                        isReplyComment = false;
                    }
                    if (isReplyComment)
                    {
                        JObject jObject = (JObject)ParseJsonObject(Json);
                        // A JSON object that is null or has no entries cannot carry a reply, so an
                        // error box is shown and nothing is sent.
                        if (jObject == null || GetJsonContainerCount(jObject) == 0)
                        {
                            ShowMessageBox(GetFormOwner(this), ConcatThreeStrings(GetProviderValue2(), LookupById(40770), GetProviderValue3()), LookupById(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Field 278978 holds a string that is parsed again as JSON, and its 272590
                        // field is in turn parsed as a third object. That innermost object decides
                        // isWeiBo: it is true only when the object exists and has property 279296.
                        string replyextdata = (string)CheckStringValue(GetJsonValue(jObject, LookupById(278978)));

                        JObject replyextdataJson = (JObject)ParseJsonObject(replyextdata);
                        JObject replyextdataSendMsg = (JObject)ParseJsonObject(CheckStringValue(GetJsonValue(replyextdataJson, LookupById(272590))));
                        if (replyextdataSendMsg == null || GetJsonProperty(replyextdataSendMsg, LookupById(279296)) == null)
                        {
                            isWeiBo = false;
                        }
                        else
                        {
                            isWeiBo = true;
                        }

                        // title and content are read from the 272590 token of the second-level
                        // object, not from the reparsed third-level one.
                        title = (string)CheckStringValue(GetJsonTokenByKey(GetJsonValue(replyextdataJson, LookupById(272590)), LookupById(279326)));
                        content = (string)CheckStringValue(GetJsonTokenByKey(GetJsonValue(replyextdataJson, LookupById(272590)), LookupById(279308)));

                        string Cond = (string)CheckStringValue(GetRowValue(dr, LookupById(17106)));
                        if (!IsEmptyText(Cond))
                        {
                            // condition is the first '|'-separated segment of column 17106. For
                            // example "ab|cd|ef" gives "ab"; an empty column leaves condition as
                            // "".
                            string[] cond = (string[])SplitByChars(Cond, new char[] { '|' });
                            if (cond != null && cond.Length > 0)
                            {
                                condition = cond[0];
                            }
                        }
                        // When isWeiBo is true, both content and title must be present. Otherwise
                        // only content is required, and its error text uses GetProviderValue4
                        // instead of GetProviderValue2.
                        if (isWeiBo)
                        {
                            if (IsEmptyText(content))
                            {
                                ShowMessageBox(GetFormOwner(this), ConcatThreeStrings(GetProviderValue2(), LookupById(40770), GetProviderValue3()), LookupById(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (IsEmptyText(title))
                            {
                                ShowMessageBox(GetFormOwner(this), ConcatThreeStrings(GetProviderValue2(), LookupById(40770), GetProviderValue3()), LookupById(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else
                        {
                            if (IsEmptyText(content))
                            {
                                ShowMessageBox(GetFormOwner(this), ConcatThreeStrings(GetProviderValue4(), LookupById(40770), GetProviderValue3()), LookupById(36048), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        // Removes the reply tip, formatted with condition, from the message
                        // case-insensitively. If nothing is left, the method returns without a
                        // notice and without clearing the editor.
                        msg = (string)RegexReplaceWithOptions(msg, FormatString(WeiboManage.ReplyCommentTip, condition), "", RegexOptions.IgnoreCase);
                        if (IsEmptyText(msg))
                        {
                            return;
                        }
                        // msgdata is a copy with faces replaced and HTML tags stripped. It is used
                        // both for the length check under key 10860 and as the text written into
                        // the JSON; msg itself is not changed in this branch.
                        string msgdata = msg;
                        msgdata = (string)ReplaceWeiboFace(msgdata);
                        msgdata = (string)ReplaceHtmlTagWithLength(msgdata, 0);
                        bool readypostsafe = CheckWeiboDataLength(LookupById(10860), msgdata);
                        if (!readypostsafe)
                        {
                            ShowBalloon(notifyIcon1, GetShowBalloonTimeout(GetSettingsDefault()) * 1000, GetProviderData(), GetProviderValue5(), ToolTipIcon.Error);
                            return;
                        }
                        // The cleaned text is stored back into the original reply JSON under key
                        // 289366. The whole object is then serialized into the operator message,
                        // built with code 1006 when isWeiBo is true and 1007 otherwise.
                        SetJsonTokenByKey(jObject, LookupById(289366), ParseJsonToken(msgdata));
                        if (isWeiBo)
                        {
                            msgResult = (string)BuildTmpOperatorMessage(1006, CheckStringValue(jObject), GetLoginName(GetSettingsDefault()), GetCurrentTime());
                        }
                        else
                        {
                            msgResult = (string)BuildTmpOperatorMessage(1007, CheckStringValue(jObject), GetLoginName(GetSettingsDefault()), GetCurrentTime());
                        }
                    }
                    else
                    {
                        // Plain Weibo chat keeps two forms of the text. msgdata has all tags
                        // stripped and is used only for the length check under key 6962. msg keeps
                        // images, has its LR faces cleared and its Weibo faces restored, and
                        // becomes the displayed HTML.
                        string msgdata = msg;
                        msgdata = (string)ReplaceWeiboFace(msgdata);
                        msgdata = (string)ReplaceHtmlTagWithLength(msgdata, 0);
                        msg = (string)ReplaceWeiboFace(msg);
                        msg = (string)ReplaceHtmlTagExceptImages(msg);
                        msg = (string)ClearLrFace(msg);
                        msg = (string)RestoreWeiboFace(msg);

                        bool readypostsafe = CheckWeiboDataLength(LookupById(6962), msgdata);
                        if (!readypostsafe)
                        {
                            ShowBalloon(notifyIcon1, GetShowBalloonTimeout(GetSettingsDefault()) * 1000, GetProviderData(), GetProviderValue6(), ToolTipIcon.Error);
                            return;
                        }

                        msgResult = (string)MakeWeiboChatHtml(3, (object)GetCurrentTime(), msg, GetLoginName(GetSettingsDefault()), null);
                    }
                }
                else
                {
                    // Rows that are not Weibo rows use the generic chat HTML when the chart-style
                    // setting equals LookupById(6962); every other style uses the popup variant
                    // with an empty extra argument.
                    if (TextEquals(GetChartStyle(GetSettingsDefault()), LookupById(6962)))
                    {
                        msgResult = (string)MakeGenericChatHtml(3, (object)GetCurrentTime(), msg, GetLoginName(GetSettingsDefault()), null);
                    }
                    else
                    {
                        msgResult = (string)MakeChatHtmlWithPopup(3, (object)GetCurrentTime(), msg, GetLoginName(GetSettingsDefault()), null, string.Empty);
                    }
                }

                // Forces the first tab to be selected before the record is appended.
                if (GetSelectedTabIndex(MainTabs) != 0)
                {
                    SetSelectedTabIndex(MainTabs, 0);
                }

                // The display entry is appended here, before any of the checks below. A later
                // return, for example from CheckSendSafe or TopCode, therefore leaves the message
                // in the chat record even though no request is queued.
                SetChatRecord((string)ConcatStrings(GetChatRecord(), msgResult));

                // mes starts with the current session id. Each branch sets cmd and otherdata, and
                // the request reaches TaskList either inside the branch or at the shared tail of
                // the method.
                HttpRequestPM mes = new HttpRequestPM();
                mes.sid = ((PublicData)GetPublicData()).currentsessionid;
                // A non-null, non-DBNull, non-empty column 17998 sends through the QuickApp
                // request. This check comes before the session-id prefix checks and the fensiUid
                // check.
                if (GetRowValue(dr, LookupById(17998)) != null && !GetRowValue(dr, LookupById(17998)).Equals(DBNull.Value) && !IsEmptyText(CheckStringValue(GetRowValue(dr, LookupById(17998)))))
                {
                    var res = msg;
                    // Each URL that the 807596 pattern matches is taken out of the text. The part
                    // after the last LookupById(37784) separator, with 807634 removed and wrapped
                    // in 807648 and 807656, replaces each 807664 occurrence. For a 9-character url
                    // whose last separator is at index 3, SubstringOf starts at 4 with length
                    // 9-3-1=5, which is its last five characters.
                    Regex re = new Regex((string)LookupById(807596));
                    if (IsRegexMatch(re, res))
                    {
                        MatchCollection mc = (MatchCollection)GetRegexMatches(re, res);
                        if (GetMatchCount(mc) > 0)
                        {
                            for (int i = 0; i < GetMatchCount(mc); i++)
                            {
                                string url = (string)CheckStringValue(GetMatchAt(mc, i));
                                string zwx = (string)ReplaceText(SubstringOf(url, FindLastIndexOf(url, LookupById(37784)) + 1, GetStringLength(url) - FindLastIndexOf(url, LookupById(37784)) - 1), LookupById(807634), "");
                                string sys = (string)ConcatThreeStrings(LookupById(807648), zwx, LookupById(807656));
                                res = (string)ReplaceText(ReplaceText(res, url, ""), LookupById(807664), sys);
                            }
                        }
                    }
                    // The QuickApp request carries the rewritten text. Its source and message type
                    // are both set to CheckStringValue applied to 0, and the operator's login name
                    // is included.
                    mes.cmd = (string)LookupById(1013002);
                    QuickAppSendMsgRequest quickapp = new QuickAppSendMsgRequest();
                    SetQuickAppSid(quickapp, ((PublicData)GetPublicData()).currentsessionid);
                    SetQuickAppMsg(quickapp, res);
                    SetQuickAppSource(quickapp, CheckStringValue((object)0));
                    SetQuickAppMsgType(quickapp, CheckStringValue((object)0));
                    SetQuickAppSwtUsername(quickapp, GetLoginName(GetSettingsDefault()));
                    mes.otherdata = quickapp;
                }
                else if (StartsWithText(ToUpperText(((PublicData)GetPublicData()).currentsessionid), LookupById(704174)))
                {
                    var res = msg;
                    Regex re = new Regex((string)LookupById(807596));
                    if (IsRegexMatch(re, res))
                    {
                        MatchCollection mc = (MatchCollection)GetRegexMatches(re, res);
                        if (GetMatchCount(mc) > 0)
                        {
                            for (int i = 0; i < GetMatchCount(mc); i++)
                            {
                                string url = (string)CheckStringValue(GetMatchAt(mc, i));
                                string zwx = (string)ReplaceText(SubstringOf(url, FindLastIndexOf(url, LookupById(37784)) + 1, GetStringLength(url) - FindLastIndexOf(url, LookupById(37784)) - 1), LookupById(807634), "");
                                string sys = (string)ConcatThreeStrings(LookupById(807648), zwx, LookupById(807656));
                                res = (string)ReplaceText(ReplaceText(res, url, ""), LookupById(807664), sys);
                            }
                        }
                    }

                    mes.cmd = (string)LookupById(1013030);
                    WkbtinyAppSendMsgRequest tiny = new WkbtinyAppSendMsgRequest();
                    SetWkbtinySid(tiny, ((PublicData)GetPublicData()).currentsessionid);
                    SetWkbtinyMsg(tiny, res);
                    SetWkbtinySource(tiny, LookupById(10860));
                    // Each request gets a new GUID, formatted with the 807678 format string, as
                    // its message id; the source is LookupById(10860).
                    SetWkbtinyMsgId(tiny, CreateNewGuid().ToString((string)LookupById(807678)));
                    SetWkbtinyMsgType(tiny, CheckStringValue((object)0));
                    SetWkbtinySwtUsername(tiny, GetLoginName(GetSettingsDefault()));
                    mes.otherdata = tiny;
                }
                else if (StartsWithText(ToUpperText(((PublicData)GetPublicData()).currentsessionid), LookupById(704160)))
                {
                    var res = msg;
                    Regex re = new Regex((string)LookupById(807596));
                    if (IsRegexMatch(re, res))
                    {
                        MatchCollection mc = (MatchCollection)GetRegexMatches(re, res);
                        if (GetMatchCount(mc) > 0)
                        {
                            for (int i = 0; i < GetMatchCount(mc); i++)
                            {
                                string url = (string)CheckStringValue(GetMatchAt(mc, i));
                                string zwx = (string)ReplaceText(SubstringOf(url, FindLastIndexOf(url, LookupById(37784)) + 1, GetStringLength(url) - FindLastIndexOf(url, LookupById(37784)) - 1), LookupById(807634), "");
                                string sys = (string)ConcatThreeStrings(LookupById(807648), zwx, LookupById(807656));
                                res = (string)ReplaceText(ReplaceText(res, url, ""), LookupById(807664), sys);
                            }
                        }
                    }

                    mes.cmd = (string)LookupById(1013062);
                    bdAppSendMsgRequest tiny = new bdAppSendMsgRequest();
                    SetBdSid(tiny, ((PublicData)GetPublicData()).currentsessionid);
                    SetBdMsg(tiny, res);
                    SetBdSource(tiny, LookupById(10860));
                    SetBdMsgId(tiny, CreateNewGuid().ToString((string)LookupById(807678)));
                    SetBdMsgType(tiny, CheckStringValue((object)0));
                    SetBdSwtUsername(tiny, GetLoginName(GetSettingsDefault()));
                    mes.otherdata = tiny;
                }
                else if (IsEmptyText(fensiUid))
                {
                    // The numeric type in column 16118 selects the send path for rows with no
                    // fensiUid.
                    int type = CheckInt(GetRowValue(dr, LookupById(16118)));
                    // Types 0 and 2 must pass CheckSendSafe, CheckSendReady and TopCode in that
                    // order; any failure returns without queuing and without clearing the editor.
                    // PrepareSend runs before the command is set, and session info is reset and
                    // then refreshed before the request is queued.
                    if (type == 0 || type == 2)
                    {
                        bool sslsafe = CheckSendSafe();
                        if (!sslsafe)
                        {
                            return;
                        }

                        bool str = CheckSendReady();
                        if (!str) return;

                        PrepareSend();

                        mes.cmd = (string)LookupById(623252);
                        bool strTopcode = TopCode(mes.sid);
                        if (!strTopcode) return;
                        // The payload is the LookupById(1013084) prefix followed directly by the
                        // message HTML.
                        mes.otherdata = ConcatStrings(LookupById(1013084), msg);

                        ResetSessionInfo(mes.sid);
                        RefreshSessionInfo(mes.sid);
                        if (!ArrayListContains(TaskList, (object)mes))
                        {
                            AddToArrayList(TaskList, (object)mes);
                        }
                        ResetHtmlEdit(htmlEditor);
                        return;
                    }
                    // Type 3 queues the raw message under command 1013112 and returns, bypassing
                    // the shared queue step at the end.
                    if (type == 3)
                    {
                        mes.cmd = (string)LookupById(1013112);
                        mes.otherdata = msg;
                        if (!ArrayListContains(TaskList, (object)mes))
                        {
                            AddToArrayList(TaskList, (object)mes);
                        }
                        ResetHtmlEdit(htmlEditor);
                        return;
                    }

                    bool isVisitorMsg = false;
                    // The visitor path needs all three conditions: type 5, column 16166 equal to
                    // GetProviderValue7, and column 17776 equal to LookupById(10860).
                    if (type == 5 && StringEquals(CheckStringValue(GetRowValue(dr, LookupById(16166))), GetProviderValue7()) && StringEquals(CheckStringValue(GetRowValue(dr, LookupById(17776))), LookupById(10860)))
                    {
                        isVisitorMsg = true;
                    }
                    if (isVisitorMsg)
                    {
                        string extraData = string.Empty;
                        string secondData = string.Empty;
                        // For IsXstVisitor2 rows, the URL-decoded column 17290 is split on the
                        // U+001A control character. Index 1 becomes secondData when there are at
                        // least 2 parts, and index 16 becomes extraData when there are at least 17
                        // parts; missing parts stay empty.
                        string urlData = (string)UrlDecodeText(CheckStringValue(GetRowValue(dr, LookupById(17290))));
                        if (IsXstVisitor2(dr) && !IsEmptyText(urlData))
                        {
                            string[] parts = (string[])SplitByChars(urlData, new char[] { '\u001A' });
                            if (parts != null)
                            {
                                if (parts.Length > 1)
                                {
                                    secondData = parts[1];
                                }
                                if (parts.Length > 16)
                                {
                                    extraData = parts[16];
                                }
                            }
                        }
                        else
                        {
                            string shareData = (string)CheckStringValue(GetRowValue(dr, LookupById(16282)));
                            string turl = string.Empty;
                            if (!IsEmptyText(shareData))
                            {
                                // Otherwise only the first non-empty piece of column 16282 is
                                // scanned. The first capture goes to smailurl and each later
                                // capture overwrites shardurl. With captures A, B and C, smailurl
                                // is A, shardurl is C, and turl becomes C. With only A, turl
                                // becomes A; with none, turl stays empty.
                                string[] array = (string[])SplitStringByOptions(shareData, new string[] { (string)LookupById(44948) }, StringSplitOptions.RemoveEmptyEntries);
                                if (array.Length > 0)
                                {
                                    Match matcha = (Match)MatchRegexWithOptions(array[0], LookupById(1013128), RegexOptions.IgnoreCase);
                                    string smailurl = string.Empty;
                                    string shardurl = string.Empty;
                                    while (IsGroupSuccess(matcha))
                                    {
                                        if (IsEmptyText(smailurl))
                                        {
                                            smailurl = (string)GetCaptureValue(GetGroupAt(GetMatchGroups(matcha), 1));
                                        }
                                        else
                                        {
                                            shardurl = (string)GetCaptureValue(GetGroupAt(GetMatchGroups(matcha), 1));
                                        }
                                        matcha = (Match)GetNextMatch(matcha);
                                    }
                                    if (!(IsEmptyText(smailurl) && IsEmptyText(shardurl)))
                                    {
                                        if (!(IsEmptyText(smailurl) || IsEmptyText(shardurl)))
                                        {
                                            turl = shardurl;
                                        }
                                        else
                                        {
                                            turl = smailurl;
                                        }
                                    }
                                }
                            }
                            extraData = turl;
                        }

                        // The first matching visitor-kind test picks the handler, so the order of
                        // these tests matters for a row that matches several. Only the final
                        // fallback queues through TaskList here; the editor is always reset
                        // afterwards, and the method returns before the shared queue step.
                        if (IsXstVisitorRow2(dr))
                        {
                            SendXstVisitorMessage(dr, msg, extraData, secondData);
                        }
                        else if (IsByteDanceTgVisitorRow(dr))
                        {
                            ProcessVisitorRecord(dr, msg);
                        }
                        else if (IsSoGouTgVisitorRow(dr))
                        {
                            QueueSplitRequest(dr, msg);
                        }
                        else if (IsUctgVisitorRow(dr))
                        {
                            SendUctgVisitorMessage(dr, msg);
                        }
                        else if (IsTxAdvertVisitorRow(dr))
                        {
                            UpdateAdvertTask(dr, msg);
                        }
                        else if (Is360TgVisitorRow(dr))
                        {
                            Send360TgVisitorMessage(dr, msg);
                        }
                        else if (IsLandPageVisitor(dr))
                        {
                            EnqueueMessageRequest(dr, msg, extraData);
                        }
                        else
                        {
                            mes.sid = ((PublicData)GetPublicData()).currentsessionid;
                            mes.cmd = (string)LookupById(1013162);
                            NSendData visitorData = default(NSendData);
                            // The fallback payload is the 1013176 prefix plus the message, with an
                            // empty image table.
                            visitorData.html = (string)ConcatStrings(LookupById(1013176), msg);
                            visitorData.smailpic = new Hashtable();
                            mes.otherdata = (object)visitorData;
                            if (!ArrayListContains(TaskList, (object)mes))
                            {
                                AddToArrayList(TaskList, (object)mes);
                            }
                            // When column 17752 is 0, a second robot request is also queued. Its
                            // HTML has the 1013176 prefix removed and its images extracted;
                            // ExtractImages takes msg by ref as well. Source is 108240, type is
                            // 6962, and answers are not awaited.
                            if (CheckInt(GetRowValue(dr, LookupById(17752))) == 0)
                            {
                                RobotManage.RobotMsgRequest nmsg = new RobotManage.RobotMsgRequest();
                                SetRobotSid(nmsg, mes.sid);
                                NSendData nsx = visitorData;
                                nsx.html = (string)ReplaceText(nsx.html, LookupById(1013176), "");
                                ExtractImages(ref nsx, ref msg);
                                SetRobotMsg(nmsg, RebuildHtml(nsx));
                                SetRobotSource(nmsg, LookupById(108240));
                                SetRobotMsgType(nmsg, LookupById(6962));
                                SetRobotIsRecvAnswer(nmsg, false);
                                SetRobotSwtoName(nmsg, GetLoginName(GetSettingsDefault()));

                                HttpRequestPM nm = default(HttpRequestPM);
                                nm.sid = (string)GetRobotSid(nmsg);
                                nm.cmd = (string)LookupById(1013194);
                                nm.otherdata = nmsg;
                                if (!ArrayListContains(TaskList, (object)nm))
                                {
                                    AddToArrayList(TaskList, (object)nm);
                                }
                            }
                        }
                        ResetHtmlEdit(htmlEditor);
                        return;
                    }

                    // For the other types, a message from which ExtractImages pulls images is sent
                    // as image data under 1013162; anything else is sent as plain text under
                    // 218008.
                    NSendData nsd = default(NSendData);
                    if (ExtractImages(ref nsd, ref msg))
                    {
                        mes.cmd = (string)LookupById(1013162);
                        mes.otherdata = (object)nsd;
                    }
                    else
                    {
                        mes.cmd = (string)LookupById(218008);
                        mes.otherdata = msg;
                        try
                        {
                            if (GetRowValue(dr, LookupById(17998)) != null && !GetRowValue(dr, LookupById(17998)).Equals(DBNull.Value) && !IsEmptyText(CheckStringValue(GetRowValue(dr, LookupById(17998)))))
                            {
                                DataRow[] rows = (DataRow[])SelectDataRows(GetChattbTable(((PublicData)GetPublicData()).ods), ConcatThreeStrings(LookupById(150900), CheckStringValue(GetRowValue(dr, LookupById(17998))), LookupById(64904)));
                                foreach (DataRow row in rows)
                                {
                                    int rowType = CheckInt(GetRowValue(dr, LookupById(16118)));
                                    if (rowType == 10 || rowType == 11)
                                    {
                                        continue;
                                    }
                                    HttpRequestPM rowRequest = default(HttpRequestPM);
                                    rowRequest.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(17998)));
                                    rowRequest.cmd = (string)LookupById(1013226);
                                    QuickAppSendMsgRequest rowQuickApp = new QuickAppSendMsgRequest();
                                    SetQuickAppSid(rowQuickApp, CheckStringValue(GetRowValue(dr, LookupById(17998))));
                                    SetQuickAppMsg(rowQuickApp, CheckStringValue(mes.otherdata));
                                    SetQuickAppSource(rowQuickApp, CheckStringValue((object)0));
                                    SetQuickAppMsgType(rowQuickApp, CheckStringValue((object)0));
                                    SetQuickAppSwtUsername(rowQuickApp, GetLoginName(GetSettingsDefault()));
                                    rowRequest.otherdata = rowQuickApp;
                                    if (!ArrayListContains(TaskList, (object)rowRequest))
                                    {
                                        AddToArrayList(TaskList, (object)rowRequest);
                                    }
                                }
                            }
                        }
                        catch (Exception e1)
                        {
                            LogDebug(ConcatObjects(LookupById(1013264), e1));
                        }
                    }
                    // For IsXstVisitor2 or ByteDance rows whose type is 10 or more and whose
                    // editor allows sending, a text send, meaning any command other than 1013162,
                    // also appends the display entry to column 16260 and stamps column 16334 with
                    // the current time.
                    if ((IsXstVisitor2(dr) || IsByteDanceTgVisitorRow(dr)) && GetCanSend(htmlEditor) && type >= 10)
                    {
                        if (StringNotEquals(mes.cmd, LookupById(1013162)))
                        {
                            SetRowValue(dr, LookupById(16260), ConcatObjects(GetRowValue(dr, LookupById(16260)), msgResult));
                            SetRowValue(dr, LookupById(16334), (object)GetCurrentTime());
                        }
                    }
                }
                else
                {
                    // Fan messages need either a WeiXin server in PublicData or a value in column
                    // 17228; with neither, a balloon error is shown and nothing is sent.
                    if (IsEmptyText(GetWeixinServer(GetPublicData())) && IsEmptyText(CheckStringValue(GetRowValue(dr, LookupById(17228)))))
                    {
                        ShowBalloon(notifyIcon1, GetShowBalloonTimeout(GetSettingsDefault()) * 1000, GetProviderData(), GetProviderValue8(), ToolTipIcon.Error);
                        return;
                    }
                    string weiboUid = (string)CheckStringValue(GetRowValue(dr, LookupById(16372)));
                    int msgtype = CheckInt(GetRowValue(dr, LookupById(16118)));
                    // When column 17072 equals LookupById(49934), the Weibo-style fan path is
                    // used. The finally block runs ClearSendCommentValue on every exit, including
                    // the return inside the block. The empty catch swallows errors here, so they
                    // never reach the outer log.
                    if (StringEquals(CheckStringValue(GetRowValue(dr, LookupById(17072))), LookupById(49934)))
                    {
                        try
                        {
                            try
                            {
                                // Type 3 also queues a separate request under 1013112 that carries
                                // only the session id, ahead of the message itself.
                                if (msgtype == 3)
                                {
                                    HttpRequestPM imageRequest = default(HttpRequestPM);
                                    imageRequest.cmd = (string)LookupById(1013112);
                                    imageRequest.sid = ((PublicData)GetPublicData()).currentsessionid;
                                    if (!ArrayListContains(TaskList, (object)imageRequest))
                                    {
                                        AddToArrayList(TaskList, (object)imageRequest);
                                    }
                                }
                                // Reply comments send eight positional values. In the isWeiBo
                                // case, index 5 is title and there is no condition. Otherwise
                                // index 5 is the 17252 column value and condition is last, so the
                                // receiver must read them by position.
                                if (isReplyComment)
                                {
                                    msg = (string)ReplaceWeiboFace(msg);
                                    msg = (string)ReplaceHtmlTagWithLength(msg, 0);
                                    if (isWeiBo)
                                    {
                                        mes.cmd = (string)LookupById(1013286);
                                        mes.otherdata = new object[8] { fensiUid, weiboUid, LookupById(361986), msg, content, title, CheckStringValue(GetRowValue(dr, LookupById(17252))), CheckStringValue(GetRowValue(dr, LookupById(17228))) };
                                    }
                                    else
                                    {
                                        mes.cmd = (string)LookupById(1013316);
                                        mes.otherdata = new object[8] { fensiUid, weiboUid, LookupById(361986), msg, content, CheckStringValue(GetRowValue(dr, LookupById(17252))), CheckStringValue(GetRowValue(dr, LookupById(17228))), condition };
                                    }
                                }
                                else
                                {
                                    // Private messages are split into several requests and queued
                                    // in this order: images first, then the face receiver list,
                                    // then the content pieces that WeiboManage derives from the
                                    // text. The method then returns, and mes itself is never
                                    // queued on this path.
                                    List<WeiboSiXinMsgModel> nsdMsgs = new List<WeiboSiXinMsgModel>();
                                    if (!IsEmptyText(msg))
                                    {
                                        NSendData picData = default(NSendData);
                                        if (ExtractImages(ref picData, ref msg))
                                        {
                                            List<string> zt_ids = new List<string>();
                                            // The values of the image table, taken as strings,
                                            // become the id list for a single image request; an
                                            // empty table adds no request.
                                            foreach (DictionaryEntry kv in picData.smailpic)
                                            {
                                                zt_ids.Add((string)CheckStringValue(kv.Value));
                                            }
                                            if (zt_ids != null && GetStringListCount(zt_ids) > 0)
                                            {
                                                WeiboSiXinMsgModel nsdMsg = new WeiboSiXinMsgModel();
                                                SetFensiUid(nsdMsg, fensiUid);
                                                SetWeiboUid(nsdMsg, weiboUid);
                                                SetCmdType(nsdMsg, LookupById(1013350));
                                                SetMsgType(nsdMsg, LookupById(207346));
                                                SetMsgData(nsdMsg, zt_ids);
                                                SetServiceUrl(nsdMsg, CheckStringValue(GetRowValue(dr, LookupById(17228))));
                                                nsdMsgs.Add(nsdMsg);
                                            }
                                        }
                                    }

                                    if (!IsEmptyText(msg))
                                    {
                                        if (IsSendFace(msg))
                                        {
                                            StringBuilder strReceiver = new StringBuilder();

                                            // Face matches are collected once each using a
                                            // substring test on the text built so far, so a match
                                            // that already appears inside an earlier entry is also
                                            // skipped. Trailing ';' characters are trimmed from
                                            // the result.
                                            Match match = (Match)MatchRegexWithOptions(msg, LookupById(807684), RegexOptions.IgnoreCase);
                                            while (IsGroupSuccess(match))
                                            {
                                                if (!TextContains(strReceiver.ToString(), GetCaptureValue(GetGroupAt(GetMatchGroups(match), 0))))
                                                {
                                                    AppendFormatted(strReceiver, LookupById(807824), GetCaptureValue(GetGroupAt(GetMatchGroups(match), 0)));
                                                }
                                                match = (Match)GetNextMatch(match);
                                            }
                                            string receiver = string.Empty;
                                            if (!IsEmptyText(strReceiver.ToString()))
                                            {
                                                receiver = (string)TrimEndChars(strReceiver.ToString(), new char[] { ';' });
                                            }

                                            if (!IsEmptyText(receiver))
                                            {
                                                WeiboSiXinMsgModel nsdMsg = new WeiboSiXinMsgModel();
                                                SetFensiUid(nsdMsg, fensiUid);
                                                SetWeiboUid(nsdMsg, weiboUid);
                                                SetCmdType(nsdMsg, LookupById(807836));
                                                SetMsgType(nsdMsg, LookupById(279014));
                                                SetMsgData(nsdMsg, receiver);
                                                SetServiceUrl(nsdMsg, CheckStringValue(GetRowValue(dr, LookupById(17228))));
                                                nsdMsgs.Add(nsdMsg);
                                            }
                                        }
                                    }

                                    if (!IsEmptyText(msg))
                                    {
                                        // Faces are replaced once more before WeiboManage splits
                                        // the text into typed message pieces, each of which
                                        // becomes its own 807836 request.
                                        msg = (string)ReplaceWeiboFace(msg);
                                        List<MsgModelInfo> msgs = WeiboManage.GetSendToVisitorMsgListByContent(msg);
                                        if (msgs != null && GetMsgModelInfoCount(msgs) > 0)
                                        {
                                            foreach (MsgModelInfo nsendToMsg in msgs)
                                            {
                                                WeiboSiXinMsgModel nsdMsg = new WeiboSiXinMsgModel();
                                                SetFensiUid(nsdMsg, fensiUid);
                                                SetWeiboUid(nsdMsg, weiboUid);
                                                SetCmdType(nsdMsg, LookupById(807836));
                                                SetMsgType(nsdMsg, GetMsgModelInfoType(nsendToMsg));
                                                SetMsgData(nsdMsg, GetMsgModelInfoContent(nsendToMsg));
                                                SetServiceUrl(nsdMsg, CheckStringValue(GetRowValue(dr, LookupById(17228))));
                                                nsdMsgs.Add(nsdMsg);
                                            }
                                        }
                                    }

                                    if (nsdMsgs != null && GetWeiboSiXinMsgCount(nsdMsgs) > 0)
                                    {
                                        foreach (WeiboSiXinMsgModel nsdMsg in nsdMsgs)
                                        {
                                            HttpRequestPM nmes = default(HttpRequestPM);
                                            nmes.sid = ((PublicData)GetPublicData()).currentsessionid;
                                            nmes.cmd = (string)GetCmdType(nsdMsg);
                                            // Each queued piece carries five positional values:
                                            // fan uid, Weibo uid, message type, data and service
                                            // URL.
                                            nmes.otherdata = new object[5] { GetFensiUid(nsdMsg), GetWeiboUid(nsdMsg), GetMsgType(nsdMsg), GetMsgData(nsdMsg), GetServiceUrl(nsdMsg) };
                                            if (!ArrayListContains(TaskList, (object)nmes))
                                            {
                                                AddToArrayList(TaskList, (object)nmes);
                                            }
                                        }
                                    }
                                    ResetHtmlEdit(htmlEditor);
                                    return;
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            ClearSendCommentValue();
                        }
                    }
                    else if (GetWxMode(GetPublicData()) == 0)
                    {
                        mes.cmd = (string)LookupById(1013374);
                        msg = (string)ReplaceWxFace(msg);
                        string text = (string)CleanHtml(msg);
                        WeiXin.Models.ReceiveSendTextMessage resTMsg = new WeiXin.Models.ReceiveSendTextMessage();
                        SetToUserId(resTMsg, weiboUid);
                        SetFromUserId(resTMsg, GetLoginName(GetSettingsDefault()));
                        SetFromUserName(resTMsg, GetLoginName(GetSettingsDefault()));
                        SetTextContent(resTMsg, text);
                        SetReceiveMsgType(resTMsg, WeiXin.Models.MsgType.text);
                        SetCreateTime(resTMsg, GetCurrentTime());
                        WeiXin.Models.ReceiveSendTextMessage tmsg = resTMsg;
                        mes.otherdata = new string[2] { fensiUid, (string)GetXmlInnerXml(WeiXin.Common.EntityXmlExtend.ToXml<WeiXin.Models.ReceiveSendTextMessage>(tmsg)) };
                    }
                    else if (GetWxMode(GetPublicData()) == 1)
                    {
                        // In WeiXin mode 1, the payload is fan uid, Weibo uid, the fixed type 101,
                        // and the message with WeiXin faces replaced and the HTML cleaned.
                        mes.cmd = (string)LookupById(1013388);
                        msg = (string)ReplaceWxFace(msg);
                        msg = (string)CleanHtml(msg);
                        mes.otherdata = new object[4] { fensiUid, weiboUid, 101, msg };
                    }
                }

                // Shared tail: the request is added only if TaskList does not already contain an
                // equal one, and the editor is cleared only after the request has been queued or
                // found.
                if (!ArrayListContains(TaskList, (object)mes))
                {
                    AddToArrayList(TaskList, (object)mes);
                }
                ResetHtmlEdit(htmlEditor);
            }
            catch (Exception readmsgsaoe)
            {
                // The outer handler only logs, so the user gets no sign that the send failed.
                LogDebug(ConcatObjects(LookupById(1013406), readmsgsaoe));
            }
        }
    }
    #endregion
}
