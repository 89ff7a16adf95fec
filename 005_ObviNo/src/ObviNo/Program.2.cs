/*
 * Starts the desktop client only when it is launched with the "lrnew" argument pair, and then only
 * after Chromium initializes. The second argument goes through TorvoNo.DeString and URL decoding
 * and is parsed as JSON, and its fields are copied into PublicData's static properties.
 * ExecOtherFunction then creates or migrates the local chat SQLite schema in a folder named by
 * PublicData.SiteID, which is why it must run after those fields are set. Only after that are the
 * embedded scheme and AsApplication.Init done and frmMain run.
 */
using ObviNo.Codes;
using ObviNo.Codes.Common;
using ObviNo.Codes.Dal;
using ObviNo.Codes.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Windows.Forms;

namespace ObviNo
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any exception thrown during startup, including bad JSON or a missing JSON key, ends
            // up in the catch below, which shows the message and lets Main return.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // If Chromium fails to initialize, the whole body is skipped and Main returns
                // without any message to the user.
                bool chromiumInitSucc = Net.HtmlUI.HtmlUILauncher.InitializeChromium(null, null);

                if (chromiumInitSucc)
                {
                    AsApplication.IsDebug = false;
                    #region 是否启动程序
                    if (AsApplication.IsDebug)
                    {
                        String jsonStrAll = "lrnew TCJPF0zKzvptkuz0b+fKewxOBPzQ2JiAWpUKVg9LD2ic7R89ITM5hkvtJjjVNLc3OAy4ooZXXQJ7PJ9WmxYM2ArZiaYGS45xDJPdRbx3jLKapuQpbKv8vALsBw33I6JDdd2RlhCb1jnbhdnf+fjYXAy1JU6TlwDIm2gLpYX0rZZ+44EqHnyYS8Zl4bqIDqUh+WtjrZihAMU7GmDVErLyK/mHb5EUxQzrcFYPlhWXxBZO6Zn+b9ebA1F4h1lA1d4xusJUVmOeBz3Q+0kpOoY39pD4APGLuo96gC4Ea/+Sq4lIvUbvB7y22dO8Gqzs5UCfdyv42nks42nhh5p/QKLzBk5KJv+bDi7MIFQodUW1I3Z/t8t0nGd8awFzeJ7mG1YJlrvXHLc+CYspT9KJX1jQxB1x8aKe7G3dX5I6dtRhsmP1nYZHmLblTAWpEfzwASCB2kyMWdL35XTU1KBVctVoKC2Q7mMxEh6JBkC360r6ktQV1KB7SApAS5kWhfAK6PnW/evTLfoP6G1D7LrDDp+mMCvhJlX+6Yg7s2DYdWY9RXDVsUZvyRqaL8XC7hPzYW4tBtVK9y9BIzVXNwVFnI83/8bIJysDLMB8rmpOexvEqJ0M7mi+sxkzqVT/spje5QyC712d4QwpzXxz2nGdnO07B3UiSWCxLDMOXZ9SmTDKGI3/3plQQKNHbrFcP5etQBDaS2pm6e2HPa1uXHaYYmWNtOfS5O5oHtjapfG3AAuJy4u+nnQO8uMwjMlQYD+6uDcFy50P1CO6yf5vWpt8wdC7ED0Z7mXtk3tWsGsA8mhoy2Fcu8kJqiUJOVQm5Bs91NEwWl/WaBdTjYZiRqmnx6JF3yMM2eH9iCe5rkNa4ANEhKMM/Vm4RlpZxyMZ1UZX94uJVKMWNlXWxzOUIVUFXgyAByoYbujQBBNGoIYyKybwpuxJi+cp5ia66cIpCyB2u03eWaU91oxilaGm1MvZP3OWxuOvdLWgWNDQzbg0DmsNXl9IpHJIxv6ekZSs5h5wCh7LVOtFIP3o971U/rRUJsLM362w3f9LpwWjGutTlvQMrPWVQXizqrIAlurVSQ4g58gm7h85IZfAenw+3pc1yFA9NoA3pCQRdmF/5QogqrTgioRlt2HddPi+PLKemoGQUhiIKgdbKSE3UbTqGa1+ZOcvJZpsCvPsYawdEXNT/Tm6C0h++DlpFMBwvDmJh8dPge+s8TlnElIYvzYN+8n8SSgbhcws62yVdKrL6xipPyr0Y4+N0xFp3g8Ty9O2pcaFlBDSDXChQKYK9+HFgpNL0K9IlLbkUvO22vab03OSuc6YnP+C2s06aw4RAcBZDm6iWRUKQwbvnUIRXcGvkFac2YDrKj3ZFKtYa1x3Q29nok5mHfgAWXXhWSh3L3vSFZokQAz52O4amBfPiDBBO+YrqCYrtPKncB6kRk8e7HatgS9Rkbo=";
                        // Splitting on the single space gives args[0] = "lrnew" and args[1] = the
                        // remaining text, which is the shape the check below expects.
                        args = jsonStrAll.Split(' ');
                    }

                    // At least two arguments are needed, and the first must equal "lrnew" exactly,
                    // because string.Compare here is case-sensitive.
                    if (args != null && args.Length > 1 && string.Compare(args[0], "lrnew") == 0)
                    {
                        // Decoding order matters: TorvoNo.DeString runs on the raw argument with
                        // "SolviDor" and 1, its output is URL-decoded here, and it is URL-decoded
                        // a second time before parsing.
                        String appendJson = HttpUtility.UrlDecode(TorvoNo.DeString(args[1], "SolviDor", 1));
                        JObject jo = JObject.Parse(HttpUtility.UrlDecode(appendJson));
                        // If a JObject lacks a key, its indexer returns null, so a missing
                        // "swtfunctionauth" makes ToString throw and startup stops in the catch.
                        PublicData.JoAuthInfo = JObject.Parse(jo["swtfunctionauth"].ToString());
                        PublicData.SwtArchivesHost = (jo["swtarchiveshost"]).ToObjectString();
                        PublicData.Serverurl = (jo["host"]).ToObjectString();
                        PublicData.SendAppid = (jo["sendappid"]).ToObjectString();
                        // SiteID is upper-cased because it becomes the folder prefix for the
                        // database path in ExecOtherFunction.
                        PublicData.SiteID = (jo["siteid"]).ToObjectString().ToUpper();
                        PublicData.VisitorType = (jo["visitortype"]).ToObjectString();
                        // The same "isadmin" value is kept twice: as a string here and as a bool
                        // in IsAdmin below.
                        PublicData.IsAdminPermission = (jo["isadmin"]).ToObjectString();
                        PublicData.UserID = (jo["userid"]).ToObjectString();
                        PublicData.SN = (jo["sn"]).ToObjectString();
                        PublicData.IsSuccessOpenFunction = jo["issuccessopenfunction"].ToIntZero();
                        PublicData.IsAdmin = jo["isadmin"].ToBool();
                        PublicData.IsSeeHistory = jo["isSeeHistory"].ToBool();
                        PublicData.LrDataPath = (jo["lrdata"]).ToObjectString();
                        // Runs before AsApplication.Init and frmMain, so the chat database and its
                        // extra columns are in place before the UI starts.
                        ExecOtherFunction();
                    }
                    else
                    {
                        // Reached when the arguments lack the "lrnew" pair; a stop-icon box is
                        // shown and the application exits without initializing anything else.
                        MessageBox.Show("请在示例客服平台中启动程序", "商务通提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Application.Exit();
                        return;
                    }
                    #endregion

                    // Registers resources of the executing assembly under the "embedded" scheme
                    // name before the main form is created.
                    Net.HtmlUI.HtmlUILauncher.RegisterEmbeddedScheme(Assembly.GetExecutingAssembly(), "embedded", null);
                    // If Init returns false, a generic error is shown and the program exits before
                    // any window opens.
                    if (!AsApplication.Init())
                    {
                        MessageBox.Show("系统启动异常！");
                        Application.Exit();
                        return;
                    }

                    // Blocks on the message loop until frmMain closes.
                    Application.Run(new frmMain());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ensures the chat database file holds tables MsgInfo, MsgSession and MaxTicks, then adds
        /// extra columns to existing tables. For each table it probes a DataTable and adds columns
        /// only when the probe shows a marker column is missing, so repeated starts do not re-run
        /// the ALTER statements.
        /// </summary>
        public static void ExecOtherFunction()
        {
            #region 微信聊天记录数据库
            // Schema used when the database file is checked or created: MsgInfo rows point to
            // MsgSession through sessionid, and both use their id as primary key with a unique
            // index.
            string chatDbConfigContent = "CREATE TABLE MsgInfo (msgid TEXT NOT NULL, sessionid TEXT, source TEXT, msgtype TEXT, content TEXT, serviceusername TEXT, createtime TEXT, PRIMARY KEY (msgid  ASC), FOREIGN KEY (sessionid) REFERENCES MsgSession (sessionid));" +
                                "CREATE UNIQUE INDEX main.msg_index ON MsgInfo (msgid ASC);";
            chatDbConfigContent += "CREATE TABLE MsgSession (sessionid TEXT NOT NULL, visitorid TEXT, nickname TEXT, begintime TEXT, endtime TEXT, visitortotal INTEGER, appid TEXT, PRIMARY KEY (sessionid ASC));" +
                                "\r\n                                CREATE UNIQUE INDEX main.sessionid_index ON  MsgSession (sessionid  ASC);CREATE INDEX main.begintime_index ON  MsgSession (begintime  DESC);";
            // MaxTicks keeps one row per Appid; the tick columns are TEXT with default 0.
            chatDbConfigContent += "CREATE TABLE MaxTicks (Appid TEXT NOT NULL, MaxMessageTcks TEXT DEFAULT 0, MaxSessionTcks TEXT DEFAULT 0, PRIMARY KEY (Appid ASC),UNIQUE (Appid));";
            // The file lives under "<SiteID>/DataBase"; if CheckDbFile reports failure, no column
            // migration is attempted.
            bool resultTrue = PublicClass.CheckDbFile(PublicData.SiteID + "/DataBase", PublicClass.ChatAndMsgDbFileName, chatDbConfigContent);
            if (!resultTrue)
            {
                return;
            }
            // Fifteen nullable text columns Param1 to Param15 are added in a single batch.
            String makeSureMsgInfoColumnChatDbConfigContent = "ALTER TABLE MsgInfo ADD COLUMN Param1 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param2 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param3 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param4 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param5 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param6 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param7 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param8 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param9 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param10 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param11 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param12 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param13 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param14 Text ;" +
                                "\r\n                                ALTER TABLE MsgInfo ADD COLUMN Param15 Text ;";

            String makeSureMsgSessionColumnChatDbConfigContent = "ALTER TABLE MsgSession ADD COLUMN Param1 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param2 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param3 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param4 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param5 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param6 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param7 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param8 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param9 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param10 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param11 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param12 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param13 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param14 Text ;" +
                                "\r\n                                ALTER TABLE MsgSession ADD COLUMN Param15 Text ;";
            // Existing MaxTicks rows are deleted in the same batch that adds the Ticks column.
            String makeSureMaxTicksColumnChatDbConfigContent = "delete from MaxTicks;ALTER TABLE MaxTicks ADD COLUMN Ticks Text ;";
            // GetSessionid("") is used only for its result's column set; a null result skips the
            // MsgSession migration.
            DataTable dt = DaoChat.GetSessionid("");
            if (dt != null)
            {
                // Only Param1 is checked, so its presence is taken to mean that all fifteen Param
                // columns already exist.
                if (!dt.Columns.Contains("Param1"))
                {
                    DaoChat.AddColoums(makeSureMsgSessionColumnChatDbConfigContent);
                }
            }
            // The same probe pattern is applied to MsgInfo through GetMsgInfoBySessionid("").
            dt = DaoChat.GetMsgInfoBySessionid("");
            if (null != dt)
            {
                if (!dt.Columns.Contains("Param1"))
                {
                    DaoChat.AddColoums(makeSureMsgInfoColumnChatDbConfigContent);
                }
            }
            // For MaxTicks, the marker column is Ticks, and reaching AddColoums also clears the
            // table's rows.
            dt = DaoMaxTicks.GetColumns();
            if (dt != null)
            {
                if (!dt.Columns.Contains("Ticks"))
                {
                    DaoMaxTicks.AddColoums(makeSureMaxTicksColumnChatDbConfigContent);
                }
            }
            #endregion
        }
    }
}
