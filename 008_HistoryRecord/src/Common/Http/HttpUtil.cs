using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace HistoryRecord.Common.Http
{
    /// <summary>
    /// HTTP helper the callers use: posts a JSON body and returns the response text.
    /// </summary>
    public static class HttpUtil
    {
        public static async Task<string> SendHttpPostAsync(string url, string postData, int timeout = 100000)
        {
            using (var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeout) })
            using (var content = new StringContent(postData ?? string.Empty, Encoding.UTF8, "application/json"))
            using (var response = await client.PostAsync(url, content))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }
    }
}
