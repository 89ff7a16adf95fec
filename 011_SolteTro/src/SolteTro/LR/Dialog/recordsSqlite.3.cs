/*
 * Handlers and helpers for the records dialog: committing history for the selected row, keeping
 * the two date pickers in order, starting a filtered reload and updating UI controls. loadfilters
 * resets the progress bar to zero and sets loadingdata, and while that flag is true
 * dateTimePickerEnd_ValueChanged ignores date changes.
 */
using SolteTro.LR.DS;
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqlite : Form
    {
        private void buttonCommit_Click(object sender, EventArgs e)
        {
            try
            {
                // A null current row leaves the handler with nothing to do, and any exception is
                // only written to debug output.
                DataRowView drv = (DataRowView)w5Gq4Njmtv5.Current;


                if (drv != null)
                {
                    DataRow r = null;
                    string s = drv["id"].ToString();
                    r = wbiq4IXUxWe.HistoryCache.FindByid(s);
                    // commitHistory runs only when the row's id is found in HistoryCache.
                    if (r != null)
                    {
                        commitHistory();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("commit异常:" + ex.ToString());
            }
        }



        // Events  
        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            if (this.loadingdata)
            {
                return;
            }
            // Caps dateTimePicker2 at dateTimePicker3's value, so the first date cannot be set
            // later than the second.
            this.dateTimePicker2.MaxDate = this.dateTimePicker3.Value;

        }
        /// <summary>
        /// 简易进度条推进，基础是数据库是用线程预搜索
        /// </summary>
        private void percentget()
        {
            // The step shrinks as the bar fills: +5.2 below 65, +1.6 up to 84, +0.2 up to 94,
            // +0.04 up to 99, and nothing at 100. The bar shows the accumulator rounded to an
            // integer, so near the end about 25 calls move it by one.
            if (dUoq4PC1P4Z.Value >= 65)
            {
                if (dUoq4PC1P4Z.Value >= 85)
                {
                    if (dUoq4PC1P4Z.Value >= 95)
                    {
                        if (dUoq4PC1P4Z.Value >= 100)
                        {
                            return;
                        }
                        mODq4MVJIKj += 0.04;
                    }
                    else
                    {
                        mODq4MVJIKj += 0.2;
                    }
                }
                else
                {
                    mODq4MVJIKj += 1.6;
                }
            }
            else
            {
                mODq4MVJIKj += 5.2;
            }


            // Going past 100 wraps the accumulator back to 0.
            if (mODq4MVJIKj > 100)
            {
                mODq4MVJIKj = 0;
            }

            dUoq4PC1P4Z.Value = Convert.ToInt32(mODq4MVJIKj);
        }

        //过滤条件
        private void loadfilters(object sender, EventArgs e)
        {
            // A search already running makes this a no-op.
            if (nGjq4ipht6G.IsBusy)
            {
                return;
            }

            this.Lksqh6bic6t.dateTimePicker2.Value = this.dateTimePicker2.Value;
            this.Lksqh6bic6t.dateTimePicker3.Value = this.dateTimePicker3.Value;

            // Clears five search fields, so the reload is filtered only by the copied dates.
            this.aCsq487r9lC.searchkey = null;
            this.aCsq487r9lC.searchlink = null;
            this.aCsq487r9lC.friendlink = null;
            this.aCsq487r9lC.ipfrom = null;
            this.aCsq487r9lC.pageurl = null;

            this.startLoading();

            dUoq4PC1P4Z.Value = 0;
            this.loadingdata = true;
        }

        private  void entryCustomEditHelper(string key)
        {
            // Called off the UI thread, it re-enters itself there through a blocking Invoke before
            // setting the text.
            if(InvokeRequired)
            {
                Action<string> method = new Action<string>(entryCustomEditHelper);

                Invoke(method,new object[] { key });
                return;
            } 
            
                this.fg9q4b8q82D.Text = key;
        }

    }
}
