/*
 * Exposes history-record functions to the page's JavaScript and turns most calls into background
 * tasks. Each handler checks its arguments and builds a ModThreadBack with a task name and a
 * request string, either the raw first argument or serialized JSON. It then adds the task to
 * PublicData.Instance.InitData.ProcessingTasks, so the real work and any reply to the page come
 * from whatever consumes that queue. DeleteExportList and CheckSettingValue instead answer at once
 * through SetReturnValue. Some handlers report argument or runtime errors by running Wade.alert in
 * the main browser frame.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNor.Common;
using ObviNor.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json.Linq;

namespace ObviNor.BusinessLogic
{
    /// <summary>
    /// 历史记录js交互类
    /// </summary>
    public partial class HistoricalRecordBLL : JSObject
    {
        /// <summary>
        /// Used only to reach the form's Chromium browser so alerts can be run in the page.
        /// </summary>
        private frmMain parentForm;

        public HistoricalRecordBLL(frmMain parentForm)
        {
            // The strings are the names JavaScript calls, and several differ from the handler
            // names: SaveLocalData runs SynchroData, GetHisFileList runs GetHistoricalExportList,
            // MyDownloadExcel runs DownloadExcel and MyShowDialog runs CheckSettingValue.
            AddFunction("GetHisData").Execute += GetHisData;
            AddFunction("SaveLocalData").Execute += SynchroData;
            AddFunction("DownloadAll2Excel").Execute += DownloadAll2Excel;
            AddFunction("GetHisFileList").Execute += GetHistoricalExportList;
            AddFunction("MyDownloadExcel").Execute += DownloadExcel;
            AddFunction("DeleteExportList").Execute += DeleteExportList;
            AddFunction("MyShowDialog").Execute += CheckSettingValue;
            this.parentForm = parentForm;
        }

        /// <summary>
        /// 获取本地历史记录数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetHisData(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            ModThreadBack task = null;
            try
            {
                // Starts as true, so a call with no arguments at all is skipped as well.
                bool needCheckPara = true;
                if (e.Arguments != null)
                {
                    if (e.Arguments.Length > 0)
                    {
                        // Only the first argument matters; an empty string means there is nothing
                        // to query, and no task is queued.
                        needCheckPara = String.IsNullOrEmpty(e.Arguments[0].ToString());
                    }
                }
                else
                { 
                    needCheckPara = true;
                }
                if (needCheckPara)
                {
                    return;
                }
                task = new ModThreadBack();
                // The first argument is passed through unchanged as the request, so its format is
                // whatever the task consumer expects for GetHisData.
                task.RequestPara = e.Arguments[0].ToString();
                task.TaskName = "GetHisData";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);

            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// 同步本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack task = null;
            try
            {
                // Same check as GetHisData written as one expression: null arguments, an empty
                // array or an empty first argument all return without queuing.
                bool needCheckPara = e.Arguments == null || e.Arguments.Length <= 0 || String.IsNullOrEmpty(e.Arguments[0].ToString());
                if (needCheckPara)
                {
                    return;
                }
                task = new ModThreadBack();
                task.RequestPara = e.Arguments[0].ToString();
                // The task name is SynchroData, not the JavaScript name SaveLocalData, and the
                // consumer dispatches on this name.
                task.TaskName = "SynchroData";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);

            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// 同步本地数据，之后导出
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void DownloadAll2Excel(Object e, CfrV8HandlerExecuteEventArgs l)
        {
            // Only emptiness is checked here, but the code below reads 21 positional arguments,
            // indexes 0 to 20, in the fixed order the page sends them.
            bool needCheckPara = l.Arguments == null || l.Arguments.Length <= 0;
            if (!needCheckPara)
            {
                string exportType = l.Arguments[0].ToString();
                string csid = l.Arguments[1].ToString();
                string name = l.Arguments[2].ToString();
                string dtFrom = l.Arguments[3].ToString();
                string dtTo = l.Arguments[4].ToString();
                string lx = l.Arguments[5].ToString();
                string isUpload = l.Arguments[6].ToString();
                string resourcesType = l.Arguments[7].ToString();
                string resourcesId = l.Arguments[8].ToString();
                string hyj = l.Arguments[9].ToString();
                string isPartyMember = l.Arguments[10].ToString();
                string traType = l.Arguments[11].ToString();
                string partyBranch = l.Arguments[12].ToString();
                string traDate = l.Arguments[13].ToString();
                string traObject = l.Arguments[14].ToString();
                string traPlace = l.Arguments[15].ToString();
                string maxCount = l.Arguments[16].ToString();
                // maxCount and layQuantification are the only numeric fields; int.Parse turns an
                // argument such as "50" into 50 so the JSON carries a number rather than a string.
                int intMaxCount = int.Parse(maxCount);
                string layQuantification = l.Arguments[17].ToString();
                int intLayQuantification = int.Parse(layQuantification);
                string traResult = l.Arguments[18].ToString();
                string traCondition = l.Arguments[19].ToString();
                string remark = l.Arguments[20].ToString();
                // Only building and queuing the task is inside this try; reading and parsing the
                // arguments happens before it.
                try
                {
                    // Every argument is stored under its own key, so the consumer reads them by
                    // name rather than by position.
                    JObject objData = new JObject();
                    objData.Add("exportType", exportType);
                    objData.Add("name", name);
                    objData.Add("dtFrom", dtFrom);
                    objData.Add("dtTo", dtTo);
                    objData.Add("lx", lx);
                    objData.Add("csid", csid);
                    objData.Add("isUpload", isUpload);
                    objData.Add("resourcesType", resourcesType);
                    objData.Add("resourcesId", resourcesId);
                    objData.Add("hyj", hyj);
                    objData.Add("isPartyMember", isPartyMember);
                    objData.Add("traType", traType);
                    objData.Add("partyBranch", partyBranch);
                    objData.Add("traDate", traDate);
                    objData.Add("traObject", traObject);
                    objData.Add("traPlace", traPlace);
                    objData.Add("maxCount", intMaxCount);
                    objData.Add("layQuantification", intLayQuantification);
                    objData.Add("traResult", traResult);
                    objData.Add("traCondition", traCondition);
                    objData.Add("remark", remark);

                    ModThreadBack task = new ModThreadBack();
                    task.TaskName = "DownloadAll2Excel";
                    // The whole filter is sent as one JSON string in RequestPara.
                    task.RequestPara = objData.ToString();
                    PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug("DownloadAll2Excel error", ex);
                    // JavaScriptStringEncode escapes quotes and line breaks in the message so it
                    // can sit inside the single-quoted alert literal.
                    parentForm.Chromium.Browser.GetFrame(MainFrameName).ExecuteJavaScript("Wade.alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
                }
            }
            else
            {
                // Reached when no arguments were passed at all.
                parentForm.Chromium.Browser.GetFrame(MainFrameName).ExecuteJavaScript("Wade.alert('参数错误')");
            }
        }
        /// <summary>
        /// 获取历史生成文件列表
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void GetHistoricalExportList(Object e, CfrV8HandlerExecuteEventArgs l)
        {
            // Returns quietly on missing arguments, with no alert, unlike the export handlers.
            bool needCheckPara = l.Arguments == null || l.Arguments.Length <= 0;
            if (needCheckPara)
            {
                return;
            }
            // Reads five positional filters: file type, target object, file state and a begin and
            // end time, used below as JSON keys.
            string fileType = l.Arguments[0].ToString();
            string traObject = l.Arguments[1].ToString();
            string fileState = l.Arguments[2].ToString();
            string beginTime = l.Arguments[3].ToString();
            string endTime = l.Arguments[4].ToString();

            JObject objData = new JObject();
            objData.Add("fileType", fileType);
            objData.Add("traObject", traObject);
            objData.Add("fileState", fileState);
            objData.Add("beginTime", beginTime);
            objData.Add("endTime", endTime);

            ModThreadBack task = new ModThreadBack();
            // Queued under the JavaScript name GetHisFileList, so the list comes back through the
            // task consumer rather than as a return value.
            task.TaskName = "GetHisFileList";
            task.RequestPara = objData.ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(task);
        }
        /// <summary>
        /// 导出Excel数据
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void DownloadExcel(Object e, CfrV8HandlerExecuteEventArgs l)
        {
            // Only the first argument, the path of the already generated Excel file, is needed.
            if (l.Arguments == null || l.Arguments.Length <= 0)
            {
                parentForm.Chromium.Browser.GetFrame(MainFrameName).ExecuteJavaScript("Wade.alert('参数错误')");
                return;
            }
            string excelPath = l.Arguments[0].ToString();
            SaveFileDialog dialog = null;
            string fileName = "";
            string filePath = "";
            ModThreadBack task = null;
            try
            {
                JObject retObj = new JObject();
                dialog = new SaveFileDialog();
                // The suggested name uses the format yyyy年M月d日, which has no leading zeros, so
                // single-digit months and days are written with one digit.
                fileName = "入伍跟踪" + DateTime.Now.ToString("yyyy年M月d日") + ".xls";
                dialog.Filter = "Excel表格(*.xls)|*.xls";
                dialog.FileName = fileName;
                filePath = "";
                // ShowDialog blocks this handler until the user closes the dialog.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // If the dialog is cancelled, filePath stays empty, yet the task is still
                    // queued, so the consumer sees an empty target path.
                    filePath = dialog.FileName;
                }

                // Source and target paths travel together as JSON so the consumer can copy from
                // one to the other.
                retObj.Add("excelPath", excelPath);
                retObj.Add("filePath", filePath);

                task = new ModThreadBack();
                task.TaskName = "DownloadExcel";
                task.RequestPara = retObj.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(task);

            }
            catch (System.Exception ex)
            {
                MyDebug.debug("DownloadExcel error", ex);
                parentForm.Chromium.Browser.GetFrame(MainFrameName).ExecuteJavaScript("Wade.alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
            }
        }
        /// <summary>
        /// 删除导出生成的文件，当前直接返回错误
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void DeleteExportList(Object e, CfrV8HandlerExecuteEventArgs l)
        {
            // Sends SystemPara.Error straight back as the JavaScript return value; no task is
            // queued and the arguments are not read.
            l.SetReturnValue(CfrV8Value.CreateString(SystemPara.Error));
        }
        /// <summary>
        /// 判断设置项是否有值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="l"></param>
        private void CheckSettingValue(Object e, CfrV8HandlerExecuteEventArgs l)
        {
            bool hasValue = false;
            JObject values = new JObject();
            string key = string.Empty;
            // Whether the first argument has a usable string value; when it does not, key stays
            // string.Empty and the lookup below still runs.
            bool needCheckPara = l.Arguments.Length <= 0 || l.Arguments[0].StringValue == null || String.IsNullOrEmpty(l.Arguments[0].ToString());
            if (!needCheckPara)
            {
                key = l.Arguments[0].StringValue;
            }
            List<string> keys = new List<string>();
            keys.Add(key);
            // Asks SettingsManage for this one key only; the reply is read below as a JSON object
            // with a code field and a data field.
            JObject settings = SettingsManage.GetSettings(keys, "");
            // A code of "0" is treated as success; any other code leaves hasValue false.
            if (settings["code"].ToString() == "0")
            {
                JObject data = JObject.Parse(settings["data"].ToString());
                // The stored value is URL-decoded before it is checked, so a value made only of
                // encoding decodes to its real content first.
                values.Add(key, HttpUtility.UrlDecode(data[key].ToString()));
                // A setting that exists but decodes to an empty string still counts as having no
                // value.
                if (values[key].ToString().Length != 0)
                {
                    hasValue = true;
                }
            }
            // Returns "True" or "False", the output of bool.ToString, so page code must compare
            // against those exact strings.
            l.SetReturnValue(CfrV8Value.CreateString(hasValue.ToString()));
        }
    }
}
