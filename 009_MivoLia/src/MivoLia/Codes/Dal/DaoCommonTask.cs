/*
 * Posts the current site ID as JSON to a remote service and returns the reply's "data" field as a
 * string; any failure yields an empty string.
 */
using System;
using Newtonsoft.Json.Linq;
using MivoLia.Codes.Common;
using System.Runtime.CompilerServices;

namespace MivoLia.Codes.Dal
{
    public class DaoCommonTask
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetChatAllCount()
        {
            var lj = new JObject();
            var error = "";
            var summany = "";
            var success = false;
            var hj = new JObject();
            try
            {
                var obj = new JObject();
                obj.Add("siteid", AsApplication.Siteid);//站点ID

                var url = "http://service.example/api/Client.ashx?action=getplaysound";
                var retaccount = HttpUtil.SendHttpPost(url, obj.ToString());
                // An empty reply counts as a timeout and goes to the catch block.
                if (retaccount.Length == 0)
                {
                    throw new Exception("获取对话缓存数量超时");
                }
                hj = JObject.Parse(retaccount);//解析JSON内容
                // A missing or non-boolean "success" field throws here and is logged.
                var jsused = Convert.ToBoolean(hj["success"].ToString());
                if (jsused == true)
                {
                    summany = hj["data"].ToString();
                    success = true;
                }
                else
                {
                    // The error text stays local; callers still get an empty string.
                    error = Convert.ToString(hj["error"]);
                }
            }
            catch (Exception ex)
            {
            	// Exceptions are logged and swallowed, so callers see an empty string rather than
            	// an error.
            	ErrorLog.AddErrorLog(ex,"获取关键词回复" );
            }
            lj.Add("error", error);
            lj.Add("success", success);
            lj.Add("data", summany);
            return summany;
        }
    }
}
