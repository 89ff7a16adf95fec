// The WM_COPYDATA payload (the Win32 COPYDATASTRUCT) that MainFrm and the history, progress and export helpers send to
// the other windows of the program with MainFrm.SendMessage; no file holds it. lpData is marshalled as an ANSI string.
using System;
using System.Runtime.InteropServices;

namespace SolteTro.LR
{
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
