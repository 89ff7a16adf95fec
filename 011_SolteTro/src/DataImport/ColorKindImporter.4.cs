/*
 * Imports a space-separated text stream into a SQLite database inside one transaction, holding a
 * lock for the whole run. Four parameterized commands are built once and reused. Each line of
 * input is UTF-8 decoded, split on spaces and sent by its first field to one of those commands,
 * with its fields URL-decoded. The caller's two dates are bound to the date-range and record rows.
 * On success the transaction is committed and one resource string is returned; on an exception the
 * error is logged, nothing is committed and a different resource string is returned.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so the JIT never folds it into its
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ImportColorKinds(object stream, DateTime firstDate, DateTime secondDate)
        {
            // The result, cast to string, is used as the database path; a null path ends the
            // import right away with null, before the lock is taken or any connection is opened.
            string databasePath = (string)BoxBool(true);
            if (databasePath == null)
            {
                return null;
            }

            // The outer try exists only for its finally, so the lock is released on every path
            // past the null check, including when the inner catch handles an exception.
            try
            {
                try
                {
                    // The lock is taken inside the inner try, so a failure here is logged by the
                    // catch below and the finally still calls the matching exit.
                    LockHistoryEnter();
                    using (SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath)))
                    {
                        OpenConnection(connection);
                        // Every write from all four branches goes through this single transaction,
                        // so the stream is applied all at once or, if anything throws before the
                        // commit, not at all.
                        using (SQLiteTransaction transaction = (SQLiteTransaction)BeginSqliteTransaction(connection))
                        {
                            using (SQLiteCommand dateRangeCommand = new SQLiteCommand(connection))
                            {
                                // Parameter names and SQL texts are looked up by number. The same
                                // name ids serve several commands, such as 431860 for both key
                                // parameters, which works because each command owns its own
                                // parameter collection.
                                SQLiteParameter keyParam = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                                SQLiteParameter startParam = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
                                SQLiteParameter endParam = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
                                AddParameter(GetParameters(dateRangeCommand), keyParam);
                                AddParameter(GetParameters(dateRangeCommand), startParam);
                                AddParameter(GetParameters(dateRangeCommand), endParam);
                                // Each command gets its parameters and SQL once, before any input
                                // is read; per line only the values change and the command is
                                // executed again.
                                SetCommandText(dateRangeCommand, GetResourceString(989688));

                                // This command takes a name plus two optional texts, and its last
                                // two values can be replaced by empty strings.
                                using (SQLiteCommand textCommand = new SQLiteCommand(connection))
                                {
                                    SQLiteParameter nameParam = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
                                    SQLiteParameter valueParam = new SQLiteParameter((string)GetResourceString(254170), DbType.String);
                                    SQLiteParameter extraParam = new SQLiteParameter((string)GetResourceString(989880), DbType.String);
                                    AddParameter(GetParameters(textCommand), nameParam);
                                    AddParameter(GetParameters(textCommand), valueParam);
                                    AddParameter(GetParameters(textCommand), extraParam);
                                    SetCommandText(textCommand, GetResourceString(989896));

                                    // This command takes a name, an integer number and a color,
                                    // and its color can be filled in from the shared color tables.
                                    using (SQLiteCommand kindCommand = new SQLiteCommand(connection))
                                    {
                                        SQLiteParameter kindNameParam = new SQLiteParameter((string)GetResourceString(43358), DbType.String);
                                        SQLiteParameter kindNumberParam = new SQLiteParameter((string)GetResourceString(979208), DbType.Int32);
                                        SQLiteParameter kindColorParam = new SQLiteParameter((string)GetResourceString(979226), DbType.String);
                                        AddParameter(GetParameters(kindCommand), kindNameParam);
                                        AddParameter(GetParameters(kindCommand), kindNumberParam);
                                        AddParameter(GetParameters(kindCommand), kindColorParam);
                                        SetCommandText(kindCommand, GetResourceString(990066));

                                        // This command takes a key, a number and a text, plus the
                                        // same two caller dates as the date-range command.
                                        using (SQLiteCommand recordCommand = new SQLiteCommand(connection))
                                        {
                                            SQLiteParameter recordKeyParam = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                                            SQLiteParameter recordNumberParam = new SQLiteParameter((string)GetResourceString(432432), DbType.Int32);
                                            SQLiteParameter recordTextParam = new SQLiteParameter((string)GetResourceString(432448), DbType.String);
                                            SQLiteParameter recordStartParam = new SQLiteParameter((string)GetResourceString(989668), DbType.DateTime);
                                            SQLiteParameter recordEndParam = new SQLiteParameter((string)GetResourceString(989678), DbType.DateTime);
                                            AddParameter(GetParameters(recordCommand), recordKeyParam);
                                            AddParameter(GetParameters(recordCommand), recordNumberParam);
                                            AddParameter(GetParameters(recordCommand), recordTextParam);
                                            AddParameter(GetParameters(recordCommand), recordStartParam);
                                            AddParameter(GetParameters(recordCommand), recordEndParam);
                                            SetCommandText(recordCommand, GetResourceString(990252));

                                            // The stream is decoded as UTF-8 whatever its byte
                                            // order mark says, and disposing the reader at the end
                                            // of this block also closes the stream it was given.
                                            using (StreamReader reader = new StreamReader((Stream)stream, (Encoding)GetUtf8Encoding()))
                                            {
                                                // Fields are split on single spaces, so any space
                                                // inside a value must arrive URL-encoded, and
                                                // UrlDecodeText turns it back into a space.
                                                char separator = ' ';
                                                string line;
                                                while ((line = (string)ReadLineFromReader(reader)) != null)
                                                {
                                                    // Field 0 picks the row type. Values start at field
                                                    // 2, and no branch reads field 1.
                                                    string[] fields = (string[])SplitByChars(line, new char[] { separator });

                                                    // The prefixes are tested in this order and the
                                                    // first match wins. A line matching none of the four
                                                    // prefixes is skipped without error.
                                                    if (StartsWithText(fields[0], GetResourceString(990492)))
                                                    {
                                                        // Only the key comes from the line; the date range
                                                        // is the same caller-supplied pair for every row of
                                                        // this type.
                                                        SetParameterValue(keyParam, UrlDecodeText(fields[2]));
                                                        SetParameterValue(startParam, firstDate);
                                                        SetParameterValue(endParam, secondDate);
                                                        ExecuteNonQuery2(dateRangeCommand);
                                                    }
                                                    else if (StartsWithText(fields[0], GetResourceString(990504)))
                                                    {
                                                        // The name and both texts are URL-decoded before
                                                        // they are bound.
                                                        SetParameterValue(nameParam, UrlDecodeText(fields[2]));
                                                        SetParameterValue(valueParam, UrlDecodeText(fields[3]));
                                                        // A decoded value equal to a fixed marker text is
                                                        // stored as an empty string instead; field 4 is
                                                        // checked the same way against its own marker.
                                                        if (IsEqualText(CheckString(GetDbParameterValue(valueParam)), GetResourceString(144828)))
                                                        {
                                                            SetParameterValue(valueParam, string.Empty);
                                                        }
                                                        SetParameterValue(extraParam, UrlDecodeText(fields[4]));
                                                        if (IsEqualText(CheckString(GetDbParameterValue(extraParam)), GetResourceString(990520)))
                                                        {
                                                            SetParameterValue(extraParam, string.Empty);
                                                        }
                                                        // Executed once per matching line, with all three
                                                        // values already overwritten for this line.
                                                        ExecuteNonQuery2(textCommand);
                                                    }
                                                    else if (StartsWithText(fields[0], GetResourceString(990530)))
                                                    {
                                                        SetParameterValue(kindNameParam, UrlDecodeText(fields[2]));
                                                        // The number is decoded first and then converted to
                                                        // an integer.
                                                        SetParameterValue(kindNumberParam, ToCheckedInt(UrlDecodeText(fields[3])));
                                                        SetParameterValue(kindColorParam, UrlDecodeText(fields[4]));

                                                        // The number is adjusted only when a number is
                                                        // present and the color field is empty. A row that
                                                        // already has a color is stored exactly as read.
                                                        if (!IsEmptyString(CheckString(GetDbParameterValue(kindNumberParam)))
                                                            && IsEmptyString(CheckString(GetDbParameterValue(kindColorParam))))
                                                        {
                                                            // The number is read back from the parameter and
                                                            // converted again, so the checks compare integers. A
                                                            // negative number matches neither case and is kept.
                                                            if (ToCheckedInt(GetDbParameterValue(kindNumberParam)) == 0)
                                                            {
                                                                // Zero is stored as -1. For example, a line with
                                                                // number 0 and an empty color is inserted with
                                                                // number -1 and an empty color.
                                                                SetParameterValue(kindNumberParam, -1);
                                                            }
                                                            else if (ToCheckedInt(GetDbParameterValue(kindNumberParam)) > 0)
                                                            {
                                                                // colorkinds0 and colorkinds1 are used as parallel
                                                                // tables, where a number's position in the first
                                                                // selects the color in the second.
                                                                SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
                                                                if (publicData.colorkinds0 != null && publicData.colorkinds0.Length > 0)
                                                                {
                                                                    // The lookup compares the number's text form with
                                                                    // the entries. For example, number 3 with
                                                                    // colorkinds0 = {"1","3"} gives index 1, and the
                                                                    // color is then taken from colorkinds1[1].
                                                                    int index = Array.IndexOf<string>(publicData.colorkinds0, (string)CheckString(GetDbParameterValue(kindNumberParam)));
                                                                    if (index > -1 && publicData.colorkinds1 != null && publicData.colorkinds1.Length > 0)
                                                                    {
                                                                        string color = publicData.colorkinds1[index];
                                                                        if (!IsEmptyString(color))
                                                                        {
                                                                            // Only a non-empty table color replaces the empty
                                                                            // one, and it is URL-decoded just like a value read
                                                                            // from the stream.
                                                                            SetParameterValue(kindColorParam, UrlDecodeText(color));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Runs for every kind line, whether or not the
                                                        // number or color was changed above.
                                                        ExecuteNonQuery2(kindCommand);
                                                    }
                                                    else if (StartsWithText(fields[0], GetResourceString(990548)))
                                                    {
                                                        // Key, number and text come from fields 2 to 4, and
                                                        // the number is converted to an integer as in the
                                                        // kind branch.
                                                        SetParameterValue(recordKeyParam, UrlDecodeText(fields[2]));
                                                        SetParameterValue(recordNumberParam, ToCheckedInt(UrlDecodeText(fields[3])));
                                                        SetParameterValue(recordTextParam, UrlDecodeText(fields[4]));
                                                        // The same two caller dates are bound to each record
                                                        // row, as in the date-range branch.
                                                        SetParameterValue(recordStartParam, firstDate);
                                                        SetParameterValue(recordEndParam, secondDate);
                                                        ExecuteNonQuery2(recordCommand);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The commit runs only after the whole stream has been read. An
                            // exception before this point leaves the transaction uncommitted, and
                            // disposing it rolls its writes back.
                            CommitTransaction(transaction);
                        }
                    }
                    // The success string is returned from inside the try, so the finally still
                    // releases the lock before the caller gets it.
                    return (string)GetResourceString(9148);
                }
                catch (Exception ex)
                {
                    // Any failure is logged with the full exception text and then handled, so the
                    // caller gets the failure string below instead of an exception.
                    LogDebug(ConcatTwo(GetResourceString(990564), ex.ToString()));
                }
            }
            finally
            {
                // This releases the lock taken at the start of the inner try, on success and on
                // failure alike.
                LockHistoryExit();
            }
            // This string is reached only after the catch has handled an exception.
            return (string)GetResourceString(14732);
        }
    }
}
