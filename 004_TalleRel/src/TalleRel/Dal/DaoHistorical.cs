/*
 * Serves the chat-history screens by turning a JSON request string into SQLite lookups or HTTP
 * calls and handing back a JSON reply string. Each public method parses its input with
 * Newtonsoft.Json, and the history readers and the contact updater take LockHistoryClass's flag
 * before touching data and release it in a finally block. The local data is split between a
 * client-identity database (ClientInfo), a chat-and-message database and a loginfo database, all
 * located through PublicClass.GetTordeLioDataPath from the site id. Updating contact details and
 * return-visit or subscribe actions first post to a remote endpoint and only then touch the local
 * SQLite files. Every reply carries a "flag" success value and a "msg" text, plus method-specific
 * payload keys.
 */
using TalleRel.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace TalleRel.Dal
{
    public class DaoHistorical
    {

        /// <summary>
        ///  获取聊天信息
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static string GetChatWithPaging(string paras)
        {
            // The reply is built at the end from these locals, so any failure inside the try still
            // returns this shape with flag false.
            var result = new JObject();
            JArray jArray = new JArray();
            string msg = "";
            bool flag = false;
            // Default page count, returned unchanged if the count query never runs.
            string pageCount = ResolveString(578);
            string data = "";
            try
            {
                JObject jo = (JObject)JObject.Parse(paras);
                string startDay = jo[ResolveString(4210)].ToString();
                string endDay = jo[ResolveString(4232)].ToString();
                string chatType = jo[ResolveString(4250)].ToString();
                string siteid = jo[ResolveString(4270)].ToString();
                string email = jo[ResolveString(4294)].ToString();
                string cid = jo[ResolveString(4308)].ToString();
                string visitorID = jo[ResolveString(4318)].ToString();
                string qq = jo[ResolveString(4346)].ToString();
                string robotid = jo[ResolveString(4362)].ToString();
                string phone = jo[ResolveString(4378)].ToString();
                // int.Parse throws on a missing or non-numeric value; the outer catch then logs it
                // and flag stays false.
                int pageMessageCountInt = int.Parse(jo[ResolveString(4394)].ToString());
                int searchPageInt = int.Parse(jo[ResolveString(4414)].ToString());

                // Pairs with LockFlagExit in the finally block, which runs on every exit from the
                // try, including the early return below.
                LockHistoryClass.LockFlagEnter();
                string cidList = "";
                // When any contact filter is given, the client-identity database is searched
                // first, and the cids it returns narrow the chat query that follows.
                if (email.Length > 0 || qq.Length > 0 || phone.Length > 0)
                {
                    //客户身份库
                    string clientpath = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), TalleRel.Common.PublicClass.clientsDbFileName);
                    using (SQLiteConnection conn2 = new SQLiteConnection(@"Data Source=" + clientpath))
                    {
                        conn2.Open();

                        SQLiteCommand cmd2 = new SQLiteCommand(conn2);
                        string sql2 = "";
                        // Each contact filter appends a resolved clause fragment and binds a
                        // %value% pattern, so it matches anywhere in the stored field (email "abc"
                        // matches "xabcy@host").
                        if (email.Length > 0)
                        {
                            sql2 = sql2 + ResolveString(25810);
                            SQLiteParameter p1_5 = new SQLiteParameter
                            {
                                ParameterName = ResolveString(25862),
                                Value = string.Format(@"%{0}%", email)
                            };
                            cmd2.Parameters.Add(p1_5);
                        }
                        if (qq.Length > 0)
                        {
                            sql2 = sql2 + ResolveString(25886);
                            SQLiteParameter p1_5 = new SQLiteParameter
                            {
                                ParameterName = ResolveString(25954),
                                Value = string.Format(@"%{0}%", qq)
                            };
                            cmd2.Parameters.Add(p1_5);
                        }
                        if (phone.Length > 0)
                        {
                            sql2 = sql2 + ResolveString(25980);
                            SQLiteParameter p1_5 = new SQLiteParameter
                            {
                                ParameterName = ResolveString(26032),
                                Value = string.Format(@"%{0}%", phone)
                            };
                            cmd2.Parameters.Add(p1_5);
                        }
                        if (sql2.Length > 0)
                        {
                            // Drops the final three characters left by the last appended fragment,
                            // then prepends the resolved clause prefix.
                            sql2 = ResolveString(26050) + sql2.Substring(0, sql2.Length - 3);
                        }

                        // The combined filter text is placed into the resolved query template
                        // through string.Format.
                        cmd2.CommandText = string.Format(ResolveString(26068), sql2);
                        SQLiteDataReader dr2 = (SQLiteDataReader)cmd2.ExecuteReader();
                        while (dr2.Read())
                        {
                            // Each cid is quoted with embedded quotes doubled, because the list is
                            // later written straight into SQL text rather than bound: cids a and
                            // O'N give "'a','O''N',".
                            cidList = cidList + "'" + dr2["cid"].ToString().Replace("'", "''") + "'" + ",";
                        }
                        conn2.Close();
                        if (cidList.Length > 0)
                        {
                            // Trims the trailing comma, so "'a','b'," becomes "'a','b'".
                            cidList = cidList.Substring(0, cidList.Length - 1);
                        }
                        else
                        {
                            // No client matched the contact filters, so the method reports success
                            // with an empty array and page count 0 without opening the chat
                            // database.
                            result["flag"] = true;
                            result["msg"] = "";
                            result["arr"] = new JArray();
                            result["pageCount"] = int.Parse("0");
                            data = result.ToString();
                            return data;
                        }

                    }

                }

                string chatpath = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), TalleRel.Common.PublicClass.chatAndMsgDbFileName);
                using (SQLiteConnection conn = new SQLiteConnection(@"Data Source=" + chatpath))
                {
                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand(conn);
                    string sql = "";

                    // The day filters bind the given day with a resolved suffix appended, and they
                    // apply only when the day text is non-empty.
                    if (startDay.Length > 0)
                    {
                        sql = sql + ResolveString(26172);
                        SQLiteParameter p1_5 = new SQLiteParameter
                        {
                            ParameterName = ResolveString(26230),
                            Value = startDay + ResolveString(3418)
                        };
                        cmd.Parameters.Add(p1_5);
                    }
                    if (endDay.Length > 0)
                    {
                        sql = sql + ResolveString(26256);
                        SQLiteParameter p1_5 = new SQLiteParameter
                        {
                            ParameterName = ResolveString(24850),
                            Value = endDay + ResolveString(5856)
                        };
                        cmd.Parameters.Add(p1_5);
                    }

                    if (chatType.Length > 0)
                    {
                        // chatType is compared against three resolved values; any other non-empty
                        // value adds no clause.
                        if (chatType.Equals(ResolveString(3378)))
                        {
                            sql = sql + ResolveString(26308);
                        }
                        else if (chatType.Equals(ResolveString(3384)))
                        {
                            sql = sql + ResolveString(26448);
                        }
                        else if (chatType.Equals(ResolveString(14160)))
                        {
                            sql = sql + ResolveString(26654);
                        }
                    }

                    if (cid.Length > 0)
                    {
                        sql = sql + ResolveString(26856);
                        SQLiteParameter p1_5 = new SQLiteParameter
                        {
                            ParameterName = @"@cid",
                            Value = string.Format(@"%{0}%", cid)
                        };
                        cmd.Parameters.Add(p1_5);
                    }

                    if (cidList.Length > 0)
                    {
                        // The quoted cid list built earlier is wrapped by two resolved fragments
                        // and inlined into the filter.
                        sql = sql + ResolveString(26908) + cidList + ResolveString(26928);
                    }

                    if (robotid.Length > 0)
                    {
                        sql = sql + ResolveString(26942);
                        SQLiteParameter p1_5 = new SQLiteParameter
                        {
                            ParameterName = ResolveString(26984),
                            Value = robotid
                        };
                        cmd.Parameters.Add(p1_5);
                    }

                    if (sql.Length > 0)
                    {
                        // Same trimming as the client query: remove the last three characters of
                        // the accumulated fragments, then prepend the resolved prefix.
                        sql = ResolveString(27002) + sql.Substring(0, sql.Length - 3);
                    }

                    string pageSql = ResolveString(27016);
                    SQLiteParameter p2_1 = new SQLiteParameter(ResolveString(27138), pageMessageCountInt);
                    // Offset for 1-based pages: page 3 with 20 messages per page skips (3-1)*20 =
                    // 40 rows.
                    SQLiteParameter p2_2 = new SQLiteParameter(ResolveString(27160), (searchPageInt - 1) * pageMessageCountInt);
                    cmd.Parameters.Add(p2_1);
                    cmd.Parameters.Add(p2_2);

                    // The row query is the resolved select text, then the filter, then the paging
                    // text, and it uses all parameters added to cmd so far.
                    cmd.CommandText = ResolveString(27184) + sql + pageSql;

                    SQLiteDataReader dr1 = (SQLiteDataReader)cmd.ExecuteReader();
                    try
                    {
                        while (dr1.Read())
                        {
                            JObject joinf = new JObject();
                            joinf.Add("cid", dr1["cid"].ToString());
                            joinf.Add("loginid", dr1["loginid"].ToString());
                            joinf.Add(ResolveString(1468), dr1[ResolveString(1468)].ToString());
                            joinf.Add(ResolveString(408), dr1[ResolveString(408)].ToString());
                            joinf.Add(ResolveString(27232), dr1[ResolveString(27232)].ToString());
                            // When the first column is non-empty, the output holds the sum of two
                            // numeric columns (3 and 5 give "8"); an empty first column gives "".
                            // Convert.ToInt32 throws on non-numeric values, which ends the read
                            // with flag false.
                            joinf.Add(ResolveString(27258), dr1[ResolveString(27258)].ToString().Length == 0 ? "" : (Convert.ToInt32(dr1[ResolveString(27258)]) + Convert.ToInt32(dr1[ResolveString(27284)])).ToString());
                            joinf.Add(ResolveString(27310), dr1[ResolveString(27310)].ToString());
                            joinf.Add(ResolveString(27318), dr1[ResolveString(27318)].ToString());
                            joinf.Add(ResolveString(27334), dr1[ResolveString(27334)].ToString());
                            joinf.Add(ResolveString(27360), dr1[ResolveString(27360)].ToString());
                            joinf.Add(ResolveString(27284), dr1[ResolveString(27284)].ToString());
                            // Rows collected before an exception stay in jArray and are still
                            // returned, even though flag stays false.
                            jArray.Add(joinf);
                        }
                        dr1.Close();
                    }
                    finally
                    {
                        if (dr1 != null)
                            dr1.Dispose();
                    }

                    // The count query reuses the same command object, so the filter and paging
                    // parameters added earlier are still attached to it.
                    cmd.CommandText = ResolveString(27384) + sql;
                    dr1 = (SQLiteDataReader)cmd.ExecuteReader();
                    try
                    {
                        while (dr1.Read())
                        {
                            // If the count query returns several rows, the loop keeps the value
                            // from the last one.
                            pageCount = dr1[ResolveString(27464)].ToString();
                        }
                        dr1.Close();
                    }
                    finally
                    {
                        if (dr1 != null)
                            dr1.Dispose();
                    }

                    conn.Close();
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; msg stays empty and the caller learns of the failure
                // through flag false.
                MyDebug.debug("获取聊天历史信息DaoHistorical.GetChatWithPaging", ex);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            result["flag"] = flag;
            result["msg"] = msg;
            result["arr"] = jArray;
            result["pageCount"] = pageCount;
            data = result.ToString();
            return data;
        }


        /// <summary>
        /// 访客历史
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static string GetInFoByCid(string paras)
        {
            string data = "";
            bool res = false;
            var result = new JObject();
            var js = new JObject();
            var js1 = new JArray();
            try
            {
                // Missing "cid" or "loginid" keys make ToString throw on null, which the outer
                // catch reports as flag false with the exception message.
                JObject jo = (JObject)JObject.Parse(paras);
                string cid = jo["cid"].ToString();
                string loginid = jo["loginid"].ToString();
                LockHistoryClass.LockFlagEnter();
                string path = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), TalleRel.Common.PublicClass.clientsDbFileName);
                // The connection is not wrapped in using; the finally block below closes it
                // whether the lookup succeeds or fails.
                SQLiteConnection conn = new SQLiteConnection(@"Data Source=" + path);
                try
                {
                    conn.Open();

                    SQLiteCommand cmd = new SQLiteCommand(conn);

                    cmd.CommandText = string.Format(@"select * from ClientInfo where cid=@cid  ");

                    SQLiteParameter p1_5 = new SQLiteParameter
                    {
                        ParameterName = @"@cid",
                        Value = cid
                    };
                    cmd.Parameters.Add(p1_5);

                    SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader();
                    // Only the first ClientInfo row for the cid is read.
                    if (dr.Read())
                    {
                        var coun = 0;
                        js.Add("phone", dr["phone"].ToString());
                        js.Add("email", dr["email"].ToString());
                        js.Add("qq", dr["qq"].ToString());
                        js.Add("wangwang", dr["wangwang"].ToString());
                        js.Add("name", dr["name"].ToString());
                        // Province, city and district codes are turned into place names by
                        // NationalProvinceCity.PlaceName and joined with two HTML non-breaking
                        // spaces each.
                        js.Add(ResolveString(27588), NationalProvinceCity.PlaceName(dr["province"].ToString()) + "&nbsp;&nbsp;" + NationalProvinceCity.PlaceName(dr["city"].ToString()) + "&nbsp;&nbsp;" + NationalProvinceCity.PlaceName(dr["district"].ToString()).Trim());
                        js.Add(ResolveString(1360), dr[ResolveString(1274)] == null ? "" : dr[ResolveString(1274)].ToString());
                        js.Add("middleware", dr["middleware"].ToString());
                        string ss = dr["latUpdateTime"].ToString();
                        // Values of two characters or fewer, such as "" or "[]", hold no entries
                        // to count, so parsing is skipped.
                        if (ss.Length > 2)
                        {
                            DateTime now = DateTime.Now;
                            JArray arr = (JArray)JArray.Parse(ss);
                            for (int i = 0; i < arr.Count; i++)
                            {

                                JObject jot = (JObject)JObject.Parse(arr[i].ToString());
                                DateTime onlinedatetime = DateTime.Parse(jot["onlinedatetime"].ToString());
                                TimeSpan span = now.Subtract(onlinedatetime);
                                // The cast truncates toward zero, so an entry 166.9 hours old
                                // gives 166 and is counted, while one 167 hours old is not.
                                int testh = (int)span.TotalHours;
                                if (testh <= 166)
                                {
                                    coun++;
                                }
                            }
                        }
                        // trueCount is the number of online records from the last 166 whole hours,
                        // taken from the latUpdateTime array.
                        js.Add("trueCount", coun);
                        js.Add("search_texts", dr["search_texts"].ToString());

                    }
                    dr.Close();

                    // When no ClientInfo row exists, js has no "phone" key yet, so the contact
                    // fields are filled with empty strings for the caller.
                    if (js["phone"] == null)
                    {

                        js.Add("phone", "");
                        js.Add("email", "");
                        js.Add("qq", "");
                        js.Add("wangwang", "");
                        js.Add("name", "");
                        js.Add(ResolveString(27588), "");
                        js.Add(ResolveString(1360), "");
                        js.Add("middleware", "");
                        js.Add(ResolveString(27684), "");
                    }

                }
                catch (Exception)
                {
                }
                finally
                {
                    conn.Close();
                }


                // Second step: load the message rows for loginid from the chat database into js1,
                // independently of whether the client lookup found a row.
                string chatpath = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), TalleRel.Common.PublicClass.chatAndMsgDbFileName);
                SQLiteConnection conn2 = new SQLiteConnection(@"Data Source=" + chatpath);
                try
                {
                    conn2.Open();
                    SQLiteCommand cmd = new SQLiteCommand(conn2);

                    cmd.CommandText = ResolveString(27702);

                    SQLiteParameter p1_5 = new SQLiteParameter
                    {
                        ParameterName = ResolveString(27890),
                        Value = loginid
                    };
                    cmd.Parameters.Add(p1_5);

                    SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader();

                    while (dr.Read())
                    {

                        JObject io = new JObject();
                        io.Add(ResolveString(1468), dr[ResolveString(1468)].ToString());
                        // When one column of the row equals the resolved marker value, the content
                        // column is passed through TextConverter.Converter.Convert; otherwise it
                        // is copied as stored.
                        io.Add(ResolveString(3248), dr[ResolveString(3230)].ToString().Equals(ResolveString(578)) ? (string)TextConverter.Converter.Convert(dr[ResolveString(3248)].ToString()) : dr[ResolveString(3248)].ToString());
                        io.Add("middleware", dr["middleware"].ToString());
                        io.Add(ResolveString(3230), dr[ResolveString(3230)].ToString());
                        io.Add(ResolveString(1492), dr[ResolveString(1492)].ToString());
                        js1.Add(io);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    data = ex.Message;
                    res = false;
                }
                finally
                {
                    conn2.Close();
                }
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                data = ex.Message;
                MyDebug.debug("DaoHistorical.GetInFoByCid", ex);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            result["flag"] = res;
            result["msg"] = data;
            // The client details object and the message array go under two resolved keys beside
            // flag and msg.
            result[ResolveString(27932)] = js;
            result[ResolveString(27950)] = js1;
            data = result.ToString();
            return data;
        }


        public static string SetInFoByCid(string para)
        {
            string result, data = "";
            var jo = new JObject();
            bool res = true;
            try
            {

                // The lock is taken before parsing and released in finally, so the remote call and
                // the local update both run while it is held.
                LockHistoryClass.LockFlagEnter();
                var json = (JObject)JObject.Parse(para);
                string cid = json["cid"].ToString();
                string email = json["email"].ToString();
                string qq = json[ResolveString(4346)].ToString();
                string phone = json[ResolveString(4378)].ToString();
                // The remote update runs first; the local ClientInfo update is attempted only when
                // the remote reply reports success.
                bool flag = RunSetInFoByCidStep(cid, email, qq, phone);
                if (flag)
                {
                    string path = TalleRel.Common.PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), TalleRel.Common.PublicClass.clientsDbFileName);
                    using (SQLiteConnection conn = new SQLiteConnection(@"Data Source=" + path))
                    {
                        conn.Open();

                        SQLiteCommand cmd = new SQLiteCommand(conn);

                        cmd.CommandText = string.Format(@"select * from ClientInfo where cid=@cid  ");

                        SQLiteParameter p1_5 = new SQLiteParameter
                        {
                            ParameterName = @"@cid",
                            Value = cid
                        };
                        cmd.Parameters.Add(p1_5);

                        SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader();

                        // The loop only records whether any row exists for the cid.
                        bool check = false;
                        while (dr.Read())
                        {
                            check = true;
                        }

                        if (!check)
                        {
                            // An unknown cid aborts with an empty exception message, which the
                            // outer catch turns into flag false with an empty msg.
                            throw new Exception("");
                        }

                        // The update binds email, qq, phone and cid under the same resolved
                        // parameter names used by the search filters.
                        using (SQLiteCommand cmd1 = new SQLiteCommand(conn))
                        {
                            try
                            {
                                cmd1.CommandText = ResolveString(27984);
                                SQLiteParameter p1 = new SQLiteParameter
                                {
                                    ParameterName = ResolveString(25862),
                                    Value = email
                                };
                                SQLiteParameter p2 = new SQLiteParameter
                                {
                                    ParameterName = ResolveString(25954),
                                    Value = qq
                                };

                                SQLiteParameter p3 = new SQLiteParameter
                                {
                                    ParameterName = ResolveString(26032),
                                    Value = phone
                                };

                                SQLiteParameter p4 = new SQLiteParameter
                                {
                                    ParameterName = @"@cid",
                                    Value = cid
                                };
                                cmd1.Parameters.Add(p1);
                                cmd1.Parameters.Add(p2);
                                cmd1.Parameters.Add(p3);
                                cmd1.Parameters.Add(p4);
                                // The affected row count is not checked; only an exception marks
                                // the update as failed.
                                int aa = cmd1.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                res = false;
                                data = ex.Message;
                            }
                            finally
                            {
                                // The connection is closed here as soon as the update finishes,
                                // and the enclosing using disposes it again afterwards.
                                conn.Close();
                            }
                        }
                    }
                }
                else
                {
                    // The message is Chinese text reporting that the remote group change failed,
                    // and the local database is left untouched.
                    data = "远程分组修改失败.";
                    res = false;
                }
            }
            catch (Exception ex)
            {
                data = ex.Message;
                MyDebug.debug("SetInFoByCid", ex);
                res = false;
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
            jo["flag"] = res;
            jo["msg"] = data;
            result = jo.ToString();
            return result;
        }

        /// <summary>
        /// Posts the site id, cid, email, qq and phone as JSON to the resolved URL and returns
        /// false when the reply's flag is false. It also returns false for any exception: a failed
        /// request, unparseable JSON, a missing flag or a non-boolean flag, each logged through
        /// MyDebug.
        /// </summary>
        private static bool RunSetInFoByCidStep(string cid, string email, string qq, string phone)
        {
            bool result = true;
            try
            {
                string url = ResolveString(28210);
                JObject json = new JObject();
                json.Add(ResolveString(238), TalleRel.Common.SystemPara.Siteid);
                json.Add("cid", cid);
                json.Add("email", email);
                json.Add("qq", qq);
                json.Add("phone", phone);
                string data = HttpUtil.SendHttpPost(url, json.ToString());
                JObject ret = JObject.Parse(data);
                // bool.Parse accepts only "True" or "False" (in any case); anything else throws
                // and is handled below as a failure.
                if (!bool.Parse(ret["flag"].ToString()))
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                MyDebug.debug("RunSetInFoByCidStep", ex);
            }
            return result;
        }

        /// <summary>
        ///  点击回访
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string AddReturnVisit(string para)
        {
            string msg = "";
            var result = new JObject();
            bool flag = false;
            int n = 0;
            try
            {
                JObject jo = (JObject)JObject.Parse(para);
                string cid = jo["cid"].ToString();
                // The whole incoming JSON, not only cid, is forwarded to the resolved endpoint;
                // flag and msg in the reply come from the remote side.
                string url = ResolveString(28356);
                string log = HttpUtil.SendHttpPost(url, jo.ToString());

                JObject jarr = (JObject)JObject.Parse(log);
                flag = bool.Parse(jarr["flag"].ToString());

                msg = jarr["msg"].ToString();
                // Local bookkeeping failures are logged in this inner catch and do not change the
                // flag or msg taken from the remote reply.
                try
                {
                    string loginpath = PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), "loginfo.db");
                    SQLiteDataHelper m3 = SQLiteDataHelper.GetSqlServer(@"Data Source=" + loginpath);
                    // Trailing commas are removed from the reply field before it is quoted into
                    // the update text with embedded quotes doubled.
                    string customSiteid = jarr[ResolveString(28520)].ToString().TrimEnd(',');
                    // The update's set text and where clause are built as strings, so cid quotes
                    // are doubled too: O'N becomes 'O''N'. A return of 0 means no w_loginfo row
                    // was changed, and it is only logged.
                    if (m3.Update(@"w_loginfo", ResolveString(28502) + customSiteid.Replace("'", "''") + "'", @"cid='" + cid.Replace("'", "''") + "'") == 0)
                    {
                        MyDebug.debug(ResolveString(28564));
                    }
                    else
                    {
                        string str = jarr[ResolveString(28520)].ToString();
                        // The same reply field is parsed as a JSON array, and entries whose
                        // onlinedatetime lies within 166 whole hours are counted, using the same
                        // truncating rule as GetInFoByCid.
                        if (str.Length > 2)
                        {
                            DateTime now = DateTime.Now;
                            JArray arr = (JArray)JArray.Parse(str);

                            for (int j = 0; j < arr.Count; j++)
                            {

                                JObject a = (JObject)JObject.Parse(arr[j].ToString());
                                DateTime onlinedatetime = DateTime.Parse(a["onlinedatetime"].ToString());
                                TimeSpan span = now.Subtract(onlinedatetime);
                                int testh = (int)span.TotalHours;
                                if (testh <= 166)
                                {
                                    n++;
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    MyDebug.debug("DaoHistorical.AddReturnVisit", ex);
                }
            }
            catch (Exception ex1)
            {
                msg = ex1.Message;
                MyDebug.debug(ResolveString(28636), ex1);
            }
            result["msg"] = msg;
            result["flag"] = flag;
            // count stays 0 when the local update changed no row, when the array was too short, or
            // when the inner step threw.
            result["count"] = n;
            return result.ToString();
        }

        /// <summary>
        /// 发送订阅
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string SendSubscribe(string para)
        {
            var result = new JObject();
            string data = "";
            var res = false;
            try
            {
                JObject jo = (JObject)JObject.Parse(para);
                string cid = jo["cid"].ToString();
                string url = ResolveString(28670);
                // The full request JSON is posted to the resolved endpoint, and the reply's flag
                // and msg become this method's result.
                string log = HttpUtil.SendHttpPost(url, jo.ToString());

                var jarr = (JObject)JObject.Parse(log);
                res = bool.Parse(jarr["flag"].ToString());
                data = jarr["msg"].ToString();
                try
                {

                    // The local w_loginfo row for the cid is touched only after the remote side
                    // reports success.
                    if (res)
                    {

                        string loginpath = PublicClass.GetTordeLioDataPath(TalleRel.Common.SystemPara.Siteid + ResolveString(584), "loginfo.db");
                        SQLiteDataHelper m3 = SQLiteDataHelper.GetSqlServer(@"Data Source=" + loginpath);
                        if (m3.Update(@"w_loginfo", "", @"cid='" + cid.Replace("'", "''") + "'") == 0)
                        {
                            // Zero affected rows is only logged; the remote result is still
                            // returned as is.
                            MyDebug.debug(ResolveString(28840));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("DaoHistorical.SendSubscribe", ex);
                }
            }
            catch (Exception ex1)
            {
                // Failures before or during the remote call set msg to the exception text, and
                // flag keeps its last value.
                data = ex1.Message;
                MyDebug.debug(ResolveString(28920), ex1);
            }
            result["msg"] = data;
            result["flag"] = res;
            return result.ToString();
        }

        /// <summary>
        /// Returns the text stored under the given numeric id, as produced by
        /// App.Hashing.CryptoHelper.DecryptString; every resolved SQL fragment, key, URL and
        /// parameter name in this class is fetched through it.
        /// </summary>
        internal static string ResolveString(int id)
        {
            return (string)App.Hashing.CryptoHelper.DecryptString(id);
        }

    }
}
