/*
 * Sends diagnostic text to the debugger output and appends it to a text file. Every debug overload
 * turns its input into one string and hands it to Log with the file name DebugLog.txt. Log picks
 * the target folder: a non-empty SystemPara.ErrorPath wins, otherwise a folder under the user's
 * Personal folder, created when missing. Any exception inside Log is swallowed, so a logging
 * failure never reaches the caller.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace TalleRel.Common
{
    public class MyDebug
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            try
            {
                // The Personal subfolder is checked and created before ErrorPath is consulted, so
                // it exists even when the log goes elsewhere.
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BelnoNorDrugBox";

                bool fileExist = Directory.Exists(filepath);

                if (fileExist == false)
                {
                    DirectoryInfo dir = Directory.CreateDirectory(filepath);
                }

                // Example: ErrorPath "D:\Logs" with filename "DebugLog.txt" gives
                // D:\Logs\LRDrugBoxErrorLog\DebugLog.txt.
                if (SystemPara.ErrorPath != null && SystemPara.ErrorPath.Length > 0)
                {
                    filepath = SystemPara.ErrorPath + "\\LRDrugBoxErrorLog\\" + filename;
                }
                else
                {
                    filepath = filepath + "\\" + filename;
                }

                fileExist = File.Exists(filepath);

                StreamWriter wr;

                // A new file is created on first use and appended to afterwards, so earlier
                // entries are kept.
                if (fileExist == false)
                {
                    wr = File.CreateText(filepath);
                }
                else
                {
                    wr = File.AppendText(filepath);
                }

                // Each entry is a blank line, a "Log Time:" line with time then date, the message
                // line and a fixed trailer line.
                wr.Write("\r\nLog Time: ");
                wr.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());

                wr.WriteLine("Error Message :{0}", logMessage);
                wr.WriteLine("DALDELIO Error Log");

                wr.Flush();
                wr.Close();
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string s)
        {
            Debug.WriteLine(s);

            Log(s, "DebugLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(Object o)
        {
            Debug.WriteLine(o.ToString());

            Log(o.ToString(), "DebugLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);

            // Concat over objects formats TargetSite through its string form and turns any null
            // part into an empty string.
            object[] temp = new object[]
            {
                 ex.Message
                ,"\r\n"
                ,ex.StackTrace
                ,"\r\n"
                ,ex.TargetSite
            };

            Log(string.Concat(temp), "DebugLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string name, Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);

            // The caller's label comes first, separated from the message by a tab.
            string[] temp = new string[]
            {
                name,
                "\t",
                ex.Message,
                "\r\n",
                ex.StackTrace
            };

            Log(string.Concat(temp), "DebugLog.txt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(string s, Object[] oo)
        {
            Object[] array = oo;
            // Each element is appended with a trailing space and no separator after s. Example: s
            // "ids:" with {1, 2} gives "ids:1 2 ".
            for (int num = 0; num < array.Length; num++)
            {
                s += array[num] + " ";
            }
            debug(s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyDebug()
        {
        }

    }
}
