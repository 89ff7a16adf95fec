/*
 * Exposes a set of named functions to the JavaScript of an embedded Chromium page, where each
 * handler turns the script's arguments into a ModThreadBack task and adds it to the shared
 * PublicData.Instance.InitData.ProcessingTasks queue. A task is just a TaskName plus a RequestPara
 * string, either raw text from the first argument or JSON built with Newtonsoft.Json. The handlers
 * set no return value for the script, so any result comes from whatever consumes the queue.
 * Failures are logged through MyDebug.debug or, in two handlers, silently swallowed.
 */
using Net.HtmlUI.ChromiumCore;
using TalleRel.Common;
using TalleRel.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Web;
using System.Data.SQLite;
using Chromium;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// A JSObject whose constructor registers each script-callable function name with its handler.
    /// </summary>
    public class SetCompanyInfo : JSObject
    {
        /// <summary>
        /// Main form passed to the constructor.
        /// </summary>
        private frmMain parentForm2;

        /// <summary>
        /// 获取企业信息
        /// </summary>
        /// <param name="parentForm"></param>
        internal SetCompanyInfo(frmMain parentForm)
        {
            parentForm2 = parentForm;
            // The string given to AddFunction is the name the page calls, which need not match the
            // queued TaskName: remoteCloseApplication queues "closeApplication" and
            // getProcessingTasksCount queues "getProcessingTasks".
            AddFunction("remoteCloseApplication").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(remoteCloseApplication);
            AddFunction("SetCompanyInfo").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(setCompanyInfo);
            AddFunction("GetCompanyInfo").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(getCompanyInfo);
            AddFunction("goBack").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(goBackFunction);
            AddFunction("GetSearchRecord").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(getSearchRecord);
            AddFunction("getProcessingTasksCount").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(getProcessingTasksCount);
            AddFunction("GetBrowseRecordEmpty").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(getBrowseRecordEmpty);
            AddFunction("GetBrowseRecord").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(getBrowseRecord);
        }


        /// <summary>
        /// 获取企业信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getCompanyInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // With no arguments, or an empty first argument, the handler returns without
                // queueing, so the page's call has no effect.
                if (e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                string para = e.Arguments[0].ToString();
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "GetCompanyInfo";
                t1.RequestPara = para;
                // Only the request is queued here; the lookup itself happens wherever
                // ProcessingTasks is consumed.
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询企业信息失败", ex);
            }

        }



        /// <summary>
        /// 获取goBack
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void goBackFunction(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Same guard as GetCompanyInfo; the first argument goes through unchanged as
                // RequestPara.
                if (e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                string para = e.Arguments[0].ToString();
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "goBack";
                t1.RequestPara = para;
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("返回上一页失败", ex);
            }

        }

        /// <summary>
        /// 浏览记录（无参数）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getBrowseRecordEmpty(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // No script arguments are read, and RequestPara is null, unlike the close request,
                // which sends an empty string.
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "GetBrowseRecordEmpty";
                t1.RequestPara = null;
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询浏览记录失败", ex);
            }

        }

         
        
        /// <summary>
        /// 执行远程关闭主程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void remoteCloseApplication(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "closeApplication";
                t1.RequestPara = "";
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch { }

        }

        private void getProcessingTasksCount(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "getProcessingTasks";
                // There is no argument check, so a call with no arguments throws on the index, the
                // catch swallows it, and no task is queued.
                t1.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch { }

        }


        /// <summary>
        /// 设置企业信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setCompanyInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string apikey = "";
            JObject j1;
            try
            {
                if (e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }

                // The first argument selects the payload layout: "1", "2" or "3".
                apikey = e.Arguments[0].ToString();
                j1 = new JObject();

                // Layout "1" needs five arguments in the order key, appId, searchType, appType,
                // userName. If fewer are passed, the index throws, the catch logs it, and nothing
                // is queued.
                if (apikey.Equals("1"))
                {
                    var appId = e.Arguments[1].ToString();
                    var searchType = e.Arguments[2].ToString();
                    var appType = e.Arguments[3].ToString();
                    var userName = e.Arguments[4].ToString();

                    j1.Add("key", apikey);
                    j1.Add("ApikeySignAppId", appId);
                    j1.Add("searchType", searchType);
                    j1.Add("appType", appType);
                    j1.Add("userName", userName);
                }
                else if (apikey.Equals("2"))
                {
                    // Layout "2" needs three arguments: key, userName, markName.
                    var userName = e.Arguments[1].ToString();
                    var markName = e.Arguments[2].ToString();

                    j1.Add("key", apikey);
                    j1.Add("userName", userName);
                    j1.Add("markName", markName);
                }
                else if (apikey.Equals("3"))
                {
                    // Layout "3" needs seven arguments: three user names as a block, then three
                    // mark names, paired by position.
                    var userName1 = e.Arguments[1].ToString();
                    var userName2 = e.Arguments[2].ToString();
                    var userName3 = e.Arguments[3].ToString();
                    var markName1 = e.Arguments[4].ToString();
                    var markName2 = e.Arguments[5].ToString();
                    var markName3 = e.Arguments[6].ToString();

                    // For example, the arguments ("3","a","b","c","x","y","z") produce appInfos
                    // [{userName:"a",markName:"x"},{userName:"b",markName:"y"},{userName:"c",markName:"z"}].
                    JObject tempJson1 = new JObject();
                    tempJson1.Add("userName", userName1);
                    tempJson1.Add("markName", markName1);
                    JObject tempJson2 = new JObject();
                    tempJson2.Add("userName", userName2);
                    tempJson2.Add("markName", markName2);
                    JObject tempJson3 = new JObject();
                    tempJson3.Add("userName", userName3);
                    tempJson3.Add("markName", markName3);

                    JArray appInfos = new JArray();
                    appInfos.Add(tempJson1);
                    appInfos.Add(tempJson2);
                    appInfos.Add(tempJson3);

                    j1.Add("key", apikey);
                    j1.Add("appInfos", appInfos);
                }

                // Any other key, such as "4", still reaches this point with j1 empty, so the
                // queued RequestPara is "{}".
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "SetCompanyInfo";
                // JObject.ToString yields indented JSON text, which is what the task carries as a
                // string.
                t1.RequestPara = j1.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取企业信息失败", ex);
            }
        }




        /// <summary>
        /// 搜索记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getSearchRecord(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {

            string applicantName = null;
            string apikey = null;
            try
            {
                if (e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
                {
                    return;
                }
                // Only the first argument is checked for emptiness. The second, the key, must also
                // be present, or the index throws and the error is logged.
                applicantName = e.Arguments[0].ToString();
                apikey = e.Arguments[1].ToString();
                JObject j1 = new JObject();
                // For example, ("Acme","k1") becomes {"applicantName":"Acme","key":"k1"}.
                j1.Add("applicantName", applicantName);
                j1.Add("key", apikey);
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "GetSearchRecord";
                t1.RequestPara = j1.ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询搜索记录失败", ex);
            }
        }

        /// <summary>
        /// 浏览记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getBrowseRecord(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                ModThreadBack t1 = new ModThreadBack();
                t1.TaskName = "GetBrowseRecord";
                // There is no argument check: a call with no arguments throws here and is logged,
                // with nothing queued. The parameterless form is registered separately as
                // GetBrowseRecordEmpty.
                t1.RequestPara = e.Arguments[0].ToString();
                PublicData.Instance.InitData.ProcessingTasks.AddTask(t1);
            }
            catch (Exception ex)
            {
                MyDebug.debug("查询浏览记录失败", ex);
            }
        }
    }

}
