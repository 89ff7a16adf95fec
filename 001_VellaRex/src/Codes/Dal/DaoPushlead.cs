/*
 * Posts a JSON string to a remote settings endpoint and returns the raw reply, or an empty string
 * once any failure is logged.
 */
using VellaRex.Codes.Model;
using VellaRex.Codes.Common;

using Newtonsoft.Json.Linq;
using System;

using System.Security.Cryptography;
using Newtonsoft.Json;

namespace VellaRex.Codes.Dal
{
    class DaoPushlead
    {
        public static String GetPushlead( Object para)
        {
            String result = "";
            try
            {
                // A non-string or malformed para throws here and is logged.
                JObject m_SendObj = (JObject)JObject.Parse((String)para);
                String m_Url = "http://leads-service.example//Api/SettingApi.ashx?action=getpushleadInfo";
                result = HttpUtil.SendHttpPost(m_Url, m_SendObj.ToString());
                // Empty replies are logged as errors, yet callers still get the empty string.
                if (result.Length == 0)
                {
                    throw new Exception("同步留资数据库超时");
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "DaoPushlead.GetPushlead");
            }
            return result;
        }
    }
}
