/*
 * Receives WM_COPYDATA messages from another process and turns them into form actions. The message
 * text is decoded, parsed as JSON, and its DirPath field is parsed again as a nested object whose
 * type value picks one branch: export and calculate, update the progress bar, finish
 * synchronisation, or hide windows. Any exception is reported through Alert instead of leaving the
 * message loop.
 */
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Drawing.Printing;
using LRAnalysis;
using System.Runtime.CompilerServices;
using System.Request.Utility;
using System.Data.SqlClient;
using C1.C1Zip;
using System.Linq;



namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
		
        #region "接受分析机发送消息"
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT cdsBuffer = new COPYDATASTRUCT();
                    Type mytype = cdsBuffer.GetType();
                    cdsBuffer = (COPYDATASTRUCT)m.GetLParam(mytype);
                    // A null lpData is decoded as an empty string, but the Contains check in the
                    // last branch still reads lpData directly.
                    string msg = DecodeMessage(cdsBuffer.lpData ?? "");

                    JObject jsonObj = (JObject)JsonConvert.DeserializeObject(msg);
                    // DirPath holds JSON text rather than an object, so it is deserialized a
                    // second time to reach type and Info.
                    JObject data = (JObject)JsonConvert.DeserializeObject((string)jsonObj["DirPath"]);
                    string type = data["type"].ToString();
                    string infoText = data["Info"].ToString();

                    if (ResultIsOK(type))
                    {
                        if (WindowState == FormWindowState.Minimized)
                            WindowState = FormWindowState.Maximized;
                        else
                            WindowState = FormWindowState.Maximized;
                        ExportToExcel();
                        CalcLRData();
                    }
                    else if (ResultHasInfo(type))
                    {
                        JObject info = (JObject)JsonConvert.DeserializeObject(DecodeMessage(infoText));
                        // Empty pieces are dropped, so exactly four non-empty parts are needed;
                        // for example "x|3|10|Loading" passes 3, 10 and "Loading".
                        string[] arr = ((string)info["Info"]).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arr.Length == 4)
                        {
                            int i;
                            int j;
                            // TryParse leaves 0 when a part is not a number.
                            int.TryParse(arr[1], out i);
                            int.TryParse(arr[2], out j);
                            RefreshProgressBar(i, j, arr[3]);
                        }
                    }
                    else if (ResultIsPath(type))
                    {
                        FinishSyncLRData();
                    }
                    else if (!cdsBuffer.lpData.Contains("System.InvalidOperationException") && ResultIsSummaryOK(cdsBuffer.lpData))
                    {
                        HideWindows();
                    }
                }
                // Reached only when no exception occurred, so default processing is skipped after
                // an error.
                base.WndProc(ref m);
            }
            catch (Exception ex) { Alert("wndProc接收分析机消息时出错！" + ex.ToString()); }
        }
        #endregion
    }

}
