/*
 * Builds the hover tooltip for the session grid and reacts to grid range events. The tooltip
 * handler turns the grid row under the mouse into text from four sources: the level-2 node key,
 * the matching chat table row from the shared public data, a trimmed keyword list and, for awake
 * visitors, a countdown. It caches the last row and column in savedRowIndex and savedColumnCount,
 * so repeated events on the same cell do nothing. HandleRangeChanged stops any loaded sound and
 * writes the editor HTML back into the chat row for blankText, and HandleGridResize restarts
 * session loading. Each handler logs exceptions instead of throwing them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The tooltip text is built in aid. It stays null when nothing applies, and the final step
        /// then clears the tooltip, so any path that leaves aid null removes stale text.
        /// </summary>
        private void HandleGridMouseDown2(object a, MouseEventArgs b)
        {
            try
            {
                // When CheckSiteAuthorized returns true, or the auto-chat tip setting is off, the
                // tooltip is cleared and no row lookup happens.
                if (CheckSiteAuthorized())
                {
                    SetControlToolTip(hoverTip, flexGrid, null);
                    return;
                }
                if (!GetAutoChatShowTip(GetSettingsDefault()))
                {
                    SetControlToolTip(hoverTip, flexGrid, null);
                    return;
                }
                string aid = null;
                // Text is built only while no mouse button is pressed. With a button held, aid
                // stays null and the tooltip is cleared below.
                if (GetMouseButton(b) == MouseButtons.None)
                {
                    int num = GetGridMouseRow(flexGrid);
                    int num2 = GetGridMouseCol(flexGrid);
                    // If this is the same cell as the last event, the tooltip already matches, so
                    // the handler returns. The cache is updated only after this check.
                    if (num == savedRowIndex && num2 == savedColumnCount)
                    {
                        return;
                    }
                    savedRowIndex = num;
                    savedColumnCount = num2;
                    // The row must lie in the data area: at or after the fixed rows and before the
                    // row count. With 1 fixed row and 10 rows, rows 1 to 9 qualify.
                    if (num > -1 && num2 > -1 && num >= GetFixedRowCount(GetGridRows(flexGrid)) && num < GetRowColCount(GetGridRows(flexGrid)))
                    {
                        Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), num));
                        // Only level-2 nodes are used, and their key is read as an object[].
                        // Element 1 fills the first template, element 0 is appended only when it
                        // is positive as an int, and element 2 goes on a new line.
                        if (GetNodeLevel(node) == 2)
                        {
                            object[] array = (object[])GetNodeKey(node);
                            aid = (string)ReplaceText(GetXjnyoData(), LookupById(36730), CheckStringValue(array[1]));
                            if (CheckInt(array[0]) > 0)
                            {
                                aid = (string)ConcatThreeStrings(aid, LookupById(40778), ReplaceText(GetI43yoData(), LookupById(36730), CheckStringValue(array[0])));
                            }
                            aid = (string)ConcatThreeStrings(aid, GetNewLine(), ReplaceText(GetXxbyoData(), LookupById(36730), CheckStringValue(array[2])));
                            // Column 0 of the grid row supplies the session id used to find the
                            // chat table row. If no row matches, the tip keeps only the key-based
                            // text.
                            DataRow dataRow = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), CheckStringValue(GetGridCellValue(flexGrid, num, 0)));
                            if (dataRow != null)
                            {
                                aid = (string)ConcatStrings(aid, CleanHtml2(BuildTipInfoHtml(CheckStringValue(GetRowValue(dataRow, LookupById(16246))), CheckStringValue(GetRowValue(dataRow, LookupById(18232))))));
                                string text2 = (string)CheckStringValue(GetRowValue(dataRow, LookupById(16282)));
                                string[] keywords = (string[])SplitStringByOptions(text2, new string[] { (string)LookupById(44948) }, StringSplitOptions.RemoveEmptyEntries);
                                // More than 20 keywords are cut to the first 20, rejoined with the
                                // separator in front, and a suffix is appended. For example, 25
                                // keywords show as 20 plus the suffix.
                                if (keywords.Length > 20)
                                {
                                    text2 = (string)ConcatStrings(LookupById(44948), JoinStrings(LookupById(44948), keywords, 0, 20));
                                    text2 = (string)ConcatStrings(text2, LookupById(1090336));
                                }
                                string keywordInfo = (string)CleanHtml2(text2);
                                if (!IsNullOrEmptyText(keywordInfo))
                                {
                                    // Each visitor type removes its own manager's
                                    // AlreadyDealKeyWordInfo text. The checks are else-if, so only
                                    // the first matching type applies.
                                    if (IsXstVisitor2(dataRow))
                                    {
                                        keywordInfo = (string)ReplaceText(keywordInfo, XstManager.AlreadyDealKeyWordInfo, "");
                                    }
                                    else if (IsSoGouVisitor(dataRow))
                                    {
                                        keywordInfo = (string)ReplaceText(keywordInfo, SoGouTGManage.AlreadyDealKeyWordInfo, "");
                                    }
                                    else if (IsUctgVisitor(dataRow))
                                    {
                                        keywordInfo = (string)ReplaceText(keywordInfo, UCTGManager.AlreadyDealKeyWordInfo, "");
                                    }
                                    else if (IsTxAdvertVisitor(dataRow))
                                    {
                                        keywordInfo = (string)ReplaceText(keywordInfo, TXAdvertTGManager.AlreadyDealKeyWordInfo, "");
                                    }
                                }
                                aid = (string)ConcatStrings(aid, keywordInfo);
                                // Text over 200 characters keeps its first 199 and gets a suffix,
                                // so a 250-character text becomes 199 characters plus the suffix.
                                // The countdown below is prepended after this cut and can make the
                                // tip longer again.
                                if (GetStringLength(aid) > 200)
                                {
                                    aid = (string)ConcatStrings(SubstringOf(aid, 0, 199), LookupById(142428));
                                }
                                if (IsXstAwake(dataRow))
                                {
                                    string bidSettlePriceType = (string)CheckStringValue(GetRowValue(dataRow, LookupById(20290)));
                                    // The countdown is added only for four settlement price type
                                    // values read from the row. Any other value leaves the tip
                                    // unchanged.
                                    if (TextEquals(bidSettlePriceType, LookupById(267690)) || TextEquals(bidSettlePriceType, LookupById(582710)) || TextEquals(bidSettlePriceType, LookupById(582718)) || TextEquals(bidSettlePriceType, LookupById(1090354)))
                                    {
                                        // The expiration is the row's time value plus
                                        // XstManager.XstReVisitIntervalTime minutes. For example,
                                        // 10:00 with an interval of 30 gives 10:30; at 10:12:30 a
                                        // difference of 17.5 minutes floors to 17.
                                        DateTime dateTime = CheckDateTime(GetRowValue(dataRow, LookupById(17590)));
                                        TimeSpan timeSpan = GetTimeDifference(dateTime.AddMinutes((double)XstManager.XstReVisitIntervalTime), GetCurrentTime());
                                        int num3 = CheckInt((object)FloorValue(timeSpan.TotalMinutes));
                                        // A negative difference is clamped to 0, so the tip never
                                        // shows negative minutes.
                                        if (num3 < 0)
                                        {
                                            num3 = 0;
                                        }
                                        string text3 = (string)FormatThreeArgs(GetUegyData(), dateTime.AddMinutes((double)XstManager.XstReVisitIntervalTime).ToString((string)LookupById(152116)), (object)num3);
                                        text3 = (string)ConcatThreeStrings(text3, GetNewLine(), FormatString(GetHxiyData(), (object)XstManager.XstReVisitIntervalTime));
                                        // The countdown lines go in front of the existing text,
                                        // separated from it by a blank line.
                                        aid = (string)ConcatFourStrings(text3, GetNewLine(), GetNewLine(), aid);
                                    }
                                }
                                else if (IsByteDanceAwake(dataRow))
                                {
                                    string bidSettlePriceType = (string)CheckStringValue(GetRowValue(dataRow, LookupById(20290)));
                                    if (TextEquals(bidSettlePriceType, LookupById(267690)) || TextEquals(bidSettlePriceType, LookupById(582710)) || TextEquals(bidSettlePriceType, LookupById(412940)) || TextEquals(bidSettlePriceType, LookupById(1090362)))
                                    {
                                        // In the IsByteDanceAwake branch, the expiration and
                                        // revisit interval come from JSON stored in the row. Empty
                                        // JSON, a null result or an empty cid skips the countdown.
                                        string jsonStr = (string)CheckStringValue(GetRowValue(dataRow, LookupById(17684)));
                                        if (!IsNullOrEmptyText(jsonStr))
                                        {
                                            ModByteDanceTGInfo info = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(jsonStr);
                                            if (info != null && !IsNullOrEmptyText(GetByteDanceCid(info)))
                                            {
                                                // This uses the same floor-and-clamp as the other
                                                // branch. The interval line, however, uses another
                                                // template and the info's own revisit interval.
                                                TimeSpan timeSpan = GetTimeDifference(GetAwakeExpiration(info), GetCurrentTime());
                                                int num3 = CheckInt((object)FloorValue(timeSpan.TotalMinutes));
                                                if (num3 < 0)
                                                {
                                                    num3 = 0;
                                                }
                                                string text3 = (string)FormatThreeArgs(GetUegyData(), GetAwakeExpiration(info).ToString((string)LookupById(152116)), (object)num3);
                                                text3 = (string)ConcatThreeStrings(text3, GetNewLine(), FormatString(GetOanyData(), (object)GetReVisitInterval(info)));
                                                aid = (string)ConcatFourStrings(text3, GetNewLine(), GetNewLine(), aid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The ToolTip is created lazily, only once there is text to show. With both
                // hoverTip and aid null, nothing is set.
                if (aid != null && hoverTip == null)
                {
                    hoverTip = new ToolTip();
                }
                // The tooltip is reassigned only when its text differs, so unchanged text is not
                // set again on every event.
                if (hoverTip != null && StringNotEquals(GetControlToolTip(hoverTip, flexGrid), aid))
                {
                    SetControlToolTip(hoverTip, flexGrid, aid);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090370), ex.ToString()));
            }
        }

        private void HandleRangeChanged(object a, RangeEventArgs b)
        {
            try
            {
                // Any sound loaded in the shared player is stopped whenever this handler runs,
                // before any other check.
                if (!IsNullOrEmptyText(GetSoundLocation(((PublicData)GetPublicData()).player)))
                {
                    StopSound(((PublicData)GetPublicData()).player);
                }
                // blankText is used as the session id whose editor content is saved. When it is
                // empty, nothing is stored.
                if (IsNullOrEmptyText(blankText))
                {
                    return;
                }
                // The current row must be a data row, not one of the fixed rows and not past the
                // last row.
                if (GetGridRowIndex(flexGrid) < GetFixedRowCount(GetGridRows(flexGrid)) || GetGridRowIndex(flexGrid) >= GetRowColCount(GetGridRows(flexGrid)))
                {
                    return;
                }
                Node n = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                if (n != null && GetNodeLevel(n) == 2)
                {
                    DataRow dataRow = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), blankText);
                    if (dataRow != null)
                    {
                        int num2 = CheckInt(GetRowValue(dataRow, LookupById(16118)));
                        // The editor HTML is written into the row only when the integer field read
                        // here is 0, 5 or 6. Rows with other values keep their stored content.
                        if (num2 == 5 || num2 == 6 || num2 == 0)
                        {
                            SetRowValue(dataRow, LookupById(16806), GetHtml(htmlEditor));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090418), ex.ToString()));
            }
        }

        /// <summary>
        /// Calls StartSessionLoad(false) on each event this handler receives. Failures are logged,
        /// not rethrown.
        /// </summary>
        private void HandleGridResize(object a, RangeEventArgs b)
        {
            try
            {
                StartSessionLoad(false);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1090500), ex.ToString()));
            }
        }
    }
}
