/*
 * Handles WM_COPYDATA messages from another process and forwards every message to the base window
 * procedure. The message text is parsed as JSON whose "data" field is itself a JSON string holding
 * "cmd" and "params", and the form reacts by command: "show" maximizes and activates it,
 * "print_list" updates the progress bar, and "sync_data" calls FinishSyncLRData. Any exception is
 * reported in a message box.
 */
using C1.C1Zip;
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT data = new COPYDATASTRUCT();
                    Type type = data.GetType();
                    data = (COPYDATASTRUCT)m.GetLParam(type);
                    // A null payload becomes an empty string, which JObject.Parse rejects, so it
                    // ends in the catch block.
                    string json = (string)(data.lpData ?? "").Clone();
                    JObject body = JObject.Parse(json);
                    JObject content = JObject.Parse((string)body["data"]);
                    string command = content["cmd"].ToString();
                    string send = content["params"].ToString();

                    if (command == "show")
                    {
                        WindowState = FormWindowState.Maximized;
                        Show();
                        Activate();
                    }
                    else if (string.Equals(command, "print_list"))
                    {
                        JObject param = JObject.Parse((string)send.Clone());
                        // For "a|3|10|Printing", curr is 3, total is 10 and the text is
                        // "Printing"; empty segments are dropped before the count is checked.
                        string[] parameters = ((string)param["params"]).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        bool hl = parameters.Length == 4;
                        if (hl)
                        {
                            int curr = 0;
                            // A value that is not a number leaves curr, and likewise total, at 0.
                            int.TryParse(parameters[1], out curr);
                            int total = 0;
                            int.TryParse(parameters[2], out total);
                            RefreshProgressBar(curr, total, parameters[3]);
                        }
                    }
                    else if (command == "sync_data")
                    {
                        FinishSyncLRData();
                    }
                    else if (data.lpData == "ShowWindow")
                    {
                        Show();
                    }
                }
                base.WndProc(ref m);
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("Exception:{0}", e.ToString()));
            }
        }
    }
}
