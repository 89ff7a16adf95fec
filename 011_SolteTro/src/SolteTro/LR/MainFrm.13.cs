/*
 * Builds the strip of small status icons shown beside a visitor's node in the flex grid, using the
 * values in that visitor's DataRow. AppendGridIcons reads the row in two passes that must agree.
 * The first pass decides which icons apply and adds their cell widths: 17 pixels each, or 42 for
 * one visitor kind. The second pass allocates a 16-pixel-high bitmap of exactly that width and
 * draws each icon left to right at a running x offset, while collecting IconInfo name/text pairs
 * that are stored in slot 5 of the node's key array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Access;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Draws the icon strip for one visitor row and attaches it to its grid node. When node is
        /// null, the node is found by matching the row's code column against grid text; if no row
        /// or node is found, nothing is drawn. Any icon whose width is added in the first half must
        /// also be drawn in the second half, in any order. Otherwise the strip is too wide or an
        /// icon is clipped, because the bitmap is sized from the first total.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppendGridIcons(DataRow row, Node node)
        {
            // Everything in the method sits inside this try, so a bad row value, a missing
            // resource or a grid lookup failure only writes a debug log entry. No exception
            // reaches the caller, and the node keeps whatever image it had before.
            try
            {
                // Without a node, the grid row is found by the text in the row's code column. That
                // same column is tested again further down for its two prefix icons.
                if (node == null)
                {
                    int rowIndex = FindGridRowByText(flexGrid, CheckStringValue(GetRowValue(row, LookupById(16096))), 0, 0, false, true, true);
                    // FindGridRowByText returns -1 when no grid row has that text, for example
                    // when the visitor is not yet listed; the method then leaves silently.
                    if (rowIndex == -1)
                    {
                        return;
                    }
                    node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
                    if (node == null)
                    {
                        return;
                    }
                }
                // hasPurview is true when the operator holds the k2 right. When it is false and
                // the operator's quanxianint bits include k27, the search-engine icon is
                // suppressed later in both referrer branches.
                bool hasPurview = CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) != 0L;
                bool hasUnread = false;
                bool hasSearchKeyword = false;
                // keywordLevel stays -1 unless a matching row is found in the keyword table. Any
                // value above -1 both reserves a cell and draws a level icon.
                int keywordLevel = -1;
                bool isFlagged = CheckBoolValue(GetRowValue(row, LookupById(16718)));
                // extraFlag becomes 1 only when the value in the column read by LookupById(16736)
                // is non-empty and differs from LookupById(6962). It is the only flag kept as an
                // int instead of a bool.
                int extraFlag = -1;
                // width is the running total for the first pass. It is reset to 0 before drawing
                // and reused as the x offset of the next icon.
                int width = 0;
                if (isFlagged)
                {
                    width += 17;
                }
                if (CheckInt(GetRowValue(row, LookupById(16690))) > 0)
                {
                    hasUnread = true;
                    width += 17;
                }
                // isHighlighted is counted here and drawn first in the second pass, so its icon
                // always sits at x = 0 when present.
                bool isHighlighted = StringEquals(CheckStringValue(GetRowValue(row, LookupById(17776))), LookupById(10860));
                if (isHighlighted)
                {
                    width += 17;
                }
                // The referrer and keyword values read here decide the engine icon, the source
                // icon and the keyword-level lookup further down.
                string referrer = (string)CheckStringValue(GetRowValue(row, LookupById(16444)));
                string keyword = (string)CheckStringValue(GetRowValue(row, LookupById(16464)));
                string userAgent = (string)GetUserAgentString(CheckStringValue(GetRowValue(row, LookupById(16246))));
                bool isMobile = IsMobileAgent(userAgent);
                bool hasRemark = !IsNullOrEmptyText(CheckStringValue(GetRowValue(row, LookupById(16918))));
                bool canSendVideo = CanSendVideoTovisitor(row);
                bool hasSourceMark = false;
                string sourceMarkImage = string.Empty;
                // Each SourceMark enum value is tried in declaration order, and the first one
                // whose marker text appears in the row's column ends the search. Only one
                // source-mark icon can be shown.
                IEnumerator marks = (IEnumerator)GetArrayEnumerator(GetEnumValues(typeof(BrowserStartupHelper.SourceMark)));
                try
                {
                    while (MoveEnumeratorNext(marks))
                    {
                        BrowserStartupHelper.SourceMark mark = (BrowserStartupHelper.SourceMark)GetEnumeratorCurrent(marks);
                        // The marker text is built from the mark's name and its numeric value plus
                        // one, between fixed pieces. A mark whose value is 2 therefore puts 3 in
                        // the marker text.
                        string markText = (string)ConcatObjects(new object[] { LookupById(1018946), mark.ToString(), LookupById(370630), (int)mark + 1, LookupById(11560) });
                        if (TextContains(CheckStringValue(GetRowValue(row, LookupById(16260))), markText))
                        {
                            // The resource name for the icon is a fixed prefix followed by the
                            // mark's enum name.
                            sourceMarkImage = (string)ConcatStrings(LookupById(1018968), mark.ToString());
                            hasSourceMark = true;
                            break;
                        }
                    }
                }
                finally
                {
                    // Disposing the enumerator in finally mirrors what foreach does, and it also
                    // runs when the break exits the loop early.
                    IDisposable disposable = marks as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                bool hasAddress = false;
                // The address icon needs three things: the value must exist, must not be DBNull,
                // and its text must not be empty.
                if (GetRowValue(row, LookupById(17998)) != null && !GetRowValue(row, LookupById(17998)).Equals(DBNull.Value) && !IsNullOrEmptyText(CheckStringValue(GetRowValue(row, LookupById(17998)))))
                {
                    hasAddress = true;
                }
                // The two prefix tests check the same code column against two different prefixes.
                // Each one that matches adds its own icon.
                bool codeStartsWithFirst = StartsWithText(CheckStringValue(GetRowValue(row, LookupById(16096))), LookupById(704174));
                bool codeStartsWithSecond = StartsWithText(CheckStringValue(GetRowValue(row, LookupById(16096))), LookupById(704160));
                bool isXstVisitor = IsXstVisitor2(row);
                // awakeFlag starts from the XstManager default and is only changed for a visitor
                // for whom IsXstVisitor2 returns true. It later picks one of two icons,
                // GetResourceItem22 when it equals LookupById(6962) and GetResourceItem23
                // otherwise.
                string awakeFlag = XstManager.defaultXSTAwakeFlag;
                if (isXstVisitor)
                {
                    awakeFlag = (string)CheckStringValue(GetRowValue(row, LookupById(17538)));
                    // An empty per-row flag falls back to the default, so the later comparison
                    // never sees an empty value from the row.
                    if (IsNullOrEmptyText(awakeFlag))
                    {
                        awakeFlag = XstManager.defaultXSTAwakeFlag;
                    }
                    // When the second column matches and XstManager.isAllowAwakeOperatorCloseChat
                    // is false, the flag is forced to LookupById(6962). That selects the
                    // GetResourceItem22 variant no matter what the row held.
                    if (StringEquals(CheckStringValue(GetRowValue(row, LookupById(17490))), LookupById(10860)) && !XstManager.isAllowAwakeOperatorCloseChat)
                    {
                        awakeFlag = (string)LookupById(6962);
                    }
                }
                bool isSoGouVisitor = IsSoGouVisitor(row);
                bool isUctgVisitor = IsUctgVisitor(row);
                bool is360Visitor = Is360Visitor(row);
                bool isByteDanceVisitor = IsByteDanceTgVisitorRow(row);
                // byteDanceFlag defaults to LookupById(6962), which selects GetResourceItem27 when
                // drawn. Only rows of that visitor kind take their flag from the column, and a
                // value that differs selects GetResourceItem28.
                string byteDanceFlag = (string)LookupById(6962);
                if (isByteDanceVisitor)
                {
                    byteDanceFlag = (string)CheckStringValue(GetRowValue(row, LookupById(17538)));
                }
                bool isTxAdvertVisitor = IsTxAdvertVisitor(row);
                bool hasTag = TextContains(CheckStringValue(GetRowValue(row, LookupById(524180))), LookupById(1018986));
                bool isWeiboVisitor = IsWeiboVisitor(row);
                // A visitor of the kind checked just above never shows the remark icon, even when
                // its remark column has text; its own wider channel icons are drawn instead.
                hasRemark = isWeiboVisitor ? false : hasRemark;
                string chatKindImage = (string)GetChatKindImageName(GetPublicData(), CheckStringValue(GetRowValue(row, LookupById(16938))));
                string chatKindText = string.Empty;
                if (!IsNullOrEmptyText(chatKindImage))
                {
                    // The chat-kind text is only looked up when an image name exists. Later, when
                    // that name's number is 1000 or more, its first character is drawn instead of
                    // a stored bitmap.
                    chatKindText = (string)ValidateChatKindText(GetPublicData(), chatKindImage);
                }
                string engineImage = string.Empty;
                string sourceImage = string.Empty;
                // With no referrer, both engineImage and sourceImage start empty and can only be
                // filled by the visitor-kind fallbacks below.
                if (!IsNullOrEmptyText(referrer))
                {
                    engineImage = (string)GetSearchEngineName(referrer);
                    sourceImage = (string)CheckYoukuToDoutiaoSource(referrer);
                }
                // The fallbacks apply only when the referrer gave no engine name, and they are
                // tested in a fixed order. A row matching two visitor kinds gets the image of the
                // first one in this chain.
                if (isXstVisitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(213398);
                }
                else if (isSoGouVisitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(213512);
                }
                else if (isUctgVisitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(213488);
                }
                else if (is360Visitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(213500);
                }
                else if (isByteDanceVisitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(1019012);
                }
                else if (isTxAdvertVisitor && IsNullOrEmptyText(engineImage))
                {
                    engineImage = (string)LookupById(213546);
                }
                string extraValue = (string)CheckStringValue(GetRowValue(row, LookupById(16736)));
                if (!IsNullOrEmptyText(extraValue))
                {
                    if (!TextEquals(extraValue, LookupById(6962)))
                    {
                        width += 17;
                        extraFlag = 1;
                    }
                }
                bool hasExtraInfo = !IsNullOrEmptyText(CheckStringValue(GetRowValue(row, LookupById(17020))));
                string siteValue = (string)CheckStringValue(GetRowValue(row, LookupById(16830)));
                string[] siteParts = (string[])SplitStringByChars(siteValue, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // siteValue is kept only when IsHelperArgValid(DisplayedSecretPrice) holds and the
                // value's third '|'-separated part is not 100000. For example, "a|b|100000" splits
                // into three parts with parts[2] = 100000, so the inner test is false and
                // siteValue becomes null. A value with two or fewer parts is kept as long as the
                // helper check passes.
                if (!((siteParts == null || siteParts.Length <= 2 || CheckInt(siteParts[2]) != 100000) && IsHelperArgValid(BrowserStartupHelper.PageFlags.DisplayedSecretPrice)))
                {
                    siteValue = null;
                }
                if (!IsNullOrEmptyText(siteValue))
                {
                    width += 17;
                }
                // The file-list icon needs both the row's boolean column and the same
                // DisplayedSecretPrice helper check that guards the site icon.
                bool hasFileList = CheckBoolValue(GetRowValue(row, LookupById(16840))) && IsHelperArgValid(BrowserStartupHelper.PageFlags.DisplayedSecretPrice);
                if (hasFileList)
                {
                    width += 17;
                }
                if (!IsNullOrEmptyText(keyword))
                {
                    // For one special keyword value, only the notice icon is used, and only when
                    // an engine image exists. No keyword-level row is looked up in that case.
                    if (StringEquals(keyword, LookupById(46596)))
                    {
                        if (!IsNullOrEmptyText(engineImage))
                        {
                            hasSearchKeyword = true;
                            width += 17;
                        }
                    }
                    else
                    {
                        keywordLevel = -1;
                        try
                        {
                            // The filter string is built from the referrer and the keyword between
                            // fixed pieces. Only the first matching keyword row counts, and its
                            // level column gives keywordLevel.
                            DataRow[] keywordRows = (DataRow[])SelectDataRows(GetKeywordTable(((PublicData)GetPublicData()).keywordds), ConcatStringArray(new string[] { (string)LookupById(64904), referrer, (string)LookupById(1019038), keyword, (string)LookupById(64904) }));
                            if (keywordRows.Length > 0)
                            {
                                keywordLevel = CheckInt(GetRowValue(keywordRows[0], LookupById(102388)));
                            }
                        }
                        catch
                        {
                        }
                        if (keywordLevel > -1)
                        {
                            width += 17;
                        }
                    }
                }
                // The engine icon is counted here, not where engineImage is set, so the purview
                // check can clear it first. Clearing it also keeps the second pass from drawing
                // it.
                if (!IsNullOrEmptyText(referrer))
                {
                    SetOperatorFrm.operatorkind purview = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                    if (!hasPurview && (purview & SetOperatorFrm.operatorkind.k27) != 0)
                    {
                        engineImage = string.Empty;
                    }
                    else if (!IsNullOrEmptyText(engineImage))
                    {
                        width += 17;
                    }
                }
                else if (isXstVisitor || isSoGouVisitor || isUctgVisitor || isByteDanceVisitor || is360Visitor || isTxAdvertVisitor)
                {
                    SetOperatorFrm.operatorkind purview = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                    if (!hasPurview && (purview & SetOperatorFrm.operatorkind.k27) != 0)
                    {
                        engineImage = string.Empty;
                    }
                    else if (!IsNullOrEmptyText(engineImage))
                    {
                        width += 17;
                    }
                }
                string colorKind = (string)CheckStringValue(GetRowValue(row, LookupById(16428)));
                string colorName = (string)CheckStringValue(GetRowValue(row, LookupById(16578)));
                // A colorKind counts only when it is non-empty and CheckInt gives a value of 0 or
                // more. The second pass repeats exactly this test before drawing.
                if (!IsNullOrEmptyText(colorKind) && CheckInt(colorKind) > -1)
                {
                    width += 17;
                }
                int pkState = CheckInt(GetRowValue(row, LookupById(16624)));
                if (pkState == 1)
                {
                    width += 17;
                }
                if (isMobile)
                {
                    width += 17;
                }
                if (hasRemark)
                {
                    width += 17;
                }
                // This visitor kind takes 42 pixels, not 17. The second pass draws two icons of 21
                // pixels each for it.
                if (isWeiboVisitor)
                {
                    width += 42;
                }
                if (!IsNullOrEmptyText(chatKindImage))
                {
                    width += 17;
                }
                if (!IsNullOrEmptyText(sourceImage))
                {
                    width += 17;
                }
                if (hasExtraInfo)
                {
                    width += 17;
                }
                if (hasTag)
                {
                    width += 17;
                }
                if (hasSourceMark)
                {
                    width += 17;
                }
                if (hasAddress)
                {
                    width += 17;
                }
                if (codeStartsWithFirst)
                {
                    width += 17;
                }
                if (codeStartsWithSecond)
                {
                    width += 17;
                }
                if (canSendVideo)
                {
                    width += 17;
                }
                // With no icon at all, no bitmap is made and the node's image is set to null,
                // which clears any strip from an earlier call.
                if (width > 0)
                {
                    // The strip is exactly as wide as the first pass computed and 16 pixels high,
                    // while each cell steps 17 pixels. For example, three icons make a 51 by 16
                    // bitmap with icons at x = 0, 17 and 34.
                    Bitmap strip = new Bitmap(width, 16);
                    Graphics graphics = (Graphics)CreateGraphicsFromImage(strip);
                    // The node key is read before drawing, so the IconInfo list can be written
                    // back into slot 5 at the end.
                    object[] nodeKey = (object[])GetNodeKey(node);
                    IList iconList = new List<IconInfo>();
                    try
                    {
                        // Resetting width turns it from the total size into the x position of the
                        // next icon. Each drawn icon must add the same amount that the first pass
                        // added for it.
                        width = 0;
                        if (isHighlighted)
                        {
                            DrawImageAt(graphics, GetResourceItem01(), width, 0);
                            width += 17;
                        }
                        // Most IconInfo entries are only added when the settings language equals
                        // LookupById(0). The tag and pk icons are added in every language.
                        string language = (string)GetLanguage(GetSettingsDefault());
                        if (!IsNullOrEmptyText(siteValue))
                        {
                            // The site counts as the visitor's own site when siteValue starts with
                            // the configured website id plus a fixed suffix, ignoring case. That
                            // choice picks between two resource images and two IconInfo texts.
                            bool isOwnSite = StartsWithText(siteValue, ConcatStrings(GetWebsiteId(GetSettingsDefault()), LookupById(40784)), StringComparison.OrdinalIgnoreCase);
                            DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), isOwnSite ? LookupById(219058) : LookupById(219072)), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo siteIcon = default(IconInfo);
                                siteIcon.IconName = (string)(isOwnSite ? LookupById(1019130) : LookupById(1019108));
                                siteIcon.IconText = (string)(isOwnSite ? LookupById(1019184) : LookupById(1019152));
                                AddListItem(iconList, siteIcon);
                            }
                        }
                        if (hasFileList)
                        {
                            DrawImageAt(graphics, GetResourceItem03(), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo fileIcon = default(IconInfo);
                                fileIcon.IconName = (string)LookupById(1019228);
                                fileIcon.IconText = (string)LookupById(1019254);
                                AddListItem(iconList, fileIcon);
                            }
                        }
                        if (hasExtraInfo)
                        {
                            DrawImageAt(graphics, GetResourceItem04(), width, 0);
                            width += 17;
                        }
                        if (hasRemark)
                        {
                            DrawImageAt(graphics, GetResourceItem05(), width, 0);
                            width += 17;
                        }
                        if (hasTag)
                        {
                            DrawImageAt(graphics, GetResourceItem06(), width, 0);
                            width += 17;
                            IconInfo tagIcon = default(IconInfo);
                            tagIcon.IconName = (string)LookupById(1019280);
                            tagIcon.IconText = (string)LookupById(1019302);
                            AddListItem(iconList, tagIcon);
                        }
                        // A chat-kind number below 1000 selects a stored bitmap by name; the
                        // offset only advances when that bitmap exists. Any larger number is drawn
                        // as the first character of the chat-kind text, or an empty string when
                        // that text is empty.
                        if (!IsNullOrEmptyText(chatKindImage))
                        {
                            int chatKindId = CheckInt(chatKindImage);
                            if (chatKindId < 1000)
                            {
                                Image chatKindBitmap = (Bitmap)GetResourceValue(GetResourceItem02(), ConcatStrings(LookupById(108218), chatKindImage));
                                if (chatKindBitmap != null)
                                {
                                    DrawImageAt(graphics, chatKindBitmap, width, 0);
                                    width += 17;
                                }
                            }
                            else
                            {
                                string firstChar = IsNullOrEmptyText(chatKindText) ? "" : (string)SubstringOf(chatKindText, 0, 1);
                                Bitmap kindBitmap = (Bitmap)DrawChatKind(firstChar);
                                DrawImageAt(graphics, kindBitmap, width, 0);
                                width += 17;
                            }
                        }
                        if (hasUnread)
                        {
                            DrawImageAt(graphics, GetResourceItem07(), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo visitIcon = default(IconInfo);
                                visitIcon.IconName = (string)LookupById(1019322);
                                visitIcon.IconText = (string)GetVisitValue();
                                AddListItem(iconList, visitIcon);
                            }
                        }
                        if (hasSearchKeyword)
                        {
                            DrawImageAt(graphics, GetResourceItem08(), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo noticeIcon = default(IconInfo);
                                noticeIcon.IconName = (string)LookupById(1019348);
                                noticeIcon.IconText = (string)GetNoticeValue();
                                AddListItem(iconList, noticeIcon);
                            }
                        }
                        if (isFlagged)
                        {
                            DrawImageAt(graphics, GetResourceItem09(), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo flagIcon = default(IconInfo);
                                flagIcon.IconName = (string)LookupById(1019380);
                                flagIcon.IconText = (string)GetAyValue();
                                AddListItem(iconList, flagIcon);
                            }
                        }
                        // The first 21-pixel cell holds this visitor kind's fixed icon and the
                        // second holds its channel icon. Together they fill the 42 pixels reserved
                        // in the first pass.
                        if (isWeiboVisitor)
                        {
                            DrawImageAt(graphics, GetResourceItem10(), width, 0);
                            width += 21;
                            string channel = (string)CheckStringValue(GetRowValue(row, LookupById(17392)));
                            int channelIndex = -1;
                            if (channel != null)
                            {
                                // The channel-name table is built on first use and kept in the
                                // static LookupTables.NameIdTable104, so later calls reuse it. It
                                // maps six channel names to indexes 0 to 5.
                                if (LookupTables.NameIdTable104 == null)
                                {
                                    Dictionary<string, int> channels = new Dictionary<string, int>(6);
                                    channels.Add((string)LookupById(361986), 0);
                                    channels.Add((string)LookupById(361872), 1);
                                    channels.Add((string)LookupById(361888), 2);
                                    channels.Add((string)LookupById(1019406), 3);
                                    channels.Add((string)LookupById(362936), 4);
                                    channels.Add((string)LookupById(648782), 5);
                                    LookupTables.NameIdTable104 = channels;
                                }
                                // TryGetValue sets its out value to 0 on a miss, and 0 is a real
                                // channel here. Resetting to -1 sends unknown channels to the
                                // default icon instead of channel 0.
                                if (!LookupTables.NameIdTable104.TryGetValue(channel, out channelIndex))
                                {
                                    channelIndex = -1;
                                }
                            }
                            // Index -1, either from a null channel or an unknown name, falls to
                            // the default case and draws GetResourceItem17.
                            switch (channelIndex)
                            {
                                case 0:
                                    DrawImageAt(graphics, GetResourceItem11(), width, 0);
                                    break;
                                case 1:
                                    DrawImageAt(graphics, GetResourceItem12(), width, 0);
                                    break;
                                case 2:
                                    DrawImageAt(graphics, GetResourceItem13(), width, 0);
                                    break;
                                case 3:
                                    DrawImageAt(graphics, GetResourceItem14(), width, 0);
                                    break;
                                case 4:
                                    DrawImageAt(graphics, GetResourceItem15(), width, 0);
                                    break;
                                case 5:
                                    DrawImageAt(graphics, GetResourceItem16(), width, 0);
                                    break;
                                default:
                                    DrawImageAt(graphics, GetResourceItem17(), width, 0);
                                    break;
                            }
                            width += 21;
                        }
                        if (hasSourceMark)
                        {
                            // hasSourceMark is only set together with a non-empty image name, so
                            // this inner check always passes when the outer one does.
                            if (!IsNullOrEmptyText(sourceMarkImage))
                            {
                                DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), sourceMarkImage), width, 0);
                                width += 17;
                            }
                        }
                        if (hasAddress)
                        {
                            DrawImageAt(graphics, GetResourceItem18(), width, 0);
                            width += 17;
                        }
                        if (codeStartsWithFirst)
                        {
                            DrawImageAt(graphics, GetResourceItem19(), width, 0);
                            width += 17;
                        }
                        if (codeStartsWithSecond)
                        {
                            DrawImageAt(graphics, GetResourceItem20(), width, 0);
                            width += 17;
                        }
                        if (canSendVideo)
                        {
                            DrawImageAt(graphics, GetResourceItem21(), width, 0);
                            width += 17;
                        }
                        if (!IsNullOrEmptyText(sourceImage))
                        {
                            DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), sourceImage), width, 0);
                            width += 17;
                        }
                        // A special visitor icon is used only when engineImage is that kind's
                        // fallback value and the kind's check holds. Any other engine name,
                        // including one that came from the referrer, is looked up by name in the
                        // resource set from GetResourceItem02.
                        if (!IsNullOrEmptyText(engineImage))
                        {
                            if (StringEquals(engineImage, LookupById(213398)) && isXstVisitor)
                            {
                                if (StringEquals(awakeFlag, LookupById(6962)))
                                {
                                    DrawImageAt(graphics, GetResourceItem22(), width, 0);
                                }
                                else
                                {
                                    DrawImageAt(graphics, GetResourceItem23(), width, 0);
                                }
                            }
                            else if (StringEquals(engineImage, LookupById(213512)) && isSoGouVisitor)
                            {
                                DrawImageAt(graphics, GetResourceItem24(), width, 0);
                            }
                            else if (StringEquals(engineImage, LookupById(213488)) && isUctgVisitor)
                            {
                                DrawImageAt(graphics, GetResourceItem25(), width, 0);
                            }
                            else if (StringEquals(engineImage, LookupById(213500)) && is360Visitor)
                            {
                                DrawImageAt(graphics, GetResourceItem26(), width, 0);
                            }
                            else if (StringEquals(engineImage, LookupById(1019012)) && isByteDanceVisitor)
                            {
                                if (StringEquals(byteDanceFlag, LookupById(6962)))
                                {
                                    DrawImageAt(graphics, GetResourceItem27(), width, 0);
                                }
                                else
                                {
                                    DrawImageAt(graphics, GetResourceItem28(), width, 0);
                                }
                            }
                            else if (StringEquals(engineImage, LookupById(213546)) && isTxAdvertVisitor)
                            {
                                DrawImageAt(graphics, GetResourceItem29(), width, 0);
                            }
                            else
                            {
                                DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), engineImage), width, 0);
                            }
                            width += 17;
                        }
                        if (keywordLevel > -1)
                        {
                            // Levels above 4 are drawn as level 0, so the resource name suffix
                            // stays between 0 and 4. For example, a stored level of 7 uses the
                            // icon for level 0, and its IconInfo text then comes from
                            // levelNames[0].
                            if (keywordLevel > 4)
                            {
                                keywordLevel = 0;
                            }
                            DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), ConcatStrings(LookupById(387912), keywordLevel.ToString())), width, 0);
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                // The level names come from one '|'-separated string, and the
                                // entry at position keywordLevel is used. When the list is shorter
                                // than that, no IconInfo is added for the level.
                                string[] levelNames = (string[])SplitByChars(GetRopeItem(), new char[] { '|' });
                                for (int index = 0; index < levelNames.Length; index++)
                                {
                                    if (index == keywordLevel)
                                    {
                                        IconInfo levelIcon = default(IconInfo);
                                        levelIcon.IconName = (string)ConcatThreeStrings(LookupById(387912), keywordLevel.ToString(), LookupById(59192));
                                        levelIcon.IconText = (string)ConcatStrings(GetXIeValue(), levelNames[index]);
                                        AddListItem(iconList, levelIcon);
                                        break;
                                    }
                                }
                            }
                        }
                        if (!IsNullOrEmptyText(colorKind) && CheckInt(colorKind) > -1)
                        {
                            // Kinds 0 to 35 use a stored bitmap named by a prefix plus the kind
                            // number. Larger numbers draw the first letter of colorName, or an
                            // empty string when colorName is empty.
                            if (CheckInt(colorKind) <= 35)
                            {
                                DrawImageAt(graphics, (Bitmap)GetResourceValue(GetResourceItem02(), ConcatStrings(LookupById(102388), colorKind)), width, 0);
                            }
                            else
                            {
                                string firstLetter = IsNullOrEmptyText(colorName) ? "" : (string)SubstringOf(colorName, 0, 1);
                                Bitmap nameBitmap = (Bitmap)DrawByName(firstLetter);
                                DrawImageAt(graphics, nameBitmap, width, 0);
                            }
                            width += 17;
                            if (StringEquals(language, LookupById(0)))
                            {
                                // The kind's text is only looked up when both parallel arrays are
                                // non-empty. The position of colorKind in colorkinds0 indexes
                                // colorkinds1, and that index is checked against colorkinds1's
                                // length.
                                if (((PublicData)GetPublicData()).colorkinds0 != null && ((PublicData)GetPublicData()).colorkinds0.Length > 0 && ((PublicData)GetPublicData()).colorkinds1 != null && ((PublicData)GetPublicData()).colorkinds1.Length > 0)
                                {
                                    int kindIndex = Array.IndexOf<string>(((PublicData)GetPublicData()).colorkinds0, colorKind);
                                    if (kindIndex > -1 && ((PublicData)GetPublicData()).colorkinds1.Length > kindIndex)
                                    {
                                        string kindText = ((PublicData)GetPublicData()).colorkinds1[kindIndex];
                                        int kindId = 0;
                                        // The IconInfo is only added when the matched text is
                                        // non-empty and colorKind parses as an int; the parsed
                                        // kindId goes into the icon name.
                                        if (!IsNullOrEmptyText(kindText) && int.TryParse(colorKind, out kindId))
                                        {
                                            IconInfo kindIcon = default(IconInfo);
                                            kindIcon.IconName = (string)ConcatText(LookupById(102388), kindId, LookupById(59192));
                                            kindIcon.IconText = (string)ConcatStrings(GetRjValue(), UrlDecodeText(kindText));
                                            AddListItem(iconList, kindIcon);
                                        }
                                    }
                                }
                            }
                        }
                        if (pkState == 1)
                        {
                            DrawImageAt(graphics, GetResourceItem30(), width, 0);
                            width += 17;
                            IconInfo pkIcon = default(IconInfo);
                            pkIcon.IconName = (string)LookupById(1019424);
                            pkIcon.IconText = (string)GetPkValue();
                            AddListItem(iconList, pkIcon);
                        }
                        if (isMobile)
                        {
                            DrawImageAt(graphics, GetResourceItem31(), width, 0);
                            width += 17;
                        }
                        // This icon is last, so its offset is not advanced; its 17-pixel cell was
                        // already reserved in the first pass.
                        if (extraFlag > -1)
                        {
                            DrawImageAt(graphics, GetResourceItem32(), width, 0);
                            if (StringEquals(language, LookupById(0)))
                            {
                                IconInfo extraIcon = default(IconInfo);
                                extraIcon.IconName = (string)LookupById(1019456);
                                extraIcon.IconText = (string)GetCvValue();
                                AddListItem(iconList, extraIcon);
                            }
                        }
                        // The finished strip becomes the node's image and is not disposed here,
                        // since the node holds it after this call.
                        SetNodeImage(node, strip);
                        // The IconInfo list goes into slot 5 only when the key array has at least
                        // six entries. With a shorter or null key, the strip is still set but the
                        // list is dropped.
                        if (nodeKey != null && nodeKey.Length >= 6)
                        {
                            nodeKey[5] = iconList;
                            SetNodeKey(node, nodeKey);
                        }
                    }
                    finally
                    {
                        // Only the Graphics object is released here. The bitmap stays alive
                        // because the node uses it.
                        DisposeGraphics(graphics);
                    }
                }
                else
                {
                    SetNodeImage(node, null);
                }
            }
            catch (Exception exception)
            {
                // The full exception text is logged after a fixed prefix, and the method returns
                // normally to its caller.
                LogDebug(ConcatStrings(LookupById(1019478), exception.ToString()));
            }
        }
    }
}
