/*
 * Builds a plain-text history report for one visitor id from the SQLite store, and tests whether a
 * caller-supplied query yields any rows. Both public methods enter LockHistoryClass's lock flag,
 * run their statements inside one transaction, and exit the flag in a finally block.
 * BuildHistoryReport works in two passes: it first copies two columns per matching record into
 * HistoryDS's VidCid table, then reruns one reused command per copied row and turns each returned
 * record into a line with FormatHistoryLine. Lines for one row form a block wrapped in
 * resource-string text, and the blocks are joined into one report. The remaining members are thin
 * wrappers that cast object arguments to ADO.NET, SQLite and app types; a wrong argument type
 * fails with InvalidCastException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        public static string BuildHistoryReport(object visitorId, DateTime begin, DateTime end)
        {
            int[] counters;
            StringBuilder report;
            string dataFile;
            SolteTro.LR.DS.HistoryDS history;

            // This runs before the try block, so if it throws, the exception reaches the caller
            // and the lock is never entered.
            ApplySetting(GetSettingTarget(), CreateSetting(GetSettingName(GetSettingSource())));
            // Only slot 24 is read below. It decides whether a separator goes before a visitor
            // block and which opening fragment the block gets.
            counters = new int[25];
            report = new StringBuilder();
            // The returned value is a file path. ResolveConnectionString reads that file's text
            // and uses it as the connection string.
            dataFile = (string)ResolveFlag(true);
            history = new SolteTro.LR.DS.HistoryDS();

            try
            {
                // The lock is entered inside the try, so the finally below exits it on every path,
                // including when this call itself throws.
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(dataFile)))
                {
                    OpenConnection(connection);
                    // Both queries share this transaction. If anything throws before the commit at
                    // the end, the transaction is disposed without being committed.
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            string sql = (string)GetResourceString(448210);
                            // Admins, or operators with a nonzero purview for kind k33, get the
                            // unrestricted query. Everyone else has an extra resource fragment
                            // inserted between the base SQL and the common suffix.
                            bool canViewAll = IsAdminUser(GetPublicData()) || GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) != 0L;
                            if (!canViewAll)
                            {
                                sql = (string)ConcatTwo(sql, GetResourceString(31996));
                            }
                            sql = (string)ConcatTwo(sql, GetResourceString(450718));
                            // visitorId is bound as a string parameter rather than spliced into
                            // the SQL text.
                            SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(30870), DbType.String);
                            AddParameter(GetParameters(command), idParameter);
                            SetParameterValue(idParameter, visitorId);
                            SetCommandText(command, sql);
                            SetCommandConnection(command, connection);

                            using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command))
                            {
                                while (ReadNext(reader))
                                {
                                    // Each reader row copies just two columns into a new VidCid
                                    // row. The same resource ids serve as both the reader field
                                    // name and the DataTable column name.
                                    DataRow row = (DataRow)NewDataRow(GetHistoryVidCid(history));
                                    SetRowValue(row, GetResourceString(14698), GetReaderField(reader, GetResourceString(14698)));
                                    SetRowValue(row, GetResourceString(15272), GetReaderField(reader, GetResourceString(15272)));
                                    AddRow(GetRows(GetHistoryVidCid(history)), row);
                                }
                            }
                            // This marks the loaded rows as Unchanged. The second pass only reads
                            // them.
                            AcceptTableChanges(GetHistoryVidCid(history));
                        }

                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // One command and one parameter are built once and reused for every
                            // VidCid row. Only the parameter value changes per iteration.
                            string sql = (string)GetResourceString(35804);
                            SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(32090), DbType.Int32);
                            AddParameter(GetParameters(command), idParameter);
                            SetCommandText(command, sql);
                            SetCommandConnection(command, connection);

                            IEnumerator rows = (IEnumerator)GetCollectionEnumerator(GetRows(GetHistoryVidCid(history)));
                            try
                            {
                                while (MoveEnumeratorNext(rows))
                                {
                                    DataRow row = (DataRow)GetEnumeratorCurrent(rows);
                                    string visitorText = "";
                                    StringBuilder visitorReport = new StringBuilder();
                                    // The first column copied in pass one becomes the key for this
                                    // row's detail query.
                                    SetParameterValue(idParameter, ToText(GetRowValue(row, GetResourceString(14698))));

                                    using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command))
                                    {
                                        // MinValue tells FormatHistoryLine that the first record
                                        // has no predecessor. After that, each call gets the time
                                        // of the record read just before it.
                                        DateTime previousTime = DateTime.MinValue;
                                        while (ReadNext(reader))
                                        {
                                            DateTime currentTime = ToDateTime(GetReaderField(reader, GetResourceString(15272)));
                                            string source = (string)NormalizeText(ToText(GetReaderField(reader, GetResourceString(33176))));
                                            // Only slots 0–3 and 6 are filled here. The source
                                            // text goes into slot 6 and is also passed separately.
                                            string[] fields = new string[7];
                                            fields[0] = (string)ToText(GetReaderField(reader, GetResourceString(21926)));
                                            fields[1] = (string)NormalizeText(ToText(GetReaderField(reader, GetResourceString(34880))));
                                            fields[2] = (string)ToText(GetReaderField(reader, GetResourceString(36010)));
                                            fields[3] = (string)ToText(GetReaderField(reader, GetResourceString(36026)));
                                            fields[6] = source;

                                            string line = (string)FormatHistoryLine(fields, currentTime, previousTime, source);
                                            // An empty formatted line is skipped, but previousTime
                                            // still advances below. The next line is therefore
                                            // compared with this record's time, not with the last
                                            // printed one.
                                            if (!IsEmptyText(line))
                                            {
                                                AppendText(visitorReport, line);
                                            }
                                            previousTime = currentTime;
                                        }

                                        visitorText = visitorReport.ToString();
                                        // A row whose records produced no text adds nothing to the
                                        // report, not even its wrapper strings.
                                        if (!IsEmptyText(visitorText))
                                        {
                                            if (counters[24] > 0)
                                            {
                                                AppendText(report, GetResourceString(36042));
                                            }
                                            int remainder;
                                            // Only the parity of counters[24] matters. For
                                            // example, with 3 the remainder is 1, so the opening
                                            // includes the extra fragment; with 2 the remainder is
                                            // 0 and the fragment is an empty string.
                                            Math.DivRem(counters[24], 2, out remainder);
                                            AppendText(report, ConcatThree(GetResourceString(36140), remainder == 1 ? GetResourceString(36160) : "", GetResourceString(36198)));
                                            AppendText(report, visitorText);
                                            AppendText(report, GetResourceString(36266));
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // This mirrors what foreach does: the enumerator is disposed only
                                // if it implements IDisposable.
                                IDisposable disposable = rows as IDisposable;
                                if (disposable != null)
                                    DisposeObject(disposable);
                            }
                        }
                        // The commit is reached only if both passes finish without an exception.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. No rows are lost from the database, since
                // the transaction is not committed.
                LogError(ex.ToString());
            }
            finally
            {
                ExitHistoryLock();
            }
            // On failure this returns whatever text was appended before the exception, possibly an
            // empty string.
            return report.ToString();
        }

        public static bool HasRecords(object sql)
        {
            string dataFile;
            bool result;

            // An empty query returns false at once, without touching the lock or the database.
            if (IsEmptyText(sql))
            {
                return false;
            }
            dataFile = (string)ResolveFlag(true);

            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(dataFile)))
                {
                    int count = 0;
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SetCommandText(command, sql);
                            // The statement runs exactly as given. ExecuteCount turns its outcome
                            // into an int, and any positive value counts as having records.
                            count = ExecuteCount(command);
                        }
                        CommitTransaction(transaction);
                        // result is set only after a successful commit. The catch sets it to false
                        // otherwise, so it is assigned on every path that reaches the return.
                        result = count > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                // Any failure, including opening the connection or an invalid SQL statement, reads
                // as "no records".
                result = false;
            }
            finally
            {
                ExitHistoryLock();
            }
            return result;
        }

        public HistoryReportBuilder()
        {
        }

        internal static DateTime NormalizeDateTime(DateTime time)
        {
            return SolteTro.CheckData.CN_DateTime(time);
        }

        internal static object ResolveFlag(bool flag)
        {
            return App.Import.DataAccessHelper.LoadConfigFile(flag);
        }

        internal static void EnterHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
        }

        internal static object ResolveConnectionString(object path)
        {
            // The argument is treated as a file path, and the file's full text becomes the
            // connection string.
            return BrowserLaunch.AppHelper.ReadFileText(path);
        }

        internal static void OpenConnection(object connection) => ((DbConnection)connection).Open();

        internal static object GetResourceString(int id)
        {
            return Resources2.StringTable.GetString(id);
        }

        internal static void SetCommandText(object command, object text) => ((DbCommand)command).CommandText = (string)text;

        internal static object ExecuteScalarValue(object command) => ((DbCommand)command).ExecuteScalar();

        internal static void DisposeObject(object value) => ((IDisposable)value).Dispose();

        /// <summary>
        /// Unlike most wrappers here, this cast needs a concrete SQLiteConnection, not any
        /// DbConnection.
        /// </summary>
        internal static object BeginTransactionOn(object connection) => ((SQLiteConnection)connection).BeginTransaction();

        internal static int ToInt(object value)
        {
            return SolteTro.CheckData.Check_Int(value);
        }

        /// <summary>
        /// The argument must be an object[]. Its elements are concatenated in order, and null
        /// elements add nothing.
        /// </summary>
        internal static object ConcatStrings(object parts)
        {
            return string.Concat((object[])parts);
        }

        internal static object GetParameters(object command) => ((SQLiteCommand)command).Parameters;

        /// <summary>
        /// Returns the index at which the parameter was added to the collection.
        /// </summary>
        internal static int AddParameter(object parameters, object parameter) => ((SQLiteParameterCollection)parameters).Add((SQLiteParameter)parameter);

        internal static void SetParameterValue(object parameter, object value) => ((DbParameter)parameter).Value = value;

        internal static object ExecuteReaderOf(object command) => ((SQLiteCommand)command).ExecuteReader();

        internal static object GetChatAllTable(object dataSet) => ((SolteTro.LR.DS.ViewDSSqlite)dataSet).Chat_ALL;

        internal static object NewDataRow(object table) => ((DataTable)table).NewRow();

        internal static object GetColumnName(object reader, int index) => ((DbDataReader)reader).GetName(index);

        /// <summary>
        /// The column is looked up by name. A name missing from the row's table throws instead of
        /// returning null.
        /// </summary>
        internal static object GetRowValue(object row, object column) => ((DataRow)row)[(string)column];

        internal static object GetReaderValue(object reader, int index) => ((DbDataReader)reader)[index];

        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;

        internal static int GetFieldCount(object reader) => ((DbDataReader)reader).FieldCount;

        internal static object GetRows(object table) => ((DataTable)table).Rows;

        internal static void AddRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);

        internal static bool ReadNext(object reader) => ((DbDataReader)reader).Read();

        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

        internal static void CommitTransaction(object transaction) => ((DbTransaction)transaction).Commit();

        internal static void LogError(object message)
        {
            SolteTro.LR.MyDeBug.debug((string)message);
        }

        internal static void ExitHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
        }

        internal static void AcceptDataSetChanges(object dataSet) => ((DataSet)dataSet).AcceptChanges();

        internal static object GetPublicData()
        {
            return SolteTro.LR.PublicData.Instance;
        }

        internal static bool IsAdminUser(object publicData) => ((SolteTro.LR.PublicData)publicData).IsAdmin;

        internal static long GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind)
        {
            // The result is a purview value. BuildHistoryReport treats any nonzero value as
            // permission to skip the per-operator restriction.
            return SolteTro.LR.PublicData.CheckOperatorPurviewForCommon(kind);
        }
    }
}
