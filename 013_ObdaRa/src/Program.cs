global using ErrorLog = ObviNo.Codes.Common.ErrorLog;
global using BelnoRix = ObdaRa.Code.LrExtend;
global using DA = ObdaRa.Code;
global using RalneVel = ObdaRa.Code.LrException;
global using COPYDATASTRUCT = ObdaRa.Code.ImportFromDLL.COPYDATASTRUCT;
using System;
using System.Windows.Forms;
using Net.HtmlUI;
using ObdaRa.Code;

namespace ObdaRa
{
    /// <summary>The start the host client makes: the browser layer, then the one window.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            AsApplication.Init();
            HtmlUILauncher.InitializeChromium();
            Application.Run(new frmMain());
        }
    }
}
