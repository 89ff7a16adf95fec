/*
 * Holds app-wide static settings, such as the data folder under the user's Documents and the start
 * parameters, and an error logger that appends timestamped entries to a daily log file in that
 * folder.
 */
using System;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace IxmeRix
{
    /// <summary>
    /// 应用程序代码
    /// </summary>
    public class App
    {
        /// <summary>
        /// .NET4.0安装包下载地址
        /// </summary>
        public static string Net4Url = "http://download.microsoft.com/download/9/5/A/95A9616B-7A37-4AF6-BC36-D6EA96C8DAAE/dotNetFx40_Full_x86_x64.exe";
        /// <summary>
        /// 数据源
        /// </summary>
        public static string DataSrc = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\AlraRia\\";
        /// <summary>
        /// 启动参数
        /// </summary>
        public static string[] StartParam = null;
        /// <summary>
        /// 启动实际运行的程序
        /// </summary>
        public static string StartProgramname = string.Empty;


        /// <summary>
        /// 记录异常信息
        /// </summary>
        /// <param name="sPosition">发生异常的方法</param>
        /// <param name="sMsg">自定义消息</param>
        /// <param name="oEx">异常信息</param>
        public static void Logers(string sPosition, string sMsg = "", Exception oEx = null)
        {
            // Any failure while logging, such as an I/O or permission error, is swallowed so that
            // logging never throws back into the caller.
            try
            {
                if (!System.IO.Directory.Exists(App.DataSrc + "logs"))
                {
                    // CreateDirectory also creates the missing AlraRia parent folder under the
                    // user's documents.
                    System.IO.Directory.CreateDirectory(App.DataSrc + "logs");
                }
                StringBuilder sb = new StringBuilder();
                // The "dddd" format gives the full weekday name in the current culture, followed
                // by the date and time in the default format.
                sb.Append(DateTime.Now.ToString("dddd"));
                sb.Append(" ");
                sb.Append(DateTime.Now);
                // The position is added only when it is non-empty, so the header line may hold
                // just the timestamp.
                if (!string.IsNullOrEmpty(sPosition))
                {
                    sb.Append(" ");
                    sb.Append(sPosition);
                }

                sb.Append("\r\n");
                sb.Append(sMsg);
                // Without an exception the entry holds only the header and message; with one, the
                // stack trace and the full exception text follow between dashed lines.
                if (oEx != null)
                {
                    sb.Append("\r\n");
                    sb.Append("----------------------------------------------");
                    sb.Append("\r\n");
                    sb.Append(oEx.StackTrace);
                    sb.Append("\r\n");
                    sb.Append("----------------------------------------------");
                    sb.Append("\r\n");
                    sb.Append(oEx.ToString());
                }
                // The trailing blank line separates entries in the file.
                sb.Append("\r\n\r\n");
                // There is one file per day, named by yyyy-MM-dd; AppendAllText creates it on the
                // first write of the day.
                System.IO.File.AppendAllText(App.DataSrc + "logs\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".logs", sb.ToString());
            }
            catch { }
        }

    }
}
