/*
 * Runs as an updater started with one argument of the form lr|folder|program. It kills any running
 * process with a fixed name. It then uses the bundled rar tool to extract update.rar from the
 * folder into that same folder, overwriting existing files, deletes the archive and starts the
 * given program. Each stage is logged through ErrorLog, and any exception is logged rather than
 * rethrown, so a failure ends the updater without an error.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace EllaTecUpdate
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                #region 解压升级文件

                ErrorLog.AddLog("解压升级文件1:" + (args != null && args.Length > 0 ? args[0] : ""));
                Console.WriteLine("启动升级程序成功");
                // Without the lr| prefix, the updater only logs the argument and exits.
                if (args != null && args.Length > 0 && args[0].StartsWith("lr|"))
                {
                    //通过传进来的位置也就是 App.exe的位置 和 升级文件进行解压。解压后再指向App.exe
                    string[] param = args[0].Split('|');
                    // The argument must split into exactly three parts. A folder containing a
                    // double quote is refused because the folder is wrapped in quotes on the rar
                    // command line.
                    if (param.Length == 3 && param[1].IndexOf('"') < 0)
                    {
                        Process[] ps = Process.GetProcesses();
                        foreach (Process p in ps)
                        {
                            if (p.ProcessName == "忠仕智能云客")
                            {
                                p.Kill();
                            }
                        }

                        //关闭其他程序
                        string str = param[1] + "\\update.rar";
                        ErrorLog.AddLog("解压升级文件2:" + str);
                        Process p1 = new Process();
                            //设定程序名
                        p1.StartInfo.FileName = @param[1] + "\\tools\\rar.exe";
                            //设定程式执行参数
                        p1.StartInfo.Arguments =
                            string.Format("x -o+ \"{0}\" \"{1}\\\"", str, param[1]);

                        p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        p1.Start(); //启动程序
                        // Waiting lets extraction finish before the archive is deleted and the
                        // program is started.
                        p1.WaitForExit();
                        File.Delete(str);
                        ErrorLog.AddLog("解压升级文件3:" + str);

                        #endregion

                        Console.WriteLine("解压程序升级包成功");

                        Process p2 = new Process();
                        p2.StartInfo.FileName = @param[2];
                        p2.Start(); //启动程序
                        p1.WaitForExit();
                        ErrorLog.AddLog("解压升级文件4:" + param[2]);
                        Console.WriteLine("升级成功，启动主程序");
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "解压升级文件 Error：");
            }
        }
    }
}
