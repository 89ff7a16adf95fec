// Members the page objects RedPacketReply, RemarkBLL and ArchiveBLL call that no file holds, written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace IxreDor.Common
{
    /// <summary>HTTP 调用：POST 用 TalleRel 的，GET 读回应文本</summary>
    public static class HttpUtil
    {
        public static string SendHttpPost(string url, string data, int timeout = 30000) => TalleRel.Common.HttpUtil.SendHttpPost(url, data, timeout);

        public static string SendHttpGet(string url)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(url);
        }
    }

    /// <summary>页面框架名</summary>
    public static class FrameNames
    {
        public const string BODY = "body";
    }
}

namespace IxreDor
{
    /// <summary>绑定信息接口的回应：errcode 为 0 时 data[0].qaid 为快应用号</summary>
    public class BindInfoRequestResultModel
    {
        public int errcode { get; set; }
        public List<BindInfo> data { get; set; }

        public class BindInfo
        {
            public string qaid { get; set; }
        }
    }
}

namespace IxreDor.Model.Jsons.GetParameter
{
    /// <summary>取参数请求（TalleRel 的）</summary>
    public class GetParameterRequestModel : TalleRel.Model.Jsons.GetParameter.GetParameterRequestModel { }
}

namespace IxreDor.BusinessLogic
{
    partial class RemarkBLL
    {
        private object pForm;
    }

    partial class ArchiveBLL
    {
        private frmMain pForm;
    }
}
