// The task runner that the log-out transfer (Dialog/TransferFrmForLogOut) and the automatic transfer
// (AutoTransferChatTask) hand their chats to, and the countdown they wait on; no file holds them, written from their
// calls. StartTask runs the tasks on up to ThreadCount threads, each pausing FinishOneTaskSleepTime ms after a task;
// CleanTask drops the tasks not started yet. Each task calls ReleaseOne on the countdown; WaitAll returns at zero.
using System;
using System.Collections.Generic;
using System.Threading;

namespace SolteTro.LR
{
    public class ManageTaskList
    {
        public List<Action<object>> Tasks = new List<Action<object>>();
        public string taskInstruction = "";
        public int ThreadCount = 1, FinishOneTaskSleepTime;
        private int next;

        public void StartTask()
        {
            for (int i = 0; i < Math.Max(1, ThreadCount); i++)
                new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            while (true)
            {
                Action<object> task;
                lock (Tasks)
                {
                    if (next >= Tasks.Count) return;
                    task = Tasks[next++];
                }
                task(taskInstruction);
                if (FinishOneTaskSleepTime > 0) Thread.Sleep(FinishOneTaskSleepTime);
            }
        }

        public void CleanTask(ref int count)
        {
            lock (Tasks)
            {
                count = Math.Max(0, Tasks.Count - next);
                Tasks.RemoveRange(Tasks.Count - count, count);
            }
        }
    }

    public class MutipleThreadResetEvent : IDisposable
    {
        private readonly ManualResetEvent done = new ManualResetEvent(false);
        private int left;

        public MutipleThreadResetEvent(int count)
        {
            left = count;
            if (count <= 0) done.Set();
        }

        public int LeftTaskCount => left;
        public void ReleaseOne() { if (Interlocked.Decrement(ref left) == 0) done.Set(); }
        public void WaitAll() => done.WaitOne();
        public void Dispose() => done.Close();
    }
}
