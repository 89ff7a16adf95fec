/*
 * Exposes seven functions to page script through a Chromium V8 JSObject and turns each call into a
 * queued background task. The constructor binds each function name to its handler. Every handler
 * packs the script arguments into a ModThreadBack whose TaskName repeats the function name and
 * whose RequestPara carries the request text, then adds it to the shared
 * PublicData.Instance.InitData.ProcessingTasks queue. No handler sets a return value on the event
 * args, so a script call gets nothing back directly and returns once its task is queued.
 */
namespace TalleRel.BusinessLogic
{
    using System;
    using Chromium.Remote;
    using Chromium.Remote.Event;
    using Net.HtmlUI.ChromiumCore;
    using TalleRel.Common;
    using TalleRel.Model;
    using Newtonsoft.Json.Linq;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// 提供message调用小程序端的各类函数支撑
    /// </summary>
    class MessageRecordDataBLL : JSObject
    {

        #region 变量、属性
        private object pForm;
        #endregion

        /// <summary>
        /// Registration only: each string passed to AddFunction is the name page script calls, and
        /// it matches the TaskName that handler queues. The parentForm argument is not kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MessageRecordDataBLL(frmMain parentForm)
        {
            this.AddFunction("GetMessageRecordData").Execute += new CfrV8HandlerExecuteEventHandler(GetMessageRecordData);

            this.AddFunction("GetSystemParaMessageInfor").Execute += new CfrV8HandlerExecuteEventHandler(GetSystemParaMessageInfor);

            this.AddFunction("SynMessageRecordData").Execute += new CfrV8HandlerExecuteEventHandler(SynMessageRecordData);

            this.AddFunction("UpdateMessageRecord").Execute += new CfrV8HandlerExecuteEventHandler(UpdateMessageRecord);

            this.AddFunction("UpSystemParaMessageInfor").Execute += new CfrV8HandlerExecuteEventHandler(UpSystemParaMessageInfor);

            this.AddFunction("SelMessageRemarks").Execute += new CfrV8HandlerExecuteEventHandler(SelMessageRemarks);

            this.AddFunction("BacthUpdateMessageRecord").Execute += new CfrV8HandlerExecuteEventHandler(BacthUpdateMessageRecord);

        }

        #region 消息记录----数据查询
        /// <summary>
        /// 获取Message数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetMessageRecordData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // 开始和结束时间默认值定义：当天
            string startTime = string.Empty;
            string endTime = string.Empty;
            //每页条数
            string pageSize = string.Empty;
            //当前页
            string curPage = string.Empty;
            // 消息状态
            string messageStatus = string.Empty;
            // 消息说明
            string messageExplain = string.Empty;
            // 备注
            string messageRemark = string.Empty;

            // Keys are written exactly as shown, including the mixed-case messageRemark, so
            // renaming one changes the request text the queued task receives.
            JObject jsonData = new JObject();
            ModThreadBack modThreadBack;

            // Arguments are read by position: 0 start date, 1 end date, 2 current page, 3 page
            // size, 4 status, 5 explanation, 6 remark. Within a non-empty argument list, an empty
            // start date, end date, page or page size falls back to its default.
            if (e.Arguments != null && ((object[])e.Arguments).Length != 0)
            {
                // 起始日期
                if (((object[])e.Arguments)[0].ToString().Length == 0)
                {
                    startTime = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                }
                else
                {
                    // A date-only string is expected here. When the same day is given as both
                    // start and end, the suffixes widen it to a range from 00:00:00 to 23:59:59,
                    // covering the whole day.
                    startTime = ((object[])e.Arguments)[0].ToString() + " 00:00:00";
                }

                // 结束日期
                if (((object[])e.Arguments)[1].ToString().Length == 0)
                {
                    endTime = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                else
                {
                    endTime = ((object[])e.Arguments)[1].ToString() + " 23:59:59";
                }

                string _curPage = ((object[])e.Arguments)[2].ToString();
                // Paging stays as strings. An empty current page becomes "1" and an empty page
                // size becomes "10", the same values the no-argument branch uses.
                curPage = string.IsNullOrEmpty(_curPage) ? "1" : _curPage;

                string _pageSize = ((object[])e.Arguments)[3].ToString();
                pageSize = string.IsNullOrEmpty(_pageSize) ? "10" : _pageSize;

                // 消息状态
                messageStatus = ((object[])e.Arguments)[4].ToString();

                // 消息说明
                messageExplain = ((object[])e.Arguments)[5].ToString();

                // 备注
                messageRemark = ((object[])e.Arguments)[6].ToString();
            }
            else
            {
                // With no arguments the query covers today only, on page 1 with 10 rows per page.
                // Explanation and remark keep their initial empty strings.
                startTime = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                endTime = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59";
                curPage = "1";
                pageSize = "10";
                messageStatus = "";
            }

            // Every value, defaulted or supplied, passes through
            // TaskDataBLL.TransformToJSToken_New before it goes into the JSON object.
            jsonData.Add("starttime", TaskDataBLL.TransformToJSToken_New(startTime));
            jsonData.Add("endtime", TaskDataBLL.TransformToJSToken_New(endTime));
            jsonData.Add("curpage", TaskDataBLL.TransformToJSToken_New(curPage));
            jsonData.Add("pagesize", TaskDataBLL.TransformToJSToken_New(pageSize));
            
            jsonData.Add("messagestatus", TaskDataBLL.TransformToJSToken_New(messageStatus));
            jsonData.Add("messageinpmesexplain", TaskDataBLL.TransformToJSToken_New(messageExplain));
            jsonData.Add("messageRemark", TaskDataBLL.TransformToJSToken_New(messageRemark));

            modThreadBack = new ModThreadBack();
            // 线程任务
            modThreadBack.TaskName = "GetMessageRecordData";

            // The task receives the serialized JSON text, not the JObject itself.
            modThreadBack.RequestPara = jsonData.ToString();

            // Queuing is the last step, so the handler returns as soon as the request is handed
            // off and does not wait for the task to run.
            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SynMessageRecordData(object sender, CfrV8HandlerExecuteEventArgs e)
        {

            // The first script argument is passed through as RequestPara verbatim, with no parsing
            // or checks. The update, batch-update, configuration-update and remark-query handlers
            // below follow the same shape and differ only in TaskName.
            ModThreadBack modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "SynMessageRecordData";

            // 向服务器上传数据用的参数
            modThreadBack.RequestPara = ((object[])e.Arguments)[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateMessageRecord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "UpdateMessageRecord";

            // 向服务器上传数据用的参数
            modThreadBack.RequestPara = ((object[])e.Arguments)[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BacthUpdateMessageRecord(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The single string argument has to carry the whole batch. The TaskName keeps the same
            // spelling as the registered function name.
            ModThreadBack modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "BacthUpdateMessageRecord";

            // 向服务器上传数据用的参数
            modThreadBack.RequestPara = ((object[])e.Arguments)[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        /// <summary>
        /// 获取系统参数中的消息配置信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSystemParaMessageInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            

            // This handler reads no script arguments.
            ModThreadBack modThreadBack;

            modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "GetSystemParaMessageInfor";

            // An empty RequestPara means the configuration read task is queued with no parameters.
            modThreadBack.RequestPara = "";

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);

        }

        /// <summary>
        /// 更新配置数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpSystemParaMessageInfor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The new configuration arrives as one string in the first argument and is queued
            // unchanged.
            ModThreadBack modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "UpSystemParaMessageInfor";

            // 向服务器上传数据用的参数
            modThreadBack.RequestPara = ((object[])e.Arguments)[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }

        /// <summary>
        /// 查询消息备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelMessageRemarks(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The remark query's criteria also come as a single string in the first argument and
            // are queued without inspection.
            ModThreadBack modThreadBack = new ModThreadBack();

            // 线程任务
            modThreadBack.TaskName = "SelMessageRemarks";

            // 向服务器上传数据用的参数
            modThreadBack.RequestPara = ((object[])e.Arguments)[0].ToString();

            PublicData.Instance.InitData.ProcessingTasks.AddTask(modThreadBack);
        }


    }
}
