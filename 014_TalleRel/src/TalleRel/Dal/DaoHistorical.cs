/*
 * Serves history queries and updates over two local SQLite files for the current site: a clients
 * database and a chat-and-message database. Each method takes a JSON parameter string and returns
 * a JSON string with a status flag and a message. Every SQL text, column name and JSON key comes
 * from LookupString by numeric id, so a key written in one place is read elsewhere by using the
 * same id. GetChatWithPaging can first query the clients database to turn client filters into an
 * id list that narrows the chat query, while SetInFoByCid and AddReturnVisit contact a remote
 * endpoint over HTTP before touching local data. The three methods that call LockFlagEnter release
 * it in a finally block, so the lock is freed on normal return, early return and exceptions.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json.Linq;
using TalleRel.Common;

namespace TalleRel.Dal
{
    /// <summary>
    /// Holds no fields; every method is static and works only from its argument, SystemPara.Siteid
    /// and the files and endpoints it opens.
    /// </summary>
    public class DaoHistorical
    {
        //获取会话和消息，带分页查询
        public static string GetChatWithPaging(string paras)
        {
            JObject jo = new JObject();
            JArray ja = new JArray();
            string msg = "";
            bool flag = false;
            // rowCount keeps this looked-up default unless the count query returns a row, so a
            // failure before that point returns the default.
            string rowCount = LookupString(734);
            string ret;

            try
            {
                JObject joPara = JObject.Parse(paras);
                string keyWords = joPara[LookupString(2210)].ToString();
                string gzhOpenID = joPara[LookupString(2232)].ToString();
                string cs = joPara[LookupString(2250)].ToString();
                string inDateFrom = joPara[LookupString(2270)].ToString();
                string clientFilter1 = joPara[LookupString(2294)].ToString();
                string openIdFilter = joPara[LookupString(2308)].ToString();
                string inDateTo = joPara[LookupString(2318)].ToString();
                string clientFilter2 = joPara[LookupString(2346)].ToString();
                string exactFilter = joPara[LookupString(2362)].ToString();
                string clientFilter3 = joPara[LookupString(2378)].ToString();
                int pageSize = int.Parse(joPara[LookupString(2422)].ToString());
                int pageIndex = int.Parse(joPara[LookupString(2442)].ToString());

                // The history lock is taken before either database is opened; the finally block
                // calls LockFlagExit on every path, including the early return for an empty client
                // match.
                LockHistoryClass.LockFlagEnter();
                string lastId = "";

                // Client filters are resolved first against the clients database, because the chat
                // query can only filter on the ids gathered here into lastId.
                if (clientFilter1.Length > 0 || clientFilter2.Length > 0 || clientFilter3.Length > 0)
                {
                    string cSQueryPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
                    SQLiteConnection cConn = new SQLiteConnection(LookupString(740) + cSQueryPath);
                    cConn.Open();
                    SQLiteCommand cCmd = new SQLiteCommand(cConn);
                    string cWhere = "";
                    if (clientFilter1.Length > 0)
                    {
                        cWhere = cWhere + LookupString(28400);
                        // Each client filter value is wrapped on both sides by the same looked-up
                        // string before being bound as a parameter, while the clause text itself
                        // stays fixed.
                        cCmd.Parameters.Add(new SQLiteParameter(LookupString(18860), (object)(LookupString(28452) + clientFilter1 + LookupString(28452))));
                    }
                    if (clientFilter2.Length > 0)
                    {
                        cWhere = cWhere + LookupString(28458);
                        cCmd.Parameters.Add(new SQLiteParameter(LookupString(19050), (object)(LookupString(28452) + clientFilter2 + LookupString(28452))));
                    }
                    if (clientFilter3.Length > 0)
                    {
                        cWhere = cWhere + LookupString(28526);
                        cCmd.Parameters.Add(new SQLiteParameter(LookupString(19142), (object)(LookupString(28452) + clientFilter3 + LookupString(28452))));
                    }
                    // The last three characters of the accumulated clauses are cut off before the
                    // prefix is put in front; this relies on every appended clause ending with the
                    // same three-character tail.
                    if (cWhere.Length > 0)
                    {
                        cWhere = LookupString(28578) + cWhere.Substring(0, cWhere.Length - 3);
                    }
                    cCmd.CommandText = string.Format(LookupString(28596), cWhere);
                    SQLiteDataReader cReader = cCmd.ExecuteReader();
                    // Each matching id has its single quotes doubled and is wrapped in two
                    // looked-up strings, building a list that is spliced directly into the chat
                    // query text.
                    while (cReader.Read())
                    {
                        lastId = lastId + LookupString(13436) + cReader[LookupString(1340)].ToString().Replace("'", "''") + LookupString(13532);
                    }
                    cConn.Close();
                    // Removing the last character drops the tail left by the final id's wrapper.
                    // When the filters matched no clients, the method returns at once with flag
                    // true, an empty list and count 0, without opening the chat database.
                    if (lastId.Length > 0)
                    {
                        lastId = lastId.Substring(0, lastId.Length - 1);
                    }
                    else
                    {
                        jo.Add(LookupString(14358), true);
                        jo.Add(LookupString(14376), "");
                        jo.Add(LookupString(14390), new JArray());
                        jo.Add(LookupString(28686), 0);
                        ret = jo.ToString();
                        return ret;
                    }
                }

                #region 读会话内容
                string querypath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.chatAndMsgDbFileName);
                SQLiteConnection conn = new SQLiteConnection(LookupString(740) + querypath);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(conn);
                string where = "";
                // The keyword and gzhOpenID values get a looked-up suffix appended before binding,
                // unlike the client filters, which are wrapped on both sides.
                if (keyWords.Length > 0)
                {
                    where = where + LookupString(28700);
                    cmd.Parameters.Add(new SQLiteParameter(LookupString(19160), (object)(keyWords + LookupString(3870))));
                }

                if (gzhOpenID.Length > 0)
                {
                    where = where + LookupString(28758);
                    cmd.Parameters.Add(new SQLiteParameter(LookupString(23532), (object)(gzhOpenID + LookupString(3892))));
                }

                // cs selects one of three fixed clauses by exact string comparison; any other
                // non-empty value adds nothing to the WHERE clause.
                if (cs.Length > 0)
                {
                    if (cs == LookupString(3914))
                        where = where + LookupString(28810);
                    else if (cs == LookupString(15022))
                        where = where + LookupString(28950);
                    else if (cs == LookupString(15038))
                        where = where + LookupString(29156);
                }

                if (openIdFilter.Length > 0)
                {
                    where = where + LookupString(29358);
                    cmd.Parameters.Add(new SQLiteParameter(LookupString(18440), (object)(LookupString(28452) + openIdFilter + LookupString(28452))));
                }

                // The id list is inserted as text rather than as a parameter, so it depends on the
                // quote doubling done when the list was built.
                if (lastId.Length > 0)
                {
                    where = where + LookupString(29398) + lastId + LookupString(29418);
                }

                if (exactFilter.Length > 0)
                {
                    where = where + LookupString(29432);
                    cmd.Parameters.Add(new SQLiteParameter(LookupString(19214), (object)exactFilter));
                }

                if (where.Length > 0)
                {
                    where = LookupString(29474) + where.Substring(0, where.Length - 3);
                }

                // Page size and offset are bound as parameters, with offset = (pageIndex - 1) *
                // pageSize. For example, pageIndex 3 with pageSize 20 skips 40 rows, and pageIndex
                // 1 starts at 0.
                string orderBy = LookupString(29488);
                cmd.Parameters.Add(new SQLiteParameter(LookupString(29610), (object)pageSize));
                cmd.Parameters.Add(new SQLiteParameter(LookupString(29632), (object)((pageIndex - 1) * pageSize)));
                cmd.CommandText = LookupString(29656) + where + orderBy;
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        JObject jo1 = new JObject();
                        AddReaderValue(jo1, reader, 1340);
                        AddReaderValue(jo1, reader, 2672);
                        AddReaderValue(jo1, reader, 1596);
                        AddReaderValue(jo1, reader, 564);
                        AddReaderValue(jo1, reader, 29704);
                        // This field is output as the integer sum of itself and the column looked
                        // up by 29756, for example 5 and 3 give "8". An empty source gives an
                        // empty string. Otherwise both values must convert to Int32, and the
                        // second column is still output on its own below.
                        jo1.Add(LookupString(29730), reader[LookupString(29730)].ToString().Length == 0 ? "" : (Convert.ToInt32(reader[LookupString(29730)]) + Convert.ToInt32(reader[LookupString(29756)])).ToString());
                        AddReaderValue(jo1, reader, 29782);
                        AddReaderValue(jo1, reader, 29790);
                        AddReaderValue(jo1, reader, 29806);
                        AddReaderValue(jo1, reader, 29822);
                        AddReaderValue(jo1, reader, 29848);
                        AddReaderValue(jo1, reader, 29756);

                        ja.Add(jo1);
                    }
                    reader.Close();
                }

                //获取页面数
                cmd.CommandText = LookupString(29872) + where;
                using (SQLiteDataReader countReader = cmd.ExecuteReader())
                {
                    while (countReader.Read())
                    {
                        rowCount = countReader[LookupString(29952)].ToString();
                    }
                    countReader.Close();
                }

                conn.Close();

                // flag becomes true only after both queries finish; msg stays empty on every path
                // in this method.
                flag = true;
                #endregion
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets flag false together with
                // whatever rows had already been added to ja.
                MyDebug.debug(LookupString(29966), ex);
            }
            finally
            {
                TalleRel.Common.LockHistoryClass.LockFlagExit();
            }

            jo.Add(LookupString(14358), flag);
            jo.Add(LookupString(14376), msg);
            jo.Add(LookupString(14390), ja);
            jo.Add(LookupString(28686), rowCount);
            ret = jo.ToString();
            return ret;
        }

        //获取单个会话概要库中的历史数据
        public static string GetInFoByCid(string paras)
        {
            JObject jo = new JObject();
            bool flag = false;
            string msg = "";
            JObject ChatInfoJO = new JObject();
            JArray JaChatInfo = new JArray();
            string ret;

            try
            {
                JObject joPara = JObject.Parse(paras);
                // Both keys must be present; a missing one throws at ToString, and the outer
                // handler catches it.
                string cid = joPara[LookupString(1340)].ToString();
                string hid = joPara[LookupString(2672)].ToString();
                LockHistoryClass.LockFlagEnter();

                #region 先从客户数据库查数据
                string querypath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
                SQLiteConnection conn = new SQLiteConnection(LookupString(740) + querypath);
                try
                {
                    try
                    {
                        conn.Open();
                        SQLiteCommand cmd = new SQLiteCommand(conn);
                        cmd.CommandText = LookupString(29994);
                        SQLiteParameter spa1 = new SQLiteParameter(LookupString(18440), (object)cid);
                        cmd.Parameters.Add(spa1);
                        SQLiteDataReader reader = cmd.ExecuteReader();
                        // Only the first matching client row is read.
                        if (reader.Read())
                        {
                            int purchaseHistoryCount = 0;
                            AddReaderValue(ChatInfoJO, reader, 1580);
                            AddReaderValue(ChatInfoJO, reader, 2764);
                            AddReaderValue(ChatInfoJO, reader, 1498);
                            AddReaderValue(ChatInfoJO, reader, 1350);
                            AddReaderValue(ChatInfoJO, reader, 1438);
                            // The place field joins three names resolved through
                            // NationalProvinceCity with a looked-up separator between them, and
                            // trims only the last name.
                            ChatInfoJO.Add(LookupString(30076), string.Concat(new string[]
                            {
                                NationalProvinceCity.PlaceName(reader[LookupString(1384)].ToString()),
                                LookupString(15426),
                                NationalProvinceCity.PlaceName(reader[LookupString(1458)].ToString()),
                                LookupString(15426),
                                NationalProvinceCity.PlaceName(reader[LookupString(1372)].ToString()).Trim()
                            }));
                            ChatInfoJO.Add(LookupString(1488), reader[LookupString(1402)] == null ? "" : reader[LookupString(1402)].ToString());
                            AddReaderValue(ChatInfoJO, reader, 1632);

                            var phjs = reader[LookupString(20614)].ToString();
                            // A JSON array string of length 2 or less, such as an empty array, is
                            // skipped. Otherwise every element must carry a parsable date under
                            // the looked-up key.
                            if (phjs.Length > 2)
                            {
                                DateTime now = DateTime.Now;
                                JArray phjsJa = JArray.Parse(phjs);
                                for (int i = 0; i < phjsJa.Count; i++)
                                {
                                    JObject phjsJO = JObject.Parse(phjsJa[i].ToString());
                                    DateTime inDate = DateTime.Parse(phjsJO[LookupString(30092)].ToString());
                                    TimeSpan diff = now - inDate;
                                    var hh = (int)diff.TotalHours;
                                    // Age is truncated to whole hours before the comparison, so an
                                    // entry 166.9 hours old counts while one 167 hours old does
                                    // not. A future date gives a negative age and also counts.
                                    if (hh <= 166) purchaseHistoryCount = purchaseHistoryCount + 1;
                                }
                            }

                            ChatInfoJO.Add(LookupString(30128), purchaseHistoryCount);
                        }
                        reader.Close();

                        // When no client row was found, the same keys are filled with empty
                        // strings so the caller sees a fixed shape; the purchase count key is not
                        // added in this case.
                        if (ChatInfoJO[LookupString(1580)] == null)
                        {
                            ChatInfoJO.Add(LookupString(1580), "");
                            ChatInfoJO.Add(LookupString(2764), "");
                            ChatInfoJO.Add(LookupString(1498), "");
                            ChatInfoJO.Add(LookupString(1350), "");
                            ChatInfoJO.Add(LookupString(1438), "");
                            ChatInfoJO.Add(LookupString(30076), "");
                            ChatInfoJO.Add(LookupString(1488), "");
                            ChatInfoJO.Add(LookupString(1632), "");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Errors from the clients lookup are only logged, so the method still goes
                        // on to read the messages.
                        MyDebug.debug(LookupString(30158) + ex.Message);
                    }
                }
                finally
                {
                    conn.Close();
                }
                #endregion

                #region 再从聊天记录及正文获取
                querypath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.chatAndMsgDbFileName);
                SQLiteConnection conn1 = new SQLiteConnection(LookupString(740) + querypath);
                try
                {
                    try
                    {
                        conn1.Open();
                        SQLiteCommand cmd1 = new SQLiteCommand(conn1);
                        cmd1.CommandText = LookupString(30206);
                        SQLiteParameter spa11 = new SQLiteParameter(LookupString(30394), (object)hid);
                        cmd1.Parameters.Add(spa11);
                        SQLiteDataReader reader1 = cmd1.ExecuteReader();
                        while (reader1.Read())
                        {
                            JObject jo1 = new JObject();
                            AddReaderValue(jo1, reader1, 1596);
                            string content = reader1[LookupString(3030)].ToString();
                            // Content is passed through TransformValue only when the column looked
                            // up by 8182 equals the string for id 734; other rows keep the stored
                            // text.
                            jo1.Add(LookupString(3030), reader1[LookupString(8182)].ToString() == LookupString(734) ? TransformValue(content) : content);
                            AddReaderValue(jo1, reader1, 1632);
                            AddReaderValue(jo1, reader1, 8182);
                            AddReaderValue(jo1, reader1, 1620);

                            JaChatInfo.Add(jo1);
                        }
                        reader1.Close();
                    }
                    catch (System.Exception ex)
                    {
                        MyDebug.debug(LookupString(30406) + ex.Message);
                        msg = ex.Message;
                        flag = false;
                    }
                }
                finally
                {
                    conn1.Close();
                }
                #endregion
                flag = true;
            }
            catch (System.Exception ex)
            {
                // Failures outside the two inner handlers, such as an unparsable paras string, set
                // msg and set flag to false.
                msg = ex.Message;
                flag = false;
                MyDebug.debug(LookupString(30454), ex);
            }
            finally
            {
                TalleRel.Common.LockHistoryClass.LockFlagExit();
            }

            jo.Add(LookupString(14358), flag);
            jo.Add(LookupString(14376), msg);
            jo.Add(LookupString(30484), ChatInfoJO);
            jo.Add(LookupString(30502), JaChatInfo);
            ret = jo.ToString();
            return ret;
        }

        //设置单个会话概要库中的历史数据
        public static string SetInFoByCid(string para)
        {
            JObject jo = new JObject();
            bool flag = true;
            string msg = "";
            string ret;
            try
            {
                LockHistoryClass.LockFlagEnter();

                #region 开始更新讯息概要数据
                JObject jo1 = JObject.Parse(para);
                string cid = jo1[LookupString(1340)].ToString();
                string phone = jo1[LookupString(2764)].ToString();
                string addr = jo1[LookupString(2346)].ToString();
                string yhlx = jo1[LookupString(2378)].ToString();

                // The remote check runs before any local database access. A false result sets the
                // looked-up message and skips the update entirely.
                if (RunPostCheck(cid, phone, addr, yhlx))
                {
                    string querypath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, PublicClass.clientsDbFileName);
                    using (SQLiteConnection conn = new SQLiteConnection(LookupString(740) + querypath))
                    {
                        conn.Open();

                        SQLiteCommand cmd11 = new SQLiteCommand(conn);
                        cmd11.CommandText = LookupString(29994);
                        SQLiteParameter spa11 = new SQLiteParameter(LookupString(18440), (object)cid);
                        cmd11.Parameters.Add(spa11);
                        SQLiteDataReader reader = cmd11.ExecuteReader();
                        bool exists = false;
                        // Existence is tested by reading every row for the cid. Finding none
                        // raises an exception whose message reaches the caller through the outer
                        // catch, with flag false.
                        while (reader.Read())
                        {
                            exists = true;
                        }
                        if (!exists)
                        {
                            throw new Exception(LookupString(30512));
                        }

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            try
                            {
                                try
                                {
                                    cmd.CommandText = LookupString(30536);
                                    // The phone, addr and yhlx parameters use the same looked-up
                                    // names as the client filter parameters in GetChatWithPaging,
                                    // and cid uses the same name as its lookup in GetInFoByCid.
                                    SQLiteParameter spa1 = new SQLiteParameter(LookupString(18860), (object)phone);
                                    SQLiteParameter spa2 = new SQLiteParameter(LookupString(19050), (object)addr);
                                    SQLiteParameter spa3 = new SQLiteParameter(LookupString(19142), (object)yhlx);
                                    SQLiteParameter spa4 = new SQLiteParameter(LookupString(18440), (object)cid);
                                    cmd.Parameters.Add(spa1);
                                    cmd.Parameters.Add(spa2);
                                    cmd.Parameters.Add(spa3);
                                    cmd.Parameters.Add(spa4);
                                    int iq = cmd.ExecuteNonQuery();
                                }
                                catch (System.Exception ex)
                                {
                                    // An update failure keeps its message for the caller but is
                                    // not logged, unlike failures caught by the outer handler.
                                    flag = false;
                                    msg = ex.Message;
                                }
                            }
                            finally
                            {
                                conn.Close();
                            }
                        }
                    }
                }
                else
                {
                    flag = false;
                    msg = LookupString(30718);
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                flag = false;
                MyDebug.debug(LookupString(30742), ex);
            }
            finally
            {
                TalleRel.Common.LockHistoryClass.LockFlagExit();
            }

            jo.Add(LookupString(14358), flag);
            jo.Add(LookupString(14376), msg);
            ret = jo.ToString();
            return ret;
        }

        /// <summary>
        /// Posts the site id and the four values to a fixed endpoint and returns the boolean found
        /// under the status key of the reply. Any exception, such as a network error, an unparsable
        /// reply or a missing key, is logged and treated as a rejection.
        /// </summary>
        private static bool RunPostCheck(string cid, string phone, string addr, string yhlx)
        {
            bool result = true;
            try
            {
                string url = LookupString(30762);
                JObject joPara = new JObject();
                // addr and yhlx are sent under the looked-up ids 1498 and 1580, the same ids
                // GetInFoByCid reads from the clients database, not the ids SetInFoByCid read them
                // from.
                joPara.Add(LookupString(418), SystemPara.Siteid);
                joPara.Add(LookupString(1340), cid);
                joPara.Add(LookupString(2764), phone);
                joPara.Add(LookupString(1498), addr);
                joPara.Add(LookupString(1580), yhlx);
                string response = HttpUtil.SendHttpPost(url, joPara.ToString());
                JObject joResult = JObject.Parse(response);
                if (!bool.Parse(joResult[LookupString(14358)].ToString()))
                {
                    result = false;
                }
            }
            catch (System.Exception ex)
            {
                result = false;
                MyDebug.debug(LookupString(30888), ex);
            }
            return result;
        }

        /// <summary>
        /// NoInlining keeps this method as its own frame for the JIT and otherwise leaves its
        /// behaviour unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string AddReturnVisit(string para)
        {
            JObject jo = new JObject();
            string msg = "";
            bool flag = false;
            string openId = "";
            int count = 0;
            string ret;

            try
            {
                JObject joPara = JObject.Parse(para);
                openId = joPara[LookupString(1340)].ToString();
                string cp = LookupString(30914);
                // The reply must be JSON with the status and message keys; otherwise the outer
                // handler catches the failure, leaving flag false and count 0.
                string vv = HttpUtil.SendHttpPost(cp, joPara.ToString());

                JObject jo11 = JObject.Parse(vv);
                flag = bool.Parse(jo11[LookupString(14358)].ToString());
                msg = jo11[LookupString(14376)].ToString();

                try
                {
                    string qwPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, LookupString(13488));
                    // The inner try keeps local storage errors from changing flag and msg, which
                    // already reflect the remote reply.
                    SQLiteDataHelper cSQLite = (SQLiteDataHelper)SQLiteDataHelper.GetSqlServer(LookupString(740) + qwPath);

                    // Trailing commas are trimmed from the value stored locally, but the count
                    // below parses the untrimmed value.
                    string visits = jo11[LookupString(31084)].ToString().TrimEnd(',');
                    // The table name, the set text and the condition text are all built as
                    // strings, with single quotes doubled in both inserted values.
                    int updated = cSQLite.Update(LookupString(13540),
                        LookupString(31066) + visits.Replace("'", "''") + LookupString(13436),
                        LookupString(31114) + openId.Replace("'", "''") + LookupString(13436));

                    // Counting happens only when at least one row was updated; otherwise a message
                    // is logged and count stays 0.
                    if (updated != 0)
                    {
                        string historyJson = jo11[LookupString(31084)].ToString();
                        if (historyJson.Length > 2)
                        {
                            DateTime inDate = DateTime.Now;
                            JArray historyJA = JArray.Parse(historyJson);
                            for (int i = 0; i < historyJA.Count; i++)
                            {
                                JObject joHistory = JObject.Parse(historyJA[i].ToString());
                                DateTime historyInDate = DateTime.Parse(joHistory[LookupString(30092)].ToString());
                                TimeSpan ts = inDate - historyInDate;
                                int hours = (int)ts.TotalHours;
                                // This uses the same rule as GetInFoByCid: an entry counts when
                                // its whole-hour age is at most 166, so an entry 100 hours old
                                // counts and one 200 hours old does not.
                                if (hours <= 166)
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    else
                    {
                        MyDebug.debug(LookupString(31128));
                    }
                }
                catch (System.Exception ex)
                {
                    MyDebug.debug(LookupString(31164), ex);
                }
            }
            catch (System.Exception ex)
            {
                msg = ex.Message;
                MyDebug.debug(LookupString(31200), ex);
            }

            jo.Add(LookupString(14376), msg);
            jo.Add(LookupString(14358), flag);
            jo.Add(LookupString(31212), count);
            ret = jo.ToString();
            return ret;
        }

        /// <summary>
        /// The column name and the JSON key are the same looked-up string, and the value is stored
        /// as text. JObject.Add throws if the key already exists, and the reader throws if the
        /// column is absent.
        /// </summary>
        private static void AddReaderValue(JObject target, SQLiteDataReader reader, int nameId)
        {
            string name = LookupString(nameId);
            target.Add(name, reader[name].ToString());
        }

        /// <summary>
        /// Returns the string stored under the given numeric id; every SQL text, key and literal in
        /// this class is obtained through this method.
        /// </summary>
        private static string LookupString(int id)
        {
            return (string)ResourceStrings.StringTable.L8tSUGJeEM(id);
        }

        /// <summary>
        /// Passes a message content string to the routine it calls and returns that result cast to
        /// string.
        /// </summary>
        private static string TransformValue(string value)
        {
            return (string)YMQe5Dj5nZh3hOCsuP.kn07OgiRmNBfB5Dff5.tMvtatFLly(value);
        }
    }
}
