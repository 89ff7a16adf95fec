/*
 * Simulates report progress on a 0–100 scale with a Windows Forms timer and pushes each new value
 * to whichever display the session mode selects. Start enables the 200 ms timer and resets the
 * value to 0. Each tick advances the value in shrinking steps, then either calls downprogress on a
 * matching open form or finds a top-level window by title and sends it the value as a copy-data
 * message. Stop disables the timer and pins the value at 100, so any later tick returns before
 * reporting. The shared instance is created lazily the first time Instance is read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Ap9SIkuGgV5TsIxEqld;
using bq0NiubM9Dyp8XSwcAT;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.PriteTra;
using PqxIBUmgCUOGYpOAtYv;
using xLnUXKbK261YRRk3gnm;

namespace ProgressReports
{
    internal class ReportProgressTimer
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read or an explicit set.
        /// </summary>
        private static ReportProgressTimer instance;
        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the message-pumping thread, the same
        /// thread as the forms it updates.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Simulated percent, normally 0 to 100; it is public, so other code can read or overwrite
        /// it between ticks.
        /// </summary>
        public double progressValue = 0.0;

        public static ReportProgressTimer Instance
        {
            get
            {
                if (instance == null)
                    instance = new ReportProgressTimer();
                return instance;
            }
            set
            {
                // Setting replaces the shared object; if null is set, the next read builds a fresh
                // timer.
                instance = value;
            }
        }

        public ReportProgressTimer()
        {
            timer = new Timer();
            // At 200 ms per tick, the curve in UpdateProgress reaches 65.6 after 8 ticks, about
            // 1.6 s.
            timer.Interval = 200;
            timer.Tick += new EventHandler(OnTimerTick);
        }

        public void Start()
        {
            timer.Enabled = true;
            // Resetting here means a restart begins the curve again from 0.
            progressValue = 0.0;
        }

        public void Stop()
        {
            timer.Enabled = false;
            // With the value at 100, UpdateProgress returns early if a tick still arrives.
            progressValue = 100.0;
        }

        public void OnTimerTick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        private void UpdateProgress()
        {
            // The step shrinks as the value climbs. From 0, eight steps of 8.2 give 65.6. Four
            // steps of 5.6 give 88.0. About 35 steps of 0.2 pass 95, and about 125 steps of 0.04
            // pass 100, so the bar slows near the end.
            if (progressValue < 65.0)
                progressValue += 8.2;
            else if (progressValue < 85.0)
                progressValue += 5.6;
            else if (progressValue < 95.0)
                progressValue += 0.2;
            else if (progressValue < 100.0)
                progressValue += 0.04;

            // This is reached once the last small step crosses 100, or after Stop; nothing is
            // reported at 100 or above.
            if (progressValue >= 100.0)
                return;

            // Walks the open forms; if none are open, nothing is reported this tick.
            for (int num = 0; num < Application.OpenForms.Count; num++)
            {
                // The session mode string and the form's Name must both equal the same resolved
                // key. Convert.ToInt32 rounds the percent, so 65.6 is shown as 66.
                if ((string)SessionState.VNhcQAC8juj().TgfcQvixEKM == (string)ResourceKeyResolver.mKYFjI7QDfk(620570)
                    && Application.OpenForms[num].Name == (string)ResourceKeyResolver.mKYFjI7QDfk(620570))
                {
                    RENTEVAN_RecordsSqlite recordsForm = Application.OpenForms[num] as RENTEVAN_RecordsSqlite;
                    recordsForm.downprogress(
                        Convert.ToInt32(progressValue),
                        string.Format(
                            (string)CultureFormatter.xLXueIL5h1x(),
                            new object[]
                            {
                                SessionState.VNhcQAC8juj().VJYcQh1qFXU + 3,
                                SessionState.VNhcQAC8juj().x0TcQyK81M1,
                                Convert.ToInt32(progressValue),
                                SessionState.VNhcQAC8juj().j5bcQVHxJVN
                            }
                        )
                    );
                    // Only the first matching form is updated, and the remaining checks are
                    // skipped for this tick.
                    return;
                }

                if ((string)SessionState.VNhcQAC8juj().TgfcQvixEKM == (string)ResourceKeyResolver.mKYFjI7QDfk(356242)
                    && Application.OpenForms[num].Name == (string)ResourceKeyResolver.mKYFjI7QDfk(356242))
                {
                    ReportFormSqlite reportFormSqlite = Application.OpenForms[num] as ReportFormSqlite;
                    reportFormSqlite.downprogress(
                        Convert.ToInt32(progressValue),
                        string.Format(
                            (string)CultureFormatter.xLXueIL5h1x(),
                            new object[]
                            {
                                SessionState.VNhcQAC8juj().VJYcQh1qFXU + 3,
                                SessionState.VNhcQAC8juj().x0TcQyK81M1,
                                Convert.ToInt32(progressValue),
                                SessionState.VNhcQAC8juj().j5bcQVHxJVN
                            }
                        )
                    );
                    return;
                }

                // This mode targets a top-level window rather than an open form. Its title is
                // built from WindowTitleProvider, the settings' websiteid and loginname, joined by
                // a separator key.
                if ((string)SessionState.VNhcQAC8juj().TgfcQvixEKM == (string)ResourceKeyResolver.mKYFjI7QDfk(291556))
                {
                    int hwnd = MainFrm.FindWindow(
                        null,
                        string.Concat(new string[]
                        {
                            (string)WindowTitleProvider.A4x77BYOyH4(),
                            (string)ResourceKeyResolver.mKYFjI7QDfk(11128),
                            (string)SolteTro.LR.Properties.Settings.Default.websiteid,
                            (string)ResourceKeyResolver.mKYFjI7QDfk(11128),
                            (string)SolteTro.LR.Properties.Settings.Default.loginname
                        })
                    );
                    // FindWindow gives 0 when no window has that exact title.
                    if (hwnd == 0)
                    {
                        SessionState.VNhcQAC8juj().a2KcWxaUMMU();
                    }
                    else
                    {
                        // The payload is a prefix key, the rounded percent, a separator key and
                        // the formatted status line, concatenated in that order.
                        object[] args = new object[4];
                        args[0] = ResourceKeyResolver.mKYFjI7QDfk(615914);
                        args[1] = Convert.ToInt32(progressValue);
                        args[2] = ResourceKeyResolver.mKYFjI7QDfk(52258);
                        args[3] = string.Format(
                            (string)CultureFormatter.xLXueIL5h1x(),
                            new object[]
                            {
                                SessionState.VNhcQAC8juj().VJYcQh1qFXU + 3,
                                SessionState.VNhcQAC8juj().x0TcQyK81M1,
                                Convert.ToInt32(progressValue),
                                SessionState.VNhcQAC8juj().j5bcQVHxJVN
                            }
                        );
                        string s = string.Concat(args);
                        byte[] array = Encoding.Default.GetBytes(s);
                        int cbData = array.Length;
                        COPYDATASTRUCT structure = new COPYDATASTRUCT();
                        structure.dwData = (IntPtr)100;
                        structure.lpData = s;
                        // cbData is one more than the Encoding.Default byte length of s, so the
                        // count covers a terminating byte after the text.
                        structure.cbData = cbData + 1;
                        // Message 74 carries the structure, with dwData set to 100, to the found
                        // window.
                        MainFrm.SendMessage(hwnd, 74, 0, ref structure);
                    }
                }

                // Works like the previous branch, except the title starts with a different key and
                // has no WindowTitleProvider prefix.
                if ((string)SessionState.VNhcQAC8juj().TgfcQvixEKM == (string)ResourceKeyResolver.mKYFjI7QDfk(291600))
                {
                    int hwnd = MainFrm.FindWindow(
                        null,
                        string.Concat(
                            (string)ResourceKeyResolver.mKYFjI7QDfk(615838),
                            (string)SolteTro.LR.Properties.Settings.Default.websiteid,
                            (string)ResourceKeyResolver.mKYFjI7QDfk(11128),
                            (string)SolteTro.LR.Properties.Settings.Default.loginname
                        )
                    );
                    if (hwnd == 0)
                    {
                        SessionState.VNhcQAC8juj().a2KcWxaUMMU();
                    }
                    else
                    {
                        object[] args = new object[4];
                        args[0] = ResourceKeyResolver.mKYFjI7QDfk(615914);
                        args[1] = Convert.ToInt32(progressValue);
                        args[2] = ResourceKeyResolver.mKYFjI7QDfk(52258);
                        args[3] = string.Format(
                            (string)CultureFormatter.xLXueIL5h1x(),
                            new object[]
                            {
                                SessionState.VNhcQAC8juj().VJYcQh1qFXU + 3,
                                SessionState.VNhcQAC8juj().x0TcQyK81M1,
                                Convert.ToInt32(progressValue),
                                SessionState.VNhcQAC8juj().j5bcQVHxJVN
                            }
                        );
                        string s = string.Concat(args);
                        byte[] array = Encoding.Default.GetBytes(s);
                        int cbData = array.Length;
                        COPYDATASTRUCT structure = new COPYDATASTRUCT();
                        structure.dwData = (IntPtr)100;
                        structure.lpData = s;
                        structure.cbData = cbData + 1;
                        MainFrm.SendMessage(hwnd, 74, 0, ref structure);
                    }
                }
            }
        }
    }
}
