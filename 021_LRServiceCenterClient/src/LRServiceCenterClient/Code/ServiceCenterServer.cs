using System;
using System.Net;
using System.Text;

namespace LRServiceCenterClient.Code
{
    /// <summary>
    /// Calls of the service-center web API. The server answers {"Success":..,"Message":..,"Data":..}.
    /// </summary>
    public static class ServiceCenterServer
    {
        /// <summary>
        /// API base address; AsApplication.ServiceHost unless pointed elsewhere (tests: this machine).
        /// </summary>
        public static string Host = AsApplication.ServiceHost;

        /// <summary>
        /// Posts json to path for the current site and operator. True with Data in response, or false with Message.
        /// </summary>
        public static bool LrclientAPI(string path, string json, out string response)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.QueryString["siteid"] = AsApplication.SiteID;
                client.QueryString["userid"] = AsApplication.UserID;
                client.QueryString["sn"] = AsApplication.SN;
                var result = LrExtend.ToJObject(client.UploadString(Host + path, json), true);
                bool success = LrExtend.ToBool(result["Success"]);
                response = LrExtend.ToObjectString(success ? result["Data"] : result["Message"]);
                return success;
            }
        }
    }
}
