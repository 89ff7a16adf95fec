/*
 * Turns one stored chat record into an HTML fragment for an export page. MakeChatHtmlForExport
 * first normalises the message text. It then chooses a template from the record's kind, using
 * range checks on the integer value before testing exact kinds. Operator system messages go to
 * MakeOperatorSystemHtml, and operator and visitor speech go to MakeOperatorWordHtml and
 * MakeVisitorWordHtml. Every builder appends to the html string passed in, which starts empty, so
 * a kind with no matching branch exports as an empty string and that record simply drops out.
 */
namespace HistoryRecord.BusinessLogic
{
    using System;
    using global::HistoryRecord.Common;
    using global::HistoryRecord.Common.Enums;
    using System.Runtime.CompilerServices;
    using System.Text;

    public partial class ExportFrmBLL : Net.HtmlUI.ChromiumCore.JSObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeChatHtmlForExport(string cid, int kind, object amendtime, string msg, string Operator, string guestname)
        {
            string html = "";
            // When the conversation's cid info contains the marker, ConvertContentToSWT may
            // rewrite both kind and msg through ref. This runs first so that the kind dispatch
            // below sees the converted values.
            if (ContainsText(GetCidInfo(cid), DecryptString(29886)))
            {
                TencentTGManage.ConvertContentToSWT(ref kind, ref msg);
            }
            if (ContainsText(msg, DecryptString(29902)))
            {
                // A marked message made of exactly three pipe fields is replaced by its decoded
                // third field. Any exception thrown here leaves msg as it was, so a malformed
                // record still exports.
                try
                {
                    if (SplitText(msg, new char[] { '|' }).Length == 3)
                    {
                        msg = DecodeText(SplitText(msg, new char[] { '|' })[2]);
                    }
                }
                catch (Exception)
                {
                }
            }

            string[] parts = SplitText(msg, new char[] { '|' });
            if (ContainsText(msg, DecryptString(68712)) && parts.Length > 2)
            {
                msg = DecryptString(68734);
                if (parts.Length > 3 && ParseInt(parts[3]) > 0)
                {
                    msg = ConcatThree(msg, DecryptString(68766), parts[3]);
                }
            }
            if (ContainsText(msg, DecryptString(68784)) && parts.Length > 2)
            {
                // The outer guard uses the earlier parts count, but fields re-splits msg as it now
                // stands. Index 4 is read only when at least five fields exist.
                string[] fields = SplitText(msg, new char[] { '|' });
                if (fields.Length >= 5)
                {
                    msg = ConcatPair(DecryptString(29964), DecodeText(fields[4]));
                }
            }

            // amendtime is formatted with a fixed pattern, and the same time string is used by
            // every template below.
            string time = FormatTime(amendtime, DecryptString(16774));
            // Guest lines and system sentences embed guestname, so a blank name is replaced by a
            // default label rather than left empty.
            if (IsBlank(guestname))
            {
                guestname = DecryptString(30772);
            }

            ChatWordKind chatWordKind = (ChatWordKind)kind;
            // The cast value is tested by ranges: above 36, then 32 to 36, then 16 to 31, then the
            // switch for the rest. In each range only the listed kinds produce output. For
            // example, a kind above 36 that is neither LiuYan nor the auto-message kind returns
            // the empty html.
            if ((int)chatWordKind > 31)
            {
                if ((int)chatWordKind > 36)
                {
                    if (chatWordKind == ChatWordKind.LiuYan)
                    {
                        return ConcatStrings(new string[] { html, DecryptString(69282), guestname, DecryptString(33088), time, DecryptString(33102), msg, DecryptString(19408) });
                    }
                    if (chatWordKind == ChatWordKind.BaiduAutoMsg)
                    {
                        // Auto messages show the fixed sender name held in
                        // XstManager.baiduAutoMsgName instead of whatever Operator was passed.
                        Operator = XstManager.baiduAutoMsgName;
                        return ConcatStrings(new string[] { html, DecryptString(33212), Operator, DecryptString(33088), time, DecryptString(69786), msg, DecryptString(19408) });
                    }
                    return html;
                }
                if (chatWordKind == ChatWordKind.RobotQuestion)
                {
                    return ConcatStrings(new string[] { html, DecryptString(69282), guestname, DecryptString(33088), time, DecryptString(33102), msg, DecryptString(19408) });
                }
                if (chatWordKind == ChatWordKind.RobotQuestionAnswer)
                {
                    // A robot answer with no operator recorded is attributed to the display name
                    // of the account of the current login.
                    if (Operator == null || IsBlank(Operator.ToString()))
                    {
                        Operator = GetOperatorDisplayName(GetOperatorAccount(GetLoginId()));
                    }
                    return ConcatStrings(new string[] { html, DecryptString(33212), Operator, DecryptString(33088), time, DecryptString(33278), msg, DecryptString(19408) });
                }
                return html;
            }

            if ((int)chatWordKind > 15)
            {
                if (chatWordKind == ChatWordKind.GuestTel)
                {
                    // Phone records must hold exactly two pipe fields, and any other count exports
                    // nothing. Both fields are decoded and substituted into the template, together
                    // with the guest name wrapped in markup.
                    string[] telParts = SplitText(msg.ToString(), new char[] { '|' });
                    if (telParts.Length == 2)
                    {
                        html = ConcatStrings(new string[] { html, DecryptString(31120), time, DecryptString(31180),
                            ReplaceText(ReplaceText(ReplaceValue(DecryptString(31208), DecryptString(31110), ConcatThree(DecryptString(69344), guestname, DecryptString(31322))),
                                DecryptString(31348), DecodeText(telParts[1])),
                                DecryptString(31362), DecodeText(telParts[0])),
                            DecryptString(31378) });
                    }
                    return html;
                }
                if (chatWordKind == ChatWordKind.SysWordForOperator)
                {
                    return MakeOperatorSystemHtml(html, msg, Operator, guestname, time);
                }
                return html;
            }

            switch (chatWordKind)
            {
                case ChatWordKind.SysWordForGuest:
                    return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), msg, DecryptString(68858) });
                case ChatWordKind.VisitorWord:
                    return MakeVisitorWordHtml(html, msg, guestname, time);
                case ChatWordKind.OperatorWord:
                    return MakeOperatorWordHtml(html, msg, Operator, time);
                // For tick records only the second pipe field is shown, as a system line. A blank
                // message or a single field yields nothing.
                case ChatWordKind.ServerKindTick:
                    if (!IsBlank(msg))
                    {
                        string[] tickParts = SplitText(msg, new char[] { '|' });
                        if (tickParts.Length > 1)
                        {
                            return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), tickParts[1], DecryptString(68858) });
                        }
                    }
                    return html;
            }

            // File uploads reuse the visitor layout, so they appear as if the guest had spoken.
            if (chatWordKind == ChatWordKind.FileUpload)
            {
                return MakeVisitorWordHtml(html, msg, guestname, time);
            }
            return html;
        }

        /// <summary>
        /// The marker tests run in a fixed order and the first match wins. A message that contains
        /// several markers is therefore rendered by the earliest matching branch, so reordering
        /// these checks changes the output.
        /// </summary>
        private static string MakeOperatorSystemHtml(string html, string msg, string Operator, string guestname, string time)
        {
            // An exact match on either of two strings produces a sentence naming the guest. The
            // other branches test containment instead of equality.
            if (EqualsText(msg, DecryptString(31836)) || EqualsText(msg, DecryptString(31870)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(31912), guestname), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(31950)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(31996), DecodeText(ReplaceText(msg, DecryptString(31950), ""))), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(32078)))
            {
                string format;
                // A leading prefix selects the alternative template and is removed from msg.
                // Either template receives the guest name and the message with the marker
                // stripped.
                if (StartsWithText(msg, DecryptString(32096)))
                {
                    format = DecryptString(32106);
                    msg = ReplaceText(msg, DecryptString(32096), "");
                }
                else
                {
                    format = DecryptString(32218);
                }
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(format, guestname, ReplaceText(msg, DecryptString(32078), "")), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(32270)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(32290), ReplaceText(msg, DecryptString(32270), "")), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(32318)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(32338), ReplaceText(msg, DecryptString(32318), "")), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(32360)))
            {
                // The text between the first two occurrences of the delimiter is taken, and so is
                // the head up to and including the second one. The third arguments work as
                // lengths: for "xMabcMy" with delimiter M, first is 1 and second is 5, so inner is
                // "abc" (length 3) and head is "xMabcM" (length 6).
                int first = IndexOfText(msg, DecryptString(8086));
                int second = IndexOfTextFrom(msg, DecryptString(8086), first + 1);
                string inner = CutSubstring(msg, first + 1, second - first - 1);
                string head = TakeSubstring(msg, 0, second + 1);
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(32380), inner, head), DecryptString(68858) });
            }
            if (ContainsText(msg, DecryptString(32428)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), FormatText(DecryptString(32448), ReplaceText(msg, DecryptString(32428), "")), DecryptString(68858) });
            }
            // Sub-markers are checked in order. Some re-route the text to operator speech, two
            // return html unchanged so the line is dropped, and anything else is shown as a system
            // line with the outer marker removed.
            if (ContainsText(msg, DecryptString(32470)))
            {
                if (ContainsText(msg, DecryptString(32490)))
                {
                    msg = ReplaceText(msg, DecryptString(32490), "");
                    // In this case the speaker is taken to be the logged-in operator, replacing
                    // the Operator argument.
                    Operator = GetOperatorName(GetLoginId());
                    return MakeOperatorWordHtml(html, msg, Operator, time);
                }
                if (ContainsText(msg, DecryptString(32536)))
                {
                    msg = ReplaceText(msg, DecryptString(32536), "");
                    return MakeOperatorWordHtml(html, msg, Operator, time);
                }
                if (ContainsText(msg, DecryptString(32592)))
                {
                    msg = ReplaceText(ReplaceText(msg, DecryptString(32592), ""), DecryptString(32638), "");
                    Operator = XstManager.baiduAutoMsgName;
                    return ConcatStrings(new string[] { html, DecryptString(33212), Operator, DecryptString(33088), time, DecryptString(69786), msg, DecryptString(19408) });
                }
                if (ContainsText(msg, DecryptString(32656)))
                {
                    return html;
                }
                if (ContainsText(msg, DecryptString(32692)))
                {
                    string content = string.Empty;
                    string rest = ReplaceText(msg, DecryptString(32692), "");
                    if (!IsBlank(rest))
                    {
                        string[] restParts = SplitText(rest, new char[] { '|' });
                        // The decoded fourth pipe field becomes the line text. If there are fewer
                        // than four fields, or the field decodes blank, nothing is added.
                        if (restParts != null && restParts.Length != 0 && restParts.Length > 3)
                        {
                            content = DecodeText(restParts[3]);
                        }
                    }
                    if (!IsBlank(content))
                    {
                        html = ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), content, DecryptString(68858) });
                    }
                    return html;
                }
                if (ContainsText(msg, DecryptString(32748)))
                {
                    string content = string.Empty;
                    string rest = ReplaceText(msg, DecryptString(32748), "");
                    if (!IsBlank(rest))
                    {
                        string[] restParts = SplitText(rest, new char[] { '|' });
                        // Same pattern as above, but the second field is used, so at least two
                        // fields are needed.
                        if (restParts != null && restParts.Length != 0 && restParts.Length > 1)
                        {
                            content = DecodeText(restParts[1]);
                        }
                    }
                    if (!IsBlank(content))
                    {
                        html = ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), content, DecryptString(68858) });
                    }
                    return html;
                }
                if (ContainsText(msg, DecryptString(32800)))
                {
                    return html;
                }
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(31180), ReplaceText(msg, DecryptString(32470), ""), DecryptString(68858) });
            }
            // An ending marker yields a sentence naming the current operator, built from nested
            // templates with the time passed to the outer one.
            if (EndsWithText(msg, DecryptString(32862)))
            {
                return ConcatPair(html, FormatText(DecryptString(69612), time, FormatText(DecryptString(32886), GetOperatorName(GetLoginId()))));
            }
            if (ContainsText(msg, DecryptString(32918)))
            {
                // A note that decodes non-blank gets its own template with the operator name and
                // the note. Otherwise a shorter sentence is used that names only the operator.
                string note = DecodeText(ReplaceText(msg, DecryptString(32918), ""));
                if (!IsBlank(note))
                {
                    return ConcatPair(html, FormatText(DecryptString(69700), time, FormatText(DecryptString(32958), GetOperatorName(GetLoginId()), note)));
                }
                return ConcatPair(html, FormatText(DecryptString(69700), time, FormatText(DecryptString(33010), GetOperatorName(GetLoginId()))));
            }
            return html;
        }

        /// <summary>
        /// Renders operator speech. When the Operator string is blank, an extra piece is inserted
        /// into the header.
        /// </summary>
        private static string MakeOperatorWordHtml(string html, string msg, string Operator, string time)
        {
            // Trimmed text containing the marker is replaced by its encoded form before being
            // embedded, so the branch below tests the encoded text.
            if (ContainsText(TrimText(msg), DecryptString(29540)))
            {
                msg = EncodeText(TrimText(msg));
            }
            // A message containing this marker renders as a system-style line that shows only the
            // operator name, not the message.
            if (ContainsText(msg, DecryptString(31642)))
            {
                return ConcatStrings(new string[] { html, DecryptString(68814), time, DecryptString(69412), Operator, DecryptString(69428) });
            }
            return ConcatStrings(new string[] { html, DecryptString(33212), Operator, DecryptString(33088), time, IsBlank(Operator.ToString()) ? DecryptString(69456) : "", DecryptString(33278), msg, DecryptString(19408) });
        }

        /// <summary>
        /// Renders guest speech. Pipe-separated rows of comma-separated pairs beginning with the
        /// marker are first rebuilt into a table.
        /// </summary>
        private static string MakeVisitorWordHtml(string html, string msg, string guestname, string time)
        {
            msg = NormalizeText(msg.ToString());
            if (StartsWithText(msg, DecryptString(23632)))
            {
                StringBuilder table = new StringBuilder();
                string[] rows = SplitText(ToText(msg), new char[] { '|' });
                // A table is built only when there is more than one pipe field. A single field
                // leaves msg as plain text.
                if (rows.Length > 1)
                {
                    AppendFormatTo(table, DecryptString(68870), new object[0]);
                    AppendFormatTo(table, DecryptString(69058), new object[0]);
                    AppendFormatTo(table, DecryptString(29702), new object[0]);
                    foreach (string row in rows)
                    {
                        // Each row contributes cells[0] and cells[1] when it has at least two
                        // comma cells, and any further cells are ignored. For "M|Name,Tom|Age,5",
                        // the first piece has no comma and is skipped, so two table rows are
                        // written.
                        string[] cells = SplitText(row, new char[] { ',' });
                        if (cells.Length > 1)
                        {
                            AppendFormatTo(table, DecryptString(29720), new object[0]);
                            AppendFormatTo(table, ConcatThree(DecryptString(69174), cells[0], DecryptString(29780)), new object[0]);
                            AppendFormatTo(table, ConcatThree(DecryptString(29808), cells[1], DecryptString(29820)), new object[0]);
                            AppendFormatTo(table, DecryptString(29834), new object[0]);
                            AppendFormatTo(table, DecryptString(29720), new object[0]);
                        }
                    }
                    AppendFormatTo(table, DecryptString(18110), new object[0]);
                    AppendFormatTo(table, DecryptString(19408), new object[0]);
                    msg = table.ToString();
                }
            }
            // Whether or not a table was built, msg is wrapped in the same guest header with the
            // name and time.
            return ConcatStrings(new string[] { html, DecryptString(69282), guestname, DecryptString(33088), time, DecryptString(33102), msg, DecryptString(19408) });
        }
    }
}
