/*
 * Fills a typed contacts dataset from the SQLite database and starts reloads of the contact list
 * on the worker kFdEw9mbWmP. The three instance methods parse two integers from the Text of
 * slxEOryKw02 and tyVEO3jjjEg, reset and show tk2EOLMZKjP, disable two controls, set the wait
 * cursor, and hand the fields cGGEluMB22U and boNEl1JjB56 plus the countAll flag to the worker.
 * Two of them rebuild those two fields from the current filter first. LoadDS runs a paged query,
 * fills two further tables and can compute page totals, while ExportExcelDS runs one query with no
 * paging. Both loaders hold DBConnLock for the whole read.
 */
using System;
using System.Windows.Forms;
using SolteTro.LR.Com;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using SolteTro.LR.Pro;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : Form
    {
        #region Progress
        /// <summary>
        /// Starts a reload that reuses cGGEluMB22U and boNEl1JjB56 exactly as the last filtered
        /// call left them, so the current filter text is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshContacts(bool countAll)
        {
            // Returns at once while a run is in progress, so repeated calls do not start a second
            // run on the same worker.
            if (kFdEw9mbWmP.IsBusy)
                return;

            // Non-numeric text makes Convert.ToInt32 throw FormatException, and that happens
            // before any control or field is changed.
            aU2ElVxC6qe = Convert.ToInt32(slxEOryKw02.Text);
            holElQgaaui = Convert.ToInt32(tyVEO3jjjEg.Text);
            Q8AEwMsyadh.Visible = false;
            this.tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            BSPEOFmxT2O.Text = LiveInternational.Msg_Waiting;
            this.p8dEOsXku2e.Enabled = this.aUxEOO7mlLi.Enabled = false;
            // The same marker string is set in all three starters before the worker is started.
            ffhElnNCP4v = "!PROGRESS_REFERESH!DONOT_PERFORM_CURRENT_SENT_OR_RECEIVED_COUNT!";
            this.UseWaitCursor = true;
            // The worker gets a three-element object array in this fixed order, so the code that
            // unpacks the argument must read it by these positions.
            kFdEw9mbWmP.RunWorkerAsync(new object[] { cGGEluMB22U, boNEl1JjB56, countAll });
        }
        /// <summary>
        /// Rebuilds the query fields from the current filter and then starts the worker, so a
        /// changed filter takes effect on this run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadContactsWithFilter(bool countAll)
        {
            if (kFdEw9mbWmP.IsBusy)
                return;

            aU2ElVxC6qe = Convert.ToInt32(slxEOryKw02.Text);
            holElQgaaui = Convert.ToInt32(tyVEO3jjjEg.Text);
            string filter = "";
            // When KwTEw7REdTG.Filter is null or empty, nothing is prepended and s63EOIciUG8
            // receives filter unchanged.
            if (!string.IsNullOrEmpty(KwTEw7REdTG.Filter))
                filter = filter + "FILTER_PREFIX" + KwTEw7REdTG.Filter;
            Q8AEwMsyadh.Visible = false;
            this.tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            BSPEOFmxT2O.Text = LiveInternational.Msg_Waiting;
            this.p8dEOsXku2e.Enabled = this.aUxEOO7mlLi.Enabled = false;
            ffhElnNCP4v = "!PROGRESS_REFERESH!DONOT_PERFORM_CURRENT_SENT_OR_RECEIVED_COUNT!";
            this.UseWaitCursor = true;
            // Both fields are rebuilt before RunWorkerAsync, because the worker receives whatever
            // values they hold at that moment.
            cGGEluMB22U = tUOEOtQUhdj();
            boNEl1JjB56 = s63EOIciUG8(filter);
            kFdEw9mbWmP.RunWorkerAsync(new object[] { cGGEluMB22U, boNEl1JjB56, countAll });
        }
        /// <summary>
        /// Runs the same steps in the same order as ReloadContactsWithFilter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchContactsWithFilter(bool countAll)
        {
            if (kFdEw9mbWmP.IsBusy)
                return;

            aU2ElVxC6qe = Convert.ToInt32(slxEOryKw02.Text);
            holElQgaaui = Convert.ToInt32(tyVEO3jjjEg.Text);
            string filter = "";
            if (!string.IsNullOrEmpty(KwTEw7REdTG.Filter))
                filter = filter + "FILTER_PREFIX" + KwTEw7REdTG.Filter;
            Q8AEwMsyadh.Visible = false;
            this.tk2EOLMZKjP.Value = 0;
            tk2EOLMZKjP.Visible = true;
            B5AEw65QhC7.Enabled = true;
            BSPEOFmxT2O.Text = LiveInternational.Msg_Waiting;
            this.p8dEOsXku2e.Enabled = this.aUxEOO7mlLi.Enabled = false;
            ffhElnNCP4v = "!PROGRESS_REFERESH!DONOT_PERFORM_CURRENT_SENT_OR_RECEIVED_COUNT!";
            this.UseWaitCursor = true;
            cGGEluMB22U = tUOEOtQUhdj();
            boNEl1JjB56 = s63EOIciUG8(filter);
            kFdEw9mbWmP.RunWorkerAsync(new object[] { cGGEluMB22U, boNEl1JjB56, countAll });
        }
        #endregion Progress

        #region DataSet Fill
        /// <summary>
        /// Reads one page from sqlcmdtext2 into MyContacts and fills MyContactsGroups and
        /// MyContactsOthers in full. Unless CountAll is set, it also runs sqlcmdtext1 as a scalar
        /// count and writes count and pagecount through the ref parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.MyContactsDS LoadDS(string sqlcmdtext1, string sqlcmdtext2, bool CountAll, int page, int perpagecount, ref int pagecount, ref int count)
        {
            SolteTro.LR.DS.MyContactsDS ds = new SolteTro.LR.DS.MyContactsDS();
            string strDBFolderName = (string)SolteTro.LR.Login.GetDBFolderName(true);
            try
            {
                try
                {
                    // The lock is taken before the connection opens and is held until the finally
                    // block, which serializes database access with other holders of DBConnLock.
                    DBConnLock.Enter();
                    using (SQLiteConnection cdb = new SQLiteConnection((string)SolteTro.LR.Login.GetDBFullNameXLinkStr(strDBFolderName)))
                    {
                        cdb.Open();
                        using (SQLiteTransaction trans = cdb.BeginTransaction())
                        {
                            // page is 1-based. For example, page 3 with perpagecount 20 appends
                            // "LIMIT 20 OFFSET 40", and page 1 gives OFFSET 0.
                            string sqlcmdtextLimit = sqlcmdtext2 + " LIMIT " + perpagecount + " OFFSET " + ((page - 1) * perpagecount);

                            using (SQLiteCommand cmd = new SQLiteCommand(cdb))
                            {
                                cmd.CommandText = sqlcmdtextLimit;
                                using (SQLiteDataReader r = cmd.ExecuteReader())
                                {
                                    while (r.Read())
                                    {
                                        DataRow row = ds.MyContacts.NewRow();
                                        // Copies by column position, so the query must return its
                                        // columns in the typed table's order and at least as many
                                        // columns as the table has. Otherwise GetValue throws and
                                        // the catch below ends the load.
                                        for (int i = 0; i < ds.MyContacts.Columns.Count; i++)
                                        {
                                            row[i] = r.GetValue(i);
                                        }
                                        ds.MyContacts.Rows.Add(row);
                                    }
                                }

                                // ContactType = 3 and ContactType <> 3 split the view between the
                                // two tables. These two queries ignore the filter and the paging.
                                cmd.CommandText = "SELECT * FROM my_contacts_view_s1_full WHERE ContactType = 3 ORDER BY ContactName ASC";
                                using (SQLiteDataReader r = cmd.ExecuteReader())
                                {
                                    while (r.Read())
                                    {
                                        DataRow row = ds.MyContactsGroups.NewRow();
                                        for (int i = 0; i < ds.MyContactsGroups.Columns.Count; i++)
                                        {
                                            row[i] = r.GetValue(i);
                                        }
                                        ds.MyContactsGroups.Rows.Add(row);
                                    }
                                }

                                cmd.CommandText = "SELECT * FROM my_contacts_view_s1_full WHERE ContactType <> 3 ORDER BY ContactName ASC";
                                using (SQLiteDataReader r = cmd.ExecuteReader())
                                {
                                    while (r.Read())
                                    {
                                        DataRow row = ds.MyContactsOthers.NewRow();
                                        for (int i = 0; i < ds.MyContactsOthers.Columns.Count; i++)
                                        {
                                            row[i] = r.GetValue(i);
                                        }
                                        ds.MyContactsOthers.Rows.Add(row);
                                    }
                                }
                                // When CountAll is true, count and pagecount keep the values the
                                // caller passed in.
                                if (!CountAll)
                                {
                                    cmd.CommandText = sqlcmdtext1;
                                    count = Convert.ToInt32(cmd.ExecuteScalar());
                                    int temp;
                                    // Pagecount is rounded up. For example, count 45 with
                                    // perpagecount 20 gives quotient 2 and remainder 5, so
                                    // pagecount becomes 3. A perpagecount of 0 throws
                                    // DivideByZeroException here, which the catch handles.
                                    pagecount = Math.DivRem(count, perpagecount, out temp);
                                    if (temp != 0)
                                        pagecount = pagecount + 1;
                                }
                            }
                            // On any exception before this point, the using block disposes the
                            // transaction without a commit.
                            trans.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown in a message box rather than rethrown, so the caller
                    // receives the dataset with whatever rows were added before the failure.
                    MessageBox.Show(string.Concat("LOADING MyContacts DataSet", ex.ToString()));
                }
            }
            finally
            {
                // Runs whether the load succeeded or failed, so the lock is released on every path
                // that leaves the try.
                DBConnLock.Exit();
                ((IDisposable)ds).Dispose();
            }
            return ds;
        }
        /// <summary>
        /// Runs sqlcmdtext1 once and copies every returned row into MyContacts, with no
        /// transaction, no paging and no count. It locks and handles errors the same way as LoadDS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.MyContactsDS ExportExcelDS(string sqlcmdtext1)
        {
            SolteTro.LR.DS.MyContactsDS ds = new SolteTro.LR.DS.MyContactsDS();
            string strDBFolderName = (string)SolteTro.LR.Login.GetDBFolderName(true);
            try
            {
                try
                {
                    DBConnLock.Enter();
                    using (SQLiteConnection cdb = new SQLiteConnection((string)SolteTro.LR.Login.GetDBFullNameXLinkStr(strDBFolderName)))
                    {
                        cdb.Open();
                        // The whole result set is read, because nothing is appended to the query
                        // text.
                        string sqlcmdtextLimit = sqlcmdtext1;
                        using (SQLiteCommand cmd = new SQLiteCommand(cdb))
                        {
                            cmd.CommandText = sqlcmdtextLimit;
                            using (SQLiteDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    DataRow row = ds.MyContacts.NewRow();
                                    for (int irow = 0; irow < ds.MyContacts.Columns.Count; irow++)
                                    {
                                        row[irow] = r.GetValue(irow);
                                    }
                                    ds.MyContacts.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Concat("LOADING MyContacts DataSet", ex.ToString()));
                }
            }
            finally
            {
                DBConnLock.Exit();
                ((IDisposable)ds).Dispose();
            }
            return ds;
        }
        #endregion DataSet Fill
    }
}
