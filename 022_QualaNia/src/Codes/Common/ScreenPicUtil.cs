using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Interop;

namespace QualaNia.Codes.Common
{
    public class ScreenPicUtil
    {
        /// <summary>
        /// Captures are written under the application's base directory, so this path is fixed for
        /// the life of the process.
        /// </summary>
        private static string PicPathRoot = AppDomain.CurrentDomain.BaseDirectory + "ScreenPic\\";

        public static bool Init()
        {
            bool success = false;
            try
            {
                // Start-up wipes every earlier capture in the folder, including any files the user
                // placed there, before recreating it empty.
                if (Directory.Exists(PicPathRoot))
                    Directory.Delete(PicPathRoot, true);
                Directory.CreateDirectory(PicPathRoot);
                success = true;
            }
            catch (Exception) { }
            return success;
        }
        /// <summary>
        /// 获取全屏截图
        /// </summary>
        public static Bitmap GetScreenBitmap()
        {
            Rectangle rect = new Rectangle();
            // The capture always starts at the screen origin (0,0). Its size comes from the
            // configured full width and height, truncated to whole pixels.
            rect = new Rectangle(0, 0, (int)Configs.WindowFullWidth, (int)Configs.WindowFullHeight);
            Bitmap screenPic = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
            using (Graphics screenGrid = Graphics.FromImage(screenPic))
            {
                // This copies screen pixels straight onto the bitmap, so the result matches what
                // was visible at the moment of the call.
                screenGrid.CopyFromScreen(rect.X, rect.Y, 0, 0, rect.Size, CopyPixelOperation.SourceCopy);
            }
            return screenPic;
        }

        /// <summary>
        /// 保存全屏截图
        /// </summary>
        public static bool SaveScreenPic()
        {
            bool success = false;
            string picName;
            DateTime now = DateTime.Now;
            // Names have one-second resolution, so two saves in the same second target the same
            // file and the later one replaces the earlier.
            picName = now.ToString("yyyyMMddHHmmss") + ".jpg";
            try
            {
                Bitmap bitmap = GetScreenBitmap();
                BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                                  bitmap.GetHbitmap(),
                                  IntPtr.Zero,
                                  Int32Rect.Empty,
                                  BitmapSizeOptions.FromEmptyOptions());
                // Freezing makes the source read-only before it is handed to the encoder.
                bitmapSource.Freeze();
                JpegBitmapEncoder jpegBitmapEncoder = new JpegBitmapEncoder();
                jpegBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                // The folder is recreated here in case it was removed after Init ran.
                if (!Directory.Exists(PicPathRoot))
                    Directory.CreateDirectory(PicPathRoot);
                using (Stream svFileStream = File.Create(PicPathRoot + picName))
                {
                    jpegBitmapEncoder.QualityLevel = 100;
                    for (int q = 0; q < 1; ++q)
                    {
                        jpegBitmapEncoder.Save(svFileStream);
                    }
                }
                success = true;
            }
            catch (Exception) { }
            return success;
        }
    }
}
