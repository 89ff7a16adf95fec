/*
 * Bridge handlers that a JavaScript page calls to fetch friends, operators and the last search
 * conditions, to save a receiving-agent setting to a server, and to export chat history to HTML.
 * Each handler returns a JObject whose MsgId tells the page which reply it is, and whose Data is a
 * second JSON object with a MsgType of GetOper or Error, turned into a string. Most values come
 * from PublicData. SetReceiveKF and ExportHtmlHistoryData read a JSON argument string from args[1]
 * and return an error at once if PublicData.Initcomplete is false.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ZenteTo.Common;
using System.Diagnostics;
using ZenteTo.code;
using ZenteTo;

namespace ZenteTo
{
    partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// 获取操作人的好友API
        /// </summary>
        internal object GetFriends(List<string> args)
        {
            // The reply is built before the try, so the catch can fill the same object and return
            // it with the MsgId already set.
            JObject paramObj = new JObject();
            try
            {
                paramObj["MsgId"] = "GettingFriends";
                JObject retJobj = new JObject();
                retJobj["MsgType"] = "GetOper";
                retJobj["Data"] = PublicData.Friends;
                // ToString() gives indented JSON, and removing "\r\n" puts the nested reply on a
                // single line; the indenting spaces stay.
                paramObj["Data"] = retJobj.ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                JObject errJobj = new JObject();
                errJobj["MsgType"] = "Error";
                errJobj["Data"] = "错误:" + ex.Message;
                paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                Loger.ErrLog("GetOperatorsErr:", ex.ToString());
            }
            return paramObj;
        }
        /// <summary>
        /// 获取操作人列表（本地接收客服）API
        /// </summary>
        internal object GetOperators(List<string> args)
        {
            JObject paramObj = new JObject();
            try
            {
                paramObj["MsgId"] = "GettingOperators";
                JObject retJobj = new JObject();
                retJobj["MsgType"] = "GetOper";
                // With no Operators JSON stored, the list is built from the '|'-separated Friends
                // text: "a|b" becomes ["a","b"], and an empty Friends string gives one empty
                // entry.
                if (string.IsNullOrEmpty(PublicData.Operators))
                {
                    JArray jarr = new JArray();
                    foreach (string str in PublicData.Friends.ToString().Split('|'))
                    {
                        jarr.Add(str);
                    }
                    retJobj["Data"] = jarr;
                }
                else
                {
                    // Operators must hold a JSON array; any other text throws here and the catch
                    // sends the Error reply.
                    retJobj["Data"] = JArray.Parse(PublicData.Operators);
                }
                paramObj["Data"] = retJobj.ToString().Replace("\r\n", "");
            }
            catch (Exception ex)
            {
                JObject errJobj = new JObject();
                errJobj["MsgType"] = "Error";
                errJobj["Data"] = "错误:" + ex.Message;
                paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                Loger.ErrLog("GetOperatorsErr:", ex.ToString());
            }
            return paramObj;
        }
        /// <summary>
        /// 修改客服配置后更新本地客服列表、同步配置文件
        /// </summary>
        internal object SetReceiveKF(List<string> args)
        {
            JObject paramObj = new JObject();
            try
            {
                paramObj["MsgId"] = "SaveReceiveKF";
                if (!PublicData.Initcomplete)
                {
                    JObject err = new JObject();
                    err["MsgType"] = "Error";
                    err["Data"] = "系统初始化未完成，请稍后！";
                    paramObj["Data"] = err.ToString().Replace("\r\n", "");
                    return paramObj;
                }
                // args[1] holds the setting as JSON, and this fails before any request is sent if
                // it is malformed or has no AccountID.
                JObject argsObj = JObject.Parse(args[1]);
                argsObj["Lrid"] = PublicData.LrID;
                // AccountID goes into the request URL, not the body, so it is read and then
                // removed from the object that gets sent.
                string AccountID = argsObj["AccountID"].ToString();
                argsObj.Remove("AccountID");
                ((HttpClass)http).PostMode = 0;
                ((HttpClass)http).KeepAlive = false;
                ((HttpClass)http).Timeout = 90;//构造发起请求类中请求超时时间，Timeout=90 表示如果请求未完成，则在程序执行 90 秒之后会停止该请求
                ((HttpClass)http).AddPostKey("json", "");
                ((HttpClass)http).AddPostKey("dataparam", Encoding.UTF8.GetBytes(GzipHelper.GZipCompressString(argsObj.ToString())));
                // The shared http object is set up, and its post keys are added, before GetUrl
                // sends the request: an empty "json" key and "dataparam" holding the
                // gzip-compressed setting JSON. AccountID fills the {0} placeholder of
                // SetReceiveKFAPI.
                string httpOperatorsStr = ((HttpClass)http).GetUrl(string.Format(PublicData.SetReceiveKFAPI.ToString(), AccountID));
                // The server reply comes back gzip-compressed and is unpacked here.
                httpOperatorsStr = GzipHelper.GZipDecompressString(httpOperatorsStr);
                if (!string.IsNullOrEmpty(httpOperatorsStr))
                {
                    // The unpacked server text is passed through as Data as it is, without the
                    // GetOper wrapper the other replies use.
                    paramObj["Data"] = httpOperatorsStr;
                }
                else
                {
                    JObject errJobj = new JObject();
                    errJobj["MsgType"] = "Error";
                    errJobj["Data"] = "错误:" + "未能获取到操作人列表！";
                    paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                }
            }
            catch (Exception ex)
            {
                JObject errJobj = new JObject();
                errJobj["MsgType"] = "Error";
                errJobj["Data"] = "错误:" + "程序内部执行异常！";
                paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                Loger.ErrLog("SetReceiveKF", ex.Message);
            }
            return paramObj;
        }
        /// <summary>
        /// 读取上次的搜索条件
        /// </summary>
        internal object GetHistoryArgs(List<string> args)
        {
            JObject paramObj = new JObject();
            try
            {
                paramObj["MsgId"] = "GetHistoryArgsBackMsgId";
                // LastHistoryArgs stays null until some search stores it, and then the reply is an
                // Error.
                if (PublicData.LastHistoryArgs != null)
                {
                    JObject retJobj = new JObject();
                    retJobj["MsgType"] = "GetOper";
                    retJobj["Data"] = PublicData.LastHistoryArgs;
                    paramObj["Data"] = retJobj.ToString().Replace("\r\n", "");
                }
                else
                {
                    JObject errJobj = new JObject();
                    errJobj["MsgType"] = "Error";
                    errJobj["Data"] = "错误:" + "未能获取到上次的搜索条件";
                    paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                }
            }
            catch (Exception ex)
            {
                JObject errJobj = new JObject();
                errJobj["MsgType"] = "Error";
                errJobj["Data"] = "错误:" + "程序内部执行异常！";
                paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                Loger.ErrLog("SetReceiveKF", ex.Message);
            }
            return paramObj;
        }
        /// <summary>
        /// 导出HTML
        /// </summary>
        internal object ExportHtmlHistoryData(List<string> args)
        {
            JObject paramObj = new JObject();
            // MsgId is set before the try, so the initialisation, cancel and exception replies all
            // carry it.
            paramObj["MsgId"] = "ExportHtmlhistoryBackMsgId";
            try
            {
                if (!PublicData.Initcomplete)
                {
                    JObject err = new JObject();
                    err["MsgType"] = "Error";
                    err["Data"] = "系统初始化未完成，请稍后！";
                    paramObj["Data"] = err.ToString().Replace("\r\n", "");
                    return paramObj;
                }
                JObject argsObj = JObject.Parse(args[1]);
                // An empty StartTime skips the customer check, and the file title then uses the
                // placeholder 客户名 instead of a customer name.
                bool emptyStartTime = string.IsNullOrEmpty(argsObj["StartTime"].ToString());
                JObject customer = null;
                if (!emptyStartTime)
                {
                    // The customer is looked up by comparing customerId with KeHuId as integers,
                    // and only the first match is used; a value that is not a number throws and
                    // reaches the outer catch.
                    JObject[] customerObj = PublicData.ConfigWeibo.Where(x => Convert.ToInt32(x["customerId"]) == Convert.ToInt32(argsObj["KeHuId"])).ToArray();
                    if (customerObj != null && customerObj.Length > 0)
                    {
                        customer = customerObj[0];
                    }
                    if (customer is null || string.IsNullOrEmpty(ConvertTo.ToObjectString(customer["customerName"])))
                    {
                        ConfigErrLog("ExportHtmlhistoryBackMsgId", argsObj.ToString());
                        JObject err = new JObject();
                        err["MsgType"] = "Error";
                        err["Data"] = "导出HTML失败：客户不存在";
                        paramObj["Data"] = err.ToString().Replace("\r\n", "");
                        return paramObj;
                    }
                }
                string content = string.Empty;

                // The suggested file name has the pattern 【yyyy-MM-dd】-'name'-历史聊天记录, using
                // today's date.
                content = string.Format("【{0}】-'{1}'-{2}", DateTime.Now.ToString("yyyy-MM-dd"), (customer is null ? "客户名" : ConvertTo.ToObjectString(customer["customerName"])), "历史聊天记录");
                // The path is cleared first, so a path left over from an earlier export cannot be
                // taken as this run's choice.
                SaveHtmlFilePath = string.Empty;

                // The save dialog runs on its own STA thread, because Windows Forms dialogs
                // require a single-threaded apartment. Join blocks this handler until the dialog
                // closes, and the chosen path is then read from SaveHtmlFilePath.
                Thread sthThread = new Thread(new ParameterizedThreadStart(OpenSaveHtmlDialog));
                sthThread.IsBackground = true;
                sthThread.SetApartmentState(ApartmentState.STA);
                sthThread.Start(content);
                sthThread.Join();
                // An empty path means the user cancelled the dialog.
                if (string.IsNullOrEmpty(SaveHtmlFilePath))
                {
                    JObject err = new JObject();
                    err["MsgType"] = "Error";
                    err["Data"] = "已取消导出数据";
                    paramObj["Data"] = err.ToString().Replace("\r\n", "");
                    return paramObj;
                }
                double total = ConvertTo.ToDouble(argsObj["resultTotal"]);
                double itemTotal = ConvertTo.ToDouble(argsObj["itemTotal"]);
                // The page count rounds up: for example, resultTotal 45 with itemTotal 20 gives
                // 2.25, so 3 pages. A resultTotal of 0 gives 0 pages and the error below.
                double count = Math.Ceiling(total / itemTotal);
                if (count == 0)
                {
                    JObject err = new JObject();
                    err["MsgType"] = "Error";
                    err["Data"] = "无法获取到导出的数据";
                    paramObj["Data"] = err.ToString().Replace("\r\n", "");
                    return paramObj;
                }
                // One Export instance, built from these arguments, receives every page result in
                // page order.
                Export export = new Export(this, argsObj);
                for (int j = 1; j <= count; j++)
                {
                    // GetHistoryList takes its input from args, so each page number is written
                    // into args[1] as compact JSON. After the loop, the caller's list still holds
                    // the last page's request.
                    argsObj["pageNo"] = j;
                    args[1] = argsObj.ToString(Newtonsoft.Json.Formatting.None);
                    JObject resobj = GetHistoryList(args);
                    export.ExportHtml(resobj);
                }
                JObject retJobj = new JObject();
                retJobj["MsgType"] = "GetOper";
                retJobj["Data"] = "导出HTML数据完成";
                paramObj["Data"] = retJobj.ToString().Replace("\r\n", "");

                try
                {
                    // The exported file is opened by keeping the text before the first '.' in the
                    // chosen path and adding ".html". A failure to open it is ignored, so the
                    // success reply still stands.
                    string url = SaveHtmlFilePath.Split('.')[0] + ".html";//打开查看数据 
                    Process.Start(url);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                JObject errJobj = new JObject();
                errJobj["MsgType"] = "Error";
                errJobj["Data"] = "错误:" + "程序内部执行异常！";
                paramObj["Data"] = errJobj.ToString().Replace("\r\n", "");
                // Only the exception message is logged, and the page receives a general
                // internal-error text instead of the details.
                Loger.ErrLog("ExportHtmlHistoryDataErr", ex.Message);
            }
            return paramObj;
        }
    }
}
