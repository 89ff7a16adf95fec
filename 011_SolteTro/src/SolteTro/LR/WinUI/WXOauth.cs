// The WeChat authorisation pages' HTTP client (SolteTro.LR.WinUI.WXOauth), which WeChatHistoryAuthFrm calls and no
// file holds; written from its calls: a GET with the page's referer, the answer's bytes (empty on failure).
using System;
using System.Net;

namespace SolteTro.LR.WinUI
{
    public class WXOauth
    {
        public string _Referer;

        public byte[] SendGetRequest(string url) => SendGetRequest(url, 30000);

        public byte[] SendGetRequest(string url, int timeout)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeout;
                request.Referer = _Referer;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var ms = new System.IO.MemoryStream())
                {
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                DebugLogger.debug("WXOauth " + ex.Message);
                return new byte[0];
            }
        }
    }
}
