using System;
using System.IO;
using System.Windows.Forms;

namespace AutoUpdate
{
    internal static class Program
    {
        /// <summary>
        /// 启动更新程序：参数 "upgrade" 为升级模式，否则为后台下载模式
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && string.Compare(args[0], "upgrade") == 0)
                Config.UpdateMode = 1;
            string releaseXml = Path.Combine(Application.StartupPath, "release.xml");
            if (File.Exists(releaseXml))
                Config.UpdateLog = CheckData.GetTagValue(File.ReadAllText(releaseXml), "Log");
            Application.Run(new frmMain());
        }
    }
}
