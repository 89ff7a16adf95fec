/*
 * Serves two statistics calls for the JavaScript bridge, each taking a JSON session message in
 * args[1] and returning a JObject whose "_value" carries either the payload or a small JSON object
 * with a status name. SetStatisticsData looks up the company's entry in PublicData.ConfigWeibo,
 * sends the compressed message to a remote URL and mirrors the reply locally. GetStatisticsData
 * runs the same config check and then queries local data only. Both require
 * PublicData.Initcomplete and read PublicData settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ZenteTo.Common;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    partial class FrmJavaScriptAPI
    {
        /// <summary>
        /// On every path "_success" stays "false"; callers tell outcomes apart by the "name" inside
        /// "_value" (NOINIT, ERRORUSE, NOCONNECT or an exception message) or by a raw server reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal object SetStatisticsData(List<string> args)
        {
            JObject result = new JObject();
            result["_success"] = "false";
            try
            {
                // Before initialisation ConfigWeibo and the URL settings are not relied on, so the
                // call stops here with NOINIT.
                if (!PublicData.Initcomplete)
                {
                    JObject info = new JObject();
                    info["_success"] = "true";
                    info["name"] = "NOINIT";
                    result["_success"] = "false";
                    result["_value"] = info.ToString().Replace(":null", ":\"\"");
                    return result;
                }
                JObject jsessionmsg = JObject.Parse(args[1]);
                string companyuid = jsessionmsg["companyId"].ToString();
                JObject config = null;
                // "airCompanyId" holds a comma-separated list matched by exact string equality, so
                // "A1,B2" matches companyId "B2" but not "B"; the first matching entry wins.
                var arr = PublicData.ConfigWeibo.Where(c =>
                {
                    return c["airCompanyId"].ToString().Split(',').Contains(companyuid);
                }).ToArray();
                if (arr != null && arr.Length > 0)
                {
                    config = arr[0];
                }
                // A company with no entry, or one whose "airLoginName" is empty, is logged and
                // answered with ERRORUSE without any network call.
                if (config == null || string.IsNullOrEmpty(ConvertTo.ToObjectString(config["airLoginName"])))
                {
                    ConfigErrLog("false", jsessionmsg.ToString());
                    JObject info = new JObject();
                    info["_success"] = "true";
                    info["name"] = "ERRORUSE";
                    result["_value"] = info.ToString().Replace(":null", ":\"\"");
                    return result;
                }
                //发送数据至微例
                string sendData = HttpUtility.UrlEncode(GzipHelper.GZipCompressString(jsessionmsg.ToString().Replace("\"backBill\":,", "").Replace("\"lineInfo\":,", "")));
                ((HttpClass)http).PostMode = 0;
                ((HttpClass)http).KeepAlive = false;
                ((HttpClass)http).Timeout = 90;
                ((HttpClass)http).AddPostKey("", "");
                ((HttpClass)http).AddPostKey("ziptxt", System.Text.Encoding.UTF8.GetBytes(sendData));
                // The config's "airId" fills the placeholder in the SetStatusStatisticsData URL
                // template, and the request carries the gzip-compressed, URL-encoded message under
                // the "ziptxt" key.
                string ret = ((HttpClass)http).GetUrl(string.Format((string)PublicData.SetStatusStatisticsData, config["airId"].ToString()));
                // The reply is gzip-decompressed; an empty result is treated as no connection and
                // reported as NOCONNECT.
                ret = GzipHelper.GZipDecompressString(ret);
                if (!string.IsNullOrEmpty(ret))
                {
                    // The decompressed reply goes to the caller unchanged, and the local store is
                    // updated only after a non-empty reply.
                    result["_value"] = ret;
                    //更新本地
                    UpdateLocalStatisticsData(jsessionmsg, ret);
                }
                else
                {
                    JObject info = new JObject();
                    info["_success"] = "true";
                    info["name"] = "NOCONNECT";
                    result["_value"] = info.ToString().Replace(":null", ":\"\"");
                }
            }
            catch (Exception ex)
            {
                // Bad JSON, fewer than two args or a missing "companyId" all end here, with the
                // exception text returned as the status name.
                JObject info = new JObject();
                info["_success"] = "true";
                info["name"] = ex.Message;
                result["_value"] = info.ToString().Replace(":null", ":\"\"");
            }
            return result;
        }

        /// <summary>
        /// Reads statistics from local data rather than the network, and sets "_success" to
        /// "NODATA" on every path, including errors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal object GetStatisticsData(List<string> args)
        {
            JObject result = new JObject();
            try
            {
                if (!PublicData.Initcomplete)
                {
                    JObject info = new JObject();
                    info["_success"] = "true";
                    info["name"] = "NOINIT";
                    result["_success"] = "NODATA";
                    result["_value"] = info.ToString().Replace(":null", ":\"\"");
                    return result;
                }
                JObject jsessionmsg = JObject.Parse(args[1]);
                JObject sendJsonobj;
                sendJsonobj = new JObject();
                // The query sent to local data combines the system id from PublicData.LrID with
                // fields copied from the session message.
                sendJsonobj["systemId"] = (string)PublicData.LrID;
                sendJsonobj["customerId"] = jsessionmsg["companyId"];
                // One fixed customer id skips the config lookup and goes straight to the local
                // query.
                if (!ConvertTo.ToObjectString(sendJsonobj["customerId"]).Equals("20191102160003151524289"))
                {
                    JObject config = null;
                    var arr = PublicData.ConfigWeibo.Where(c =>
                    {
                        return c["airCompanyId"].ToString().Split(',').Contains(ConvertTo.ToObjectString(jsessionmsg["companyId"]));
                    }).ToArray();
                    if (arr != null && arr.Length > 0)
                    {
                        config = arr[0];
                    }
                    if (config == null || string.IsNullOrEmpty(ConvertTo.ToObjectString(config["airLoginName"])))
                    {
                        ConfigErrLog("NODATA", jsessionmsg.ToString());
                        JObject info = new JObject();
                        info["_success"] = "true";
                        info["name"] = "ERRORUSE";
                        result["_success"] = "NODATA";
                        result["_value"] = info.ToString().Replace(":null", ":\"\"");
                        return result;
                    }
                }
                sendJsonobj["startTime"] = jsessionmsg["startTime"];
                sendJsonobj["endTime"] = jsessionmsg["endTime"];
                sendJsonobj["barcode"] = jsessionmsg["barcode"];
                sendJsonobj["stationName"] = jsessionmsg["stationName"];
                // A non-empty local result is returned as "_value"; an empty one is reported as
                // NOCONNECT.
                string ret = GetLocalData.GetStatisticsData(sendJsonobj);
                if (!string.IsNullOrEmpty(ret))
                {
                    result["_success"] = "NODATA";
                    result["_value"] = ret.Replace(":null", ":\"\"");
                }
                else
                {
                    JObject info = new JObject();
                    info["_success"] = "true";
                    info["name"] = "NOCONNECT";
                    result["_success"] = "NODATA";
                    result["_value"] = info.ToString().Replace(":null", ":\"\"");
                }
            }
            catch (Exception ex)
            {
                // Unlike SetStatisticsData, the exception text is only written to the error log,
                // and the caller receives the generic name ERROR.
                JObject info = new JObject();
                info["_success"] = "true";
                info["name"] = "ERROR";
                result["_success"] = "NODATA";
                result["_value"] = info.ToString().Replace(":null", ":\"\"");
                Loger.ErrLog("获取数据", ex.Message);
            }
            return result;
        }
    }
}
