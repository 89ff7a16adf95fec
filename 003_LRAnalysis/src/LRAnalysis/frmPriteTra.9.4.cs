/*
 * Declares the user32 FindWindow and SendMessage imports and the WM_COPYDATA message id, which
 * together let the form find another window by its title and send it a COPYDATASTRUCT.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LRAnalysis.Code;
using COPYDATASTRUCT = LRAnalysis.ImportFromDLL.COPYDATASTRUCT;

namespace LRAnalysis
{
    public partial class frmPriteTra
    {
        #region IPC
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        extern static int FindWindow(string ipClassName, string ipWindowName);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        extern static int SendMessage(int hWnd, int hMsg, int wParam, ref COPYDATASTRUCT IParam);

        const int WM_COPYDATA = 0x4a;

        #endregion IPC

    }
}
