using System;
using System.Linq;
using System.Windows.Forms;

namespace IxmeRix
{
    static class Program
    {
        /// <summary>
        /// 运行环境升级：IxmeRix.exe 要启动的程序 参数1 参数2
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
            {
                App.StartProgramname = args[0];
                App.StartParam = args.Skip(1).ToArray();
            }
            Application.Run(new Setup1());
        }
    }
}
