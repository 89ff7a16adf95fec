using System;
using System.IO;
using System.Net;
using System.Text;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 接口请求
    /// </summary>
    public class HttpUtil
    {
        /// <summary>
        /// POST 发送 JSON 文本，返回应答文本；失败或超时返回空串
        /// </summary>
        public static string SendHttpPost(string url, string data, int timeout = 30000)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=utf-8";
                request.Timeout = timeout;
                byte[] body = Encoding.UTF8.GetBytes(data ?? "");
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "HttpUtil.SendHttpPost " + url);
                return "";
            }
        }
    }
}
