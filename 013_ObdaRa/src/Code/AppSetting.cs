using System;
using System.Windows.Forms;

namespace ObdaRa.Code
{
    /// <summary>What the page's service-account jobs (CefAsyncSetting.6) reach: the running window and the signed-in user.</summary>
    public static class AppSetting
    {
        public static frmMain Form_0 => frmMain.Instance;
        public static UserInfo userInfo_0 { get; } = new UserInfo();
    }

    /// <summary>The signed-in user: the page's token is its login key; serial number and machine code come from the main server.</summary>
    public class UserInfo
    {
        public string SerialNumber { get; set; } = "";
        public string MachineCode { get; set; } = "";
        public string LoginKey { get; set; } = "";
    }

    /// <summary>Runs work later on the window's thread, so the page's call returns first; a failing job is logged.</summary>
    public static class Scheduler
    {
        public static void InvokeAsync(Control context, Action job) => context.BeginInvoke(new Action(() =>
        {
            try { job(); }
            catch (Exception ex) { ErrorLog.AddErrorLog(ex, "Scheduler.InvokeAsync"); }
        }));
    }
}
