/*
 * Exposes two JavaScript-callable functions to the Chromium page hosted in the main form. One
 * forwards a log query to a remote HTTP endpoint. The other writes a list of log records to an
 * .xlsx file chosen by the user. Each handler reads its input from the first V8 argument, does its
 * work, and reports back by running a named JavaScript callback in the browser's frame. The
 * callback receives a JSON object carrying IsSuccess and retMest. Both handlers cast the stored
 * parent back to frmMain, so the constructor's form must have its Chromium browser loaded.
 */
using System;
using System.Web;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalneZo

{
    internal class GetOperationLog : JSObject
    {
        /// <summary>
        /// Kept as object and cast back to frmMain every time a callback has to be executed in the
        /// page.
        /// </summary>
        private object pForm;
        //列表页面js传参方式转换成类库传参方式。
        internal GetOperationLog(frmMain parentForm)
        {
            pForm = parentForm;
            // The page invokes these handlers by the registered names, so renaming a string here
            // breaks the JavaScript side.
            AddFunction("GetOperationLogData").Execute += GetOperationLogData;
            AddFunction("ExportLogData").Execute += ExportLogData;
        }

        /// <summary>
        /// 获取Job运行日志
        /// </summary>
        private void GetOperationLogData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var retJO = new JObject();
            var retTable = new JArray();
            var isSuccess = false;
            var retTableName = "";
            var retMest = "";
            try
            {
                // Argument 0 must be a JSON object string holding all seven query keys; a missing
                // key makes ToString fail on null and lands in the catch block.
                var temp = JObject.Parse(e.Arguments[0].ToString());
                var requestJO = new JObject();
                // siteid is taken from the shared init data, not from the page's request.
                requestJO.Add("siteid", PublicData.Instance.InitData.Siteid);
                requestJO.Add("registationcode", temp["registationcode"].ToString());
                requestJO.Add("compancode", temp["compancode"].ToString());
                requestJO.Add("modulecode", temp["modulecode"].ToString());
                requestJO.Add("itemcode", temp["itemcode"].ToString());
                requestJO.Add("buyeraccountid", temp["buyeraccountid"].ToString());
                requestJO.Add("begdate", temp["begdate"].ToString());
                requestJO.Add("enddate", temp["enddate"].ToString());
                var param = requestJO.ToString(Newtonsoft.Json.Formatting.None);
                var content = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/FY_log/V1/GetOperationLog", param, 30);
                // An empty response string is treated as a remote access failure and reported with
                // IsSuccess false.
                if (content.Length == 0)
                {
                    MyDebug.debug("远程访问数据异常");
                    retMest = "远程访问数据异常";
                }
                else
                {
                    var retJObj = JObject.Parse(content);
                    // The server's IsSuccess is parsed from its text, so any value other than
                    // True/False throws and goes to the catch block.
                    if (!bool.Parse(retJObj["IsSuccess"].ToString()))
                    {
                        MyDebug.debug("执行网站ajax方法失败：" + retJObj["retMest"]);
                        // Only "nodata" is passed through unchanged so the page can tell an empty
                        // result from an error; any other server message becomes a generic one.
                        if (retJObj["retMest"].ToString() == "nodata")
                        {
                            retMest = "nodata";
                        }
                        else
                        {
                            retMest = "执行程序出现意外异常";
                        }
                    }
                    else
                    {
                        // retTable is reparsed from its string form, so the server must return it
                        // as a JSON array.
                        retTable = JArray.Parse(retJObj["retTable"].ToString());
                        retTableName = retJObj["retTableName"].ToString();
                        isSuccess = true;
                    }
                }
                retJO.Add("IsSuccess", isSuccess);
                retJO.Add("retMest", retMest);
                retJO.Add("retTableName", retTableName);
                retJO.Add("retTable", retTable);
                var browser =((frmMain) pForm).Chromium.Browser;
                var frame = browser.GetFrame("");
                // Produces a call such as Robot_GetOptionLog_Result({"IsSuccess":true,...}); the
                // serialized JObject is a valid JavaScript object literal.
                frame.ExecuteJavaScript( "Robot_GetOptionLog_Result" +string.Concat("("+retJO.ToString(), ");"));
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                var browser =((frmMain) pForm).Chromium.Browser;
                var frame = browser.GetFrame("");
                // On an exception the same callback receives a JSON string instead of an object,
                // so the page has to handle both shapes.
                frame.ExecuteJavaScript("Robot_GetOptionLog_Result" + string.Concat("(" + JsonConvert.SerializeObject("执行程序出现异常"), ");"));
            }
        }

        public void ExportLogData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var retJO = new JObject();
            var isSuccess = false;
            var retMest = "";
            try
            {
                // Argument 0 here is a JSON array of records, each an object with the five keys
                // read in the loop below.
                var temp = JArray.Parse(e.Arguments[0].ToString());
                var excelPath = "";
                var saveFileDialog1 = new SaveFileDialog();
                //设置文件的类型
                saveFileDialog1.Filter = "execl files(*.xlsx)|*.xlsx";
                //设置默认文件
                saveFileDialog1.FileName = "运行日志记录";
                var fileCanceled = false;
                // ShowDialog blocks until the user closes it; cancelling is later reported as
                // success with a cancel message.
                if (saveFileDialog1.ShowDialog()==DialogResult.OK)
                {
                    //设置文件名
                    excelPath = saveFileDialog1.FileName;
                }
                else
                {
                    fileCanceled = true;
                }

                // An OK result with an empty file name falls through to the invalid-path branch.
                if (!string.IsNullOrEmpty(excelPath))
                {
                    var nPOIHelper = new NPOIHelper {SaveFile = excelPath};
                    object[] headCells = {
                        "操作人",
                        "所属模块",
                        "操作类型",
                        "操作设备名",
                        "操作相关数据"
                    };
                    // The column comes from Array.IndexOf, which relies on the header strings
                    // being distinct; a failed header write only sets a message and the export
                    // still continues.
                    foreach (var s in headCells)
                        try
                        {
                            nPOIHelper.WriteToCell("Sheet1", 0, Array.IndexOf(headCells, s), s.ToString());
                        }
                        catch (Exception)
                        {
                            retMest = "导出失败请重试";
                        }

                    // Row 0 holds the headers, so record i is written to row i + 1; for example,
                    // the first record goes to row 1.
                    var i = 0;
                    foreach (var item in temp)
                    {
                        var orderInfo = (JObject) JObject.Parse(item.ToString());
                        // Every field is URL-decoded before it is written, and the five keys fill
                        // columns 0 to 4 in the header order.
                        nPOIHelper.WriteToCell("Sheet1", i + 1, 0,
                            HttpUtility.UrlDecode(orderInfo["registationcode"].ToString()));
                        nPOIHelper.WriteToCell("Sheet1", i + 1, 1,
                            HttpUtility.UrlDecode(orderInfo["buyeraccountid"].ToString()));
                        nPOIHelper.WriteToCell("Sheet1", i + 1, 2,
                            HttpUtility.UrlDecode(orderInfo["compancode"].ToString()));
                        nPOIHelper.WriteToCell("Sheet1", i + 1, 3,
                            HttpUtility.UrlDecode(orderInfo["operationnodedesc"].ToString()));
                        nPOIHelper.WriteToCell("Sheet1", i + 1, 4, HttpUtility.UrlDecode(orderInfo["data"].ToString()));
                        i++;
                    }

                    // The workbook is written to disk only here, after all rows are filled.
                    nPOIHelper.SaveAsFile();
                    isSuccess = true;
                }
                else if(fileCanceled)
                {
                    isSuccess = true;
                    retMest = "已取消导出";
                }
                else
                {
                    retMest = "保存路径非法";
                }
            }
            catch (Exception)
            {
                // After this error callback, execution continues to the final callback below, so
                // the page is called twice: first with a string, then with the result object.
                var browser =((frmMain) pForm).Chromium.Browser;
                var frame = browser.GetFrame("");
                frame.ExecuteJavaScript( "Robot_ExportOptionLog_Result" +string.Concat("(" + JsonConvert.SerializeObject("执行程序出现异常"), ");"));
                retMest = "执行程序出现异常";
            }
            // On the normal path this final callback is the only report sent to the page.
            retJO.Add("IsSuccess", isSuccess);
            retJO.Add("retMest", retMest);
            var browserNew =((frmMain) pForm).Chromium.Browser;
            var frameNew = browserNew.GetFrame("");
            frameNew.ExecuteJavaScript( "Robot_ExportOptionLog_Result" +string.Concat("(" + retJO.ToString(), ");"));
        }
    }
}
