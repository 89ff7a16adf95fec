using System;
using System.IO;

namespace BrariRel.Codes.Common
{
    /// <summary>
    /// 本地错误日志（AsApplication.LocalDataPath 下的 errlog.txt）
    /// </summary>
    public class ErrorLog
    {
        private static readonly object m_lock = new object();

        public static void AddErrorLog(Exception ex, string position = "")
        {
            AddLog(position + " error：" + ex.Message + Environment.NewLine + ex.StackTrace);
        }

        public static void AddLog(string message)
        {
            try
            {
                lock (m_lock)
                {
                    File.AppendAllText(Path.Combine(AsApplication.LocalDataPath, "errlog.txt"), DateTime.Now.ToString() + ":" + message + Environment.NewLine);
                }
            }
            catch { }
        }
    }
}
