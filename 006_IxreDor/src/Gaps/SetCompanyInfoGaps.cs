// Members the company-settings pieces of SetCompanyInfo (.cs, .3, .5) call that no file holds, written from their callers.
// Their three ways of queueing page work (ThreadBackManager.Instance.Queue, MainForm.SuperThreadInstance,
// _SystemBackgroundThread) all end in frmMain's task queue.
using System;
using System.Collections.Generic;
using System.Linq;
using IxreDor.Common;
using IxreDor.Model.Jsons;
using Newtonsoft.Json.Linq;
using TalleRel.Model.Jsons.SetParameter;

namespace IxreDor.BusinessLogic
{
    partial class SetCompanyInfo
    {
        private frmMain pForm;

        /// <summary>设置请求：站点的参数（key/value）加上动作名</summary>
        public class SetParameterRquestModel : TalleRel.Model.Jsons.SetCompanyInfo.SetParameterRquestModel
        {
            public string actions { get; set; }
        }

        /// <summary>把设置交给服务端（setSysPara）：请求带上当前站点</summary>
        private static SetParaResultModel PostSetParameter(SetParameterRquestModel request)
        {
            request.siteid = PublicData.Instance.InitData.WebSiteID;
            return ServiceHelper.SetParameter(request);
        }

        /// <summary>站点的企业信息：服务端（getSys）不限 key 的回复</summary>
        private static class sqliteDBHelper
        {
            public static string GetEnterPriceInfo() => ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID, null);
        }

        private static class LRWarpFun
        {
            /// <summary>回复 data 中的 propertys 各项（没有的为 ""）组成的 JSON</summary>
            public static string ExecPropertyForJsonStr(string reply, string[] propertys)
            {
                var data = JObject.Parse(Convert.ToString(JObject.Parse(reply)["data"]));
                return new JObject(propertys.Select(p => new JProperty(p, Convert.ToString(data[p])))).ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        /// <summary>任务名、设置的 key 与日志文字</summary>
        private static class StringHelper
        {
            public const string SetCompanyRobotInfo = "SetCompanyRobotInfo", InitFrmRobot = "InitFrmRobot", SetCompanyTalkorSet = "SetCompanyTalkorSet";
            public const string GetCompanyUpdateRequest = "GetCompanyUpdateRequest", GetCompanyInfo = "GetCompanyInfo";
            public const string CompanyHomePage = "company_home_page", WebsiteConfig = "website_config";
            public const string SetCompanyRobotInfoServer = "SetCompanyRobotInfoServer", SetCompanyTalkorSetServer = "SetCompanyTalkorSetServer", InitFrmServerRobotError = "InitFrmServerRobot";
        }

        private static class LogWriter
        {
            public static class CommLog
            {
                public static void WriteLog(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
            }
        }
    }

    partial class ThreadBackManager
    {
        public static ThreadBackManager Instance => instance;
        public TaskList Queue => ThreadList;

        partial class TaskList
        {
            public void Enqueue(ModThreadBack mod) => Add(mod);
        }
    }

    /// <summary>主窗体的任务执行者：frmMain 的页面任务队列</summary>
    internal static class MainForm
    {
        public static ProcessingTasksThread SuperThreadInstance => PublicData.Instance._SystemBackgroundThread;
    }

    partial class ProcessingTasksThread
    {
        public void ExecMethod(ModThreadBack mod) => AddTask(mod);

        /// <summary>服务端（getSys）上 keys 的值；name 为所取信息的名字（不缓存，每次都取）</summary>
        public object GetCachedValue(string name, string[] keys) => ServiceHelper.GetParameter(PublicData.Instance.InitData.WebSiteID, keys);
    }

    static partial class LogHelper
    {
        public static void ErrorLog(string msg, Exception ex) => Common.ErrorLog.AddDebug(msg, ex);
        public static void AccessLog(string msg, string text) => Common.ErrorLog.AddDebug(msg + text);
    }

    /// <summary>上传图片（companylogo.html）：JSON 请求体，回复原样返回</summary>
    internal static class HttpHelpers
    {
        public static string PostUrlToUploadImg(string url, string json) => HttpUtil.SendHttpPost(url, json);
    }
}

namespace IxreDor
{
    partial class ModThreadBack
    {
        public string FuncName { get => TaskName; set => TaskName = value; }
        /// <summary>方法的参数（第一个即 Para）</summary>
        public List<string> Parameters { get; } = new List<string>();
        public string JSType { get; set; }
    }

    partial class frmMain
    {
        public void ExecuteScriptAsync(string script) => ExecuteJavascript(script);
    }
}

namespace IxreDor.Common
{
    partial class PublicClass
    {
        /// <summary>企业站（上传图片 /uploadimg/companylogo.html）地址</summary>
        public static string LRWebUrl = "";
        public static string EnterPriseCode => PublicData.Instance.InitData?.WebSiteID;
        /// <summary>日志里的标题：就是 key 本身</summary>
        public static string GetTitle(string key) => key;
    }
}

namespace IxreDor.Model.Jsons
{
    partial class UploadImgRequestModel
    {
        public string er { get; set; }
        public object fileStr { get; set; }
    }

    /// <summary>SetCompanyTalkorSet 的页面数据</summary>
    public class SetCompanyInfo_json_input
    {
        /// <summary>扩展设置（网站配置）</summary>
        public string Feature { get; set; }
    }

    namespace UploadImage
    {
        partial class UploadImgResult
        {
            public string filename { get; set; }
            public string filesize { get; set; }
            public string filetype { get; set; }
            public string filewidth { get; set; }
            public string fileheight { get; set; }
        }
    }
}
