/*
 * Finishes a background report request on the form by unpacking the worker's result, a tuple of an
 * action array, a JSON string and a byte array, and branching on the first action. A DownLoadExecl
 * action writes the byte array to a file the user picks and then opens that file. Every other
 * action names a ReportModel.ReportType member. Such a type either rebuilds chart text from rows
 * that are queried here or deserialized from the array, or forwards JSON to the page's refreshGrid
 * script. Chart branches only build strData, and one shared step after the switch sends it to
 * refreshChart, so grid-only branches leave the chart as it was. Any exception is caught and its
 * text handed to SetString.
 */
#region 引用
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Data.SQLite;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using Net.HtmlUI;
using Newtonsoft.Json;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportData;
using LRAnalysis.Code.ReportModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using ReportModel = LRAnalysis.Code.ReportModel;
#endregion

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 处理请求
        /// <summary>
        /// 根据前台请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The try covers every step. A bad cast, an unknown enum name, an index past the end
            // of the action array, a JSON or date parse error, or a file write failure therefore
            // ends in SetString instead of escaping the event handler.
            try
            {
                // sender is the worker that raised the event, and only the Colligate branches use
                // it, passing it on to their data calls. Because the cast uses as, a sender of
                // another type gives null here instead of throwing.
                BackgroundWorker bWorker = sender as BackgroundWorker;
                // The Result property of RunWorkerCompletedEventArgs throws when the work failed,
                // so the error check must come before e.Result is read. On failure the only action
                // is closing the loading dialog, and the user sees no message.
                if (e.Error != null)
                {
                    OnInvokeScript(this, "hideLoadDialog()");
                    return;
                }
                // Result must be a Tuple<string[], string, byte[]>. Item1 is the action array
                // whose first entry picks the branch, Item2 is JSON text for the server-backed
                // grid branches, and Item3 holds file bytes for an export. A result of any other
                // type throws InvalidCastException, handled by the catch. A cancelled worker also
                // makes Result throw.
                var tuple = (Tuple<string[], string, byte[]>)e.Result;
                string[] actions = tuple.Item1;
                // Only arrays with at least two entries are handled. An array with one entry or
                // none does nothing at all, including no refreshChart call.
                if (actions.Length > 1)
                {
                    // These four buffers are filled through ref by the Get...DataText helpers.
                    // lstText and strCode take the main series and its axis text. lstText2 and
                    // strCode2 take the comparison series, used when two periods are shown side by
                    // side.
                    List<string> lstText = new List<string>();
                    string strCode = string.Empty;
                    List<string> lstText2 = new List<string>();
                    string strCode2 = string.Empty;
                    // strData stays empty unless a chart branch builds it, and the check after the
                    // switch relies on that emptiness to decide whether refreshChart runs.
                    string strData = string.Empty;

                    // actions[0] is either the literal DownLoadExecl or the name of a
                    // ReportModel.ReportType member. Both this switch and Enum.Parse below match
                    // names case-sensitively.
                    switch (actions[0])
                    {
                        // Export layout is {DownLoadExecl, report type name, period, part code},
                        // and the file contents come from tuple.Item3, not from the array.
                        case "DownLoadExecl":
                            // The loading dialog is hidden first, so every early return below
                            // leaves the page without it and only shows a popup.
                            OnInvokeScript(this, "hideLoadDialog()");
                            // With fewer than three entries there is no period value, so the
                            // export is refused with the ExportFailed text passed to the page's
                            // SurePopup script.
                            if (actions.Length < 3)
                            {
                                // The popup text comes from LanguageHelper for the Language of the
                                // MDI parent, so messages follow the same language setting as the
                                // rest of the application.
                                OnInvokeScript(this, "SurePopup('" + LanguageHelper.GetLanguage(this.MdiParent.Language, "ExportFailed") + "')");
                                return;
                            }

                            // Enum.Parse turns the second entry into a ReportType. A name that is
                            // not a member throws and ends in the catch, so the save dialog is
                            // never shown.
                            var rType = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), actions[1]); //报表类型
                            var volPeriod = actions[2];    //日期或小时的值
                            // A null or empty period also refuses the export. The period is only
                            // checked here and is not used further in this method.
                            if (string.IsNullOrEmpty(volPeriod))
                            {
                                OnInvokeScript(this, "SurePopup('" + LanguageHelper.GetLanguage(this.MdiParent.Language, "ExportFailed") + "')");
                                return;
                            }
                            // The fourth entry is the part code. An empty code leaves the default
                            // file name without a prefix.
                            var partCodeName = actions[3];

                            if (partCodeName != null && partCodeName.Length > 0)
                            {
                                // Worked example: with part code A1, and if the Total text were
                                // Total, the prefix becomes Total(A1)-. A FluxArea export is then
                                // offered as Total(A1)- followed by the FluxArea text.
                                partCodeName = LanguageHelper.GetLanguage(this.MdiParent.Language, "Total") + "(" + partCodeName + ")" +"-";
                            }

                            #region 导出报表

                            //判断导出功能是否有许可
                            if (!PublicClass.LRDownLoadExcelPurview)
                            {
                                // The permission flag is checked only after the type and period
                                // have passed. Without PublicClass.LRDownLoadExcelPurview, the
                                // NoPurviewDownLoadExcel text is shown and nothing is written.
                                OnInvokeScript(this, "SurePopup('" + LanguageHelper.GetLanguage(this.MdiParent.Language, "NoPurviewDownLoadExcel") + "')"); 
                                return;
                            }


                            // A null byte array means the worker produced no file contents. An
                            // empty array is not rejected here and would produce a zero-length
                            // file.
                            if (tuple.Item3 == null)
                            {
                                OnInvokeScript(this, "SurePopup('" + LanguageHelper.GetLanguage(this.MdiParent.Language, "ExportFailed") + "')");
                                return;
                            }
                            // The dialog can be created and shown from this handler because
                            // RunWorkerCompleted is raised back on the synchronization context
                            // that started the worker, normally the UI thread. The filter text
                            // comes from the AllFileTypeFilirt resource and must follow the
                            // description|pattern format, or setting Filter throws
                            // ArgumentException.
                            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                            sfd.Filter = LanguageHelper.GetLanguage(this.MdiParent.Language, "AllFileTypeFilirt");
                            // defaultname stays empty for any report type without a case below,
                            // such as the chart types Flux, Chat or Colligate, and that emptiness
                            // rejects the export.
                            string defaultname = "";
                            // Each listed type maps to a language key with the same name as the
                            // enum member, with two exceptions: OperatorFirstNew and OperatorInNew
                            // use the keys FirstTimer and BetweenTimes.
                            switch (rType)
                            {
                                // Grid report types by source, domain and area come first. Each
                                // case only sets the localized base file name, which the part-code
                                // prefix is later joined to.
                                case ReportModel.ReportType.FluxSource:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FluxSource");
                                    break;
                                case ReportModel.ReportType.FluxDomain:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FluxDomain");
                                    break;
                                case ReportModel.ReportType.FluxArea:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FluxArea");
                                    break;
                                case ReportModel.ReportType.ChatSource:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatSource");
                                    break;
                                case ReportModel.ReportType.ChatTalkPage:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatTalkPage");
                                    break;
                                case ReportModel.ReportType.ChatArea:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatArea");
                                    break;
                                case ReportModel.ReportType.ChatDepartment:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatDepartment");
                                    break;
                                case ReportModel.ReportType.OperatorQuality:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "OperatorQuality");
                                    break;
                                case ReportModel.ReportType.OperatorTalkEvaluate:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "OperatorTalkEvaluate");
                                    break;
                                case ReportModel.ReportType.OperatorTalkMark:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "OperatorTalkMark");
                                    break;
                                // Here the key differs from the enum member name, so renaming
                                // either the member or the resource key means changing this
                                // mapping too.
                                case ReportModel.ReportType.OperatorFirstNew:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FirstTimer");
                                    break;
                                case ReportModel.ReportType.OperatorInNew:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "BetweenTimes");
                                    break;
                                case ReportModel.ReportType.IntegratedSource:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedSource");
                                    break;
                                case ReportModel.ReportType.IntegratedDomain:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedDomain");
                                    break;
                                case ReportModel.ReportType.IntegratedDepartment:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedDepartment");
                                    break;
                                case ReportModel.ReportType.IntegratedArea:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedArea");
                                    break;
                                // Keyword analysis is exportable, but the chart types Keyword and
                                // KeywordSS have no case and so cannot be exported through this
                                // path.
                                case ReportModel.ReportType.KeywordAnalysis://关键字分析
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "KeywordAnalysis");
                                    break;
                                // Day and time statistics follow. Any new exportable type needs
                                // its own case in this switch, or the export ends with
                                // ExportFailed.
                                case ReportModel.ReportType.FluxDay:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FluxDay");
                                    break;
                                case ReportModel.ReportType.FluxTime:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "FluxTime");
                                    break; 
                                case ReportModel.ReportType.ChatDay:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatDay");
                                    break;
                                case ReportModel.ReportType.ChatTime:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "ChatTime");
                                    break;
                                case ReportModel.ReportType.IntegratedDay:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedDay");
                                    break;
                                case ReportModel.ReportType.IntegratedTime:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "IntegratedTime");
                                    break;
                                // The Voice cases close the list. They are the same four Voice
                                // types that the grid pass-through group below forwards from
                                // tuple.Item2.
                                case ReportModel.ReportType.VoiceDay:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "VoiceDay");
                                    break;
                                case ReportModel.ReportType.VoiceTime:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "VoiceTime");
                                    break;
                                case ReportModel.ReportType.VoiceSource:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "VoiceSource");
                                    break;
                                case ReportModel.ReportType.VoiceDomain:
                                    defaultname = LanguageHelper.GetLanguage(this.MdiParent.Language, "VoiceDomain");
                                    break;
                            }
                            // This guard catches types without a case above, and also a language
                            // lookup that returned empty text for a listed type.
                            if (string.IsNullOrEmpty(defaultname))
                            {
                                OnInvokeScript(this, "SurePopup('" + LanguageHelper.GetLanguage(this.MdiParent.Language, "ExportFailed") + "')");
                                return;
                            }
                            // The combined name is only the suggestion shown in the dialog, and
                            // the user can edit it before saving.
                            sfd.FileName = partCodeName + defaultname;
                            // Cancelling the dialog skips the write without any message. The
                            // loading dialog was already hidden above, so the page is left idle.
                            if (sfd.ShowDialog() == DialogResult.OK)
                            {
                                string file = sfd.FileName;
                                // FileMode.Create overwrites an existing file of that name; the
                                // dialog's default OverwritePrompt asks first. The using block
                                // disposes the stream even if Write throws.
                                using (FileStream stream = new FileStream(file, FileMode.Create))
                                {
                                    // The whole byte array from the worker is written in one call,
                                    // so the file on disk is an exact copy of tuple.Item3.
                                    stream.Write(tuple.Item3, 0, tuple.Item3.Length);
                                    stream.Close();
                                }

                                // Process.Start with a file path opens it with the program the
                                // shell associates with its extension. If that fails, the
                                // exception reaches the catch after the file has already been
                                // written.
                                Process.Start(file);
                            }

                            #endregion
                            
                            break;
                        // Every other first entry must be a ReportType member name. An unknown
                        // name makes Enum.Parse throw, so the request ends in the catch with
                        // nothing refreshed.
                        default:
                            var rType1 = (ReportModel.ReportType)Enum.Parse(typeof(ReportModel.ReportType), actions[0]);
                            
                            // Live-query group: these seven types need exactly four entries,
                            // {type, time-type flag, date range, rTime}. With any other length the
                            // type falls through the else-if chain below. None of the later
                            // conditions name these seven types, so nothing is refreshed in that
                            // case.
                            if ((rType1 == ReportModel.ReportType.Flux
                                || rType1 == ReportModel.ReportType.Chat
                                || rType1 == ReportModel.ReportType.Colligate
                                || rType1 == ReportModel.ReportType.Keyword
                                || rType1 == ReportModel.ReportType.OperatorFirst
                                || rType1 == ReportModel.ReportType.AllOperator
                                || rType1 == ReportModel.ReportType.SeniorKeyword) && actions.Length == 4)
                            {
                                // The flag is compared with the text 0. A value of 0 selects daily
                                // rows, and any other text, such as 1, selects hourly rows.
                                var timeType = actions[1].Equals(0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                string rTime = string.Empty;
                                DateTime startTime, endTime;
                                // SplitDateRange fills startTime and endTime from the single range
                                // string in actions[2]. The same pair is used by every data call
                                // in this group.
                                PublicClass.SplitDateRange(actions[2], out startTime, out endTime);
                                rTime = actions[3];

                                // Flux, Chat and Colligate run their queries right here, inside
                                // the completion handler on the UI thread, and turn the rows into
                                // chart text. The Keyword and operator types return JSON for the
                                // grid instead.
                                if (rType1 == ReportModel.ReportType.Flux)
                                {
                                    #region 流量统计
                                    // Exactly one of the two branches runs, because timeType is
                                    // always either Date or Hour.
                                    if (timeType == ReportModel.TimeType.Date)
                                    {
                                        var data = FluxData.GetTrafficDate(startTime, endTime);
                                        // The text helper works on lstText and strCode through
                                        // ref, starting from the empty values set above, and its
                                        // output is what the payload below is built from.
                                        GetFluxDateDataText(data, ref lstText, ref strCode);
                                    }
                                    else if (timeType == ReportModel.TimeType.Hour)
                                    {
                                        var data = FluxData.GetTrafficHour(startTime, endTime);
                                        GetFluxHourDataText(data, ref lstText, ref strCode);
                                    }

                                    // The chart payload wraps the converted series and a
                                    // strYAxisValue entry holding strCode in single quotes. It is
                                    // sent to refreshChart only after the switch ends.
                                    strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.Chat)
                                {
                                    #region 聊天统计
                                    if (timeType == ReportModel.TimeType.Date)
                                    {
                                        // Same shape as the flux block, using chat rows and their
                                        // own date and hour text helpers.
                                        var data = ChatData.GetChatDate(startTime, endTime);
                                        GetChatDateDataText(data, ref lstText, ref strCode);
                                    }
                                    else if (timeType == ReportModel.TimeType.Hour)
                                    {
                                        var data = ChatData.GetChatHour(startTime, endTime);
                                        GetChatHourDataText(data, ref lstText, ref strCode);
                                    }

                                    strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.Colligate)
                                {
                                    #region 综合统计
                                    if (timeType == ReportModel.TimeType.Date)
                                    {
                                        // The Colligate data calls are the only ones in this
                                        // method that receive the worker, passed on from sender.
                                        var data = ColligateData.GetColligateDate(startTime, endTime,bWorker);
                                        GetColligateDateDataText(data, ref lstText, ref strCode);
                                    }
                                    else if (timeType == ReportModel.TimeType.Hour)
                                    {
                                        var data = ColligateData.GetColligateHour(startTime, endTime, bWorker);
                                        GetColligateHourDataText(data, ref lstText, ref strCode);
                                    }

                                    strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.Keyword)
                                {
                                    #region 关键字
                                    // KeywordData.GetReport builds a JSON string for the range,
                                    // which goes straight to the grid. strData stays empty, so no
                                    // chart refresh follows.
                                    var data = new KeywordData();
                                    var json = data.GetReport(startTime, endTime);
                                    // refreshGrid is only invoked when the loaded page has an
                                    // element with id dynamicField. Otherwise the result is
                                    // dropped without any message.
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.OperatorFirst)
                                {
                                    #region 录入员首条查询
                                    // Operator-first rows follow the keyword pattern: a report
                                    // object queries the range and returns JSON for the grid.
                                    var data = new OperatorFirstData();
                                    var json = data.GetReport(startTime, endTime);
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.AllOperator)
                                {
                                    #region 所有录入员
                                    // AllOperatorData works the same way, covering all operators
                                    // for the same date range.
                                    var data = new AllOperatorData();
                                    var json = data.GetReport(startTime, endTime);
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                    #endregion
                                }
                                else if (rType1 == ReportModel.ReportType.SeniorKeyword)
                                {
                                    #region 高级关键字
                                    // SeniorKeyword runs no query here. Its JSON is already in
                                    // actions[1], where other types carry the time-type flag, so
                                    // the date range parsed above is not used for it.
                                    var json = actions[1];
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                    #endregion
                                }
                            }
                            
                            /* ↓[フロントエンド]缓存数据传递：SQLite ↓ */
                            else if (rType1 == ReportModel.ReportType.FluxSS)
                            {
                                #region 流量统计第一次查询
                                // Cached flux branch: rows arrive as JSON inside the action array
                                // instead of being queried. Three entries mean {FluxSS, flag,
                                // rows} for one period. For daily data, a comparison uses {FluxSS,
                                // flag, rows, comparison rows, first start, second start}.
                                var timeType = actions[1].Equals(0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                if (timeType == ReportModel.TimeType.Date)
                                {
                                    // Length 3 draws a single series. Any other length is treated
                                    // as a comparison, so the array must then carry the extra
                                    // entries read below.
                                    if (actions.Length == 3)
                                    {
                                        // PublicClass.JsonDeserialize turns the cached JSON into
                                        // typed rows, which then go through the same text helper
                                        // as the live query.
                                        var data = PublicClass.JsonDeserialize<List<FluxDate>>(actions[2]);
                                        GetFluxDateDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    }
                                    else
                                    {
                                        var data = PublicClass.JsonDeserialize<List<FluxDate>>(actions[2]);
                                        var data2 = PublicClass.JsonDeserialize<List<FluxDate>>(actions[3]);
                                        // Both start dates are moved back one day before
                                        // alignment: a start string parsed as midnight of some day
                                        // becomes midnight of the previous day. DateTime.Parse
                                        // uses the current culture, so the strings must be in a
                                        // format it accepts.
                                        var arrTime1 = DateTime.Parse(actions[4]).AddDays(-1);
                                        var arrTime2 = DateTime.Parse(actions[5]).AddDays(-1);
                                        // ReArrangeUnit takes both lists by ref and may replace
                                        // either one. The text helpers below must therefore run
                                        // after this call, on the rearranged lists.
                                        ReArrangeUnit(ref data, ref data2, arrTime1, arrTime2);
                                        GetFluxDateDataText(data, ref lstText, ref strCode);
                                        GetFluxDateDataText(data2, ref lstText2, ref strCode2);
                                        // Comparison payload: the second series goes under a c:
                                        // entry and its axis text under strYAxis2Value, next to
                                        // the first series and strYAxisValue.
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "c:" + PublicClass.ToJsStringArry(lstText2) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "'}";
                                    }
                                }
                                else if (timeType == ReportModel.TimeType.Hour)
                                {
                                    if (actions.Length == 3)
                                    {
                                        // Single hourly series, built the same way as the live
                                        // hourly query but from the cached rows.
                                        var data = PublicClass.JsonDeserialize<List<FluxHour>>(actions[2]);
                                        GetFluxHourDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    }
                                    else
                                    {
                                        // The hourly comparison has no date realignment. Both
                                        // lists are converted as they arrive, and only the first
                                        // series text in lstText goes into the payload.
                                        var data = PublicClass.JsonDeserialize<List<FluxHour>>(actions[2]);
                                        GetFluxHourDataText(data, ref lstText, ref strCode);
                                        var data2 = PublicClass.JsonDeserialize<List<FluxHour>>(actions[3]);
                                        // lstText2 is set to null before the second conversion, so
                                        // the helper receives a null list by ref. lstText2 is not
                                        // put into the payload either way.
                                        lstText2 = null;
                                        GetFluxHourDataText(data2, ref lstText2, ref strCode2);
                                        // SetFluxHourDataText<Flux> gets both axis texts and the
                                        // first series list by ref and can change any of them. It
                                        // must run after both conversions and before strData is
                                        // built.
                                        SetFluxHourDataText<Flux>(ref strCode, ref strCode2, ref lstText);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "'}";
                                    }
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatSS)
                            {
                                #region 聊天统计
                                // Cached chat uses the same array layouts as FluxSS, with ChatDate
                                // and ChatHour rows.
                                var timeType = actions[1].Equals(0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                if (timeType == ReportModel.TimeType.Date)
                                {
                                    if (actions.Length == 3)
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ChatDate>>(actions[2]);
                                        GetChatDateDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    }
                                    else
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ChatDate>>(actions[2]);
                                        var data2 = PublicClass.JsonDeserialize<List<ChatDate>>(actions[3]);
                                        // As for flux, the two start dates step back one day and
                                        // ReArrangeUnit aligns the daily lists before conversion.
                                        var arrTime1 = DateTime.Parse(actions[4]).AddDays(-1);
                                        var arrTime2 = DateTime.Parse(actions[5]).AddDays(-1);
                                        ReArrangeUnit(ref data, ref data2, arrTime1, arrTime2);
                                        GetChatDateDataText(data, ref lstText, ref strCode);
                                        GetChatDateDataText(data2, ref lstText2, ref strCode2);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "c:" + PublicClass.ToJsStringArry(lstText2) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "'}";
                                    }
                                }
                                else if (timeType == ReportModel.TimeType.Hour)
                                {
                                    if (actions.Length == 3)
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ChatHour>>(actions[2]);
                                        GetChatHourDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "'}";
                                    }
                                    else
                                    {
                                        // Unlike the flux hourly comparison, no merge step runs
                                        // here. strCode and strCode2 go into the payload exactly
                                        // as the two conversions left them.
                                        var data = PublicClass.JsonDeserialize<List<ChatHour>>(actions[2]);
                                        GetChatHourDataText(data, ref lstText, ref strCode);
                                        var data2 = PublicClass.JsonDeserialize<List<ChatHour>>(actions[3]);
                                        lstText2  = null;
                                        GetChatHourDataText(data2, ref lstText2, ref strCode2);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "'}";
                                    }
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ColligateSS)
                            {
                                #region 综合统计
                                // Cached colligate rows use the same layouts again. Every
                                // colligate payload also carries dymaicCollums, which is the form
                                // field _lstDynamicCol serialized to JSON at the moment the
                                // payload is built.
                                var timeType = actions[1].Equals(0.ToString()) ? ReportModel.TimeType.Date : ReportModel.TimeType.Hour;
                                if (timeType == ReportModel.TimeType.Date)
                                {
                                    if (actions.Length == 3)
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ColligateDate>>(actions[2]);
                                        GetColligateDateDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "',dymaicCollums:" + PublicClass.JsonSerializer(_lstDynamicCol) + "}";
                                    }
                                    else
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ColligateDate>>(actions[2]);
                                        var data2 = PublicClass.JsonDeserialize<List<ColligateDate>>(actions[3]);
                                        var arrTime1 = DateTime.Parse(actions[4]).AddDays(-1);
                                        var arrTime2 = DateTime.Parse(actions[5]).AddDays(-1);
                                        // ReArrangeColligateUnit plays the role ReArrangeUnit
                                        // plays for flux and chat, and also takes both lists by
                                        // ref.
                                        ReArrangeColligateUnit(ref data, ref data2, arrTime1, arrTime2);
                                        GetColligateDateDataText(data, ref lstText, ref strCode);
                                        GetColligateDateDataText(data2, ref lstText2, ref strCode2);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "c:" + PublicClass.ToJsStringArry(lstText2) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "',dymaicCollums:" + PublicClass.JsonSerializer(_lstDynamicCol) + "}";
                                    }
                                }
                                else if (timeType == ReportModel.TimeType.Hour)
                                {
                                    if (actions.Length == 3)
                                    {
                                        var data = PublicClass.JsonDeserialize<List<ColligateHour>>(actions[2]);
                                        GetColligateHourDataText(data, ref lstText, ref strCode);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";strYAxisValue:'" + strCode + "',dymaicCollums:" + PublicClass.JsonSerializer(_lstDynamicCol) + "}";
                                    }
                                    else
                                    {
                                        // The hourly colligate comparison converts both lists
                                        // without realignment and, like chat, sends lstText alone
                                        // together with both axis texts.
                                        var data = PublicClass.JsonDeserialize<List<ColligateHour>>(actions[2]);
                                        var data2 = PublicClass.JsonDeserialize<List<ColligateHour>>(actions[3]);
                                        GetColligateHourDataText(data, ref lstText, ref strCode);
                                        GetColligateHourDataText(data2, ref lstText2, ref strCode2);
                                        strData = "{" + PublicClass.ToJsStringArry(lstText) + ";" + "strYAxisValue:'" + strCode + "'," + "strYAxis2Value:'" + strCode2 + "',dymaicCollums:" + PublicClass.JsonSerializer(_lstDynamicCol) + "}";
                                    }
                                }
                                #endregion
                            }
                            /* ↑[フロントエンド]缓存数据传递：SQLite ↑ */

                            /* ↓补集：与服务器直接通讯的部分 ↓ */
                            else if (rType1 == ReportModel.ReportType.FluxSource)
                            {
                                #region 流量来源
                                // Server-backed grid types: the worker has already fetched the
                                // report, and tuple.Item2 holds its JSON, which is passed to
                                // refreshGrid unchanged. None of these branches set strData, so
                                // the chart stays as it was.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.FluxDomain)
                            {
                                #region 流量域名
                                // Flux by domain uses the same pass-through of tuple.Item2.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.FluxArea)
                            {
                                #region 流量地域
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatSource)
                            {
                                #region 聊天来源
                                // Chat reports by source, visited page, area and department use
                                // the same pass-through.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatTalkPage)
                            {
                                #region 聊天访问页面
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatArea)
                            {
                                #region 聊天地域
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatDepartment)
                            {
                                #region 聊天部门
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorQuality)
                            {
                                #region 聊天质量
                                // Operator quality, evaluation and mark reports also forward
                                // tuple.Item2 exactly as received.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorTalkEvaluate)
                            {
                                #region 聊天评价
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorTalkMark)
                            {
                                #region 聊天打分
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorFirstNew)
                            {
                                #region 录入员首条新
                                // The newer operator reports take their JSON from tuple.Item2, not
                                // from the action array as the OperatorFirstSS branch does.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorInNew)
                            {
                                #region 录入员中间新
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedSource)
                            {
                                #region 按来源来源
                                // Integrated reports by source, domain, department and area follow
                                // the same grid-only pattern.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedDomain)
                            {
                                #region 按域名来源
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedDepartment)
                            {
                                #region 按聊天部门
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedArea)
                            {
                                #region 按聊天地域
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.KeywordAnalysis)
                            {
                                #region 关键词分析
                                // Keyword analysis shares the pass-through. Unlike KeywordSS
                                // below, its JSON comes from Item2.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.FluxDay)
                            {
                                #region 流量日统计
                                // Day and time statistics for flux, chat, integrated and voice
                                // reports follow, and each one is a grid-only refresh.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.FluxTime)
                            {
                                #region 流量时统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatDay)
                            {
                                #region 聊天日统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.ChatTime)
                            {
                                #region 聊天时统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedDay)
                            {
                                #region 综合日统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.IntegratedTime)
                            {
                                #region 综合时统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.VoiceDay)
                            {
                                #region 时速日统计
                                // The voice reports close this group. The group holds exactly the
                                // same types as the export-name switch above, so each type that
                                // can be displayed here can also be exported.
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.VoiceTime)
                            {
                                #region 时速时统计
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.VoiceDomain)
                            {
                                #region 时速域名
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.VoiceSource)
                            {
                                #region 时速来源
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { tuple.Item2 });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.KeywordSS)
                            {
                                #region 关键字SQLite
                                // KeywordSS carries its grid JSON in actions[1] and sends it to
                                // the grid unchanged.
                                var json = actions[1];
                                if (HtmlDoc.GetElementById("dynamicField") != null)
                                {
                                    HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.OperatorFirstSS)
                            {
                                #region 录入员首条SQL
                                // OperatorFirstSS has two layouts. With four entries {type,
                                // status, page, pagesize}, no rows are passed and a placeholder
                                // object is built with First set to the page size and the status
                                // text as a key holding one empty object. Example: status Rows and
                                // pagesize 20 give {"First":20,"Rows":[{}]}. Any other length
                                // treats actions[1] as complete grid JSON.
                                if (actions.Length == 4)
                                {
                                    var status = actions[1];
                                    var page = actions[2];
                                    var pagesize = actions[3];
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        // pagesize is inserted without quotes, so it must be
                                        // numeric text for the result to be valid JSON. status is
                                        // quoted as a key and must not contain a double quote.
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { "{\"First\":" + pagesize + ",\"" + status + "\":[{}]}" });
                                    }
                                }
                                else
                                {
                                    var json = actions[1];
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.AllOperatorSS)
                            {
                                #region 所有录入员SQLlite
                                // AllOperatorSS mirrors OperatorFirstSS, with All as the page-size
                                // key in the placeholder object.
                                if (actions.Length == 4)
                                {
                                    var status = actions[1];
                                    var page = actions[2];
                                    var pagesize = actions[3];
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { "{\"All\":" + pagesize + ",\"" + status + "\":[{}]}" });
                                    }
                                }
                                else
                                {
                                    var json = actions[1];
                                    if (HtmlDoc.GetElementById("dynamicField") != null)
                                    {
                                        HtmlDoc.InvokeScript("refreshGrid", new string[] { json });
                                    }
                                }
                                #endregion
                            }
                            else if (rType1 == ReportModel.ReportType.SeniorKeywordSS)
                            {
                                #region 高级关键字SQLite
                                #endregion
                            }
                            /* ↑补集：与服务器直接通讯的部分 ↑ */

                            break;
                    }
                    // Only chart branches fill strData. The grid branches and the export leave it
                    // empty and skip this step.
                    if (strData != string.Empty)
                    {
                        if (HtmlDoc.GetElementById("dynamicField") != null)
                        {
                            // refreshChart gets the whole payload as one string argument, behind
                            // the same dynamicField guard used for the grid.
                            HtmlDoc.InvokeScript("refreshChart", new string[] { strData });
                        }
                    }
                }
            }
            catch(Exception e1)
            {
                // SetString receives the full exception text, including the stack trace from
                // Exception.ToString. The loading dialog is not hidden on this path.
                SetString(e1.ToString());
            }
        }

        #endregion
    }
}
