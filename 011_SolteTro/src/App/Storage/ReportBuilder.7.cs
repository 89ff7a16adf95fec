/*
 * Builds a text history report for the key passed in by reading a SQLite database while holding
 * the history lock. A first query gathers rows of two columns into a table of a HistoryDS dataset.
 * A second query then runs once for each gathered row, bound to that row's first column. Each
 * result row becomes one formatted line made of a details part, a session part from
 * BuildSessionInfoHtml and a local timestamp. Both queries get an extra clause unless the current
 * user is an administrator or holds the k33 permission bit, and any failure is logged while the
 * text built so far is still returned.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Text;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;

namespace App.Storage
{
    internal partial class ReportBuilder
    {
        /// <summary>
        /// Returns the report text gathered in the builder. Nothing is appended before the first
        /// query runs, so a failure in the database phase yields only the lines completed up to
        /// that point.
        /// </summary>
        public static string BuildHistoryReport2(object o, DateTime dt, DateTime dt1)
        {
            // Sets the current thread's UI culture from the configured language before any labels
            // or culture names are produced. This line sits outside the try block, so an invalid
            // culture name throws straight to the caller instead of being logged.
            SetUiCulture(GetCurrentThread(), new CultureInfo((string)UnwrapValue(GetLanguage(GetSettings()))));
            StringBuilder builders = new StringBuilder();
            // Line template assembled from three pieces. FormatString at the end of the loop fills
            // it with exactly two values: the formatted date and the combined section text.
            string format = (string)ConcatThreeStrings(LookupText(214792), GetKindLabelsOne(), LookupText(215090));
            HistoryDS Data = new HistoryDS();
            // Flag value handed to GetConnectionString to choose which connection string is
            // opened.
            string source = (string)WrapFlag(true);
            try
            {
                // The lock is taken inside the try, so the finally block releases it on every
                // path, including when this call itself throws.
                EnterHistoryLock();
                using (SQLiteConnection Conn1 = new SQLiteConnection((string)GetConnectionString(source)))
                {
                    Conn1.Open();
                    // Both queries share one transaction. Commit is reached only when nothing
                    // throws; otherwise disposing the uncommitted transaction rolls it back.
                    using (SQLiteTransaction sqliteTransaction1 = Conn1.BeginTransaction())
                    {
                        using (SQLiteCommand sqlitecommand1 = new SQLiteCommand(Conn1))
                        {
                            string strsql1 = (string)LookupText(215336);
                            // Permission bits come from the integer quanxianint and are cast to
                            // the operatorkind flags enum, so the k33 test is a bitwise check.
                            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                            // The restricting clause is added only when the user is neither an
                            // administrator nor has k33 set. The same check is repeated for the
                            // second query, so both phases see the same rows.
                            if (!(IsAdministrator(GetPublicData()) || (kind & SetOperatorFrm.operatorkind.k33) != 0))
                            {
                                strsql1 = strsql1 + (string)LookupText(48548);
                            }
                            strsql1 = strsql1 + (string)LookupText(215440);

                            // The key argument is bound as a string parameter. It is set once
                            // because this query runs only once.
                            SQLiteParameter nameId = new SQLiteParameter((string)LookupText(41278), DbType.String);
                            sqlitecommand1.Parameters.Add(nameId);
                            nameId.Value = o;
                            sqlitecommand1.CommandText = strsql1;
                            sqlitecommand1.Connection = Conn1;
                            using (SQLiteDataReader sqliteDataReader1 = sqlitecommand1.ExecuteReader())
                            {
                                while (sqliteDataReader1.Read())
                                {
                                    // Each reader row becomes a new row in the dataset table,
                                    // copying only the two named columns.
                                    DataRow newrow = (DataRow)NewDataRow(GetVidCid(Data));
                                    newrow[(string)LookupText(33820)] = sqliteDataReader1[(string)LookupText(33820)];
                                    newrow[(string)LookupText(33852)] = sqliteDataReader1[(string)LookupText(33852)];
                                    AddRow(GetRows(GetVidCid(Data)), newrow);
                                }
                            }
                            // Called after every row is added and before the second phase walks
                            // the same row collection.
                            AcceptDataTable(GetVidCid(Data));
                        }

                        // One command and one parameter are reused for every gathered row, and
                        // only the parameter value changes between executions.
                        using (SQLiteCommand sqlitecommand1 = new SQLiteCommand(Conn1))
                        {
                            string strsql1 = (string)LookupText(212896);
                            SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                            if (!(IsAdministrator(GetPublicData()) || (kind & SetOperatorFrm.operatorkind.k33) != 0))
                            {
                                strsql1 = strsql1 + (string)LookupText(48548);
                            }
                            strsql1 = strsql1 + (string)LookupText(48590);

                            SQLiteParameter nameId = new SQLiteParameter((string)LookupText(48624), DbType.Int32);
                            sqlitecommand1.Parameters.Add(nameId);
                            sqlitecommand1.CommandText = strsql1;
                            sqlitecommand1.Connection = Conn1;
                            foreach (DataRow row in (IEnumerable)GetRows(GetVidCid(Data)))
                            {
                                // The key is taken from the first copied column and converted to
                                // text, even though the parameter is declared as Int32.
                                nameId.Value = row[(string)LookupText(33820)].ToString();
                                using (SQLiteDataReader sqliteDataReader1 = sqlitecommand1.ExecuteReader())
                                {
                                    while (sqliteDataReader1.Read())
                                    {
                                        // These two columns stay null when the database value is
                                        // DBNull, instead of becoming empty strings, and they are
                                        // passed that way into the array below.
                                        string nameid = null;
                                        if (!sqliteDataReader1[(string)LookupText(48634)].Equals(DBNull.Value))
                                        {
                                            nameid = sqliteDataReader1[(string)LookupText(48634)].ToString();
                                        }
                                        string nameid2 = null;
                                        if (!sqliteDataReader1[(string)LookupText(48658)].Equals(DBNull.Value))
                                        {
                                            nameid2 = sqliteDataReader1[(string)LookupText(48658)].ToString();
                                        }
                                        string str = sqliteDataReader1[(string)LookupText(40652)].ToString();
                                        try
                                        {
                                            // Turns a stored culture name into its display name.
                                            // If the name is not a valid culture, the empty catch
                                            // keeps the raw stored text.
                                            CultureInfo mt_CultureInfo = new CultureInfo((string)UnwrapValue(str));
                                            str = (string)GetCultureDisplayName(mt_CultureInfo);
                                        }
                                        catch
                                        {
                                        }
                                        // BuildSessionInfoHtml reads this 18-entry array by
                                        // position, so the order must not change. Slot 3 is null,
                                        // slots 4 and 6 are empty, slot 5 is a fixed literal, and
                                        // slots 9, 13 and 16 hold the values prepared above.
                                        string[] strarr = new string[] {
                                            sqliteDataReader1[(string)LookupText(33828)].ToString(),
                                            sqliteDataReader1[(string)LookupText(33836)].ToString(),
                                            sqliteDataReader1[(string)LookupText(48680)].ToString(),
                                            null,
                                            "",
                                            "本地登记",
                                            "",
                                            sqliteDataReader1[(string)LookupText(48698)].ToString(),
                                            sqliteDataReader1[(string)LookupText(48722)].ToString(),
                                            str,
                                            sqliteDataReader1[(string)LookupText(48740)].ToString(),
                                            sqliteDataReader1[(string)LookupText(48760)].ToString(),
                                            sqliteDataReader1[(string)LookupText(48768)].ToString(),
                                            nameid,
                                            sqliteDataReader1[(string)LookupText(48786)].ToString(),
                                            sqliteDataReader1[(string)LookupText(48810)].ToString(),
                                            nameid2,
                                            sqliteDataReader1[(string)LookupText(48828)].ToString() };

                                        string sessionText = "";
                                        // An optional leading section is added only when this
                                        // column has text, and two substrings are removed from the
                                        // value before it is inserted.
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(48850)].ToString()))
                                        {
                                            sessionText = string.Concat(new string[] { sessionText, (string)LookupText(48868), (string)GetSqlQuery01(), (string)LookupText(49150),
                                                sqliteDataReader1[(string)LookupText(48850)].ToString().Replace((string)LookupText(11342), "").Replace((string)LookupText(59730), ""),
                                                (string)LookupText(215572) });
                                        }
                                        // The session block always follows the optional leading
                                        // section.
                                        sessionText = sessionText + BuildSessionInfoHtml(strarr, true, "", "");

                                        // Three kind codes are converted with checked integer
                                        // conversion. Each one adds a labelled section only when
                                        // it is greater than zero, so zero or negative codes leave
                                        // no trace.
                                        int a = ToCheckedInt(sqliteDataReader1[(string)LookupText(49284)]);
                                        int a0 = ToCheckedInt(sqliteDataReader1[(string)LookupText(49304)]);
                                        int a1 = ToCheckedInt(sqliteDataReader1[(string)LookupText(49326)]);
                                        string details = "";
                                        string s1 = sqliteDataReader1[(string)LookupText(49390)].ToString();
                                        // Unlike the optional sections below, this section is
                                        // always added to details first, wrapping the value from
                                        // column 40618.
                                        details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetSqlQuery02(), (string)LookupText(49404),
                                            sqliteDataReader1[(string)LookupText(40618)].ToString(), (string)GetSqlQuery03(), (string)LookupText(215598) });
                                        if (a > 0)
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetKindLabelsTwo(), (string)LookupText(49404), (string)GetChatKindLabel(a), (string)LookupText(215598) });
                                        }
                                        if (a0 > 0)
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetKindLabelsSix(), (string)LookupText(49404), (string)GetStartKindLabel(a0), (string)LookupText(215598) });
                                        }
                                        if (a1 > 0)
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetKindLabelsThree(), (string)LookupText(49404), (string)GetEndKindLabel(a1), (string)LookupText(215598) });
                                        }
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(49492)].ToString()))
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetKindLabelsFour(), (string)LookupText(49404), sqliteDataReader1[(string)LookupText(49492)].ToString(), (string)LookupText(215598) });
                                        }
                                        if (!IsEmptyString(s1))
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetKindLabelsFive(), (string)LookupText(49404), s1, (string)LookupText(215598) });
                                        }
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(49510)].ToString()))
                                        {
                                            // From here on, the last three optional sections use
                                            // different opening and closing pieces. Two of them
                                            // also pass their values through ValidateUserData or
                                            // ConvertToListItem before insertion.
                                            details = string.Concat(new string[] { details, (string)LookupText(49530), (string)GetSqlQuery04(), (string)LookupText(49600), sqliteDataReader1[(string)LookupText(49510)].ToString(), (string)LookupText(215598) });
                                        }
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(49668)].ToString()))
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(49530), (string)GetSqlQuery05(), (string)LookupText(213788), (string)ValidateUserData(sqliteDataReader1[(string)LookupText(49668)].ToString()), (string)LookupText(215626) });
                                        }
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(49860)].ToString()))
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetServerConfigOne(), (string)LookupText(49882), (string)ConvertToListItem(sqliteDataReader1[(string)LookupText(49860)].ToString()), (string)LookupText(215626) });
                                        }
                                        if (!IsEmptyString(sqliteDataReader1[(string)LookupText(50042)].ToString()))
                                        {
                                            details = string.Concat(new string[] { details, (string)LookupText(48868), (string)GetServerConfigTwo(), (string)LookupText(50066), sqliteDataReader1[(string)LookupText(50042)].ToString(), (string)LookupText(215598) });
                                        }
                                        // Details are placed before the session text, so each
                                        // report line reads details first, then the leading
                                        // section, then the session block.
                                        sessionText = string.Concat(details, sessionText);
                                        // A line is written only when the combined text is not
                                        // empty. The timestamp alone never produces a line.
                                        if (!IsEmptyString(sessionText))
                                        {
                                            // The timestamp from the second query's row is
                                            // checked, converted to local time and formatted with
                                            // the looked-up pattern. It then goes into the first
                                            // slot of the template, and the result is appended as
                                            // one text line.
                                            AppendTextLine(builders, FormatString(format, FormatDateTime(ToLocalDateTime(CheckDateTime(sqliteDataReader1[(string)LookupText(33852)])), LookupText(7540)), sessionText));
                                        }
                                    }
                                }
                            }
                        }
                        // Commits after every gathered row has been processed. Both queries only
                        // read data, so committing here mainly closes the transaction cleanly.
                        sqliteTransaction1.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and the partial report is returned. The
                // uncommitted transaction is rolled back when it is disposed.
                LogDebug(ex.ToString());
                return builders.ToString();
            }
            finally
            {
                // Runs on success, on failure and on the early return, so the history lock is
                // never left held.
                ReleaseHistoryLock();
            }

            // Normal path: returns every line appended across all gathered rows, or an empty
            // string when no row produced text.
            return builders.ToString();
        }
    }
}
