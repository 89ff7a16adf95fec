using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace QualaNia.Codes.Common
{
    public class BitmapConvert
    {
        #region Bitmap与Byte数组的转换

        /// <summary>
        /// Bitmap转Byte数组
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        public static byte[] BitmapToByte(System.Drawing.Bitmap map)
        {
            MemoryStream ms = null;
            byte[] bytes = null;

            // A null bitmap yields a null array rather than an exception.
            if (map != null)
            {
                ms = new MemoryStream();
                map.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // GetBuffer returns the whole internal buffer, which can be longer than the JPEG
                // data, so the array may carry trailing zero bytes.
                bytes = ms.GetBuffer();
                ms.Close();
                // The caller's bitmap is disposed here and must not be used after this call.
                map.Dispose();
            }
            return bytes;
        }

        /// <summary>
        /// Byte[]数组转Bitmap
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap ByteToBitmap(byte[] bytes)
        {
            MemoryStream ms = null;
            System.Drawing.Bitmap map = null;

            // A null or empty array throws here, and unreadable image data throws in FromStream.
            ms = new MemoryStream(bytes);
            map = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(ms);
            ms.Close();
            return map;
        }

        #endregion


        #region Bitmap与图片控件的转换
        /// <summary>
        /// byte[]转图片控件
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static BitmapSource ByteToBitmapImage(byte[] bytes)
        {
            System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)ByteToBitmap(bytes);

            // GetHbitmap creates a GDI object that the garbage collector does not free, so it must
            // be released with DeleteObject.
            IntPtr hBitmap = bitmap.GetHbitmap();

            BitmapSource bitmapImage = (BitmapSource)System.Windows.Interop
                 .Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
                Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // The WPF source holds its own copy of the pixels, so both the bitmap and the handle
            // can be released before returning.
            bitmap.Dispose();
            DeleteObject(hBitmap);

            return bitmapImage;
        }

        /// <summary>
        /// Bitmap转图片控件
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static BitmapSource BitmapToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            IntPtr hBitmap = bitmap.GetHbitmap();

            BitmapSource bitmapImage = (BitmapSource)System.Windows.Interop
                .Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
                Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            // Disposes the caller's bitmap; callers must not use it after conversion.
            bitmap.Dispose();
            DeleteObject(hBitmap);

            return bitmapImage;
        }

        [DllImport("gdi32", EntryPoint = "DeleteObject")]
        private static extern int DeleteObject(IntPtr hBitmap);
        #endregion

        /// <summary>
        /// Windows Form图片快速转换至WPF中的Image
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static BitmapImage GetBitmapImageForFile(string path)
        {
            BitmapImage bitmapImage = null;
            // A missing file returns null instead of throwing.
            if (File.Exists(path))
                bitmapImage = new BitmapImage();
            else
                return null;
            FileStream fileStream = new FileStream(path, FileMode.Open);
            try
            {
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = fileStream;
                // OnLoad decodes the whole image during EndInit, which lets the stream be closed
                // straight away and leaves the file unlocked.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Dispose();
            }
            // Frozen so the image can be passed across threads and cannot be changed later.
            bitmapImage.Freeze();
            return bitmapImage;
        }

        /// <summary>
        /// 复制对应的Bitmap片段
        /// </summary>
        /// <param name="sourceBitmap"></param>
        /// <param name="startX"></param>
        /// <param name="startY"></param>
        /// <param name="endX"></param>
        /// <param name="endY"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap CopyBitmap(System.Drawing.Bitmap sourceBitmap, int startX, int startY,
                                                       int endX, int endY)
        {
            // End coordinates are exclusive: start (10,20) and end (110,70) give a 100x50 copy. A
            // zero or negative width or height throws here.
            System.Drawing.Bitmap b = new System.Drawing.Bitmap(endX - startX, endY - startY);
            for (int x = startX; x < endX; x++)
            {
                for (int y = startY; y < endY; y++)
                {
                    // Pixels are copied one at a time, which is slow for large regions;
                    // coordinates outside the source throw.
                    b.SetPixel(x - startX, y - startY, sourceBitmap.GetPixel(x, y));
                }
            }
            return b;
        }
    }
}
