/*
 * Fills the detail area of the main form for one chat or visitor row and keeps two header
 * controls, StatusLabel2 and SearchBox, in step with it. When no row is passed, the method tries
 * to find one by the current session id in publicData. It then sets the header controls for an
 * active session and branches on the selected page of MainTabs. Depending on the page, it builds
 * an HTML string, fills the history, malice-visit or CRM control, or queues an HttpRequestPM on
 * TaskList. If no exception escapes, the resulting html, which may be empty, goes to ShowInfoHtml
 * at the end. State shared with the rest of the form includes publicData.currentsessionid,
 * currentPage, kyjResultHolder and TaskList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame, so it appears by name in the stack trace
        /// written by the outer catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderRecordDetails(DataRow row)
        {
            try
            {
                // Starts empty so pages that only set up a control, such as ScriptTab and crmTab,
                // end by showing an empty string.
                string html = "";
                PublicData publicData = (PublicData)GetPublicData();
                if (row == null)
                {
                    // Looks up a row only when the grid cursor is at or past the fixed rows and a
                    // session is current. For example, with one fixed row and the cursor on row 0,
                    // nothing is looked up, so row stays null and the final else branch hides the
                    // controls.
                    if (GetGridRowIndex(flexGrid) >= GetFixedRowCount(GetGridRows(flexGrid)) && publicData.currentsessionid != null)
                    {
                        row = (DataRow)FindChattbBySessionId(GetChattbTable(publicData.ods), publicData.currentsessionid);
                    }
                }
                if (row != null)
                {
                    // Read once and used twice: here to decide whether the session is active, and
                    // in the CRM branch to decide whether UserId is filled.
                    int recordType = CheckInt(GetRowValue(row, LookupById(16118)));
                    // Needs both a session id equal to the current one and a type of 3, 5, 7 or 8.
                    // For example, a row of type 4 with a matching id counts as inactive, so both
                    // header controls are hidden.
                    bool isActiveSession = StringEquals(CheckStringValue(GetRowValue(row, LookupById(16096))), publicData.currentsessionid)
                        && (recordType == 5 || recordType == 8 || recordType == 3 || recordType == 7);
                    if (isActiveSession)
                    {
                        // Session ids with this prefix hide both header controls. The same prefix
                        // test on tab 3 selects the Weibo history path.
                        if (StartsWithText(publicData.currentsessionid, LookupById(40708)))
                        {
                            SetControlVisible(StatusLabel2, false);
                            SetControlVisible(SearchBox, false);
                        }
                        else
                        {
                            string text = "";
                            // StatusLabel2 is shown only when this column equals
                            // LookupById(10860). Otherwise it is hidden, and SearchBox visibility
                            // below follows from that.
                            if (StringEquals(CheckStringValue(GetRowValue(row, LookupById(16404))), LookupById(10860)))
                            {
                                if (!GetControlVisible(StatusLabel2))
                                {
                                    SetControlVisible(StatusLabel2, true);
                                }
                                // The label text is BuildGuestName over three row columns, then
                                // the separator LookupById(70694), then the saved account key.
                                string guestName = (string)ConcatThreeStrings(
                                    BuildGuestName(
                                        CheckStringValue(GetRowValue(row, LookupById(16186))),
                                        CheckStringValue(GetRowValue(row, LookupById(16516))),
                                        CheckStringValue(GetRowValue(row, LookupById(16222)))),
                                    LookupById(70694),
                                    GetSavedAccountKey());
                                SetControlText(StatusLabel2, guestName);
                                text = guestName;
                                if (StringNotEquals(GetControlText(StatusLabel2), text))
                                {
                                    SetControlText(StatusLabel2, text);
                                }
                            }
                            else
                            {
                                SetControlVisible(StatusLabel2, false);
                            }

                            // This tests for DBNull, not for an empty string. A DBNull value
                            // clears SearchBox and ties its visibility to StatusLabel2.
                            if (!GetRowValue(row, LookupById(16390)).Equals(DBNull.Value))
                            {
                                if (GetControlVisible(StatusLabel2) || !string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16390)))))
                                {
                                    SetControlVisible(SearchBox, true);
                                }
                                else
                                {
                                    SetControlVisible(SearchBox, GetControlVisible(StatusLabel2));
                                }
                                // The account name is prefixed before the compare. The masking
                                // below runs only when this unmasked text differs from what
                                // SearchBox already shows.
                                text = (string)ConcatStrings(GetSavedAccountName(), CheckStringValue(GetRowValue(row, LookupById(16390))));
                                if (StringNotEquals(GetControlText(SearchBox), text))
                                {
                                    // Both masks can apply in turn when both site checks pass: the
                                    // DCT mask runs first, then the MRG mask works on its output.
                                    if (IsDctSite())
                                    {
                                        text = (string)HideOtherChatNumForDct(text);
                                    }
                                    if (IsMrgSite())
                                    {
                                        // On MRG sites the number is masked only when the operator
                                        // lacks k2 rights and the row's column 16166 differs from
                                        // the login name in the default settings.
                                        if (CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) == 0L)
                                        {
                                            bool isOwnRecord = StringEquals(CheckStringValue(GetRowValue(row, LookupById(16166))), GetLoginName(GetSettingsDefault()));
                                            if (!isOwnRecord)
                                            {
                                                text = (string)HideOtherChatNum(text);
                                            }
                                        }
                                    }
                                    SetControlText(SearchBox, text);
                                }
                            }
                            else
                            {
                                SetControlVisible(SearchBox, GetControlVisible(StatusLabel2));
                                SetControlText(SearchBox, string.Empty);
                            }
                        }
                    }
                    else
                    {
                        SetControlVisible(StatusLabel2, false);
                        SetControlVisible(SearchBox, false);
                    }

                    // Cast from the integer publicData.quanxianint; the single-bit tests further
                    // down read it directly.
                    SetOperatorFrm.operatorkind purview = (SetOperatorFrm.operatorkind)publicData.quanxianint;
                    // Pages 0 to 3 are matched by index and ScriptTab and crmTab by page
                    // reference. Since this is an else-if chain, an index match is taken first.
                    if (GetSelectedTabIndex(MainTabs) == 0)
                    {
                        // Tab 0 starts from column 16260 and replaces two placeholders, each with
                        // LookupById(44948) followed by a custom item.
                        html = (string)CheckStringValue(GetRowValue(row, LookupById(16260)));
                        html = (string)ReplaceText(html, LookupById(1011530), ConcatStrings(LookupById(44948), GetFirstCustomItem()));
                        html = (string)ReplaceText(html, LookupById(1011558), ConcatStrings(LookupById(44948), GetSecondCustomItem()));
                        // The contains test reads the raw column, not the placeholder-replaced
                        // html. The KYJ block is prepended only when WxMode is 1.
                        if (TextContains(CheckStringValue(GetRowValue(row, LookupById(16260))), GetWeChatVisitorsIdentity(GetSettingsDefault())) && GetWxMode(publicData) == 1)
                        {
                            string kyjHtml = string.Empty;
                            // KYJ results are used only when the holder belongs to the current
                            // session. Otherwise kyjHtml stays empty and only the show_more_chat
                            // part and LookupById(142206) are prepended.
                            if (kyjResultHolder != null && StringEquals(GetSessionId(kyjResultHolder), publicData.currentsessionid))
                            {
                                kyjHtml = BuildKyjResultHtml((KYJ_Result_Analysis_Entity)GetLastResult(kyjResultHolder));
                            }
                            // Argument order places the show_more_chat part first, then
                            // LookupById(142206), the KYJ html, and the existing html last.
                            html = (string)ConcatFourStrings(KYJManage.show_more_chat, LookupById(142206), kyjHtml, html);
                        }
                        // Applies only for the two website ids and the language matching
                        // LookupById(0). It prepends a header holding the session id and start
                        // time, each twice.
                        if ((CompareStrings(GetWebsiteId(GetSettingsDefault()), LookupById(50030)) == 0 || CompareStrings(GetWebsiteId(GetSettingsDefault()), LookupById(50056)) == 0)
                            && StringEquals(GetLanguage(GetSettingsDefault()), LookupById(0)))
                        {
                            // A DateTime.MinValue start time is written as an empty string, not as
                            // a formatted minimum date.
                            DateTime startTime = CheckDateTime(GetRowValue(row, LookupById(15272)));
                            html = (string)ConcatStringArray(new string[]
                            {
                                (string)LookupById(50082),
                                (string)CheckStringValue(GetRowValue(row, LookupById(16096))),
                                AreDateTimesEqual(startTime, DateTime.MinValue) ? "" : startTime.ToString((string)LookupById(988256)),
                                (string)LookupById(50236),
                                (string)CheckStringValue(GetRowValue(row, LookupById(16096))),
                                AreDateTimesEqual(startTime, DateTime.MinValue) ? "" : startTime.ToString((string)LookupById(988256)),
                                (string)LookupById(50296),
                                html
                            });
                        }
                        // Runs last on tab 0 and replaces everything built above with
                        // GetThirdCustomItem. It applies when the operator lacks k2, a single flag
                        // bit of purview is set, and the row belongs to another login.
                        if (CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) == 0L && ((long)purview & 4611686018427387904L) > 0L
                            && StringNotEquals(CheckStringValue(GetRowValue(row, LookupById(16166))), GetLoginName(GetSettingsDefault())))
                        {
                            html = (string)GetThirdCustomItem();
                        }
                    }
                    else if (GetSelectedTabIndex(MainTabs) == 1)
                    {
                        // hasFullPurview is true when CheckOperatorPurview2 returns nonzero. The
                        // source URL is shown if the VisitorSourceLink flag is not valid, if the
                        // operator has full purview, or if the k27 bit is clear.
                        bool hasFullPurview = !(CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) == 0L);
                        bool showSourceUrl = !IsHelperArgValid(Access.BrowserStartupHelper.PageFlags.VisitorSourceLink)
                            || hasFullPurview || (purview & SetOperatorFrm.operatorkind.k27) == 0;
                        string infoHtml = "";
                        string iconHtml = string.Empty;
                        // Reads the grid node at the cursor row. Element 5 of its key array, when
                        // present and non-null, holds the list of IconInfo.
                        Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                        if (GetNodeImage(node) != null)
                        {
                            object[] nodeData = (object[])GetNodeKey(node);
                            string iconFormat = (string)LookupById(1011586);
                            if (nodeData.Length >= 6 && nodeData[5] != null)
                            {
                                List<IconInfo> icons = (List<IconInfo>)nodeData[5];
                                foreach (IconInfo icon in icons)
                                {
                                    string iconPath = (string)ConcatThreeStrings(GetStartupPath(), LookupById(1011776), icon.IconName);
                                    // Icons whose file is missing under the startup path are
                                    // skipped and add nothing to iconHtml.
                                    if (!FileExists(iconPath))
                                    {
                                        continue;
                                    }
                                    // Directory separators are replaced with LookupById(37784)
                                    // before the path is put into iconFormat together with the
                                    // icon text.
                                    iconPath = (string)ReplaceText(iconPath, Path.DirectorySeparatorChar.ToString(), LookupById(37784));
                                    iconHtml = (string)ConcatStrings(iconHtml, FormatThreeArgs(iconFormat, iconPath, icon.IconText));
                                }
                            }
                        }
                        // infoHtml is still empty here, so the Xst value ends up first, followed
                        // by the icons. From here on, each append sets the display order.
                        if (IsXstVisitor2(row))
                        {
                            bool isLandPage = IsLandPageVisitor(row);
                            infoHtml = (string)ConcatStrings(GetXstValue(CheckStringValue(GetRowValue(row, LookupById(17290))), isLandPage), infoHtml);
                        }
                        infoHtml = (string)ConcatStrings(infoHtml, iconHtml);
                        infoHtml = (string)ConcatStrings(infoHtml, MakeYiAiHtml(CheckStringValue(GetRowValue(row, LookupById(17020)))));
                        infoHtml = (string)ConcatStrings(infoHtml, MakeYktInfoHtml(CheckStringValue(GetRowValue(row, LookupById(16830))), false, CheckStringValue(GetRowValue(row, LookupById(16464)))));
                        // Shown only when column 16372 is non-empty. Weibo rows use
                        // LookupById(1011794) as label and no suffix; other rows use GetPekValue
                        // and the GetTgmValue suffix.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16372)))))
                        {
                            bool isWeibo = IsWeiboVisitor(row);
                            string suffix = (string)(isWeibo ? string.Empty : GetTgmValue());
                            string label = (string)(isWeibo ? LookupById(1011794) : GetPekValue());
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                label,
                                (string)LookupById(45884),
                                (string)CheckStringValue(GetRowValue(row, LookupById(16372))),
                                suffix,
                                (string)LookupById(45652)
                            });
                        }
                        // The Weibo column is split on '|' and needs at least four parts; only the
                        // first four are used. For example, "a|b|c" gives three parts and adds
                        // nothing.
                        if (IsWeiboVisitor(row))
                        {
                            if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(17106)))))
                            {
                                string[] weiboParts = (string[])SplitByChars(CheckStringValue(GetRowValue(row, LookupById(17106))), new char[] { '|' });
                                if (weiboParts.Length > 3)
                                {
                                    string field1 = (string)CheckStringValue(weiboParts[0]);
                                    string field2 = (string)CheckStringValue(weiboParts[1]);
                                    string field3 = (string)CheckStringValue(weiboParts[2]);
                                    string field4 = (string)CheckStringValue(weiboParts[3]);
                                    string tokenCode = (string)CheckStringValue(GetRowValue(row, LookupById(16918)));
                                    // Output order is field1, field2, the token code from column
                                    // 16918, field3 and field4, each HTML-encoded between its
                                    // label and LookupById(45652).
                                    infoHtml = (string)ConcatFourStrings(infoHtml, LookupById(1011812), WebUtility.HtmlEncode(field1), LookupById(45652));
                                    infoHtml = (string)ConcatFourStrings(infoHtml, LookupById(1011956), WebUtility.HtmlEncode(field2), LookupById(45652));
                                    infoHtml = (string)ConcatFourStrings(infoHtml, LookupById(1012104), WebUtility.HtmlEncode(tokenCode), LookupById(45652));
                                    infoHtml = (string)ConcatFourStrings(infoHtml, LookupById(1012252), WebUtility.HtmlEncode(field3), LookupById(45652));
                                    infoHtml = (string)ConcatFourStrings(infoHtml, LookupById(1012400), WebUtility.HtmlEncode(field4), LookupById(45652));
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16602)))))
                        {
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                (string)GetE3Value(),
                                (string)LookupById(143780),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16602)))),
                                (string)LookupById(45652)
                            });
                        }
                        // Mini-program info needs column 16372 set. A quick-app value in column
                        // 17998 wins over the two session-id prefixes, and the wkbtiny prefix is
                        // checked before the bd prefix.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16372)))))
                        {
                            // Each of the three conditions is checked: not null, not DBNull, and
                            // not empty after CheckStringValue.
                            bool hasQuickApp = GetRowValue(row, LookupById(17998)) != null
                                && !GetRowValue(row, LookupById(17998)).Equals(DBNull.Value)
                                && !string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(17998))));
                            bool isWkbtinyApp = StartsWithText(CheckStringValue(GetRowValue(row, LookupById(16096))), LookupById(704174));
                            bool isBdApp = StartsWithText(CheckStringValue(GetRowValue(row, LookupById(16096))), LookupById(704160));
                            if (hasQuickApp)
                            {
                                // Deserializes column 17006, not 17998. Malformed JSON throws out
                                // to the outer catch, so ShowInfoHtml is skipped for this call.
                                QuickAppUserInfo quickAppInfo = JsonConvert.DeserializeObject<QuickAppUserInfo>((string)CheckStringValue(GetRowValue(row, LookupById(17006))));
                                infoHtml = (string)ConcatStrings(infoHtml, BuildQuickAppInfo(quickAppInfo));
                            }
                            else if (isWkbtinyApp)
                            {
                                string extra = (string)CheckStringValue(GetRowValue(row, LookupById(17006)));
                                // The value must start with the prefix and split on '|' into at
                                // least two parts. Part 1 is parsed as an object whose
                                // LookupById(1012558) property holds the nested JSON. For example,
                                // "P|{...}|x" uses only "{...}".
                                if (StartsWithText(extra, LookupById(1012548)))
                                {
                                    string[] extraParts = (string[])SplitByChars(extra, new char[] { '|' });
                                    if (extraParts.Length >= 2)
                                    {
                                        JObject json = (JObject)ParseJsonObject(extraParts[1]);
                                        WkbtinyAppUserInfo wkbtinyInfo = JsonConvert.DeserializeObject<WkbtinyAppUserInfo>((string)CheckStringValue(GetJsonValue(json, LookupById(1012558))));
                                        infoHtml = (string)ConcatStrings(infoHtml, BuildWkbtinyAppInfo(wkbtinyInfo));
                                    }
                                }
                            }
                            else if (isBdApp)
                            {
                                // Same layout as the wkbtiny case, with a different prefix,
                                // LookupById(1012570), and a BdAppUserInfo target.
                                string extra = (string)CheckStringValue(GetRowValue(row, LookupById(17006)));
                                if (StartsWithText(extra, LookupById(1012570)))
                                {
                                    string[] extraParts = (string[])SplitByChars(extra, new char[] { '|' });
                                    if (extraParts.Length >= 2)
                                    {
                                        JObject json = (JObject)ParseJsonObject(extraParts[1]);
                                        BdAppUserInfo bdInfo = JsonConvert.DeserializeObject<BdAppUserInfo>((string)CheckStringValue(GetJsonValue(json, LookupById(1012558))));
                                        infoHtml = (string)ConcatStrings(infoHtml, BuildBdAppInfo(bdInfo));
                                    }
                                }
                            }
                        }
                        // The name line is added for non-Weibo rows only.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16186)))))
                        {
                            if (!IsWeiboVisitor(row))
                            {
                                infoHtml = (string)ConcatStringArray(new string[]
                                {
                                    infoHtml,
                                    (string)LookupById(45814),
                                    (string)GetDtcValue(),
                                    (string)LookupById(45884),
                                    WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16186)))),
                                    (string)LookupById(45652)
                                });
                            }
                        }
                        // This column goes through HTML encoding and ConvertToList and is wrapped
                        // by LookupById(45952) and LookupById(46110), unlike the single-value
                        // lines.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16200)))))
                        {
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                (string)GetYe8Value(),
                                (string)LookupById(45952),
                                (string)ConvertToList(WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16200))))),
                                (string)LookupById(46110)
                            });
                        }
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16516)))))
                        {
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                (string)GetHpnValue(),
                                (string)LookupById(143780),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16516)))),
                                (string)LookupById(45652)
                            });
                        }
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16536)))))
                        {
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                (string)GetTsjValue(),
                                (string)LookupById(143474),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16536)))),
                                (string)LookupById(46110)
                            });
                        }
                        // Column 16578 text takes priority. Otherwise a positive value in 16428 is
                        // found by string in colorkinds0, and the same index in colorkinds1 gives
                        // the name. For example, colorkinds0 {"1","2"} with value "2" yields index
                        // 1, so colorkinds1[1] is used.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16428)))))
                        {
                            if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(16578)))))
                            {
                                infoHtml = (string)ConcatStringArray(new string[]
                                {
                                    infoHtml,
                                    (string)LookupById(45814),
                                    (string)GetPbfValue(),
                                    (string)LookupById(143780),
                                    WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(16578)))),
                                    (string)LookupById(45652)
                                });
                            }
                            else if (CheckInt(GetRowValue(row, LookupById(16428))) > 0)
                            {
                                // Skipped when colorkinds0 is null or empty. IndexOf returns -1
                                // when there is no match, and then nothing is added.
                                if (publicData.colorkinds0 != null && publicData.colorkinds0.Length > 0)
                                {
                                    int colorIndex = Array.IndexOf<string>(publicData.colorkinds0, (string)CheckStringValue(GetRowValue(row, LookupById(16428))));
                                    if (colorIndex > -1 && publicData.colorkinds1 != null && publicData.colorkinds1.Length > 0)
                                    {
                                        string colorName = publicData.colorkinds1[colorIndex];
                                        if (!string.IsNullOrEmpty(colorName))
                                        {
                                            // The color name is URL-decoded but not HTML-encoded
                                            // before it is inserted.
                                            infoHtml = (string)ConcatStringArray(new string[]
                                            {
                                                infoHtml,
                                                (string)LookupById(45814),
                                                (string)GetPbfValue(),
                                                (string)LookupById(143780),
                                                (string)UrlDecodeText(colorName),
                                                (string)LookupById(45652)
                                            });
                                        }
                                    }
                                }
                            }
                        }
                        // This column is appended exactly as read, with no wrapper pieces.
                        if (!string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(17086)))))
                        {
                            infoHtml = (string)ConcatStrings(infoHtml, CheckStringValue(GetRowValue(row, LookupById(17086))));
                        }
                        // The source URL needs showSourceUrl, a non-empty value, and must not be a
                        // Baidu app message-center URL. The encoded URL is inserted three times
                        // into the fragment.
                        if (showSourceUrl && !string.IsNullOrEmpty((string)CheckStringValue(GetRowValue(row, LookupById(17178))))
                            && !IsBaiduAppMsgCenterUrl(CheckStringValue(GetRowValue(row, LookupById(17178)))))
                        {
                            infoHtml = (string)ConcatStringArray(new string[]
                            {
                                infoHtml,
                                (string)LookupById(45814),
                                (string)GetTsvValue(),
                                (string)LookupById(415756),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(17178)))),
                                (string)LookupById(415842),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(17178)))),
                                (string)LookupById(45794),
                                WebUtility.HtmlEncode((string)CheckStringValue(GetRowValue(row, LookupById(17178)))),
                                (string)LookupById(46756)
                            });
                        }
                        // The visit-info and session-info fragments are always appended last on
                        // tab 1, after every optional line.
                        infoHtml = (string)ConcatThreeStrings(
                            infoHtml,
                            MakeInfoHtml(
                                CheckStringValue(GetRowValue(row, LookupById(16232))),
                                CheckStringValue(GetRowValue(row, LookupById(16444))),
                                CheckStringValue(GetRowValue(row, LookupById(16464))),
                                CheckStringValue(GetRowValue(row, LookupById(16992)))),
                            MakeSessionInfoHtml(
                                CheckStringValue(GetRowValue(row, LookupById(16246))),
                                CheckStringValue(GetRowValue(row, LookupById(16956))),
                                CheckStringValue(GetRowValue(row, LookupById(16974))),
                                CheckStringValue(GetRowValue(row, LookupById(18232)))));
                        // The null check guards FindTextIndex. The replacement runs only when
                        // LookupById(105024) occurs in the text.
                        if (infoHtml != null && FindTextIndex(infoHtml, LookupById(105024)) > -1)
                        {
                            infoHtml = (string)ReplaceText(infoHtml, LookupById(105024), LookupById(62676));
                        }
                        html = infoHtml;
                    }
                    else if (GetSelectedTabIndex(MainTabs) == 2)
                    {
                        // Tab 2 shows the URL-decoded column 16282. The CRM branch passes the same
                        // column as Track.
                        html = (string)UrlDecodeText(CheckStringValue(GetRowValue(row, LookupById(16282))));
                    }
                    else if (GetSelectedTabIndex(MainTabs) == 3)
                    {
                        // Sessions with the prefix use history mode 2. A reload for the picker
                        // range runs unless the operator lacks k2, flag bit 32768 of purview is
                        // set, and the row belongs to another login; in that case only GetO95Value
                        // is shown.
                        if (StartsWithText(publicData.currentsessionid, LookupById(40708)))
                        {
                            SetHistoryTypeMode(historyControl, 2);
                            SetControlVisible(historyControl, true);
                            SetControlEnabled(historyControl.lkbrnewdata, true);
                            if (CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) == 0L && ((long)purview & 32768L) > 0L
                                && StringNotEquals(CheckStringValue(GetRowValue(row, LookupById(16166))), GetLoginName(GetSettingsDefault())))
                            {
                                html = (string)GetO95Value();
                            }
                            else
                            {
                                ReLoadWeiboHistory(GetPickerValue(historyControl.dateTimePicker2), GetPickerValue(historyControl.dateTimePicker3), false);
                                html = (string)GetPmPValue();
                            }
                        }
                        else
                        {
                            // Other sessions use mode 0. GetPmPValue is shown at once while a
                            // request for the picker range is queued on TaskList.
                            SetHistoryTypeMode(historyControl, 0);
                            SetControlVisible(historyControl, true);
                            html = (string)GetPmPValue();
                            SetRadioChecked(historyControl.rbcid, true);
                            SetControlEnabled(historyControl.lkbrnewdata, true);
                            DateTime startTime = GetPickerValue(historyControl.dateTimePicker2);
                            DateTime endTime = GetPickerValue(historyControl.dateTimePicker3);
                            HttpRequestPM request = new HttpRequestPM();
                            request.cmd = (string)LookupById(242306);
                            request.sid = publicData.currentsessionid;
                            // otherdata holds the start and end dates, both formatted with
                            // LookupById(46356), plus the constant LookupById(6962).
                            request.otherdata = new string[]
                            {
                                (string)FormatDateTimeWith(startTime, LookupById(46356)),
                                (string)FormatDateTimeWith(endTime, LookupById(46356)),
                                (string)LookupById(6962)
                            };
                            // A request is added only when ArrayListContains finds no match.
                            // Whether a repeated render counts as a match depends on how
                            // HttpRequestPM instances compare.
                            if (!ArrayListContains(TaskList, request))
                            {
                                AddToArrayList(TaskList, request);
                            }
                        }
                    }
                    else if (GetSelectedTabPage(MainTabs) == ScriptTab)
                    {
                        // currentPage holds the session last loaded into maliceVisitControl.
                        // Reload and reset run only when the session changes; the layout and
                        // sizing below run on every call.
                        if (!TextEquals(currentPage, publicData.currentsessionid))
                        {
                            LoadMaliceVisitInfo();
                            SetHtml(maliceVisitControl, "");
                            currentPage = publicData.currentsessionid;
                            // The lookup text is column 16372 when the rbcid choice is checked,
                            // and publicData.currentIP otherwise.
                            if (IsRbcIdChecked(maliceVisitControl))
                            {
                                SetCidOrIpText(maliceVisitControl, CheckStringValue(GetRowValue(row, LookupById(16372))));
                            }
                            else
                            {
                                SetCidOrIpText(maliceVisitControl, publicData.currentIP);
                            }
                            SetWebBrowserVisible(maliceVisitControl, true);
                            SetRulesButtonEnabled(maliceVisitControl, true);
                            InitComboBox1(maliceVisitControl);
                        }
                        UpdateMaliceVisitLayout();
                        SetControlVisible(maliceVisitControl, true);
                        // Width is set to 530 and height to the tab's height, then the height is
                        // raised to at least 450. For example, a 300-high ScriptTab gives a
                        // 450-high control.
                        SetControlWidth(maliceVisitControl, 530);
                        SetControlHeight(maliceVisitControl, GetControlHeight(ScriptTab));
                        if (GetControlWidth(maliceVisitControl) < 530)
                        {
                            SetControlWidth(maliceVisitControl, 530);
                        }
                        if (GetControlHeight(maliceVisitControl) < 450)
                        {
                            SetControlHeight(maliceVisitControl, 450);
                        }
                    }
                    else if (GetSelectedTabPage(MainTabs) == crmTab)
                    {
                        // This inner try logs CRM failures with its own prefix. ShowInfoHtml still
                        // runs afterwards with html as built, which is empty on this page.
                        try
                        {
                            bool isWeibo = IsWeiboVisitor(row);
                            SetIsWeibo(crmControl, isWeibo);
                            SetIsMain(crmControl, true);
                            if (IsCommitDataToCrm())
                            {
                                SetIsUseCurrentAccountForced(crmControl, true);
                            }
                            // For Weibo rows no client info is built here; the queued request
                            // carries the whole row as otherdata.
                            if (isWeibo)
                            {
                                SetControlVisible(crmControl, true);
                                HttpRequestPM request = new HttpRequestPM();
                                request.cmd = (string)LookupById(1012578);
                                request.sid = publicData.currentsessionid;
                                request.otherdata = row;
                                if (!ArrayListContains(TaskList, request))
                                {
                                    AddToArrayList(TaskList, request);
                                }
                            }
                            else
                            {
                                // Placed at the origin, 730 wide and as tall as crmTab, with
                                // floors of 627 by 500. For example, a 420-high crmTab gives a
                                // 500-high control.
                                SetControlVisible(crmControl, true);
                                SetControlLocation(crmControl, new Point(0, 0));
                                SetControlWidth(crmControl, 730);
                                SetControlHeight(crmControl, GetControlHeight(crmTab));
                                if (GetControlWidth(crmControl) < 627)
                                {
                                    SetControlWidth(crmControl, 627);
                                }
                                if (GetControlHeight(crmControl) < 500)
                                {
                                    SetControlHeight(crmControl, 500);
                                }
                                string clientCode = (string)CheckStringValue(GetRowValue(row, LookupById(16372)));
                                string sessionId = (string)CheckStringValue(GetRowValue(row, LookupById(16096)));
                                string tokenCode = (string)CheckStringValue(GetRowValue(row, LookupById(16918)));
                                string clientName = (string)CheckStringValue(GetRowValue(row, LookupById(16186)));
                                string address = string.Empty;
                                string visitInfo = (string)CheckStringValue(GetRowValue(row, LookupById(16232)));
                                string searchEngineText = (string)CheckStringValue(GetRowValue(row, LookupById(16444)));
                                string keyWord = (string)CheckStringValue(GetRowValue(row, LookupById(16464)));
                                // With at least seven space-separated parts, an empty column 16444
                                // falls back to decoded part 1. The keyword falls back to decoded
                                // part 6 only when that search engine is non-empty and column
                                // 16464 is empty. For example, "a b c d e f g" yields decode("b")
                                // and decode("g").
                                string[] visitParts = (string[])SplitByChars(visitInfo, new char[] { ' ' });
                                string searchEngine = "";
                                if (visitParts != null && visitParts.Length >= 7)
                                {
                                    searchEngine = (string)(string.IsNullOrEmpty(searchEngineText) ? UrlDecodeText(visitParts[1]) : searchEngineText);
                                    if (!string.IsNullOrEmpty(searchEngine))
                                    {
                                        keyWord = (string)(string.IsNullOrEmpty(keyWord) ? UrlDecodeText(visitParts[6]) : keyWord);
                                    }
                                }
                                // Every part is URL-decoded and part 1 becomes the address. With
                                // fewer than two parts, the address stays empty.
                                string sessionInfo = (string)CheckStringValue(GetRowValue(row, LookupById(16246)));
                                if (!string.IsNullOrEmpty(sessionInfo))
                                {
                                    string[] infoParts = (string[])SplitByChars(sessionInfo, new char[] { ' ' });
                                    for (int index = 0; index < infoParts.Length; index++)
                                    {
                                        infoParts[index] = (string)UrlDecodeText(infoParts[index]);
                                    }
                                    if (infoParts.Length > 1)
                                    {
                                        address = infoParts[1];
                                    }
                                }
                                CRM.ClientInFoParam clientInfo = new CRM.ClientInFoParam();
                                SetClientCode(clientInfo, clientCode);
                                SetClientSid(clientInfo, sessionId);
                                SetWeiXinTokenCode(clientInfo, tokenCode);
                                SetClientName(clientInfo, clientName);
                                SetAddress(clientInfo, address);
                                SetSe(clientInfo, searchEngine);
                                SetKeyWord(clientInfo, keyWord);
                                SetComment(clientInfo, CheckStringValue(GetRowValue(row, LookupById(16200))));
                                SetBaiduLingYinUrl(clientInfo, CheckStringValue(GetRowValue(row, LookupById(19070))));
                                SetTrack(clientInfo, CheckStringValue(GetRowValue(row, LookupById(16282))));
                                // UserId comes from column 16166 only for types 4 through 9.
                                // IsCommitDataToCrm can overwrite it below with the global user
                                // id.
                                if (recordType > 3 && recordType < 10)
                                {
                                    SetUserId(clientInfo, CheckStringValue(GetRowValue(row, LookupById(16166))));
                                }
                                else
                                {
                                    SetUserId(clientInfo, "");
                                }
                                // Contact JSON errors are swallowed, so a bad value leaves the
                                // contact info unset without stopping the CRM load.
                                try
                                {
                                    string contactJson = (string)CheckStringValue(GetRowValue(row, LookupById(19016)));
                                    if (!string.IsNullOrEmpty(contactJson))
                                    {
                                        SetVisitorContactInfo(clientInfo, JsonConvert.DeserializeObject<ModVisitorContactInfoFromMsg>(contactJson));
                                    }
                                }
                                catch
                                {
                                }
                                if (IsCommitDataToCrm())
                                {
                                    SetUserId(clientInfo, GetGlobalUserId());
                                }
                                // The parameter object is fully filled before it is assigned and
                                // LoadChatData runs.
                                crmControl.CurrentClientInFoParam = clientInfo;
                                LoadChatData(crmControl);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogDebug(ConcatStrings(LookupById(1012614), ex.ToString()));
                        }
                    }
                }
                else
                {
                    // With no row, the current page's control is hidden or cleared and both header
                    // controls are hidden. Only tab 3 sets html, from GetQxcValue.
                    if (GetSelectedTabPage(MainTabs) == crmTab)
                    {
                        SetControlVisible(crmControl, false);
                        ClearCurrentVisitorInfo(crmControl);
                    }
                    else if (GetSelectedTabIndex(MainTabs) == 3)
                    {
                        SetControlVisible(historyControl, false);
                        SetControlEnabled(historyControl.lkbrnewdata, false);
                        html = (string)GetQxcValue();
                    }
                    else if (GetSelectedTabPage(MainTabs) == ScriptTab)
                    {
                        SetControlVisible(maliceVisitControl, false);
                    }
                    SetControlVisible(StatusLabel2, false);
                    SetControlVisible(SearchBox, false);
                }
                // Shown once at the end of every path that throws nothing, whatever the page.
                ShowInfoHtml(html);
            }
            catch (Exception ex)
            {
                // The stack trace goes to the console and the full exception to the debug log.
                // ShowInfoHtml is not reached, so the earlier content stays on screen.
                WriteConsoleLine(GetExceptionStackTrace(ex));
                LogDebug(ConcatStrings(LookupById(1012756), ex.ToString()));
            }
        }
    }
}
