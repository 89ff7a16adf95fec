/*
 * Reads and writes site settings and operator data on the server through set.aspx, then copies
 * SQLite report rows into report model objects. Each request is built on wwHttp with PostMode 2,
 * posts sn, formats websiteid and, for reads, cmdtype into the query, and adds sn to the query
 * when cdn is set. The server's status comes back in the "sc" response header, and only "ok"
 * counts as success. On success, read bodies go through jieya_Stream and are parsed as "key value"
 * lines or as XML. The Fill extension methods copy named reader columns into model fields as
 * strings and parse time columns with DateTryParse.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis.Code
{
    public static partial class PublicClass
    {
        /// <returns>0成功，3网络错误，4服务器错误，5其他</returns>
        public static int SaveSettings(Dictionary<string, string> settings)
        {
            // Every entry in settings is posted as its own key next to sn, and no cmdtype goes in
            // the query. Network failures flagged by wc.Error, a non-"ok" sc header, and any
            // thrown exception each map to a separate code.
            try
            {
                wwHttp wc = new wwHttp();
                wc.PostMode = 2;
                wc.KeepAlive = true;
                wc.AddPostKey("sn", sn);
                foreach (var item in settings)
                { 
                    wc.AddPostKey(item.Key, item.Value);
                }

                string url = serverurl;
                // string.Format fills {0} with websiteid only after the optional sn part has been
                // appended to the URL.
                url += "/set.aspx?siteid={0}" + (cdn ? "&sn=" + sn : "");
                wc.GetUrl(string.Format(url, websiteid));
                if (wc.Error)
                { 
                    MyDeBug.debug("保存设置网络错误：" + wc.ErrorMsg);
                    return 3;
                }

                // A missing sc header gives null, which string.Compare orders before "ok", so that
                // case also returns 4.
                string t = wc.Headers["sc"];
                if (string.Compare(t, "ok") == 0)
                { 
                    return 0;
                }
                MyDeBug.debug("保存设置错误：" + t);
                return 4;
            }
            catch (Exception ex)
            {
                MyDeBug.debug("保存设置异常：" + ex.ToString());
                return 5;
            }
        }

        /// <summary>
        /// Posts each wanted key with an empty value and uses cmdtype 1. Network errors, a non-"ok"
        /// status, an empty body and exceptions all return an empty dictionary, so callers cannot
        /// tell a failure apart from having no stored values.
        /// </summary>
        public static Dictionary<string, string> GetSettings(List<string> keys)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            try
            {
                wwHttp wc = new wwHttp();
                wc.PostMode = 2;
                wc.KeepAlive = true;
                wc.AddPostKey("sn", sn);
                foreach (var item in keys)
                {
                    wc.AddPostKey(item, "");
                }

                string url = serverurl;
                url += "/set.aspx?siteid={0}&cmdtype={1}" + (cdn ? "&sn=" + sn : "");
                var stream = wc.GetUrlStream(string.Format(url, websiteid, 1));
                if (wc.Error)
                {
                    MyDeBug.debug("取设置网络错误：" + wc.ErrorMsg);
                    return new Dictionary<string, string>();
                }
                string t = wc.Headers["sc"];
                if (string.Compare(t, "ok") == 0)
                {
                    // The decompressed result is cast to MemoryStream, which its Length check
                    // below relies on.
                    MemoryStream ms = (MemoryStream)wc.jieya_Stream(stream, false);
                    if (ms.Length > 0)
                    {
                        StreamReader sr = new StreamReader(ms);
                        string str;
                        while ((str = sr.ReadLine()) != null)
                        {
                            // Each line is split on single spaces: s[0] is the key and s[1] the
                            // URL-encoded value, so "title a%20b" yields key "title" and value "a
                            // b". A line with no space makes s[1] throw, and a repeated key makes
                            // Add throw. In both cases the catch returns an empty dictionary and
                            // drops every key already read.
                            string[] s = str.Split(' ');
                            // Lines whose key was not requested are skipped, so the result holds
                            // only requested keys the server returned.
                            if (keys.Contains(s[0]))
                            {
                                settings.Add(s[0], HttpUtility.UrlDecode(s[1]));
                            }
                        }
                        return settings;
                    }

                    MyDeBug.debug("取设置结果为空" );
                    return new Dictionary<string, string>();
                }
                MyDeBug.debug("取设置错误：" + t);
                return new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("取设置异常：" + ex.ToString());
                return new Dictionary<string, string>();
            }



        }

        /// <summary>
        /// Sends the same cmdtype 1 request as GetSettings, but asks for the single key
        /// "sidallo001" and returns its decoded value. Every failure path, and a reply without that
        /// key, yields "".
        /// </summary>
        public static string GetSidKind()
        {
            string str = "";
            try
            {
                wwHttp wc = new wwHttp();
                wc.PostMode = 2;
                wc.KeepAlive = true;
                wc.AddPostKey("sn", sn);
                wc.AddPostKey("sidallo001", "");
                string url = serverurl;
                url += "/set.aspx?siteid={0}&cmdtype={1}" + (cdn ? "&sn=" + sn : "");
                var stream = wc.GetUrlStream(string.Format(url, websiteid, 1));
                if (wc.Error)
                {
                    MyDeBug.debug("取设置网络错误：" + wc.ErrorMsg);
                    return str;
                }
                string t = wc.Headers["sc"];
                if (string.Compare(t, "ok") == 0)
                {
                    MemoryStream ms = (MemoryStream)wc.jieya_Stream(stream, false);
                    if (ms.Length > 0)
                    {
                        StreamReader sr = new StreamReader(ms);

                        string value = "";
                        string str2;
                        while ((str2 = sr.ReadLine()) != null)
                        {
                            string[] s = str2.Split(' ');
                            // If the key appears on more than one line, the last one wins because
                            // value is overwritten each time.
                            if (s[0] == "sidallo001")
                            {
                                value = HttpUtility.UrlDecode(s[1]);
                            }
                        }
                        return value;
                    }

                    MyDeBug.debug("取设置结果为空");
                    return str;
                }
                MyDeBug.debug("取设置错误：" + t);
                return str;
            }
            catch (Exception ex)
            {
                MyDeBug.debug("取设置异常：" + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Uses cmdtype 8 and, on success, replaces the shared static LROperator with a dataset
        /// loaded from the XML body. On any error or an empty body, LROperator keeps its previous
        /// value.
        /// </summary>
        public static void GetOperatorData()
        {
            try
            {
                wwHttp wc = new wwHttp();
                wc.PostMode = 2;
                wc.KeepAlive = true;
                wc.AddPostKey("sn", sn);
                string url = serverurl;
                url += "/set.aspx?siteid={0}&cmdtype={1}" + (cdn ? "&sn=" + sn : "");
                var stream = wc.GetUrlStream(string.Format(url, websiteid, 8));
                if (wc.Error)
                {
                    MyDeBug.debug("取操作员信息网络错误：" + wc.ErrorMsg);
                    return;
                }
                string t = wc.Headers["sc"];
                if (string.Compare(t, "ok") == 0)
                {
                    MemoryStream ms = (MemoryStream)wc.jieya_Stream(stream, false);
                    if (ms.Length > 0)
                    {
                        // LROperator is reassigned before ReadXml runs, so if reading throws, it
                        // is left holding the new, partly filled dataset rather than the old one.
                        LROperator = new OperatorsDS1();
                        LROperator.ReadXml(ms);
                        // AcceptChanges marks the loaded rows as unchanged, so later change
                        // tracking sees only edits made after loading.
                        LROperator.AcceptChanges();
                        ms.Close();
                    }
                    else
                        MyDeBug.debug("取操作员信息结果为空");
                }
                else
                {
                    MyDeBug.debug("取操作员网站错误：" + t);
                    return;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("取操作员异常：" + ex.ToString());
                return;
            }

        }


        /// <summary>
        /// Copies one daily visitor row; the count columns are kept as text. A DBNull column
        /// becomes an empty string through ToString.
        /// </summary>
        public static void FillVisitorEntity(this SQLiteDataReader reader, ref Visitors visitor)
        {
            visitor.Date =  reader["d"].DateTryParse() ;
            visitor.JoinCount = reader["总接入"].ToString();
            visitor.IntegralCount = reader["独立接入"].ToString();
            visitor.AvgOnlineCount = reader["平均在线"].ToString();
            visitor.MaxOnlineCount = reader["最大在线"].ToString();
            visitor.LoyaltyCount = reader["忠诚度"].ToString();
        }

        /// <summary>
        /// Same as FillVisitorEntity, with the time-range column also copied into DateTimeNane.
        /// </summary>
        public static void FillVisitorHourEntity(this SQLiteDataReader reader, ref Visitors visitor)
        {
            visitor.Date = reader["d"].DateTryParse();
            visitor.DateTimeNane = reader["时间区间"].ToString();
            visitor.JoinCount = reader["总接入"].ToString();
            visitor.IntegralCount = reader["独立接入"].ToString();
            visitor.AvgOnlineCount = reader["平均在线"].ToString();
            visitor.MaxOnlineCount = reader["最大在线"].ToString();
            visitor.LoyaltyCount = reader["忠诚度"].ToString();
        }

        /// <summary>
        /// Each column is converted to a string through interpolation, so DBNull values become
        /// empty strings rather than throwing.
        /// </summary>
        public static void FillDayEntity(this SQLiteDataReader reader, ref ColligateDate hour)
        {
            hour.Date = reader["d"].DateTryParse();
            hour.JoinCount = $"{reader["总接入"]}";
            hour.VisitorMsgCount = $"{reader["访客咨询"]}";
            hour.ServedVisitorCount = $"{reader["服务顾客"]}";
            hour.AvgVisitorMessage = $"{reader["顾客平均对话数"]}";
            hour.AvgOperatorMessage = $"{reader["操作员平均对话数"]}";
            hour.AvgVisitorTime = $"{reader["平均对话时长（m）"]}";
        }

        /// <summary>
        /// The time-range column is parsed into timeScope, and TimeScope holds that parsed value's
        /// default string form rather than the raw column text.
        /// </summary>
        public static void FillHourEntity(this SQLiteDataReader reader, ref ColligateHour hour)
        {
            hour.timeScope = reader["时间区间"].DateTryParse();
            hour.TimeScope = $"{hour.timeScope}";
            hour.JoinCount = $"{reader["总接入"]}";
            hour.VisitorMsgCount = $"{reader["访客咨询"]}";
            hour.ServedVisitorCount = $"{reader["服务顾客"]}";
            hour.AvgVisitorMessage = $"{reader["顾客平均对话数"]}";
            hour.AvgOperatorMessage = $"{reader["操作员平均对话数"]}";
            hour.AvgVisitorTime = $"{reader["平均对话时长（m）"]}";
        }
        /// <summary>
        /// This overload is picked when the ref argument is a ChatHour. It reads separate visitor
        /// and operator message columns and the duration column in seconds instead of the
        /// average-dialogue columns.
        /// </summary>
        public static void FillHourEntity(this SQLiteDataReader reader, ref ChatHour hour)
        {
            hour.timeScope = reader["时间区间"].DateTryParse();
            hour.TimeScope = $"{hour.timeScope}";
            hour.JoinCount = $"{reader["总接入"]}";
            hour.ServedVisitorCount = $"{reader["服务顾客"]}";
            hour.VisitorMsgCount = $"{reader["访客消息"]}";
            hour.OperatorMsgCount = $"{reader["操作员消息"]}";
            hour.AvgMsgCount = $"{reader["平均消息数"]}";
            hour.AvgVisitorTime = $"{reader["平均对话时长（s）"]}";
        }
    }
}
