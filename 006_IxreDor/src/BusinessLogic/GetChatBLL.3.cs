/*
 * Reads chat history, visitor trail and service-talk records for the current site from a
 * per-account SQLite database under the user's Personal folder, and reads a visitor's archive row
 * from a separate per-site clients database. The history, trail and talk readers each rebuild the
 * same database path from the Personal folder, fileDirName and the file-name part of the address
 * from GetMyAddress, then run one query filtered by currentSiteId through SQLiteHelper. The
 * constructor exposes the instance to page script as "callbackObject". ReturnVisit parses a script
 * call's arguments and uses GetArchive to choose a session id, while PlayAudio formats a
 * script-supplied path and hands it to the audio player.
 */
using System;
using System.IO;
using IxreDor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Data.SQLite;
using IxreDor.Model.Jsons;

namespace IxreDor.BusinessLogic {
    /// <summary>
    /// 获取窗口聊天
    /// </summary>
    public partial class GetChatBLL : Net.HtmlUI.ChromiumCore.JSObject {
        /// <summary>
        /// Returns swt_history rows with talkTime strictly between btime and etime, newest first;
        /// there is no try block, so a bound that Convert.ToDateTime cannot parse throws to the
        /// caller.
        /// </summary>
        private static DataTable GetSwtHistoryData(object btime, object etime) {
            DataTable dt = new DataTable();

            // The address contributes only its file name without extension, so an address ending
            // in "user1.xml" gives the folder segment "user1".
            string dbpath = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + CommonMethod.fileDirName
                      + Path.GetFileNameWithoutExtension(IxreDor.InterDataExchange.MsgSynBLL.GetMyAddress()) +
                      @"/" + PublicClass.swtHistoryDBName + @".db");
            string connStr = "data source=" + dbpath + ";Password=" + PublicClass.swtHistoryDBPw;
            SQLiteHelper slh = new SQLiteHelper(connStr);
            // talkTime is compared as text against "yyyy-MM-dd HH:mm:ss" strings, so the range
            // only orders correctly when stored values use the same format, and rows exactly at
            // either bound are excluded.
            string sql = "select * from swt_history where superId=" + IxreDor.Common.PublicClass.currentSiteId + " and talkTime>'" + Convert.ToDateTime(btime).ToString("yyyy-MM-dd HH:mm:ss") + "' and talkTime<'" + Convert.ToDateTime(etime).ToString("yyyy-MM-dd HH:mm:ss") + "' order by talkTime desc";

            dt = slh.ExecuteDataTable(sql);

            return dt;
        }
        /// <summary>
        /// Same query as GetSwtHistoryData but the bounds carry only the date; because a stored
        /// "yyyy-MM-dd HH:mm:ss" value is longer than the bare date and shares its prefix, it sorts
        /// above it, so rows on btime's day are included and rows on etime's day are excluded.
        /// </summary>
        private static DataTable GetSwtHistoryDataNew(object btime, object etime) {
            DataTable dt = new DataTable();
            string dbpath1 = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + CommonMethod.fileDirName
                      + Path.GetFileNameWithoutExtension(IxreDor.InterDataExchange.MsgSynBLL.GetMyAddress()) +
                      @"/" + PublicClass.swtHistoryDBName + @".db");
            string connStr2 = "data source=" + dbpath1 + ";Password=" + PublicClass.swtHistoryDBPw;
            SQLiteHelper slh2 = new SQLiteHelper(connStr2);
            string sql2 = "select * from swt_history where superId=" + IxreDor.Common.PublicClass.currentSiteId + " and talkTime>'" + Convert.ToDateTime(btime).ToString("yyyy-MM-dd") + "' and talkTime<'" + Convert.ToDateTime(etime).ToString("yyyy-MM-dd") + "' order by talkTime desc";
            dt = slh2.ExecuteDataTable(sql2);
            return dt;
        }
        /// <summary>
        /// Returns up to 200 swt_trails rows for this cid with endType 2. An empty cid returns an
        /// empty table without opening the database, and any exception, including a null cid, is
        /// logged and yields the empty table.
        /// </summary>
        private static DataTable GetSwtTrailsData(object cid) {
            DataTable res = new DataTable();
            try {
                bool isComp = cid.ToString().Length == 0 ? true : false;
                if (isComp) {
                    return res;
                }

                string dbpath = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + CommonMethod.fileDirName
                          + Path.GetFileNameWithoutExtension(IxreDor.InterDataExchange.MsgSynBLL.GetMyAddress()) +
                          @"/" + PublicClass.swtHistoryDBName + @".db");
                string connStr = "data source=" + dbpath + ";Password=" + PublicClass.swtHistoryDBPw;
                // Doubling single quotes keeps cid inside its string literal; "limit 0,200" means
                // offset 0, at most 200 rows.
                string sql = "select * from swt_trails where superId=" + IxreDor.Common.PublicClass.currentSiteId + " and cid='" + cid.ToString().Replace("'", "''") + "' and endType=2 limit 0,200";

                SQLiteHelper slh = new SQLiteHelper(connStr);

                res = slh.ExecuteDataTable(sql);
            } catch (Exception ex) {
                IxreDor.Common.TracLogByDate.WriteExceptionLog("获取渠道用户史循环历史数据", ex);
            }

            return res;
        }
        /// <summary>
        /// Returns up to 200 swt_service_history rows for one session id, but returns null rather
        /// than an empty table when anything throws, so callers must check for null.
        /// </summary>
        private static DataTable GetTalkData(object sid) {
            try {
                DataTable dt = new DataTable();

                string dbpath1 = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + CommonMethod.fileDirName
                      + Path.GetFileNameWithoutExtension(IxreDor.InterDataExchange.MsgSynBLL.GetMyAddress()) +
                      @"/" + PublicClass.swtHistoryDBName + @".db");
                string connStr2 = "data source=" + dbpath1 + ";Password=" + PublicClass.swtHistoryDBPw;
                string sql = "select * from swt_service_history where superId=" + IxreDor.Common.PublicClass.currentSiteId + " and sessionId='" + sid.ToString().Replace("'", "''") + "'  limit 0,200";
                SQLiteHelper slh2 = new SQLiteHelper(connStr2);
                dt = slh2.ExecuteDataTable(sql);

                return dt;
            } catch (Exception ex) {
                IxreDor.Common.TracLogByDate.WriteExceptionLog("获取历史聊天记录", ex);
                return null;
            }
        }
        /// <summary>
        /// The registered name "callbackObject" is the name page script must use to reach this
        /// instance.
        /// </summary>
        public GetChatBLL() : base() {
            chromiumWebBrowser.RegisterAsyncJsObject("callbackObject", this);
        }

        /// <summary>
        /// Ignores calls with no arguments or an empty first argument; otherwise the first argument
        /// is converted by FormatAudioFile and the result is played.
        /// </summary>
        private void PlayAudio(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e) {
            string strOutputPath = "";
            if (e.Arguments == null)
                return;
            if (e.Arguments.Length == 0)
                return;
            if (string.IsNullOrEmpty(e.Arguments[0].ToString()))
                return;
            strOutputPath = SDKInterface.CommonMethod.FormatAudioFile(e.Arguments[0].ToString());
            ClassLibAudio.CallWin.CWAudio.PraseToPlayer(strOutputPath);
        }

        /// <summary>
        /// Expects four script arguments: cid, content text, a JSON string with "result" and
        /// "flag", and a fallback session id. Content longer than 10 characters is cut, so
        /// "abcdefghijkl" becomes "abcdefghij...".
        /// </summary>
        private void ReturnVisit(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e) {
            try {
                if (e.Arguments != null && e.Arguments.Length > 0) {
                    string cid = ""; string sessionId = ""; string sessionEx = "";
                    cid = e.Arguments[0].ToString();
                    string content = "";
                    if (e.Arguments[1].ToString().Length > 10) {
                        content = e.Arguments[1].ToString().Substring(0, 10) + "...";
                    } else {
                        content = e.Arguments[1].ToString();
                    }

                    // bool.Parse throws when "result" is missing or not a boolean text; the outer
                    // catch then shows the exception message.
                    bool isres = bool.Parse(JObject.Parse(e.Arguments[2].ToString())["result"].ToString());
                    if (!isres) {
                        IxreDor.Common.PublicClass.frmCurrent.Activate();
                        // Invoke runs the message box on frmCurrent's UI thread after the form is
                        // brought to the front.
                        IxreDor.Common.PublicClass.frmCurrent.Invoke(new ExcuteCallBack(delegate() {
                            SysMessageBox.ShowBox("发送满意度失败.");
                            return;
                        }));
                    }

                    string flag = JObject.Parse(e.Arguments[2].ToString())["flag"].ToString();
                    // An empty "flag" counts as false, so the end-the-conversation message is
                    // shown.
                    bool flag_boo = flag == "" ? false : bool.Parse(flag);
                    if (!flag_boo) {
                        IxreDor.Common.PublicClass.frmCurrent.Activate();
                        IxreDor.Common.PublicClass.frmCurrent.Invoke(new ExcuteCallBack(delegate() {
                            SysMessageBox.ShowBox("结束对话之后才能发送满意度.");
                            return;
                        }));
                    }
                    sessionEx = e.Arguments[3].ToString();
                    // The archive's SessionId is preferred; sessionEx is used when GetArchive
                    // returns null or the archive has no session id.
                    OpenClientModel _openvClient = GetArchive(cid);

                    if (_openvClient == null) {
                        _openvClient = new OpenClientModel();
                        sessionId = sessionEx;
                    }
                    else {
                        if (_openvClient.SessionId == null) {
                            sessionId = sessionEx;
                        }
                        else {
                            sessionId = _openvClient.SessionId;
                        }
                    }
                    
                }
                else {
                    // Reached when script passes no arguments at all.
                    IxreDor.Common.PublicClass.frmCurrent.Activate();
                    IxreDor.Common.PublicClass.frmCurrent.Invoke(new ExcuteCallBack(delegate() {
                        SysMessageBox.ShowBox("客服编号，满意度不正确.");
                        return;
                    }));
                }
            } catch (Exception ex) {
                IxreDor.Common.PublicClass.frmCurrent.Activate();
                IxreDor.Common.PublicClass.frmCurrent.Invoke(new ExcuteCallBack(delegate() {
                    SysMessageBox.ShowBox("发送对话满意度推送异常," + ex.Message + ".");
                    return;
                }));
            }
        }
        /// <summary>
        /// 获取档案Socket通信信息
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private OpenClientModel GetArchive(string cid) {
            // Returns a filled model from the last matching CSER_ARCHIVE row, an unfilled
            // OpenClientModel when no row matches, and null only when an exception occurs. The
            // database path is relative, built as currentSiteId, a backslash and
            // clientsDbFileName.
            OpenClientModel model = null;
            try {
                OpenClientModel msg = new OpenClientModel();
                string dbName = IxreDor.Common.PublicClass.currentSiteId + "\\" + IxreDor.Common.PublicClass.clientsDbFileName;
                string connStr = @"data source=" + dbName;
                using (SQLiteConnection connection = new SQLiteConnection(connStr)) {
                    connection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(connection)) {
                        cmd.CommandText = "select * from CSER_ARCHIVE where cid=@cid";
                        // cid is bound as a parameter, so quotes in it need no escaping here.
                        SQLiteParameter cidPara = new SQLiteParameter("@cid", cid);
                        cmd.Parameters.Add(cidPara);
                        cidPara.Value = cid;
                        using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                            // Every matching row overwrites the same model, so with duplicate cids
                            // the last row read wins.
                            while (reader.Read()) {
                                msg.SiteId = IxreDor.Common.PublicClass.currentSiteId.ToString();
                                // SessionId is read only when trayType is 7 and isLocalCDS is set;
                                // otherwise this method does not assign it.
                                if (IxreDor.Common.PublicClass.trayType == 7) {
                                    if (IxreDor.Common.PublicClass.isLocalCDS) {
                                        msg.SessionId = reader["SESSION_ID"].ToString();
                                    }
                                }
                                // Both branches read CLASS_ID, so trayType 6 does not change the
                                // result.
                                if (IxreDor.Common.PublicClass.trayType == 6) {
                                    msg.ClassId = reader["CLASS_ID"].ToString();
                                }
                                else {
                                    msg.ClassId = reader["CLASS_ID"].ToString();
                                }
                                msg.Cid = reader["CID"].ToString();
                                msg.Uid = reader["UID"].ToString();
                                msg.OpenName = reader["NAME"].ToString();
                                msg.Sex = reader["SEX"].ToString();
                                msg.Ncust = reader["N_CUST"].ToString();
                                msg.Nlastcust = reader["N_LAST_CUST"].ToString();
                                msg.Sourceid = reader["SOURCE_ID"].ToString();
                                msg.VtSourceid = reader["VT_SOURCE_ID"].ToString();
                                msg.Headpic = reader["HEAD_PIC"].ToString();
                            }
                        }
                    }
                }
                model = msg;
            } catch (Exception ex) {
                IxreDor.Common.TracLogByDate.WriteExceptionLog("获取档案会通知", ex);
                model = null;
            }
            return model;
        }
    }
}
