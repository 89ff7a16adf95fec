/*
 * Writes diagnostic entries to the debugger output and to a text file in an LR_Data folder under
 * the user's Personal folder. Each debug overload builds a message from its arguments, then passes
 * it to Log with the fixed file name errbd.txt. Log creates the folder and file when they are
 * absent, appends to them otherwise, and discards any exception.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace ObdaNor
{
    public class MyDebug
    {
        public static void Log(string logMessage, string filename)
        {
            try
            {
                StreamWriter w;
                string file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";

                // create the folder if does not exist.
                if (!Directory.Exists(file))
                {
                    Directory.CreateDirectory(file);
                }

                file = file + filename;

                if (!File.Exists(file))
                {
                    w = File.CreateText(file);
                }
                else
                {
                    w = File.AppendText(file);
                }
                w.Write("\r\nLog Entry : ");
                // The {1} {0} order puts the long date before the long time.
                w.WriteLine("{1} {0}", DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                w.WriteLine("{0}", logMessage);
                w.WriteLine("-------------------------------");
                w.Flush();
                w.Close();

            }
            catch
            {
                // ignored
            }
        }

        public static void debug(string s)
        {
            Debug.WriteLine(s);
            Log(s, "errbd.txt");
        }
        public static void debug(Object o)
        {
            // A null argument throws here, before Log's try block can catch it.
            Debug.WriteLine(o.ToString());
            Log(o.ToString(), "errbd.txt");
        }
        public static void debug(Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            Log(ex.Message + "\r\n" + ex.StackTrace, "errbd.txt");
        }
        public static void debug(string name, Exception ex)
        {
            // The name prefix goes only into the file entry.
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            Log(name + ":" + ex.Message + "\r\n" + ex.StackTrace, "errbd.txt");
        }

        public static void debug(string s, object[] oo)
        {
            foreach (object o in oo)
            {
                // Each element is followed by a comma, so "ids:" with {1, 2} becomes "ids:1,2,".
                s = s + o + ",";
            }
            Debug.WriteLine(s);
            Log(s, "errbd.txt");
        }

    }
}
