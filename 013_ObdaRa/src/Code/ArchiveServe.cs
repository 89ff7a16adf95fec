/*
 * Sends visitor profile data to a remote archives service and reads it back. Both methods build a
 * JSON object from the site credentials in AsApplication.Config and the visitor fields. They pass
 * its compact text through MyPoint.ArchiveEnString with an app key, wrap the result and that key
 * in an outer JSON body, and POST it to ArchivesHost + "/api/VisitorArchives". A reply is accepted
 * only when its IsUpdated value is 0, and other replies are logged through ErrorLog with the site
 * and visitor ids. Neither method throws: exceptions are caught, logged and turned into a false or
 * empty result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Web;

namespace ObdaRa.Code
{
    public class ArchiveServe
    {
        /// <summary>
        /// 上传客户档案
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool UpdateVisitorArchives(string args, out string errormsg,out ModVisitorsItem visitorsItem)
        {
            bool b = false;
            errormsg = "";
            visitorsItem = null;
            try
            {
                // args must be JSON shaped like ModVisitorsItem. A malformed string throws into
                // the catch below, which leaves visitorsItem null and puts the exception message
                // in errormsg.
                visitorsItem = JsonConvert.DeserializeObject<ModVisitorsItem>(args);
                if (visitorsItem == null)
                {
                    errormsg = "访客数据为空!";
                    return b;
                }

                JObject con = new JObject();
                con.Add("SiteCode", (string)AsApplication.Config.UserID);
                con.Add("SN", (string)AsApplication.Config.SN);
                con.Add("SiteId", (string)AsApplication.Config.SiteID);
                // The visitor id is prefixed with "wxkf_", so id 123 is sent as "wxkf_123".
                // GetVisitorArchives uses the same prefix, so both calls address the same record.
                con.Add("VisitorID", "wxkf_" + visitorsItem.ID);
                con.Add("VisitorName", visitorsItem.Name);
                // UpdationTimes carries the item's AppType here, while the query in
                // GetVisitorArchives sends a fixed value instead.
                con.Add("UpdationTimes", visitorsItem.AppType);
                con.Add("Mobile", visitorsItem.Mobile);
                con.Add("WxCode", visitorsItem.WxCode);
                con.Add("ChargePerson", visitorsItem.GuishuOperator);
                con.Add("Remark", visitorsItem.Remark);
                con.Add("QQ", visitorsItem.QQ);
                con.Add("Email", visitorsItem.Email);
                con.Add("Tag", visitorsItem.Tags);
                con.Add("Age", visitorsItem.Age);
                con.Add("Sex", visitorsItem.Sex);
                con.Add("Region", visitorsItem.Adress);
                con.Add("SiteUID", (string)AsApplication.Config.UserID);
                con.Add("VisitorType", visitorsItem.VisitorType);

                string archivesKey = "YOUR_ARCHIVES_UPLOAD_KEY";
                var dobj = new JObject();
                dobj.Add("AppKey", archivesKey);
                // Only the encoded string of con goes to the server. The key travels beside it in
                // plain text in the outer body.
                dobj.Add("UpdationMsg", MyPoint.ArchiveEnString(con.ToString(Formatting.None), archivesKey));//包转密档

                string url = (string)AsApplication.Config.ArchivesHost + "/api/VisitorArchives";
                string resp = HttpUtil.SendHttpPost(url, dobj.ToString(Formatting.None));
                // An empty or null reply counts as a network failure, and no retry is made here,
                // unlike GetVisitorArchives.
                if (string.IsNullOrEmpty(resp))
                {
                    errormsg = "网络连接错误!";
                    return b;
                }

                // Text that is not JSON makes JObject.Parse throw, which ends in the catch block
                // rather than in the check below.
                JObject parsearchiveresult = JObject.Parse(resp);
                if (parsearchiveresult == null || !parsearchiveresult.ContainsKey("IsUpdated"))
                {
                    errormsg = "档名数据包解析失败!";
                    ErrorLog.AddLog("UPDATE_ARCHIVES_Begin：" + AsApplication.Config.SiteID + " " + visitorsItem.ID + " " + resp);
                    return b;
                }

                // The value is compared as text, so only a reply whose IsUpdated reads "0"
                // succeeds. Anything else is logged and returns false.
                if (BelnoRix.ToObjectString(parsearchiveresult["IsUpdated"]) == "0")
                {
                    b = true;
                }
                else
                {
                    errormsg = "档名数据包解析失败!";
                    ErrorLog.AddLog("UPDATE_ARCHIVES_Res：" + AsApplication.Config.SiteID + " " + visitorsItem.ID + " " + resp);
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "UploadArchives");
            }
            return b;
        }

        /// <summary>
        /// 请求服务器获取客户档案
        /// </summary>
        /// <param name="visitorid"></param>
        /// <returns></returns>
        public static string GetVisitorArchives(string visitorid)
        {
            string erroemsg = "";
            string respStr = "";
            // k counts empty replies and lets the loop send up to four requests in total.
            int k = 0;
            try
            {
                while (true)
                {
                    var siteid = (string)AsApplication.Config.SiteID;
                    string sitecode = (string)AsApplication.Config.UserID;
                    string sn = (string)AsApplication.Config.SN;
                    string archivesKey = "YOUR_ARCHIVES_QUERY_KEY";

                    var body = new JObject();
                    body.Add("AppKey", archivesKey);

                    JObject newBody = new JObject();
                    newBody.Add("SiteCode", sitecode);
                    newBody.Add("SN", sn);
                    newBody.Add("SiteId", siteid);
                    newBody.Add("VisitorID", "wxkf_" + visitorid);
                    newBody.Add("UpdationTimes", 18);

                    body.Add("UpdationMsg", MyPoint.ArchiveEnString(newBody.ToString(Formatting.None), archivesKey));
                    string url = (string)AsApplication.Config.ArchivesHost + "/api/VisitorArchives";
                    string resp = HttpUtil.SendHttpPost(url, body.ToString(Formatting.None));
                    if (string.IsNullOrEmpty(resp))
                    {
                        // Trace: empty replies at k = 0, 1 and 2 raise k and repeat the request. A
                        // fourth empty reply finds k = 3 and leaves the loop with no result.
                        if (k <= 2)
                        {
                            k++;
                            continue;
                        }
                        erroemsg = "网络请求超时!";
                        break;
                    }

                    var parsearchiveresult = JObject.Parse(resp);
                    if (parsearchiveresult != null && parsearchiveresult.ContainsKey("IsUpdated") && BelnoRix.ToInt(parsearchiveresult["IsUpdated"]) == 0)
                    {
                        // On success the reply's encoded UpdationMsg is decoded with the site id
                        // and returned as raw archive text, which callers must parse themselves.
                        respStr = MyPoint.ArchiveDeString(BelnoRix.ToObjectString(parsearchiveresult["UpdationMsg"]), siteid);
                    }
                    else
                    {
                        erroemsg = "获取客户档案失败!";
                        ErrorLog.AddLog("GET_ARCHIVES_Res：" + siteid + " " + visitorid + " " + resp);
                    }
                    // Any non-empty reply, good or bad, ends the loop, so only empty replies are
                    // retried.
                    break;
                }
            }
            catch (Exception ex)
            {
                erroemsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "UploadArchives");
            }
            // Every failure yields an empty string, so callers can tell failure only by that empty
            // result.
            return respStr;
        }
    }
}
