/*
 * Appends timestamped entries to a named file in a CyveTo folder under the user's personal folder,
 * creating both when absent. The other methods build text and pass it to the two-argument AddLog,
 * always targeting log.txt; two of them also echo it to Debug output. Any exception while writing
 * is swallowed.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace ObviNo.Codes.Common
{
    public class ErrorLog
    {
        public static void AddLog(string logMessage, string filename)
        {
            StreamWriter w;
            bool b;
            try
            {
                string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CyveTo\\";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                
                path += filename;

                // A new file is created, while an existing one is appended to.
                b = !File.Exists(path);
                if (b)
                    w = File.CreateText(path);
                else
                    w = File.AppendText(path);
                
                w.Write("\r\nLog Entry : ");
                w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                w.WriteLine(logMessage);
                w.WriteLine("-------------------------------");

                // Update the underlying file.
                w.Flush();
                w.Close();

            }
            catch
            {
            }
        }

        public static void AddLog(string o)
        {
            // A null argument throws here, outside any try block.
            Debug.WriteLine(o.ToString());
            ErrorLog.AddLog(o.ToString(), "log.txt");
        }

        public static void AddErrorLog(Exception ex, string name)
        {
            ErrorLog.AddLog(name + " : " + " \r\nError message == \r\n" + ex.Message + "\r\n" + ex.StackTrace, "log.txt");
        }

        public static void debug(string s, params object[] oo)
        {
            foreach (var o in oo)
            {
                // Null arguments add just a line break, so debug("x", 1, null) yields
                // "x1\r\n\r\n".
                s = s + ((o != null) ? o.ToString() : null) + "\r\n";
            }
            Debug.WriteLine(s);
            ErrorLog.AddLog(s, "log.txt");
        }
    }
}
