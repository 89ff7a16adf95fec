/*
 * Prepares data for the report page. CreaJsonStr turns a list of daily or hourly aggregates into a
 * JSON array in which every value is a string. GetReportType maps a numeric string to a
 * ReportType. dyHead fills dynamicCols once from PublicClass.chatkinds and then marks which
 * columns are visible according to PublicClass.disChatNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium;
using Chromium.Remote;
using CymeRia.Code.ReportModel;
using CymeRia.Code.ReportData;
using CymeRia.AnalysisNoModule;
using KeyWordsSearch;
using CymeRia.Code;
using static CymeRia.Code.TaskPage;

namespace CymeRia
{
    public partial class frmPriteTra : HtmlUIForm
    {
        // 生成数据json字符串
        string CreaJsonStr<T>(TimeType tt, List<T> cols) where T : Colligate, new()
        {
            // A TimeType other than Date or Hour returns an empty string.
            string sBuilder = string.Empty;
            if (tt == TimeType.Date)
            {
                // When tt is Date the list must really be a List<ColligateDate>, because the "as"
                // cast gives null for any other list type.
                List<ColligateDate> daytimes = cols as List<ColligateDate>;
                sBuilder = "[";
                foreach (ColligateDate item in daytimes)
                {
                    sBuilder += "{";
                    sBuilder += "\"daytime\":" + "\"" + item.daytime + "\",";
                    sBuilder += "\"vc\":" + "\"" + item.vc + "\",";
                    sBuilder += "\"uv\":" + "\"" + item.uv + "\",";
                    sBuilder += "\"pv\":" + "\"" + item.pv + "\",";
                    sBuilder += "\"rc\":" + "\"" + item.rc + "\",";
                    sBuilder += "\"ic\":" + "\"" + item.ic + "\",";
                    sBuilder += "\"ec\":" + "\"" + item.ec + "\",";
                    if (item.sidkind != null)
                    {
                        foreach (var kv in item.sidkind)
                        {
                            // Each sidkind entry adds one extra field after the fixed fields, with
                            // its key used as the field name.
                            sBuilder += "\"" + kv.Key + "\"" + ':' + "\"" + kv.Value + "\",";
                        }
                    }
                    // Trimming removes the comma after the last field, so each object closes as
                    // {...,"ec":"..."}.
                    sBuilder = sBuilder.TrimEnd(',');
                    sBuilder += "},";
                }
                // An empty list leaves only "[" here, so the result is "[]".
                sBuilder = sBuilder.TrimEnd(',');
                sBuilder += "]";
            }

            else if (tt == TimeType.Hour)
            {
                List<ColligateHour> hours = cols as List<ColligateHour>;
                sBuilder = "[";
                foreach (ColligateHour item in hours)
                {
                    sBuilder += "{";
                    // The hour is written under the "daytime" key, so hourly and daily arrays use
                    // the same field names.
                    sBuilder += "\"daytime\":" + "\"" + item.hour + "\",";
                    sBuilder += "\"vc\":" + "\"" + item.vc + "\",";
                    sBuilder += "\"uv\":" + "\"" + item.uv + "\",";
                    sBuilder += "\"pv\":" + "\"" + item.pv + "\",";
                    sBuilder += "\"rc\":" + "\"" + item.rc + "\",";
                    sBuilder += "\"ic\":" + "\"" + item.ic + "\",";
                    sBuilder += "\"ec\":" + "\"" + item.ec + "\",";
                    if (item.sidkind != null)
                    {
                        foreach (var kv in item.sidkind)
                        {
                            sBuilder += "\"" + kv.Key + "\"" + ':' + "\"" + kv.Value + "\",";
                        }
                    }
                    sBuilder = sBuilder.TrimEnd(',');
                    sBuilder += "},";
                }
                sBuilder = sBuilder.TrimEnd(',');
                sBuilder += "]";
            }
            return sBuilder;

        }

        ReportType GetReportType(string type)
        {
            // Flux is returned when no enum value's integer text equals the input, so "2" matches
            // the value 2 but "02" does not.
            var rt = ReportType.Flux;
            foreach (ReportType item in Enum.GetValues(typeof(ReportType)))
            {
                if (((int)item).ToString().Equals(type))
                {
                    rt = item;
                }
            }

            return rt;
        }

        /// <summary>
        /// 【尽量在新线程使用】 报告初始化刷新动态表头
        /// </summary>
        void dyHead()
        {
            try
            {
                // Parsing happens only while dynamicCols is empty, so repeated calls do not add
                // duplicate columns.
                if (dynamicCols.Count == 0)
                {
                    // Each '|' entry is "SID,name", where the name is Base64 of UTF-8 text.
                    string[] str = PublicClass.chatkinds.Split('|');
                    if (!string.IsNullOrEmpty(PublicClass.chatkinds) && str.Length > 0)
                    {
                        foreach (var item in str)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                string[] sp = item.Split(',');
                                DynamicCol dc = new DynamicCol();
                                // A bad number, bad Base64 or a missing comma jumps to the catch,
                                // and columns added before the failure are kept.
                                dc.SID = Convert.ToInt32(sp[0]);
                                dc.ChineseName = Encoding.UTF8.GetString(Convert.FromBase64String(sp[1]));
                                dynamicCols.Add(dc);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PublicClass.MessageEx(@"动态表头参数错误：" + ex.Message);
            }
            finally
            {

                // The finally block also runs after a parse error, so visibility is applied to
                // whatever columns were loaded.
                if (string.IsNullOrEmpty(PublicClass.disChatNames))
                {
                    // When no names are configured, the first three columns are made visible.
                    dynamicCols.Take(3).ToList().ForEach(o => o.QuoteVisiable = true);
                }
                else
                {
                    // Otherwise a column is shown only when its ChineseName exactly equals one of
                    // the comma-separated names, and no flag is reset to false here.
                    var sInfo = PublicClass.disChatNames.Split(',');
                    foreach (var item in dynamicCols)
                    {
                        if (sInfo.Contains(item.ChineseName))
                        {
                            item.QuoteVisiable = true;
                        }
                    }
                }
            }
        }
    }




}
