// Gap: the shared helpers the chat window's menu imports statically (EllaTec.Codes.PublicMethods.modMain) and
// the file helper it downloads images with; only the called members.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.PublicMethods
{
    public static class modMain
    {
        public static class r_cs
        {
            public static class offilecs
            {
                public const int Image_ConstEnum = 1;
                public static string downFileApiUrl => SystemPara.SWT_NEWFILESERVER_HOST + "/api/downfile";
            }
        }

        public static class system_key_value
        {
            public const string Label_CompressPicture = "CompressPicture";
        }

        public static class system_combination
        {
            public const string Label_ChatWindowMenu = "ChatWindowMenu:";
        }

        /// <summary>Local on/off settings by key; a key never set is off.</summary>
        public static readonly Dictionary<string, bool> BoolSettings = new Dictionary<string, bool>();

        public static bool GetBoolSetting(string key) => BoolSettings.TryGetValue(key, out bool value) && value;

        /// <summary>True when the operator is one of the operators of the given sign-in (service).</summary>
        public static bool IsOperatorInService(string operatorId, ModSwtPoolSyncItem swtItem) => swtItem.SwtOperatorList.GetItem(o => o.OperatorID == operatorId) != null;

        /// <summary>Asks where to save; returns the chosen path, or "" when cancelled.</summary>
        public static string SelectFileForSave(int filterType, string fileName)
        {
            using (var dialog = new SaveFileDialog { FileName = fileName })
            {
                if (filterType == (int)EnumFilterType.allpicture)
                    dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.gif;*.bmp|All files|*.*";
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }

        public static Image GetImageFromUrl(string url)
        {
            using (var client = new WebClient())
            using (var stream = new MemoryStream(client.DownloadData(url)))
                return new Bitmap(Image.FromStream(stream));
        }
    }
}

namespace EllaTec.Codes.Common
{
    public static class FileHelper
    {
        /// <summary>Posts JSON to the file server and returns its JSON answer ({"status":false} when the call fails).</summary>
        public static JObject PostProcessJsonnopageerr(int retry, string url, JObject data, string referer, Formatting formatting, CookieContainer cookie, string token, JsonConverter[] converters)
        {
            for (int i = 0; i < retry; i++)
            {
                try { return JObject.Parse(Http.HttpUtil.SendHttpPost(url, data.ToString(formatting, converters), cookie)); }
                catch (Exception ex) { ErrorLog.AddErrorLog(ex, "PostProcessJson " + url); }
            }
            return new JObject { ["status"] = false };
        }

        public static void WriteBytesToFile(string base64, string fileName) => File.WriteAllBytes(fileName, Convert.FromBase64String(base64));

        /// <summary>Writes the image re-encoded as a JPEG of quality 40.</summary>
        public static void WriteBytesToFileToOrFullImageTo40(string base64, string fileName)
        {
            using (var image = Image.FromStream(new MemoryStream(Convert.FromBase64String(base64))))
            {
                var jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var parameters = new EncoderParameters(1) { Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 40L) } };
                image.Save(fileName, jpeg, parameters);
            }
        }
    }
}
