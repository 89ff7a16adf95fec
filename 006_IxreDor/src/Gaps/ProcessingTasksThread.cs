// The page task queue the JSObjects hand their work to (PublicData.Instance._SystemBackgroundThread), written from
// its callers: AddTask queues, a background worker runs the task's server call by TaskName and hands the result
// to the page's pending callback (executePendingJSCallback, as frmMain.GetAuthMaxTime does).
using System;
using System.Collections.Generic;
using System.Threading;
using IxreDor.Common;
using Newtonsoft.Json;

namespace IxreDor.BusinessLogic
{
    public partial class ProcessingTasksThread
    {
        private readonly Queue<ModThreadBack> list = new Queue<ModThreadBack>();
        private Thread _ListenThread;
        private bool running;
        public frmMain pForm { get; set; }
        /// <summary>正在执行的任务</summary>
        public ModThreadBack Current { get; private set; }

        /// <summary>任务名 → 服务端调用（参数为 Para），返回交给页面的结果</summary>
        public static readonly Dictionary<string, Func<ModThreadBack, object>> Tasks = new Dictionary<string, Func<ModThreadBack, object>>
        {
            { "colDataClient", m => SetCompanyFristMsg.SetFristMessageServer(m.Para) },
            { "getfristMsg", m => SetCompanyFristMsg.InitFrmServer() },
            { "PublicAddInfo", m => IconBLL.SetSetIconMessageServer(m.Para, out _) },
            { "UpdeteIconMessage", m => IconBLL.SetUpdeteIconMessageServer(m.Para, out _) },
            { "DeleteIconInfo", m => IconBLL.SetDeleteIconInfoServer(m.Para, out _) },
            { "InitIconInfoFrm", m => IconBLL.InitIconInfoFrmServer() },
            { "setRedmessage", m => RedPacketReply.SetSetRedMessageServer(m.Para, out _) },
            { "deleteRedInfo", m => RedPacketReply.SetDeleteRedInfoServer(m.Para, out _) },
            { "InitRedPacketInfoFrm", m => RedPacketReply.InitReplyInfoFrmServer() },
            // Getbetting has no server call: it hands the page the settings the start check (quickpara) or Setbetting stored.
            { "Getbetting", m => PublicClass.quickpara },
            { "Setbetting", m => Setting.SetbettingServer(m.Para) },
            { "SetDoMainUrl", m => Setting.SetDoMainUrlServer(m.Para) },
            { "GetCustomsMassInfo", m => ClientVisitBLL.InitCustomsMassInfo(m.Para) },
            { "AddCustomsMassSnys", m => ClientVisitBLL.AddCustomsMassSnys(m.Para) },
            { "set_linkman_black_list", m => ClientVisitBLL.AddBlackMenu(m.Para) },
            { "set_linkman_black_menu", m => ClientVisitBLL.InitBlackInfoFrmServer(m.Para) },
            { "deleteblack", m => ClientVisitBLL.SetDeleteBlackServer(m.Para, out _) },
            // The comment look-ups: the message records (customers table) and the chat-detail search.
            { "GetCommentInfo", m => ClientVisitBLL.GetMessageRecordData(m.Para) },
            { "GetCommentInfoGao", m => ClientVisitBLL.GetMessageRecordDataGao(m.Para) },
            { "GetPhoneStatisticData", m => GetChatBLL.GetPhoneStatisticDataServer(m.Para) },
            { "GetPhoneWakeStatisticData", m => GetChatBLL.GetPhoneWakeStatisticDataServer(m.Para) },
            { "GetStatisticData", m => GetChatBLL.GetStatisticDataServer(m.Para) },
            // 会话记录导出（talkexcelallGao）：内容为筛选条件，SavePath 为保存的文件
            // 公司设置：InitFrm/InitFrmYM 都排 UpdateSetCompanyInfo
            { "UpdateSetCompanyInfo", m => SetCompanyInfo.InitFrmServer() },
            { "InitFrmRobot", m => SetCompanyInfo.InitFrmServerRobot() },
            { "SetCompanyRobotInfo", m => SetCompanyInfo.SetCompanyRobotInfoServer(m.Para, out _) },
            { "SetCompanyTalkorSet", m => SetCompanyInfo.SetCompanyTalkorSetServer(m.Para, out _) },
            { "/talkexcelall", m => GetChatBLL.SetExcelGaoMessageServer(m.Content, m.SavePath) },
        };

        public void StartThread()
        {
            if (_ListenThread != null) return;
            running = true;
            _ListenThread = new Thread(() => { while (running) { if (!RunNext()) Thread.Sleep(200); } }) { IsBackground = true };
            _ListenThread.Start();
        }

        public void EndThread()
        {
            running = false;
        }

        public void AddTask(ModThreadBack modback)
        {
            lock (list) list.Enqueue(modback);
        }

        /// <summary>取出并执行一个任务；队列空时返回 false</summary>
        public bool RunNext()
        {
            ModThreadBack m;
            lock (list)
            {
                if (list.Count == 0) return false;
                m = list.Dequeue();
            }
            Current = m;
            try
            {
                if (!Tasks.TryGetValue(m.TaskName ?? "", out var task))
                {
                    ErrorLog.AddDebug("ProcessingTasksThread: no task " + m.TaskName);
                    return true;
                }
                var result = task(m);
                var json = result as string ?? JsonConvert.SerializeObject(result);
                pForm?.ExecuteJavascript("executePendingJSCallback(" + JsonConvert.SerializeObject(new { task = m.TaskName, result = json }) + ")");
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("ProcessingTasksThread." + m.TaskName, ex);
            }
            return true;
        }
    }
}
