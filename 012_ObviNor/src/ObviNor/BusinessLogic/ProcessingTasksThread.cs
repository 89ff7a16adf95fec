/*
 * Runs queued requests on one background thread and pushes their results into a browser frame as
 * JavaScript. Callers enqueue ModThreadBack items through AddTask under a writer lock. The worker
 * loop in ProcessTasks takes them oldest first through GetNextTask and maps each task name to a
 * case through a lazily built table. It then calls the matching data access method with the task's
 * RequestPara and wraps the result between a prefix and a suffix string before ExecuteScript runs
 * it. pForm must be set before any task is handled, since ExecuteScript reads the browser from it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Chromium;
using ObviNor.Model;
using Newtonsoft.Json;
using ObviNor.Dal;
using ObviNor.Common;
using System.Web;

namespace ObviNor.BusinessLogic
{
    public partial class ProcessingTasksThread
    {
        public frmMain pForm { get; set; }

        /// <summary>
        /// Only writer locks are ever taken on it, so AddTask and GetNextTask fully exclude each
        /// other.
        /// </summary>
        private ReaderWriterLock _SysTasksBackLock;
        private Thread _Thread;
        private List<ModThreadBack> _SysTaskBackList;
        /// <summary>
        /// Static, so it is shared by every instance; GetTaskIndex fills it once.
        /// </summary>
        private static Dictionary<string, int> _TaskIndex;

        public ProcessingTasksThread()
        {
            _SysTasksBackLock = new ReaderWriterLock();
            _SysTaskBackList = new List<ModThreadBack>();
            TBbSdKKTLsfnGGLwWxs(this);
        }

        public void StartThread()
        {
            // A second call does nothing, so at most one worker runs per instance. Exit does not
            // clear _Thread, so the worker cannot be started again after it.
            if (_Thread != null)
            {
                return;
            }
            _Thread = new Thread(new ThreadStart(ProcessTasks));
            // A background thread does not keep the process alive when the foreground threads end.
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        public void Exit()
        {
            try
            {
                if (_Thread != null)
                {
                    // Aborting ends the endless loop in ProcessTasks; any exception from the call
                    // is swallowed.
                    _Thread.Abort();
                }
            }
            catch
            {
            }
        }

        public void AddTask(ModThreadBack modback)
        {
            try
            {
                try
                {
                    // A timeout of -1 waits without limit.
                    _SysTasksBackLock.AcquireWriterLock(-1);
                    _SysTaskBackList.Add(modback);
                }
                catch
                {
                }
            }
            finally
            {
                _SysTasksBackLock.ReleaseWriterLock();
            }
        }

        private ModThreadBack GetNextTask()
        {
            ModThreadBack task = null;
            try
            {
                _SysTasksBackLock.AcquireWriterLock(-1);
                if (_SysTaskBackList.Count == 0)
                {
                    // The finally block still releases the lock on this early return.
                    return null;
                }
                // Taking index 0 gives first-in first-out order. The copy is returned, and the
                // original is removed while the lock is still held.
                task = (ModThreadBack)_SysTaskBackList[0].Clone();
                _SysTaskBackList.RemoveAt(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                _SysTasksBackLock.ReleaseWriterLock();
            }
            return task;
        }

        private void ProcessTasks()
        {
            while (true)
            {
                try
                {
                    string data = "";
                    ModThreadBack task = GetNextTask();
                    if (task == null)
                    {
                        // When the queue is empty, the worker polls again after one second.
                        Thread.Sleep(1000);
                        continue;
                    }

                    string taskName = task.TaskName;
                    int index;
                    // Names missing from the table are dropped without any script being run, but
                    // the 500 ms pause still applies.
                    if (taskName != null && GetTaskIndex().TryGetValue(taskName, out index))
                    {
                        switch (index)
                        {
                            case 0:
                                // RequestPara must hold at least two comma-separated date strings,
                                // for example "start,end". With fewer than two parts, range[1]
                                // throws, and the outer catch logs it.
                                string[] range = task.RequestPara.Split(new char[] { ',' });
                                DateTime startTime = Convert.ToDateTime(range[0]);
                                DateTime endTime = Convert.ToDateTime(range[1]);
                                data = (string)DaoHistorical.SyncHistoryData(startTime, endTime);
                                ExecuteScript(ResolveString(4262) + data + ResolveString(3836));
                                break;
                            case 1:
                                data = JsonConvert.SerializeObject(DaoArchive.GetArchive(task.RequestPara));
                                ExecuteScript(ResolveString(4290) + data + ResolveString(1018));
                                break;
                            case 2:
                                data = JsonConvert.SerializeObject(DaoArchive.UpdateArchive(task.RequestPara));
                                ExecuteScript(ResolveString(4350) + data + ResolveString(1018));
                                break;
                            case 3:
                                data = (string)DaoHistorical.GetChatWithPaging(task.RequestPara);
                                ExecuteScript(ResolveString(4414) + data + ResolveString(1018));
                                break;
                            case 4:
                                data = (string)DaoHistorical.SetChatContent(task.RequestPara);
                                ExecuteScript(ResolveString(4460) + data + ResolveString(1018));
                                break;
                            case 5:
                                data = (string)DaoHistorical.GetTalkexcelall(task.RequestPara);
                                ExecuteScript(ResolveString(4510) + data + ResolveString(1018));
                                break;
                            case 6:
                                data = (string)DaoHistorical.GetLeavingMessageAnalysis(task.RequestPara);
                                ExecuteScript(ResolveString(4556) + data + ResolveString(1018));
                                break;
                            case 7:
                                data = (string)DaoHistorical.GetChannelAnalysis(task.RequestPara);
                                ExecuteScript(ResolveString(4628) + data + ResolveString(1018));
                                break;
                        }
                    }
                    // This pause between tasks limits the worker to roughly two tasks per second.
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    // Any failure is logged, including bad input or a null pForm, and the loop
                    // goes on with the next task.
                    MyDebug.debug(ResolveString(4686), ex);
                }
            }
        }

        private static Dictionary<string, int> GetTaskIndex()
        {
            if (_TaskIndex == null)
            {
                Dictionary<string, int> index = new Dictionary<string, int>(8);
                index.Add(ResolveString(3418), 0);
                index.Add(ResolveString(4208), 1);
                index.Add(ResolveString(4232), 2);
                index.Add(ResolveString(3716), 3);
                index.Add(ResolveString(3266), 4);
                index.Add(ResolveString(4148), 5);
                index.Add(ResolveString(96), 6);
                index.Add(ResolveString(150), 7);
                _TaskIndex = index;
            }
            return _TaskIndex;
        }

        private void ExecuteScript(string script)
        {
            // Runs the script in a frame picked by name, and throws if pForm or its browser is not
            // set.
            pForm.Chromium.Browser.GetFrame(ResolveString(934)).ExecuteJavaScript(script);
        }

        private static string ResolveString(int id)
        {
            return (string)ResourceLookup.StringTable.DPSMuvOn1G(id);
        }
    }
}
