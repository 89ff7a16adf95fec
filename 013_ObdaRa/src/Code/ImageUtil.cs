/*
 * Converts images between base64 text, files and in-memory images, and writes size-capped
 * thumbnails. Both decoders drop everything up to the first comma, trim null characters, decode,
 * then read the bytes as an image. The encoder reads a whole file and prepends a fixed literal
 * prefix. Decode and encode failures are logged through ErrorLog and swallowed, while thumbnail
 * save failures reach the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ObdaRa.Code
{
    public class ImageUtil
    {
    /// <summary>
    /// 将base64字符串保存为图片并覆盖目标位置图片
    /// </summary>
    /// <param name="path"></param>
    /// <param name="base64img"></param>
    public static void SaveBase64Image(string path, string base64img)
    {
        if (string.IsNullOrEmpty(base64img))
        {
            return;
        }
        try
        {
            // IndexOf returns -1 when there is no comma, so Substring(0) keeps the whole string;
            // for "data:image/png;base64,AAAA" only "AAAA" remains.
            int iStart = base64img.IndexOf(",");
            base64img = base64img.Substring(iStart + 1);
            // new char[1] holds a single '\0', so this strips only leading and trailing null
            // characters, not whitespace.
            base64img = base64img.Trim(new char[1]);
            byte[] arr = Convert.FromBase64String(base64img);
            using (MemoryStream ms = new MemoryStream(arr))
            {
                Bitmap bmp = new Bitmap(ms);
                bmp.Save(path);
                ms.Close();
            }
        }
        catch (Exception ex)
        {
            // Invalid base64 or bytes that are not an image end here; nothing is written and the
            // caller is not told.
            ErrorLog.AddErrorLog(ex, "转换图片错误");
        }
    }

    /// <summary>
    /// base64转图片
    /// </summary>
    /// <param name="base64img"></param>
    /// <returns></returns>
    public static Image GetImageFromBase64(string base64img)
    {
        if (string.IsNullOrEmpty(base64img))
        {
            return null;
        }

        try
        {

            int iStart = base64img.IndexOf(",");
            base64img = base64img.Substring(iStart + 1);
            base64img = base64img.Trim(new char[1]);
            byte[] arr = Convert.FromBase64String(base64img);
            using (MemoryStream ms = new MemoryStream(arr))
            {
                Image img = Image.FromStream(ms);
                return img;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.AddErrorLog(ex, "转换图片错误");
            // null stands for both empty input and failed decoding, so callers cannot tell the two
            // apart.
            return null;
        }
    }

    /// <summary>
    /// 转换为base64
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetBase64Image(string path)
    {
        string img = "";
        bool exl = false;
        FileInfo fileInfo = null;
        // An empty path, or one naming no existing file, skips reading and yields an empty string.
        if (path.Length > 0)
        {
            fileInfo = new FileInfo(path);
            exl = fileInfo.Exists;
        }
        if (exl == true)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                byte[] bt = new byte[fileInfo.Length];
                fs.Read(bt, 0, (int)fileInfo.Length);
                if (bt.Length > 0)
                {
                    img = Convert.ToBase64String(bt);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "转换图片错误");
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }


        }
        // The prefix is added only to a non-empty result, so an empty file or a failed read
        // returns "" rather than the bare prefix.
        if (!string.IsNullOrEmpty(img))
        {
            img = "IMAGE_BASE64_PREFIX" + img;
        }
        return img;
    }

    public static void MakeThumbnail(Image imgsource, string tofilepath)
    {
        ImageFormat fmt = imgsource.RawFormat;
        int fromx = 0;
        int fromy = 0;
        int fromwidth = imgsource.Width;
        int fromheight = imgsource.Height;
        int towidth = imgsource.Width;
        int toheight = imgsource.Height;

        // Width is capped first, then height, keeping the aspect ratio: 1000x800 becomes 500x400,
        // while 600x1200 becomes 500x1000 and then 250x500.
        if (towidth > 500)
        {
            towidth = 500;
            toheight = (int)((double)towidth / (double)imgsource.Width * imgsource.Height);
        }
        if (toheight > 500)
        {
            toheight = 500;
            towidth = (int)((double)toheight / (double)imgsource.Height * imgsource.Width);
        }
        Bitmap tobmp = new Bitmap(towidth, toheight);

        Graphics gph = Graphics.FromImage(tobmp);
        gph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
        gph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        gph.Clear(System.Drawing.Color.Transparent);
        gph.DrawImage(imgsource, new Rectangle(0, 0, towidth, toheight), new Rectangle(fromx, fromy, fromwidth, fromheight), GraphicsUnit.Pixel);
        try
        {
            // Saved in the source's original format, not one implied by the extension of
            // tofilepath.
            tobmp.Save(tofilepath, fmt);
        }
        catch (Exception e)
        {
            throw e;
        }
        finally
        {
            // The source image is disposed here even when saving fails, so the caller must not use
            // it after this call.
            imgsource.Dispose();
            tobmp.Dispose();
            gph.Dispose();
        }
    }
}
}
