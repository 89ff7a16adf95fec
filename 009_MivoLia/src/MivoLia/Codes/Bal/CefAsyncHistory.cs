/*
 * Exposes history, customer archive, operator, visitor type and sync functions to the page's
 * JavaScript through a Chromium JSObject, each registered by name in the constructor. Read-only
 * lookups of cached application data return a JSON string at once. The heavier handlers take one
 * string argument, queue the data access on the thread pool and then report back by running a
 * named callback function in the "main-iframe" frame. Data sync and Excel export build a JSON
 * status or numeric code for that callback. All callbacks share the parent form's browser, which
 * must be loaded and contain that frame when a worker finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.Remoting.Messaging;
using Net.HtmlUI.ChromiumCore;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;

namespace MivoLia.Codes.Bal
{
    using Dal = MivoLia.Dal;
    /// <summary>
    /// 历史记录相关
    /// </summary>
    public class CefAsyncHistory : JSObject
    {
        /// <summary>
        /// Gives workers access to the form's Chromium browser, used to send every asynchronous
        /// result back to the "main-iframe" frame.
        /// </summary>
        private frmMain m_ParentForm;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="parentForm"></param>
        public CefAsyncHistory(frmMain parentForm)
        {
            this.m_ParentForm = parentForm;
            // Each name registered here is the function name the page calls; renaming one breaks
            // the matching JavaScript call, and each asynchronous handler pairs with a fixed
            // callback name in the page.
            this.AddFunction("GetHisTalkDataNew").Execute += this.GetHisTalkDataNew;
            this.AddFunction("getoperators").Execute += this.GetOperators;//获取客服账号
            this.AddFunction("GetDouYinAccount").Execute += this.GetDouYinAccount;
            this.AddFunction("getvisitorinfo").Execute += this.GetVisitorInfo;//获取访客类型
            this.AddFunction("SetInFoByCid").Execute += this.SetInFoByCid;//保存档案
            this.AddFunction("GetInForByCidOrSid").Execute += this.GetInForByCidOrSid;//根据cid获取档案 根据sid 获取对话详细
            this.AddFunction("GetInForByCidOrSidNew").Execute += this.GetInForByCidOrSidNew;//根据cid获取档案 根据sid 获取对话详细
            this.AddFunction("GetHisTalkData").Execute += this.GetHisTalkData;//获取对话记录
            this.AddFunction("exportExcel").Execute += this.ExportExcel;//导出历史记录Excel
            this.AddFunction("SynchroData").Execute += this.SynchroData;//同步数据
        }

        /// <summary>
        /// Builds a JSON array from each cached account item's GetJson output and returns it
        /// synchronously; a null or empty list, or an exception, yields "[]".
        /// </summary>
        private void GetDouYinAccount(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray result = new JArray();
            try
            {
                List<Codes.Pool.PoolDouYinAccountItem> list = AsApplication.DouYinAccountList.GetList();
                if (list != null && list.Count > 0)
                {
                    foreach (Codes.Pool.PoolDouYinAccountItem PoolDouYinAccountItem in list)
                    {
                        result.Add(PoolDouYinAccountItem.GetJson());
                    }
                }
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddErrorLog(ex, "CefAsyncHistory.GetDouYinAccount");
            }
            // The return value is set after the catch, so the page always gets a string, partly
            // filled if the loop threw midway.
            e.SetReturnValue(CfrV8Value.CreateString(result.ToString(Newtonsoft.Json.Formatting.None)));
        }

        /// <summary>
        /// 获取对话记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetHisTalkData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument or a null string the call returns with no return value and no
            // callback is ever run, so the page gets no reply.
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            // Queuing keeps the blocking data access off the V8 handler thread; the string is the
            // worker's only input.
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncGetHisTalkDataFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetHisTalkDataFunc(object para)
        {
            // If the query throws, result stays empty and the callback below runs with no
            // argument, so the page receives undefined.
            string result = "";
            try
            {
                result = Dal.DalHistory.GetHistotyTable(para.ToString());
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddLog("获取历史对话记录：" + ex.Message);
            }
            // The result is pasted raw into the script text, so it must already be a valid
            // JavaScript expression such as a JSON literal.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetHisTalkDataFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 获取对话记录(拼接HTML)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetHisTalkDataNew(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same guard and thread-pool pattern as GetHisTalkData, but the worker queries by time
            // and answers a different callback.
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncGetHisTalkDataNewFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetHisTalkDataNewFunc(object para)
        {
            string result = "";
            try
            {
                // The JSON returned here is the same shape ExportExcel later parses, reading
                // data.list from it.
                result = Dal.DalHistory.GetHistoryByTime(para.ToString());
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddLog("获取历史对话记录：" + ex.Message);
            }
            // Runs on the pool thread; as above, an exception leaves the callback argument empty.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetHisTalkDataNewFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 根据cid获取档案 根据sid 获取对话详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetInForByCidOrSid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A single string carries either the cid or the sid; the data layer decides which
            // lookup to do.
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncGetInForByCidOrSidFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetInForByCidOrSidFunc(object para)
        {
            string result = "";
            try
            {
                // Exceptions are only logged with their message; the page still gets its callback.
                result = Dal.DalHistory.GetInForByCidOrSid(para.ToString());
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddLog("根据cid获取档案 根据sid 获取对话详细：" + ex.Message);
            }
            // Callback name must match the page function exactly, or the script fails in the frame
            // with nothing reported here.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetInForByCidOrSidFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 根据cid获取档案 根据sid 获取对话详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetInForByCidOrSidNew(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncGetInForByCidOrSidNewFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetInForByCidOrSidNewFunc(object para)
        {
            string result = "";
            try
            {
                // Unlike the older variant, this one fetches messages by time instead of by cid or
                // sid.
                result = Dal.DalHistory.GetMsgByTime(para.ToString());
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddLog("根据cid获取档案 根据sid 获取对话详细：" + ex.Message);
            }
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetInForByCidOrSidNewFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 保存档案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetInFoByCid(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncSetInFoByCidFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncSetInFoByCidFunc(object para)
        {
            string result = "";
            try
            {
                // The saved result string from the data layer is forwarded unchanged as the
                // callback argument.
                result = Dal.DaoClient.SaveFansClient(para.ToString());
            }
            catch (Exception ex)
            {
                Codes.Common.ErrorLog.AddLog("保存档案：" + ex.Message);
            }
            // On failure the callback still runs with an empty argument, so the page must treat
            // that as a failed save.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSetInFoByCidFuncCallBack(" + result + ")");
        }

        /// <summary>
        /// 获取访客分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetVisitorInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the cached visitor type JSON as stored; when it is null or empty the page
            // gets "[]" so it can always parse an array.
            if (!string.IsNullOrEmpty(AsApplication.VisitorType))
            {
                e.SetReturnValue(CfrV8Value.CreateString(AsApplication.VisitorType));
            }
            else
            {
                e.SetReturnValue(CfrV8Value.CreateString("[]"));
            }
        }

        /// <summary>
        /// 获取抖音店铺列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetOperators(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Returns the cached operators' string form, or "[]" when nothing is cached yet.
            bool flag = AsApplication.Operators == null;
            if (flag)
            {
                e.SetReturnValue(CfrV8Value.CreateString("[]"));
            }
            else
            {
                e.SetReturnValue(CfrV8Value.CreateString(AsApplication.Operators.ToString()));
            }
        }

        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SynchroData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Expects a JSON object string with "starttime" and "endtime"; parsing happens on the
            // worker.
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string result = e.Arguments[0].StringValue.ToString();
            System.Threading.ThreadPool.QueueUserWorkItem(AsyncSynchroDataFunc, result);
        }

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <param name="para"></param>
        private void AsyncSynchroDataFunc(object para)
        {
            // flag and error are filled in step by step and always returned as
            // {"success":…,"error":…}, even after an exception.
            bool flag = false;
            string error = "";
            JObject jObject = new JObject();
            try
            {
                // Start is cut to midnight and end is moved to midnight of the next day, so the
                // whole end date is covered. One date per month is then listed from the start
                // date: with a month gap of 2 and start 2021-05-26 the list is 05-26, 06-26,
                // 07-26; a gap of 0 or less gives only the start date. A missing key or a date
                // that can't be read throws into the catch below.
                JObject pa = (JObject)JObject.Parse(para.ToString());
                //开始时间
                DateTime startTimeDate = Convert.ToDateTime(pa["starttime"].ToString());
                //开始时间 设置 0时0分0秒
                startTimeDate = Convert.ToDateTime(startTimeDate.ToString("yyyy-MM-dd")+" 00:00:00");
                //结束时间
                DateTime endTime = Convert.ToDateTime(pa["endtime"].ToString());
                //结束时间加上1天
                endTime = endTime.AddDays(1);
                //结束时间 设置 0时0分0秒
                DateTime endTimeDate = Convert.ToDateTime(endTime.ToString("yyyy-MM-dd") + " 00:00:00");
                //存放时间的集合，这是个相当于一个游标
                List<DateTime> dateTimeArr = new List<DateTime>();
                //两个时间相距的月份
                int month = Codes.Common.DateOfTreatmentcs.GetMonth(startTimeDate,endTimeDate);
                //判断相距时间 如果大于0 说有有总共有 month + 1 个月
                if (month > 0)
                {
                    //循环月份
                    for (int i = 0; i <= month; i++)
                    {
                        //得到每一个月的时间 如 传入：2021-05-26 返回：2021-05-26       2021-06-26
                        dateTimeArr.Add(startTimeDate.AddMonths(i));
                    }
                }
                else
                {
                    //两个时间在同一个月内
                    dateTimeArr.Add(startTimeDate);
                }
                // The archive sync runs once before the per-month loop and its result is
                // overwritten by the loop, except when the list is empty.
                flag =  Dal.DaoClient.GetArchiveData();

                //根据时间得到对话表数据
                foreach (DateTime time in dateTimeArr)
                {
                    // Chat and message data are fetched for each listed month; each assignment
                    // overwrites flag, so success reflects only the last call made.
                    flag = Dal.DalHistory.GetChatData(time);
                    flag = Dal.DalHistory.GetMsgData(time);
                }

            }
            catch (Exception ex)
            {
                error = ex.Message;
                Codes.Common.ErrorLog.AddLog("同步数据(历史记录模块)：" + ex.Message);
            }
            // After an exception success keeps the value of the last call that finished, false if
            // none did, and error holds the message.
            jObject.Add("success", flag);
            jObject.Add("error", error);
            // Serialized without formatting so the object sits on one line inside the script call.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSynchroDataFuncCallBack(" + (string)jObject.ToString(Newtonsoft.Json.Formatting.None) + ")");
        }

        /// <summary>
        /// 导出历史记录数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportExcel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The argument is the same query string GetHisTalkDataNew uses, reused here to fetch
            // the rows to export.
            if (e.Arguments.Length < 1 || null == e.Arguments[0].StringValue) return;
            string para = e.Arguments[0].StringValue.ToString();
            // The dialog is shown modally on the handler's thread before any work starts, so the
            // page waits for the user's choice.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Title = "保存历史记录";
            saveFileDialog.Filter = "Excel|*.xls";
            saveFileDialog.FileName = string.Format("历史记录信息_{0:yyyy年MM月dd日HH时mm秒}.xlsx", DateTime.Now);
            // Callback codes used by the export: 0 for cancel or failure, 1 for success, 2 for no
            // matching rows.
            bool flag = saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            if (!flag)
            {
                // Cancelling reports 0 at once and skips the query entirely.
                m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("exportExcelDataCallBack(0)");
                return;
            }
            string exportFileName = saveFileDialog.FileName;
            try
            {
                // The query and file writing run in a task so the handler returns right after the
                // dialog closes; the page learns the outcome only through the callback.
                Task.Factory.StartNew(delegate ()
                {
                    //转json
                    JArray exportData = new JArray();
                    //根据传入的条件查询历史记录，转为JObject
                    JObject peramJson = (JObject)JObject.Parse(Dal.DalHistory.GetHistoryByTime(para.ToString()));
                    //没有数据
                    if (peramJson["data"]["list"].ToList().Count == 0)
                    {
                        // An empty data.list reports 2 and writes no file.
                        m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("exportExcelDataCallBack(2)");
                        return;
                    }
                    //循环 历史记录对象
                    for (int i = 0; i < peramJson["data"]["list"].ToList().Count; i++)
                    {
                        JObject item = new JObject();
                        // The row number comes from exportData's count, so it is 1-based and
                        // counts the rows added so far.
                        item["xuhao"] = exportData.Count + 1;
                        item["dy_name"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["dy_name"]);
                        item["nickname"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["nickname"]);
                        item["s_remarkname"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["s_remarkname"]);
                        item["starttime"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["starttime"]);
                        // Only the end time has "/" replaced with "-"; the start time is copied as
                        // returned.
                        item["endtime"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["endtime"]).Replace("/", "-");
                        item["cmsgcount"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["cmsgcount"]);
                        item["vmsgcount"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["vmsgcount"]);
                        item["talktype"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["talktype"]);
                        item["s_wechat"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["s_wechat"]);
                        item["s_mobile"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["s_mobile"]);
                        item["mark2"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["mark2"]);
                        item["s_visitortype"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["s_visitortype"]);
                        item["s_remark"] = Codes.Common.ConvertTo.ExToObjectString(peramJson["data"]["list"].ToList()[i]["s_remark"]);
                        //得到访客类别
                        JArray visitorArr = (JArray)JArray.Parse(AsApplication.VisitorType);
                        if (visitorArr.Count > 0 &&
                            Codes.Common.ConvertTo.IsNotEmpty(Codes.Common.ConvertTo.ExToObjectString(item["s_visitortype"])))
                        {
                            // The stored visitor type is an index that is swapped for its display
                            // name. For example a value "2" that matches an entry with index "2"
                            // and name "VIP" becomes "VIP"; a value with no match is cleared to
                            // null.
                            bool notFound = true;
                            for (int j = 0; j < visitorArr.Count; j++)
                            {
                                //判断访客类别对象 对应 历史记录
                                if (Codes.Common.ConvertTo.ExToObjectString(item["s_visitortype"]) == Codes.Common.ConvertTo.ExToObjectString(visitorArr[j]["index"]))
                                {
                                    //赋值
                                    item["s_visitortype"] = Codes.Common.ConvertTo.ExToObjectString(visitorArr[j]["name"]);
                                    notFound = false;
                                    break;
                                }
                            }
                            if (notFound)
                            {
                                // Rows whose visitor type is empty, or exported while the cache
                                // array is empty, keep their raw value instead.
                                item["s_visitortype"] = null;
                            }
                        }
                        // Each item keeps its fields in insertion order, the same order as the 14
                        // column titles passed to the export below.
                        exportData.Add(item);
                    }
                    // The export writes to the path chosen in the dialog, and its boolean result
                    // maps to callback code 1 or 0.
                    System.Threading.Thread.Sleep(1000);
                    //raw就是导出的结果
                    bool raw = ObviNo.Codes.Common.ExcelUtils.ExportToExcel(new List<string>
                    {
                        "序号",
                        "抖音账号",
                        "粉丝名称",
                        "备注昵称",
                        "对话开始时间",
                        "对话结束时间",
                        "客服消息总数",
                        "访客消息总数",
                        "对话类型",
                        "微信",
                        "电话",
                        "接待客服",
                        "访客类别",
                        "备注"

                    }, exportData, "", "", exportFileName);
                    //调用html提示导出成功还是失败
                    m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("exportExcelDataCallBack(" + (raw ? "1" : "0") + ")");
                });
            }
            catch (Exception ex)
            {
                // Reports 0 if starting the task throws; the page then receives a failure code the
                // same way as on cancel.
                Codes.Common.ErrorLog.AddErrorLog(ex, "exportExcel");
                m_ParentForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("exportExcelDataCallBack(0)");
            }
        }
    }
}
