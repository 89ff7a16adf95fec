/*
 * Declares Win32 imports for finding a window by class or title, sending it a WM_COPYDATA message,
 * and getting the console window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace ObdaRa.Code
{
    public class ImportFromDLL
    {
    [DllImport("User32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref COPYDATASTRUCT pcd);
    [DllImport("User32.dll")]
    public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    public const int WM_COPYDATA = 0X4A;
    public static int WM_MOVE = 0x3;
    /// <summary>
    /// lpData is marshalled as a pointer to an ANSI string; cbData gives its byte count.
    /// </summary>
    public struct COPYDATASTRUCT
    {
        public int dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    [DllImport("Kernel32.dll")]
    public static extern IntPtr GetConsoleWindow();
}
}
