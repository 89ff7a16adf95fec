/*
 * Posts the caller's JSON string, with the site id added, to the comment-sync action and returns
 * the raw reply text without parsing it.
 */
using System;
using System.Runtime.CompilerServices;
using VellaRex.Codes.Common;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Dal
{
    internal class DaoPushcomment
    {
        public static string GetPushcomment(object para)
        {

            string retstr = "";
            try
            {
                JObject paraObj = (JObject)JObject.Parse((string)para);
                paraObj.Add("siteid", AsApplication.Siteid);
              
                string url = "http://api.example//Api/XiaoHSApi.ashx?action=swtgetxhscomment";
                retstr = HttpUtil.SendHttpPost(url, paraObj.ToString());
                if (retstr.Length == 0)
                {
                    throw new Exception("同步评论数据库超时");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushcomment.GetPushcomment");
            }
            // retstr is still empty after any caught failure, so callers must treat an empty
            // string as no data.
            string logid = retstr;
            return logid;
        }
    }
}
