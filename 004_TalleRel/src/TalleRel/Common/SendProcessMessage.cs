/*
 * Sends a ProcessMessage to another window through the Win32 WM_COPYDATA message. The message is
 * serialized with Json.NET, URL-encoded, transformed by TorvoNo.EnString with a key from
 * CryptoHelper, and posted to the handle parsed from SystemPara.SendappId. Any failure along the
 * way is logged through MyDebug rather than thrown to the caller.
 */
using System;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using App.Hashing;

namespace TalleRel.Common
{
    public  class SendProcessMessage
    {
        public static void Send(ProcessMessage pm)
        {
            try
            {

                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcesses();
                ImportFromDLL.COPYDATASTRUCT MyCopyData = new ImportFromDLL.COPYDATASTRUCT();
                string orgdata = HttpUtility.UrlEncode(JsonConvert.SerializeObject(pm));
                MyCopyData.cbData = System.Text.Encoding.Unicode.GetBytes(orgdata).Length;
                MyCopyData.lpData = TorvoNo.EnString(orgdata, (string)CryptoHelper.DecryptString(10260), false);

                // int.Parse throws on a missing or non-numeric SendappId, which the catch below
                // reports.
                IntPtr ipHost = (System.IntPtr)int.Parse(SystemPara.SendappId);
                // The current process handle goes into the wParam slot of SendMessage, which
                // blocks until the target window has handled the message.
                IntPtr ipFrom= (System.Diagnostics.Process.GetCurrentProcess().Handle);
                ImportFromDLL.SendMessage(ipHost, ImportFromDLL.WM_COPYDATA, ipFrom, ref MyCopyData);
            }
            catch (Exception ex)
            {
                // Logs the CryptoHelper string for id 13476 followed by the full exception text,
                // so callers never see the error.
                MyDebug.debug((string)CryptoHelper.DecryptString(13476) + ex.ToString());
            }

        }
    }
}
