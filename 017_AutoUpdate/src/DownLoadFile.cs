using System;
using System.Net;

namespace AutoUpdate
{
    public static class DownLoadFile
    {
        /// <summary>
        /// 下载 url 到 file，成功返回 true
        /// </summary>
        public static bool DeownloadFile(string file, string url)
        {
            try
            {
                using (var client = new WebClient())
                    client.DownloadFile(url, file);
                return true;
            }
            catch (Exception err)
            {
                LogHelper.Log("DeownloadFile:" + err.Message);
                return false;
            }
        }
    }
}
