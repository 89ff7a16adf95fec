// Members of FrmJSAPI_Info that its handlers and FrmJSFun call but that no file holds, written from their callers:
// the page-setting writes (the counterparts of GetCompanyInfo's MnSettings "getpara" keys), the month-by-month
// history sync into the local SQLite files (request/result shapes as FrmJSAPI_Info.7's helpers read them), and the
// image upload. Server addresses follow the ones the part names (applet.example / miniapp.example / service.example).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaNor
{
    internal partial class FrmJSAPI_Info
    {
        public string SetOpeningTelplay(List<string> args) => SetPara(args, "telplay", "SetOpeningTelplayCallBack");
        public string SetOpeningRemarks(List<string> args) => SetPara(args, "remarks", "SetOpeningRemarksCallBack");
        public string SetOpeningAddinWechat(List<string> args) => SetPara(args, "addinwechat", "SetOpeningAddinWechatCallBack");
        public string SetOpeningCompanyProfile(List<string> args) => SetPara(args, "companyprofile", "SetOpeningCompanyProfileCallBack");
        public string SetInformation(List<string> args) => SetPara(args, "getinformation", "SetInformationCallBack");
        public string SetFloatInfo(List<string> args) => SetPara(args, "floatinfo", "SetFloatInfoCallBack");
        public string SetCompanyBanner(List<string> args) => SetPara(args, "banner", "SetCompanyBannerCallBack");
        public string SetAppletTopInfo(List<string> args) => SetPara(args, "applettopinfo", "SetAppletTopInfoCallBack");
        public string SetImgURL(List<string> args) => SetPara(args, "image", "SetImgURLCallBack");

        /// <summary>Saves one applet setting (args[1], the page's JSON) under its key; {"action", "text":{"success"}}.</summary>
        private string SetPara(List<string> args, string key, string callback)
        {
            JObject text = new JObject();
            try
            {
                JObject p = new JObject { { "siteid", PeldaRio.SITEID }, { "userid", PeldaRio.USERID }, { "key", key }, { "value", args.Count > 1 ? args[1] : "" } };
                string res = HttpUtil.SendHttpPost("https://applet.example/api/MnSettings.ashx?action=setpara", p.ToString(Formatting.None));
                text = res.isNotNullOrEmpty() ? JObject.Parse(res) : new JObject { { "success", false } };
            }
            catch (Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_" + callback, ex);
                text["success"] = false;
                text["text"] = ex.Message;
            }
            return new JObject { { "action", callback }, { "text", text.ToString(Formatting.None) } }.ToString(Formatting.None);
        }

        /// <summary>Whole months from start to end (0 within one month).</summary>
        private static int GetMonth(DateTime start, DateTime end) => (end.Year - start.Year) * 12 + end.Month - start.Month;

        /// <summary>Visitor archives newer than the local maximum tick, into tb_clients.config (new cids inserted, known ones updated).</summary>
        private bool GetArchiveData()
        {
            string db = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_clients.config");
            var req = new ModCustomerArchives { siteid = PeldaRio.SITEID, maxtick = ConvertTo.ToObjectString(DaoInitDB.GetQuery(db, "tb_clients", "1=1")), pagesize = "1000" };
            ModArchiveRequest result = Post<ModArchiveRequest>("https://miniapp.example/api/Client.ashx?action=getdoc", req);
            if (!result.success) return false;
            foreach (ModArchive a in result.data)
            {
                if (DaoLocalDB.Get(db, a.cid).Rows.Count > 0) DaoLocalDB.UpdateDocForid(db, a);
                else DaoLocalDB.Insert(db, a);
            }
            return true;
        }

        /// <summary>One month of conversations into baiduapp.config.</summary>
        private bool GetChatData(DateTime month)
        {
            string db = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");
            var result = Post<ModChatDataResult>("https://miniapp.example/api/Client.ashx?action=getchat", SyncRequest(month, db, "tb_chat"));
            if (!result.Success) return false;
            result.Data.ForEach(c => DaoLocalDB.InsertChat(db, c));
            return true;
        }

        /// <summary>One month of chat messages into baiduapp.config.</summary>
        private bool GetMsgData(DateTime month)
        {
            string db = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "baiduapp.config");
            var result = Post<ModMsgDataResult>("https://miniapp.example/api/Client.ashx?action=getmsg", SyncRequest(month, db, "tb_msg"));
            if (!result.Success) return false;
            result.Data.ForEach(m => DaoLocalDB.InsertMsg(db, m));
            return true;
        }

        /// <summary>One month of offline (leave-word) messages into tb_message.config.</summary>
        private bool GetMessAge(DateTime month)
        {
            string db = CommonClass.GetDataPath(PeldaRio.SITEID + "\\BDTiny", "tb_message.config");
            JObject result = Post<JObject>("https://miniapp.example/api/Client.ashx?action=getmessage", SyncRequest(month, db, "tb_message"));
            if (!(bool)result["Success"]) return false;
            foreach (JObject m in result["Data"])
            {
                Func<string, string> v = k => ConvertTo.ToObjectString(m[k]);
                DaoLocalDB.delMessAge(db, v("id"));
                DaoLocalDB.InsertMessAge(db, v("id"), v("visitorid"), v("oname"), v("appid"), v("apptype"), v("name"), v("phone"), v("weixin"), v("qq"), v("email"), v("title"), v("content"),
                    v("useragent"), v("device"), v("ip"), v("region"), v("addtime"), v("status"), v("statuschangetime"), v("statuschangeuser"), v("tick"), v("remarks"), v("p1"), v("p2"), v("p3"), v("p4"));
            }
            return true;
        }

        private static ModAsycDataRequest SyncRequest(DateTime month, string db, string table) => new ModAsycDataRequest {
            siteid = PeldaRio.SITEID, year = month.Year.ToString(), month = month.Month.ToString(),
            maxtick = ConvertTo.ToObjectString(DaoInitDB.GetQuery(db, table, "1=1")), pagesize = "1000" };

        private static T Post<T>(string url, object request) => JsonConvert.DeserializeObject<T>(HttpUtil.SendHttpPost(url, JsonConvert.SerializeObject(request)));

        /// <summary>Uploads a base64 image (without its data-URL head); imgurl is the path under the server's cimg/.</summary>
        private static ModUploadImg UploadImg(string fileex, string siteid, string imgbase64)
        {
            try
            {
                var req = new ModUploadImgRequest { siteid = siteid, fileex = fileex, imgbase64 = imgbase64 };
                return Post<ModUploadImg>("https://service.example/api/UploadImg.ashx", req) ?? new ModUploadImg();
            }
            catch (Exception ex)
            {
                MyDebug.debug("FrmJSAPI_Info_UploadImg", ex);
                return new ModUploadImg();
            }
        }
    }

    public class ModUploadImg { public bool success; public string imgurl = ""; }
    public class ModArchiveRequest { public bool success; public string error; public List<ModArchive> data = new List<ModArchive>(); }
    public class ModChatDataResult { public bool Success; public string Error; public List<ModChat> Data = new List<ModChat>(); }
    public class ModMsgDataResult { public bool Success; public string Error; public List<ModMsg> Data = new List<ModMsg>(); }
    /// <summary>Requests of the history sync (FrmJSAPI_Info.7's setters name their fields).</summary>
    public class ModAsycDataRequest { public string siteid, year, month, maxtick, pagesize; }
    public class ModCustomerArchives { public string siteid, maxtick, pagesize; }
    public class ModUploadImgRequest { public string siteid, fileex, imgbase64; }
    /// <summary>The settings read from MnSettings.ashx?action=getpara.</summary>
    public class ModParameter { public string[] keys; public string siteid; }

    /// <summary>Managers are the site's admin accounts.</summary>
    public class Authority { public static bool IsManager() => PeldaRio.ISADMIN == "1"; }

    /// <summary>Errors that the worker thread shows the user.</summary>
    public class ThreadSafe { public static void ShowMsg(string msg) => System.Windows.Forms.MessageBox.Show(msg); }

    public class HttpHelper
    {
        /// <summary>1 when the file is saved, 0 when the download failed.</summary>
        public static int DownLoadFile(string url, string path)
        {
            try { new System.Net.WebClient().DownloadFile(url, path); return 1; }
            catch (Exception ex) { MyDebug.debug("HttpHelper.DownLoadFile", ex); return 0; }
        }
    }

    public static class StringExtend
    {
        public static bool isNotNullOrEmpty(this string s) => !string.IsNullOrEmpty(s);
        /// <summary>The archives server's info field: encrypted with the archives key under the action name.</summary>
        public static string EncodeInfo(this string s, string key) => TorvoNo.EnString(s, key, EnumTorvoNoKey.ArchivesServer);
        public static string DecodeInfo(this string s, string key) => TorvoNo.DeString(s, key, EnumTorvoNoKey.ArchivesServer);
        public static string ExceptionToString(this Exception ex) => ex.ToString();
    }
}
