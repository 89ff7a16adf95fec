/*
 * Runs queued work on one background thread and sends each result back into the main window's
 * embedded browser as JavaScript. Callers add ModThreadBack items through AddTask. The worker loop
 * in ProcessingTasks takes them first in, first out through GetTask, maps the task name to a case
 * number through a table built on first use, and calls the matching data routine. The string
 * result is wrapped between two looked-up text fragments, and RunScript executes it. The queue is
 * shared between callers and the worker and is guarded by one lock; SystemPara.Error is also
 * shared, since case 1 sets it and AddTask reads it to decide whether to accept new tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Chromium.Remote;
using Newtonsoft.Json;
using TalleRel.Common;
using System.Windows.Forms;
using TalleRel.Model;
using TalleRel.Dal;
using KB0JESJ0AuOV7XrlRj;
using ResourceStrings;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// One instance owns one worker thread and one queue; the name-to-case table is static, so it
    /// is built once and shared by every instance.
    /// </summary>
    public class ProcessingTasksThread
    {
        //当前线程
        Thread Thread = null;
        //变量锁
         ReaderWriterLock rwLock = new ReaderWriterLock();
        /// <summary>
        /// Main window whose browser RunScript uses and which supplies the directory for case 17;
        /// nothing here checks it for null, so it must be assigned before the first task is
        /// handled.
        /// </summary>
        public frmMain pForm { get; set; }
        /// <summary>
        /// Pending tasks in arrival order; AddTask appends and GetTask takes index 0, giving
        /// first-in, first-out processing. Every access goes through rwLock.
        /// </summary>
        List<ModThreadBack> TaskList = new List<ModThreadBack>();
        //任务名对应的处理序号
        static Dictionary<string, int> DirTaskMap;
        /// <summary>
        /// 启动线程
        /// </summary>
        public void StartThread()
        {
            // Guard so repeated calls start only one worker; Exit leaves the field set, so calling
            // StartThread after Exit does not start a new thread.
            if (this.Thread == null)
            {
                this.Thread = new Thread(new ThreadStart(ProcessingTasks));
                // A background thread does not keep the process alive, so the worker ends with the
                // application even if Exit is never called.
                this.Thread.IsBackground = true;
                this.Thread.Start();
            }
        }

        /// <summary>
        /// 退出线程
        /// </summary>
        public void Exit() {
            try
            {
                if (this.Thread != null)
                {
                    // Any exception raised while stopping the thread is swallowed by the empty
                    // catch, so Exit never throws to its caller.
                    this.Thread.Abort();
                }
            }
            catch { }
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="modback"></param>
        public void AddTask(ModThreadBack modback) {
            try
            {
                // A timeout of -1 means wait without limit, so this call blocks until the lock is
                // free and does not return early. The writer lock is also held during the error
                // check below, so AddTask and GetTask never run at the same time.
                this.rwLock.AcquireWriterLock(-1);//申请写锁（如果在超时之前没有取得写锁，申请函数返回）
                //如果出错了就不添加任务挂任务
                if (SystemPara.Error.Length > 0 && !modback.TaskName.Equals(LookupText(4798)))
                {
                    // While an error is recorded, the only task let through is the one named by
                    // LookupText(4798), which case 1 handles. Any other task is dropped, and the
                    // page is sent the error wrapped in the same fragments that case 1 uses. This
                    // reply is sent from the caller's thread while the lock is held.
                    this.RunScript(LookupText(4816) + SystemPara.Error + LookupText(2578));
                    // Returning here still runs the finally block, so the lock is released and the
                    // task is not queued.
                    return;
                }
                // No duplicate check: if the same task is queued twice, it runs twice.
                this.TaskList.Add(modback);
            }
            catch { }
            finally
            {
                // Runs on every path out of the try block, including the early return and a
                // swallowed exception, so the lock is never left held.
                this.rwLock.ReleaseWriterLock();//释放写锁
            }
        }
        /// <summary>
        /// 从队列里面获取任务
        /// </summary>
        /// <returns></returns>
        private ModThreadBack GetTask() {
            try
            {
                // Same lock as AddTask, taken for writing because the list is both read and
                // shortened here.
                this.rwLock.AcquireWriterLock(-1);//申请写锁（如果在超时之前没有取得写锁，申请函数返回）
                // An empty queue gives null, which the worker loop treats as nothing to do and
                // answers with a one-second sleep; this return still passes through the finally
                // block, which releases the lock.
                if (this.TaskList.Count == 0) return null;
                // The worker receives the Clone result of the oldest item, and that item is then
                // removed from the list.
                ModThreadBack res = (ModThreadBack)this.TaskList[0].Clone();
                // Removing index 0 shifts the rest forward, so the next call sees the next-oldest
                // task.
                this.TaskList.RemoveAt(0);
                return res;
            }
            catch (Exception){}
            finally { this.rwLock.ReleaseWriterLock();//释放写锁
            }
            // Reached only if the try block threw before returning; the exception is swallowed and
            // the caller treats the null like an empty queue.
            return null;
        }

        /// <summary>
        /// 在主页面执行脚本
        /// </summary>
        /// <param name="js"></param>
        private void RunScript(string js)
        {
            // Executes the script in the frame whose name comes from LookupText(284) in the form's
            // browser. It is called from the worker thread and, through AddTask, from whichever
            // thread queues a task.
            this.pForm.Chromium.Browser.GetFrame(LookupText(284)).ExecuteJavaScript(js);
        }

        /// <summary>
        /// 获取资源文本
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static string LookupText(int id)
        {
            // Every fixed piece of text in this class, including task names and script fragments,
            // is fetched by numeric id through this one call, and the result is cast to string.
            return (string)StringTable.L8tSUGJeEM(id);
        }

        /// <summary>
        /// 线程的执行方法
        /// </summary>
        void ProcessingTasks()
        {
            // The loop never ends on its own; it stops only when Exit aborts the thread or the
            // background thread ends with the process.
            while (true)
            {
                // Reset on each pass so that neither the catch block nor the next iteration sees
                // values from the previous task.
                ModThreadBack modback=null;
                string str = "";
                try
                {
                // At most one task is taken per pass.
                modback = this.GetTask();
                if (modback != null)
                {
                    string taskName = modback.TaskName;
                    // A task with no name is dropped, but the loop still sleeps 500 ms, as it does
                    // after a handled task.
                    if (taskName != null)
                    {
                        // The table is filled on first use rather than at startup; once assigned,
                        // it is reused for every later task.
                        if (DirTaskMap == null)
                        {
                            // Capacity 46 matches the 46 entries added below, cases 0 through 45,
                            // so the dictionary never grows. Add throws on a repeated key; if two
                            // ids produced the same text, the exception would reach the outer
                            // catch before DirTaskMap is assigned, and the next task would try to
                            // build the table again.
                            Dictionary<string, int> map = new Dictionary<string, int>(46);
                            map.Add(LookupText(96), 0);
                            map.Add(LookupText(4798), 1);
                            map.Add(LookupText(4854), 2);
                            map.Add(LookupText(4886), 3);
                            map.Add(LookupText(4922), 4);
                            map.Add(LookupText(4948), 5);
                            map.Add(LookupText(4974), 6);
                            map.Add(LookupText(4996), 7);
                            map.Add(LookupText(5028), 8);
                            map.Add(LookupText(2464), 9);
                            map.Add(LookupText(2006), 10);
                            map.Add(LookupText(2034), 11);
                            map.Add(LookupText(2122), 12);
                            map.Add(LookupText(2184), 13);
                            map.Add(LookupText(3280), 14);
                            map.Add(LookupText(3306), 15);
                            map.Add(LookupText(3336), 16);
                            map.Add(LookupText(3446), 17);
                            map.Add(LookupText(5048), 18);
                            map.Add(LookupText(5082), 19);
                            map.Add(LookupText(5108), 20);
                            map.Add(LookupText(5140), 21);
                            map.Add(LookupText(0), 22);
                            map.Add(LookupText(46), 23);
                            map.Add(LookupText(28), 24);
                            map.Add(LookupText(3544), 25);
                            map.Add(LookupText(3588), 26);
                            map.Add(LookupText(3632), 27);
                            map.Add(LookupText(3674), 28);
                            map.Add(LookupText(3726), 29);
                            map.Add(LookupText(3780), 30);
                            map.Add(LookupText(3832), 31);
                            map.Add(LookupText(5176), 32);
                            map.Add(LookupText(5212), 33);
                            map.Add(LookupText(5268), 34);
                            map.Add(LookupText(5314), 35);
                            map.Add(LookupText(5374), 36);
                            map.Add(LookupText(5416), 37);
                            map.Add(LookupText(4326), 38);
                            map.Add(LookupText(4082), 39);
                            map.Add(LookupText(4100), 40);
                            map.Add(LookupText(4140), 41);
                            map.Add(LookupText(4160), 42);
                            map.Add(LookupText(4204), 43);
                            map.Add(LookupText(4230), 44);
                            map.Add(LookupText(5450), 45);
                            // Assigned only after all 46 entries are in place, so a later lookup
                            // never sees a partly filled table.
                            DirTaskMap = map;
                        }
                        int index;
                        // Dictionary's default string comparer is exact and case-sensitive. A name
                        // that is not in the table matches no case, so the task is dropped without
                        // any script being sent to the page.
                        if (DirTaskMap.TryGetValue(taskName, out index))
                        {
                            // Each case follows one pattern: call a data routine, then send prefix
                            // + result + suffix to the page, with most cases ending in
                            // LookupText(344). If RequestPara is not a string, the cast throws and
                            // the outer catch logs it, so the page gets no reply for that task.
                            switch (index)
                            {
                                //客户信息来电弹屏
                                case 0:
                                    // A null RequestPara passes the string cast as null and
                                    // reaches the data routine unchanged.
                                    str = DaoHomeData.GetCommpanyCusATalkMsg((string)modback.RequestPara);
                                    this.RunScript(LookupText(5478) + str + LookupText(344));
                                    break;
                                //检查插件授权有没开通
                                case 1:
                                    // The result is stored before it is shown, and AddTask reads
                                    // it: a non-empty value blocks every other task until this
                                    // case runs again and stores an empty string. Its suffix is
                                    // LookupText(2578), not 344.
                                    SystemPara.Error = AsycDataBLL.CheckLRIDIsQickApp();
                                    this.RunScript(LookupText(4816) + SystemPara.Error + LookupText(2578));
                                    break;
                                //获取公司信息
                                case 2:
                                    // This case, case 24 and case 45 take no parameter and ignore
                                    // RequestPara.
                                    str = DaoCompany.GetCompanyInfo();
                                    this.RunScript(LookupText(5514) + str + LookupText(344));
                                    break;
                                //设置头部信息
                                case 3:
                                    str = DaoCompany.SetAppletTopInfo((string)modback.RequestPara);
                                    // Cases 3 through 8 report through the same prefix,
                                    // LookupText(5544), and differ only in the routine they call.
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                case 4:
                                    str = DaoCompany.SetFirstMsg((string)modback.RequestPara);
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                case 5:
                                    str = DaoCompany.SetCradPara((string)modback.RequestPara);
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                case 6:
                                    str = DaoCompany.SetBanner((string)modback.RequestPara);
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                //设置询问参数
                                case 7:
                                    str = DaoCompany.SetPara((string)modback.RequestPara);
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                //设置公司相关提示参数
                                case 8:
                                    str = DaoCompany.SetParas((string)modback.RequestPara);
                                    this.RunScript(LookupText(5544) + str + LookupText(344));
                                    break;
                                case 9:
                                    // Cases 9 through 16 follow the plain pattern, each with its
                                    // own prefix and the 344 suffix.
                                    str = DaoHistorical.GetChatWithPaging((string)modback.RequestPara);
                                    this.RunScript(LookupText(5586) + str + LookupText(344));
                                    break;
                                case 10:
                                    str = DaoHistorical.GetInFoByCid((string)modback.RequestPara);
                                    this.RunScript(LookupText(5632) + str + LookupText(344));
                                    break;
                                case 11:
                                    str = DaoHistorical.SetInFoByCid((string)modback.RequestPara);
                                    this.RunScript(LookupText(5672) + str + LookupText(344));
                                    break;
                                case 12:
                                    str = DaoHistorical.AddReturnVisit((string)modback.RequestPara);
                                    this.RunScript(LookupText(5718) + str + LookupText(344));
                                    break;
                                case 13:
                                    // Case 22 calls the same routine; the two cases differ only in
                                    // the prefix that wraps the result.
                                    str = DaoAnalysisData.GetQrImgData((string)modback.RequestPara);
                                    this.RunScript(LookupText(5768) + str + LookupText(344));
                                    break;
                                case 14:
                                    str = DaoHomeData.InItGetData((string)modback.RequestPara);
                                    this.RunScript(LookupText(5802) + str + LookupText(344));
                                    break;
                                case 15:
                                    str = DaoHomeData.IfShowRedFDot((string)modback.RequestPara);
                                    this.RunScript(LookupText(5836) + str + LookupText(344));
                                    break;
                                case 16:
                                    str = DaoHomeData.LevelMessageIfShowRedFDot((string)modback.RequestPara);
                                    this.RunScript(LookupText(5878) + str + LookupText(344));
                                    break;
                                case 17:
                                    // Called on the worker thread, not the thread that owns the
                                    // form.
                                    string dirUrl = this.pForm.SelectDirUrlMainData();
                                    // An empty directory sends nothing to the page, so this is the
                                    // only case that can finish without a reply. Otherwise the
                                    // download target is the directory with a fixed suffix
                                    // appended, and the page receives the int that DownFriendFile
                                    // returns rather than a string.
                                    if (dirUrl.Length != 0)
                                    {
                                        int ret = HttpUtil.DownFriendFile(LookupText(5946), dirUrl + LookupText(6056));
                                        this.RunScript(LookupText(6102) + ret + LookupText(344));
                                    }
                                    break;
                                //打开公司绑定框
                                case 18:
                                    str = DaoSetBindInfor.InitBindInfoFrm((string)modback.RequestPara);
                                    this.RunScript(LookupText(6142) + str + LookupText(344));
                                    break;
                                //公司绑定
                                case 19:
                                    str = DaoSetBindInfor.SetBindInfo((string)modback.RequestPara);
                                    this.RunScript(LookupText(6184) + str + LookupText(344));
                                    break;
                                //删除公司绑定
                                case 20:
                                    str = DaoSetBindInfor.DeleteBindInfo((string)modback.RequestPara);
                                    this.RunScript(LookupText(6218) + str + LookupText(344));
                                    break;
                                //获取GUID和二维码
                                case 21:
                                    str = DaoSetBindInfor.GetGuidAndQRCode((string)modback.RequestPara);
                                    this.RunScript(LookupText(6258) + str + LookupText(344));
                                    break;
                                case 22:
                                    str = DaoAnalysisData.GetQrImgData((string)modback.RequestPara);
                                    this.RunScript(LookupText(6312) + str + LookupText(344));
                                    break;
                                //分析员获取分析信息
                                case 23:
                                    str = DaoAnalysisData.GetAysData((string)modback.RequestPara);
                                    this.RunScript(LookupText(6348) + str + LookupText(344));
                                    break;
                                //获取今日分析信息
                                case 24:
                                    str = DaoAnalysisData.GetData();
                                    this.RunScript(LookupText(6380) + str + LookupText(344));
                                    break;
                                case 25:
                                    // Cases 25 through 31 pass RequestPara uncast and cast the
                                    // returned value to string instead. A return value that is
                                    // neither a string nor null makes the outer catch log the
                                    // exception, and no reply is sent.
                                    str = (string)RecordSyncHelper.SyncRecordsToServer(modback.RequestPara);
                                    this.RunScript(LookupText(6412) + str + LookupText(344));
                                    break;
                                case 26:
                                    str = (string)RecordSyncHelper.QueryPagedRecordsJson(modback.RequestPara);
                                    this.RunScript(LookupText(6464) + str + LookupText(344));
                                    break;
                                case 27:
                                    str = (string)RecordSyncHelper.SubmitMessageAndReport(modback.RequestPara);
                                    this.RunScript(LookupText(6516) + str + LookupText(344));
                                    break;
                                case 28:
                                    str = (string)RecordSyncHelper.SyncArrayItemsToServer(modback.RequestPara);
                                    this.RunScript(LookupText(6566) + str + LookupText(344));
                                    break;
                                case 29:
                                    str = (string)RecordSyncHelper.BuildFirstJoinMessageJson(modback.RequestPara);
                                    this.RunScript(LookupText(6626) + str + LookupText(344));
                                    break;
                                case 30:
                                    str = (string)RecordSyncHelper.ApplyFirstJoinMessage(modback.RequestPara);
                                    this.RunScript(LookupText(6696) + str + LookupText(344));
                                    break;
                                case 31:
                                    str = (string)RecordSyncHelper.QueryRecordArrayJson(modback.RequestPara);
                                    this.RunScript(LookupText(6764) + str + LookupText(344));
                                    break;
                                case 32:
                                    // Cases 32 through 37 follow the plain pattern, each with its
                                    // own prefix and the 344 suffix.
                                    str = DaoReturnVisit.Query((string)modback.RequestPara);
                                    this.RunScript(LookupText(6818) + str + LookupText(344));
                                    break;
                                case 33:
                                    str = DaoReturnVisit.GetReturnVisitFriendsInfor((string)modback.RequestPara);
                                    this.RunScript(LookupText(6878) + str + LookupText(344));
                                    break;
                                case 34:
                                    str = DaoReturnVisit.StartBacthReturnVisit((string)modback.RequestPara);
                                    this.RunScript(LookupText(6950) + str + LookupText(344));
                                    break;
                                case 35:
                                    str = DaoReturnVisit.GetAboutToExpireFormIdClient((string)modback.RequestPara);
                                    this.RunScript(LookupText(7012) + str + LookupText(344));
                                    break;
                                case 36:
                                    str = DaoReturnVisit.AteStartReturnVisit((string)modback.RequestPara);
                                    this.RunScript(LookupText(7088) + str + LookupText(344));
                                    break;
                                case 37:
                                    str = DaoReturnVisit.DeleteCacheItem((string)modback.RequestPara);
                                    this.RunScript(LookupText(7146) + str + LookupText(344));
                                    break;
                                //存储参数json到数据库
                                case 38:
                                    str = DaoPara.SavePara((string)modback.RequestPara);
                                    this.RunScript(LookupText(7196) + str + LookupText(344));
                                    break;
                                //返回控件名字，获取参数json
                                case 39:
                                    // Case 43 calls the same routine and differs only in its
                                    // prefix.
                                    str = DaoPara.GetPara((string)modback.RequestPara);
                                    this.RunScript(LookupText(7224) + str + LookupText(344));
                                    break;
                                case 40:
                                    str = DaoSaveImg.SaveImg((string)modback.RequestPara);
                                    this.RunScript(LookupText(7250) + str + LookupText(344));
                                    break;
                                case 41:
                                    str = DaoSaveImg.ShowView((string)modback.RequestPara);
                                    // Apart from case 1, this is the only case whose suffix is
                                    // LookupText(2578) instead of 344.
                                    this.RunScript(LookupText(7276) + str + LookupText(2578));
                                    break;
                                case 42:
                                    str = DaoPara.BisJoinPublicityPage((string)modback.RequestPara);
                                    this.RunScript(LookupText(7302) + str + LookupText(344));
                                    break;
                                case 43:
                                    str = DaoPara.GetPara((string)modback.RequestPara);
                                    this.RunScript(LookupText(7362) + str + LookupText(344));
                                    break;
                                //获取公司绑定的AppId和密码
                                case 44:
                                    str = DaoCompany.GetCompanyAppid((string)modback.RequestPara);
                                    this.RunScript(LookupText(7396) + str + LookupText(344));
                                    break;
                                //获取robot权限
                                case 45:
                                    // Like cases 2 and 24, this case ignores RequestPara.
                                    str = DaoRobot.GetRobotAuth();
                                    this.RunScript(LookupText(7438) + str + LookupText(344));
                                    break;
                            }
                        }
                    }
                    // After handling a task, the loop waits half a second before the next poll, so
                    // a backlog drains at about two tasks per second; five queued tasks take at
                    // least 2.5 seconds.
                    Thread.Sleep(500);
                }
                else {
                    // With an empty queue the loop checks again once per second, so a newly added
                    // task may wait up to about a second before it starts.
                    Thread.Sleep(1000);
                }
                } catch (Exception e) {
                  // An exception from the table build, a cast, a data routine or RunScript is
                  // logged here, and the loop goes on. The failed task gets no reply and is not
                  // requeued, and because both sleeps are inside the try block, the next poll
                  // follows at once.
                  MyDebug.debug(LookupText(7474), e);
                }

            }
        }
    }
}
