/*
 * Exposes functions to a page in an embedded Chromium browser so it can load a report's search
 * settings and columns, and create or edit custom reports. The constructor registers the handlers
 * by name. InitData parses the page's JSON and hands off to the async GetData, which pushes
 * results back through boundInspect in reportFrame. AddCustomerReport and EditCustomerReport check
 * for an empty or duplicate name and number the columns with UpdateReportOrder. They then rewrite
 * the whole report list to SelfReportPath and send the refreshed name;id options to
 * initCustomerReport. GetDisplayColumn builds column entries by reflecting over HistoryResult
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Chromium.Remote.Event;
using System.Reflection;
using HistoryRecord.Model.Jsons.SaveSearch;
using Newtonsoft.Json;
using HistoryRecord.Model;
using HistoryRecord.Services.ServicesInterfaces;
using System.IO;
using HistoryRecord.Model.Jsons;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Common;
using HistoryRecord.Common.CustomAttributes;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// Each handler runs when script in the page calls the matching function; results go back only
    /// by executing script in a named frame, never as a return value.
    /// </summary>
    public class SetCustomerReportBLL : JSObject
    {
        private HistoryFrm pForm;
        /// <summary>
        /// One filters instance lives as long as this object and is passed to PublicClass.GetSecrch
        /// on every InitData call.
        /// </summary>
        Condition.RecordsFilters filters;
        private readonly IDal _iDal;
        internal SetCustomerReportBLL(HistoryFrm parentForm,IDal iDal)
        {
            pForm = parentForm;
            _iDal = iDal;
            filters = new Condition.RecordsFilters();
            {
                // The names given to AddFunction are the ones the page script must call; the
                // inline comments name each action.
                this.AddFunction("InitData").Execute += new CfrV8HandlerExecuteEventHandler(InitData);//初始化数据
            }

            {
                this.AddFunction("AddCustomerReport").Execute += new CfrV8HandlerExecuteEventHandler(AddCustomerReport);//添加自定义报表
            }

            {
                this.AddFunction("EditCustomerReport").Execute += new CfrV8HandlerExecuteEventHandler(EditCustomerReport);//修改自定义报表
            }
        }
        //初始化列选择
        private void InitData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null)
                {
                    // Argument 0 must be JSON with startTime, endTime and id. A bad date or number
                    // makes DateTime.Parse or Convert.ToInt32 throw, and the catch below logs it.
                    if (e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                    {
                        JObject data = JsonConvert.DeserializeObject<JObject>(e.Arguments[0].ToString());
                        // GetData is async void, so InitData returns before the search settings
                        // are loaded; errors after the await are caught inside GetData, not here.
                        GetData(DateTime.Parse(data["startTime"].ToString()), DateTime.Parse(data["endTime"].ToString()), Convert.ToInt32(data["id"].ToString()));
                    }
                }
            }
            catch (Exception ex) { Logger.debug("InitData", ex); }
        }
        //获取检索配置
        private async void GetData(DateTime startTime, DateTime endTime, int id)
        {
            try
            {
                JObject jo = new JObject();
                Secrch_json_input jsonInput = await PublicClass.GetSecrch(startTime, endTime, id, _iDal, filters);
                jo.Add("inputArgs", JsonConvert.SerializeObject(jsonInput));
                jo.Add("outputArgs", JsonConvert.SerializeObject(GetDisplayColumn(id)));
                // The object is inlined as a script literal; inputArgs and outputArgs hold JSON
                // strings, not nested objects.
                pForm.Chromium.Browser.GetFrame("reportFrame").ExecuteJavaScript("boundInspect(" + jo.ToString() + ")");
            }
            catch (Exception ex) { Logger.debug("GetData", ex); }
        }
        //添加自定义报表
        private void AddCustomerReport(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    // 参数读取
                    string searchData = e.Arguments[0].ToString();
                    // Three arguments are expected: search JSON, report name and column JSON. If
                    // fewer arrive, indexing throws and the catch logs it.
                    string reportName = e.Arguments[1].ToString();
                    string colunms = e.Arguments[2].ToString();

                    // 判空
                    if (string.IsNullOrEmpty(reportName)) { pForm.ShowMsgBox("business_messageback_castomreport_name_isnull", 7); return; }

                    // 重名检测
                    if (CheckReportNameExists(reportName, -1)) { pForm.ShowMsgBox("business_messageback_castomreport_name_is_exist", 7); return; }

                    SearchFiltersModel sfm = JsonConvert.DeserializeObject<SearchFiltersModel>(searchData);
                    List<Colunm> LstColunm = JsonConvert.DeserializeObject<List<Colunm>>(colunms);
                    List<ReportXMLModel> LstReport = ComReportConfig.GetAllReport();
                    // Max throws on an empty list, which the catch logs. Ids up to 40 are kept
                    // below new reports. For example, a highest id of 12 yields a new id of 41,
                    // and a highest id of 45 yields 46.
                    int maxId = LstReport.Select(l => l.id).Max();

                    if (maxId <= 40) maxId = 40;
                    // 创建报表
                    ReportXMLModel reportModel = new ReportXMLModel();
                    reportModel.isDefault = (false);
                    reportModel.name = (reportName);
                    // A new report uses its own id as its default category.
                    reportModel.defaultCategory = (maxId + 1);
                    reportModel.id = (maxId + 1);
                    // Columns are renumbered 1..n in the order the page sent them.
                    reportModel.ColumnList = (UpdateReportOrder(LstColunm));
                    reportModel.searchCondition = (JsonConvert.SerializeObject(sfm));

                    LstReport.Add(reportModel);

                    // 保存报表
                    using (StreamWriter sw = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        // File.CreateText truncates the file, so the full list, old reports plus
                        // the new one, is written every time.
                        sw.Write(JsonConvert.SerializeObject(LstReport));
                        sw.Close();
                    }
                    string selectOptions = string.Empty;
                    foreach (ReportXMLModel item in LstReport)
                    {
                        // For reports "All" with id 0 and "Mine" with id 41, this builds
                        // "All;0,Mine;41,", and TrimEnd drops the final comma.
                        selectOptions += item.name + ";" + item.id + ",";
                    }

                    JObject jo1 = new JObject();
                    jo1.Add("optionsId", selectOptions.TrimEnd(','));
                    //把数据传回给Web 然后修改下拉菜单
                    pForm.Chromium.Browser.GetFrame("reportFrame").ExecuteJavaScript("initCustomerReport(" + jo1.ToString() + ")");
                    //提示成功
                    pForm.ShowMsgBox("business_messageback_castomreport_add_success", 1);
                }
            }
            catch (Exception ex) { Logger.debug("AddCustomerReport", ex); }
        }
        //修改自定义报表
        private void EditCustomerReport(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    // 参数读取
                    string searchData = e.Arguments[0].ToString();
                    string reportName = e.Arguments[1].ToString();
                    // Here the report id comes third and the columns fourth; a non-numeric id
                    // makes int.Parse throw into the catch.
                    int reportId = int.Parse(e.Arguments[2].ToString());
                    string colunms = e.Arguments[3].ToString();

                    // 判空
                    if (string.IsNullOrEmpty(reportName)) { pForm.ShowMsgBox("business_messageback_castomreport_name_isnull", 7); return; }

                    // 重名检测
                    if (CheckReportNameExists(reportName, reportId)) { pForm.ShowMsgBox("business_messageback_castomreport_name_is_exist", 7); return; }

                    SearchFiltersModel sfm = JsonConvert.DeserializeObject<SearchFiltersModel>(searchData);
                    List<Colunm> LstColunm = JsonConvert.DeserializeObject<List<Colunm>>(colunms);
                    // In this mode, fixed columns are wrapped around the user's list before
                    // renumbering. With 5 user columns, Id gets order 1, the user columns get 2 to
                    // 6, and startTimestamp, endTimestamp and customId get 7 to 9.
                    if (PublicData.Instance.IsXstRevisit)
                    {
                        LstColunm.Insert(0, new Colunm { name = ("Id"), order = (0), visible = (true) });
                        LstColunm.Add(new Colunm { name = ("startTimestamp"), order = (0), visible = (true) });
                        LstColunm.Add(new Colunm { name = ("endTimestamp"), order = (0), visible = (true) });
                        LstColunm.Add(new Colunm { name = ("customId"), order = (0), visible = (true) });
                    }
                    List<ReportXMLModel> LstReport = ComReportConfig.GetAllReport();

                    ReportXMLModel reportModel = new ReportXMLModel();
                    // This replaces the object created above. If no report has reportId,
                    // FirstOrDefault gives null and the next line throws into the catch.
                    reportModel = LstReport.Where(l => l.id == reportId).FirstOrDefault();

                    reportModel.searchCondition = (JsonConvert.SerializeObject(sfm));
                    reportModel.name = (reportName);
                    reportModel.ColumnList = UpdateReportOrder(LstColunm);

                    // 替换要修改的项
                    int idx = LstReport.FindIndex(l => l.name == reportName);
                    LstReport[idx] = reportModel;

                    // 保存报表
                    using (StreamWriter sw = File.CreateText(PublicData.Instance.SelfReportPath))
                    {
                        sw.Write(JsonConvert.SerializeObject(LstReport));
                        sw.Close();
                    }
                    string selectOptions = string.Empty;
                    foreach (ReportXMLModel item in LstReport)
                    {
                        selectOptions += item.name + ";" + item.id + ",";
                    }
                    
                    JObject jo1 = new JObject();
                    jo1.Add("optionsId", selectOptions.TrimEnd(','));

                    //把数据传回给Web 然后修改下拉菜单
                    pForm.Chromium.Browser.GetFrame("reportFrame").ExecuteJavaScript("initCustomerReport(" + jo1.ToString() + ")");
                    //提示成功
                    pForm.ShowMsgBox("business_messageback_castomreport_update_success", 1);

                    // If the edited report is the default one, its filters become the history
                    // search filters, and the history page reselects category 'c1' to apply them.
                    if (reportModel != null && reportModel.isDefault)
                    {
                        PublicData.Instance.HisSearchFilters = sfm;
                        pForm.Chromium.Browser.GetFrame("historyFrame").ExecuteJavaScript("historyInitSelectedCategory('c1')");
                    }
                }
            }
            catch (Exception ex) { Logger.debug("AddCustomerReport", ex); }
        }

        //根据报表ID获取报表可显示列
        public SetDisplayColumn_json_output GetDisplayColumn(int id)
        {
            // An id with no matching report falls back to report 0's columns. Every entry then
            // gets "display:none" and there is no subCategory.
            SetDisplayColumn_json_output dspcolumn = new SetDisplayColumn_json_output();
            List<ReportXMLModel> LstReport = ComReportConfig.GetAllReport();
            bool flag = LstReport.Where(l => l.id == id).Count() == 0;
            if (flag)
            {
                List<DisplayColumn> DspList = new List<DisplayColumn>();
                PropertyInfo[] properties = typeof(HistoryResult).GetProperties();
                // If no report has id 0, FirstOrDefault is null and this throws. GetData catches
                // it when it is the caller.
                foreach (Colunm thisColumn in LstReport.Where(l => l.id == 0).FirstOrDefault().ColumnList)
                {
                    if (string.IsNullOrEmpty(thisColumn.name))
                    {
                        continue;
                    }
                    // A column name that is not a HistoryResult property gives a null propinfo,
                    // and the next line then throws.
                    var propinfo = properties.Where(p => p.Name == thisColumn.name).FirstOrDefault();
                    var dp = (LocalizedDisplayName)propinfo.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();//从localizeddisplayname中获取纯文本类型的名称，显示到checklist中。
                    DisplayColumn displayColumn = new DisplayColumn();
                    displayColumn.name = thisColumn.name;
                    displayColumn.order = thisColumn.order;
                    // The text is the attribute's ZhcnName when LocalizedDisplayName is present,
                    // otherwise the property name.
                    displayColumn.text = (dp != null ? dp.ZhcnName : propinfo.Name);//添加文本
                    displayColumn.visible = ("display:none");
                    DspList.Add(displayColumn);
                }
                dspcolumn.ColumnList = DspList.OrderBy(l => l.order).ToList();
            }
            else
            {
                ReportXMLModel report = new ReportXMLModel();
                report = LstReport.Where(l => l.id == id).FirstOrDefault();
                List<DisplayColumn> DspList = new List<DisplayColumn>();
                PropertyInfo[] properties = typeof(HistoryResult).GetProperties();
                foreach (PropertyInfo propinfo in properties)
                {
                    // Properties marked HiddenColumn are never offered, whatever the report lists.
                    if (propinfo.GetCustomAttributes(true).Any(a => a.GetType().Equals(typeof(HiddenColumn))))
                    {
                        continue;
                    }
                    var dp = (LocalizedDisplayName)propinfo.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();
                    DisplayColumn displayColumn = new DisplayColumn();
                    Colunm column = report.ColumnList.Where(l => l.name == propinfo.Name).FirstOrDefault();
                    displayColumn.name = propinfo.Name;
                    displayColumn.text = (dp != null ? dp.ZhcnName : propinfo.Name);
                    if (column != null)
                    {
                        // A saved visible flag of true maps to "display:none", and false maps to
                        // an empty string. Properties the report does not list also get an empty
                        // string.
                        displayColumn.visible = column.visible ? "display:none" : "";
                    }
                    else
                    {
                        displayColumn.visible = "";
                    }
                    // Properties the report does not list get order 0, so they sort ahead of
                    // numbered columns.
                    displayColumn.order = (column != null && !string.IsNullOrEmpty(column.name)) ? column.order : 0;
                    DspList.Add(displayColumn);
                }
                // OrderByDescending is a stable sort applied after OrderBy, so "display:none"
                // entries (length 12) come before those with an empty string. Within each group,
                // entries stay in ascending order.
                dspcolumn.ColumnList = DspList.OrderBy(l => l.order).OrderByDescending(l => l.visible.Length).ToList();
                dspcolumn.subCategory = (report.subCategory);
            }
            return dspcolumn;
        }

        //跟新排序字段
        private List<Colunm> UpdateReportOrder(List<Colunm> colList)
        {
            // This works on the caller's list in place and returns the same list. For three
            // columns the orders become 1, 2 and 3, whatever they were before.
            for (int i = 0; i < colList.Count; i++)
            {
                colList[i].order = i + 1;
            }
            return colList;
        }
        //检测报表名称是否重复
        private bool CheckReportNameExists(string name, int id)
        {
            // Returns true when a report other than id has exactly this name, compared
            // case-sensitively. AddCustomerReport passes -1, so any report with the name counts
            // unless one has id -1.
            bool result = false;
            foreach (ReportXMLModel r in ComReportConfig.GetAllReport())
            {
                if (r.name == name && r.id != id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
     
}
