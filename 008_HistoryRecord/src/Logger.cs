/*
 * Appends timestamped entries to text files under an AllUsersDir folder inside the user's Personal
 * folder, and also echoes debug messages to the debugger output. Every debug overload builds a
 * single string and passes it to Log with the fixed name raddlog.txt, while AddLogOneDay picks a
 * file named after the current date. Log swallows any exception, so logging failures never reach
 * callers.
 */
using HistoryRecord.Common;
using System;
using System.Diagnostics;
using System.IO;

namespace HistoryRecord
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="logMessage">需要保存的的日志内容</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            try
            {
                // The folder is the Personal special folder plus a backslash and AllUsersDir; it
                // is created on first use so the file calls below have a parent directory.
                string path = $@"{Environment.GetFolderPath(Environment.SpecialFolder.Personal)}{@"\"}AllUsersDir";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + $@"{@"\"}{filename}";
                StreamWriter w;
                // A missing file is created and an existing one is appended to, so entries from
                // every call build up in one file.
                if (!File.Exists(path))
                    w = File.CreateText(path);
                else
                    w = File.AppendText(path);

                w.Write("");
                // Each entry is a time-and-date line, the message line, then a row of equals signs
                // as a separator.
                w.WriteLine("  :{0}  {1}", DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                w.WriteLine("  :{0}", logMessage);
                w.WriteLine("===========================");

                // Update the underlying file.
                w.Flush();
                w.Close();
            }
            catch
            {
            } // 忽略错误
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s)
        {
            Debug.WriteLine(s);
            Log(s, "raddlog.txt");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(object o)
        {
            // A null o throws here, outside Log's try block, so the exception reaches the caller
            // and nothing is written.
            Debug.WriteLine(o.ToString());
            Log(o.ToString(), "raddlog.txt");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            Log(ex.Message + "\r\n" + ex.StackTrace, "raddlog.txt");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string name, Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            // The name prefixes only the file entry; the debugger output gets just the message and
            // stack trace.
            Log(name + " : " + ex.Message + "\r\n" + ex.StackTrace, "raddlog.txt");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s, params object[] oo)
        {
            foreach (object o in oo)
            {
                // Each argument is appended with a trailing space and a null argument adds only
                // the space, with nothing placed between s and the first argument: debug("a", 1,
                // null) logs "a1  ".
                s += (o != null ? o.ToString() : null) + " ";
            }
            
            debug(s);
        }

        /// <summary>Writes a line to the day's own log file (log_yyyyMMdd.txt).</summary>
        public static void AddLogOneDay(string s) => Log(s, "log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
    }
}
