/*
 * Appends timestamped text entries to one log file in a folder under the user's Personal
 * directory. AddErrorLog packs an exception's message, source and stack trace into one string and
 * hands it to AddLog. AddLog creates the folder and file when they are absent, then writes the
 * entry at the end of the file. A static writer lock serializes appends between threads of this
 * process, and exceptions raised while writing are discarded.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace EllaTecUpdate
{
    internal class ErrorLog
    {
        private static ReaderWriterLock m_lock = new ReaderWriterLock();

        /// <summary>
        /// The folder path ends in a backslash because AddLog joins the file name straight onto it.
        /// </summary>
        public static string m_FilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) +
            "\\LR_Data\\";

        public static string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        public static void AddErrorLog(Exception ex, string position = "")
        {
            AddLog(position + " error：" + ex.Message + Environment.NewLine + ex.Source + Environment.NewLine +
                   ex.StackTrace);
        }


        public static void AddLog(string message)
        {
            // A null or empty folder path turns logging off.
            if (m_FilePath == null || m_FilePath.Length == 0) return;
            string path = m_FilePath;
            string filePath = path + "err2.0.txt";
            FileStream fs = null;
            m_lock.AcquireWriterLock(-1);
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                if (!File.Exists(filePath))
                {
                    FileStream fsf = File.Create(filePath);
                    fsf.Close();
                }
                Encoding encoding = Encoding.UTF8;
                byte[] buffer = encoding.GetBytes(DateTime.Now.ToString() + ":" + message + "\r\n");

                fs = File.OpenWrite(filePath);
                // OpenWrite does not truncate the file, so moving to its end makes this write an
                // append.
                fs.Position = fs.Length;
                fs.Write(buffer, 0, buffer.Length);
            }
            catch
            {
            }
            finally
            {
                m_lock.ReleaseWriterLock();
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
