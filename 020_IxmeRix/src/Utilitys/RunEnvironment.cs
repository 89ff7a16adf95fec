using System.Diagnostics;
using Microsoft.Win32;

namespace IxmeRix.Utilitys
{
    public static class RunEnvironment
    {
        /// <summary>
        /// 是否有该名称的进程在运行
        /// </summary>
        public static bool CheckProcessExisit(string processName)
        {
            return Process.GetProcessesByName(processName).Length > 0;
        }

        /// <summary>
        /// 是否已安装该版本的 .NET 运行库（如 "v4"）
        /// </summary>
        public static bool CheckNetVerExisit(string version)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + version))
            {
                return key != null;
            }
        }
    }
}
