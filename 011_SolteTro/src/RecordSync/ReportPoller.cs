/*
 * Drives a simulated download progress value on a 200 ms Windows Forms timer and reports it to
 * whichever receiver the current download mode selects. Each tick advances the percentage by
 * smaller steps as it rises, then looks through the open forms. Depending on the mode, it either
 * calls a matching form's downprogress or sends the text to another top-level window with
 * WM_COPYDATA. Counts and date text come from the shared SyncController, which is also told to
 * cancel its worker when the target window is gone.
 */
namespace RecordSync
{
    using System;
    using System.Text;

    internal class ReportPoller
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so UpdateProgress can touch
        /// OpenForms and the forms directly.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        public double progress = 0.0;
        /// <summary>
        /// Typed as object so any value can be stored; GetSharedInstance casts it back, so storing
        /// a non-ReportPoller there makes that cast throw InvalidCastException.
        /// </summary>
        private static object sharedInstance = null;

        /// <summary>
        /// Lazily creates the instance on first call and returns the same one afterwards.
        /// </summary>
        public static ReportPoller GetSharedInstance()
        {
            if (sharedInstance == null)
            {
                sharedInstance = new ReportPoller();
            }
            return (ReportPoller) sharedInstance;
        }

        public static void SetSharedInstance(object instance)
        {
            sharedInstance = instance;
        }

        public ReportPoller()
        {
            this.progress = 0.0;
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 200;
            this.timer.Tick += new EventHandler(this.OnTimerTick);
        }

        public void Stop()
        {
            this.timer.Enabled = true;
            this.progress = 0.0;
        }

        public void Start()
        {
            this.timer.Enabled = false;
            this.progress = 100.0;
        }

        public void OnTimerTick(object sender, EventArgs e)
        {
            this.UpdateProgress();
        }

        private static HistoryDownloader.SyncController GetSettings()
        {
            return (HistoryDownloader.SyncController) HistoryDownloader.SyncController.GetOrCreateInstance();
        }

        /// <summary>
        /// Returns the resource string for the given numeric id; the ids are compared against
        /// DownloadMode and form names below.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string) ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        private string FormatProgressText()
        {
            // The format arguments are the total count plus 3, the completed count, the rounded
            // percentage and the date text.
            return string.Format((string) DataHelpers.dTCvELXGJ1U9y7JjTQ3.LocalizedString424808(), new object[] { GetSettings().TotalCount + 3, GetSettings().CompletedCount, Convert.ToInt32(this.progress), GetSettings().DateText });
        }

        private void UpdateProgress()
        {
            // Steps shrink as progress rises. From 0 it takes 8 ticks of 8.2 to reach 65.6, then 4
            // ticks of 5.6 reach 88.0, then 0.2 per tick up to about 95, then 0.04 per tick.
            if (this.progress < 65.0)
            {
                this.progress += 8.2;
            }
            else if (this.progress < 85.0)
            {
                this.progress += 5.6;
            }
            else if (this.progress < 95.0)
            {
                this.progress += 0.2;
            }
            else if (this.progress < 100.0)
            {
                this.progress += 0.04;
            }
            // Once progress reaches 100, either by stepping or because Start set it, ticks report
            // nothing.
            if (this.progress >= 100.0)
            {
                return;
            }
            int index = 0;
            while (index < System.Windows.Forms.Application.OpenForms.Count)
            {
                // The first two modes report only to an open form whose Name equals the mode
                // string, and they stop at the first match.
                if ((GetSettings().DownloadMode == GetResourceString(69834)) && (System.Windows.Forms.Application.OpenForms[index].Name == GetResourceString(69834)))
                {
                    SolteTro.LR.Dialog.RecordsSqliteFrm recordsForm = System.Windows.Forms.Application.OpenForms[index] as SolteTro.LR.Dialog.RecordsSqliteFrm;
                    recordsForm.downprogress(Convert.ToInt32(this.progress), this.FormatProgressText());
                    return;
                }
                if ((GetSettings().DownloadMode == GetResourceString(152496)) && (System.Windows.Forms.Application.OpenForms[index].Name == GetResourceString(152496)))
                {
                    SolteTro.LR.PriteTra.ReportFormSqlite reportForm = System.Windows.Forms.Application.OpenForms[index] as SolteTro.LR.PriteTra.ReportFormSqlite;
                    reportForm.downprogress(Convert.ToInt32(this.progress), this.FormatProgressText());
                    return;
                }
                // This branch and the next don't look at the current form, so they repeat once per
                // open form.
                if (GetSettings().DownloadMode == GetResourceString(152758))
                {
                    int hWnd = SolteTro.LR.MainFrm.FindWindow(null, string.Concat(new string[] { (string) CatalogHost.CatalogSource.Olc3OtJpjrN(), GetResourceString(62676), (string) SolteTro.LR.Properties.Settings.Default.websiteid, GetResourceString(62676), (string) SolteTro.LR.Properties.Settings.Default.loginname }));
                    // FindWindow returns 0 when no window has that exact title, and the worker is
                    // then cancelled.
                    if (hWnd == 0)
                    {
                        GetSettings().CancelWorker();
                    }
                    else
                    {
                        string text = string.Concat(new object[] { GetResourceString(152978), GetSettings().TotalCount + 3, GetResourceString(40784), GetSettings().CompletedCount, GetResourceString(40784), GetSettings().DateText });
                        byte[] bytes = Encoding.Default.GetBytes(text);
                        int length = bytes.Length;
                        SolteTro.LR.COPYDATASTRUCT cOPYDATASTRUCT = new SolteTro.LR.COPYDATASTRUCT();
                        cOPYDATASTRUCT.dwData = (IntPtr) 100;
                        cOPYDATASTRUCT.lpData = text;
                        // The byte count comes from the Encoding.Default form of the text, plus
                        // one for the terminating null.
                        cOPYDATASTRUCT.cbData = length + 1;
                        // 0x4a is WM_COPYDATA; SendMessage blocks until the receiving window has
                        // handled it.
                        SolteTro.LR.MainFrm.SendMessage(hWnd, 0x4a, 0, ref cOPYDATASTRUCT);
                    }
                }
                if (GetSettings().DownloadMode == GetResourceString(152848))
                {
                    int hWnd = SolteTro.LR.MainFrm.FindWindow(null, string.Concat(GetResourceString(152902), (string) SolteTro.LR.Properties.Settings.Default.websiteid, GetResourceString(62676), (string) SolteTro.LR.Properties.Settings.Default.loginname));
                    if (hWnd == 0)
                    {
                        GetSettings().CancelWorker();
                    }
                    else
                    {
                        // Unlike the previous branch, this message carries the percentage and the
                        // whole formatted progress text.
                        string text = string.Concat(new object[] { GetResourceString(152978), Convert.ToInt32(this.progress), GetResourceString(40784), this.FormatProgressText() });
                        byte[] b = Encoding.Default.GetBytes(text);
                        int num4 = b.Length;
                        SolteTro.LR.COPYDATASTRUCT lpData = new SolteTro.LR.COPYDATASTRUCT();
                        lpData.dwData = (IntPtr) 100;
                        lpData.lpData = text;
                        lpData.cbData = num4 + 1;
                        SolteTro.LR.MainFrm.SendMessage(hWnd, 0x4a, 0, ref lpData);
                    }
                }
                index++;
            }
        }
    }
}
