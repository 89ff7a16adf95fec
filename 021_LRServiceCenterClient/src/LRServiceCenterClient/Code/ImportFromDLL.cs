using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LRServiceCenterClient.Code
{
    public class ImportFromDLL
    {
        public const int WM_COPYDATA = 0x4A;
        public const int WM_MOVE = 0x0003;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref frmMain.COPYDATASTRUCT pcd);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindowNative(string lpClassName, string lpWindowName);

        /// <summary>
        /// Window handle by title; without user32 (Mono on Linux) only this program's own windows are found.
        /// </summary>
        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return FindWindowNative(lpClassName, lpWindowName);
            foreach (Form form in Application.OpenForms)
                if (form.Text == lpWindowName) return form.Handle;
            return IntPtr.Zero;
        }
    }
}
