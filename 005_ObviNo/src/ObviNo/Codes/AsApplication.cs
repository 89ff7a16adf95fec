/*
 * Holds process-wide static settings and shared state: a debug flag, one pool object built by the
 * static constructor, two server URLs read from app settings with fallbacks, and a cache folder
 * path. Init caps the thread pool and returns whether it finished, logging any exception instead
 * of throwing.
 */
using System;
using System.IO;
using System.Threading;
using ObviNo.Codes.Common;
using ObviNo.Codes.Pool;

namespace ObviNo.Codes
{
    public class AsApplication
    {
        public static bool IsDebug = false;
        public static PoolWeChatList WeChatList;
        public static string WechatServerUrl = System.Configuration.ConfigurationManager.AppSettings["WechatServerUrl"] ?? "http://203.0.113.11:9000/WeChatApi";
        public static string WechatServerUrlMoni = System.Configuration.ConfigurationManager.AppSettings["WechatServerUrlMoni"] ?? "http://203.0.113.11:9000/WeChatMoni";
        public static string CustomExpressionImagePath
        {
            get
            {
                string CustomExpressionImagePath = string.Format(PublicData.LrDataPath + @"LRCustomExpressionImageCache\");
                // The folder is created on every read where missing, so callers can write into the
                // returned path straight away.
                if (!Directory.Exists(CustomExpressionImagePath))
                {
                    Directory.CreateDirectory(CustomExpressionImagePath);
                }
                return CustomExpressionImagePath;
            }
        }

        static AsApplication()
        {
            WeChatList = new PoolWeChatList();
        }

        public static bool Init()
        {
            bool isFin = false;
            try
            {
                ThreadPool.SetMaxThreads(100, 100);
                // isFin records only that no exception was raised; the value returned by
                // SetMaxThreads is not read.
                isFin = true;
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "");
            }
            return isFin;
        }
    }
}
