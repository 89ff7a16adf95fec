/*
 * Exposes message-record and message-settings operations to page script running in an embedded
 * Chromium browser, and turns each call into a background task. Each handler packs its input into
 * a string request, tags it with a task name and adds it to the shared processing-task queue on
 * PublicData. None of the handlers sets a return value on the event arguments, so any result must
 * come back through whatever consumes that queue.
 */
using System;


using Chromium;
using Chromium.WebBrowser;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;

using Net.HtmlUI.ChromiumCore;
using TalleRel.Common;
using TalleRel.Model;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// Script-callable object whose functions are registered by name in the constructor; the string
    /// given to AddFunction is the name script calls, and it matches the TaskName each handler
    /// queues.
    /// </summary>
    class MessageRecordDataBLL : JSObject
    {
        private object pForm;

        /// <summary>
        /// Each AddFunction call binds one script-visible function name to its handler, so renaming
        /// a string here changes what page script must call.
        /// </summary>
        internal MessageRecordDataBLL(frmMain parentForm)
        {
            //加载消息记录
            AddFunction("GetMessageRecordData").Execute += GetMessageRecordData;

            //获取系统参数消息配置信息
            AddFunction("GetSystemParaMessageInfor").Execute += GetSystemParaMessageInfor;

            //更新系统参数消息配置信息
            AddFunction("UpSystemParaMessageInfor").Execute += UpSystemParaMessageInfor;

            //查询消息备注
            AddFunction("SelMessageRemarks").Execute += SelMessageRemarks;

            //同步消息记录
            AddFunction("SynMessageRecordData").Execute += SynMessageRecordData;

            //修改消息记录
            AddFunction("UpdateMessageRecord").Execute += UpdateMessageRecord;

            //批量修改消息记录
            AddFunction("BacthUpdateMessageRecord").Execute += BacthUpdateMessageRecord;
        }


        //获取消息记录数据
        public void GetMessageRecordData(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // The three filter values stay empty unless the caller passes arguments, so a
            // no-argument call sends them as empty strings.
            string starttime = string.Empty;
            string endtime = string.Empty;
            string curpage = string.Empty;
            string pagesize = string.Empty;
            string messagestatus = string.Empty;
            string messageinpmesexplain = string.Empty;
            string messageRemark = string.Empty;

            DateTime dt;

            // With no arguments at all the query covers today only, from 00:00:00 to 23:59:59, on
            // page 1 with 10 rows per page.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                dt = DateTime.Now;

                starttime = dt.ToString("yyyy-MM-dd") + " 00:00:00";

                dt = DateTime.Now;

                endtime = dt.ToString("yyyy-MM-dd") + " 23:59:59";

                curpage = "1";
                pagesize = "10";
            }
            else
            {
                // The first argument is taken as a date only; a "yyyy-MM-dd" value gets "
                // 00:00:00" appended to mark the start of that day, and a blank value falls back
                // to today.
                if (e.Arguments[0].ToString().Length != 0)
                {
                    starttime = e.Arguments[0].ToString() + " 00:00:00";
                }
                else
                {
                    dt = DateTime.Now;

                    starttime = dt.ToString("yyyy-MM-dd") + " 00:00:00";
                }
                // The end date gets " 23:59:59" appended so the whole end day is included; a blank
                // value falls back to today.
                if (e.Arguments[1].ToString().Length != 0)
                {
                    endtime = e.Arguments[1].ToString() + " 23:59:59";
                }
                else
                {
                    dt = DateTime.Now;

                    endtime = dt.ToString("yyyy-MM-dd") + " 23:59:59";
                }

                // Page number and page size are passed on as text without checking that they are
                // numbers; only a blank value is replaced by "1" or "10".
                if (e.Arguments[2].ToString().Length == 0)
                {
                    curpage = "1";
                }
                else
                {
                    curpage = e.Arguments[2].ToString();
                }

                if (e.Arguments[3].ToString().Length == 0)
                {
                    pagesize = "10";
                }
                else
                {
                    pagesize = e.Arguments[3].ToString();
                }

                // Once any argument is given, indexes 0 through 6 are all read, so the caller must
                // supply all seven values, even if some are blank.
                messagestatus = e.Arguments[4].ToString();

                messageinpmesexplain = e.Arguments[5].ToString();

                messageRemark = e.Arguments[6].ToString();
            }

            // The request is built as a JSON object whose keys are the names the queued task will
            // read; its string form becomes RequestPara.
            JObject jo = new JObject();
            jo.Add("starttime", starttime);
            jo.Add("endtime", endtime);
            jo.Add("curpage", curpage);
            jo.Add("pagesize", pagesize);
            jo.Add("messagestatus", messagestatus);
            jo.Add("messageinpmesexplain", messageinpmesexplain);
            jo.Add("messageRemark", messageRemark);

            // The task name tells the queue consumer which operation to run; this handler only
            // queues it and returns at once.
            ModThreadBack data = new ModThreadBack();
            data.TaskName = "GetMessageRecordData";
            data.RequestPara = jo.ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);

        }

        //同步消息记录
        public void SynMessageRecordData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack data = new ModThreadBack();
            data.TaskName = "SynMessageRecordData";
            // The first argument is forwarded unchanged as the request text, so the caller must
            // pass at least one argument.
            data.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }

        //修改消息记录
        public void UpdateMessageRecord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack data = new ModThreadBack();
            data.TaskName = "UpdateMessageRecord";
            data.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }

        //批量修改消息记录
        public void BacthUpdateMessageRecord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack data = new ModThreadBack();
            data.TaskName = "BacthUpdateMessageRecord";
            data.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }

        //获取系统参数消息配置信息
        public void GetSystemParaMessageInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack data = new ModThreadBack();
            data.TaskName = "GetSystemParaMessageInfor";
            // Reading the message settings takes no input, so the request is an empty string.
            data.RequestPara = "";
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }

        //更新系统参数消息配置信息
        public void UpSystemParaMessageInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            ModThreadBack data = new ModThreadBack();
            data.TaskName = "UpSystemParaMessageInfor";
            // The new settings are forwarded as the string form of the first argument, without any
            // parsing here.
            data.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }

        //查询消息备注
        public void SelMessageRemarks(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            ModThreadBack data = new ModThreadBack();
            data.TaskName = "SelMessageRemarks";
            data.RequestPara = e.Arguments[0].ToString();
            PublicData.Instance.InitData.ProcessingTasks.AddTask(data);
        }


    }
}
