/*
 * Handlers for a Chromium-hosted HTML form: they turn report rows, keyword template types and file
 * choices into JavaScript text that runs in the page, and parse the argument strings the page
 * sends back. Slow report loads are moved onto thread-pool delegates so the browser callback
 * returns at once. The form also reacts to text commands that other processes send through
 * WM_COPYDATA. Scripts are sent through the UIEngine view whose key is held in the form's Tag, so
 * that entry must exist before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using LRAnalysis.Code;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Web;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData;
using Chromium;
using Chromium.Remote.Event;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Builds a JavaScript array literal by string concatenation, with unquoted keys and
        /// single-quoted strings. Each row's fields and sidkind pairs are appended with a trailing
        /// comma, which TrimEnd removes before "}". An empty list gives "[]", and any type other
        /// than Date or Hour returns the empty string.
        /// </summary>
        private String GetCalendarData<T>(TimeType type, List<T> list) where T : Colligate, new()
        {
            string json = string.Empty;

            // The list must really be a List<ColligateDate> here (or List<ColligateHour> below),
            // because the cast uses "as" and then the loop runs over the result.
            if (type == TimeType.Date)
            {
                List<ColligateDate> cd = list as List<ColligateDate>;

                json = "[";

                foreach (ColligateDate cds in cd)
                {
                    json += "{";

                    json += "daytime:'" + cds.daytime + "',vc:" + cds.vc + ",";
                    json += "uv:" + cds.uv + ",";
                    json += "pv:" + cds.pv + ",";
                    json += "rc:" + cds.rc + ",";
                    json += "ic:" + cds.ic + ",";
                    json += "ec:" + cds.ec + ",";

                    // Each sidkind entry becomes an extra property named by its quoted key, e.g.
                    // key "7" with value 12 adds '7':12.
                    if (cds.sidkind != null)
                    {
                        foreach (KeyValuePair<string, int> sid in cds.sidkind)
                        {
                            json += "'" + sid.Key + "':" + sid.Value + ",";
                        }

                    }

                    json = json.TrimEnd(',');

                    json += "},";
                }

                // Drops the comma after the last row so the array ends "}]".
                json = json.TrimEnd(',');

                json += "]";
            }
            else if (type == TimeType.Hour)
            {
                List<ColligateHour> ch = list as List<ColligateHour>;
                json = "[";

                foreach (ColligateHour chs in ch)
                {
                    json += "{";
                    json += "hour:" + chs.hour + ",";
                    json += "vc:" + chs.vc + ",";
                    json += "uv:" + chs.uv + ",";
                    json += "pv:" + chs.pv + ",";
                    json += "rc:" + chs.rc + ",";
                    json += "ic:" + chs.ic + ",";
                    json += "ec:" + chs.ec + ",";

                    if (chs.sidkind != null)
                    {
                        foreach (KeyValuePair<string, int> sid in chs.sidkind)
                        {
                            json += "'" + sid.Key + "':" + sid.Value + ",";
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
        /// Returns the ReportType whose integer value, written as a decimal string, equals date;
        /// e.g. "3" matches a member with value 3. If no member matches, Flux is returned, and if
        /// several did, the last one enumerated would win.
        /// </summary>
        private ReportType GetReportDefaultDate(string date)
        {
            ReportType defultReport = ReportType.Flux;

            int daynum = 10000;
            var Reports = System.Enum.GetValues(typeof(ReportType)).Cast<ReportType>();
            foreach (var item in Reports)
            {
                daynum = (int)item;
                bool dateCompare = daynum.ToString() == date;
                if (dateCompare)
                {
                    defultReport = item;
                }
            }

            return defultReport;
        }

        /// <summary>
        /// Parses PublicClass.chatkinds, shaped like "3,80|5,120", into DynamicCols (column 3 width
        /// 80, column 5 width 120), then sets which columns are visible.
        /// </summary>
        private void LoadDynamicCol()
        {

            try
            {
                // Parsing only happens while the list is empty, so later calls reuse the columns
                // already loaded.
                if (DynamicCols.Count == 0)
                {
                    string[] chatkinds = PublicClass.chatkinds.Split('|');
                    // Splitting an empty string still yields one element, so the IsNullOrEmpty
                    // test is what actually stops an empty setting.
                    if (!string.IsNullOrEmpty(PublicClass.chatkinds) && chatkinds.Length != 0)
                    {
                        foreach (string chatkindsgroup in chatkinds)
                        {
                            // Empty groups, e.g. from a trailing "|", are skipped.
                            if (!string.IsNullOrEmpty(chatkindsgroup))
                            {
                                var arr_ck = chatkindsgroup.Split(',');

                                DynamicCol dcol = new DynamicCol();

                                dcol.column = Convert.ToInt32(arr_ck[0]);
                                dcol.width = Convert.ToInt32(arr_ck[1]);

                                DynamicCols.Add(dcol);
                            }

                        }
                    }
                }
            }
            catch (Exception err)
            {
                Logger.ReportException("initDyanimcCol" + err.ToString());
            }
            finally
            {
                // The finally block runs even after a parse error, so visibility is applied to
                // whatever columns were added. With no sidcolumns setting, the first three columns
                // are made visible and the rest keep their current flag; otherwise a column is
                // visible only if its number is in the comma list.
                if (string.IsNullOrEmpty(PublicClass.sidcolumns))
                {
                    DynamicCols.Take(3).ToList().ForEach(o => o.visible = true);
                }
                else
                {
                    String[] cols = PublicClass.sidcolumns.Split(',');

                    DynamicCols.ForEach(delegate(DynamicCol o)
                    {
                        o.visible = cols.Contains(o.column.ToString());
                    });
                }
            }
        }

        private void KeyWord_OpenFolder(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            // The filter lets the dialog list only legacy .xls workbooks.
            fileDialog.Filter = "EXCEL(*.xls)|*.xls";
            DialogResult dialogResult;
            bool bDialogResult;

            dialogResult = fileDialog.ShowDialog();
            bDialogResult = (dialogResult == DialogResult.OK);

            if (!bDialogResult)
                return;

            // Both strings are escaped for a JavaScript string literal because they are placed
            // inside single quotes in the script below.
            string sFileName = HttpUtility.JavaScriptStringEncode(fileDialog.SafeFileName);
            string sFilePath = HttpUtility.JavaScriptStringEncode(fileDialog.FileName);

            var page = UIEngine.UIViewList[this.Tag as string].Page;
            if (page != null)
                page.RunScript("openfolder(" + string.Concat("'", sFileName, "'", ",", "'", sFilePath, "'") + ");");

            fileDialog.Dispose();
        }

        private void KeyWord_GetKeyWords(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            StringBuilder sb;
            sb = new StringBuilder();
            // Each TempType value becomes {id:'n',text:'name'}, where name comes from its
            // TempTypeAttribute; the doubled braces are literal braces in AppendFormat.
            foreach (SeniorKeywordData.TempType tempType in System.Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                string strTempType = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(tempType).Name;
                sb.AppendFormat("{{id:'{0}',text:'{1}'}},", (int)tempType, HttpUtility.JavaScriptStringEncode(strTempType));
            }
            // Removes the trailing comma after the last entry; with no enum values nothing is
            // removed.
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            string keywords = "{Keywords:" + sb.ToString() + "}";

            var page = UIEngine.UIViewList[this.Tag as string].Page;
            if (page != null)
                page.RunScript("GetKeyWords(" + keywords + ");");
        }

        private void KeyWordLoadReport_GetReportData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // BeginInvoke runs the load on a thread-pool thread so the V8 handler returns without
            // waiting.
            new Action(LoadKeywordReportData).BeginInvoke(null, null);
        }

        private void Report_GetData(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            new Action(LoadReportData).BeginInvoke(null, null);
        }

        /// <summary>
        /// Expects two arguments, each a comma list of URL-encoded "key|value" pairs, e.g.
        /// "name|Tom,city|A%2CB" gives name=Tom and city=A,B. The encoding lets commas and bars
        /// appear inside keys or values.
        /// </summary>
        private void Report_Data(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            Func<string[], Dictionary<string, string>> fs;
            Dictionary<string, string> sidPara, searchPara;

            string[] firPara, secPara;

            if (e.Arguments.Length != 2)
            {
                MessageBox.Show(this, "Invalid parameters.");
                return;
            }

            firPara = e.Arguments[0].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            secPara = e.Arguments[1].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);


            fs = (strPara) =>
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();

                for (int i = 0; i < strPara.Length; i++)
                {
                    string[] key = strPara[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // Pieces without exactly one key and one non-empty value are ignored.
                    if (key.Length != 2)
                        continue;

                    string k = HttpUtility.UrlDecode(key[0]), v = HttpUtility.UrlDecode(key[1]);

                    // Empty keys are dropped, and on duplicates the first value is kept.
                    if (k.Length > 0 && !dic.ContainsKey(k))
                        dic.Add(k, v);
                }

                return dic;
            };

            sidPara = fs(firPara);
            searchPara = fs(secPara);

            // Key 1 holds the first argument's parameters and key 2 the second's, as passed to
            // InnerReportData.
            Dictionary<int, Dictionary<string, string>> dicPara = new Dictionary<int,Dictionary<string,string>>(){ { 1, sidPara }, {2, searchPara} };

            new Action(() => InnerReportData(dicPara)).BeginInvoke(null, null);

        }

        const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Sequential layout with Pack = 1 mirrors the Win32 COPYDATASTRUCT so that GetLParam can
        /// read the sender's block; lpData is marshaled as an ANSI string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        /// <summary>
        /// Handles text commands from other processes: "show", "report|a|b|c", "refresh" and
        /// "close". Every message, handled or not, still goes on to base.WndProc, and any exception
        /// is logged instead of being thrown.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    COPYDATASTRUCT cds;
                    Type mytype;

                    cds = new COPYDATASTRUCT();

                    mytype = cds.GetType();

                    cds = (COPYDATASTRUCT)m.GetLParam(mytype);

                    if (cds.lpData == "show")
                    {
                        //窗口最小化重绘，导致Bug404，故做此特殊处理;

                        if (this.WindowState == FormWindowState.Minimized)
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                        else
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }

                        this.BringToFront();
                        this.Activate();
                    }
                    else if (cds.lpData.StartsWith("report|"))
                    {
                        // RemoveEmptyEntries means an empty field, as in "report||2|x", shrinks
                        // the array and the command is ignored.
                        string[] para = cds.lpData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                        if (para.Length == 4)
                        {
                            int para1, para2;

                            // A part that does not parse leaves the value at 0, and ShowReport is
                            // still called.
                            int.TryParse(para[1], out para1);
                            int.TryParse(para[2], out para2);

                            ShowReport(para1, para2, para[3]);
                        }
                    }
                    else if (cds.lpData == "refresh")
                    {
                        RefreshReport();
                    }
                    else if (cds.lpData == "close")
                    {
                        Close();
                    }
                }

                base.WndProc(ref m);
            }
            catch (Exception err)
            {
                Logger.ReportException("frmguanXinDuExcel wndProc Error:" + err.ToString());
            }
        }
    }
}
