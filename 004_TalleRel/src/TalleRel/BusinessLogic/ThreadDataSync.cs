/*
 * Runs a one-shot background data sync: StartThread sets the shared start flag, clears any earlier
 * exit request and launches a thread on run, which calls Sync once before ending. The flags and
 * thread handle are static, so Start, Stop and Exit on any instance act on that same state.
 */
using TalleRel.BusinessLogic;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// 数据同步线程
    /// </summary>
    public class ThreadDataSync
    {
        private  ReaderWriterLock rwl = new ReaderWriterLock();
        private  List<System.String> mlist = new List<System.String>();

        /**
         * 阻塞线程
         */
        private static Thread t;

        /**
         * 标记算法线程是否开始运行
         */
        private static bool isStart = false;

        /**
         * 是否退出线程
         */
        private static bool isExit = false;


        /// <summary>
        /// 开启数据更新线程
        /// </summary>
        public static void  StartThread()
        {
            //设置线程可以运行
            isStart = true;
            //线程重新开始
            if (isExit == true)
            {
                isExit = false;
            }
            //初始化线程
            t = new Thread(new ThreadStart(run));
            // Each call starts a new thread; t keeps only the latest one, which is the one Exit
            // aborts.
            t.Start();
         }



        /// <summary>
        /// 停止线程运行，不退出线程，可之后重新启动线程运行
        /// </summary>
        public void Stop() 
        {
            isStart = false;
        }

        /// <summary>
        /// 完全退出线程
        /// </summary>
        public  void Exit()
        {
            // Set before aborting so the wait loop in run ends even if Abort fails; any exception,
            // including one from a null t, is swallowed.
            isExit = true;
            try
            {
                t.Abort();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 开始数据同步线程
        /// 仅仅是设置标记位，并不开启线程操作
        /// </summary>
        public void Start()
        {
            isStart = true;
        }


      
        private static void run()
        {
            int errorCount = 0;
            bool hasMsg = !isExit;
            if (hasMsg)
            {
                hasMsg = isStart;
                if (!hasMsg)
                {
                    // When not started, it waits 2 s once and then syncs anyway.
                    Thread.Sleep(2000);
                }
                //更新
                BusinessLogic.ThreadDataSync.Sync();

                // Lingers at most 5 × 400 ms = 2000 ms, ending early once Exit sets isExit.
                while (errorCount < 5 && !isExit)
                {
                    errorCount++;
                    Thread.Sleep(400);
                }
            }
        }


        /// <summary>
        /// 数据同步，增删改查
        /// </summary>
        public static void Sync()
        {
          AsycDataBLL bll=new AsycDataBLL();
        }
    }
}
