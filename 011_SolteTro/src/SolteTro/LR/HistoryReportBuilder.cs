/*
 * Builds the text sections of a history report for one search value and a time window. It returns
 * them as a seven-element string array, or null. BuildReportRows first runs a key query that fills
 * a StringCollection of keys. It then reuses a single command with one key parameter for five
 * per-key passes: detail, timeline, session, a second timeline pass for remark lines, and a count
 * pass. Each pass appends markup pieces taken from GetResourceText to its own StringBuilder. The
 * shared counters and extraRows arrays carry tallies from the earlier passes into the summary
 * table that is built last. All database work runs inside EnterHistoryLock/ExitHistoryLock and one
 * transaction.
 */
namespace SolteTro.LR
{
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.SQLite;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Configuration;
    using SolteTro.LR.Dialog;

    internal partial class HistoryReportBuilder
    {
        /// <summary>
        /// Returns null when the key query finds nothing or when any exception reaches the outer
        /// catch. Otherwise it returns the session, detail, timeline, summary and reserve sections
        /// followed by startTime and endTime as text. When incareName is not empty, it replaces
        /// incarePatnoD both in the choice of key SQL and as the search value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] BuildReportRows(object incarePatnoD, object incareName, object incareCard, DateTime startTime, DateTime endTime)
        {
            // The culture comes from the current user's language and is set on the thread before
            // any formatting, so later date and number text follows it. This call sits outside the
            // try blocks, so an exception raised here goes to the caller instead of being logged.
            SetThreadCulture(GetCurrentThread(), new CultureInfo((string)NormalizeCultureName(GetLanguage(GetCurrentUser()))));
            // One flag drives two choices below: which key SQL text is used, and which argument
            // becomes the search parameter's value.
            bool useName = !IsEmpty(incareName);
            // Slots used below: [3] keys with no mark, [4] timeline rows with a mark, [5] keys
            // whose last mark contains a given text, [6] count rows, [7] timeline rows, [9]/[10]
            // max/min of one field, [11]–[13] status and result tallies, [14] sum, [16]/[17]
            // max/min, [18] positive values, [19]–[23] operation buckets, and [24] timeline tables
            // emitted. Untouched slots stay 0.
            int[] counters = new int[25];
            // Only slots 5 and 6 are filled. They accumulate remark lines for marks without and
            // with a given text, and the summary gains a column for each one that is not empty.
            string[] extraRows = new string[7];
            StringBuilder sessionSection = new StringBuilder();
            StringBuilder detailSection = new StringBuilder();
            StringBuilder timelineSection = new StringBuilder();
            StringBuilder summarySection = new StringBuilder();
            StringBuilder reserveSection = new StringBuilder();
            // The template is passed to FormatText together with a formatted date and a body. It
            // wraps each detail row and each key's session block.
            string sectionFormat = string.Concat(GetResourceText(5938), GetSectionCaption(), GetResourceText(6518));
            // The permission bits come from quanxianint on the shared PublicData object and are
            // tested with the operatorkind flags below.
            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
            bool hasPermission = GetPermission(SetOperatorFrm.operatorkind.k2) != 0L;
            // The check applies only to users who lack k2 and have the 32768 bit set. For them, a
            // key's session rows are shown only when their own user code appears among that key's
            // session users (see the IndexOf test further down).
            bool checkOwnUser = !hasPermission && ((long)kind & 32768L) > 0L;
            // Remark lines are collected when the OperationHistory feature is off, when the user
            // holds k2, or when kind lacks k27. Otherwise the remark pass only counts rows.
            bool listRemarks = !IsFeatureEnabled(ConnectionStringDecoder.FeatureFlag.OperationHistory) || hasPermission || (kind & SetOperatorFrm.operatorkind.k27) == 0;
            // DecodeConnectionString turns this value into the connection string used to open the
            // SQLite connection.
            string encodedConnection = (string)WrapBool(true);
            // Keys are kept as strings in query order. A repeated key is stored again, and every
            // later pass then runs once more for it.
            StringCollection keys = new StringCollection();

            // The outer finally releases the history lock on every exit path, including the early
            // return for no keys and the logged-exception return.
            try
            {
                try
                {
                    // The lock is held for the whole sequence of queries so that all passes read
                    // under it.
                    EnterHistoryLock();
                    using (SQLiteConnection connection = new SQLiteConnection((string)DecodeConnectionString(encodedConnection)))
                    {
                        connection.Open();
                        // The transaction is committed only after every pass has finished. The
                        // early return for no keys disposes it without a commit.
                        using (SQLiteTransaction transaction = connection.BeginTransaction())
                        {
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                // The key SQL is built by concatenation: a base text, replaced by
                                // a name variant when searching by name. A restriction clause is
                                // added for users who are neither administrators nor holders of
                                // k33, and then a closing text. The same restriction is appended
                                // to the detail and session SQL.
                                string keySql = (string)GetResourceText(215780);
                                if (useName)
                                {
                                    keySql = (string)GetResourceText(215970);
                                }
                                if (!IsAdministrator(GetPublicData()) && (kind & SetOperatorFrm.operatorkind.k33) == 0)
                                {
                                    keySql = string.Concat(keySql, GetResourceText(48616));
                                }
                                keySql = string.Concat(keySql, GetResourceText(47560));
                                // One named parameter serves both search modes. Only its value
                                // changes between name and patient number.
                                SQLiteParameter searchParameter = new SQLiteParameter((string)GetResourceText(41346), DbType.String);
                                command.Parameters.Add(searchParameter);
                                if (useName)
                                {
                                    searchParameter.Value = incareName;
                                }
                                else
                                {
                                    searchParameter.Value = incarePatnoD;
                                }
                                // Both bounds are passed as DateTime parameters, with no
                                // conversion in this method.
                                SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceText(47592), DbType.DateTime);
                                SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceText(47616), DbType.DateTime);
                                command.Parameters.Add(startParameter);
                                command.Parameters.Add(endParameter);
                                startParameter.Value = startTime;
                                endParameter.Value = endTime;
                                command.CommandText = keySql;
                                command.Connection = connection;
                                using (SQLiteDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Each key is read from one column and stored as text.
                                        // Later it is assigned to an Int32 parameter.
                                        keys.Add(GetField(reader, GetResourceText(33820)).ToString());
                                    }
                                }
                            }

                            // With no matching keys, no section is built and the caller gets null
                            // instead of placeholder text.
                            if (keys.Count == 0)
                            {
                                return null;
                            }

                            // This command serves every later pass. Between passes only
                            // CommandText and keyParameter.Value change, so the parameter added
                            // here must suit every query that follows.
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                string detailSql = (string)GetResourceText(216158);
                                if (!IsAdministrator(GetPublicData()) && (kind & SetOperatorFrm.operatorkind.k33) == 0)
                                {
                                    detailSql = string.Concat(detailSql, GetResourceText(48616));
                                }
                                detailSql = string.Concat(detailSql, GetResourceText(47560));
                                SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceText(48692), DbType.Int32);
                                command.Parameters.Add(keyParameter);
                                command.CommandText = detailSql;
                                command.Connection = connection;

                                // For each key the detail query returns zero or more rows. Each
                                // row becomes one dated block in detailSection.
                                foreach (string key in keys)
                                {
                                    keyParameter.Value = key;
                                    using (SQLiteDataReader reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            // The per-row try means a row that fails while being
                                            // read or formatted is logged through
                                            // WriteEntryErrorLog and skipped, while the other rows
                                            // and keys continue.
                                            try
                                            {
                                                string note = null;
                                                // These two fields are checked for DBNull so that
                                                // they stay null rather than becoming empty text.
                                                // The other fields are converted with ToString
                                                // directly.
                                                if (!GetField(reader, GetResourceText(48702)).Equals(DBNull.Value))
                                                {
                                                    note = GetField(reader, GetResourceText(48702)).ToString();
                                                }
                                                string extra = null;
                                                if (!GetField(reader, GetResourceText(48726)).Equals(DBNull.Value))
                                                {
                                                    extra = GetField(reader, GetResourceText(48726)).ToString();
                                                }
                                                string language = GetField(reader, GetResourceText(40720)).ToString();
                                                // The stored language code is replaced by the
                                                // culture's display name. If the name is not a valid
                                                // culture, the exception is swallowed and the raw
                                                // code is shown.
                                                try
                                                {
                                                    CultureInfo culture = new CultureInfo((string)NormalizeCultureName(language));
                                                    language = (string)GetCultureDisplayName(culture);
                                                }
                                                catch
                                                {
                                                }
                                                // There are 18 cells in a fixed order that
                                                // BuildDetailCells depends on. Position 3 is null
                                                // and positions 4–6 are empty, and none of them is
                                                // filled from the row.
                                                string[] cells = new string[]
                                                {
                                                    GetField(reader, GetResourceText(33828)).ToString(),
                                                    GetField(reader, GetResourceText(33836)).ToString(),
                                                    GetField(reader, GetResourceText(48748)).ToString(),
                                                    null,
                                                    "",
                                                    "",
                                                    "",
                                                    GetField(reader, GetResourceText(48766)).ToString(),
                                                    GetField(reader, GetResourceText(48790)).ToString(),
                                                    language,
                                                    GetField(reader, GetResourceText(48808)).ToString(),
                                                    GetField(reader, GetResourceText(48828)).ToString(),
                                                    GetField(reader, GetResourceText(48836)).ToString(),
                                                    note,
                                                    GetField(reader, GetResourceText(48854)).ToString(),
                                                    GetField(reader, GetResourceText(48878)).ToString(),
                                                    extra,
                                                    GetField(reader, GetResourceText(48896)).ToString()
                                                };
                                                string content = "";
                                                // The remark block is added only when its field is
                                                // not empty. It is placed ahead of the cells.
                                                if (!IsEmpty(GetField(reader, GetResourceText(48918)).ToString()))
                                                {
                                                    content = string.Concat(content, GetResourceText(48936), GetRemarkCaption(), GetResourceText(49218), GetField(reader, GetResourceText(48918)).ToString(), GetResourceText(49336));
                                                }
                                                content = string.Concat(content, BuildDetailCells(cells, true, "", ""));
                                                // CheckInt turns the three codes into ints. A value
                                                // of zero or below omits the matching header line,
                                                // because each one is tested with > 0.
                                                int operation = CheckInt(GetField(reader, GetResourceText(49352)));
                                                int status = CheckInt(GetField(reader, GetResourceText(49372)));
                                                int result = CheckInt(GetField(reader, GetResourceText(49394)));
                                                string header = "";
                                                string source = GetField(reader, GetResourceText(49458)).ToString();
                                                // The operator line is always added first. Every
                                                // later header line is conditional on a positive
                                                // code or a non-empty field.
                                                header = string.Concat(header, GetResourceText(48936), GetOperatorCaption(), GetResourceText(49472), GetField(reader, GetResourceText(40686)).ToString(), GetOperatorSuffix(), GetResourceText(49542));
                                                if (operation > 0)
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetOperationCaption(), GetResourceText(49472), FormatOperation(operation), GetResourceText(49542));
                                                }
                                                if (status > 0)
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetStatusCaption(), GetResourceText(49472), FormatStatus(status), GetResourceText(49542));
                                                }
                                                if (result > 0)
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetResultCaption(), GetResourceText(49472), FormatResult(result), GetResourceText(49542));
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49560)).ToString()))
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetDeviceCaption(), GetResourceText(49472), GetField(reader, GetResourceText(49560)).ToString(), GetResourceText(49542));
                                                }
                                                if (!IsEmpty(source))
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetSourceCaption(), GetResourceText(49472), source, GetResourceText(49542));
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49578)).ToString()))
                                                {
                                                    // The address and content lines start with a
                                                    // different prefix resource than the other header
                                                    // lines.
                                                    header = string.Concat(header, GetResourceText(49598), GetAddressCaption(), GetResourceText(49668), GetField(reader, GetResourceText(49578)).ToString(), GetResourceText(49542));
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49736)).ToString()))
                                                {
                                                    header = string.Concat(header, GetResourceText(49598), GetContentCaption(), GetResourceText(217050), FormatContent(GetField(reader, GetResourceText(49736)).ToString()), GetResourceText(49914));
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(49928)).ToString()))
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetDescriptionCaption(), GetResourceText(49950), FormatDescription(GetField(reader, GetResourceText(49928)).ToString()), GetResourceText(49914));
                                                }
                                                if (!IsEmpty(GetField(reader, GetResourceText(50110)).ToString()))
                                                {
                                                    header = string.Concat(header, GetResourceText(48936), GetReferenceCaption(), GetResourceText(50134), GetField(reader, GetResourceText(50110)).ToString(), GetResourceText(49542));
                                                }
                                                // The header goes in front of the remark and cell
                                                // text, so each block reads header, remark, cells.
                                                content = string.Concat(header, content);
                                                // Only non-empty blocks are added. The block date
                                                // comes from the row's time field, formatted with
                                                // resource 7540.
                                                if (!IsEmpty(content))
                                                {
                                                    detailSection.Append(FormatText(sectionFormat, FormatDate(ToDateTime(GetField(reader, GetResourceText(33852))), GetResourceText(7540)), content));
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteEntryErrorLog(ex.ToString());
                                            }
                                        }
                                    }
                                }
                                // When no row produced text, the same four-piece placeholder used
                                // later for the timeline and session sections stands in, using
                                // that section's own "none" caption.
                                if (IsEmpty(detailSection.ToString()))
                                {
                                    detailSection.Append(GetResourceText(50696));
                                    detailSection.Append(string.Concat(GetResourceText(51042), GetNoDetailText()));
                                    detailSection.Append(GetResourceText(12732));
                                    detailSection.Append(GetResourceText(51060));
                                }

                                // This timeline query is run again in the remark pass further
                                // down.
                                command.CommandText = (string)GetResourceText(51292);
                                command.Connection = connection;
                                foreach (string key in keys)
                                {
                                    StringBuilder rows = new StringBuilder();
                                    keyParameter.Value = key;
                                    using (SQLiteDataReader reader = command.ExecuteReader())
                                    {
                                        // markState is reset for each key. mark keeps the last
                                        // non-empty mark seen among that key's rows.
                                        int markState = 0;
                                        string mark = null;
                                        DateTime previousTime = DateTime.MinValue;
                                        while (reader.Read())
                                        {
                                            if (!IsEmpty(GetField(reader, GetResourceText(50420)).ToString()))
                                            {
                                                mark = GetField(reader, GetResourceText(50420)).ToString();
                                                // Every timeline row with a non-empty mark field
                                                // adds one, so a key with three marked rows adds 3.
                                                counters[4]++;
                                            }
                                            DateTime currentTime = ToDateTime(GetField(reader, GetResourceText(33852)));
                                            string[] entry = new string[]
                                            {
                                                GetField(reader, GetResourceText(40710)).ToString(),
                                                (string)EscapeText(GetField(reader, GetResourceText(50442)).ToString()),
                                                GetField(reader, GetResourceText(51514)).ToString(),
                                                GetField(reader, GetResourceText(51530)).ToString(),
                                                null,
                                                null,
                                                (string)EscapeText(GetField(reader, GetResourceText(50420)).ToString())
                                            };
                                            // BuildTimelineRow receives the previous row's time.
                                            // For the first row of each key that time is
                                            // DateTime.MinValue.
                                            rows.Append(BuildTimelineRow(entry, currentTime, previousTime));
                                            previousTime = currentTime;
                                        }
                                        if (!IsEmpty(rows.ToString()))
                                        {
                                            // counters[24] holds the number of tables already
                                            // written. A separator goes before every table except
                                            // the first, and an odd count adds the alternate
                                            // piece. For example, the fourth table sees 3, giving
                                            // remainder 1 and the extra piece; the third sees 2
                                            // and does not.
                                            if (counters[24] > 0)
                                            {
                                                timelineSection.Append(GetResourceText(51546));
                                            }
                                            int remainder;
                                            Math.DivRem(counters[24], 2, out remainder);
                                            timelineSection.Append(string.Concat(GetResourceText(51644), remainder == 1 ? GetResourceText(51664) : "", GetResourceText(51702)));
                                            timelineSection.Append(rows.ToString());
                                            timelineSection.Append(GetResourceText(51770));
                                            counters[24]++;
                                        }
                                        // This runs even for a key with no timeline rows. mark is
                                        // then null, markState stays 0, and the key is counted in
                                        // counters[3].
                                        if (!IsEmpty(mark))
                                        {
                                            // State 2 means the last mark contains the given text
                                            // and state 1 means it does not. State 1 is not
                                            // tallied.
                                            markState = ContainsText(mark, GetResourceText(50456)) ? 2 : 1;
                                        }
                                        if (markState == 0)
                                        {
                                            counters[3]++;
                                        }
                                        else if (markState == 2)
                                        {
                                            counters[5]++;
                                        }
                                    }
                                }
                                if (IsEmpty(timelineSection.ToString()))
                                {
                                    timelineSection.Append(GetResourceText(50696));
                                    timelineSection.Append(string.Concat(GetResourceText(51042), GetNoTimelineText()));
                                    timelineSection.Append(GetResourceText(12732));
                                    timelineSection.Append(GetResourceText(51060));
                                }
                                else
                                {
                                    // The opening and closing wrapper pieces surround the tables
                                    // only when at least one table exists.
                                    timelineSection.Insert(0, GetResourceText(51804));
                                    timelineSection.Append(GetResourceText(52430));
                                }

                                // The session SQL uses the same restriction clause as the other
                                // queries but a different closing text.
                                string sessionSql = (string)GetResourceText(217200);
                                if (!IsAdministrator(GetPublicData()) && (kind & SetOperatorFrm.operatorkind.k33) == 0)
                                {
                                    sessionSql = string.Concat(sessionSql, GetResourceText(48616));
                                }
                                sessionSql = string.Concat(sessionSql, GetResourceText(53012));
                                command.CommandText = sessionSql;
                                command.Connection = connection;
                                foreach (string key in keys)
                                {
                                    keyParameter.Value = key;
                                    // firstTime takes the first session row's time, which becomes
                                    // the date of that key's block. If the key has no rows it
                                    // stays MinValue, but then no block is written.
                                    DateTime firstTime = DateTime.MinValue;
                                    using (SQLiteDataReader reader = command.ExecuteReader())
                                    {
                                        int sessionCount = 0;
                                        string sessionRows = "";
                                        StringBuilder rows = new StringBuilder();
                                        // users starts with a delimiter and gets each name plus a
                                        // delimiter. A search for delimiter+code+delimiter
                                        // therefore matches whole names only. For example, in "D
                                        // ann D bob D", "D bo D" does not match.
                                        string users = (string)GetResourceText(49412);
                                        while (reader.Read())
                                        {
                                            users = string.Concat(users, GetField(reader, GetResourceText(53052)).ToString(), GetResourceText(49412));
                                            sessionCount++;
                                            string sessionKind = GetField(reader, GetResourceText(53072)).ToString();
                                            // This is a direct cast, not a per-row conversion. A
                                            // value that is not a DateTime reaches the outer
                                            // catch, and the whole report becomes null.
                                            DateTime sessionTime = (DateTime)GetField(reader, GetResourceText(53084));
                                            if (firstTime == DateTime.MinValue)
                                            {
                                                firstTime = sessionTime;
                                            }
                                            // The user name and machine are encoded before
                                            // BuildSessionRow, while the users list built above
                                            // keeps the raw names for the membership test.
                                            string userName = (string)EncodeText(GetField(reader, GetResourceText(53052)).ToString());
                                            string machine = GetField(reader, GetResourceText(53106)).ToString();
                                            machine = (string)EncodeText(machine);
                                            rows.Append(BuildSessionRow(CheckInt(sessionKind), sessionTime, machine, userName, GetField(reader, GetResourceText(53118))));
                                        }
                                        // A key with no session rows adds nothing. Otherwise its
                                        // rows are shown, or replaced by GetHiddenText when the
                                        // own-user check applies and the current user's code is
                                        // missing from users.
                                        if (sessionCount > 0)
                                        {
                                            if (!checkOwnUser || users.IndexOf(string.Concat(GetResourceText(49412), GetUserCode(GetCurrentUser()), GetResourceText(49412)), StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                sessionRows = rows.ToString();
                                            }
                                            else
                                            {
                                                sessionRows = (string)GetHiddenText();
                                            }
                                        }
                                        if (!IsEmpty(sessionRows))
                                        {
                                            sessionSection.Append(FormatText(sectionFormat, FormatDate(firstTime, GetResourceText(7540)), sessionRows));
                                        }
                                    }
                                }
                                if (IsEmpty(sessionSection.ToString()))
                                {
                                    sessionSection.Append(GetResourceText(50696));
                                    sessionSection.Append(string.Concat(GetResourceText(51042), GetNoSessionText()));
                                    sessionSection.Append(GetResourceText(12732));
                                    sessionSection.Append(GetResourceText(51060));
                                }

                                // The timeline query runs a second time. This pass counts all rows
                                // in counters[7] and, when allowed, builds the remark lines for
                                // the summary.
                                command.CommandText = (string)GetResourceText(51292);
                                command.Connection = connection;
                                foreach (string key in keys)
                                {
                                    keyParameter.Value = key;
                                    using (SQLiteDataReader reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            // The count is taken before the listRemarks check, so
                                            // the entry totals in the summary do not depend on the
                                            // remark permission.
                                            counters[7]++;
                                            if (!listRemarks)
                                            {
                                                continue;
                                            }
                                            string mark = GetField(reader, GetResourceText(50420)).ToString();
                                            string person = GetField(reader, GetResourceText(50442)).ToString();
                                            if (IsEmpty(mark))
                                            {
                                                continue;
                                            }
                                            string displayName = GetField(reader, GetResourceText(51530)).ToString();
                                            // A mark without the given text goes to extraRows[5]
                                            // together with the mark itself. A mark with the text
                                            // goes to extraRows[6], where a fixed resource piece
                                            // replaces the mark. Both fall back to
                                            // GetDisplayName(person) when the stored display name
                                            // is empty.
                                            if (!ContainsText(mark, GetResourceText(50456)))
                                            {
                                                extraRows[5] = string.Concat(extraRows[5], GetResourceText(50492), FormatDateValue(GetField(reader, GetResourceText(33852)), GetResourceText(7540)), GetResourceText(50552), person, GetResourceText(50576), person, GetResourceText(50600), mark, GetResourceText(3576), IsEmpty(displayName) ? GetDisplayName(person) : displayName, GetResourceText(50610));
                                            }
                                            else
                                            {
                                                extraRows[6] = string.Concat(extraRows[6], GetResourceText(50492), FormatDateValue(GetField(reader, GetResourceText(33852)), GetResourceText(7540)), GetResourceText(50552), person, GetResourceText(50576), person, GetResourceText(12060), IsEmpty(displayName) ? GetDisplayName(person) : displayName, GetResourceText(50610));
                                            }
                                        }
                                    }
                                }

                                // The count query sets CommandText on each iteration, but the text
                                // is the same for every key.
                                string countSql = (string)GetResourceText(217728);
                                foreach (string key in keys)
                                {
                                    keyParameter.Value = key;
                                    command.CommandText = countSql;
                                    command.Connection = connection;
                                    using (SQLiteDataReader reader = command.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {
                                            // These three fields are cast straight to int, so the
                                            // column values must already be ints. The two later
                                            // fields go through CheckInt.
                                            int status = (int)GetField(reader, GetResourceText(49372));
                                            int operation = (int)GetField(reader, GetResourceText(49352));
                                            int result = (int)GetField(reader, GetResourceText(49394));
                                            counters[6]++;
                                            int value = CheckInt(GetField(reader, GetResourceText(50636)));
                                            counters[9] = MaxOf(counters[9], value);
                                            // A value of 0 in counters[10] means "not set yet".
                                            // For the values 0, 5, 3 the slot goes 0, then 5, then
                                            // 3: a leading zero is skipped, but a later 0 would
                                            // pass through MinOf.
                                            if (counters[10] == 0)
                                            {
                                                counters[10] = value;
                                            }
                                            else
                                            {
                                                counters[10] = MinOf(counters[10], value);
                                            }
                                            // Status 2 takes precedence. Result 1 is counted in
                                            // [12] only for rows whose status is not 2, while
                                            // status 1 is counted in [13] independently.
                                            if (status == 2)
                                            {
                                                counters[11]++;
                                            }
                                            else if (result == 1)
                                            {
                                                counters[12]++;
                                            }
                                            if (status == 1)
                                            {
                                                counters[13]++;
                                            }
                                            // Codes 1, 5, 6 and 7 have their own buckets. Every
                                            // other code, including 0, falls into counters[23].
                                            if (operation == 1)
                                            {
                                                counters[19]++;
                                            }
                                            else if (operation == 5)
                                            {
                                                counters[20]++;
                                            }
                                            else if (operation == 6)
                                            {
                                                counters[21]++;
                                            }
                                            else if (operation == 7)
                                            {
                                                counters[22]++;
                                            }
                                            else
                                            {
                                                counters[23]++;
                                            }
                                            value = CheckInt(GetField(reader, GetResourceText(50646)));
                                            // counters[14] sums this field, [16] and [17] keep its
                                            // max and min through MaxOf/MinOf, and [18] counts the
                                            // rows where it is above zero.
                                            counters[14] += value;
                                            counters[16] = MaxOf(counters[16], value);
                                            counters[17] = MinOf(counters[17], value);
                                            if (value > 0)
                                            {
                                                counters[18]++;
                                            }
                                        }
                                    }
                                }

                                // This opens the summary table with a title and three column
                                // headings.
                                summarySection.Append(string.Concat(GetResourceText(53132), GetSummaryTitle(), GetResourceText(53890), GetSummaryColumn1(), GetResourceText(54084), GetSummaryColumn2(), GetResourceText(54276), GetSummaryColumn3(), GetResourceText(54412)));
                                // The column count starts at 3 and gains one for each non-empty
                                // remark list. It is written into the first group's markup, so it
                                // matches the optional rows appended below.
                                int columnCount = 3;
                                if (!IsEmpty(extraRows[5]))
                                {
                                    columnCount++;
                                }
                                if (!IsEmpty(extraRows[6]))
                                {
                                    columnCount++;
                                }
                                summarySection.Append(string.Concat(GetResourceText(54436), columnCount.ToString(), GetResourceText(54474), GetRecordGroupCaption(), GetResourceText(54548), GetUnmarkedCaption(), GetResourceText(54618), counters[3], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMarkedRowCaption(), GetResourceText(54618), counters[4], GetResourceText(54710)));
                                // Each remark list gets its own row right after the caption it
                                // belongs to, and only when it is not empty.
                                if (!IsEmpty(extraRows[5]))
                                {
                                    summarySection.Append(string.Concat(GetResourceText(54820), extraRows[5], GetResourceText(54412)));
                                }
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMarkedCaption(), GetResourceText(54618), counters[5], GetResourceText(54904), GetMarkedNote(), GetResourceText(54412)));
                                if (!IsEmpty(extraRows[6]))
                                {
                                    summarySection.Append(string.Concat(GetResourceText(54820), extraRows[6], GetResourceText(54412)));
                                }
                                summarySection.Append(string.Concat(GetResourceText(54926), GetOperationGroupCaption(), GetResourceText(54548), GetFirstOperationCaption(), GetResourceText(54618), counters[19], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(55072), GetOtherOperationCaption(), GetResourceText(54618), counters[23], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(55072), GetFifthOperationCaption(), GetResourceText(54618), counters[20], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(55072), GetSixthOperationCaption(), GetResourceText(54618), counters[21], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(55072), GetSeventhOperationCaption(), GetResourceText(54618), counters[22], GetResourceText(54710)));
                                // Only operation codes 5, 6 and 7 make up the divisor for the
                                // average amount.
                                int operationCount = counters[20] + counters[21] + counters[22];
                                summarySection.Append(string.Concat(GetResourceText(55176), GetAmountGroupCaption(), GetResourceText(54548), GetStatusOneCaption(), GetResourceText(54618), counters[13], GetResourceText(54904), GetStatusOneNote(), GetResourceText(54412)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetTotalAmountCaption(), GetResourceText(54618), counters[14], GetResourceText(54710)));
                                // The division is done in ints before ToDecimal, so the fraction
                                // is dropped (10 / 4 gives 2, not 2.5). A divisor of zero yields
                                // 0.
                                summarySection.Append(string.Concat(GetResourceText(54752), GetAverageAmountCaption(), GetResourceText(54618), RoundValue(ToDecimal(operationCount == 0 ? 0 : counters[14] / operationCount)).ToString(), GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMaxAmountCaption(), GetResourceText(54618), counters[16], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMinAmountCaption(), GetResourceText(54618), counters[17], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetPositiveAmountCaption(), GetResourceText(54618), counters[18], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(55286), GetCountGroupCaption(), GetResourceText(54548), GetStatusTwoCaption(), GetResourceText(54618), counters[11], GetResourceText(54904), GetStatusTwoNote(), GetResourceText(54412)));
                                summarySection.Append(string.Concat(GetResourceText(55072), GetResultOneCaption(), GetResourceText(54618), counters[12], GetResourceText(54904), GetResultOneNote(), GetResourceText(54412)));
                                summarySection.Append(string.Concat(GetResourceText(55432), GetEntryGroupCaption(), GetResourceText(54548), GetRecordCountCaption(), GetResourceText(54618), counters[6], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetEntryCountCaption(), GetResourceText(54618), counters[7], GetResourceText(54710)));
                                // The same int division applies here: 7 entries over 3 count rows
                                // shows 2.
                                summarySection.Append(string.Concat(GetResourceText(54752), GetAverageEntryCaption(), GetResourceText(54618), RoundValue(ToDecimal(counters[6] == 0 ? 0 : counters[7] / counters[6])).ToString(), GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMaxValueCaption(), GetResourceText(54618), counters[9], GetResourceText(54710)));
                                summarySection.Append(string.Concat(GetResourceText(54752), GetMinValueCaption(), GetResourceText(54618), counters[10], GetResourceText(54710)));
                                // This closing piece ends the summary, the same piece that closes
                                // the timeline wrapper.
                                summarySection.Append(GetResourceText(52430));
                            }
                            // The commit is reached only after every pass has completed without an
                            // exception escaping.
                            transaction.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception that was not handled per row ends here. It is logged and the
                    // caller gets null, and the finally still releases the lock.
                    WriteErrorLog(ex.ToString());
                    return null;
                }
            }
            finally
            {
                ExitHistoryLock();
            }

            // The order here is what callers index into. The last two elements come from
            // DateTime.ToString, so they use the thread culture set at the start of the method.
            return new string[]
            {
                sessionSection.ToString(),
                detailSection.ToString(),
                timelineSection.ToString(),
                summarySection.ToString(),
                reserveSection.ToString(),
                startTime.ToString(),
                endTime.ToString()
            };
        }
    }
}
