/*
 * Queues named tasks and runs them one at a time on a single background thread, sending each
 * result to the embedded browser's "mainFrame" as JavaScript. AddTask appends to a shared list
 * under a writer lock, and GetInfo takes a clone of the oldest item under the same lock.
 * WorkListenThread polls that queue and picks the data call from TaskName. It then wraps the
 * returned text between two resource strings and runs it through RunScript. pForm must be set
 * before tasks run. SystemPara.Error controls which tasks AddTask accepts, and one of the tasks
 * refreshes that value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TalleRel.Common;
using TalleRel.Model;
using TalleRel.Dal;
using App.Hashing;
using DataSyncBridge;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// First-in, first-out task worker. Producers call AddTask from any thread, and the single
    /// thread started by StartThread consumes the queue.
    /// </summary>
    public class ProcessingTasksThread
    {
        /// <summary>
        /// Guards list. Only writer locks are taken, because adding and removing both change the
        /// list.
        /// </summary>
        ReaderWriterLock _rwToDeliverStatus;
        /// <summary>
        /// Stays set after Exit, so StartThread will not start a second worker later.
        /// </summary>
        Thread _ListenThread;
        /// <summary>
        /// Pending tasks, oldest at index 0. The worker removes items as it takes them, so the list
        /// only holds work that has not started.
        /// </summary>
        List<ModThreadBack> list;
        /// <summary>
        /// Supplies the browser for RunScript and the folder lookup in the download case, so it
        /// must be assigned before the first task is processed.
        /// </summary>
        public frmMain pForm { get; set; }
        /// <summary>
        /// 启动线程
        /// </summary>
        public void StartThread()
        {
            // Repeated calls start nothing new, which keeps exactly one consumer on the list.
            if (_ListenThread == null)
            {
                _ListenThread = new Thread(WorkListenThread);
                // A background thread does not keep the process alive, so the endless loop does
                // not block application exit.
                _ListenThread.IsBackground = true;
                _ListenThread.Start();
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void Exit()
        {
            try
            {
                if (_ListenThread != null)
                {
                    // Ends the loop by aborting the thread. Any exception from that call is
                    // discarded by the empty catch.
                    _ListenThread.Abort();
                }
            }
            catch { }
        }
        /// <summary>
        /// Accepts a task only while SystemPara.Error is empty, or when the task name equals
        /// resource string 6700. Any other task is dropped, and the page is sent the stored error
        /// instead.
        /// </summary>
        public void AddTask(ModThreadBack modback)
        {
            try
            {
                // A timeout of -1 waits indefinitely, so a caller blocks for as long as the worker
                // holds the lock in GetInfo.
                _rwToDeliverStatus.AcquireWriterLock(-1);
                // Example: with Error empty, every task is queued. With Error set to any text,
                // only the 6700 task passes, and running it can clear Error again.
                if (SystemPara.Error.Length <= 0 || modback.TaskName.Equals(GetResourceString(6700)))
                {
                    list.Add(modback);
                }
                else
                {
                    // Runs on the caller's thread while the writer lock is still held. The
                    // rejected task is not queued.
                    RunScript(GetResourceString(6718) + SystemPara.Error + GetResourceString(2044));

                    // The finally block still runs after this return, so the lock is released on
                    // the rejection path.
                    return;
                }
            }
            catch (Exception) { }
            finally
            {
                // Runs on every path, including exceptions swallowed by the catch above.
                _rwToDeliverStatus.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// 取出任务
        /// </summary>
        /// <returns></returns>
        private ModThreadBack GetInfo()
        {
            // Stays null when the list is empty or when cloning throws, and the worker then treats
            // the queue as idle.
            ModThreadBack syncItem = null;

            try
            {
                // Takes the writer lock because the item is removed, not just read.
                _rwToDeliverStatus.AcquireWriterLock(-1);

                // The early return still passes through finally, so the lock is freed.
                if (list.Count == 0)
                {
                    return null;
                }

                // The item is cloned before it leaves the list, and the worker uses the copy. If
                // Clone throws, RemoveAt is skipped and the item stays at the head.
                syncItem = (ModThreadBack)list[0].Clone();
                list.RemoveAt(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                _rwToDeliverStatus.ReleaseWriterLock();
            }

            return syncItem;
        }

        /// <summary>
        /// Creates the lock and the list that AddTask and GetInfo rely on. Neither method can run
        /// before construction completes.
        /// </summary>
        public ProcessingTasksThread()
        {
            _rwToDeliverStatus = new ReaderWriterLock();
            list = new List<ModThreadBack>();
        }

        /// <summary>
        /// Looks up text by numeric id through CryptoHelper.DecryptString and casts it to string.
        /// Nothing is cached, so every call repeats the lookup, including each comparison in the
        /// default branch.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)CryptoHelper.DecryptString(id);
        }

        private void RunScript(string script)
        {
            // Executes the script in the frame named "mainFrame" of pForm's Chromium browser. It
            // is called from the worker thread and, when AddTask rejects a task, from the caller's
            // thread.
            pForm.Chromium.Browser.GetFrame("mainFrame").ExecuteJavaScript(script);
        }

        /// <summary>
        /// 工作线程
        /// </summary>
        private void WorkListenThread()
        {
            ModThreadBack m;
            string task;
            string result;
            // Never exits by itself. Exit's Abort ends it, and per-task exceptions are caught
            // inside the loop so it keeps running.
            while (true)
            {
                try
                {
                    result = "";
                    // Each pass handles at most one task, taken from the head of the queue.
                    m = GetInfo();
                    if (m == null)
                    {
                        // An idle worker checks the list once a second, so a task added just after
                        // a check waits about a second before it starts.
                        Thread.Sleep(1000);
                        continue;
                    }
                    task = m.TaskName;
                    // A task with a null name is removed from the queue without a reply, then the
                    // usual 500 ms pause follows.
                    if (task != null)
                    {
                        // Literal task names are matched by the switch first. Any other name goes
                        // to the default branch, which compares it with resource strings in order,
                        // and the first match wins. A name matching nothing gets no reply.
                        switch (task)
                        {
                            // Cases cast RequestPara to string. A non-string value throws, is
                            // logged below, and the task is lost because it has already left the
                            // queue.
                            case "参数保存":
                                result = DaoPara.SavePara((string)m.RequestPara);
                                // The result is inserted verbatim between a case-specific opening
                                // string and closing string 164. Its text must therefore fit
                                // whatever script those pieces form.
                                RunScript(GetResourceString(9182) + result + GetResourceString(164));
                                break;
                            case "是否加入宣传页":
                                result = DaoPara.BisJoinPublicityPage((string)m.RequestPara);
                                RunScript(GetResourceString(9288) + result + GetResourceString(164));
                                break;
                            case "数据采集初始化":
                                result = DaoHomeData.InItGetData((string)m.RequestPara);
                                RunScript(GetResourceString(7782) + result + GetResourceString(164));
                                break;
                            case "分析数据获取":
                                result = DaoAnalysisData.GetAysData((string)m.RequestPara);
                                RunScript(GetResourceString(8310) + result + GetResourceString(164));
                                break;
                            // This case and the next four all use opening string 7478, so they
                            // share one reply target on the page.
                            case "首条消息":
                                result = DaoCompany.SetFirstMsg((string)m.RequestPara);
                                RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                break;
                            case "名片":
                                result = DaoCompany.SetCradPara((string)m.RequestPara);
                                RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                break;
                            case "小程序顶部信息":
                                result = DaoCompany.SetAppletTopInfo((string)m.RequestPara);
                                RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                break;
                            case "宣传广告":
                                result = DaoCompany.SetBanner((string)m.RequestPara);
                                RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                break;
                            case "随机生成参数":
                                result = DaoCompany.SetPara((string)m.RequestPara);
                                RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                break;
                            case "获取公司信息":
                                result = DaoCompany.GetCompanyInfo();
                                RunScript(GetResourceString(7448) + result + GetResourceString(164));
                                break;
                            case "是否显示红点":
                                result = DaoHomeData.IfShowRedFDot((string)m.RequestPara);
                                RunScript(GetResourceString(7816) + result + GetResourceString(164));
                                break;
                            case "好友下载函数":
                                // Asks the form for a folder. If it returns an empty string,
                                // nothing is downloaded and no script is sent.
                                string dirUrl = pForm.SelectDirUrlMainData();
                                if (dirUrl.Length != 0)
                                {
                                    // The destination path is the folder joined directly with
                                    // resource string 8024. The int result is added to the script
                                    // as decimal text.
                                    int downResult = HttpUtil.DownFriendFile(GetResourceString(7926), dirUrl + GetResourceString(8024));
                                    RunScript(GetResourceString(8064) + downResult + GetResourceString(164));
                                }
                                break;
                            case "获取二级首页数据":
                                result = DaoHomeData.LevelMessageIfShowRedFDot((string)m.RequestPara);
                                RunScript(GetResourceString(7858) + result + GetResourceString(164));
                                break;

                            case "扫码绑定信息":
                                result = DaoSetBindInfor.InitBindInfoFrm((string)m.RequestPara);
                                RunScript(GetResourceString(8104) + result + GetResourceString(164));
                                break;
                            case "添加绑定信息":
                                result = DaoSetBindInfor.SetBindInfo((string)m.RequestPara);
                                RunScript(GetResourceString(8146) + result + GetResourceString(164));
                                break;
                            case "删除绑定信息":
                                result = DaoSetBindInfor.DeleteBindInfo((string)m.RequestPara);
                                RunScript(GetResourceString(8180) + result + GetResourceString(164));
                                break;
                            case "生成二维码":
                                result = DaoSetBindInfor.GetGuidAndQRCode();
                                RunScript(GetResourceString(8220) + result + GetResourceString(164));
                                break;
                            case "取消回访":
                                result = DaoReturnVisit.AteStartReturnVisit((string)m.RequestPara);
                                RunScript(GetResourceString(9074) + result + GetResourceString(164));
                                break;
                            case "一键发送订阅消息":
                                result = DaoHistorical.SendSubscribe((string)m.RequestPara);
                                RunScript(GetResourceString(7702) + result + GetResourceString(164));
                                break;
                            case "一键执行回访":
                                result = DaoReturnVisit.StartBacthReturnVisit((string)m.RequestPara);
                                RunScript(GetResourceString(8936) + result + GetResourceString(164));
                                break;
                            case "30天将过期-FromidClient":
                                result = DaoReturnVisit.GetAboutToExpireFormIdClient((string)m.RequestPara);
                                RunScript(GetResourceString(8998) + result + GetResourceString(164));
                                break;
                            case "查询回访":
                                result = DaoReturnVisit.Query((string)m.RequestPara);
                                RunScript(GetResourceString(8748) + result + GetResourceString(164));
                                break;
                            case "得到回访好友后台信息":
                                result = DaoReturnVisit.GetReturnVisitFriendsInfor((string)m.RequestPara);
                                RunScript(GetResourceString(8864) + result + GetResourceString(164));
                                break;
                            case "查询发送订阅消息":
                                result = DaoReturnVisit.QuerySubscribe((string)m.RequestPara);
                                RunScript(GetResourceString(8808) + result + GetResourceString(164));
                                break;
                            case "删除缓存数据":
                                result = DaoReturnVisit.DeleteCacheItem((string)m.RequestPara);
                                RunScript(GetResourceString(9132) + result + GetResourceString(164));
                                break;

                            case "保存图片":
                                result = DaoSaveImg.SaveImg((string)m.RequestPara);
                                RunScript(GetResourceString(9236) + result + GetResourceString(164));
                                break;
                            case "查找图片":
                                result = DaoSaveImg.ShowView((string)m.RequestPara);
                                // This case closes with string 2044, like the error notice,
                                // instead of 164.
                                RunScript(GetResourceString(9262) + result + GetResourceString(2044));
                                break;
                            case "聊天记录开始的id和数量获取聊天记录":
                                result = DaoHistorical.GetChatWithPaging((string)m.RequestPara);
                                RunScript(GetResourceString(7520) + result + GetResourceString(164));
                                break;
                            case "聊天记录页面通过cid获取客户信息":
                                result = DaoHistorical.GetInFoByCid((string)m.RequestPara);
                                RunScript(GetResourceString(7566) + result + GetResourceString(164));
                                break;
                            case "聊天记录保存客户信息":
                                result = DaoHistorical.SetInFoByCid((string)m.RequestPara);
                                RunScript(GetResourceString(7606) + result + GetResourceString(164));
                                break;
                            case "聊天记录添加备注":
                                result = DaoHistorical.AddReturnVisit((string)m.RequestPara);
                                RunScript(GetResourceString(7652) + result + GetResourceString(164));
                                break;

                            // Task names held as resource strings can only be compared here,
                            // because switch labels must be constants.
                            default:
                                if (task == GetResourceString(78))
                                {
                                    result = DaoHomeData.GetCommpanyCusATalkMsg((string)m.RequestPara);
                                    RunScript(GetResourceString(7412) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(6700))
                                {
                                    // Recomputes the error gate on the worker thread without
                                    // taking _rwToDeliverStatus. An empty result lets AddTask
                                    // accept every task again.
                                    SystemPara.Error = AsycDataBLL.CheckLRIDIsQickApp();
                                    // Unlike most branches, the reply sends SystemPara.Error
                                    // itself and closes with 2044.
                                    RunScript(GetResourceString(6718) + SystemPara.Error + GetResourceString(2044));
                                }
                                else if (task == GetResourceString(6930))
                                {
                                    result = DaoCompany.SetParas((string)m.RequestPara);
                                    RunScript(GetResourceString(7478) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(0))
                                {
                                    // The same GetQrImgData call serves two task names. Only the
                                    // opening string of the reply differs, 8274 here and 7748
                                    // below.
                                    result = DaoAnalysisData.GetQrImgData((string)m.RequestPara);
                                    RunScript(GetResourceString(8274) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(4184))
                                {
                                    result = DaoAnalysisData.GetQrImgData((string)m.RequestPara);
                                    RunScript(GetResourceString(7748) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5530))
                                {
                                    // The LocalDataBridge calls take RequestPara without a cast,
                                    // and their results are cast to string before use in the
                                    // script.
                                    result = (string)LocalDataBridge.PostRequestJson(m.RequestPara);
                                    RunScript(GetResourceString(8342) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5574))
                                {
                                    result = (string)LocalDataBridge.QueryRecordsAsJson(m.RequestPara);
                                    RunScript(GetResourceString(8394) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5618))
                                {
                                    result = (string)LocalDataBridge.PostAndParseResponse(m.RequestPara);
                                    RunScript(GetResourceString(8446) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5660))
                                {
                                    result = (string)LocalDataBridge.UploadRecordList(m.RequestPara);
                                    RunScript(GetResourceString(8496) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5712))
                                {
                                    result = (string)LocalDataBridge.GetFirstJoinMessageState(m.RequestPara);
                                    RunScript(GetResourceString(8556) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5766))
                                {
                                    result = (string)LocalDataBridge.UpdateFirstJoinMessage(m.RequestPara);
                                    RunScript(GetResourceString(8626) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(5818))
                                {
                                    result = (string)LocalDataBridge.QueryRecordByKey(m.RequestPara);
                                    RunScript(GetResourceString(8694) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(6040))
                                {
                                    // GetPara also serves two task names, with openings 9210 here
                                    // and 9348 below.
                                    result = DaoPara.GetPara((string)m.RequestPara);
                                    RunScript(GetResourceString(9210) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(6162))
                                {
                                    result = DaoPara.GetPara((string)m.RequestPara);
                                    RunScript(GetResourceString(9348) + result + GetResourceString(164));
                                }
                                else if (task == GetResourceString(7384))
                                {
                                    result = DaoRobot.GetRobotAuth();
                                    RunScript(GetResourceString(9382) + result + GetResourceString(164));
                                }
                                // Reached whether or not any branch matched, so unknown names are
                                // discarded without a message.
                                break;
                        }
                    }
                    // Pauses after each dequeued task. For example, three queued tasks spend at
                    // least 1.5 seconds in these sleeps, plus their own run time.
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    // Logs the exception and resumes polling. The failed task is not retried and
                    // no script is sent for it.
                    MyDebug.debug("Sockect.SockectAnalysis->log:", e);
                }
            }
        }
    }
}
