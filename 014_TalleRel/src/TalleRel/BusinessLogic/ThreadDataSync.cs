/*
 * Runs a background sync worker controlled through static flags. StartThread sets the auto-sync
 * flag, clears the exit flag and starts a thread on SyncThread. Stop and Start only toggle
 * auto-sync, and Exit sets the exit flag and aborts the thread. Because the flags are static,
 * calling Stop, Start or Exit on any instance affects the one shared worker. Sync creates an
 * AsycDataBLL and returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TalleRel.BusinessLogic.BLLInterface;
using DAO = TalleRel.DAL.DAOInterface;
using DBDALFactory = TalleRel.DAL.DAOFactory.DAOFactory;
using Model = TalleRel.Model;
using TalleRel.Common;
using System.Web;
using LRModel = TalleRel.Model;

namespace TalleRel.BusinessLogic
{
    public class ThreadDataSync
    {
        private ReaderWriterLock m_Lock = new ReaderWriterLock();

        private List<string> m_LogList = new List<string>();
        
        /// <summary>
        /// Only the thread from the latest StartThread call is kept, and Exit aborts only that one.
        /// </summary>
        private static Thread m_gc;

        private static bool m_bAutoSync = false;
        private static bool m_bExit = false;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StartThread()
        {
            m_bAutoSync = true;

            m_bExit = false;

            m_gc = new Thread(new ThreadStart(SyncThread));
            m_gc.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Stop()
        {
            m_bAutoSync = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Exit()
        {
            m_bExit = true;

            try
            {
                // If StartThread never ran, m_gc is null; the resulting exception is swallowed by
                // the empty catch.
                m_gc.Abort();
            }

            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// 启动->>获取最新数据
        /// 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Start()
        {
            m_bAutoSync = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SyncThread()
        {
            int iCount;

            if (m_bExit)
            {
                return;
            }

            if (m_bAutoSync != true)
            {
                // Sleeps once and then still calls Sync, so turning auto-sync off only delays the
                // pass by two seconds.
                Thread.Sleep(2000);
            }

            Sync();

            // Five 400 ms slices add up to two seconds, and the exit flag is checked between
            // slices, so Exit cuts the wait short within about 400 ms.
            for (iCount = 0; iCount < 5; iCount++)
            {
                if (m_bExit)
                {
                    break;
                }

                Thread.Sleep(400);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Sync()
        {
            AsycDataBLL obj = new AsycDataBLL();

            return;
        }
    }
}
