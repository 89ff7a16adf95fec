/*
 * Part of a form that hosts an HTML page in a Chromium view. Its methods turn report rows into
 * JSON text for the page, pick a report type from a report header string, build the dynamic column
 * choices and handle callbacks raised from page script. Callbacks either send results back through
 * ExecuteWebJs or start longer work on a thread-pool thread with BeginInvoke. LoadDynamicCols
 * fills the shared comlists only while it is empty, then sets each column's IsNeed flag from
 * ReportHeadModel.dynamiccols. BchWriteReportFile turns two comma lists from the page into
 * key/value conditions and passes them to GenerateLogReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Chromium.WebBrowser.Event;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 把数据加载到front页面
        /// </summary>
        /// <typeparam name="T">need 继承至 Colligate</typeparam>
        /// <param name="colligates"></param>
        /// <returns></returns>
        private string BindData<T>(TimeType timetype, List<T> colligates) where T : Colligate, new()
        {
            // If timetype is neither Date nor Hour, the empty string is returned.
            string returnjson = String.Empty;
            if (timetype == TimeType.Date)
            {
                // The caller must pass a List<ColligateDate> with TimeType.Date, because the as
                // cast yields null for any other list type.
                List<ColligateDate> dates = colligates as List<ColligateDate>;

                returnjson = "[";
                foreach (var c in dates)
                {
                    returnjson += "{";
                    // The date is written as a quoted JSON string. The counters after it are
                    // written unquoted, as numbers.
                    returnjson += $"\"date\":\"{c.daytime}\",";
                    returnjson += $"\"visits\":{ c.vc},";
                    returnjson += $"\"uvs\":{ c.uv},";
                    returnjson += $"\"pvs\":{ c.pv},";
                    returnjson += $"\"newuvs\":{ c.rc},";
                    returnjson += $"\"ipuvs\":{ c.ic},";
                    returnjson += $"\"rebounds\":{ c.ec},";
                    // Each sidkind entry adds one extra property, named by its key, after the
                    // fixed fields.
                    if (c.sidkind != null)
                    {
                        foreach (var kv in c.sidkind)
                        {
                            returnjson += $"\"{kv.Key}\":{kv.Value},";
                        }
                    }
                    // This drops the comma left by the last property before the object is closed,
                    // so "rebounds":3, becomes "rebounds":3}.
                    returnjson = returnjson.TrimEnd(',');
                    returnjson += "},";
                }
                // This drops the comma after the last object. For an empty list the result is
                // "[]", because trimming "[" removes nothing.
                returnjson = returnjson.TrimEnd(',');
                returnjson += "]";
            }
            else if (timetype == TimeType.Hour)
            {
                // Same layout as the date branch, with an "hour" field in place of "date".
                List<ColligateHour> hours = colligates as List<ColligateHour>;

                returnjson = "[";
                foreach (var c in hours)
                {
                    returnjson += "{";
                    returnjson +=$"\"hour\":\"{ c.hour}\",";
                    returnjson +=$"\"visits\":{ c.vc},";
                    returnjson +=$"\"uvs\":{ c.uv},";
                    returnjson +=$"\"pvs\":{ c.pv},";
                    returnjson +=$"\"newuvs\":{ c.rc},";
                    returnjson +=$"\"ipuvs\":{ c.ic},";
                    returnjson +=$"\"rebounds\":{ c.ec},";
                    if (c.sidkind != null)
                    {
                        foreach (var kv in c.sidkind)
                        {
                            returnjson += $"\"{kv.Key}\":{kv.Value},";
                        }
                    }
                    returnjson = returnjson.TrimEnd(',');
                    returnjson += "},";
                }
                returnjson = returnjson.TrimEnd(',');
                returnjson += "]";
            }
            return returnjson;
        }

        /// <summary>
        /// 根据报表头信息判断报表类型
        /// </summary>
        /// <param name="reportheadJson"></param>
        /// <returns></returns>
        private ReportType GetReportType(string reportheadJson)
        {
            // Flux is returned when no enum value's number is found in the header.
            ReportType type = ReportType.Flux;

            // The first enum value whose integer text occurs anywhere in the header wins. This is
            // a substring test, so a value of 1 would also match a header that only contains "10".
            foreach (ReportType rt in Enum.GetValues(typeof(ReportType)))
            {
                var flag = false;
                int index = 0;
                switch (rt)
                {
                    case ReportType.Flux:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    case ReportType.Visitors:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    case ReportType.SourceSidkind:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    case ReportType.Engine:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    case ReportType.Webs:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    case ReportType.Conversations:
                        index = (int)rt;
                        flag = reportheadJson.Contains(index.ToString());
                        break;
                    // Any other enum member never sets the flag, so it can only come back as the
                    // Flux default.
                    default:
                        break;
                }
                if (flag)
                {
                    type = rt;
                    break;
                }
            }

            return type;
        }

        /// <summary>
        /// 加载综合数据动态列配置数据
        /// </summary>
        private void LoadDynamicCols()
        {
            try
            {
                // The list is parsed only once. Later calls keep the existing entries and only
                // reset their IsNeed flags in the finally block.
                if (comlists.Count == 0)
                {
                    // chatkinds holds entries separated by '|', each written as "sid,name".
                    string[] colStrs = PublicClass.chatkinds.Split('|');
                    if (!String.IsNullOrEmpty(PublicClass.chatkinds) && colStrs.Length > 0)
                    {
                        foreach (var s in colStrs)
                        {
                            if (!String.IsNullOrEmpty(s))
                            {
                                // A non-numeric sid or an entry without a name throws here.
                                // Parsing stops, the entries already added are kept and the
                                // message is shown.
                                var strs = s.Split(',');
                                var colModel = new DynamicCol()
                                {
                                    Sid = Convert.ToInt32(strs[0]),
                                    Sidname = strs[1]
                                };

                                comlists.Add(colModel);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsgInBox($"{Strings.Test}:{ex.Message}");
            }
            finally
            {

                // This runs even after a parse failure, so the flags are applied to whatever
                // columns were loaded.
                if (String.IsNullOrEmpty(ReportHeadModel.dynamiccols))
                {
                    // With no saved selection, the first three columns are marked as needed. The
                    // rest keep their current flags.
                    comlists.Take<DynamicCol>(3).ToList().ForEach(item => item.IsNeed = true);
                }
                else
                {
                    string[] cols = ReportHeadModel.dynamiccols.Split(',');
                    // Each column's flag is set by whether its Sid appears in the comma list. For
                    // example, "2,5" marks Sid 2 and Sid 5 and clears every other column.
                    comlists.ForEach(item => item.IsNeed = cols.Contains(item.Sid.ToString()));
                }
            }
        }

        /// <summary>
        /// 打开在Excel文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnOpenFolder(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "文件选择";

            string filename, path;

            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            filename = ofd.FileName;
            path = ofd.InitialDirectory;

            // The script runs only when the view has a focused frame.
            if (this.WebView.GetFocusedFrame() != null)
            {
                // The file name and path are inserted directly into single-quoted JavaScript
                // string literals.
                this.ExecuteWebJs($"OpenFolder('{filename}','{path}')");
            }

            ofd.Dispose();
        }

        /// <summary>
        /// 绑定高级模板列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnNotes(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            StringBuilder sb = new StringBuilder();

            // One JSON object is added per TempType member. code is the member's integer value and
            // name comes from its TempTypeAttribute.
            foreach (SeniorKeywordData.TempType tp in Enum.GetValues(typeof(SeniorKeywordData.TempType)))
            {
                var tempname = SeniorKeywordData.GetCustomAttribute<SeniorKeywordData.TempTypeAttribute>(tp);
                sb.Append(string.Concat("{\"code\":", (int)tp, ",\"name\":\"", tempname.ToString(), "\"},"));
            }

            bool tempBool = sb.Length > 0;

            if (tempBool)
            {
                // This drops the trailing comma. When no members were added, nothing is removed.
                sb.Remove(sb.Length - 1, 1);
            }
            // The template list is placed between Strings.notes and Strings.tempV, which together
            // form the full argument passed to BindSeniorTemplates.
            string tempString = Strings.notes + sb.ToString() + Strings.tempV;


            this.ExecuteWebJs($"BindSeniorTemplates({tempString})");
        }

        void BtnGetColligateData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // BeginInvoke runs the load on a thread-pool thread, so the page callback returns at
            // once.
            new Action(LoadColligateData).BeginInvoke(null, null);
        }

        void BtnGetAnalysisData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            new Action(LoadAnalysisData).BeginInvoke(null, null);
        }

        void BchWriteReportFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            Dictionary<int, Dictionary<string, string>> dicPara;

            string[] arraynonums;
            string[] arraynums;

            // The page must send exactly two arguments. Otherwise the call does nothing.
            var o = (object[])e.Arguments;
            if (o.Length != 2) return;
            var s0 = o[0].ToString();
            var s1 = o[1].ToString();

            // Each argument is a comma list of alternating keys and values. RemoveEmptyEntries
            // drops empty fields, which shifts the pairing of the items that follow.
            arraynonums = s0.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            arraynums = s1.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);


            Func<string[], Dictionary<string, string>> finfun = (item) =>
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                // Items are paired in order and an odd trailing item is ignored, so ["a","1","b"]
                // gives {a:"1"}. A repeated key makes Add throw.
                for (int i = 0; i < item.Length - 1; i += 2)
                {
                    result.Add(item[i], item[i + 1]);
                }
                return result;
            };

            var non = finfun(arraynonums);
            var num = finfun(arraynums);


            // Key 1 holds the pairs from the first argument and key 2 holds the pairs from the
            // second.
            dicPara = new Dictionary<int, Dictionary<string, string>>()
                  {
                     { 1,non},
                     {2, num}
                  };

            new Action(() =>
            {
                // GenerateLogReport receives both condition sets and a reference to this form.
                var glr = new GenerateLogReport()
                {
                    calcuteWhere = dicPara,
                    frm = this
                };

                // The report is generated on a thread-pool thread, so this callback returns before
                // generation finishes.
                glr.GenerateReport();
            }).BeginInvoke(null, null);
        }
    }
}
