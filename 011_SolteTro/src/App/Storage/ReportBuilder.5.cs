/*
 * Builds an HTML activity report for one key and time window from a SQLite database, and returns
 * its sections as a string array, or null when nothing matches or anything fails. GenerateReport
 * first collects the matching session ids. It then runs several passes over that same id list with
 * one reused command: per-session detail rows, visit rows, message transcripts, visit notes and
 * per-row statistics. Each pass fills its own StringBuilder, while the counters and notes arrays
 * carry totals from the later passes into the summary section built last. Operator permission bits
 * are read once at the start and decide query filtering, transcript visibility and whether notes
 * are gathered.
 */
namespace App.Storage {
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.SQLite;
    using System.Globalization;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text;
    using SolteTro.LR;
    using SolteTro.LR.Dialog;

    internal partial class ReportBuilder
    {
        /// <summary>
        /// Returns seven strings: five HTML sections in the order conversations, session details,
        /// visits, summary and extra, followed by startTime and endTime as text. Null comes back
        /// both when the session query finds nothing and when any exception escapes the main try
        /// block, so callers cannot tell those two cases apart from the return value alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] GenerateReport(object ownerKey, object alternateKey, object reserved, DateTime startTime, DateTime endTime) {
            // A CultureInfo is built from the value passed through Iy6sHdn0npN0OWP6h141,
            // DU7Np0n0bLWQjolEY7o7 and jgqjHun0WEElJ1bdBlJK, and is handed to fcVhsen0PkUX8V9Qnp5h
            // before any formatting. This line is outside the try block, so a culture name the
            // CultureInfo constructor rejects throws straight to the caller instead of producing
            // null.
            fcVhsen0PkUX8V9Qnp5h(AAa3Bon0yplD3yJyru4h(), new CultureInfo((string)jgqjHun0WEElJ1bdBlJK(DU7Np0n0bLWQjolEY7o7(Iy6sHdn0npN0OWP6h141()))));
            // alternateKey counts only when it is a string with at least one character; null, ""
            // or a non-string object falls back to ownerKey, both for choosing the query text and
            // for the parameter value.
            bool useAlternateKey = !string.IsNullOrEmpty(alternateKey as string);
            // Fixed slots hold running totals that are shared across the later passes and read by
            // the summary; for example counters[3] counts sessions without any visit state and
            // counters[24] counts visit blocks already written.
            int[] counters = new int[25];
            // Only slots 5 and 6 are filled, by the notes pass, and they hold the two groups of
            // visit rows split by the d7M068n0FY1R8ckPFabh check; they start null, and
            // string.Concat treats null as empty text.
            string[] notes = new string[7];
            StringBuilder conversationHtml = new StringBuilder();
            StringBuilder sessionHtml = new StringBuilder();
            StringBuilder visitHtml = new StringBuilder();
            StringBuilder summaryHtml = new StringBuilder();
            StringBuilder extraHtml = new StringBuilder();
            // Built once and passed to q1JodNn0svDIS0F4gfRC, together with a formatted timestamp
            // and a block of HTML, for each session-detail and conversation entry, so both
            // sections share one row layout.
            string rowTemplate = string.Concat((string)alZNT2nwXr9OhLI7H8OZ(5938), ORqC1yn0CrbX8EgXeI1e(), (string)alZNT2nwXr9OhLI7H8OZ(6518));
            // The permission value is the quanxianint field of the PublicData object returned by
            // eGTO1lnwFYRHjffnuMgq, and it is treated as a set of operatorkind flag bits that are
            // tested below.
            SetOperatorFrm.operatorkind operatorKind = (SetOperatorFrm.operatorkind)((PublicData)eGTO1lnwFYRHjffnuMgq()).quanxianint;
            // Supervisor status comes from D6Qvw0n08FNPsctm2KZU tested with the k2 flag; any
            // non-zero result counts as true.
            bool isSupervisor = D6Qvw0n08FNPsctm2KZU(SetOperatorFrm.operatorkind.k2) != 0L;
            // Transcript restriction applies only to non-supervisors whose permission value has
            // bit 0x8000 set; for example a value of 0x8001 gives true without supervisor rights,
            // while the same value with supervisor rights gives false.
            bool ownConversationsOnly = !isSupervisor && ((long)operatorKind & 0x8000L) > 0L;
            // Notes are gathered when any one of three things holds: the Vpo5s8n0TKttXsLQsPws
            // check on flag 16384 fails, the operator is a supervisor, or the k27 bit is clear.
            // When this is false, the notes pass still counts visit rows but builds no note lists.
            bool collectNotes = !Vpo5s8n0TKttXsLQsPws((AppHelpers.AccessFlags.jXGEH0FuStcjroMEVXK)16384L) || isSupervisor || (operatorKind & SetOperatorFrm.operatorkind.k27) == 0;
            string databaseKey = (string)FPG2iynwhAC0wiGnAYXr(true);
            // Every later pass loops over this list in query order; a session id that the first
            // query returns twice is processed twice in each pass.
            StringCollection sessions = new StringCollection();
            try {
                // Paired with zd3K8wnwf71RWMfHOl0R in the finally block, which runs on every exit
                // from this try, including the early null return and caught exceptions.
                qkPpMinwlxSrhu4CyrnQ();
                // The connection string is derived from databaseKey through p58H9wnwYimgBe4CeyeG.
                using (SQLiteConnection connection = new SQLiteConnection((string)p58H9wnwYimgBe4CeyeG(databaseKey))) {
                    connection.Open();
                    // All queries run on one connection inside one transaction, which is committed
                    // only after the summary has been built; an exception leaves it to be disposed
                    // without a commit.
                    using (SQLiteTransaction transaction = connection.BeginTransaction()) {
                        string commandText;
                        using (SQLiteCommand command = new SQLiteCommand(connection)) {
                            // The base query text depends on which key is used, and the same
                            // parameter name receives either key below.
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(212518);
                            if (useAlternateKey) {
                                commandText = (string)alZNT2nwXr9OhLI7H8OZ(212708);
                            }
                            // Unless srcnKunwagfceaKbFRtL returns true for the current PublicData
                            // or the operator has the k33 bit, an extra fragment is appended
                            // before the common tail; the same test recurs for the detail and
                            // conversation queries.
                            if (!(srcnKunwagfceaKbFRtL(eGTO1lnwFYRHjffnuMgq()) || (operatorKind & SetOperatorFrm.operatorkind.k33) != 0)) {
                                commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(48548);
                            }
                            commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(47492);
                            // Parameters are added before their values are set; the collection
                            // holds the parameter objects themselves, so setting Value afterwards
                            // still reaches the command.
                            SQLiteParameter keyParameter = new SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(41278), DbType.String);
                            command.Parameters.Add(keyParameter);
                            keyParameter.Value = useAlternateKey ? alternateKey : ownerKey;
                            SQLiteParameter fromParameter = new SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47524), DbType.DateTime);
                            SQLiteParameter toParameter = new SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(47548), DbType.DateTime);
                            command.Parameters.Add(fromParameter);
                            command.Parameters.Add(toParameter);
                            // startTime and endTime are bound unchanged as DateTime values, so
                            // whether the ends of the window are inclusive is decided by the query
                            // text.
                            fromParameter.Value = startTime;
                            toParameter.Value = endTime;
                            command.CommandText = commandText;
                            command.Connection = connection;
                            using (SQLiteDataReader reader = command.ExecuteReader()) {
                                while (reader.Read()) {
                                    // Each row contributes one id, taken with ToString from the
                                    // named column, so numeric ids are kept in their text form.
                                    sessions.Add(reader[(string)alZNT2nwXr9OhLI7H8OZ(33820)].ToString());
                                }
                            }
                        }
                        // Returning inside the using and try blocks still disposes the transaction
                        // and connection and runs the finally block, so the helper pair stays
                        // balanced.
                        if (sessions.Count == 0) {
                            return null;
                        }
                        // This command and its single session parameter are reused by every
                        // remaining pass. Later passes only swap CommandText, so each of those
                        // queries must refer to the same parameter name.
                        using (SQLiteCommand command = new SQLiteCommand(connection)) {
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(212896);
                            if (!(srcnKunwagfceaKbFRtL(eGTO1lnwFYRHjffnuMgq()) || (operatorKind & SetOperatorFrm.operatorkind.k33) != 0)) {
                                commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(48548);
                            }
                            commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(47492);
                            SQLiteParameter sessionParameter = new SQLiteParameter((string)alZNT2nwXr9OhLI7H8OZ(48624), DbType.Int32);
                            command.Parameters.Add(sessionParameter);
                            command.CommandText = commandText;
                            command.Connection = connection;
                            // First pass: each detail row of each session becomes one HTML entry
                            // in sessionHtml.
                            foreach (string sessionId in sessions) {
                                sessionParameter.Value = sessionId;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        // A failure in one row is logged through
                                        // pEKP1ln0A6NgKut8sNL2 and only that row is skipped; the
                                        // reader carries on with the next row.
                                        try {
                                            string primaryNote = null;
                                            // Database nulls stay as null strings rather than
                                            // becoming empty text, so cells 13 and 16 of the row
                                            // can be null.
                                            if (!reader[(string)alZNT2nwXr9OhLI7H8OZ(48634)].Equals(DBNull.Value)) {
                                                primaryNote = reader[(string)alZNT2nwXr9OhLI7H8OZ(48634)].ToString();
                                            }
                                            string secondaryNote = null;
                                            if (!reader[(string)alZNT2nwXr9OhLI7H8OZ(48658)].Equals(DBNull.Value)) {
                                                secondaryNote = reader[(string)alZNT2nwXr9OhLI7H8OZ(48658)].ToString();
                                            }
                                            // The stored locale value is turned into a CultureInfo
                                            // through jgqjHun0WEElJ1bdBlJK and replaced with what
                                            // Rmc1ien0rmCrYEJsdlXG returns for it. If building the
                                            // culture throws, the empty catch keeps the raw stored
                                            // value.
                                            string locale = reader[(string)alZNT2nwXr9OhLI7H8OZ(40652)].ToString();
                                            try {
                                                CultureInfo culture = new CultureInfo((string)jgqjHun0WEElJ1bdBlJK(locale));
                                                locale = (string)Rmc1ien0rmCrYEJsdlXG(culture);
                                            } catch {
                                            }
                                            // The eighteen cells are filled by fixed index and
                                            // passed to f8sMsQn0VpdyBMra1GkG, with cells 4 to 6
                                            // set to empty text; moving a value to another index
                                            // changes where it appears in the rendered output.
                                            string[] row = new string[18];
                                            row[0] = reader[(string)alZNT2nwXr9OhLI7H8OZ(33828)].ToString();
                                            row[1] = reader[(string)alZNT2nwXr9OhLI7H8OZ(33836)].ToString();
                                            row[2] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48680)].ToString();
                                            row[4] = "";
                                            row[5] = "";
                                            row[6] = "";
                                            row[7] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48698)].ToString();
                                            row[8] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48722)].ToString();
                                            row[9] = locale;
                                            row[10] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48740)].ToString();
                                            row[11] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48760)].ToString();
                                            row[12] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48768)].ToString();
                                            row[13] = primaryNote;
                                            row[14] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48786)].ToString();
                                            row[15] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48810)].ToString();
                                            row[16] = secondaryNote;
                                            row[17] = reader[(string)alZNT2nwXr9OhLI7H8OZ(48828)].ToString();
                                            string html = "";
                                            // An optional lead block is added only when this
                                            // column has text; it sits before the cell output
                                            // inside html.
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(48850)].ToString())) {
                                                html = string.Concat(html, (string)alZNT2nwXr9OhLI7H8OZ(48868), ACTkiYn0Xw5NZDa7yJus(), (string)alZNT2nwXr9OhLI7H8OZ(49150), reader[(string)alZNT2nwXr9OhLI7H8OZ(48850)].ToString(), (string)alZNT2nwXr9OhLI7H8OZ(49268));
                                            }
                                            html = html + f8sMsQn0VpdyBMra1GkG(row, true, "", "");
                                            // Convert.ToInt32 accepts any convertible value, but a
                                            // database null makes it throw, which the row catch
                                            // turns into a skipped row.
                                            int kind = Convert.ToInt32(reader[(string)alZNT2nwXr9OhLI7H8OZ(49284)]);
                                            int direction = Convert.ToInt32(reader[(string)alZNT2nwXr9OhLI7H8OZ(49304)]);
                                            int flag = Convert.ToInt32(reader[(string)alZNT2nwXr9OhLI7H8OZ(49326)]);
                                            string details = "";
                                            // Among the detail values, only this column is
                                            // HTML-encoded; the others are inserted as read.
                                            string remark = WebUtility.HtmlEncode(reader[(string)alZNT2nwXr9OhLI7H8OZ(49390)].ToString());
                                            // Every detail line is built from the same opening
                                            // string, a label from a helper, a separator string,
                                            // the value and a closing string. The first line is
                                            // always present, and each later one is added only
                                            // when its value is positive or non-empty.
                                            details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), XBx9HZn0eqxDIPkROgjY(), (string)alZNT2nwXr9OhLI7H8OZ(49404), reader[(string)alZNT2nwXr9OhLI7H8OZ(40618)].ToString(), qugynOn04gXm5hJddUci(), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            // kind, direction and flag each add a line only when
                                            // greater than zero, so zero or negative values leave
                                            // no trace. The shown text comes from
                                            // RkDtsUn01QLMDkZXUPb5, hnybhKn0L4TKOdIcYFe8 and
                                            // fvheEIn0oLiflmfa0MNL respectively.
                                            if (kind > 0) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), iUZeItn0txZNEU2rRXDJ(), (string)alZNT2nwXr9OhLI7H8OZ(49404), RkDtsUn01QLMDkZXUPb5(kind), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (direction > 0) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), fowqvUn0xhMqlZ5fGQSp(), (string)alZNT2nwXr9OhLI7H8OZ(49404), hnybhKn0L4TKOdIcYFe8(direction), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (flag > 0) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), vIH5xxn07uqRl7OQwM6v(), (string)alZNT2nwXr9OhLI7H8OZ(49404), fvheEIn0oLiflmfa0MNL(flag), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(49492)].ToString())) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), QLFL64n0D4U7acJ7uFai(), (string)alZNT2nwXr9OhLI7H8OZ(49404), reader[(string)alZNT2nwXr9OhLI7H8OZ(49492)].ToString(), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (!string.IsNullOrEmpty(remark)) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), lIW3SDn052DhofyxGG7B(), (string)alZNT2nwXr9OhLI7H8OZ(49404), remark, (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(49510)].ToString())) {
                                                // This entry and the next open with a different
                                                // string than the other lines; the next one also
                                                // passes its value through UDJ1JWn0meymVJ332w4m
                                                // before inserting it.
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(49530), pkv85gn0ubt5lQXtQggR(), (string)alZNT2nwXr9OhLI7H8OZ(49600), reader[(string)alZNT2nwXr9OhLI7H8OZ(49510)].ToString(), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(49668)].ToString())) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(49530), NkMuM2n0E3RT6khqHPFi(), (string)alZNT2nwXr9OhLI7H8OZ(213788), UDJ1JWn0meymVJ332w4m(reader[(string)alZNT2nwXr9OhLI7H8OZ(49668)].ToString()), (string)alZNT2nwXr9OhLI7H8OZ(49846));
                                            }
                                            // The value goes through yjv3dUn0j7Lxq66YKJeb and uses
                                            // its own separator and closing strings.
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(49860)].ToString())) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), rQ7u8fn0UMEo7mbQOymo(), (string)alZNT2nwXr9OhLI7H8OZ(49882), yjv3dUn0j7Lxq66YKJeb(reader[(string)alZNT2nwXr9OhLI7H8OZ(49860)].ToString()), (string)alZNT2nwXr9OhLI7H8OZ(49846));
                                            }
                                            if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(50042)].ToString())) {
                                                details = string.Concat(details, (string)alZNT2nwXr9OhLI7H8OZ(48868), Ej85hMn0HCA1p4v1Brwo(), (string)alZNT2nwXr9OhLI7H8OZ(50066), reader[(string)alZNT2nwXr9OhLI7H8OZ(50042)].ToString(), (string)alZNT2nwXr9OhLI7H8OZ(49474));
                                            }
                                            // The detail lines are placed ahead of the lead block
                                            // and cell output, so within one entry the order is
                                            // details, then the optional lead block, then the
                                            // cells.
                                            html = details + html;
                                            if (!string.IsNullOrEmpty(html)) {
                                                // The row time is formatted with the same string
                                                // argument as the conversation and note timestamps;
                                                // Convert.ToDateTime throws on a null time, which
                                                // skips this row.
                                                sessionHtml.Append(q1JodNn0svDIS0F4gfRC(rowTemplate, Convert.ToDateTime(reader[(string)alZNT2nwXr9OhLI7H8OZ(33852)]).ToString((string)alZNT2nwXr9OhLI7H8OZ(7540)), html));
                                            }
                                        }
                                        catch (Exception exception) {
                                            pEKP1ln0A6NgKut8sNL2(exception.ToString());
                                        }
                                    }
                                }
                            }
                            // The closing strings are appended only when at least one entry was
                            // written, so with no detail entries slot 1 of the result is an empty
                            // string.
                            if (!string.IsNullOrEmpty(sessionHtml.ToString())) {
                                sessionHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50628));
                                sessionHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50974) + KAxwdqn0frTtg3QAAVME());
                                sessionHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(12732));
                                sessionHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50992));
                            }

                            // Second pass: the visit query builds one block of visit rows per
                            // session and classifies each session by the last non-empty state it
                            // saw.
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(51224);
                            command.CommandText = commandText;
                            command.Connection = connection;
                            foreach (string sessionId in sessions) {
                                // Reset for each session so that each session's rows form one
                                // block.
                                StringBuilder visits = new StringBuilder();
                                sessionParameter.Value = sessionId;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    // status ends as 0 when no row had a state, as 2 when the last
                                    // state passes d7M068n0FY1R8ckPFabh against the fixed
                                    // comparison string, and as 1 otherwise.
                                    int status = 0;
                                    string lastState = null;
                                    // For the first row, Bu2B3On0cxH8tvN7Z9tj receives
                                    // DateTime.MinValue as the previous time; each later row gets
                                    // the time of the row before it.
                                    DateTime previousTime = DateTime.MinValue;
                                    while (reader.Read()) {
                                        // counters[4] counts every visit row with a non-empty
                                        // state across all sessions, while lastState keeps only
                                        // the latest such value for the current session.
                                        if (!string.IsNullOrEmpty(reader[(string)alZNT2nwXr9OhLI7H8OZ(50352)].ToString())) {
                                            lastState = reader[(string)alZNT2nwXr9OhLI7H8OZ(50352)].ToString();
                                            counters[4]++;
                                        }
                                        DateTime visitTime = Convert.ToDateTime(reader[(string)alZNT2nwXr9OhLI7H8OZ(33852)]);
                                        // Cells 4 and 5 stay null; cells 1 and 6 pass through
                                        // lWPMvTn0dOADwFAR7DXR before use.
                                        string[] visit = new string[7];
                                        visit[0] = reader[(string)alZNT2nwXr9OhLI7H8OZ(40642)].ToString();
                                        visit[1] = (string)lWPMvTn0dOADwFAR7DXR(reader[(string)alZNT2nwXr9OhLI7H8OZ(50374)].ToString());
                                        visit[2] = reader[(string)alZNT2nwXr9OhLI7H8OZ(51446)].ToString();
                                        visit[3] = reader[(string)alZNT2nwXr9OhLI7H8OZ(51462)].ToString();
                                        visit[6] = (string)lWPMvTn0dOADwFAR7DXR(reader[(string)alZNT2nwXr9OhLI7H8OZ(50352)].ToString());
                                        visits.Append(Bu2B3On0cxH8tvN7Z9tj(visit, visitTime, previousTime));
                                        previousTime = visitTime;
                                    }
                                    if (!string.IsNullOrEmpty(visits.ToString())) {
                                        // A separator string goes between blocks and never before
                                        // the first one, because counters[24] counts the blocks
                                        // already written.
                                        if (counters[24] > 0) {
                                            visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(51478));
                                        }
                                        int odd;
                                        // Blocks alternate by the parity of that count. The first
                                        // block (count 0) gets no extra string, the second (count
                                        // 1) gets it, the third does not, and so on.
                                        Math.DivRem(counters[24], 2, out odd);
                                        visitHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(51576), odd == 1 ? (string)alZNT2nwXr9OhLI7H8OZ(51596) : "", (string)alZNT2nwXr9OhLI7H8OZ(51634)));
                                        visitHtml.Append(visits.ToString());
                                        visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(51702));
                                        counters[24]++;
                                    }
                                    if (!string.IsNullOrEmpty(lastState)) {
                                        // A single non-empty state anywhere in the session is
                                        // enough to move status off 0, because lastState keeps its
                                        // value across later empty rows.
                                        status = d7M068n0FY1R8ckPFabh(lastState, (string)alZNT2nwXr9OhLI7H8OZ(50388)) ? 2 : 1;
                                    }
                                    // Sessions that end with status 1 add to neither counter.
                                    if (status == 0) {
                                        counters[3]++;
                                    }
                                    else if (status == 2) {
                                        counters[5]++;
                                    }
                                }
                            }
                            // Unlike the other sections, visitHtml is never left empty. With no
                            // visit blocks it gets one opening and one closing string instead of
                            // the usual closing strings.
                            if (!string.IsNullOrEmpty(visitHtml.ToString())) {
                                visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50628));
                                visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50974) + B4FSsln0awLkToPMfpMg());
                                visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(12732));
                                visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50992));
                            }
                            else {
                                visitHtml.Insert(0, (string)alZNT2nwXr9OhLI7H8OZ(51736));
                                visitHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(52362));
                            }

                            // Third pass: each session's messages become one transcript entry in
                            // conversationHtml, subject to the same optional query fragment as the
                            // detail pass.
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(213938);
                            if (!(srcnKunwagfceaKbFRtL(eGTO1lnwFYRHjffnuMgq()) || (operatorKind & SetOperatorFrm.operatorkind.k33) != 0)) {
                                commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(48548);
                            }
                            commandText = commandText + (string)alZNT2nwXr9OhLI7H8OZ(52944);
                            command.CommandText = commandText;
                            command.Connection = connection;
                            foreach (string sessionId in sessions) {
                                sessionParameter.Value = sessionId;
                                // Holds the first message's time, which stamps the whole
                                // transcript entry; with no messages it stays MinValue but is not
                                // used, because text stays empty.
                                DateTime firstTime = DateTime.MinValue;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    int messageCount = 0;
                                    string text = "";
                                    StringBuilder messages = new StringBuilder();
                                    // participants starts with the delimiter string and every
                                    // sender is followed by it, so searching for delimiter, name,
                                    // delimiter matches whole entries only. With senders A and B
                                    // and delimiter D, the text is DADBD, and a search for DAD
                                    // cannot match a longer name that merely contains A.
                                    string participants = (string)alZNT2nwXr9OhLI7H8OZ(49344);
                                    while (reader.Read()) {
                                        participants = string.Concat(participants, reader[(string)alZNT2nwXr9OhLI7H8OZ(52984)].ToString(), (string)alZNT2nwXr9OhLI7H8OZ(49344));
                                        messageCount++;
                                        string senderType = reader[(string)alZNT2nwXr9OhLI7H8OZ(53004)].ToString();
                                        // This direct cast requires the column to come back as a
                                        // DateTime; anything else throws. This pass has no per-row
                                        // catch, so the outer catch then makes the whole report
                                        // null.
                                        DateTime sentTime = (DateTime)reader[(string)alZNT2nwXr9OhLI7H8OZ(53016)];
                                        if (firstTime == DateTime.MinValue) {
                                            firstTime = sentTime;
                                        }
                                        // Sender and content both pass through
                                        // QRLPPSn0ZErkPkSX6oHI; the raw sender, not this result,
                                        // is what goes into participants.
                                        string sender = (string)QRLPPSn0ZErkPkSX6oHI(reader[(string)alZNT2nwXr9OhLI7H8OZ(52984)].ToString());
                                        string content = reader[(string)alZNT2nwXr9OhLI7H8OZ(53038)].ToString();
                                        content = (string)QRLPPSn0ZErkPkSX6oHI(content);
                                        // Convert.ToInt32 on the sender type throws for
                                        // non-numeric text, with the same whole-report effect as
                                        // the cast above.
                                        messages.Append(wwMWaKn0wbNFJ3rgdc9T(Convert.ToInt32(senderType), sentTime, content, sender, reader[(string)alZNT2nwXr9OhLI7H8OZ(53050)]));
                                    }
                                    if (messageCount > 0) {
                                        // A restricted operator sees the messages only when the
                                        // value MYvujan00qwVU9gKPRBY returns for the
                                        // Iy6sHdn0npN0OWP6h141 object appears as a whole
                                        // participant entry, compared without regard to case;
                                        // otherwise the entry shows the text from
                                        // g6XjFOn0qBDZEQKUyAR0 instead.
                                        if (!ownConversationsOnly || participants.IndexOf(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(49344), MYvujan00qwVU9gKPRBY(Iy6sHdn0npN0OWP6h141()), (string)alZNT2nwXr9OhLI7H8OZ(49344)), StringComparison.OrdinalIgnoreCase) != -1) {
                                            text = messages.ToString();
                                        }
                                        else {
                                            text = (string)g6XjFOn0qBDZEQKUyAR0();
                                        }
                                    }
                                    // Sessions without messages add nothing to the transcript
                                    // section.
                                    if (!string.IsNullOrEmpty(text)) {
                                        conversationHtml.Append(q1JodNn0svDIS0F4gfRC(rowTemplate, firstTime.ToString((string)alZNT2nwXr9OhLI7H8OZ(7540)), text));
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(conversationHtml.ToString())) {
                                conversationHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50628));
                                conversationHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50974) + k4lF7Mn03YhFRSD9VuRw());
                                conversationHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(12732));
                                conversationHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(50992));
                            }

                            // Fourth pass: the visit query runs again to count all visit rows in
                            // counters[7] and, when notes are collected, to sort rows that have a
                            // state into two HTML lists.
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(51224);
                            command.CommandText = commandText;
                            command.Connection = connection;
                            foreach (string sessionId in sessions) {
                                sessionParameter.Value = sessionId;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        counters[7]++;
                                        // The count is taken before the permission check, so
                                        // counters[7] and the per-row average in the summary do
                                        // not depend on collectNotes.
                                        if (!collectNotes) {
                                            continue;
                                        }
                                        string state = reader[(string)alZNT2nwXr9OhLI7H8OZ(50352)].ToString();
                                        string page = reader[(string)alZNT2nwXr9OhLI7H8OZ(50374)].ToString();
                                        // Rows without a state are counted but produce no note.
                                        if (string.IsNullOrEmpty(state)) {
                                            continue;
                                        }
                                        string title = reader[(string)alZNT2nwXr9OhLI7H8OZ(51462)].ToString();
                                        // Rows failing the d7M068n0FY1R8ckPFabh check go to
                                        // notes[5] with their state shown, and rows passing it go
                                        // to notes[6] without the state. Page, state and title are
                                        // HTML-encoded, and an empty title falls back to
                                        // UaAhhcn0ICJZHLuMiar3 applied to the page.
                                        if (!d7M068n0FY1R8ckPFabh(state, (string)alZNT2nwXr9OhLI7H8OZ(50388))) {
                                            notes[5] = string.Concat(notes[5], (string)alZNT2nwXr9OhLI7H8OZ(50424), oDYnpIn0K3bxkFA6kR6w(reader[(string)alZNT2nwXr9OhLI7H8OZ(33852)], (string)alZNT2nwXr9OhLI7H8OZ(7540)), (string)alZNT2nwXr9OhLI7H8OZ(50484), WebUtility.HtmlEncode(page), (string)alZNT2nwXr9OhLI7H8OZ(50508), WebUtility.HtmlEncode(page), (string)alZNT2nwXr9OhLI7H8OZ(50532), WebUtility.HtmlEncode(state), (string)alZNT2nwXr9OhLI7H8OZ(3576), WebUtility.HtmlEncode(string.IsNullOrEmpty(title) ? (string)UaAhhcn0ICJZHLuMiar3(page) : title), (string)alZNT2nwXr9OhLI7H8OZ(50542));
                                        }
                                        else {
                                            notes[6] = string.Concat(notes[6], (string)alZNT2nwXr9OhLI7H8OZ(50424), oDYnpIn0K3bxkFA6kR6w(reader[(string)alZNT2nwXr9OhLI7H8OZ(33852)], (string)alZNT2nwXr9OhLI7H8OZ(7540)), (string)alZNT2nwXr9OhLI7H8OZ(50484), WebUtility.HtmlEncode(page), (string)alZNT2nwXr9OhLI7H8OZ(50508), WebUtility.HtmlEncode(page), (string)alZNT2nwXr9OhLI7H8OZ(12060), WebUtility.HtmlEncode(string.IsNullOrEmpty(title) ? (string)UaAhhcn0ICJZHLuMiar3(page) : title), (string)alZNT2nwXr9OhLI7H8OZ(50542));
                                        }
                                    }
                                }
                            }

                            // Fifth pass: per-row statistics for every session, accumulated in
                            // counters across all sessions.
                            commandText = (string)alZNT2nwXr9OhLI7H8OZ(214466);
                            foreach (string sessionId in sessions) {
                                sessionParameter.Value = sessionId;
                                command.CommandText = commandText;
                                command.Connection = connection;
                                using (SQLiteDataReader reader = command.ExecuteReader()) {
                                    while (reader.Read()) {
                                        // These direct casts need the columns to arrive as boxed
                                        // Int32 values; a null or another numeric type throws and,
                                        // with no per-row catch, ends the report as null.
                                        int direction = (int)reader[(string)alZNT2nwXr9OhLI7H8OZ(49304)];
                                        int kind = (int)reader[(string)alZNT2nwXr9OhLI7H8OZ(49284)];
                                        int flag = (int)reader[(string)alZNT2nwXr9OhLI7H8OZ(49326)];
                                        counters[6]++;
                                        // counters[9] keeps the largest duration and counters[10]
                                        // the smallest, where 0 means no minimum yet; for
                                        // durations 5 then 3, the minimum becomes 5 and then 3.
                                        int duration = Convert.ToInt32(reader[(string)alZNT2nwXr9OhLI7H8OZ(50568)]);
                                        counters[9] = Math.Max(counters[9], duration);
                                        if (counters[10] != 0) {
                                            counters[10] = Math.Min(counters[10], duration);
                                        }
                                        else {
                                            counters[10] = duration;
                                        }
                                        // counters[12] counts flag 1 only among rows whose
                                        // direction is not 2, so no row is counted in both 11 and
                                        // 12; counters[13] counts direction 1 independently.
                                        if (direction == 2) {
                                            counters[11]++;
                                        }
                                        else if (flag == 1) {
                                            counters[12]++;
                                        }
                                        if (direction == 1) {
                                            counters[13]++;
                                        }
                                        // Kinds 1, 5, 6 and 7 each have their own counter; every
                                        // other value, including 0 and negatives, lands in
                                        // counters[23].
                                        switch (kind) {
                                            case 1:
                                                counters[19]++;
                                                break;
                                            case 5:
                                                counters[20]++;
                                                break;
                                            case 6:
                                                counters[21]++;
                                                break;
                                            case 7:
                                                counters[22]++;
                                                break;
                                            default:
                                                counters[23]++;
                                                break;
                                        }
                                        // counters[14] sums the amounts, 16 keeps the largest, 17
                                        // the smallest with 0 meaning unset, and 18 counts the
                                        // positive amounts; for amounts 4, 2 and 6 the results are
                                        // 12, 6, 2 and 3.
                                        int amount = Convert.ToInt32(reader[(string)alZNT2nwXr9OhLI7H8OZ(50578)]);
                                        counters[14] += amount;
                                        counters[16] = Math.Max(counters[16], amount);
                                        counters[17] = counters[17] == 0 ? amount : Math.Min(counters[17], amount);
                                        if (amount > 0) {
                                            counters[18]++;
                                        }
                                    }
                                }
                            }

                            // The summary is assembled in a set order from fixed strings, label
                            // helpers and counter values; it runs after all passes have finished,
                            // so every counter already holds its final value.
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(53064), EDHbcNn0Bs8nlLIuuGs3(), (string)alZNT2nwXr9OhLI7H8OZ(53822), K3dqumn0i2ZDwqs55kBP(), (string)alZNT2nwXr9OhLI7H8OZ(54016), Fs3mNjn0v6GCo0Wgbyko(), (string)alZNT2nwXr9OhLI7H8OZ(54208), NhrYD3n0zijJDZJJtqGI(), (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            // The column count starts at 3 and grows by one for each non-empty
                            // note list, so it is 5 when both notes[5] and notes[6] have content.
                            int columnCount = 3;
                            if (!string.IsNullOrEmpty(notes[5])) {
                                columnCount++;
                            }
                            if (!string.IsNullOrEmpty(notes[6])) {
                                columnCount++;
                            }
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54368), columnCount.ToString(), (string)alZNT2nwXr9OhLI7H8OZ(54406), ihRVplnMOBkVwj5KDdk9(), (string)alZNT2nwXr9OhLI7H8OZ(54480), V7PuXxnMJ8Q45nHmIVwZ(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[3], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), NbtecinM2jKxqWVlkFfr(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[4], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            // notes[5] gets its own row right after the counters[4] row and
                            // notes[6] right after the counters[5] row, each only when non-empty.
                            if (!string.IsNullOrEmpty(notes[5])) {
                                summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54752), notes[5], (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            }
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), gSabAMnMyZIs3gnSMARo(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[5], (string)alZNT2nwXr9OhLI7H8OZ(54836), meps4CnMnhW19ahYdu6u(), (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            if (!string.IsNullOrEmpty(notes[6])) {
                                summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54752), notes[6], (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            }
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54858), GY9rk1nMbWa3ayY12ueB(), (string)alZNT2nwXr9OhLI7H8OZ(54480), RY2kYanMWaYaVoEhnVGo(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[19], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55004), pQuWPenMPgN1QD3RthXn(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[23], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55004), oRJDagnMCTCMlNPAimhL(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[20], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55004), ErFh4AnM8j7ceJoCDJc7(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[21], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55004), VnFGOcnMTnFfP0fyhp7K(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[22], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            // Only kinds 5, 6 and 7 form this divisor; kind 1 and other kinds are
                            // left out, even though their amounts are included in counters[14].
                            int typedCount = counters[20] + counters[21] + counters[22];
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55108), SBdOEmnMkfgHfPNWloZp(), (string)alZNT2nwXr9OhLI7H8OZ(54480), qcKDs8nMROi26M9DwIVa(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[13], (string)alZNT2nwXr9OhLI7H8OZ(54836), pj7JdcnMh1bAvWS0olMO(), (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), SVOfC1nMlvQW2W2yX4lY(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[14], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            // Integer division truncates before the result reaches
                            // oLiBdlnMrCxMxp9rM6gT: with counters[14] at 12 and typedCount at 5,
                            // the quotient is 2. A zero divisor yields 0 instead of throwing.
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), xB8AIDnMYjJaU8QmedKo(), (string)alZNT2nwXr9OhLI7H8OZ(54550), UMxIkbnMX4TLsQ9h0vLj(oLiBdlnMrCxMxp9rM6gT(typedCount == 0 ? 0 : counters[14] / typedCount)).ToString(), (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), lZiQrKnMSG7aJFLRM54p(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[16], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), dFbERinMVPZyi3Cs7cAd(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[17], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), yKZJ2FnMeYUtoGKOTa4d(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[18], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55218), ungy2pnM4sob5hgqZLTS(), (string)alZNT2nwXr9OhLI7H8OZ(54480), KVlLwUnMtJlMWps24ugg(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[11], (string)alZNT2nwXr9OhLI7H8OZ(54836), Cr48NRnM165gJuxPdSix(), (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55004), RNhpRBnMxpMdJoGxqWAR(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[12], (string)alZNT2nwXr9OhLI7H8OZ(54836), qjdZOknMLM8nE07qTL4t(), (string)alZNT2nwXr9OhLI7H8OZ(54344)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(55364), bfSkF5nM7PKIurwmXp1L(), (string)alZNT2nwXr9OhLI7H8OZ(54480), nxOy44nMoivkC8Uy8A8t(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[6], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), yB2OJEnMDbTsbohDoxDx(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[7], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            // Visit rows per statistics row, also truncated: 7 visit rows over 3
                            // statistics rows give 2, and no statistics rows give 0.
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), oEec4rnM5x94ACWe7Wi4(), (string)alZNT2nwXr9OhLI7H8OZ(54550), UMxIkbnMX4TLsQ9h0vLj(oLiBdlnMrCxMxp9rM6gT(counters[6] == 0 ? 0 : counters[7] / counters[6])).ToString(), (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), P4KSabnMujUWnyqlgQWW(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[9], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append(string.Concat((string)alZNT2nwXr9OhLI7H8OZ(54684), mHudBVnME9bT3afyaBR2(), (string)alZNT2nwXr9OhLI7H8OZ(54550), counters[10], (string)alZNT2nwXr9OhLI7H8OZ(54642)));
                            summaryHtml.Append((string)alZNT2nwXr9OhLI7H8OZ(52362));
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception exception) {
                // Any exception from the queries or the HTML building is logged through
                // ct1Bv2nw6iiFhbwSjjdw, and the partly filled builders are discarded by returning
                // null.
                ct1Bv2nw6iiFhbwSjjdw(exception.ToString());
                return null;
            }
            finally {
                zd3K8wnwf71RWMfHOl0R();
            }
            // Callers index into this array, so the slot order matters. Slot 4 comes from
            // extraHtml, and slots 5 and 6 use DateTime.ToString without arguments, so their text
            // follows the thread's current culture at this point.
            string[] result = new string[7];
            result[0] = conversationHtml.ToString();
            result[1] = sessionHtml.ToString();
            result[2] = visitHtml.ToString();
            result[3] = summaryHtml.ToString();
            result[4] = extraHtml.ToString();
            result[5] = startTime.ToString();
            result[6] = endTime.ToString();
            return result;
        }
    }
}
