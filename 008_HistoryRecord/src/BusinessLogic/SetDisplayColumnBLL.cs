/*
 * Backs the column-settings page of the history form: each function registered on this JavaScript
 * object either reads the saved report definitions and sends them to the page as JSON, or changes
 * them and writes them back. Saved reports live in Properties.Settings.Default.DynamicCols, one
 * XML-serialized ReportXMLModel per string, and every write rebuilds the whole collection and then
 * calls Save. The handlers that add, update or delete a report also move the isDefault flag onto
 * the added, updated or first remaining report. Replies go back by running a named JavaScript
 * function in the SetDisplayColumn-iframe frame. Failures are caught and logged, and the add and
 * update handlers then reply 0 instead of 1.
 */
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Common.CustomAttributes;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.SetCommonReport;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using static HistoryRecord.Common.CommonEnum;

namespace HistoryRecord.BusinessLogic
{
    class SetDisplayColumnBLL : JSObject
    {
        /// <summary>
        /// Parent form; its Chromium browser supplies the SetDisplayColumn-iframe frame in which
        /// every reply to the page is executed.
        /// </summary>
        HistoryFrm pForm;
        private readonly IDal _iHistoryRecordService;
        /// <summary>
        /// Registers each handler under the exact name the page's script calls; renaming one of
        /// these strings breaks the matching call from the page.
        /// </summary>
        internal SetDisplayColumnBLL(HistoryFrm parentForm, IDal iHistoryRecordService)
        {
            this._iHistoryRecordService = iHistoryRecordService;
            this.pForm = parentForm;
            AddFunction("UpdateReportSettings_ForSetDisplayColumn").Execute += new CfrV8HandlerExecuteEventHandler(UpdateReportSettings_ForSetDisplayColumn);
            AddFunction("GetCurrentReportCategories_ForSetDisplayColumn").Execute += new CfrV8HandlerExecuteEventHandler(GetCurrentReportCategories_ForSetDisplayColumn);
            AddFunction("InitCommonReportList").Execute += new CfrV8HandlerExecuteEventHandler(InitCommonReportList);
            AddFunction("DeleteReportCategoryByName").Execute += new CfrV8HandlerExecuteEventHandler(DeleteReportCategoryByName);
            AddFunction("RecoverReportSetting").Execute += new CfrV8HandlerExecuteEventHandler(RecoverReportSetting);
            AddFunction("AddNewReportCategory").Execute += new CfrV8HandlerExecuteEventHandler(AddNewReportCategory);
            AddFunction("GetReportCategories_ForSetDisplayColumnByReportName").Execute += new CfrV8HandlerExecuteEventHandler(GetReportCategories_ForSetDisplayColumnByReportName);
        }
        #region "常用报表"

        /// <summary>
        /// 绑定常用报表
        /// </summary>
        private void InitCommonReportList(Object sender, CfrV8HandlerExecuteEventArgs e)
        {

            try
            {
                String script = String.Empty;
                var data = Properties.Settings.Default.DynamicCols;
                List<SetCommonReport_init_output> thisOutput_reportList = new List<SetCommonReport_init_output>();
                // Each stored entry is one report serialized as XML; only its name and id are
                // sent, in stored order.
                foreach (var item_data in data)
                {

                    ReportXMLModel thisReportInfo = XmlSerializeHelper.DESerializer<ReportXMLModel>(item_data);
                    SetCommonReport_init_output thisOutputModel = new SetCommonReport_init_output();
                    thisOutputModel.reportName = thisReportInfo.name;
                    thisOutputModel.id = thisReportInfo.id;
                    thisOutput_reportList.Add(thisOutputModel);

                }



                // The list is passed as a JSON literal argument to the page's bindReportName
                // function.
                pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe").ExecuteJavaScript(("bindReportName(" + JsonConvert.SerializeObject(thisOutput_reportList) + ")"));
            }
            catch (Exception ee)
            {
                // On failure bindReportName is not called, so the page's report list stays as it
                // was.
                Logger.debug("InitCommonReportList", ee);
            }
        }
        #endregion



        /// <summary>
        /// 更新就得报表属性
        /// 解决是否为默认报表问题
        /// </summary>
        public void UpdateOldDefaultReportState()
        {

            // Clears isDefault on every stored report and saves, keeping their order and all other
            // fields; AddNewReportCategory calls this before it marks its new report default.
            try
            {
                List<ReportXMLModel> reportInfoList = new List<ReportXMLModel>();
                foreach (var item_data in Properties.Settings.Default.DynamicCols)
                {

                    ReportXMLModel thisReportInfo = XmlSerializeHelper.DESerializer<ReportXMLModel>(item_data);
                    // Both branches set the flag to false, so the result does not depend on the
                    // earlier value.
                    if (thisReportInfo.isDefault)
                    {

                        thisReportInfo.isDefault = false;
                        reportInfoList.Add(thisReportInfo);
                    }
                    else
                    {
                        thisReportInfo.isDefault = false;
                        reportInfoList.Add(thisReportInfo);
                    }

                }

                StringCollection thisReportConfigList = new StringCollection();

                foreach (var item_data in reportInfoList)
                {

                    thisReportConfigList.Add(XmlSerializeHelper.XmlSerialize(item_data));
                }

                // The rebuilt collection replaces the setting wholesale, so a failure before this
                // point leaves the stored settings untouched.
                Properties.Settings.Default.DynamicCols = thisReportConfigList;
                Properties.Settings.Default.Save();
            }
            catch (Exception ee)
            {
                Logger.debug("UpdateOldDefaultReportState", ee);
            }
        }


        /// <summary>
        /// 添加新的报表分类
        /// </summary>
        private void AddNewReportCategory(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Reply code sent to the page: 1 on success, set to 0 if anything in the try block
            // throws.
            int result = 1;
            try
            {
                // Runs first and saves on its own, so existing reports lose the default flag even
                // if a later step here fails.
                UpdateOldDefaultReportState();
                string inputString = e.Arguments[0].ToString();
                // Argument 0 is a JSON object carrying the report name, the sub-category and the
                // column list.
                SetDisplayColumn_json_input thisInputModel = JsonConvert.DeserializeObject<SetDisplayColumn_json_input>(inputString);
                //获取当前最大序列号
                List<ReportXMLModel> reportInfoList = ComReportConfig.GetAllReport();
                // The new id is one past the largest existing id: for example, ids 1, 2 and 5 give
                // 6. An empty list makes Max throw, which ends in the catch with a reply of 0.
                int max = reportInfoList.Select(l => l.id).Max();

                ReportXMLModel thisInstance = new ReportXMLModel();
                thisInstance.isDefault = true;
                thisInstance.name = thisInputModel.ReportName;
                // defaultCategory gets the same new number as id.
                thisInstance.defaultCategory = (max + 1);
                thisInstance.id = (max + 1);

                // The page sends columns by their ZhcnName display text. Each one is replaced by
                // the name of the V_visitorsOutputDto_default property whose
                // LocalizedDisplayName.ZhcnName matches, and a name that matches no property is
                // kept as sent.
                foreach (var item in thisInputModel.ColumnList)
                {

                    PropertyInfo[] allProperties = typeof(V_visitorsOutputDto_default).GetProperties();
                    foreach (var model in allProperties)
                    {
                        LocalizedDisplayName thisJsonAnnot = (LocalizedDisplayName)model.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();
                        if (thisJsonAnnot.ZhcnName.Equals(item.name))
                        {
                            item.name = model.Name;
                        }
                    }
                }



                thisInstance.ColumnList = thisInputModel.ColumnList;
                thisInstance.subCategory = thisInputModel.subCategory;
                // The new report is appended at the end of the list with isDefault true.
                reportInfoList.Add(thisInstance);
                // Shared state also records the new report's name as the current default report.
                PublicData.Instance.DefaultReportName = thisInputModel.ReportName;
                StringCollection thisReportConfigList = new StringCollection();

                foreach (var item_data in reportInfoList)
                {

                    thisReportConfigList.Add(XmlSerializeHelper.XmlSerialize(item_data));
                }
                Properties.Settings.Default.DynamicCols = thisReportConfigList;
                Properties.Settings.Default.Save();
            }
            catch (Exception ee)
            {
                result = 0;
                Logger.debug("AddNewReportCategory", ee);
            }
            // The reply, returnValue(1) or returnValue(0), is sent only when the frame exists.
            if (pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe") != null)
            {
                pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe").ExecuteJavaScript("returnValue(" + result + ")");
            }
        }

        /// <summary>
        /// 更新报表排序
        /// </summary>
        /// <param name="colList">列表排序</param>
        private List<Colunm> UpdateReportOrder(List<Colunm> colList)
        {
            // Renumbers order from 1 by list position, so the page's column sequence becomes the
            // stored order. For example, columns [a, b, c] get 1, 2 and 3 whatever order values
            // they arrived with. The same list is changed in place and returned.
            for (int i = 0; i < colList.Count; i++)
            {
                colList[i].order = (i + 1);
            }
            return colList;
        }
        /// <summary>
        /// 更新报表分类及报表下分类等配置保存
        /// </summary>
        private void UpdateReportSettings_ForSetDisplayColumn(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Reply code sent to the page: 1 on success, set to 0 if anything in the try block
            // throws.
            int result = 1;
            try
            {
                string inputString = e.Arguments[0].ToString();
                // Argument 0 carries ReportId, the edited name, the default category, the
                // sub-category and the columns in display order.
                SetDisplayColumn_json_input thisInputModel = JsonConvert.DeserializeObject<SetDisplayColumn_json_input>(inputString);
                // Orders are recomputed from position before saving, so any order values in the
                // input are ignored.
                thisInputModel.ColumnList = UpdateReportOrder(thisInputModel.ColumnList);
                List<ReportXMLModel> reportInfoList = ComReportConfig.GetAllReport();
                // The current default report is cleared first; if no report is default,
                // defaultReportOld is null, the dereference throws and the reply is 0.
                ReportXMLModel defaultReportOld = reportInfoList.Where(l => l.isDefault).FirstOrDefault();


                // The index lookup writes the cleared report back into its own slot of the list.
                int oldId = reportInfoList.FindIndex((l => l.isDefault));
                defaultReportOld.isDefault = false;
                reportInfoList[oldId] = defaultReportOld;

                // The report to edit is found by id, overwritten with the page's values and made
                // default. If ReportId is the old default, that report is cleared above and set
                // again here, so it ends up default. If no report has that id, the dereference
                // throws and nothing is saved.
                ReportXMLModel thisReportInfo = reportInfoList.Where(l => l.id == thisInputModel.ReportId).FirstOrDefault();
                thisReportInfo.name = thisInputModel.ReportName;
                thisReportInfo.defaultCategory = thisInputModel.defaultCategory;
                thisReportInfo.ColumnList = thisInputModel.ColumnList;
                thisReportInfo.subCategory = thisInputModel.subCategory;
                thisReportInfo.isDefault = true;


                // The edited report is written back at its own index, so the stored order of
                // reports does not change.
                int newDefaultId = reportInfoList.FindIndex((l => l.id == thisInputModel.ReportId));
                reportInfoList[newDefaultId] = thisReportInfo;
                StringCollection thisReportConfigList = new StringCollection();

                foreach (var item_data in reportInfoList)
                {

                    thisReportConfigList.Add(XmlSerializeHelper.XmlSerialize(item_data));
                }

                Properties.Settings.Default.DynamicCols = thisReportConfigList;
                Properties.Settings.Default.Save();

            }
            catch (Exception ee)
            {
                result = 0;
                Logger.debug("UpdateReportSettings_ForSetDisplayColumn", ee);
            }
            if (pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe") != null)
            {
                pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe").ExecuteJavaScript("returnValue(" + result + ")");
            }
        }



        /// <summary>
        /// 改变当前选择报表显示状态
        /// </summary>
        private void GetCurrentReportCategories_ForSetDisplayColumn(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Sends the default report to the page via Initialize(json): its id, name and
            // sub-category, one option per sub-category value, and its columns sorted by order.
            try
            {

                List<ReportXMLModel> reportInfoList = ComReportConfig.GetAllReport();

                // If no report has isDefault, defaultReport is null, the first dereference ends in
                // the catch, and Initialize is not called.
                ReportXMLModel defaultReport = reportInfoList.Where(l => l.isDefault).FirstOrDefault();
                List<SelectOptionModel> firstSubReportCategory = new List<SelectOptionModel>();
                // Every SubReportCategory value becomes an option whose text is the enum member
                // name and whose value is its integer; an option is selected when it equals the
                // default report's subCategory.
                foreach (SubReportCategory item in Enum.GetValues(typeof(SubReportCategory)))
                {


                    if ((int)item == (int)SubReportCategory.历史记录 || (int)item == (int)SubReportCategory.离开记录 || (int)item == (int)SubReportCategory.自定义)
                    {
                        firstSubReportCategory.Add(new SelectOptionModel() { text = item.ToString(), value = (int)item, selected = (defaultReport.subCategory == (int)item) ? true : false });
                    }
                    else
                        firstSubReportCategory.Add(new SelectOptionModel() { text = item.ToString(), value = (int)item, selected = (defaultReport.subCategory == (int)item) ? true : false });
                }

                List<DisplayColumn> reportColumnList = new List<DisplayColumn>();
                PropertyInfo[] allProperties = typeof(V_visitorsOutputDto_default).GetProperties();
                // Stored columns hold property names of V_visitorsOutputDto_default. Each is
                // looked up to use its ZhcnName as display text, falling back to the property name
                // when the attribute is absent.
                foreach (var thisColumn in defaultReport.ColumnList)
                {
                    PropertyInfo thisModel = allProperties.Where(l => l.Name == thisColumn.name).FirstOrDefault();

                    LocalizedDisplayName thisJsonAnnot = (LocalizedDisplayName)thisModel.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();


                    DisplayColumn thisDisplayModel = new DisplayColumn();
                    thisDisplayModel.name = thisColumn.name;
                    thisDisplayModel.order = thisColumn.order;
                    thisDisplayModel.text = thisJsonAnnot != null ? thisJsonAnnot.ZhcnName : thisModel.Name;
                    // visible is sent as the string "checked" or as an empty string, not as a
                    // bool.
                    thisDisplayModel.visible = thisColumn.visible ? "checked" : "";

                    reportColumnList.Add(thisDisplayModel);

                }
                SetDisplayColumn_json_output thisOutputModel = new SetDisplayColumn_json_output();
                thisOutputModel.ReportId = defaultReport.id;
                thisOutputModel.subCategory = defaultReport.subCategory;
                thisOutputModel.ReportName = defaultReport.name;
                thisOutputModel.SelectOptionModelList = firstSubReportCategory;
                // Sorting by stored order makes the page list the columns as they were saved.
                thisOutputModel.ColumnList = reportColumnList.OrderBy(l => l.order).ToList();
                string result = JsonConvert.SerializeObject(thisOutputModel);
                if (pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe") != null)
                {
                    pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe").ExecuteJavaScript("Initialize(" + result + ")");
                }
            }
            catch (Exception ee)
            {
                Logger.debug("GetCurrentReportCategories_ForSetDisplayColumn", ee);

            }
        }
        /// <summary>
        /// 通过报表名称改变当前选择报表显示状态
        /// </summary>
        private void GetReportCategories_ForSetDisplayColumnByReportName(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Starts as an empty model and is replaced only when a report with the requested name
            // exists.
            ReportXMLModel defaultReport = new ReportXMLModel();

            try
            {
                string inputString = string.Empty;
                // A missing or empty argument leaves the name empty. That matches no report unless
                // one is stored with an empty name, which selects the full column list below.
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    inputString = e.Arguments[0].ToString();
                }

                List<ReportXMLModel> reportInfoList = ComReportConfig.GetAllReport();
                SetDisplayColumn_json_output thisOutputModel = new SetDisplayColumn_json_output();
                // For an unknown name, every property of V_visitorsOutputDto_default is offered as
                // an unchecked column, except the one whose ZhcnName is "colors".
                if (reportInfoList.Count(l => l.name == inputString) == 0)
                {
                    List<DisplayColumn> reportColumnList = new List<DisplayColumn>();
                    PropertyInfo[] allProperties = typeof(V_visitorsOutputDto_default).GetProperties();
                    // order counts only the included columns: if the third property is skipped,
                    // the fourth gets order 2.
                    int order = 0;
                    foreach (var item in allProperties)
                    {

                        LocalizedDisplayName thisJsonAnnot = (LocalizedDisplayName)item.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();


                        if (thisJsonAnnot.ZhcnName != "colors")
                        {
                            DisplayColumn thisDisplayModel = new DisplayColumn();

                            // Here name is the display text, not the property name;
                            // AddNewReportCategory maps these names back to property names when
                            // the report is saved.
                            thisDisplayModel.name = thisJsonAnnot != null ? thisJsonAnnot.ZhcnName : item.Name;
                            thisDisplayModel.order = order;
                            thisDisplayModel.text = thisJsonAnnot != null ? thisJsonAnnot.ZhcnName : item.Name;
                            thisDisplayModel.visible = "";

                            reportColumnList.Add(thisDisplayModel);
                            order++;
                        }

                    }

                    thisOutputModel.ColumnList = reportColumnList.OrderBy(l => l.order).ToList();
                }
                else
                {
                    // For a known name, the first report with that name supplies its columns,
                    // built as in GetCurrentReportCategories_ForSetDisplayColumn, plus its
                    // subCategory.
                    defaultReport = reportInfoList.Where(l => l.name == inputString).FirstOrDefault();
                    List<SelectOptionModel> firstSubReportCategory = new List<SelectOptionModel>();

                    List<DisplayColumn> reportColumnList = new List<DisplayColumn>();
                    PropertyInfo[] allProperties = typeof(V_visitorsOutputDto_default).GetProperties();
                    foreach (var thisColumn in defaultReport.ColumnList)
                    {
                        PropertyInfo thisModel = allProperties.Where(l => l.Name == thisColumn.name).FirstOrDefault();

                        LocalizedDisplayName thisJsonAnnot = (LocalizedDisplayName)thisModel.GetCustomAttributes(true).Where(a => a.GetType().Equals(typeof(LocalizedDisplayName))).FirstOrDefault();


                        DisplayColumn thisDisplayModel = new DisplayColumn();
                        thisDisplayModel.name = thisColumn.name;
                        thisDisplayModel.order = thisColumn.order;
                        thisDisplayModel.text = thisJsonAnnot != null ? thisJsonAnnot.ZhcnName : thisModel.Name;
                        thisDisplayModel.visible = thisColumn.visible ? "checked" : "";

                        reportColumnList.Add(thisDisplayModel);

                    }
                    thisOutputModel.ColumnList = reportColumnList.OrderBy(l => l.order).ToList();
                    thisOutputModel.subCategory = defaultReport.subCategory;
                }

                string result = JsonConvert.SerializeObject(thisOutputModel);
                if (pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe") != null)
                {
                    // The reply goes to bindColumnState; in the unknown-name case subCategory and
                    // ReportId are left unset.
                    pForm.Chromium.Browser.GetFrame("SetDisplayColumn-iframe").ExecuteJavaScript("bindColumnState(" + result + ")");
                }
            }
            catch (Exception ee)
            {
                Logger.debug("GetReportCategories_ForSetDisplayColumnByReportName", ee);
            }
        }

        /// <summary>
        /// 恢复默认设置
        /// </summary>
        private void RecoverReportSetting(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Replaces all stored reports with those in data\History\DefaultReportXML.xml under
            // the application's startup folder; no reply is sent to the page.
            try
            {
                StringCollection thisReportConfigList = new StringCollection();
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.Load(System.Windows.Forms.Application.StartupPath + @"\data\History\DefaultReportXML.xml");
                // The // XPath picks ReportXMLModel elements at any depth. Each element's OuterXml
                // is stored as it is, in the same one-report-per-string form the other handlers
                // deserialize.
                System.Xml.XmlNodeList reportNodeList = xmlDoc.SelectNodes("//" + "ReportXMLModel");
                foreach (System.Xml.XmlElement thisNodeChild in reportNodeList)
                {
                    thisReportConfigList.Add(thisNodeChild.OuterXml);

                }


                // The shared default report name is reset to a fixed name. If the file fails to
                // load, the exception is logged before this point and the stored settings stay
                // unchanged.
                PublicData.Instance.DefaultReportName = "全部记录报表";
                Properties.Settings.Default.DynamicCols = thisReportConfigList;
                Properties.Settings.Default.Save();
            }
            catch (Exception ee)
            {
                Logger.debug("RecoverReportSetting", ee);
            }
        }

        /// <summary>
        /// 删除一个报表
        /// </summary>
        private void DeleteReportCategoryByName(Object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Removes every stored report whose name equals argument 0, so duplicates are removed
            // together, then makes the first remaining report default and saves; no reply is sent.
            try
            {
                string inputString = string.Empty;
                if (e.Arguments != null && e.Arguments.Length > 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    inputString = e.Arguments[0].ToString();
                }
                List<ReportXMLModel> reportInfoList = new List<ReportXMLModel>();
                foreach (var item_data in Properties.Settings.Default.DynamicCols)
                {
                    ReportXMLModel thisReportInfo = XmlSerializeHelper.DESerializer<ReportXMLModel>(item_data);
                    // This is ordinal equality on the name; a missing argument is compared as an
                    // empty string.
                    if (!thisReportInfo.name.Equals(inputString))
                    {
                        reportInfoList.Add(XmlSerializeHelper.DESerializer<ReportXMLModel>(item_data))
                            ;
                    }
                }
                // The first remaining report gets isDefault and its name becomes the shared
                // default name. If none remain, FirstOrDefault returns null, the dereference
                // throws and nothing is saved.
                reportInfoList.FirstOrDefault().isDefault = true;
                PublicData.Instance.DefaultReportName = reportInfoList.FirstOrDefault().name;
                StringCollection thisReportConfigList = new StringCollection();


                foreach (var item_data in reportInfoList)
                {
                    thisReportConfigList.Add(XmlSerializeHelper.XmlSerialize(item_data));
                }

                Properties.Settings.Default.DynamicCols = thisReportConfigList;

                Properties.Settings.Default.Save();
            }
            catch (Exception ee)
            {
                Logger.debug("DeleteReportCategoryByName", ee);
            }
        }
    }
}
