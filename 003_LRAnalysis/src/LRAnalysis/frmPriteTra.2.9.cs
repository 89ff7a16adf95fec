/*
 * Code for the report form that turns lists of report records into a JSON string plus a list of
 * axis labels, which the caller passes in by ref, and that reloads the report when the report type
 * changes. The hourly builders group records by hour_str and sum each counter into one row per
 * group. They add each record's hour label and then remove duplicate labels. The daily and source
 * builders serialize the records as they are and add one label per record. The report-type handler
 * stores the chosen type and starts backgroundWorker1.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using LRAnalysis.Code;
using Chromium.Remote.Event;
using Chromium.WebBrowser;
using Chromium;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportControl;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 更改报表类型
        /// </summary>
        private void ChangedReportTypeHandler(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Changes that arrive before isLoadFinish is set are ignored, so no reload starts
            // while the page is still loading.
            if (isLoadFinish)
            {
                // The combo value is parsed as an int and cast to ReportType, so a value that is
                // not numeric makes int.Parse throw.
                ReportType = (ReportModel.ReportType)int.Parse(GetElementById("cmbReportType").GetValue().ToString());
                this.RunWorker(this.backgroundWorker1);
            }
        }

        #region 流量
        /// <summary>
        /// 小时
        /// </summary>
        private void CreateFluxHour(List<FluxHour> infos, ref List<string> hours, ref string data)
        {
            List<Flux> list = new List<Flux>();
            if (infos != null && infos.Count > 0)
            {
                // Groups keep the order in which each hour_str first appears, so the output rows
                // follow the input order.
                var hour_list = infos.GroupBy(a => a.hour_str);
                foreach (var k in hour_list)
                {
                    Flux fm = new Flux();
                    fm.vc = 0;
                    fm.uv = 0;
                    fm.ip = 0;
                    fm.pv = 0;
                    fm.br = 0;
                    fm.stay = 0;

                    // Every record in the group overwrites fm.hour, so the row takes the label of
                    // the group's last record. For example, three records in group "08" with vc 2,
                    // 3 and 5 give one row with vc 10.
                    foreach (var m in k)
                    {
                        fm.hour = m.hourtime.ToHourSpan_Str();
                        // A label is added for every record, not every group, so the same label
                        // can be added more than once until Distinct runs below.
                        if (hours != null) { hours.Add(fm.hour); }
                        fm.vc += m.vc;
                        fm.uv += m.uv;
                        fm.ip += m.ip;
                        fm.pv += m.pv;
                        fm.br += m.br;
                        fm.stay += m.stay;
                    }
                    list.Add(fm);
                }
                if (hours != null)
                    hours = hours.Distinct().ToList();
            }
            // A null or empty infos skips grouping, so an empty list is serialized.
            data = list.JsonSerializer<List<Flux>>();
        }
        /// <summary>
        /// 日
        /// </summary>
        private void CreateFluxDate(List<FluxDate> infos, ref List<string> hours, ref string data)
        {
            // The serialized records and the labels keep the same order, one label for each
            // record's daytime.
            data = infos.JsonSerializer<List<FluxDate>>();
            foreach (var v in infos)
            {
                hours.Add(v.daytime.ToDate_Str());
            }
        } 
        /// <summary>
        /// 渠道
        /// </summary>
        private void CreateFluxSource(List<FluxSource> infos, ref List<string> hours, ref string data)
        {
            data = infos.JsonSerializer<List<FluxSource>>();
            foreach (var v in infos)
            {
                // The source name is the label, so two records with the same source give two equal
                // labels.
                hours.Add(v.source);
            }
        }
        #endregion
        #region 对话
        /// <summary>
        /// 小时
        /// </summary>
        private void CreateChatHour(List<ChatHour> infos, ref List<string> hours, ref string data)
        {
            List<Chat> list = new List<Chat>();
            if (infos != null && infos.Count > 0)
            {
                // This has the same grouping as the flux hourly builder, but it sums the chat
                // counters.
                var hour_list = infos.GroupBy(a => a.hour_str);
                foreach (var k in hour_list)
                {
                    Chat fm = new Chat();
                    fm.vc = 0;
                    fm.cc = 0;
                    fm.gcc = 0;
                    fm.bcc = 0;
                    fm.ecc = 0;
                    fm.vnm = 0;
                    fm.snm = 0;
                    fm.sna = 0;

                    foreach (var m in k)
                    {
                        fm.hour = m.hourtime.ToHourSpan_Str();
                        if (hours != null) { hours.Add(fm.hour); }
                        fm.vc += m.vc;
                        fm.cc += m.cc;
                        fm.gcc += m.gcc;
                        fm.bcc += m.bcc;
                        fm.ecc += m.ecc;
                        fm.vnm += m.vnm;
                        fm.snm += m.snm;
                        fm.sna += m.sna;
                    }
                    list.Add(fm);
                }
                if (hours != null)
                    hours = hours.Distinct().ToList();
            }
            data = list.JsonSerializer<List<Chat>>();
        }
        /// <summary>
        /// 日
        /// </summary>
        private void CreateChatDate(List<ChatDate> infos, ref List<string> hours, ref string data)
        {
            data = infos.JsonSerializer<List<ChatDate>>();
            foreach (var v in infos)
            {
                hours.Add(v.daytime.ToDate_Str());
            }
        }
        #endregion
        #region 综合
        /// <summary>
        /// 小时
        /// </summary>
        private void CreateColigateHour(List<ColligateHour> infos, ref List<string> hours, ref string data)
        {
            // The rows reuse the ColligateHour type, so each summed row has the same shape as the
            // input records.
            List<ColligateHour> list = new List<ColligateHour>();
            if (infos != null && infos.Count > 0)
            {
                var hour_list = infos.GroupBy(a => a.hour_str);
                foreach (var k in hour_list)
                {
                    ColligateHour fm = new ColligateHour();
                    fm.vc = 0;
                    fm.uv = 0;
                    fm.pv = 0;
                    fm.rc = 0;
                    fm.ic = 0;
                    fm.ec = 0;

                    foreach (var m in k)
                    {
                        fm.hour = m.hourtime.ToHourSpan_Str();
                        if (hours != null)
                        {
                            hours.Add(fm.hour);
                        }
                        else
                        {
                            hours = new List<string>();
                        }
                        fm.vc += m.vc;
                        fm.uv += m.uv;
                        fm.pv += m.pv;
                        fm.rc += m.rc;
                        fm.ic += m.ic;
                        fm.ec += m.ec;
                        // sidkind is not summed. Each row keeps the value from the last record in
                        // its group.
                        fm.sidkind = m.sidkind;
                    }
                    list.Add(fm);
                }
                if (hours != null)
                    hours = hours.Distinct().ToList();
            }
            // Here the rows go to CreateChatLineHtml with TimeType.Hour instead of being
            // serialized directly like the other builders do.
            data = CreateChatLineHtml(TimeType.Hour, list);
        }
        #endregion
    }
}
