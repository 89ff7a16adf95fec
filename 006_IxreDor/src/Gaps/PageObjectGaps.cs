// Members the page objects RedPacketReply, RemarkBLL, ArchiveBLL and SetBindInfoBLL call that no file holds, written from their callers.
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

    /// <summary>页面函数名（SetBindInfoBLL 注册的名字同 TalleRel 的 SetBindInfoBLL）</summary>
    public static class JSFunctionName
    {
        public const string Function_SetBindInfo = "setBindInfo";
        public const string Function_InitBindInfoFrm = "InitBindInfoFrm";
        public const string Function_DeleteBindInfo = "deleteBindInfo";
        public const string Function_GetGuid = "getGuid";
        public const string Function_ResultSuccess = WXAPIAccessRequest.ENUM.JSMethodName.Function_ResultSuccess;
    }

    /// <summary>页面的框架名和回调函数名</summary>
    public class WXAPIAccessRequest
    {
        public class ENUM
        {
            public static class JSName
            {
                public const string FrameName_FastPub = "FastPub";
            }

            public static class JSMethodName
            {
                public const string Function_ResultSuccess = "ResultSuccess";
                public const string Function_ResultFail = "ResultFail";
            }
        }
    }

    /// <summary>页面方法调用脚本：method(arg1,arg2…)，参数原样（调用方已转成脚本值）</summary>
    public static class JSExecuteUtil
    {
        public static string Org_ExecuteMethod(string method, params string[] args) => method + "(" + string.Join(",", args) + ")";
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
    public class GetParameterRequestModel : TalleRel.Model.Jsons.GetParameter.GetParameterRequestModel
    {
        public string webSiteID { get; set; }
    }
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
