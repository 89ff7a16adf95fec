/*
 * Imports a space-separated text export into the local SQLite MaliciousVisitors table, and starts
 * an asynchronous load for the form. SaveDatesToLocalDB is static and reads its data from a
 * stream. It holds the modMain DB lock, clears the table, then upserts each line inside one
 * transaction. Lines in the first section are keyed by Source, and lines after the first
 * "Updated:" marker are keyed by IP Address. LoadMaliciousVisitors sets the columns of HClSMpVIBWI
 * from qhwScy7GXyX, disables controls, and passes a query built from the current filter to
 * NCYSccpugSs.RunWorkerAsync.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// Returns "success" once the transaction has committed and the connection is disposed.
        /// Returns null when no local database path is available or when an exception escapes the
        /// inner blocks; such failures are only written to Debug output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SaveDatesToLocalDB(Stream ms)
        {
            // GetLocalDBPath is called with true. A null result ends the method before the DB lock
            // is taken, so the finally that calls ExitDBLock is never entered for it.
            string path = modMain.GetLocalDBPath(true);
            if (path == null)
            {
                return null;
            }
            try
            {
                try
                {
                    // The lock is entered inside the try whose finally calls ExitDBLock, so it is
                    // released on the success return and after a caught exception alike.
                    modMain.EnterDBLock();
                    SQLiteConnection cnn = new SQLiteConnection(modMain.GetConnectionString(path));
                    try
                    {
                        cnn.Open();
                        // num is the running ID counter, and each inserted row takes num + 1.
                        long num = 0;
                        SQLiteCommand SQLiteCommand = new SQLiteCommand(cnn);
                        try
                        {
                            // Every existing row is removed before the import begins, and this
                            // delete runs before the transaction is opened.
                            SQLiteCommand.CommandText = "Delete From MaliciousVisitors";
                            SQLiteCommand.ExecuteNonQuery();
                        }
                        finally
                        {
                            // Each command is disposed in a finally before the next one is
                            // created, so a failing statement still releases it.
                            SQLiteCommand?.Dispose();
                        }
                        SQLiteCommand = new SQLiteCommand(cnn);
                        try
                        {
                            // The row count read after the delete seeds num, so new IDs continue
                            // from that count.
                            SQLiteCommand.CommandText = "Select count(*) From MaliciousVisitors";
                            num = Conversions.ToLong(SQLiteCommand.ExecuteScalar());
                        }
                        finally
                        {
                            SQLiteCommand?.Dispose();
                        }
                        // All inserts and updates share this transaction. Disposing it without
                        // reaching Commit, as when an exception leaves the reader loop, rolls
                        // those changes back.
                        SQLiteTransaction SQLiteTransaction = cnn.BeginTransaction();
                        try
                        {
                            SQLiteCommand SQLiteCommand2 = new SQLiteCommand(cnn);
                            try
                            {
                                // The nine parameters are created once and reused for every line.
                                // Each statement text below refers to them by name, and a value
                                // set for one line persists until it is overwritten.
                                SQLiteParameter SQLiteParameter = new SQLiteParameter("@ID", DbType.Int64);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter);
                                SQLiteParameter SQLiteParameter2 = new SQLiteParameter("@IP Address", DbType.String);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter2);
                                SQLiteParameter SQLiteParameter3 = new SQLiteParameter("@Source", DbType.String);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter3);
                                SQLiteParameter SQLiteParameter4 = new SQLiteParameter("@Hostname", DbType.String);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter4);
                                SQLiteParameter SQLiteParameter5 = new SQLiteParameter("@Country", DbType.String);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter5);
                                SQLiteParameter SQLiteParameter6 = new SQLiteParameter("@Service", DbType.Int64);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter6);
                                SQLiteParameter SQLiteParameter7 = new SQLiteParameter("@Occurrences", DbType.DateTime);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter7);
                                SQLiteParameter SQLiteParameter8 = new SQLiteParameter("@Account Prefixes", DbType.String);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter8);
                                SQLiteParameter SQLiteParameter9 = new SQLiteParameter("@Module", DbType.Int64);
                                SQLiteCommand2.Parameters.Add(SQLiteParameter9);
                                // Each parsed line replaces this text with a count query and then
                                // an update or insert, so it is never executed as set here.
                                SQLiteCommand2.CommandText = "Insert Into MaliciousVisitors ([ID], [IP Address], [Source], [Hostname], [Country], [Service], [Occurrences], [Account Prefixes], [Module]) Values (@ID, @IP Address, @Source, @Hostname, @Country, @Service, @Occurrences, @Account Prefixes, @Module)";
                                // Encoding.Default decodes the stream with the system default code
                                // page. Disposing the reader at the end also disposes ms.
                                StreamReader streamReader = new StreamReader(ms, Encoding.Default);
                                try
                                {
                                    string s = null;
                                    char separator = ' ';
                                    // num2 counts the "Updated:" marker lines seen so far. A value
                                    // of 0 selects the Source-keyed section and 1 selects the
                                    // IP-keyed section. Lines after a second marker match neither
                                    // branch and are ignored.
                                    int num2 = 0;
                                    while ((s = streamReader.ReadLine()) != null)
                                    {
                                        // Marker lines only advance the section and are never
                                        // stored.
                                        if (s.StartsWith("Updated:"))
                                        {
                                            num2++;
                                            continue;
                                        }

                                        if (num2 == 0)
                                        {
                                            // Fields are split on single spaces, so consecutive
                                            // spaces produce empty fields and shift the positions
                                            // of the fields after them.
                                            string[] array = s.Split(new char[1] { separator });
                                            // Lines with fewer than six fields are skipped without
                                            // any message.
                                            if (array.Length < 6)
                                            {
                                                continue;
                                            }

                                            try
                                            {
                                                // The existing row is looked up by Source. Exactly
                                                // one match leads to an update of that row; zero or
                                                // several matches lead to a new row being inserted.
                                                SQLiteCommand2.CommandText = "Select count(*) From MaliciousVisitors Where [Source] = @Source";
                                                SQLiteParameter3.Value = RuntimeHelpers.GetObjectValue(array[0]);
                                                int count = Conversions.ToInteger(SQLiteCommand2.ExecuteScalar());
                                                if (count == 1)
                                                {
                                                    SQLiteCommand2.CommandText = "Update MaliciousVisitors Set [IP Address] = @IP Address, [Hostname] = @Hostname, [Country] = @Country, [Service] = @Service, [Occurrences] = @Occurrences, [Account Prefixes] = @Account Prefixes, [Module] = @Module Where [Source] = @Source";
                                                }
                                                else
                                                {
                                                    SQLiteCommand2.CommandText = "Insert Into MaliciousVisitors ([ID], [IP Address], [Source], [Hostname], [Country], [Service], [Occurrences], [Account Prefixes], [Module]) Values (@ID, @IP Address, @Source, @Hostname, @Country, @Service, @Occurrences, @Account Prefixes, @Module)";
                                                    // For example, with num at 3, the insert gets ID 4
                                                    // and leaves num at 4 for the next new row.
                                                    num++;
                                                    SQLiteParameter.Value = num;
                                                }
                                                // In this section the IP Address column is written
                                                // as null and Source takes the first field.
                                                SQLiteParameter2.Value = null;
                                                SQLiteParameter3.Value = RuntimeHelpers.GetObjectValue(array[0]);
                                                SQLiteParameter4.Value = RuntimeHelpers.GetObjectValue(array[1]);
                                                SQLiteParameter5.Value = RuntimeHelpers.GetObjectValue(array[2]);
                                                SQLiteParameter6.Value = RuntimeHelpers.GetObjectValue(array[3]);
                                                // The fifth field is parsed as a long and used as
                                                // the tick count of the DateTime stored in
                                                // Occurrences.
                                                SQLiteParameter7.Value = new DateTime(Conversions.ToLong(array[4]));
                                                SQLiteParameter8.Value = RuntimeHelpers.GetObjectValue(array[5]);
                                                SQLiteParameter9.Value = RuntimeHelpers.GetObjectValue(array[6]);
                                                SQLiteCommand2.ExecuteNonQuery();
                                                continue;
                                            }

                                            catch (Exception ex)
                                            {
                                                // A failure on one line is shown in a message box
                                                // and the loop moves on. The remaining lines are
                                                // still imported and then committed.
                                                MessageBox.Show(ex.ToString());
                                                continue;
                                            }
                                        }

                                        if (num2 == 1)
                                        {
                                            string[] array = s.Split(new char[1] { separator });
                                            if (array.Length < 6)
                                            {
                                                continue;
                                            }

                                            try
                                            {
                                                // Same upsert as the first section, but keyed by IP
                                                // Address, with Source written as null.
                                                SQLiteCommand2.CommandText = "Select count(*) From MaliciousVisitors Where [IP Address] = @IP Address";
                                                SQLiteParameter2.Value = RuntimeHelpers.GetObjectValue(array[0]);
                                                int count = Conversions.ToInteger(SQLiteCommand2.ExecuteScalar());
                                                if (count == 1)
                                                {
                                                    SQLiteCommand2.CommandText = "Update MaliciousVisitors Set [Source] = @Source, [Hostname] = @Hostname, [Country] = @Country, [Service] = @Service, [Occurrences] = @Occurrences, [Account Prefixes] = @Account Prefixes, [Module] = @Module Where [IP Address] = @IP Address";
                                                }
                                                else
                                                {
                                                    SQLiteCommand2.CommandText = "Insert Into MaliciousVisitors ([ID], [IP Address], [Source], [Hostname], [Country], [Service], [Occurrences], [Account Prefixes], [Module]) Values (@ID, @IP Address, @Source, @Hostname, @Country, @Service, @Occurrences, @Account Prefixes, @Module)";
                                                    num++;
                                                    SQLiteParameter.Value = num;
                                                }
                                                SQLiteParameter2.Value = RuntimeHelpers.GetObjectValue(array[0]);
                                                SQLiteParameter3.Value = null;
                                                SQLiteParameter4.Value = RuntimeHelpers.GetObjectValue(array[1]);
                                                SQLiteParameter5.Value = RuntimeHelpers.GetObjectValue(array[2]);
                                                SQLiteParameter6.Value = RuntimeHelpers.GetObjectValue(array[3]);
                                                SQLiteParameter7.Value = new DateTime(Conversions.ToLong(array[4]));
                                                SQLiteParameter8.Value = RuntimeHelpers.GetObjectValue(array[5]);
                                                SQLiteParameter9.Value = RuntimeHelpers.GetObjectValue(array[6]);
                                                SQLiteCommand2.ExecuteNonQuery();
                                                continue;
                                            }

                                            catch (Exception ex2)
                                            {
                                                MessageBox.Show(ex2.ToString());
                                                continue;
                                            }
                                        }
                                    }
                                }

                                finally
                                {
                                    streamReader?.Dispose();
                                }
                            }

                            finally
                            {
                                SQLiteCommand2?.Dispose();
                            }

                            // Commit is reached only after the reader loop has ended and the
                            // command has been disposed.
                            SQLiteTransaction.Commit();
                        }

                        finally
                        {
                            SQLiteTransaction?.Dispose();
                        }
                    }

                    finally
                    {
                        cnn?.Dispose();
                    }

                    // Returned from inside the try, so the outer finally still releases the DB
                    // lock.
                    return "success";
                }

                catch (Exception ex3)
                {
                    // Any exception from opening, the delete, the count or the commit ends up
                    // here, and the method then returns null.
                    Debug.WriteLine("SaveDatesToLocalDB" + ex3.ToString());
                }
            }

            finally
            {
                modMain.ExitDBLock();
            }

            return null;
        }

        /// <summary>
        /// Prepares the form for a load and starts it asynchronously. The SQL text comes from
        /// zSCSMVdTdjH and is run on NCYSccpugSs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadMaliciousVisitors()
        {
            // Column visibility is set before the busy check, so it changes even when no new load
            // starts. Index 0 shows column 2 and hides column 1; any other index does the
            // opposite.
            if (qhwScy7GXyX.SelectedIndex != 0)
            {
                HClSMpVIBWI.Columns[1].Visible = true;
                HClSMpVIBWI.Columns[2].Visible = false;
            }
            else
            {
                HClSMpVIBWI.Columns[1].Visible = false;
                HClSMpVIBWI.Columns[2].Visible = true;
            }

            // Only one load runs at a time. A call made while NCYSccpugSs is busy returns after
            // the column change and leaves the controls as they are.
            if (NCYSccpugSs.IsBusy)
            {
                return;
            }

            string filter = "";
            // A null or empty Filter from caqSc84gO59 leaves filter as the empty string, which is
            // still passed to zSCSMVdTdjH.
            if (!string.IsNullOrEmpty(caqSc84gO59.Filter))
            {
                filter = filter + "" + caqSc84gO59.Filter;
            }

            // These eight controls are disabled before the worker is started.
            TZ5ScJSyFN1.Enabled = false;
            fXsScXpyX2l.Enabled = false;
            Hf6Sced9vd9.Enabled = false;
            CgsScmYuMCq.Enabled = false;
            edWSckLrFJq.Enabled = false;
            bxJSc0S6lcW.Enabled = false;
            a4uSMzfIH1v.Enabled = false;
            mP5ScYbn5ul.Enabled = false;

            // MSfSMvqm8Mb is reset to 0 and made visible before the worker starts, and gvPScgleAUx
            // is enabled alongside it.
            MSfSMvqm8Mb.Value = 0;
            MSfSMvqm8Mb.Visible = true;
            gvPScgleAUx.Enabled = true;
            UpFSMfy6wVY.Text = modMain.GetLoadingText();

            // dl5ScuVCVHU is cleared at the start of each load, and the wait cursor is shown.
            dl5ScuVCVHU = "";
            this.UseWaitCursor = true;

            string query = zSCSMVdTdjH(filter);
            // The built query string is passed as the worker's argument.
            NCYSccpugSs.RunWorkerAsync(query);
        }
    }
}
