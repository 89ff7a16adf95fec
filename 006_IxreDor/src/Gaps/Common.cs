using System;
using System.Data.SQLite;
using System.IO;

namespace IxreDor.Common
{
    /// <summary>
    /// 公共变量：TalleRel 的 PublicClass（数据路径、建库）加上本程序读写的站点状态（written from its callers）
    /// </summary>
    public partial class PublicClass : TalleRel.Common.PublicClass
    {
        public static string currentSiteId;
        /// <summary>本程序的三个库文件名（TalleRel 的同名字段是 TalleRel 自己的库名，CheckDbFile 按它补 TalleRel 通讯录库的表）</summary>
        public static new string chatAndMsgDbFileName, clientsDbFileName;
        public static string customsMassDbFileName;
        public static string swtHistoryDBPw;
        public static string IsSuccessOpenFunction;
        public static string isAdmin;
        public static bool cdnhttp;
        public static bool isfirst;
        public static string isReadSwtTrackPath;
        public static string robotid;
        public static string editionid;
        public static bool isSitePastDue;
        public static string quickpara;
        public static string xylDoMainUrl;
        public static string isShowXylDiv;
        public static string httpheader;
        public static string restype;
        /// <summary>客户端令牌（tk：解 apppara 的密钥）</summary>
        public static AppClient appclient = new AppClient();
        /// <summary>站点数据目录（其下为各站点文件夹），与 GetTordeLioDataPath 同</summary>
        public static string sitesFolder => TalleRel.Common.SystemPara.ErrorPath + "/";
        /// <summary>回访（打开）记录接口</summary>
        public static string uri_checkrocord_json => PublicData.Instance.InitData.QuickApp_Server_URL + "/LRWeb/NET_API/BaseAPI.ashx?method=checkrecord";
        public static void HandleExceptionLog(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
        public static string GetTempPath(string file, string site) => GetTordeLioDataPath(site + "/", file);
        /// <summary>页面传来的加密值用客户端令牌解开</summary>
        public static string StrDecrypt(string text) => TorvoNo.DeString(text, appclient.tk);

        public class AppClient
        {
            public string tk = "";
        }

        /// <summary>依次调用页面方法（无参），返回各自的结果；取不到的为 "0"</summary>
        public static Array CallJSMethodArray(Array methods)
        {
            var form = BusinessLogic.AsycDataBLL.pForm as Net.HtmlUI.HtmlUIForm;
            var result = new string[methods.Length];
            for (int i = 0; i < methods.Length; i++)
            {
                int n = i;
                result[n] = "0";
                form?.EvaluateJavascript(methods.GetValue(n) + "()", (v, ex) => { if (v?.StringValue != null) result[n] = v.StringValue; });
            }
            return result;
        }

        /// <summary>登录手机号是否为本账号（管理者）</summary>
        public static bool isSysManager(string phoneid) => !string.IsNullOrEmpty(phoneid) && phoneid == PublicData.Instance.InitData.LoginName;

        public static string GetValid(string text) => (text ?? "").Trim();

        /// <summary>从 start 起截到 key 之前；没有 key 时截到末尾</summary>
        public static object SubstringX(string text, int start, string key)
        {
            int end = text.IndexOf(key, start, StringComparison.Ordinal);
            return end < 0 ? text.Substring(start) : text.Substring(start, end - start);
        }

        static PublicClass()
        {
            // 数据目录：我的文档\AlriRoFast\Data\<站点>\
            if (TalleRel.Common.SystemPara.ErrorPath == null)
                TalleRel.Common.SystemPara.ErrorPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AlriRoFast", "Data");
        }
    }

    /// <summary>
    /// 公共数据（单例）：启动参数
    /// </summary>
    public class PublicData
    {
        private static readonly PublicData instance = new PublicData();
        public static PublicData Instance { get { return instance; } }
        public Model.FastAppInitData InitData { get; set; }
        /// <summary>页面任务队列（frmMain 建立并启动）</summary>
        public BusinessLogic.ProcessingTasksThread _SystemBackgroundThread { get; set; }
    }

    /// <summary>
    /// 本地数据库文件名、密码与启动参数密钥
    /// </summary>
    public static class PublicString
    {
        public const string chatAndMsgDbFileName = "ChatAndMsg.db";
        public const string clientsDbFileName = "Clients.db";
        public const string customsMassDbFileName = "CustomsMass.db";
        public const string swtHistoryDBPw = "";
        public const string inputKey = "IxreDor6";
    }

    /// <summary>
    /// 调试日志：我的文档\AlriRoFast\Log\debug.txt
    /// </summary>
    public static class ErrorLog
    {
        public static void AddDebug(string msg, Exception ex = null)
        {
            try
            {
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "AlriRoFast", "Log");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "debug.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg + (ex == null ? "" : " " + ex) + Environment.NewLine);
            }
            catch { }
        }

        public static void debug(object msg) => AddDebug(Convert.ToString(msg));
    }

    /// <summary>
    /// 本地库表结构：TalleRel 的 UpdateLocalTempDBStructure 加上本程序的三个库（客户通讯录、会话消息、群发）
    /// </summary>
    public class UpdateLocalTempDBStructure : TalleRel.Common.UpdateLocalTempDBStructure
    {
        /// <summary>群发库：没有就建</summary>
        public static void IsExitornot(string dbpath) => Exec(dbpath,
            "create table if not exists Customs_mass(id integer primary key autoincrement, sendtime text, content text, sendcount integer, isend text, opentime text, personvisitcount integer, personmesgcount integer, personopencount integer, successmsgcount integer, successreplycount integer, errorcount integer, sendtype text, plantime text);" +
            "create table if not exists CustomsDetailMass(id integer primary key autoincrement, massid text, cid text, name text, mobile text, sendstate text, sendtime text);");

        /// <summary>客户通讯录库：没有就建</summary>
        public static void IsExitornotBack(string dbpath) => Exec(dbpath,
            "create table if not exists tb_IMclients(Id integer primary key autoincrement, CId text, Name text, Mobile text, Tel text, Qq text, Email text, Sex text, Age text, Address text, City text, Province text, Remark text);" +
            "create table if not exists tb_CB_VisitRecord(Id integer primary key autoincrement, CId text, Visitnum integer, Time text, Sourceurl text, Sourceurlname text, ServiceName text);");

        /// <summary>会话消息库：没有就建</summary>
        public static void IsExitornotBackCom(string dbpath) => Exec(dbpath,
            "create table if not exists chat(id integer primary key autoincrement, cid text, content text, time text, ticks integer);" +
            "create table if not exists customers(id integer primary key autoincrement, cid text, name text, mobile text);" +
            "create table if not exists CSER_ARCHIVE(id integer primary key autoincrement, cid text, nickName text, city text, province text, time real);");

        public static void UpdateCusMassDB(string dbpath) => IsExitornot(dbpath);
        public static void ClearClientsData(string dbpath) => Exec(dbpath, "delete from tb_IMclients; delete from tb_CB_VisitRecord;");
        public static void ClearFastAppData(string dbpath) => Exec(dbpath, "delete from chat; delete from customers;");
        public static void ClearCusMassData(string dbpath) => Exec(dbpath, "delete from Customs_mass; delete from CustomsDetailMass;");
        public static void ClearFastAppDataMess(string dbpath) => Exec(dbpath, "delete from chat;");

        private static void Exec(string dbpath, string sql)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dbpath)));
            using (var conn = new SQLiteConnection("Data Source=" + dbpath))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}

public partial class TorvoNo
{
    public static void WriteLog(string msg, System.Exception ex) => IxreDor.Common.ErrorLog.AddDebug(msg, ex);
}
