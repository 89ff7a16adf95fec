using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using LRAnalysis.Code;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using System.Web;
namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void GetKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string keywid = "";
            string columnSeparator = "";
            byte[] buf = new byte[1];
            buf[0] = 0x08;
            keywid = Encoding.UTF8.GetString(buf);
            buf[0] = 0x1B;
            columnSeparator = Encoding.UTF8.GetString(buf);
            string[] keywids = null;
            List<int> listKeywid = new List<int>();
            Dictionary<int, string> dicChatKinds = new Dictionary<int, string>();
            List<int> listTalkType = new List<int>();
            string savedColumn = Properties.Settings.Default.KeywordCustomerColumn;
            if (!string.IsNullOrEmpty(savedColumn))
            {
                string[] arrkeywid = savedColumn.Split(columnSeparator.ToCharArray());
                if (arrkeywid.Length == 2)
                {
                    keywids = arrkeywid[0].Split(keywid.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < keywids.Length; i++)
                    {
                        int talkTyp = 0;
                        if (!int.TryParse(keywids[i], out talkTyp))
                        {
                            continue;
                        }
                        if (talkTyp > 0 && talkTyp < 17 && !listKeywid.Contains(talkTyp))
                        {
                            listKeywid.Add(talkTyp);
                        }
                    }
                    string[] columns = arrkeywid[1].Split(keywid.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (columns.Length != 0)
                    {
                        for (int i = 0; i < columns.Length; i++)
                        {
                            int columnId = 0;
                            int.TryParse(columns[i], out columnId);
                            listTalkType.Add(columnId);
                        }
                    }
                }
            }
            else
            {
                listKeywid.Add(1);
                listKeywid.Add(2);
                listKeywid.Add(3);
                listKeywid.Add(4);
                listKeywid.Add(5);
                listKeywid.Add(6);
                listKeywid.Add(7);
                listKeywid.Add(8);
                listKeywid.Add(9);
                listKeywid.Add(10);
            }
            if (PublicClass.chatkinds.Length > 0)
            {
                string[] chatkinds = PublicClass.chatkinds.Split(new char[] { '|' });
                if (chatkinds.Length != 0)
                {
                    foreach (string chatkind in chatkinds)
                    {
                        string[] kindParts = chatkind.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (kindParts.Length >= 2)
                        {
                            int kindId = 0;
                            int.TryParse(kindParts[0], out kindId);
                            string kindName = kindParts[1].Trim();
                            if (!dicChatKinds.ContainsKey(kindId))
                            {
                                dicChatKinds.Add(kindId, kindName);
                            }
                        }
                    }
                }
            }
            string kinds = string.Join(",", dicChatKinds.Select(p => p.Key + ":" + p.Value + ":" + (listTalkType.Contains(p.Key) ? "1" : "0")));
            //保证顺序
            string kewids = string.Join(",", listKeywid.OrderBy(p => p).Select(m => m.ToString()));
            string columnValue = "[" + kinds + "][" + kewids + "]";
            if (this.Chromium.Browser.GetFrame("report") != null)
            {
                string SCRIPT_FUNCTION_AFTER_GET_KEYWORD_CUSTOMERCOLUMN_VALUE = "ClosePasswordWindow(\"" + columnValue + "\");";//调用浏览器 javascript 方法 给浏览器方法传参
                this.Chromium.Browser.GetFrame("report").ExecuteJavaScript(SCRIPT_FUNCTION_AFTER_GET_KEYWORD_CUSTOMERCOLUMN_VALUE);
            }
        }

        private void EditKeywordCustomerColumn(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string strValue = "";
            bool IS_Edited;

            IS_Edited = e.Arguments.Length > 0;
            if (IS_Edited)
            {
                strValue = e.Arguments[0].ToString();
            }
            Properties.Settings.Default.KeywordCustomerColumn = strValue;
            Properties.Settings.Default.Save();
            PublicClass.SaveUserConfig(PublicClass.websiteid);
        }

        /// <summary>
        /// 同步聊天记录完成
        /// </summary>
        private void FinishSyncLRData()
        {
            m_bIsSyncLRData = false;
            InvokeScriptAsync("LRData_BLHandle_Finish();");
        }

        /// <summary>
        /// 刷新进度条，显示当前进度
        /// </summary>
        /// <param name="nFileCount">待下载文件数量</param>
        /// <param name="nDownloadFileCount">已下载文件数</param>
        /// <param name="strDate">记录信息（上传的时间）</param>
        private void RefreshProgressBar(int nFileCount, int nDownloadFileCount, string strDate)
        {
            double dRate = 0;
            string rate = "", script = "", newrecordMessage = "";
            if ((nFileCount > 0) && (nDownloadFileCount > 0))
            {
                dRate = (double)nDownloadFileCount / nFileCount * 100;
            }
            if (dRate > 100)
            {
                dRate = 100;
            }
            rate = dRate > 0 ? dRate.ToString("F2") : "0";
            newrecordMessage = string.Format("共{0}个文件，已完成{1}个，{2}", nFileCount.ToString(), nDownloadFileCount.ToString(), strDate);
            script = "LRData_BLHandle_Progress(" + rate + ",\"" + newrecordMessage + "\")";
            InvokeScriptAsync(script);
        }
        /// <summary>
        /// 发送参数给LRApp
        /// </summary>
        /// <param name="RecvWindowID">接收窗口句柄</param>
        /// <param name="action">操作名</param>
        /// <param name="text">参数。Json格式</param>
        public static void SendToLRAppPara(string RecvWindowID, string action, string text)
        {
            try
            {
                IntPtr RecvWindowHandle = (IntPtr)Convert.ToInt32(RecvWindowID);
                IntPtr ptrCopyData = Process.GetCurrentProcess().MainWindowHandle;
                JObject json = new JObject();
                json["type"] = action;
                json["body"] = text;
                JObject message = new JObject();
                message["source"] = "BrowserToLRApp";
                message["data"] = json;
                message["hwnd"] = ptrCopyData.ToString();
                string jsonString = HttpUtility.UrlEncode(JsonConvert.SerializeObject(message, Newtonsoft.Json.Formatting.None));
                string strdata = jsonString + PublicClass.SPLITSTRING;
                ImportFromDLL.COPYDATASTRUCT cds_A;
                cds_A = new ImportFromDLL.COPYDATASTRUCT();
                cds_A.cbData = System.Text.ASCIIEncoding.Default.GetBytes(strdata).Length;
                cds_A.lpData = strdata;
                ImportFromDLL.SendMessage(RecvWindowHandle, WM_COPYDATA, ptrCopyData, ref cds_A);
            }
            catch (Exception ex)
            {
                PublicClass.WriteToErrorFile("SendToLRAppPara:" + ex.ToString());
            }
        }

        private void WindowLoadCompleted()
        {
            bool IsLongin = PublicClass.LRAppID == 0;
            if (!IsLongin)
            {
                JObject para = new JObject();
                para["websiteid"] = PublicClass.websiteid;
                para["loginname"] = PublicClass.loginname;
                para["action"] = "BrowserToLRApp";
                para["logintype"] = Process.GetCurrentProcess().MainWindowHandle.ToInt32();
                JObject json = para;
                SendToLRAppPara(PublicClass.LRAppID.ToString(), "LoadedCommpleted", (JsonConvert.SerializeObject(json, Newtonsoft.Json.Formatting.None)));
            }

        }
        private void WindowClose()
        {
            JObject para = new JObject();
            para["websiteid"] = PublicClass.websiteid;
            para["loginname"] = PublicClass.loginname;
            para["action"] = "BrowserToLRApp";
            JObject json = para;
            SendToLRAppPara(PublicClass.LRAppID.ToString(), "CloseWin", (JsonConvert.SerializeObject(json, Newtonsoft.Json.Formatting.None)));
        }
        /// <summary>
        /// 同步聊天记录
        /// </summary>
        /// <param name="dtStart">起始日期</param>
        /// <param name="dtEnd">结束日期</param>
        private void SyncLRData(DateTime dtStart, DateTime dtEnd)
        {
            try
            {
                bool IsLongin = PublicClass.LRAppID == 0;
                if (!IsLongin)
                {
                    JObject para = new JObject();
                    para["timeStart"] = dtStart.Ticks.ToString();
                    para["timeEnd"] = dtEnd.Ticks.ToString();
                    para["websiteid"] = PublicClass.websiteid;
                    para["loginname"] = PublicClass.loginname;
                    JObject json = para;
                    SendToLRAppPara(PublicClass.LRAppID.ToString(), "SyncLRData", (JsonConvert.SerializeObject(json, Newtonsoft.Json.Formatting.None)));
                    InvokeScriptAsync("LRData_BLHandle_Start();");
                    return;
                }
                FinishSyncLRData();
            }
            catch (Exception ex)
            {
                PublicClass.WriteToErrorFile(ex);
            }
        }
        /// <summary>
        /// JS 调用,获取当前客户端版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitVersion(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            new Action(() =>
            {
                try
                {
                    UIThread(ShowCurrentVersion);
                }
                catch (Exception)
                {
                }
            }).BeginInvoke(null, null);
        }
#if LRA_REPEAT // Dispose stands in frmPriteTra.Designer.cs
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif
    }
}
