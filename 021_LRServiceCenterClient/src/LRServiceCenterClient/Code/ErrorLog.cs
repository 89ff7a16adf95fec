using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// Log file in the data folder (FilePath); nothing is written until FilePath is set.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object m_lock = new object();

        public static string FilePath { get; set; }

        public static void AddErrorLog(Exception ex, string position = "")
        {
            AddLog(position + " error:" + ex.Message + Environment.NewLine + ex.StackTrace);
        }

        public static void AddLogAppendClassLine(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            AddLog(message + " (" + Path.GetFileName(file) + ":" + line + ")");
        }

        public static void AddLog(string message)
        {
            if (string.IsNullOrEmpty(FilePath)) return;
            try
            {
                lock (m_lock)
                {
                    Directory.CreateDirectory(FilePath);
                    File.AppendAllText(Path.Combine(FilePath, "ServiceCenterLog.txt"), DateTime.Now + ":" + message + Environment.NewLine);
                }
            }
            catch { }
        }
    }
}
