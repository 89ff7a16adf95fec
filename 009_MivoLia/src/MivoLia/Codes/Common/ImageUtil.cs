/*
 * Converts images between files on disk and base64 text. SaveBase64Image strips any data-URL
 * header from the text, decodes it into a Bitmap and writes that to a path. GetBase64Image reads a
 * file's bytes, reports its size in kilobytes and returns the bytes as a data URL. Both methods
 * log failures through ErrorLog instead of throwing.
 */
using System;
using System.Drawing;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 图片辅助类
    /// </summary>
    public class ImageUtil
    {
        /// <summary>
        /// 通过base64字符串保存图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="base64img"></param>
        public static void SaveBase64Image(string path, string base64img)
        {
            if (string.IsNullOrEmpty(base64img))
                return;
            try
            {
                // Keeps only the text after the first comma, so "data:image/png;base64,AAAA"
                // yields "AAAA". With no comma, IndexOf gives -1 and the whole string is kept.
                // Trim with a one-element char array removes leading and trailing '\0' characters.
                string str = base64img.Substring(base64img.IndexOf(',') + 1).Trim(new char[1]);
                byte[] bytes = Convert.FromBase64String(str);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
                {
                    using (Image img = new System.Drawing.Bitmap(ms))
                    {
                        img.Save(path);//保存图片
                    }
                    ms.Close();
                }
            }
            catch (System.Exception Ex)
            {
                ErrorLog.AddErrorLog(Ex, "ImageHelper SaveBase64Image Error:");
            }
        }

        /// <summary>
        /// 获取图片base64编码字符串
        /// </summary>
        /// <param name="path">图片路径</param>
        /// <param name="filesize">文件大小</param>
        /// <returns>图片base64字符串</returns>
        public static string GetBase64Image(string path, out string filesize)
        {
            string base64 = "";
            filesize = "0";
            bool isHas = path.Length > 0;
            if (isHas)
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                if (fileInfo.Exists)
                {
                    System.IO.FileStream fs = null;
                    try
                    {
                        // The integer division runs before rounding, so 1536 bytes gives 1536/1024
                        // = 1 and filesize "1". Files under 1024 bytes report "0".
                        filesize = Math.Round(Convert.ToDecimal(fileInfo.Length / 1024)).ToString(); //文件大小
                        fs = new System.IO.FileStream(path, System.IO.FileMode.Open);
                        byte[] bytes = new byte[fileInfo.Length];
                        fs.Read(bytes, 0, (int)fileInfo.Length);
                        if (bytes.Length > 0)
                        {
                            base64 = Convert.ToBase64String(bytes);
                        }
                    }
                    catch (System.Exception Ex)
                    {
                        ErrorLog.AddErrorLog(Ex, "GetBase64Image");
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Close();
                    }
                }
            }
            if (!string.IsNullOrEmpty(base64))
            {
                // The prefix always names image/gif, whatever the file type. An empty result, from
                // an empty path, a missing file or a failed read, gets no prefix.
                base64 = "data:image/gif;base64," + base64;
            }

            return base64;
        }

        public ImageUtil()
        {
        }
    }
}
