/*
 * Answers a page-side request for one page of archive records read from a local SQLite file and
 * sends them back to the embedded browser. The constructor registers the JavaScript function
 * "outdata", and each page call runs the handler. The handler reads the filter and paging
 * arguments and runs a filtered, paged query plus a matching count query inside one transaction.
 * It maps each row into an ArchiveModel, then executes script in the "data" frame carrying the
 * JSON list, the total row count and a folder string.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SQLite;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using TalleRel.Common;
using System.Collections.Generic;
using TalleRel.Model.Jsons.AsycArchiveData;
using App.Hashing;

namespace TalleRel.BusinessLogic
{
    /// <summary>
    /// Exposed to page script as a JavaScript object; its only member is the "outdata" function
    /// added in the constructor.
    /// </summary>
    public class ArchiveBLL:JSObject
    {
        /// <summary>
        /// Form whose Chromium browser receives the query results; set once in the constructor.
        /// </summary>
        private frmMain m_parentFrom;

        /// <summary>
        /// 构造函数s
        /// </summary>
        /// <param name="parentForm"></param>
        internal ArchiveBLL(frmMain parentForm)
        {
            m_parentFrom = parentForm;
            // After this registration, a page call to outdata(...) raises Execute, which runs
            // JSFunctionGetArchiveInfo with the call's arguments.
            JSFunction fn = AddFunction("outdata");
            fn.Execute += new CfrV8HandlerExecuteEventHandler(JSFunctionGetArchiveInfo);
        }

        /// <summary>
        ///  获取用户档案信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JSFunctionGetArchiveInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string startTime, endTime, keyword, bleMac, pageIndex, pageSize, folder;
            // Returns silently, sending nothing back to the page, when there are no arguments or
            // the first (start time) is empty.
            if (e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                return;
            }
            // Expected argument order: start time, end time, page index, page size, keyword, MAC
            // filter; keyword and MAC are trimmed so whitespace-only input counts as absent.
            startTime = e.Arguments[0].ToString();
            endTime = e.Arguments[1].ToString();
            pageIndex = e.Arguments[2].ToString();
            pageSize = e.Arguments[3].ToString();
            keyword = (e.Arguments[4].ToString().Trim());
            bleMac = (e.Arguments[5].ToString().Trim());
            folder = LookupString(578);
            // Doubles each single quote (O'Neil becomes O''Neil) because the keyword is written
            // into the SQL text as a literal rather than bound as a parameter.
            string safeKeyword = keyword.Replace("'", "''");

            int rowCount = 0;

            List<ArchiveModel> archiveModels = new List<ArchiveModel>();
            try
            {
                // The database file path combines the site id with a looked-up suffix and the
                // shared clients database file name.
                string clientsDbFilePath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid + LookupString(584), PublicClass.clientsDbFileName);
                using (SQLiteConnection sqlconn = new SQLiteConnection("Data Source=" + clientsDbFilePath))
                {
                    sqlconn.Open();
                    using (SQLiteTransaction st = sqlconn.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(sqlconn))
                        {
                            // Fills the looked-up SQL template: placeholder 0 gets the keyword
                            // clause, with the keyword repeated three times, and placeholder 1
                            // gets the MAC clause; each becomes an empty string when its filter is
                            // absent.
                            command.CommandText = string.Format(LookupString(640),
                                string.IsNullOrEmpty(keyword) ? "" : string.Concat(LookupString(930), safeKeyword, LookupString(966), safeKeyword, LookupString(1010), safeKeyword, LookupString(1062)),
                                string.IsNullOrEmpty(bleMac) ? "" : LookupString(1074));
                            // Both dates are reformatted to yyyy-MM-dd, so any time-of-day part
                            // from the page is dropped before comparison.
                            SQLiteParameter param1 = new SQLiteParameter(LookupString(1102), (Convert.ToDateTime(startTime)).ToString("yyyy-MM-dd"));
                            SQLiteParameter param2 = new SQLiteParameter("?endTime", (Convert.ToDateTime(endTime)).ToString("yyyy-MM-dd"));
                            // Row offset for paging, e.g. page 3 with size 20 gives (3 - 1) * 20 =
                            // 40, skipping the first 40 rows.
                            SQLiteParameter param3 = new SQLiteParameter(LookupString(1146), (int.Parse(pageIndex) - 1) * int.Parse(pageSize));
                            SQLiteParameter param4 = new SQLiteParameter(LookupString(1170), pageSize);
                            command.Parameters.Add(param1);
                            command.Parameters.Add(param2);
                            command.Parameters.Add(param3);
                            command.Parameters.Add(param4);
                            // The MAC parameter is bound only when the MAC clause was inserted
                            // into the SQL, keeping parameters in step with the text.
                            if (!string.IsNullOrEmpty(bleMac))
                            {
                                SQLiteParameter param5 = new SQLiteParameter(LookupString(1192), bleMac);
                                command.Parameters.Add(param5);
                            }
                            // Each column is read by name and turned into a string, so a NULL
                            // column (DBNull) becomes an empty string.
                            using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    ArchiveModel archiveModel = new ArchiveModel();
                                    archiveModel.id = reader["ID"].ToString();
                                    archiveModel.cid = reader["cid"].ToString();
                                    archiveModel.avatarurl = reader["avatarurl"].ToString();
                                    archiveModel.city = reader["city"].ToString();
                                    archiveModel.country = reader["country"].ToString();
                                    archiveModel.gender = reader["gender"].ToString();
                                    archiveModel.language = reader["language"].ToString();
                                    archiveModel.nickName = reader["NickName"].ToString();
                                    archiveModel.province = reader["province"].ToString();
                                    archiveModel.age = reader["Age"].ToString();
                                    archiveModel.sex = reader[LookupString(1360)].ToString();
                                    archiveModel.wechatcode = reader["WeiXinCode"].ToString();
                                    archiveModel.qq = reader["QQ"].ToString();
                                    archiveModel.groupid = reader["GroupID"].ToString();
                                    archiveModel.bisval = reader["bisVal"].ToString();
                                    archiveModel.tagval = reader["tagVal"].ToString();
                                    archiveModel.remark = reader["Remark"].ToString();
                                    archiveModel.createtime = reader["createTime"].ToString();
                                    archiveModel.tick = reader["tick"].ToString();
                                    archiveModel.source = reader["source"].ToString();
                                    archiveModel.type = reader["type"].ToString();
                                    archiveModels.Add(archiveModel);
                                }
                            }
                        }
                        //查询记录总数以计算分页使用
                        using (SQLiteCommand countCommand = new SQLiteCommand(sqlconn))
                        {
                            // Uses the same filter clauses and bound values as the page query but
                            // no offset or limit, so the total covers every matching row.
                            countCommand.CommandText = string.Format(LookupString(1532),
                                string.IsNullOrEmpty(keyword) ? "" : string.Concat(LookupString(930), safeKeyword, LookupString(966), safeKeyword, LookupString(1010), safeKeyword, LookupString(1062)),
                                string.IsNullOrEmpty(bleMac) ? "" : LookupString(1074));
                            SQLiteParameter countParam1 = new SQLiteParameter(LookupString(1102), (Convert.ToDateTime(startTime)).ToString("yyyy-MM-dd"));
                            SQLiteParameter countParam2 = new SQLiteParameter("?endTime", (Convert.ToDateTime(endTime)).ToString("yyyy-MM-dd"));
                            countCommand.Parameters.Add(countParam1);
                            countCommand.Parameters.Add(countParam2);
                            if (!string.IsNullOrEmpty(bleMac))
                            {
                                SQLiteParameter countParam3 = new SQLiteParameter(LookupString(1192), bleMac);
                                countCommand.Parameters.Add(countParam3);
                            }
                            using (SQLiteDataReader reader = (SQLiteDataReader)countCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // If the count query returns several rows, only the last one's
                                    // value is kept.
                                    rowCount = int.Parse(reader[LookupString(1766)].ToString());
                                }
                            }
                            // Commits only after both readers are finished; an exception before
                            // this leaves the transaction uncommitted when it is disposed.
                            st.Commit();
                        }
                    }

                    // Builds the script from the JSON array, the row count and the folder string,
                    // with the folder added as-is and not quoted.
                    m_parentFrom.Chromium.Browser.GetFrame("data").ExecuteJavaScript("" + JsonConvert.SerializeObject(archiveModels) + "," + rowCount + "," + folder + ")");
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad date, non-numeric paging or a SQL error, is logged
                // here, and no result is sent to the page.
                MyDebug.debug("获取用户档案信息错误", ex);
            }
        }

        /// <summary>
        /// Returns the text that CryptoHelper.DecryptString yields for the given numeric id,
        /// converted to a string.
        /// </summary>
        private static string LookupString(int id)
        {
            return Convert.ToString(CryptoHelper.DecryptString(id));
        }
    }
}
