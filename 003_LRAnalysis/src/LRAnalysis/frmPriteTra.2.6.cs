/*
 * Builds the form's chart dimension list from a delimited setting string and applies saved
 * visibility to it, serializes hourly or daily summary rows into a JavaScript array literal, and
 * maps report id text to ReportType. It also handles callbacks from the embedded Chromium page
 * (file selection, export template list, language switch, report parameters), replying by running
 * script in the page or doing the work on a background thread. WndProc accepts WM_COPYDATA text
 * commands from other windows to show, refresh or close this form or open a report sub-module.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData.SeniorKeywordData;
using Net.HtmlUI;
using Chromium.Remote.Event;

#endregion

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        // 自定义维度
        private void GetDimension()
        {
            try
            {
                // The list is only built while empty, so calling this again does not add duplicate
                // dimensions.
                if (dynamicCols.Count == 0)
                {
                    // chatkinds holds entries separated by '|', each "a,b": for "x,y|p,q" two
                    // DynamicCol are added, with GetColHead("x") as colback and GetColBack("y") as
                    // colfront. An entry without a comma throws on arrCol[1]; the catch reports it
                    // and entries added before it stay.
                    string[] arrChkind = PublicClass.chatkinds.Split('|');
                    if (!PublicClass.chatkinds.Equals(string.Empty) && arrChkind.Length > 0)
                    {
                        foreach (string strchkind in arrChkind)
                        {
                            // Empty entries, such as from a trailing '|', are skipped.
                            if (!strchkind.Equals(string.Empty))
                            {
                                string[] arrCol = strchkind.Split(',');
                                DynamicCol dcol = new DynamicCol()
                                {
                                    colback = GetColHead(arrCol[0]),
                                    colfront = GetColBack(arrCol[1])
                                };
                                dynamicCols.Add(dcol);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("维度加载失败。" + exp.Message);
            }
            finally
            {
                // Runs even after a load failure, so visibility is applied to whatever dimensions
                // were loaded. With no saved chartcols the first three are shown; otherwise a
                // column is shown only if its colback exactly matches one of the saved
                // comma-separated names.
                if (string.IsNullOrEmpty(Properties.Settings.Default.chartcols))
                {
                    dynamicCols.Take(3).ToList().ForEach(col => col.isshow = true);
                }
                else
                {
                    string[] cols = Properties.Settings.Default.chartcols.Split(',');
                    dynamicCols.ForEach(col => col.isshow = cols.Contains(col.colback));
                }
            }
        }

        #region 通用方法

        /// <summary>
        /// T must match timeType (ColligateDate for Date, ColligateHour for Hour); otherwise the
        /// as-cast yields null and the foreach throws. Any other TimeType returns an empty string.
        /// Keys are unquoted and values are written as their ToString text, e.g.
        /// "[{colTime:20,vc:1,uv:1,pv:3,rc:0,ic:0,ec:0}]"; an empty list gives "[]".
        /// </summary>
        private string GetColligateParaJson<T>(TimeType timeType, List<T> colList) where T : Colligate, new()
        {
            string json = string.Empty;
            if (timeType == TimeType.Date)
            {
                List<ColligateDate> colDate = colList as List<ColligateDate>;
                json = "[";
                foreach (var col in colDate)
                {
                    json += "{";
                    json += "colTime:" + col.daytime + ",";
                    json += "vc:" + col.vc + ",";
                    json += "uv:" + col.uv + ",";
                    json += "pv:" + col.pv + ",";
                    json += "rc:" + col.rc + ",";
                    json += "ic:" + col.ic + ",";
                    json += "ec:" + col.ec + ",";
                    // Each sidkind entry becomes an extra key:value pair after ec, using its key
                    // text as the property name.
                    if (col.sidkind != null)
                    {
                        foreach (var kind in col.sidkind)
                        {
                            json += "" + kind.Key + ":" + kind.Value + ",";
                        }
                    }
                    // Drops the comma after the last property before closing the object.
                    json = json.TrimEnd(',');
                    json += "},";
                }
                json = json.TrimEnd(',');
                json += "]";
            }
            else if (timeType == TimeType.Hour)
            {
                List<ColligateHour> colDate = colList as List<ColligateHour>;
                json = "[";
                foreach (var col in colDate)
                {
                    json += "{";
                    json += "colTime:" + col.hour + ",";
                    json += "vc:" + col.vc + ",";
                    json += "uv:" + col.uv + ",";
                    json += "pv:" + col.pv + ",";
                    json += "rc:" + col.rc + ",";
                    json += "ic:" + col.ic + ",";
                    json += "ec:" + col.ec + ",";
                    if (col.sidkind != null)
                    {
                        foreach (var kind in col.sidkind)
                        {
                            json += "" + kind.Key + ":" + kind.Value + ",";
                        }
                    }
                    json = json.TrimEnd(',');
                    json += "},";
                }
                json = json.TrimEnd(',');
                json += "]";
            }

            return json;

        }

        /// <summary>  
        /// 报表类型  
        /// </summary>  
        private ReportType GetReportType(string str)
        {
            // Flux is returned when nothing matches. Matching is on the member's integer value as
            // text, so "2" selects the member whose value is 2, while a name such as "Flux" never
            // matches.
            ReportType rType = ReportType.Flux;
            foreach (var type in Enum.GetValues(typeof(ReportType)))
            {
                int value = (int)type;//类型对应值  
                if (value.ToString().Equals(str))
                {
                    rType = (ReportType)type;
                    break;
                }
            }

            return rType;
        }

        #endregion

        #region JS交互   

        //文件选择对话框 
        private void ShowDialog(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = @"请选择路径";
            DialogResult result = fileDialog.ShowDialog();

            // If the user cancels, nothing is sent to the page.
            if (!(result == DialogResult.OK))
            {
                return;
            }
            // Path and file name are URL-encoded before being placed in single-quoted script
            // arguments, so savePdf receives encoded text and must decode it.
            string savePath = HttpUtility.UrlEncode(fileDialog.FileName);
            string fileName = HttpUtility.UrlEncode(fileDialog.SafeFileName);
            if (this.cWebControl.Browser.GetFrame("") != null)
            {
                this.cWebControl.Browser.GetFrame("").ExecuteJavaScriptAsync("savePdf('" + savePath + "','" + fileName + "')");
            }

            fileDialog.Dispose();
        }

        //导出报表
        private void OutPut(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Produces an object literal mapping each TempType integer value to the URL-encoded
            // Name of its TempTypeAttribute, e.g. {0:'...',1:'...'}.
            foreach (TempType temp in Enum.GetValues(typeof(TempType)))
            {
                string tempName = GetCustomAttribute<TempTypeAttribute>(temp).Name;
                sb.AppendFormat("{0}:'{1}',", (int)temp, HttpUtility.UrlEncode(tempName));
            }
            if (sb.Length > 0)
            {
                // Removes the trailing comma; with no TempType members data is "{}".
                sb.Remove(sb.Length - 1, 1);
            }
            string data = "{" + sb.ToString() + "}";
            if (this.cWebControl.Browser.GetFrame("") == null)
            {
                return;
            }
            this.cWebControl.Browser.GetFrame("").ExecuteJavaScriptAsync("outPp(" + data + ")");
        }

        //切换到中文
        private void clickc(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // ChangeLang runs on a thread-pool thread via delegate BeginInvoke, so the JS callback
            // returns at once without waiting for the switch.
            new Action(() =>
            {
                ChangeLang(LangType.chinese);
            }).BeginInvoke(null, null);

        }
        //切换到英文
        private void clicke(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            new Action(() =>
            {
                ChangeLang(LangType.english);
            }).BeginInvoke(null, null);
        }

        private void SendCustomerMessag(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly two arguments are expected (report ids, report parameters); any other count
            // loads the ReportPng page instead.
            if (e.Arguments.Length != 2)
            {
                LoadUrl("Resource/short/ReportPng.html");
                return;
            }

            //报表类型
            string strId = e.Arguments[0].ToString();
            //报表参数
            string strParam = e.Arguments[1].ToString();

            #region 转换函数
            // Turns "key|value" items into a dictionary with both parts URL-decoded. Items that do
            // not split into exactly two non-empty parts are skipped, empty keys are dropped, and
            // for a repeated key the first value wins.
            Func<string[], Dictionary<string, string>> getDic = strPara =>
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                for (int i = 0; i < strPara.Length; i++)
                {
                    string[] row = strPara[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);//定义参数之间分隔符为|
                    if (row.Length != 2)
                    {
                        continue;
                    }
                    string key = System.Web.HttpUtility.UrlDecode(row[0]);
                    string value = System.Web.HttpUtility.UrlDecode(row[1]);
                    if (key.Length > 0 && !dic.ContainsKey(key))
                    {
                        dic.Add(key, value);
                    }
                }
                return dic;
            };
            #endregion

            // Items are separated by ',' and keys from values by '|', so "a|1,b|2" gives {a:"1",
            // b:"2"}; commas or pipes inside values must be URL-encoded by the page.
            string[] strArrayId = strId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] strArrayPara = strParam.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, string> dicId = getDic(strArrayId);
            Dictionary<string, string> dicParam = getDic(strArrayPara);

            // Key 1 carries the report id pairs and key 2 the report parameters, in the form
            // ReportParaMessage reads from dicPara.
            Dictionary<int, Dictionary<string, string>> dicPara = new Dictionary<int, Dictionary<string, string>>()
            {
                { 1, dicId },
                { 2, dicParam }
            };

            // Message content is built on a thread-pool thread so the page callback is not
            // blocked.
            new Action(() =>
            {
                ReportParaMessage msg = new ReportParaMessage();
                msg.sender = this;
                msg.dicPara = dicPara;
                msg.GetContent();
            }).BeginInvoke(null, null);
        }
        #endregion

        #region 接受其他子窗体传递过来的信息

        protected override void WndProc(ref Message m)
        {
            try
            {
                // Other windows send commands as the lpData text of WM_COPYDATA; "showform",
                // "refreshreport" and "closeform" must match exactly, while any text containing
                // "showreport" takes the report branch.
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT myStruct = new COPYDATASTRUCT();
                    // Copies the COPYDATASTRUCT pointed to by lParam into a managed struct to read
                    // its text.
                    myStruct = (COPYDATASTRUCT)m.GetLParam(myStruct.GetType());
                    if (string.Equals(myStruct.lpData, "showform"))
                    {
                        this.WindowState = FormWindowState.Maximized;
                        this.Show();
                        this.Activate();
                    }
                    else if (myStruct.lpData.Contains("showreport"))
                    {
                        // Expects "showreport|lang|number|text", e.g. "showreport|1|5|abc" calls
                        // ShowReportSubModuleSingle(1, 5, "abc"); a non-numeric lang or number
                        // becomes 0, and any other part count is ignored.
                        string[] strPara = myStruct.lpData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strPara.Length == 4)
                        {
                            int uLangStyle = 0;
                            int.TryParse(strPara[1], out uLangStyle);

                            int number = 0;
                            int.TryParse(strPara[2], out number);
                            ShowReportSubModuleSingle(uLangStyle, number, strPara[3]);
                        }
                    }
                    else if (string.Equals(myStruct.lpData, "refreshreport"))
                    {
                        RefreshReport();
                    }
                    else if (string.Equals(myStruct.lpData, "closeform"))
                    {
                        this.Close();
                    }
                }
                // Default processing runs for every message, including the handled copy-data ones.
                base.WndProc(ref m);
            }
            catch (Exception exp)
            {
                // Exceptions are shown to the user and not rethrown, so message processing
                // continues.
                MessageBox.Show("error:" + exp.ToString());
            }
        }
        #endregion

    }
}
