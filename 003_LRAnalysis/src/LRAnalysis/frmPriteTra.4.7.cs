/*
 * Handles WM_COPYDATA messages that carry text commands for this form. The text is read from the
 * message, then checked for markers in a fixed order: start brings the window forward, progress
 * updates the progress bar, and other markers finish the sync or close the form. Every message is
 * then passed on to the base handler.
 */
using Net.HtmlUI;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    // GetLParam reads the structure that LParam points to into a new managed
                    // instance of the given type.
                    mystr = (COPYDATASTRUCT)m.GetLParam(mytype);

                    bool startSync = mystr.lpData.Contains("$Sync|Start$");
                    bool endSync = mystr.lpData.Contains("$Sync|End$");
                    bool totalsync = mystr.lpData.Contains("$Sync|Total$");

                    if (startSync)
                    {
                        bool isMinimized = this.WindowState == System.Windows.Forms.FormWindowState.Minimized;

                        if (isMinimized)
                        {
                            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        }
                        else
                        {
                            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        }

                        this.Show();
                        this.Activate();
                    }
                    else if (mystr.lpData.Contains("$Sync|"))
                    {
                        // For example, "$Sync|3|10|Items$" splits into four parts: "$Sync", "3",
                        // "10" and "Items$".
                        string[] lcData = mystr.lpData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                        bool isProgressBarSet = lcData.Length == 4;

                        if (isProgressBarSet)
                        {
                            int Count = 0;
                            // If parsing fails, TryParse leaves 0, so a bad field shows as zero
                            // and throws nothing.
                            int.TryParse(lcData[1], out Count);

                            int Total = 0;
                            int.TryParse(lcData[2], out Total);

                            // The total comes first in this call and the count second, the reverse
                            // of their order in the message.
                            RefreshProgressBar(Total, Count, lcData[3]);
                        }
                    }
                    else if (totalsync)
                    {
                        FinishSyncLRData();
                    }
                    else if (endSync)
                    {
                        this.Close();
                    }
                }

                // This call is inside the try block, so an exception thrown earlier skips it for
                // the current message.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(LRAnalysis.Properties.Resources.str_PerfCheck, ex.ToString()));
            }
        }
    }
}
