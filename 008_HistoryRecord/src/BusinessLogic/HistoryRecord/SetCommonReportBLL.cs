/*
 * Connects the embedded Chromium page's common-report settings screen to the report configuration.
 * JavaScript calls to four registered names run handlers that read the report list from
 * ComReportConfig and change it. Where a handler changes the list, it saves the list as JSON to
 * PublicData.Instance.SelfReportPath. Every handler then calls recoverCommonReportSetting in the
 * "frame" frame with a list of id and name pairs. Each handler catches its own exceptions and logs
 * them under its JavaScript name. The parent form supplies the browser that runs the script and
 * the message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    using System.IO;
    using System.Xml;

    using Chromium.Remote.Event;

    using global::HistoryRecord.Common;
    using global::HistoryRecord.Model;
    using global::HistoryRecord.Model.Jsons.SetCommonReport;
    using global::HistoryRecord.Services.ServicesInterfaces;

    using Net.HtmlUI;
    using Net.HtmlUI.ChromiumCore;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 常用报表设置
    /// </summary>
    public partial class SetCommonReportBLL : JSObject
    {
        /// <summary>
        /// Parent window, used to reach the "frame" browser frame for every script call and to show
        /// result messages.
        /// </summary>
        private HistoryFrm pForm;
        /// <summary>
        /// 数据访问接口
        /// </summary>
        private readonly IDal _iDal;

        /// <summary>
        /// 注册前端调用的方法
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="iDal">数据访问接口</param>
        internal SetCommonReportBLL(HistoryFrm parentForm, IDal iDal)
        {
            // The JavaScript name "updateReport" is bound to DelReport, so the page deletes a
            // report by calling updateReport with its id.
            this.AddFunction("initCommonReportList").Execute += this.InitCommonReportList;
            this.AddFunction("recoverReportSetting").Execute += this.RecoverReportSetting;
            this.AddFunction("updateReport").Execute += this.DelReport;
            this.AddFunction("recoverReportSettingbyid").Execute += this.RecoverReportSettingbyid;
            pForm = parentForm;
            this._iDal = iDal;
        }

        /// <summary>
        /// 初始化常用报表
        /// </summary>
        /// <param name="sender">sender对象</param>
        /// <param name="e"> 传入参数 </param>
        private void InitCommonReportList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Ignores its arguments and sends only the id and name of each configured report to
            // the page, in the order GetAllReport returns them.
            var newresult = new List<SetCommonReport_init_output>();
            foreach (var report in ComReportConfig.GetAllReport())
            {
                var result = new SetCommonReport_init_output();
                result.id = report.id;
                result.reportName = report.name;
                newresult.Add(result);
            }

            this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript("recoverCommonReportSetting(" + JsonConvert.SerializeObject(newresult) + ")");
        }

        /// <summary>
        /// 删除报表
        /// </summary>
        /// <param name="sender">sender对象</param>
        /// <param name="e">传入参数</param>
        private void DelReport(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Runs only when the first argument is present and its text is not empty;
                // otherwise the page gets no refresh and no message.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    // Text that is not an integer makes int.Parse throw, which is logged by the
                    // catch below.
                    int id = int.Parse(e.Arguments[0].ToString());
                    List<ReportXMLModel> l = ComReportConfig.GetAllReport();
                    // Takes the first report with the matching id.
                    var model = l.Where(t => t.id == id).FirstOrDefault();

                    // 若是默认报表则把编号为0的报表设为默认报表
                    if (model.isDefault)
                    {
                        // When the deleted report was the default, the report with id 0 becomes
                        // the new default and the shared default name is reset.
                        foreach (var item in l)
                        {
                            if (item.id != 0)
                            {
                                continue;
                            }

                            // 更新默认报表
                            item.isDefault = true;
                            // Looks up the id 0 report's position and stores it back into that
                            // slot of the list.
                            int index = l.FindIndex(t => t.id == item.id);
                            l[index] = item;
                            PublicData.Instance.DefaultReportName = "默认报表";
                            break;
                        }
                    }

                    // Removal happens after the default has been moved, so the saved list holds
                    // the new default flag.
                    l.Remove(model);

                    // File.CreateText truncates or creates the file, so the JSON written here
                    // replaces the whole saved report list.
                    using (StreamWriter sw = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        sw.Write(JsonConvert.SerializeObject(l));
                        sw.Close();
                    }

                    // 设置报表的操作
                    var lscommon = new List<SetCommonReport_init_output>();
                    string reportarr = string.Empty;

                    // The list sent to the page is rebuilt from GetAllReport after the file is
                    // written, not from the in-memory list above.
                    foreach (var report in ComReportConfig.GetAllReport())
                    {
                        var result = new SetCommonReport_init_output();
                        result.id = report.id;
                        result.reportName = report.name;
                        lscommon.Add(result);
                        // Builds "name:id," pairs, for example reports A with id 0 and B with id 3
                        // give "A:0,B:3,", trimmed below to "A:0,B:3".
                        reportarr = string.Concat(reportarr, report.name, ":", report.id.ToString(), ",");
                    }

                    // 刷新前端报表列表
                    this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript(string.Concat("recoverCommonReportSetting(", JsonConvert.SerializeObject(lscommon), ")"));
                    // 返回确认跳窗的数据
                    JObject ret = new JObject();
                    ret["value"] = reportarr.TrimEnd(',');
                    // Passes the pair string to the page's confirmhistory function as {"value":
                    // ...}.
                    this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript("confirmhistory(" + ret.ToString() + ")");

                    this.pForm.ShowMsgBox("修改报表成功!", 1);
                    // When the deleted report had been the default, the page reruns its history
                    // query so it uses the new default report.
                    if (model != null && model.isDefault) this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript("queryHistoryList()");
                }
            }
            catch (Exception ex)
            {
                Logger.debug("updateReport", ex);
            }
        }

        /// <summary>
        /// 恢复全部报表设置
        /// </summary>
        /// <param name="sender">sender对象</param>
        /// <param name="e"> 传入参数 </param>
        private void RecoverReportSetting(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Resets the whole configuration through ComReportConfig, then reads the list again so
            // the page shows the reset reports.
            try
            {
                // 先重置报表配置
                ComReportConfig.ResetReportConfig();

                // 刷新前端报表列表
                List<SetCommonReport_init_output> ls = new List<SetCommonReport_init_output>();
                foreach (var report in ComReportConfig.GetAllReport())
                {
                    var result = new SetCommonReport_init_output();
                    result.id = report.id;
                    result.reportName = report.name;
                    ls.Add(result);
                }

                this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript("recoverCommonReportSetting(" + JsonConvert.SerializeObject(ls) + ")");
                // The success message is shown only when the reset and the refresh both complete
                // without an exception.
                this.pForm.ShowMsgBox("恢复成功!", 1);
            }

            catch (Exception ex)
            {
                Logger.debug("recoverReportSetting", ex);
            }
        }

        /// <summary>
        /// 根据id恢复报表设置
        /// </summary>
        /// <param name="sender">sender对象</param>
        /// <param name="e"> 传入参数 </param>
        private void RecoverReportSettingbyid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Same argument check as DelReport; an empty or missing id does nothing.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    var id = int.Parse(e.Arguments[0].ToString());
                    List<ReportXMLModel> lm = ComReportConfig.GetAllReport();
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, the document does not fetch external DTDs or entities
                    // while loading.
                    doc.XmlResolver = null;
                    // Stock report definitions are read from Config\CommonReport.xml under the
                    // application's startup folder, apart from the saved JSON list.
                    doc.Load(Application.StartupPath + "\\Config\\CommonReport.xml");
                    // Each root/report element holds one serialized ReportXMLModel.
                    XmlNodeList xns = doc.SelectNodes($"root/report");
                    foreach (var item in lm)
                    {
                        if (item.id == id)
                        {
                            foreach (XmlElement xns1 in xns)
                            {
                                // Each XML element is deserialized only to compare its id; the
                                // matching element is deserialized again below into the object
                                // that is stored.
                                ReportXMLModel reportold = XmlSerializeHelper.DESerializer<ReportXMLModel>(xns1.OuterXml);
                                if (reportold.id != item.id)
                                {
                                    continue;
                                }

                                int index = lm.FindIndex((ReportXMLModel l) => { return l.id == reportold.id; });
                                ReportXMLModel reportnew = XmlSerializeHelper.DESerializer<ReportXMLModel>(xns1.OuterXml);
                                // Keeps the default flag when the restored report's name equals
                                // the current default report name.
                                if (PublicData.Instance.DefaultReportName == reportnew.name)
                                {
                                    reportnew.isDefault = true;
                                }

                                // Replaces the edited report with the stock one at the same
                                // position. If the id has no XML entry, the list is left unchanged
                                // but still saved.
                                lm[index] = reportnew;
                                break;
                            }
                            // Stops after the first report with the requested id, whether or not a
                            // stock definition was found.
                            break;
                        }
                    }

                    // Overwrites the saved JSON list, as in DelReport.
                    using (StreamWriter sw = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        sw.Write(JsonConvert.SerializeObject(lm));
                        sw.Close();
                    }

                    // 设置报表的操作
                    var lscommon = new List<SetCommonReport_init_output>();

                    var dto = new SetCommonReport_init_output();
                    // The refreshed list comes from GetAllReport after the save.
                    foreach (var report in ComReportConfig.GetAllReport())
                    {
                        dto = new SetCommonReport_init_output();
                        dto.id = report.id;
                        dto.reportName = report.name;
                        lscommon.Add(dto);
                    }

                    // 刷新前端报表列表
                    this.pForm.Chromium.Browser.GetFrame("frame").ExecuteJavaScript(string.Concat("recoverCommonReportSetting(", JsonConvert.SerializeObject(lscommon), ")"));

                    this.pForm.ShowMsgBox("恢复成功!", 1);
                }
            }

            catch (Exception ex)
            {
                Logger.debug("recoverReportSettingbyid", ex);
            }
        }
    }
}
