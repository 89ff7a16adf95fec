using System;
using System.Runtime.InteropServices;

namespace LRAnalysis
{
    /// <summary>user32 SendMessage with WM_COPYDATA, to the main LR client's window.</summary>
    public static class ImportFromDLL
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)] public string lpData;
        }

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
    }
}
