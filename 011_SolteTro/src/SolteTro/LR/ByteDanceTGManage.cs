/*
 * Holds shared static settings for this partial class: an identity prefix constant, a Hashtable of
 * visitor data, two host names, two request secrets, two feature flags and an instruction string.
 * Being static, each has one copy shared by all code in the process.
 */
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections;
using System.Web;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WMPLib;
using System.Data.SQLite;
using Newtonsoft.Json;
using NPOI.HSSF.Util;
using Microsoft.Reporting.WinForms;
using NPOI.XSSF.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using C1.Win.C1FlexGrid;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Data.Common;
using Microsoft.VisualBasic.Devices;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using System.Management.Instrumentation;

namespace SolteTro.LR
{
  public partial class ByteDanceTGManage
  {
        #region 1. 核心变量
        /// <summary>
        /// Being const, this value is compiled into every referencing assembly, so changing it
        /// means rebuilding them.
        /// </summary>
        public const string ByteDanceTGVisitorIdentityPrefix = "LRBYTETG_";

        /// <summary>
        /// The non-generic Hashtable stores keys and values as object, so reads need casts;
        /// concurrent writers need external locking.
        /// </summary>
        private static Hashtable visitorDataTable = new Hashtable();

        /// <summary>
        /// Public static and not readonly, so any code can reassign the host at run time.
        /// </summary>
        public static string byteDanceResourceDomain = "resource-host.example";

        public static string byteDanceAuthDomain = "auth-host.example";
        private static string RequestSecret = "";

        private static string RequestSecretAlt = "";
        /// <summary>
        /// Both flags start false, so their features stay off until some code sets them.
        /// </summary>
        public static bool isSupportToByteDanceVoice = false;
        public static bool IsOpenUpdateLocationUseByteDanceDataFlag = false;

        public static string UpdateLocationUseByteDanceDataInstruction = "鹭人设置主播互动-->工具设置-->清理TikTok默认摄像头，设置成绿幕主播";
        #endregion 
    }
}
