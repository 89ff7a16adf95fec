/*
 * Declares Win32 window-messaging constants and P/Invoke entry points from user32.dll and
 * Kernel32.dll. They are used to find a window, bring it forward and pass a text payload to
 * another process's window with WM_COPYDATA. SendProcessMessage fills COPYDATASTRUCT and hands it
 * to SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace MivoLia.Codes.Common
{
    public class ImportFromDLL
    {
        public const int WM_COPYDATA = 0x4A;//FormA发送的消息是WM_COPYDATA,他是不会变的.以便各个FormB区分消息.
        /// <summary>
        /// WM_SYSCOMMAND with SC_CLOSE is the system-menu close request. WM_MOVE is sent after a
        /// window has moved.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_CLOSE = 0xF060;
        public const int WM_MOVE = 0x0003;
        /// <summary>
        /// Managed mirror of the Win32 COPYDATASTRUCT. dwData is a caller-defined value, cbData is
        /// the payload size in bytes, and lpData is marshaled as a pointer to a null-terminated
        /// ANSI string.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public int dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// 给FormB发送参数(FormA_SendMessage)
        /// </summary>
        /// <param name="hWnd">发送给的窗口</param>
        /// <param name="Msg">这个参数是与接收端相对应的(即:FormB) //为WM_COPYDATA 这个参数不会变</param>
        /// <param name="wParam">WParam是可变的,用于区分Form(即:FormA,FormB,FormC,FormD)等</param>
        /// <param name="pcd">要发送的结构体，其定义与C#中有区别，参看用例</param> 
        /// <returns>是否发送成功</returns>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT pcd);
        /// <summary>
        /// 查找FormA
        /// </summary>
        /// <param name="lpClassName"></param>
        /// <param name="lpWindowName"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// 获取控制台窗口句柄。
        /// </summary>
        /// <returns></returns>
        [DllImport("Kernel32.dll", EntryPoint = "GetConsoleWindow")]
        public static extern IntPtr GetConsoleWindow();
        /// <summary>
        /// Posts the show-state change to the window's thread and returns without waiting for it to
        /// be handled. cmdShow takes the standard SW_ values.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        /// <summary>
        /// 设置焦点
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
