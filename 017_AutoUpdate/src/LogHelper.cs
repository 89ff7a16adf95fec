using System;
using System.IO;

namespace AutoUpdate
{
    public static class LogHelper
    {
        /// <summary>
        /// 写日志到程序目录下的 update.log
        /// </summary>
        public static void Log(string msg)
        {
            try
            {
                File.AppendAllText(Path.Combine(System.Windows.Forms.Application.StartupPath, "update.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
