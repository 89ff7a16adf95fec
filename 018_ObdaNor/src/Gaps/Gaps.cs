// Classes this part calls but does not hold, written from their callers (none stands in another part in a form
// this part can use: 007's TaskWorker is internal, 007's and 008's SqliteHelper have other signatures).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;

namespace ObdaNor
{
    public class SystemPara
    {
        /// <summary>This window's handle as text, the sender id of WM_COPYDATA messages.</summary>
        public static string CurrentAppid = "0";
        /// <summary>"1" when the user may look at history (userpurviewnew position 47).</summary>
        public static string strLookHisAuth = "0";
    }

    /// <summary>One request from the page queued for FrmJSFun's worker.</summary>
    class TaskWorker { public List<string> args; }

    public class SocketClientHelp
    {
        public static IntPtr GetWindowHandle() => Process.GetCurrentProcess().MainWindowHandle;
    }

    /// <summary>The part's SQLite files (tb_clients.config, baiduapp.config, tb_message.config), one connection per call.</summary>
    public class SqliteHelper
    {
        private static SQLiteCommand Command(SQLiteConnection conn, string sql, CommandType type, SQLiteParameter[] par)
        {
            conn.Open();
            var cmd = new SQLiteCommand(sql, conn) { CommandType = type };
            if (par != null) cmd.Parameters.AddRange(par);
            return cmd;
        }

        public static int ExecuteNonQuery(string path, string sql, CommandType type = CommandType.Text, params SQLiteParameter[] par)
        {
            using (var conn = new SQLiteConnection("Data Source=" + path))
                return Command(conn, sql, type, par).ExecuteNonQuery();
        }

        public static object ExecuteScalar(string path, string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + path))
                return Command(conn, sql, CommandType.Text, null).ExecuteScalar();
        }

        public static DataTable GetDataTable(string path, string sql, CommandType type, params SQLiteParameter[] par) => GetDataSet(path, sql, type, par).Tables[0];

        public static DataSet GetDataSet(string path, string sql, CommandType type, params SQLiteParameter[] par)
        {
            var ds = new DataSet();
            using (var conn = new SQLiteConnection("Data Source=" + path))
                new SQLiteDataAdapter(Command(conn, sql, type, par)).Fill(ds);
            return ds;
        }
    }

    /// <summary>A visitor's profile row of tb_clients.</summary>
    public class ModArchive
    {
        public string cid, swanid, openid, username, userheadurl, gender, brand, model, pixelratio, screenwidth, screenheight,
            windowwidth, windowheight, statusbarheight, language, version, system, platform, fontsizesetting, latitude, longitude,
            speed, accuracy, altitude, verticalaccuracy, horizontalaltitude, street, citycode, city, country, province,
            streetnumber, district, tick, mobile, remark, wechatcode, createtime, age, qq, position, mark1, wakeuser;
    }

    /// <summary>A conversation row of tb_chat.</summary>
    public class ModChat
    {
        public string Sid, Tick, Cid, Keyword, CreateTime, EndTime, IP, IPMark, Trails, LastCusName, NowCusName, CusMsgCount,
            VisMsgCount, Sysmsgcount, IsMobile, VisCount, Ots, Siteid, Source, Scene;
    }

    /// <summary>A message row of tb_msg.</summary>
    public class ModMsg
    {
        public string msgid, sid, cid, tick, createtime, source, msgtype, content, username;
    }
}

namespace ObdaNor
{
    /// <summary>A visitor's archive as the page edits it (012's class of this name lacks tags and adress).</summary>
    public class UpdateVisitorArchivesRequest
    {
        public string id { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string wxcode { get; set; }
        public string guishuoperator { get; set; }
        public string remark { get; set; }
        public string qq { get; set; }
        public string email { get; set; }
        public string tags { get; set; }
        public string age { get; set; }
        public string adress { get; set; }
        public string sex { get; set; }
        public string visitortype { get; set; }
    }
}
