/*
 * Downloads a URL into memory with WebClient and writes the bytes to a local file. It returns true
 * or false, and on failure it sets a fixed error message and writes to the error log.
 */
using System;
using System.IO;
using System.Net;

namespace ObdaRa.Code
{
	/// <summary>
	/// 文件操作工具类
	/// </summary>
	public class FileUtil
	{
        public static bool DownLoadFile(string fileurl, string filename, out string errormsg)
        {
            bool result = false;

            errormsg = "";

            try
            {
                // An empty URL or path returns false with errormsg still empty, which tells a
                // skipped call apart from a failed one.
                if (LrExtend.IsEmpty(fileurl) || LrExtend.IsEmpty(filename))
                {
                    return result;
                }

                var uri = new Uri(fileurl);
                var webClient = new WebClient();
                // FileMode.Create truncates any existing file before the download starts.
                var stream = new FileStream(filename, FileMode.Create);
                try
                {
                    byte[] array = webClient.DownloadData(uri);
                    stream.Write(array, 0, array.Length);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
                // This is reached only after the whole body is written; an exception from Uri, the
                // download or the write returns false instead.
                result = true;
            }
            catch (Exception ex)
            {
                errormsg = "下载文件失败";
                ErrorLog.AddErrorLog(ex, "SELROREL.BUSSINESS.FileUtil,DownLoadFile");
            }

            return result;
        }

    }
}
