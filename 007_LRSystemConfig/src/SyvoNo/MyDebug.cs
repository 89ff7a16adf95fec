using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace LRSystemConfig
{
    public class MyDeBug
    {
        /// <summary>
        /// NoInlining keeps this method as its own frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string logMessage, string filename)
        {
            // w stays null when a step before opening the file fails; the empty catch below then
            // drops the entry, so logging never throws to the caller.
            StreamWriter w = null;
            try
            {

                // Personal maps to the user's Documents folder; the trailing separator lets a file
                // name be appended directly.
                string m_exePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                bool IsApp;

                IsApp = true;

                if (IsApp)
                {
                    bool IsFolder;
                    IsFolder = Directory.Exists(m_exePath);

                    if (IsFolder == false)
                    {
                        // The folder is created before the file, because the file cannot be
                        // created in a missing folder.
                        Directory.CreateDirectory(m_exePath);
                    }

                    m_exePath = m_exePath + filename;
                    bool IsExists;
                    IsExists = File.Exists(m_exePath);

                    if (!IsExists)
                    {
                        w = File.CreateText(m_exePath);
                    }
                    else
                    {
                        w = File.AppendText(m_exePath);
                    }


                    w.Write("\r\nLog Entry : ");
                    // Arguments are swapped by index, so the long date comes before the long time,
                    // both in the current culture's format.
                    w.WriteLine("{1} {0}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                    w.WriteLine("{0}", logMessage);
                    w.WriteLine("-------------------------------");

                    w.Flush();
                    w.Close();
                }

            }

            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DumpLog(string filename)
        {

            StreamReader w = null;
            try
            {
                string m_exePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
                int IsApp = 1;

                if (IsApp != 0)
                {
                    bool IsFolder;
                    IsFolder = Directory.Exists(m_exePath);

                    if (IsFolder == false)
                    {
                        Directory.CreateDirectory(m_exePath);
                    }

                    m_exePath = m_exePath + filename;

                    string logLine;

                    // Each line read is passed to debug, which writes it to the debug output and
                    // also appends it as a new entry to errsetting.txt.
                    w = File.OpenText(m_exePath);

                    // Read and display the lines from the file until the end of   
                    // the file is reached.  
                    while ((logLine = w.ReadLine()) != null)
                    {
                        debug(logLine);
                    }
                    w.Close();
                }

            }

            catch
            {
            }
        }




        /**
        * Writes a debug string. No special threat.
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(String s)
        {
            // Write to VS console
            Debug.WriteLine(s);
            // Write to ERP debug file
            Log(s, "errsetting.txt");
        }

        /**
        * Writes an object that returns a string
        * when ToString() is applied to it. No special threat.
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(Object o)
        {
            // o must not be null, since ToString is called on it outside any try block.
            Debug.WriteLine(o.ToString());
            Log(o.ToString(), "errsetting.txt");
        }

        /**
        * call the debug method with the text goavernecd by the Exception describing
        * the error.
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(Exception ex)
        {
            Debug.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
            Log(ex.Message + "\r\n" + ex.StackTrace, "errsetting.txt");
        }


        /**
        * A variant of the previous debug method
        * Note that the method does NOT support placeholders, 
        * e.g. debug("a: {!}, b: {!}", a, b);
        * A simple string concatenation is performed
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void debug(String s, object[] oo)
        {
            // oo must not be null; this loop is outside any try block, so a null array throws to
            // the caller.
            foreach (object o in oo)
            {
                // Each value is followed by a comma and a null adds only the comma, so "v:" with
                // {1, null} becomes "v:1,,".
                s = s + (o != null ? o.ToString() : null) + ",";
            }

            Debug.WriteLine(s);
            Log(s, "errsetting.txt");
        }
    }
}
