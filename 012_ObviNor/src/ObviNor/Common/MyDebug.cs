/*
 * Writes diagnostic text both to the debugger output and to a log file. Each debug overload first
 * formats its arguments into one string, then passes it to Log with the fixed name LRSchedule.log.
 * Log picks the target path, creates or appends to the file, and writes an entry: a blank line,
 * the time and date, the message, and a dashed separator. The writer is closed on every call, so
 * no file handle is held between calls.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace ObviNor.Common
{
    public class MyDebug
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            // Any failure inside, such as an unwritable folder, is swallowed by the empty catch,
            // so logging never throws to the caller.
            try
            {
                // Path separators are hard-coded backslashes.
                string logFileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\LRSchedule";

                // This folder is created even when the non-empty ErrorPath branch below replaces
                // the path.
                if (!Directory.Exists(logFileDirectory))
                {
                    Directory.CreateDirectory(logFileDirectory);
                }

                if (SystemPara.ErrorPath != null && SystemPara.ErrorPath.Length != 0)
                {
                    logFileDirectory = SystemPara.ErrorPath + @"\LRSchedule.log" + filename;
                }
                else
                {
                    logFileDirectory = logFileDirectory + @"\" + filename;
                }

                StreamWriter sw;
                if (!File.Exists(logFileDirectory))
                {
                    sw = File.CreateText(logFileDirectory);
                }
                else
                {
                    sw = File.AppendText(logFileDirectory);
                }

                sw.Write("\r\n");
                sw.WriteLine("{0}, \t {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                sw.WriteLine("{0}", logMessage);
                sw.WriteLine("--------------------------------");
                // Flush and Close run only on success; an exception before them leaves the writer
                // unclosed.
                sw.Flush();
                sw.Close();
            }
            catch {
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s)
        {
            Debug.WriteLine(s);

            Log(s, "LRSchedule.log");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(object o)
        {
            // A null o throws NullReferenceException here, outside Log's try block.
            Debug.WriteLine(o.ToString());

            Log(o.ToString(), "LRSchedule.log");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(System.Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n " + ex.StackTrace);

            // String.Concat over objects writes TargetSite as its text and a null entry as an
            // empty string.
            object[] arr = { ex.Message, "\r\n ", ex.StackTrace, "\r\n ", ex.TargetSite };

            Log(String.Concat(arr), "LRSchedule.log");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string name, System.Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n " + ex.StackTrace);

            String[] arr = { name, " : ", ex.Message, "\r\n ", ex.StackTrace };

            Log(String.Concat(arr), "LRSchedule.log");
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void debug(string s, object[] oo)
        {
            // For example, s = "x" and oo = {1, 2} give "x1 ] 2 ] ", and a null oo throws.
            foreach (object o in oo)
            {
                s += o + " ] ";
            }
            Debug.WriteLine(s);

            Log(s,"LRSchedule.log");
        }

    }
}
