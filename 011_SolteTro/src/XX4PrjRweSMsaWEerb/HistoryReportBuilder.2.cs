/*
 * Builds HTML fragments that report one visitor's chat history between two times, reading an
 * SQLite database while a shared history lock is held. A first query collects the matching session
 * ids. One reused command then runs a chain of per-session queries in fixed order: chat details,
 * visit trails, chat messages, page lists and numeric statistics. Each query fills its own
 * StringBuilder or slots of the shared counters and lists arrays. Permission bits of the current
 * operator decide which SQL fragments are appended, whether page lists are gathered and whether
 * chat text is shown or replaced.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using SolteTro.LR;
using SolteTro.LR.Dialog;

namespace XX4PrjRweSMsaWEerb
{
    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// Returns null when no session matches or when any exception escapes the per-row handling.
        /// Otherwise it returns seven strings in this order: messages, details, visits, summary,
        /// the reserved builder, start time and end time. All sections are finished before the
        /// transaction is committed, and the history lock is released in the finally block on every
        /// exit path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] BuildStatisticsReport(object visitorId, object alternateId, object reserved, DateTime startTime, DateTime endTime, object insertTexts)
        {
            // The thread culture comes from the current operator's language. The date formatting
            // below and the ToString of startTime and endTime in the returned array therefore
            // follow that culture, not the machine default.
            SetCurrentCulture(GetCurrentThread(), new CultureInfo((string)GetCultureName(GetLanguage(GetCurrentOperator()))));
            // A non-empty alternateId takes precedence over visitorId. It is bound as the key
            // parameter, it selects a different session query, and it makes the summary value
            // tracking read a different column.
            bool useAlternateId = !IsEmpty(alternateId);
            // Only some slots are written, each by one query loop. Slots 3 to 5 and 24 come from
            // the visit pass, slot 7 from the page pass, and slots 6 and 9 to 23 from the
            // statistics pass. The summary table then reads them, so a slot index used here must
            // match the one read there.
            int[] counters = new int[25];
            // Only indices 5 and 6 are used. They hold page-list HTML, split by whether a page URL
            // contains a given resource text, and the summary tests whether each one is empty.
            string[] lists = new string[7];
            StringBuilder messageHtml = new StringBuilder();
            StringBuilder detailHtml = new StringBuilder();
            StringBuilder visitHtml = new StringBuilder();
            StringBuilder summaryHtml = new StringBuilder();
            StringBuilder reservedHtml = new StringBuilder();
            // This template is shared by detail rows and message rows. FormatText fills it with a
            // formatted date and the row body.
            string rowTemplate = (string)Concat3(GetResourceText(5938), GetRowTemplate(), GetResourceText(6518));
            // The operator's permission integer is cast to the flags enum so that single bits can
            // be tested with bitwise AND below.
            SetOperatorFrm.operatorkind permissions = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
            bool hasPermission = GetPermission(SetOperatorFrm.operatorkind.k2) != 0L;
            // True only when GetPermission returns zero for the tested flag and bit 32768 is set.
            // Example: permissions equal to 32768 with no such permission gives true, and chats
            // the operator did not take part in are then replaced by a hidden-message caption.
            bool onlyOwnChats = !hasPermission && ((long)permissions & 32768L) > 0L;
            bool includePageLists;
            // Page lists are gathered when feature flag 16384 is off or the operator has the
            // permission. Otherwise they are gathered only when the tested operator-kind bit is
            // clear.
            if (!IsFeatureEnabled((Configuration.ConnectionStringDecoder.FeatureFlags)16384L) || hasPermission)
            {
                includePageLists = true;
            }
            else
            {
                includePageLists = (permissions & SetOperatorFrm.operatorkind.k27) == 0;
            }
            // Starts as null and takes the first detail row's value. It switches to resource text
            // 14438 as soon as a later row differs, and once it holds that text no further rows
            // are compared.
            string summaryValue = null;
            string connectionString = (string)WrapBool(true);
            // Filled by the first query and then drives every later per-session loop in the order
            // it was read. A StringCollection keeps duplicates, so a repeated id is processed once
            // per occurrence.
            StringCollection sessionIds = new StringCollection();

            // The outer try/finally makes ExitHistoryLock run on every path, including the early
            // null return when no sessions match and the null return from the catch.
            try
            {
                try
                {
                    // The lock is taken before the connection opens and is held until the finally
                    // block, so no other holder of the same lock runs while every query and the
                    // commit take place.
                    EnterHistoryLock();
                    using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                    {
                        OpenConnection(connection);
                        // All queries share one transaction, and the commit is reached only after
                        // the summary is built. An early return or an exception leaves through the
                        // using blocks without calling CommitTransaction.
                        using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransaction2(connection))
                        {
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                // The session SQL is assembled from resource pieces: a base query
                                // (a variant when alternateId is used), an optional restriction
                                // for operators who are neither super users nor have the tested
                                // bit, and a closing fragment. The values are bound as parameters,
                                // not concatenated into the text.
                                string sessionSql = (string)GetResourceText(215780);
                                if (useAlternateId)
                                {
                                    sessionSql = (string)GetResourceText(215970);
                                }
                                if (!(IsSuperUser(GetPublicData()) || (permissions & SetOperatorFrm.operatorkind.k33) != 0))
                                {
                                    sessionSql = (string)Concat2(sessionSql, GetResourceText(217992));
                                }
                                sessionSql = (string)Concat2(sessionSql, GetResourceText(47560));
                                SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceText(41346), DbType.String);
                                AddParameter(GetParameters(command), keyParameter);
                                // The key parameter carries whichever id was chosen above, so the
                                // same parameter name serves both query variants.
                                SetParameterValue(keyParameter, useAlternateId ? alternateId : visitorId);
                                SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceText(47592), DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceText(47616), DbType.DateTime);
                                AddParameter(GetParameters(command), startParameter);
                                AddParameter(GetParameters(command), endParameter);
                                SetParameterValue(startParameter, startTime);
                                SetParameterValue(endParameter, endTime);
                                SetCommandText(command, sessionSql);
                                SetConnection(command, connection);
                                using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                {
                                    while (ReadRow(reader))
                                    {
                                        // Each row contributes one id as text, and every later
                                        // query binds that text as its only parameter value.
                                        AddToCollection(sessionIds, GetField(reader, GetResourceText(33820)).ToString());
                                    }
                                }
                            }

                            // With no sessions there is nothing to report, so null is returned.
                            // The using blocks dispose the transaction uncommitted and the finally
                            // block releases the lock.
                            if (GetCollectionCount(sessionIds) == 0)
                            {
                                return null;
                            }

                            // This second command is reused by every later query in the method.
                            // Between passes only its text and the value of idParameter change.
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                string detailSql = (string)GetResourceText(216158);
                                // The same permission test as the session query appends a
                                // restriction, but with a different fragment. The closing fragment
                                // is then appended in both cases.
                                if (!(IsSuperUser(GetPublicData()) || (permissions & SetOperatorFrm.operatorkind.k33) != 0))
                                {
                                    detailSql = (string)Concat2(detailSql, GetResourceText(59738));
                                }
                                detailSql = (string)Concat2(detailSql, GetResourceText(47560));
                                // Every later per-session query binds only this parameter. Its
                                // value is set to each session id string in turn before the reader
                                // is opened.
                                SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceText(48692), DbType.Int32);
                                AddParameter(GetParameters(command), idParameter);
                                SetCommandText(command, detailSql);
                                SetConnection(command, connection);

                                foreach (string sessionId in sessionIds)
                                {
                                    SetParameterValue(idParameter, sessionId);
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                    {
                                        while (ReadRow(reader))
                                        {
                                            // The per-row try means that a row failing to convert
                                            // is logged through LogRowError and skipped, while the
                                            // remaining rows and sessions still run.
                                            try
                                            {
                                                string firstOptional = null;
                                                // The DBNull check leaves the variable null instead
                                                // of an empty string, so FormatVisitorInfo receives
                                                // null in slot 13 (and in slot 16 for the second
                                                // optional field).
                                                if (!GetField(reader, GetResourceText(48702)).Equals(DBNull.Value))
                                                {
                                                    firstOptional = GetField(reader, GetResourceText(48702)).ToString();
                                                }
                                                string secondOptional = null;
                                                if (!GetField(reader, GetResourceText(48726)).Equals(DBNull.Value))
                                                {
                                                    secondOptional = GetField(reader, GetResourceText(48726)).ToString();
                                                }
                                                string language = GetField(reader, GetResourceText(40720)).ToString();
                                                // If the stored value does not resolve to a valid
                                                // culture, the CultureInfo constructor throws, the
                                                // empty catch swallows it, and the raw stored value
                                                // stays in language.
                                                try
                                                {
                                                    CultureInfo culture = new CultureInfo((string)GetCultureName(language));
                                                    language = (string)GetCultureDisplayName(culture);
                                                }
                                                catch
                                                {
                                                }

                                                // Slot 3 is left null and slots 4 to 6 are set to
                                                // empty strings. The other slots take the row's
                                                // column texts, with the language display name in
                                                // slot 9.
                                                string[] fields = new string[18];
                                                fields[0] = GetField(reader, GetResourceText(33828)).ToString();
                                                fields[1] = GetField(reader, GetResourceText(33836)).ToString();
                                                fields[2] = GetField(reader, GetResourceText(48748)).ToString();
                                                fields[4] = "";
                                                fields[5] = "";
                                                fields[6] = "";
                                                fields[7] = GetField(reader, GetResourceText(48766)).ToString();
                                                fields[8] = GetField(reader, GetResourceText(48790)).ToString();
                                                fields[9] = language;
                                                fields[10] = GetField(reader, GetResourceText(48808)).ToString();
                                                fields[11] = GetField(reader, GetResourceText(48828)).ToString();
                                                fields[12] = GetField(reader, GetResourceText(48836)).ToString();
                                                fields[13] = firstOptional;
                                                fields[14] = GetField(reader, GetResourceText(48854)).ToString();
                                                fields[15] = GetField(reader, GetResourceText(48878)).ToString();
                                                fields[16] = secondOptional;
                                                fields[17] = GetField(reader, GetResourceText(48896)).ToString();

                                                // An optional caption block is added when column
                                                // 48918 is non-empty. The visitor info from
                                                // FormatVisitorInfo is always appended after it.
                                                string detailText = "";
                                                if (!IsEmpty(GetField(reader, GetResourceText(48918)).ToString()))
                                                {
                                                    detailText = (string)ConcatArray(new string[] { detailText, (string)GetResourceText(48936), (string)DetailCaption01(), (string)GetResourceText(49218), GetField(reader, GetResourceText(48918)).ToString(), (string)GetResourceText(49336) });
                                                }
                                                detailText = (string)Concat2(detailText, FormatVisitorInfo(fields, true, "", ""));

                                                // CheckInt turns the column into an int. Values
                                                // greater than zero add a status block to the extra
                                                // text below, and the same code is counted again in
                                                // the statistics pass.
                                                int statusCode = CheckInt(GetField(reader, GetResourceText(49352)));
                                                // Example for three rows with values A, A and B:
                                                // summaryValue becomes A, stays A, and then becomes
                                                // resource text 14438. Later rows are not compared
                                                // because StringsDiffer then returns false.
                                                if (StringsDiffer(summaryValue, GetResourceText(14438)))
                                                {
                                                    if (useAlternateId)
                                                    {
                                                        if (IsEmpty(summaryValue))
                                                        {
                                                            summaryValue = GetField(reader, GetResourceText(40686)).ToString();
                                                        }
                                                        else if (StringsDiffer(summaryValue, GetField(reader, GetResourceText(40686)).ToString()))
                                                        {
                                                            summaryValue = (string)GetResourceText(14438);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (IsEmpty(summaryValue))
                                                        {
                                                            summaryValue = GetField(reader, GetResourceText(33828)).ToString();
                                                        }
                                                        else if (StringsDiffer(summaryValue, GetField(reader, GetResourceText(33828)).ToString()))
                                                        {
                                                            summaryValue = (string)GetResourceText(14438);
                                                        }
                                                    }
                                                }
                                                int typeCode = CheckInt(GetField(reader, GetResourceText(49372)));
                                                int flagCode = CheckInt(GetField(reader, GetResourceText(49394)));
                                                string extraText = "";
                                                string note = GetField(reader, GetResourceText(49458)).ToString();

                                                // The extra text always starts with a block for
                                                // column 40686 followed by DetailCaption03. Each
                                                // further block is appended only when its code is
                                                // greater than zero or its column is non-empty,
                                                // always in this fixed order.
                                                extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption02(), (string)GetResourceText(49472), GetField(reader, GetResourceText(40686)).ToString(), (string)DetailCaption03(), (string)GetResourceText(49542) });
                                                if (statusCode > 0)
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption04(), (string)GetResourceText(49472), (string)DescribeStatus(statusCode), (string)GetResourceText(49542) });
                                                }
                                                if (typeCode > 0)
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption05(), (string)GetResourceText(49472), (string)DescribeType(typeCode), (string)GetResourceText(49542) });
                                                }
                                                if (flagCode > 0)
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption06(), (string)GetResourceText(49472), (string)DescribeFlag(flagCode), (string)GetResourceText(49542) });
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49560)).ToString()))
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption07(), (string)GetResourceText(49472), GetField(reader, GetResourceText(49560)).ToString(), (string)GetResourceText(49542) });
                                                }
                                                if (!IsEmpty(note))
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption08(), (string)GetResourceText(49472), note, (string)GetResourceText(49542) });
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49578)).ToString()))
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(49598), (string)DetailCaption09(), (string)GetResourceText(49668), GetField(reader, GetResourceText(49578)).ToString(), (string)GetResourceText(49542) });
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49736)).ToString()))
                                                {
                                                    // Some blocks use a different opening piece or pass
                                                    // the value through FormatDetailValue1 or
                                                    // FormatDetailValue2 before it is wrapped, so these
                                                    // columns are not inserted as raw text.
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(49598), (string)DetailCaption10(), (string)GetResourceText(217050), (string)FormatDetailValue1(GetField(reader, GetResourceText(49736)).ToString()), (string)GetResourceText(49914) });
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49928)).ToString()))
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption11(), (string)GetResourceText(49950), (string)FormatDetailValue2(GetField(reader, GetResourceText(49928)).ToString()), (string)GetResourceText(49914) });
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(50110)).ToString()))
                                                {
                                                    extraText = (string)ConcatArray(new string[] { extraText, (string)GetResourceText(48936), (string)DetailCaption12(), (string)GetResourceText(50134), GetField(reader, GetResourceText(50110)).ToString(), (string)GetResourceText(49542) });
                                                }
                                                // The extra blocks are placed before the caption
                                                // block and visitor info. The final row body is
                                                // therefore: labelled fields, then the optional
                                                // caption, then the visitor info.
                                                detailText = (string)Concat2(extraText, detailText);
                                                if (!IsEmpty(detailText))
                                                {
                                                    // The row date comes from column 33852, formatted
                                                    // with the format held in resource 7540, and becomes
                                                    // the first value FormatText places into the row
                                                    // template.
                                                    AppendText(detailHtml, FormatText(rowTemplate, FormatDate(ToDateTime(GetField(reader, GetResourceText(33852))), GetResourceText(7540)), detailText));
                                                }
                                            }
                                            catch (Exception rowError)
                                            {
                                                LogRowError(rowError.ToString());
                                            }
                                        }
                                    }
                                }
                                // When no row was produced, a placeholder assembled from four
                                // resource pieces and NoDetailCaption takes the section's place.
                                // The visit and message sections use the same pattern.
                                if (IsEmpty(detailHtml.ToString()))
                                {
                                    AppendText(detailHtml, GetResourceText(50696));
                                    AppendText(detailHtml, Concat2(GetResourceText(51042), NoDetailCaption()));
                                    AppendText(detailHtml, GetResourceText(12732));
                                    AppendText(detailHtml, GetResourceText(51060));
                                }

                                // The visit pass reuses the command and idParameter and runs its
                                // query once per session.
                                string visitSql = (string)GetResourceText(51292);
                                SetCommandText(command, visitSql);
                                SetConnection(command, connection);
                                foreach (string sessionId in sessionIds)
                                {
                                    StringBuilder rows = new StringBuilder();
                                    SetParameterValue(idParameter, sessionId);
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                    {
                                        // These variables are reset for each session. pageUrl ends
                                        // up holding the last non-empty URL seen in that session,
                                        // which then decides pageState.
                                        int pageState = 0;
                                        string pageUrl = null;
                                        DateTime previousTime = DateTime.MinValue;
                                        while (ReadRow(reader))
                                        {
                                            if (!IsEmpty(GetField(reader, GetResourceText(50420)).ToString()))
                                            {
                                                pageUrl = GetField(reader, GetResourceText(50420)).ToString();
                                                // This counts rows that carry a URL, not sessions,
                                                // so a session with three such rows adds three.
                                                counters[4]++;
                                            }
                                            DateTime visitTime = ToDateTime(GetField(reader, GetResourceText(33852)));
                                            // Slots 4 and 5 are left null. The title, referrer and
                                            // URL are HTML-encoded, while slots 0 and 2 are passed
                                            // as read.
                                            string[] cells = new string[7];
                                            cells[0] = GetField(reader, GetResourceText(40710)).ToString();
                                            cells[1] = (string)EncodeText(GetField(reader, GetResourceText(50442)).ToString());
                                            cells[2] = GetField(reader, GetResourceText(51514)).ToString();
                                            cells[3] = (string)EncodeText(GetField(reader, GetResourceText(51530)).ToString());
                                            cells[6] = (string)EncodeText(GetField(reader, GetResourceText(50420)).ToString());
                                            // BuildVisitRow receives the previous row's time,
                                            // which is DateTime.MinValue for the first row of each
                                            // session because previousTime is reset per session.
                                            // Rows that come back empty are dropped.
                                            string row = (string)BuildVisitRow(cells, visitTime, previousTime);
                                            if (!IsEmpty(row))
                                            {
                                                AppendText(rows, row);
                                            }
                                            previousTime = visitTime;
                                        }
                                        if (!IsEmpty(rows.ToString()))
                                        {
                                            // From the second non-empty session onward, a
                                            // separator piece is written before the block.
                                            if (counters[24] > 0)
                                            {
                                                AppendText(visitHtml, GetResourceText(51546));
                                            }
                                            int remainder;
                                            // The parity of the count of blocks already written
                                            // adds an extra piece to every second block. The first
                                            // block (count 0) gets none, the second (count 1) gets
                                            // it, the third (count 2) gets none.
                                            Math.DivRem(counters[24], 2, out remainder);
                                            AppendText(visitHtml, Concat3(GetResourceText(51644), remainder == 1 ? GetResourceText(51664) : "", GetResourceText(51702)));
                                            AppendText(visitHtml, rows.ToString());
                                            AppendText(visitHtml, GetResourceText(51770));
                                            // The count rises only for sessions that produced
                                            // rows, so the alternation above skips empty sessions.
                                            counters[24]++;
                                        }
                                        if (!IsEmpty(pageUrl))
                                        {
                                            // A session gets state 2 when its last URL contains
                                            // resource text 50456 and state 1 otherwise, and keeps
                                            // 0 when no row had a URL. Slot 3 counts state-0
                                            // sessions and slot 5 counts state-2 sessions, while
                                            // state 1 is not counted separately.
                                            pageState = ContainsText(pageUrl, GetResourceText(50456)) ? 2 : 1;
                                        }
                                        if (pageState == 0)
                                        {
                                            counters[3]++;
                                        }
                                        else if (pageState == 2)
                                        {
                                            counters[5]++;
                                        }
                                    }
                                }
                                if (IsEmpty(visitHtml.ToString()))
                                {
                                    AppendText(visitHtml, GetResourceText(50696));
                                    AppendText(visitHtml, Concat2(GetResourceText(51042), NoVisitCaption()));
                                    AppendText(visitHtml, GetResourceText(12732));
                                    AppendText(visitHtml, GetResourceText(51060));
                                }
                                else
                                {
                                    // The outer wrapper is added only around real content. An
                                    // empty section instead gets the placeholder built in the
                                    // branch above.
                                    InsertText(visitHtml, 0, GetResourceText(51804));
                                    AppendText(visitHtml, GetResourceText(52430));
                                }

                                // The message query uses the same permission test and restriction
                                // fragment as the detail query, with its own closing fragment.
                                string messageSql = (string)GetResourceText(217200);
                                if (!(IsSuperUser(GetPublicData()) || (permissions & SetOperatorFrm.operatorkind.k33) != 0))
                                {
                                    messageSql = (string)Concat2(messageSql, GetResourceText(59738));
                                }
                                messageSql = (string)Concat2(messageSql, GetResourceText(53012));
                                SetCommandText(command, messageSql);
                                SetConnection(command, connection);
                                // The separator is declared once but replaced by a fresh GUID for
                                // each session that has messages.
                                string separator = "";
                                foreach (string sessionId in sessionIds)
                                {
                                    SetParameterValue(idParameter, sessionId);
                                    // firstTime becomes the first message's time and dates the
                                    // chat row. If a session has no messages, it stays MinValue,
                                    // but no row is added because chatText remains empty.
                                    DateTime firstTime = DateTime.MinValue;
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                    {
                                        int messageCount = 0;
                                        string chatText = "";
                                        StringBuilder messages = new StringBuilder();
                                        // participants starts with delimiter text D and every row
                                        // appends the sender column followed by D, giving D a D b
                                        // D. The containment check below looks for D id D, so it
                                        // matches whole entries only and not part of a longer
                                        // name.
                                        string participants = (string)GetResourceText(49412);
                                        string linkId = "";
                                        while (ReadRow(reader))
                                        {
                                            participants = (string)Concat3(participants, GetField(reader, GetResourceText(53052)).ToString(), GetResourceText(49412));
                                            messageCount++;
                                            string senderType = GetField(reader, GetResourceText(53072)).ToString();
                                            // This is a direct cast, so a non-DateTime value
                                            // throws outside the per-row handling. The outer catch
                                            // then logs it and the whole report returns null.
                                            DateTime sentTime = (DateTime)GetField(reader, GetResourceText(53084));
                                            if (DatesEqual(firstTime, DateTime.MinValue))
                                            {
                                                firstTime = sentTime;
                                            }
                                            string sender = (string)DecodeText(GetField(reader, GetResourceText(53052)).ToString());
                                            string content = GetField(reader, GetResourceText(53106)).ToString();
                                            content = (string)DecodeText(content);
                                            // The link id is searched only in messages whose
                                            // sender type differs from both resource texts, and
                                            // only until the first id is found. Later messages
                                            // cannot replace it.
                                            if (CompareText(senderType, GetResourceText(14438)) != 0
                                                && CompareText(senderType, GetResourceText(60782)) != 0
                                                && IsEmpty(linkId))
                                            {
                                                // The pattern comes from resource 60790. The same
                                                // pattern later replaces its matches in the combined
                                                // message text with the split marker.
                                                Regex pattern = new Regex((string)GetResourceText(60790));
                                                MatchCollection matches = (MatchCollection)GetMatches(pattern, content);
                                                if (GetMatchCount(matches) > 0)
                                                {
                                                    string matchText = (string)GetMatchValue(GetMatchAt(matches, 0));
                                                    // Only matches longer than 50 characters are used.
                                                    // From these, 36 characters are taken starting 12
                                                    // characters after the position where resource text
                                                    // 60916 is found. Example: that text found at index
                                                    // 5 gives characters 17 to 52.
                                                    if (GetTextLength(matchText) > 50)
                                                    {
                                                        matchText = (string)Substring3(matchText, IndexOfText(matchText, GetResourceText(60916)) + 12, 36);
                                                        linkId = matchText;
                                                    }
                                                }
                                            }
                                            // The sender type is converted by CheckInt before it
                                            // is passed, together with the decoded content, the
                                            // decoded sender and column 53118.
                                            AppendText(messages, BuildMessageRow(CheckInt(senderType), sentTime, content, sender, GetField(reader, GetResourceText(53118))));
                                        }

                                        // The post-processing runs only when at least one message
                                        // row was appended. Otherwise messages stays empty and the
                                        // chat is handled as empty below.
                                        if (GetBuilderLength(messages) > 0)
                                        {
                                            string text = messages.ToString();
                                            string[] inserts = null;
                                            // Insert texts are looked up by session id, and the
                                            // stored value is split on '|' with empty entries
                                            // removed, so A||B yields two inserts.
                                            if (insertTexts != null && TableContainsKey(insertTexts, sessionId))
                                            {
                                                string insertValue = GetTableValue(insertTexts, sessionId).ToString();
                                                inserts = (string[])SplitByChars(insertValue, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                            }
                                            // Each pattern match in the combined text is replaced
                                            // by a fresh GUID string that serves as a split
                                            // marker. The text is then wrapped in two resource
                                            // pieces and split on that marker.
                                            Guid marker = NewGuid();
                                            separator = marker.ToString();
                                            text = (string)RegexReplace(text, GetResourceText(60790), separator);
                                            text = (string)Concat3(GetResourceText(20048), text, GetResourceText(3576));
                                            string[] parts = (string[])SplitByStrings(text, new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                                            if (parts.Length > 0)
                                            {
                                                StringBuilder merged = new StringBuilder();
                                                for (int partIndex = 0; partIndex < parts.Length; partIndex++)
                                                {
                                                    string part = parts[partIndex];
                                                    // Pieces that equal one of the wrapping resource
                                                    // texts are skipped. Such pieces appear when a match
                                                    // sits at the very start or end of the text.
                                                    if (CompareText(part, GetResourceText(3576)) == 0 || CompareText(part, GetResourceText(20048)) == 0)
                                                    {
                                                        continue;
                                                    }
                                                    // Inserts are used only when their count is exactly
                                                    // one less than the part count. Example: 3 parts and
                                                    // 2 inserts give part0+insert0, part1+insert1 and
                                                    // part2 alone. With any other count, every part but
                                                    // the last is followed by a link built from
                                                    // sessionId, linkId and LinkCaption.
                                                    if (inserts != null && inserts.Length == parts.Length - 1)
                                                    {
                                                        if (partIndex >= inserts.Length)
                                                        {
                                                            AppendSegment(merged, part);
                                                        }
                                                        else
                                                        {
                                                            AppendSegment(merged, Concat2(part, inserts[partIndex]));
                                                        }
                                                    }
                                                    else if (partIndex >= parts.Length - 1)
                                                    {
                                                        AppendSegment(merged, part);
                                                    }
                                                    else
                                                    {
                                                        AppendSegment(merged, ConcatArray(new string[] { part, (string)GetResourceText(61012), sessionId, (string)GetResourceText(59984), linkId, (string)GetResourceText(12060), (string)LinkCaption(), (string)GetResourceText(59990) }));
                                                    }
                                                }
                                                // The builder is emptied and refilled with the
                                                // merged text. The merged text is trimmed, and
                                                // leading '[' and trailing ']' characters are
                                                // removed.
                                                RemoveText(messages, 0, GetBuilderLength(messages));
                                                string cleaned = (string)TrimStartChars(TrimText(merged.ToString()), new char[] { '[' });
                                                cleaned = (string)TrimEndChars(cleaned, new char[] { ']' });
                                                AppendSegment(messages, cleaned);
                                            }
                                        }

                                        if (messageCount > 0)
                                        {
                                            // When onlyOwnChats is false, the chat text is always
                                            // shown. Otherwise it is shown only if the delimited
                                            // participant list contains the current operator id,
                                            // compared case-insensitively, and in all other cases
                                            // HiddenMessageCaption replaces it.
                                            if (!onlyOwnChats
                                                || FindText(participants, Concat3(GetResourceText(49412), GetOperatorId(GetCurrentOperator()), GetResourceText(49412)), StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                chatText = messages.ToString();
                                            }
                                            else
                                            {
                                                chatText = (string)HiddenMessageCaption();
                                            }
                                        }
                                        if (!IsEmpty(chatText))
                                        {
                                            // The chat row is dated by its first message and uses
                                            // the same row template and date format as the detail
                                            // rows.
                                            AppendText(messageHtml, FormatText(rowTemplate, FormatDate(firstTime, GetResourceText(7540)), chatText));
                                        }
                                    }
                                }
                                if (IsEmpty(messageHtml.ToString()))
                                {
                                    AppendText(messageHtml, GetResourceText(50696));
                                    AppendText(messageHtml, Concat2(GetResourceText(51042), NoMessageCaption()));
                                    AppendText(messageHtml, GetResourceText(12732));
                                    AppendText(messageHtml, GetResourceText(51060));
                                }

                                // The page pass runs the same resource SQL as the visit pass and
                                // executes it again for each session.
                                string pageSql = (string)GetResourceText(51292);
                                SetCommandText(command, pageSql);
                                SetConnection(command, connection);
                                foreach (string sessionId in sessionIds)
                                {
                                    SetParameterValue(idParameter, sessionId);
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                    {
                                        while (ReadRow(reader))
                                        {
                                            // Every row is counted, even when page lists are
                                            // excluded, so slot 7 holds the total page count in
                                            // both cases.
                                            counters[7]++;
                                            if (!includePageLists)
                                            {
                                                continue;
                                            }
                                            string pageUrl = GetField(reader, GetResourceText(50420)).ToString();
                                            string pageTitle = GetField(reader, GetResourceText(50442)).ToString();
                                            if (IsEmpty(pageUrl))
                                            {
                                                continue;
                                            }
                                            string referrer = GetField(reader, GetResourceText(51530)).ToString();
                                            string encodedTitle = (string)EncodeText(pageTitle);
                                            // When the referrer is empty,
                                            // GetDefaultCaption(pageTitle) supplies the text, and
                                            // it is HTML-encoded like the title.
                                            string encodedReferrer = (string)EncodeText((string)(IsEmpty(referrer) ? GetDefaultCaption(pageTitle) : referrer));
                                            // URLs without resource text 50456 go to lists[5] and
                                            // include the encoded URL. URLs containing it go to
                                            // lists[6] and omit the URL. This is the same test
                                            // that gives a visit session state 2.
                                            if (!ContainsText(pageUrl, GetResourceText(50456)))
                                            {
                                                lists[5] = (string)ConcatArray(new string[] { lists[5], (string)GetResourceText(50492), (string)FormatValue(GetField(reader, GetResourceText(33852)), GetResourceText(7540)), (string)GetResourceText(50552), encodedTitle, (string)GetResourceText(50576), encodedTitle, (string)GetResourceText(50600), (string)EncodeText(pageUrl), (string)GetResourceText(3576), encodedReferrer, (string)GetResourceText(50610) });
                                            }
                                            else
                                            {
                                                lists[6] = (string)ConcatArray(new string[] { lists[6], (string)GetResourceText(50492), (string)FormatValue(GetField(reader, GetResourceText(33852)), GetResourceText(7540)), (string)GetResourceText(50552), encodedTitle, (string)GetResourceText(50576), encodedTitle, (string)GetResourceText(12060), encodedReferrer, (string)GetResourceText(50610) });
                                            }
                                        }
                                    }
                                }

                                // The statistics query sets the command text inside the loop and
                                // binds each session id in turn. Every row updates the counters.
                                string statisticsSql = (string)GetResourceText(217728);
                                foreach (string sessionId in sessionIds)
                                {
                                    SetParameterValue(idParameter, sessionId);
                                    SetCommandText(command, statisticsSql);
                                    SetConnection(command, connection);
                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReader2(command))
                                    {
                                        while (ReadRow(reader))
                                        {
                                            // These are direct casts, so a column value of any
                                            // other type throws and the outer catch makes the
                                            // report return null.
                                            int typeCode = (int)GetField(reader, GetResourceText(49372));
                                            int statusCode = (int)GetField(reader, GetResourceText(49352));
                                            int flagCode = (int)GetField(reader, GetResourceText(49394));
                                            counters[6]++;
                                            int seconds = CheckInt(GetField(reader, GetResourceText(50636)));
                                            // Slot 9 keeps the result of Larger over the first
                                            // seconds column. Slot 10 treats zero as unset: while
                                            // it is zero, the next value is copied in, and
                                            // otherwise Smaller combines the two.
                                            counters[9] = Larger(counters[9], seconds);
                                            if (counters[10] == 0)
                                            {
                                                counters[10] = seconds;
                                            }
                                            else
                                            {
                                                counters[10] = Smaller(counters[10], seconds);
                                            }
                                            // Slot 11 counts type 2. Slot 12 counts flag 1 only
                                            // when the type is not 2. Slot 13 counts type 1
                                            // independently of both.
                                            if (typeCode == 2)
                                            {
                                                counters[11]++;
                                            }
                                            else if (flagCode == 1)
                                            {
                                                counters[12]++;
                                            }
                                            if (typeCode == 1)
                                            {
                                                counters[13]++;
                                            }
                                            // Every row lands in exactly one status bucket: 1 to
                                            // slot 19, 5 to 20, 6 to 21, 7 to 22, and any other
                                            // value to 23. Slots 19 to 23 therefore add up to slot
                                            // 6.
                                            if (statusCode == 1)
                                            {
                                                counters[19]++;
                                            }
                                            else if (statusCode == 5)
                                            {
                                                counters[20]++;
                                            }
                                            else if (statusCode == 6)
                                            {
                                                counters[21]++;
                                            }
                                            else if (statusCode == 7)
                                            {
                                                counters[22]++;
                                            }
                                            else
                                            {
                                                counters[23]++;
                                            }
                                            // For the second seconds column, slot 14 sums the
                                            // values, slots 16 and 17 combine them through Larger
                                            // and Smaller, and slot 18 counts rows where the value
                                            // is greater than zero.
                                            seconds = CheckInt(GetField(reader, GetResourceText(50646)));
                                            counters[14] += seconds;
                                            counters[16] = Larger(counters[16], seconds);
                                            counters[17] = Smaller(counters[17], seconds);
                                            if (seconds > 0)
                                            {
                                                counters[18]++;
                                            }
                                        }
                                    }
                                }

                                AppendText(summaryHtml, ConcatArray(new string[] { (string)GetResourceText(53132), (string)SummaryCaption01(), (string)GetResourceText(53890), (string)SummaryCaption02(), (string)GetResourceText(54084), (string)SummaryCaption03(), (string)GetResourceText(54276), (string)SummaryCaption04(), (string)GetResourceText(54412) }));
                                // The base count of 3 grows by one for each non-empty page list.
                                // The value is written into the first summary row's markup.
                                int columnCount = 3;
                                if (!IsEmpty(lists[5]))
                                {
                                    columnCount++;
                                }
                                if (!IsEmpty(lists[6]))
                                {
                                    columnCount++;
                                }
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54436), columnCount.ToString(), GetResourceText(54474), SummaryCaption05(), GetResourceText(54548), SummaryCaption06(), GetResourceText(54618), counters[3], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption07(), GetResourceText(54618), counters[4], GetResourceText(54710) }));
                                if (!IsEmpty(lists[5]))
                                {
                                    AppendText(summaryHtml, Concat3(GetResourceText(54820), lists[5], GetResourceText(54412)));
                                }
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption08(), GetResourceText(54618), counters[5], GetResourceText(54904), SummaryCaption09(), GetResourceText(54412) }));
                                if (!IsEmpty(lists[6]))
                                {
                                    AppendText(summaryHtml, Concat3(GetResourceText(54820), lists[6], GetResourceText(54412)));
                                }
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54926), SummaryCaption10(), GetResourceText(54548), SummaryCaption11(), GetResourceText(54618), counters[19], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55072), SummaryCaption12(), GetResourceText(54618), counters[23], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55072), SummaryCaption13(), GetResourceText(54618), counters[20], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55072), SummaryCaption14(), GetResourceText(54618), counters[21], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55072), SummaryCaption15(), GetResourceText(54618), counters[22], GetResourceText(54710) }));
                                // Only statuses 5, 6 and 7 are counted here. This figure divides
                                // the summed durations below.
                                int closedCount = counters[20] + counters[21] + counters[22];
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55176), SummaryCaption16(), GetResourceText(54548), SummaryCaption17(), GetResourceText(54618), counters[13], GetResourceText(54904), SummaryCaption18(), GetResourceText(54412) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption19(), GetResourceText(54618), counters[14], GetResourceText(54710) }));
                                // Integer division, with 0 when closedCount is 0. Example: 300
                                // seconds over 4 chats gives 75, which is passed through
                                // ToTimeSpan and FormatDuration.
                                AppendText(summaryHtml, ConcatArray(new string[] { (string)GetResourceText(54752), (string)SummaryCaption20(), (string)GetResourceText(54618), FormatDuration(ToTimeSpan(closedCount == 0 ? 0 : counters[14] / closedCount)).ToString(), (string)GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption21(), GetResourceText(54618), counters[16], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption22(), GetResourceText(54618), counters[17], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption23(), GetResourceText(54618), counters[18], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55286), SummaryCaption24(), GetResourceText(54548), SummaryCaption25(), GetResourceText(54618), counters[11], GetResourceText(54904), SummaryCaption26(), GetResourceText(54412) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55072), SummaryCaption27(), GetResourceText(54618), counters[12], GetResourceText(54904), SummaryCaption28(), GetResourceText(54412) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(55432), SummaryCaption29(), GetResourceText(54548), SummaryCaption30(), GetResourceText(54618), counters[6], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption31(), GetResourceText(54618), counters[7], GetResourceText(54710) }));
                                // Integer division of slot 7 by slot 6, guarded against zero.
                                // Example: 10 pages over 4 rows gives 2, which is passed through
                                // ToTimeSpan and FormatDuration.
                                AppendText(summaryHtml, ConcatArray(new string[] { (string)GetResourceText(54752), (string)SummaryCaption32(), (string)GetResourceText(54618), FormatDuration(ToTimeSpan(counters[6] == 0 ? 0 : counters[7] / counters[6])).ToString(), (string)GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption33(), GetResourceText(54618), counters[9], GetResourceText(54710) }));
                                AppendText(summaryHtml, ConcatStrings(new object[] { GetResourceText(54752), SummaryCaption34(), GetResourceText(54618), counters[10], GetResourceText(54710) }));
                                // The summary closes with the same resource piece that ends the
                                // visit wrapper.
                                AppendText(summaryHtml, GetResourceText(52430));
                            }
                            // The commit is reached only after every section and the summary have
                            // been built inside the transaction.
                            CommitTransaction(transaction);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Any exception not handled per row lands here, for example while opening the
                    // connection, running a query or casting a value. It is logged, the partly
                    // built builders are discarded, and null is returned.
                    LogError(error.ToString());
                    return null;
                }
            }
            finally
            {
                ExitHistoryLock();
            }

            // The array order is fixed, and callers index into it: messages, details, visits,
            // summary, the reserved builder, then start and end times formatted with the
            // operator's culture.
            return new string[]
            {
                messageHtml.ToString(),
                detailHtml.ToString(),
                visitHtml.ToString(),
                summaryHtml.ToString(),
                reservedHtml.ToString(),
                startTime.ToString(),
                endTime.ToString()
            };
        }
    }
}
