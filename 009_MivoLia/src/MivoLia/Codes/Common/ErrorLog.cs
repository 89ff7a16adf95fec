/*
 * Appends timestamped lines to a file named errdouyin.txt in a static directory path. The static
 * constructor takes that path from AsApplication.LocalDataPath, and callers may overwrite it
 * through FilePath. AddErrorLog formats an exception and hands the text to AddLog. AddLog takes a
 * static writer lock, creates the directory and file as needed, and appends UTF-8 bytes. Failures
 * while logging are swallowed, and logging is skipped while the path is null or empty.
 */
using System;
using System.Web;
using System.IO;
using System.Threading;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 本地错误日志
    /// </summary>
    public class ErrorLog
    {
        /// <summary>
        /// Serialises writers inside this process so that lines appended at the same time do not
        /// interleave.
        /// </summary>
        private static ReaderWriterLock m_lock;
        public static string m_FilePath = "";

        /// <summary>
        /// 日志写入地址
        /// </summary>
        public static string FilePath
        {
            get
            {
                return m_FilePath;
            }
            set
            {
                m_FilePath = value;
            }
        }

        static ErrorLog()
        {
            m_lock = new ReaderWriterLock();
            m_FilePath = AsApplication.LocalDataPath;
        }

        #region private

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="position"></param>
        public static void AddErrorLog(Exception ex, string position = "")
        {
            // The message holds the position label, the exception message, its source and its
            // stack trace, each on its own line.
            AddLog(position + " error：" + ex.Message + Environment.NewLine
                + ex.Source + Environment.NewLine
                + ex.StackTrace
                );
        }

        /// <summary>
        /// 记录一般性日志信息
        /// </summary>
        /// <param name="message"></param>
        public static void AddLog(string message)
        {
            if (m_FilePath == null || m_FilePath.Length == 0)
            {
                return;
            }
            string filepath = m_FilePath;

            // The file name is appended directly, so the directory path must end with a separator;
            // "C:\logs\" yields "C:\logs\errdouyin.txt".
            string err_path = filepath + "errdouyin.txt";

            FileStream fs = null;

            // A timeout of -1 waits for the lock indefinitely.
            m_lock.AcquireWriterLock(-1);
            try
            {
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }

                if (!File.Exists(err_path))
                {
                    FileStream f = File.Create(err_path);
                    f.Close();
                }

                System.Text.Encoding encoding = System.Text.Encoding.UTF8;

                byte[] input = encoding.GetBytes(DateTime.Now.ToString() + ":" + message + "\r\n");
                fs = File.OpenWrite(err_path);
                // OpenWrite starts at offset zero, so seeking to the end is what makes this an
                // append rather than an overwrite.
                fs.Position = fs.Length;
                fs.Write(input, 0, input.Length);


            }
            catch { }
            finally
            {
                // The lock is released even when writing fails, so later log calls are not
                // blocked.
                m_lock.ReleaseWriterLock();
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        #endregion
    }
}
