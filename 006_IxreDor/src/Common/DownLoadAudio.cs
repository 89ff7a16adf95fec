/*
 * Downloads a URL over HTTP and copies the response body into a local file. It returns the path on
 * success and an empty string on any failure.
 */
using System;
using System.IO;
using System.Net;
using System.Web;

namespace IxreDor.Common
{
    public class DownLoadAudio
    {
        /// <summary>
        /// Downloads the specified Mp3file from a Web server.
        /// </summary>
        /// <param name="url">Http Url to download Mp3 from</param>
        /// <param name="path">file path</param>
        /// <returns>string</returns>
        public static string HttpDownloadFile(string url, string path)
        {
            try
            {
                // 设置参数
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

                //发送请求并获取相应回应数据
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                Stream resStream = response.GetResponseStream();

                // The copy runs in chunks of up to 1024 bytes. Read returns 0 at the end of the
                // stream, which ends the loop.
                byte[] buffer = new byte[1024];
                int i;
                // FileMode.Create overwrites an existing file at path or creates a new one.
                FileStream fs = new FileStream(path, FileMode.Create);

                while (true)
                {
                    i = resStream.Read(buffer, 0, buffer.Length);
                    if (i <= 0)
                    {
                        break;
                    }
                    fs.Write(buffer, 0, i);
                }

                fs.Close();
                resStream.Close();

                return path;
            }
            catch (Exception exception)
            {
                // Any exception ends here with "", including an HTTP error status, which
                // GetResponse raises as WebException. Callers must therefore test for the empty
                // string.
                return "";
            }
        } // end HttpDownloadFile
    }
}
