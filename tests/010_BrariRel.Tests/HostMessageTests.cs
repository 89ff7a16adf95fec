using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using BrariRel;
using BrariRel.Codes;
using BrariRel.Codes.Common;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BrariRel.Tests
{
    /// <summary>The host's side: a WM_COPYDATA message into the form's own WndProc.</summary>
    class HostedForm : frmMain
    {
        public JArray Exported => ExportData;

        public void Receive(string type, string value) => ReceiveRaw(TorvoNo.EnString(HttpUtility.UrlEncode(
            new JObject { ["message"] = new JObject { ["type"] = type, ["value"] = value }.ToString() }.ToString()), "base64"));

        public void ReceiveRaw(string lpData)
        {
            var st = new ImportFromDLL.COPYDATASTRUCT { lpData = lpData, cbData = lpData.Length };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(st));
            try
            {
                Marshal.StructureToPtr(st, p, false);
                var m = Message.Create(IntPtr.Zero, ImportFromDLL.WM_COPYDATA, IntPtr.Zero, p);
                WndProc(ref m);
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        public string[] Scripts => Chromium.ScriptLog.ToArray();
    }

    public class HostMessageTests
    {
        [Fact]
        public void GetTagCode_AnswersSendLrCounter()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_gettagcode", "{\"htmlcode\":true,\"code\":\"<script src=x></script>\"}");
            Assert.Equal(new[] { "main> SendLrCounter({\"htmlcode\":true,\"code\":\"<script src=x></script>\"});" }, form.Scripts);
        }

        [Fact]
        public void GetTagCode_ValueNotJson_AnswersHtmlcodeFalse()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_gettagcode", "oops");
            Assert.Equal(new[] { "main> SendLrCounter({\"htmlcode\":false,\"msg\":\"Error:\"});" }, form.Scripts);
        }

        [Fact]
        public void GetSiteList_AnswersSendLrSiteList()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_getsitelist", "{\"htmlcode\":true,\"data\":[1]}");
            Assert.Equal(new[] { "main> SendLrSiteList({\"htmlcode\":true,\"data\":[1]});" }, form.Scripts);
        }

        [Fact]
        public void CheckTagCode_AnswersSendLrCheckTagCode()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_checktagcode", "{\"htmlcode\":true}");
            Assert.Equal(new[] { "main> SendLrCheckTagCode({\"htmlcode\":true});" }, form.Scripts);
        }

        [Fact]
        public void GetVisitorCode_AnswersSendLrVisitorCode()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_getvisitorcode", "{\"htmlcode\":true,\"code\":\"v1\"}");
            Assert.Equal(new[] { "main> SendLrVisitorCode({\"htmlcode\":true,\"code\":\"v1\"});" }, form.Scripts);
        }

        [Fact]
        public void GetOperatorsInfo_StoresOperators_AnswersNothing()
        {
            var form = new HostedForm();
            form.Receive("GetOperatorsInfo", "{\"Operators\":\"422|张三\"}");
            Assert.Equal("422|张三", AsApplication.Operators);
            Assert.Empty(form.Scripts);
        }

        [Fact]
        public void UpdateSiteCode_OnlySwitchReplacesTagInfo()
        {
            var form = new HostedForm();
            form.Receive("UpdateSiteCode", "{\"htmlcode\":\"Switch\",\"tagsParams\":\"{\\\"Data\\\":[]}\"}");
            var tags = AsApplication.TagInfo;
            Assert.Equal("[]", tags["Data"].ToString());
            form.Receive("UpdateSiteCode", "{\"htmlcode\":\"nochange\",\"tagsParams\":\"{}\"}");
            Assert.Same(tags, AsApplication.TagInfo);
        }

        [Fact]
        public void UpdateTagCode_RebuildsRecords_AnswersCounts()
        {
            var form = new HostedForm();
            if (!AsApplication.DicVisitorType.ContainsKey("1")) AsApplication.DicVisitorType.Add("1", "客户");
            form.Receive("UpdateSiteCode", new JObject { ["htmlcode"] = "switch", ["tagsParams"] = new JObject { ["Data"] = JArray.Parse(
                "[{\"_CodeId\":\"a\",\"_SiteID\":\"s1\"},{\"_CodeId\":\"b\",\"_SiteID\":\"s2\"}]") }.ToString() }.ToString());
            form.Receive("LRCounter_updatetagcode", "{\"notupdatetagcode\":\"2\",\"haveupdatetagcode\":["
                + "{\"SiteId\":\"0\",\"InstalledStatus\":\"Installed\",\"VisitorType\":\"1\",\"SwitchTag\":\"a@@b@c\",\"errortype\":14,\"repeattagcode\":[]},"
                + "{\"SiteId\":\"7\",\"InstalledStatus\":\"x\",\"VisitorType\":\"-1\",\"errortype\":8}]}");
            Assert.Equal(new[] { "main> SendLrCounterUpdate(2,2);" }, form.Scripts);
            var first = (JObject)form.Exported[0];
            Assert.Equal(new[] { "", "已安装", "客户", "s1@s2", "该标签已被其它账户和客户绑定" },
                new[] { "SiteId", "InstalledStatus", "VisitorType", "SwitchTag", "errortype" }.Select(k => (string)first[k]));
            Assert.False(first.ContainsKey("repeattagcode"));
            var second = (JObject)form.Exported[1];
            Assert.Equal(new[] { "7", "异常", "", "标签代码更新出错" },
                new[] { "SiteId", "InstalledStatus", "VisitorType", "errortype" }.Select(k => (string)second[k]));
        }

        [Fact]
        public void UpdateTagCode_NoRecordList_AnswersErrorText()
        {
            var form = new HostedForm();
            form.Receive("LRCounter_updatetagcode", "{\"notupdatetagcode\":1}");
            Assert.Equal(new[] { "main> 存在错误(code:893)" }, form.Scripts);
        }

        [Fact]
        public void Message_NotEncrypted_IsDropped()
        {
            var form = new HostedForm();
            form.ReceiveRaw("{\"message\":\"{}\"}");
            Assert.Empty(form.Scripts);
        }
    }
}
