/*
 * Receives WM_COPYDATA window messages carrying URL-encoded JSON and acts on their command: it
 * shows the form maximized, prints, reloads the report or closes. The outer JSON's params value is
 * itself JSON supplying cmd and data, and the token field is read alongside them.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Data.SQLite;
using System.Drawing.Printing;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT cds = new COPYDATASTRUCT();
                    Type icStructType = cds.GetType();
                    // Unmarshals the sender's lParam into the local COPYDATASTRUCT layout.
                    cds = (COPYDATASTRUCT)m.GetLParam(icStructType);
                    // A null payload becomes empty, and a closing brace is appended before
                    // decoding and parsing.
                    string commandStr = HttpUtility.UrlDecode((cds.lpData ?? "") + "}");
                    JObject jo = (JObject)JsonConvert.DeserializeObject(commandStr);
                    // params is parsed a second time as its own JSON object; a missing key throws
                    // and lands in the catch below.
                    JObject job = (JObject)JsonConvert.DeserializeObject(jo["params"].ToString());
                    string command = job["cmd"].ToString();
                    string data = job["data"].ToString();
                    string token = jo["token"].ToString();
                    #region
                    if (command == "show")
                    {
                        this.WindowState = FormWindowState.Maximized;
                        this.Show();
                        this.Activate();
                    }
                    else if (command.Contains("5678"))
                    {
                        JObject printParams = (JObject)JsonConvert.DeserializeObject(HttpUtility.UrlDecode(data + "}"));
                        // For inner data "a|2|1|x", this yields four parts and calls Print(2, 1,
                        // "x"); the first part is not used.
                        string[] para = printParams["data"].ToString().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (para.Length == 4)
                        {
                            int paperSize, paperType;
                            // A non-numeric part leaves the value at 0 rather than aborting the
                            // print.
                            int.TryParse(para[1], out paperSize);
                            int.TryParse(para[2], out paperType);
                            this.Print(paperSize, paperType, para[3]);
                        }
                    }
                    else if (command == "refresh")
                    {
                        ReloadReport();
                    }
                    else if (!cds.lpData.Contains("ping") && cds.lpData == "close")
                    {
                        this.Close();
                    }
                    #endregion
                }
                // Any exception thrown above skips this base call for that message.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                MessageBox.Show("接收指令错误" + ex.ToString());
            }
        }
    }
}
