/*
 * Queues tasks from any thread and runs them one at a time on a single background worker. AddTask
 * appends to a shared list under a writer lock. The worker polls GetOneTask, which takes a clone
 * of the oldest task and removes it from the list, and sleeps one second when the list is empty.
 * Only the task name "GetTalkexcelall" is handled: it runs the spreadsheet export and passes the
 * JSON result to TalkexcelallCallback in the "main-iframe" browser frame. Tasks with other names
 * are dropped. StartThread must be called before any queued task runs.
 */
using ObdaNor.Model;
using System;
using System.Collections.Generic;
using System.Threading;
using ObdaNor.Dal;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Net.HtmlUI;

namespace ObdaNor.BusinessLogic
{
    public class ProcessingTasksThread
    {
        public frmMain pForm { get; set; }
        /// <summary>
        /// Both adding and taking use the writer lock, so only one thread touches m_List at a time.
        /// </summary>
        private ReaderWriterLock m_Lock;
        private Thread th;
        /// <summary>
        /// Works as a first-in, first-out queue: tasks are appended at the end and taken from index
        /// 0.
        /// </summary>
        private List<ModThreadBack> m_List;
        public ProcessingTasksThread()
        {
            m_Lock = new ReaderWriterLock();
            m_List = new List<ModThreadBack>();
        }
        public void StartThread()
        {
            // The loop body runs once; checking th means a repeated call leaves the running worker
            // alone.
            while (true)
            {
                if (th == null)
                {
                    th = new Thread(new ThreadStart(AsyncTask));
                    th.IsBackground = true;
                    th.Start();
                }
                break;
            }


        }
        public void Exit()
        {
            try
            {
                if (th != null)
                {
                    th.Abort();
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
                // A timeout of -1 waits for the lock with no limit.
                m_Lock.AcquireWriterLock(-1);
                m_List.Add(modback);
            }
            catch
            {

            }
            finally
            {
                m_Lock.ReleaseWriterLock();
            }
        }
        private ModThreadBack GetOneTask()
        {
            ModThreadBack retMod = null;
            try
            {
                m_Lock.AcquireWriterLock(-1);
                // Returning inside try still runs finally, so the lock is released when the queue
                // is empty.
                if (m_List.Count == 0) { return null; }
                retMod = (ModThreadBack)m_List[0].Clone();
                m_List.RemoveAt(0);
            }
            catch (Exception er)
            {

            }
            finally
            {
                m_Lock.ReleaseWriterLock();
            }
            return retMod;
        }
        //异步任务
        private void AsyncTask()
        {
            while (true)
            {
                try
                {
                    string retPara = "";
                    ModThreadBack mod;
                    while (true)
                    {
                        mod = GetOneTask();
                        if (mod == null)
                        {
                            // With nothing queued, the worker checks again once per second.
                            Thread.Sleep(1000);
                            continue;
                        }

                        string taskName = mod.TaskName;
                        while (true)
                        {
                            if (taskName == "GetTalkexcelall")
                            {
                                retPara = DaoHistorical.GetTalkexcelall(mod.RequestPara);
                                // pForm must be set before a task runs; retPara is JSON object
                                // text, so it is placed directly as the call's argument.
                                pForm.Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("TalkexcelallCallback(" + retPara + ")");
                                break;
                            }
                            break;
                        }
                        // After each task the worker pauses half a second, then the outer loop
                        // fetches the next task.
                        Thread.Sleep(500);
                        break;
                    }
                }
                catch (Exception er)
                {
                    // Errors from one task are logged, and the outer loop keeps the worker alive.
                    MyDebug.debug("处理任务异常", er);
                }
            }
        }
    }
}
