/*
 * Starts a report query on a background worker and loads SQLite result rows into a typed dataset.
 * StartQuery picks which of two grid columns to show, locks several controls, resets a progress
 * value and hands the SQL text from BuildQuery to the worker. BuildQuery picks one of two
 * templates by the same checkbox and fills them with the two picker dates. LoadDS runs a SQL text
 * inside a transaction and copies each row into DataTable1 of a new ds_gongji.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartQuery()
        {
            // This checkbox also picks the template in BuildQuery; exactly one of grid columns 1
            // and 2 is visible afterwards.
            if (this.SWvAcsTBTT.Checked)
            {
                this.G26Axl9UXX.Columns[1].Visible = false;
                this.G26Axl9UXX.Columns[2].Visible = true;
            }
            else
            {
                this.G26Axl9UXX.Columns[1].Visible = true;
                this.G26Axl9UXX.Columns[2].Visible = false;
            }
            // If the worker is still running, the call only changes column visibility and starts
            // nothing.
            if (!this.WhdAy5g6pd.IsBusy)
            {
                string text2 = "";
                // An empty or null filter adds nothing; otherwise it goes after the date-bounded
                // template text.
                if (!string.IsNullOrEmpty(this.tCNAeMy4N5.Filter))
                {
                    text2 = text2 + "" + this.tCNAeMy4N5.Filter;
                }
                Button x6YA5iGeZw2 = this.X6YA5iGeZw;
                TabControl v2ZAkVTJbW2 = this.v2ZAkVTJbW;
                Button iUAAjArqxG2 = this.iUAAjArqxG;
                Button qLXATLnWnK2 = this.qLXATLnWnK;
                // The chained assignment sets the same false value on all five controls.
                this.HWWAPamNvx.Enabled = (qLXATLnWnK2.Enabled = (iUAAjArqxG2.Enabled = (v2ZAkVTJbW2.Enabled = (x6YA5iGeZw2.Enabled = false))));
                this.TCQAEECr0j.Value = 0;
                this.TCQAEECr0j.Visible = true;
                this.KrCAXsY7eF.Enabled = true;
                this.vZ8ASwWDaM.Text = 访问量统计.ztlx;
                this.qg2ABqsHki = "";
                this.UseWaitCursor = true;
                // The query text becomes the argument of the worker's run.
                string b = this.BuildQuery(text2);
                this.WhdAy5g6pd.RunWorkerAsync(b);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildQuery(string a)
        {
            string text = "";
            string text2 = "";
            // Both picker dates are the format arguments for whichever template is chosen below.
            string[] array = new string[2]
            {
                this.dateTimePicker2.Value.ToString(""),
                this.dateTimePicker3.Value.ToString("")
            };
            string result;
            // Unchecked uses text2 and checked uses text; the parameter a is appended unchanged in
            // both cases.
            if (!this.SWvAcsTBTT.Checked)
            {
                result = string.Format(text2, array) + a;
            }
            else
            {
                result = string.Format(text, array) + a;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ds_gongji LoadDS(string sqlcmdtext)
        {
            ds_gongji ds_gongji = new ds_gongji();
            string text = LR_ztpd.GetConnectionString(true);
            try
            {
                try
                {
                    LR_ztpd.CheckState();
                    using (SQLiteConnection sQLiteConnection = new SQLiteConnection(LR_QFQ_me.FormatConnectionString(text)))
                    {
                        sQLiteConnection.Open();
                        using (SQLiteTransaction sQLiteTransaction = sQLiteConnection.BeginTransaction())
                        {
                            using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection))
                            {
                                sQLiteCommand.CommandText = sqlcmdtext;
                                using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                                {
                                    while (sQLiteDataReader.Read())
                                    {
                                        DataRow row = ds_gongji.DataTable1.NewRow();
                                        // Values are copied by position, so the query must return
                                        // DataTable1's columns in the same order; extra result
                                        // columns are ignored.
                                        for (int i = 0; i < ds_gongji.DataTable1.Columns.Count; i++)
                                        {
                                            row[i] = sQLiteDataReader[i];
                                        }
                                        ds_gongji.DataTable1.Rows.Add(row);
                                    }
                                }
                            }
                            sQLiteTransaction.Commit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown instead of thrown, so the caller still gets the dataset
                    // with any rows added before the failure.
                    MessageBox.Show("" + ex.ToString());
                }
            }
            finally
            {
                // These calls run whether the query succeeded or failed, and before the dataset is
                // returned.
                LR_QFQ_me.ReleaseState();
                LR_QFQ_me.ReleaseDataSet(ds_gongji);
            }
            return ds_gongji;
        }
    }
}
