using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 扩展方法（取值、JSON 文本、日志、发往主程序）
    /// </summary>
    public static class LrExtend
    {
        public static string ToObjectString(this object obj) => ConvertTo.ToObjectString(obj);
        public static int ToInt(this object obj) => ConvertTo.ToInt(obj);
        public static int ToIntZero(this object obj) => ConvertTo.ToIntZero(obj);
        public static long ToLong(this object obj) => ConvertTo.ToLong(obj);
        public static bool ToBool(this object obj)
        {
            string text = ToObjectString(obj).Trim();
            return bool.TryParse(text, out bool b) ? b : text == "1";
        }
        public static bool IsEmpty(this string str) => string.IsNullOrEmpty(str);
        public static bool IsNotEmpty(this string str) => !string.IsNullOrEmpty(str);
        /// <summary>
        /// 文本转 JObject；不是 JSON 时 isNew 为 true 返回空对象，否则返回 null
        /// </summary>
        public static JObject ToJObject(this string str, bool isNew)
        {
            try { return JObject.Parse(str); }
            catch { return isNew ? new JObject() : null; }
        }
        public static JArray ToJArray(this string str, bool isNew)
        {
            try { return JArray.Parse(str); }
            catch { return isNew ? new JArray() : null; }
        }
        public static string ToListString(this IEnumerable<string> list, string sparator = ",") => ConvertTo.ListToString(list?.ToList(), sparator);
        public static string ToDateTimeFormat_YMDHMS_String(this DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");
        public static string ToCamelCaseJsonString(object obj) => JsonConvert.SerializeObject(obj, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
        public static string ToJsonStrWithDeraultWay<T>(T obj) => JsonConvert.SerializeObject(obj);
        public static void AddErrorLog(this Exception ex, string name) => ErrorLog.AddErrorLog(ex, name);
        public static void SendToLRAppPara(this string recvWindowID, string action, string text) => AppSendParaUtil.SendToLRAppPara(recvWindowID, action, text);
    }

    public enum EnumTorvoNoKey { NewSwtKey = 0, OldSwtKey = 1, ArchivesServer = 2, CurrentSystemKey = 3, KyjKey = 4 }

    /// <summary>
    /// 启动参数与进程间消息的 DES 加解密（密钥取 mykey，向量取密钥类型的 key）
    /// </summary>
    public class TorvoNo
    {
        public static string EnString(string str, string mykey, int ivtye = 0) => EnString(str, mykey, (EnumTorvoNoKey)ivtye);
        public static string DeString(string str, string mykey, int ivtye = 0) => DeString(str, mykey, (EnumTorvoNoKey)ivtye);
        public static string EnStringNew(string str, string mykey, EnumTorvoNoKey torvonokey) => EnString(str, mykey, torvonokey);
        public static string DeStringNew(string str, string mykey, EnumTorvoNoKey torvonokey) => DeString(str, mykey, torvonokey);

        public static string EnString(string str, string mykey, EnumTorvoNoKey torvonokey)
        {
            return Base64Codex.Encode(DESCodex.Encrypt(Encoding.UTF8.GetBytes(mykey), Encoding.UTF8.GetBytes(GetKey(torvonokey)), Encoding.UTF8.GetBytes(str)));
        }

        public static string DeString(string str, string mykey, EnumTorvoNoKey torvonokey)
        {
            return Encoding.UTF8.GetString(DESCodex.Decrypt(Encoding.UTF8.GetBytes(mykey), Encoding.UTF8.GetBytes(GetKey(torvonokey)), Base64Codex.Decode(str)));
        }

        private static string GetKey(EnumTorvoNoKey pointkey) => pointkey == EnumTorvoNoKey.ArchivesServer ? "PLACEHOLDER_ARCHIVES_KEY" : "PLACEHOLDER_DEFAULT_KEY";
    }

    /// <summary>009_MivoLia's Win32 imports (WM_COPYDATA, SendMessage, FindWindow) under this part's namespace.</summary>
    public class ImportFromDLL : MivoLia.Codes.Common.ImportFromDLL { }

    /// <summary>009_MivoLia's Base64 image helpers.</summary>
    public class ImageUtil : MivoLia.Codes.Common.ImageUtil { }

    /// <summary>009_MivoLia's SendHttpPost, and the file upload ServiceHelper calls.</summary>
    public class HttpUtil : MivoLia.Codes.Common.HttpUtil
    {
        public static string PostFile(string url, string filepath)
        {
            using (var client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadFile(url, "POST", filepath));
        }
    }

    /// <summary>
    /// 坐标转换：WGS84（GPS）→ GCJ02（国测局）→ BD09（百度）
    /// </summary>
    public static class MapConverter
    {
        const double A = 6378245.0, EE = 0.00669342162296594323, XPi = Math.PI * 3000.0 / 180.0;

        public static void WGS84ToBD09(double lat, double lng, out double bdLat, out double bdLng)
        {
            double x = lng - 105.0, y = lat - 35.0;
            double dLat = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x))
                + (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0
                + (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0
                + (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
            double dLng = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x))
                + (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0
                + (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0
                + (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
            double radLat = lat / 180.0 * Math.PI, magic = 1 - EE * Math.Sin(radLat) * Math.Sin(radLat), sqrtMagic = Math.Sqrt(magic);
            double gLat = lat + dLat * 180.0 / (A * (1 - EE) / (magic * sqrtMagic) * Math.PI);
            double gLng = lng + dLng * 180.0 / (A / sqrtMagic * Math.Cos(radLat) * Math.PI);
            double z = Math.Sqrt(gLng * gLng + gLat * gLat) + 0.00002 * Math.Sin(gLat * XPi);
            double theta = Math.Atan2(gLat, gLng) + 0.000003 * Math.Cos(gLng * XPi);
            bdLng = z * Math.Cos(theta) + 0.0065;
            bdLat = z * Math.Sin(theta) + 0.006;
        }
    }

    public static class NetUtil
    {
        public static bool OpenBrowser(string sUrl) => MivoLia.Common.PublicClass.OpenBrowser(sUrl);
    }

    /// <summary>
    /// SQLite 访问（连接串、语句、参数）
    /// </summary>
    public static class SQLiteDataHelper
    {
        public static DataSet Query(string connectionString, string sql, params SQLiteParameter[] parameters)
        {
            using (var conn = new SQLiteConnection(connectionString))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                var ds = new DataSet();
                new SQLiteDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        public static object ExecuteScalar(string connectionString, string sql)
        {
            using (var conn = new SQLiteConnection(connectionString))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static int ExecuteSql(string connectionString, string sql, SQLiteParameter[] parameters)
        {
            using (var conn = new SQLiteConnection(connectionString))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                if (parameters != null) cmd.Parameters.AddRange(parameters);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public static bool ExecuteSqlTran(string connectionString, List<string> sqlList, List<SQLiteParameter[]> parasList)
        {
            using (var conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    for (int i = 0; i < sqlList.Count; i++)
                        using (var cmd = new SQLiteCommand(sqlList[i], conn, tran))
                        {
                            if (parasList != null && parasList[i] != null) cmd.Parameters.AddRange(parasList[i]);
                            cmd.ExecuteNonQuery();
                        }
                    tran.Commit();
                }
            }
            return true;
        }
    }

    public class SqlLiteUtil
    {
        public static bool ReSetPWD(string dbFilePath, string new_pwd, string old_pwd)
        {
            using (var conn = new SQLiteConnection("Data Source=" + dbFilePath + (old_pwd == "" ? "" : ";Password=" + old_pwd)))
            {
                conn.Open();
                conn.ChangePassword(new_pwd);
            }
            return true;
        }
    }
}

namespace ObviNo.Codes.Pool
{
    /// <summary>
    /// 微信号列表字段名
    /// </summary>
    public static class RequestParam
    {
        public const string Id = "id";
        public const string NickName = "nickname";
        public const string HeadImgPath = "headimg";
        public const string AppId = "appid";
        public const string ServiceType_Info = "service_type_info";
    }
}

namespace ObviNo.Codes.Bal
{
    public partial class HighMassBLL
    {
        private frmMain pForm;
    }

    public partial class TemplataBLL
    {
        private frmMain pForm;
    }
}
