using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using LRSystemConfig;
using MyFunction;
using Newtonsoft.Json.Linq;
using Xunit;

public class FrmMainTests
{
    // Delivers a host message to the window the way the host does: URL-encoded JSON, TorvoNo-encrypted, WM_COPYDATA.
    static void Deliver(frmMain form, string msgtype, JObject msgtext)
    {
        var outer = new JObject { ["msgtype"] = msgtype, ["msgtext"] = msgtext.ToString() };
        var cds = new MivoLia.Codes.Common.ImportFromDLL.COPYDATASTRUCT
        {
            lpData = TorvoNo.EnString(HttpUtility.UrlEncode(outer.ToString()), SystemPara.ProcessName, ZalneZo.EnumTorvoNoKey.NewSwtKey)
        };
        IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
        Marshal.StructureToPtr(cds, p, false);
        var m = Message.Create(form.Handle, 74, IntPtr.Zero, p);
        typeof(frmMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { m });
        Marshal.FreeHGlobal(p);
    }

    [Fact]
    public void HostMessages_OperatorsAreKept_OtherActionsGoToThePage_ForeignMessagesAreDropped()
    {
        using (var form = new frmMain())
        {
            Deliver(form, "LRSystemConfig", new JObject { ["action"] = "GetOperatorsCallBack", ["text"] = "{\"operators\":\"a,b\"}" });
            Assert.Equal("a,b", typeof(frmMain).Assembly.GetType("LRSystemConfig.PeldaRio").GetField("OPERATORS").GetValue(null));

            Deliver(form, "LRSystemConfig", new JObject { ["action"] = "setquickcallback", ["text"] = "ok" });
            Assert.Contains(form.Chromium.ScriptLog, s => s.Contains("IframeCallBackFromLR({\"action\":\"setquickcallback\",\"text\":\"ok\"})"));

            int before = form.Chromium.ScriptLog.Count;
            Deliver(form, "OtherApp", new JObject { ["action"] = "x", ["text"] = "y" });
            Assert.Equal(before, form.Chromium.ScriptLog.Count);
        }
    }
}
