/*
 * Tracks the progress of a sync task and estimates the time left from the rate so far. One lazily
 * created shared instance holds a Stopwatch and counters, and every static method works on it
 * through Instance. ReworkMessage parses messages of the form name|total|current|info, restarts
 * timing when current is 0, and otherwise recomputes counts and seconds. Stop, Reset and Restart
 * log, clear the counters, and then stop, zero or restart the stopwatch.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Common
{
    public class SyncDataStopwatch
    {
        private Stopwatch stopwatch;
        private static SyncDataStopwatch instance = null;
        private string lastMessage = "";
        /// <summary>
        /// Counter value from the first non-zero message after a clear. It is the rate baseline, so
        /// work done before timing began is not counted.
        /// </summary>
        private int startCount = 0;
        private int currentCount = 0;
        private int totalCount = 0;
        private int remainingCount = 0;
        private double elapsedSeconds = 0d;
        private double remainingSeconds = 0d;
        private string taskName = "";
        private string taskInfo = "";

        /// <summary>
        /// Created on first read. The setter lets a caller swap the instance, and setting null
        /// means the next read builds a fresh one.
        /// </summary>
        public static SyncDataStopwatch Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (SyncDataStopwatch.instance == null)
                {
                    SyncDataStopwatch.instance = new SyncDataStopwatch();
                }
                return instance;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SyncDataStopwatch.instance = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyncDataStopwatch()
        {
            stopwatch = new Stopwatch();
            lastMessage = String.Empty;
            startCount = 0;
            currentCount = 0;
            totalCount = 0;
            remainingCount = 0;
            elapsedSeconds = 0d;
            remainingSeconds = 0d;
            taskName = "";
            taskInfo = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~SyncDataStopwatch()
        {
            if (stopwatch != null && stopwatch.IsRunning)
            {
                lastMessage = String.Empty;
                startCount = 0;
                currentCount = 0;
                totalCount = 0;
                remainingCount = 0;
                elapsedSeconds = 0d;
                remainingSeconds = 0d;
                taskName = "";
                taskInfo = "";
                Logger.AddLogOneDay("    ");
                Stop();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            Logger.AddLogOneDay("    ");
            Instance.stopwatch.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            Logger.AddLogOneDay("    ");
            // The log is written before the fields are cleared so that it can read the task's
            // values.
            Logger.AddLogOneDay(String.Format("    ", PublicData.Instance.HistoryInitData.websiteid, Instance.taskName, Instance.taskInfo, Instance.currentCount - Instance.startCount, Instance.elapsedSeconds));
            Instance.lastMessage = String.Empty;
            Instance.startCount = 0;
            Instance.currentCount = 0;
            Instance.totalCount = 0;
            Instance.remainingCount = 0;
            Instance.elapsedSeconds = 0d;
            Instance.remainingSeconds = 0d;
            Instance.taskName = "";
            Instance.taskInfo = "";
            // Stopwatch.Stop keeps the elapsed time, unlike Reset below, which zeroes it.
            Instance.stopwatch.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Reset()
        {
            Logger.AddLogOneDay("    ");
            Instance.lastMessage = String.Empty;
            Instance.startCount = 0;
            Instance.currentCount = 0;
            Instance.totalCount = 0;
            Instance.remainingCount = 0;
            Instance.elapsedSeconds = 0d;
            Instance.remainingSeconds = 0d;
            Instance.taskName = "";
            Instance.taskInfo = "";
            // Zeroes the elapsed time and leaves the stopwatch stopped until Start is called.
            Instance.stopwatch.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Restart()
        {
            Logger.AddLogOneDay("    ");
            Instance.lastMessage = String.Empty;
            Instance.startCount = 0;
            Instance.currentCount = 0;
            Instance.totalCount = 0;
            Instance.remainingCount = 0;
            Instance.elapsedSeconds = 0d;
            Instance.remainingSeconds = 0d;
            Instance.taskName = "";
            Instance.taskInfo = "";
            Instance.stopwatch.Restart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReworkMessage(string msg)
        {
            try
            {
                if (Instance.lastMessage != msg)
                {
                    // Set before parsing, so if the split or a conversion throws, repeating the
                    // same message skips this block and returns the values left from earlier.
                    Instance.lastMessage = msg;
                    // Needs at least four parts. Fewer throw IndexOutOfRangeException and a
                    // non-numeric count throws FormatException, and the catch below handles both.
                    string[] parts = msg.Split('|');
                    Instance.taskName = parts[0];
                    Instance.totalCount = Convert.ToInt32(parts[1]);
                    Instance.currentCount = Convert.ToInt32(parts[2]);
                    Instance.taskInfo = parts[3];
                    if (Instance.currentCount == 0)
                    {
                        // Restart clears lastMessage too, so a repeated zero message restarts
                        // timing each time.
                        Restart();
                        Logger.AddLogOneDay("    ");
                        return msg;
                    }
                    if (Instance.startCount == 0)
                    {
                        Instance.startCount = Instance.currentCount;
                    }
                    Instance.remainingCount = Instance.totalCount - Instance.currentCount;
                    Instance.elapsedSeconds = Instance.stopwatch.Elapsed.TotalSeconds;
                    int processedCount = Instance.currentCount - Instance.startCount;
                    // Rate is elapsed time per item since the baseline. With baseline 30, current
                    // 50 of 100 and 10 s elapsed, 20 items are processed and 50 remain, so 10 / 20
                    // * 50 = 25 s. With nothing processed yet it stays 0.
                    Instance.remainingSeconds = processedCount > 0
                        ? Instance.elapsedSeconds / processedCount * Instance.remainingCount
                        : 0d;
                }
                // The int casts drop fractional seconds before formatting.
                return msg + String.Format("    ", (int)Instance.elapsedSeconds, (int)Instance.remainingSeconds);
            }
            catch (Exception ex)
            {
                Logger.debug("    " + msg + "    " + ex.ToString());
                // On a parse failure the message comes back without the appended timing.
                return msg;
            }
        }
    }
}
