/*
 * Exposes three functions to pages in the Chromium browser of the main form, for listing and
 * updating visitor messages kept in local SQLite files. The two list functions copy their
 * JavaScript arguments into a JArray and hand it to a thread-pool callback. That callback opens
 * the file located by PublicClass.GetRobotDataPath, runs parameterized queries inside a
 * transaction, and returns results by running a script in a named frame of the form's browser. The
 * update function runs on the calling thread: it posts an encrypted change through HttpUtil,
 * writes the returned record into SQLite, and reports the outcome by script. SQL text, column
 * names, script fragments and keys all come from GetString by index.
 */
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Threading;
using System.Web;

namespace ZalneZo
{
    internal class GetOfflineMsg : JSObject
    {
        /// <summary>
        /// Holds the parent form as object; every use casts it to HtmlUIForm to reach the browser,
        /// so the constructor's argument must be castable to HtmlUIForm or each callback fails at
        /// that cast.
        /// </summary>
        private object pForm;

        /// <summary>
        /// Registers the three handlers under names returned by GetString and keeps the form for
        /// later script calls; the names are what page scripts call, so changing an index changes
        /// the JavaScript API.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal GetOfflineMsg(frmMain parentForm)
        {
            this.AddFunction(GetString(27180)).Execute += new CfrV8HandlerExecuteEventHandler(GetLeavingMsg_new);
            this.AddFunction(GetString(27150)).Execute += new CfrV8HandlerExecuteEventHandler(GetLeavingMsg);
            this.AddFunction(GetString(27218)).Execute += new CfrV8HandlerExecuteEventHandler(SetLeavingMsg_new);
            this.pForm = parentForm;
        }

        /// <summary>
        /// Returns silently when there are no arguments or the first or second is empty; otherwise
        /// copies positions 0 to 5 in order and queues the query, so the caller must pass at least
        /// six arguments and gets its answer later through a script, not as a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetLeavingMsg(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // This array is the only state handed to the worker, so the argument order here must
            // match the index order AsynGetLeavingMsg reads.
            JArray jarray = new JArray();
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(e.Arguments[0].ToString()) || string.IsNullOrEmpty(e.Arguments[1].ToString()))
            {
                return;
            }
            jarray.Add(e.Arguments[0].StringValue);
            jarray.Add(e.Arguments[1].StringValue);
            jarray.Add(e.Arguments[2].StringValue);
            jarray.Add(e.Arguments[3].StringValue);
            jarray.Add(e.Arguments[4].StringValue);
            jarray.Add(e.Arguments[5].StringValue);
            // Queuing lets the V8 callback return at once instead of waiting on the SQLite reads.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.AsynGetLeavingMsg), jarray);
        }

        /// <summary>
        /// Same guards as GetLeavingMsg, but copies nine arguments, which AsynGetLeavingMsg_new
        /// reads as keyword, begin, page, pagecount, siteid, state, start time, end time and
        /// userid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetLeavingMsg_new(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray jarray = new JArray();
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(e.Arguments[0].ToString()) || string.IsNullOrEmpty(e.Arguments[1].ToString()))
            {
                return;
            }
            jarray.Add(e.Arguments[0].StringValue);
            jarray.Add(e.Arguments[1].StringValue);
            jarray.Add(e.Arguments[2].StringValue);
            jarray.Add(e.Arguments[3].StringValue);
            jarray.Add(e.Arguments[4].StringValue);
            jarray.Add(e.Arguments[5].StringValue);
            jarray.Add(e.Arguments[6].StringValue);
            jarray.Add(e.Arguments[7].StringValue);
            jarray.Add(e.Arguments[8].StringValue);
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.AsynGetLeavingMsg_new), jarray);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AsynGetLeavingMsg(object para)
        {
            // The queued object is the JArray built by the handler; its text form is parsed back
            // into an array before the fields are read by position.
            JArray jr = JArray.Parse(para.ToString());

            try
            {
                string keyword = jr[0].ToString();
                string begin = jr[1].ToString();
                string page = jr[2].ToString();
                string pagecount = jr[3].ToString();
                string userid = jr[4].ToString();
                string siteid = jr[5].ToString();

                List<ModelOfflineMsg> molist = new List<ModelOfflineMsg>();
                int totalcount = 0;
                // Builds the file path from the current site id plus a suffix;
                // AsynGetLeavingMsg_new passes a different second argument, so the two list
                // functions read different files.
                string dataPath = PublicClass.GetRobotDataPath(PublicClass.currentSiteId + GetString(1706), GetString(1728));
                using (SQLiteConnection soliteConnection = new SQLiteConnection(GetString(1426) + dataPath))
                {
                    soliteConnection.Open();
                    using (SQLiteTransaction sqliteTransaction = soliteConnection.BeginTransaction())
                    {
                        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(soliteConnection))
                        {
                            // The template's placeholder receives the userid filter fragment only
                            // when userid is non-empty, and the matching parameter below is added
                            // under the same test, so the SQL and the parameter list stay in step.
                            sQLiteCommand.CommandText = string.Format(GetString(27256), string.IsNullOrEmpty(userid) ? "" : GetString(27586));
                            // Both the keyword and begin strings are converted to DateTime; a
                            // value that is not a date throws, which the catch turns into the
                            // error script.
                            SQLiteParameter value1 = new SQLiteParameter(GetString(25086), Convert.ToDateTime(keyword));
                            SQLiteParameter value2 = new SQLiteParameter(GetString(25110), Convert.ToDateTime(begin));
                            // Offset of the page: with page "3" and pagecount "20" it is (3 - 1) *
                            // 20 = 40 rows skipped, and page "1" gives 0; non-numeric text throws
                            // before any query runs.
                            SQLiteParameter value3 = new SQLiteParameter(GetString(25130), (int.Parse(page) - 1) * int.Parse(pagecount));
                            SQLiteParameter value4 = new SQLiteParameter(GetString(25154), pagecount);
                            sQLiteCommand.Parameters.Add(value1);
                            sQLiteCommand.Parameters.Add(value2);
                            sQLiteCommand.Parameters.Add(value3);
                            sQLiteCommand.Parameters.Add(value4);
                            if (!string.IsNullOrEmpty(userid))
                            {
                                SQLiteParameter value5 = new SQLiteParameter(GetString(25176), userid);
                                sQLiteCommand.Parameters.Add(value5);
                            }
                            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                            {
                                while (sQLiteDataReader.Read())
                                {
                                    // Each row becomes one ModelOfflineMsg; every column goes
                                    // through ToString, so a NULL column arrives as an empty
                                    // string rather than null.
                                    ModelOfflineMsg item = new ModelOfflineMsg();
                                    item.Id = sQLiteDataReader[GetString(20800)].ToString();
                                    item.Sid = sQLiteDataReader[GetString(25766)].ToString();
                                    item.Tick = sQLiteDataReader[GetString(25776)].ToString();
                                    item.Cid = sQLiteDataReader[GetString(10718)].ToString();
                                    item.CreateTime = sQLiteDataReader[GetString(25806)].ToString();
                                    item.IP = sQLiteDataReader[GetString(25848)].ToString();
                                    item.IPMark = sQLiteDataReader[GetString(25856)].ToString();
                                    item.Note = sQLiteDataReader[GetString(27616)].ToString();
                                    item.Email = sQLiteDataReader[GetString(27628)].ToString();
                                    item.Name = sQLiteDataReader[GetString(27642)].ToString();
                                    item.Telephone = sQLiteDataReader[GetString(27654)].ToString();
                                    item.Wechat = sQLiteDataReader[GetString(27676)].ToString();
                                    molist.Add(item);
                                }
                            }
                        }
                        // The second command repeats the date and userid filters without paging,
                        // and only reads the total count that goes with the page.
                        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(soliteConnection))
                        {
                            sQLiteCommand.CommandText = string.Format(GetString(27692), string.IsNullOrEmpty(userid) ? "" : GetString(27586));
                            SQLiteParameter value1 = new SQLiteParameter(GetString(25086), Convert.ToDateTime(keyword));
                            SQLiteParameter value2 = new SQLiteParameter(GetString(25110), Convert.ToDateTime(begin));

                            sQLiteCommand.Parameters.Add(value1);
                            sQLiteCommand.Parameters.Add(value2);
                            if (!string.IsNullOrEmpty(userid))
                            {
                                SQLiteParameter value3 = new SQLiteParameter(GetString(25176), userid);
                                sQLiteCommand.Parameters.Add(value3);
                            }
                            using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
                            {
                                while (sQLiteDataReader.Read())
                                {
                                    // The loop keeps the last row's value; when the query returns
                                    // no row the total stays 0.
                                    totalcount = int.Parse(sQLiteDataReader[GetString(27918)].ToString());
                                }
                            }
                            // The commit comes after both reads, so the page and the count are
                            // both read inside the same transaction.
                            sqliteTransaction.Commit();
                        }
                    }
                    ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(string.Concat(new string[]
                    {
                        GetString(26154),
                        JsonConvert.SerializeObject(molist),
                        GetString(22816),
                        totalcount.ToString(),
                        GetString(22816),
                        siteid,
                        GetString(1700)
                    }));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including bad dates or numbers, is logged and the page gets a
                // script whose message argument is JSON-serialized, so it arrives as a string
                // literal.
                MyDebug.debug(ex);
                ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(1660) + JsonConvert.SerializeObject(GetString(8036)) + GetString(1700));
            }
        }

        /// <summary>
        /// Runs the filtered listing on a pool thread from the nine values queued by
        /// GetLeavingMsg_new and returns its results through page scripts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AsynGetLeavingMsg_new(object para)
        {
            JArray jr = JArray.Parse(para.ToString());

            try
            {
                string keyword = jr[0].ToString();
                string begin = jr[1].ToString();
                string page = jr[2].ToString();
                string pagecount = jr[3].ToString();
                string siteid = jr[4].ToString();
                string state = jr[5].ToString();
                string start_time = jr[6].ToString();
                string end_time = jr[7].ToString();
                string userid = jr[8].ToString();

                // stateSql and errorMsg both start with the value of GetString(22680) and act as
                // markers: the final check compares them against that value to decide whether the
                // fallback script runs.
                string stateSql = GetString(22680);
                string errorMsg = GetString(22680);
                string otherSql = "";
                string dataPath = PublicClass.GetRobotDataPath(PublicClass.currentSiteId + GetString(1706), GetString(27938));

                JArray array = new JArray();
                using (SQLiteConnection soliteConnection = new SQLiteConnection(GetString(1426) + dataPath))
                {
                    soliteConnection.Open();
                    using (SQLiteTransaction sqliteTransaction = soliteConnection.BeginTransaction())
                    {
                        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(soliteConnection))
                        {
                            // The end-time fragment depends on the end_time value: one match picks
                            // GetString(27976), the other GetString(28010), and any other
                            // non-empty value leaves otherSql empty, so that filter then adds
                            // nothing.
                            if (end_time == GetString(24218))
                            {
                                otherSql = GetString(27976);
                            }
                            if (end_time == GetString(22680))
                            {
                                otherSql = GetString(28010);
                            }

                            // The command is a fixed head plus two formatted templates, each with
                            // four optional fragments for site, start time, end time and user; the
                            // second template uses a different site fragment, and the batch yields
                            // the result sets read below as Tables 0 to 2.
                            string commandText = GetString(28044);
                            commandText = commandText + string.Format(GetString(28112), new object[]
                            {
                                string.IsNullOrEmpty(siteid) ? "" : GetString(28450),
                                string.IsNullOrEmpty(start_time) ? "" : GetString(28514),
                                string.IsNullOrEmpty(end_time) ? "" : otherSql,
                                string.IsNullOrEmpty(userid) ? "" : GetString(28558)
                            });
                            commandText = commandText + string.Format(GetString(28746), new object[]
                            {
                                string.IsNullOrEmpty(siteid) ? "" : GetString(28994),
                                string.IsNullOrEmpty(start_time) ? "" : GetString(28514),
                                string.IsNullOrEmpty(end_time) ? "" : otherSql,
                                string.IsNullOrEmpty(userid) ? "" : GetString(28558)
                            });

                            sQLiteCommand.CommandText = commandText;
                            SQLiteParameter value1 = new SQLiteParameter(GetString(25086), Convert.ToDateTime(keyword));
                            SQLiteParameter value2 = new SQLiteParameter(GetString(25110), Convert.ToDateTime(begin));
                            SQLiteParameter value3 = new SQLiteParameter(GetString(25130), (int.Parse(page) - 1) * int.Parse(pagecount));
                            SQLiteParameter value4 = new SQLiteParameter(GetString(25154), pagecount);

                            sQLiteCommand.Parameters.Add(value1);
                            sQLiteCommand.Parameters.Add(value2);
                            sQLiteCommand.Parameters.Add(value3);
                            sQLiteCommand.Parameters.Add(value4);
                            // Each optional parameter is added under the same test that put its
                            // fragment into the SQL, and each sets errorMsg to GetString(24218) to
                            // record that a filter was used.
                            if (!string.IsNullOrEmpty(siteid))
                            {
                                errorMsg = GetString(24218);
                                // The site id is bound with GetString(25208) on both sides of it,
                                // not bare.
                                SQLiteParameter value5 = new SQLiteParameter(GetString(29056), GetString(25208) + siteid + GetString(25208));
                                sQLiteCommand.Parameters.Add(value5);
                            }

                            if (!string.IsNullOrEmpty(start_time))
                            {
                                errorMsg = GetString(24218);
                                SQLiteParameter value6 = new SQLiteParameter(GetString(29080), start_time);
                                sQLiteCommand.Parameters.Add(value6);
                            }
                            if (!string.IsNullOrEmpty(userid))
                            {
                                errorMsg = GetString(24218);
                                SQLiteParameter value7 = new SQLiteParameter(GetString(29098), GetString(25208) + userid + GetString(25208));
                                SQLiteParameter value8 = new SQLiteParameter(GetString(29112), GetString(25208) + userid + GetString(25208));
                                // The user id is bound under four names, the third in URL-encoded
                                // form, so one filter value is compared in both plain and encoded
                                // shapes.
                                SQLiteParameter value9 = new SQLiteParameter(GetString(29128), GetString(25208) + HttpUtility.UrlEncode(userid) + GetString(25208));
                                SQLiteParameter value10 = new SQLiteParameter(GetString(29148), GetString(25208) + userid + GetString(25208));
                                sQLiteCommand.Parameters.Add(value7);
                                sQLiteCommand.Parameters.Add(value8);
                                sQLiteCommand.Parameters.Add(value9);
                                sQLiteCommand.Parameters.Add(value10);
                            }
                            // SQLiteDataAdapter.Fill places each result set of the batch in its
                            // own DataTable, in order.
                            DataSet dataSet = new DataSet();
                            SQLiteDataAdapter soliteData = new SQLiteDataAdapter(sQLiteCommand);
                            soliteData.Fill(dataSet);
                            // Fewer than three tables skips every result script, though
                            // SetLeaveMessagEllaTec still runs afterwards.
                            if (dataSet != null && dataSet.Tables.Count > 2)
                            {
                                DataTable dataTable1 = dataSet.Tables[0];
                                // Table 0 acts as a gate: when it has no rows, the rows of Table 1
                                // are not sent and stateSql keeps its starting value.
                                if (dataTable1.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dataSet.Tables[1].Rows)
                                    {
                                        JObject jobject = new JObject();
                                        jobject.Add(GetString(20800), dr[GetString(20800)].ToString());
                                        jobject.Add(GetString(29168), dr[GetString(29168)].ToString());
                                        jobject.Add(GetString(6800), dr[GetString(6800)].ToString());
                                        jobject.Add(GetString(29190), dr[GetString(29190)].ToString());
                                        jobject.Add(GetString(29204), dr[GetString(29204)].ToString());
                                        jobject.Add(GetString(27642), dr[GetString(27642)].ToString());
                                        jobject.Add(GetString(29222), dr[GetString(29222)].ToString());
                                        jobject.Add(GetString(29236), dr[GetString(29236)].ToString());
                                        jobject.Add(GetString(29252), dr[GetString(29252)].ToString());
                                        jobject.Add(GetString(27628), dr[GetString(27628)].ToString());
                                        jobject.Add(GetString(20840), dr[GetString(20840)].ToString());
                                        // Only this column is URL-decoded before it goes to the
                                        // page; all others are passed through as text.
                                        jobject.Add(GetString(20808), HttpUtility.UrlDecode(dr[GetString(20808)].ToString()));
                                        jobject.Add(GetString(29260), dr[GetString(29260)].ToString());
                                        jobject.Add(GetString(29276), dr[GetString(29276)].ToString());
                                        jobject.Add(GetString(25848), dr[GetString(25848)].ToString());
                                        jobject.Add(GetString(29298), dr[GetString(29298)].ToString());
                                        jobject.Add(GetString(29314), dr[GetString(29314)].ToString());
                                        jobject.Add(GetString(29332), dr[GetString(29332)].ToString());
                                        jobject.Add(GetString(29348), dr[GetString(29348)].ToString());
                                        jobject.Add(GetString(29384), dr[GetString(29384)].ToString());
                                        jobject.Add(GetString(25776), dr[GetString(25776)].ToString());
                                        jobject.Add(GetString(29420), dr[GetString(29420)].ToString());
                                        jobject.Add(GetString(29438), dr[GetString(29438)].ToString());
                                        jobject.Add(GetString(29446), dr[GetString(29446)].ToString());
                                        jobject.Add(GetString(29454), dr[GetString(29454)].ToString());
                                        jobject.Add(GetString(29462), dr[GetString(29462)].ToString());
                                        array.Add(jobject);
                                    }
                                    // The value sent after the array comes from the first row of
                                    // Table 2, so that table must hold at least one row whenever
                                    // Table 0 does.
                                    stateSql = dataSet.Tables[2].Rows[0][GetString(25262)].ToString();
                                    ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(string.Concat(new string[]
                                    {
                                        GetString(26154),
                                        JsonConvert.SerializeObject(array),
                                        GetString(22816),
                                        stateSql,
                                        GetString(1700)
                                    }));
                                }
                                // The fallback script runs only when no filter was given and
                                // stateSql still holds its starting value, for example an
                                // unfiltered query whose Table 0 is empty.
                                if (stateSql == GetString(22680) && errorMsg == GetString(22680))
                                {
                                    ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(29470));
                                }
                            }
                        }
                    }
                    // Reached only when the listing finished without an exception; it runs after
                    // the transaction block is disposed, still inside the connection block.
                    SetLeaveMessagEllaTec(GetString(29494));
                }
            }
            catch (Exception ex)
            {
                // On failure the page receives two scripts: GetString(22778) first, then the
                // error-message call.
                MyDebug.debug(ex);
                ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(22778));
                ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(1660) + JsonConvert.SerializeObject(GetString(8036)) + GetString(1700));
            }
        }

        /// <summary>
        /// Updates one message: builds the remark history, posts the change to a remote endpoint,
        /// then writes the record returned by the endpoint into SQLite and tells the page the
        /// result. It runs on the V8 handler's thread, so the page call waits for the HTTP round
        /// trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetLeavingMsg_new(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The reported result keeps the value of GetString(22680) unless the SQLite update
            // changes at least one row.
            string result = GetString(22680);
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                return;
            }

            // The first argument is JSON object text; the fields read below must all be present,
            // since each is read with ToString and this part is outside the try block.
            JObject json = JObject.Parse(e.Arguments[0].ToString());
            JArray remarkList = new JArray();
            string id = json[GetString(20800)].ToString();
            string state = json[GetString(29332)].ToString();
            string remark = json[GetString(29420)].ToString();
            string month = json[GetString(29314)].ToString();
            string remarkJson = "";
            // The month field is parsed as a date and rebuilt as the year followed by the month
            // number, with GetString(22680) placed before one-digit months: month 3 gives the year
            // text + GetString(22680) + "3", and month 11 gives the year text + "11".
            DateTime date = Convert.ToDateTime(month);
            string monthText = date.Month.ToString();
            month = date.Year.ToString() + (monthText.Length == 1 ? GetString(22680) + monthText : monthText);

            // A non-empty remark is appended as a new entry to the existing history (or to an
            // empty list); with no remark, the existing history is only re-serialized, and with
            // neither, remarkJson stays empty.
            if (remark != "")
            {
                if (json[GetString(29536)].ToString() != "")
                {
                    remarkList = JArray.Parse(json[GetString(29536)].ToString());
                }
                JObject remarkItem = new JObject();
                // The timestamp format GetString(29572) is the same one used later to format the
                // time written to SQLite.
                remarkItem.Add(GetString(29560), DateTime.Now.ToString(GetString(29572)));
                remarkItem.Add(GetString(29614), PublicData.Instance.InitData.Userid);
                remarkItem.Add(GetString(29626), remark);
                remarkList.Add(remarkItem);
                remarkJson = remarkList.ToString(Formatting.None);
            }
            else if (json[GetString(29536)].ToString() != "")
            {
                remarkList = JArray.Parse(json[GetString(29536)].ToString());
                remarkJson = remarkList.ToString(Formatting.None);
            }

            JObject postData = new JObject();
            postData.Add(GetString(20800), id);
            postData.Add(GetString(29332), state);
            postData.Add(GetString(29384), PublicData.Instance.InitData.Userid);
            postData.Add(GetString(29420), remark);
            postData.Add(GetString(29642), month);

            string siteId = PublicData.Instance.InitData.Siteid;
            // keyType 8 is used twice: as a value in the request URL, and as the start of the
            // encryption key, which becomes "8" + GetString(29856) + siteId.
            int keyType = 8;
            string url = string.Format(GetString(29664), GetString(29790), keyType, siteId);
            string key = keyType.ToString() + GetString(29856) + siteId;
            // The compact JSON body is encrypted with TorvoNo.EnString under that key before
            // posting; 30 is the last argument to HttpUtil.SendHttpPost.
            string response = HttpUtil.SendHttpPost(url, TorvoNo.EnString(postData.ToString(Formatting.None), key, EnumTorvoNoKey.NewSwtKey), 30);
            JObject reply = JObject.Parse(response);
            // A reply whose status field differs from GetString(22680) ends the method with no
            // script to the page, no log and no local write.
            if (reply[GetString(29876)].ToString() != GetString(22680))
            {
                return;
            }
            // The reply's data field holds JSON text, parsed again here to read the stored
            // record's id and time.
            JObject data = JObject.Parse(reply[GetString(29900)].ToString());
            string dataPath = PublicClass.GetRobotDataPath(PublicClass.currentSiteId + GetString(1706), GetString(27938));

            try
            {
                using (SQLiteConnection soliteConnection = new SQLiteConnection(GetString(1426) + dataPath))
                {
                    soliteConnection.Open();
                    using (SQLiteTransaction sqliteTransaction = soliteConnection.BeginTransaction())
                    {
                        using (SQLiteCommand sQLiteCommand = new SQLiteCommand(soliteConnection))
                        {
                            // The template is formatted with an empty argument list, so it may
                            // contain no {n} placeholders or string.Format throws.
                            sQLiteCommand.CommandText = string.Format(GetString(29912), new object[0]);
                            SQLiteParameter value1 = new SQLiteParameter(GetString(30238), data[GetString(20800)].ToString());
                            SQLiteParameter value2 = new SQLiteParameter(GetString(30248), PublicData.Instance.InitData.Userid);
                            SQLiteParameter value3 = new SQLiteParameter(GetString(29148), remarkJson);
                            // new DateTime(long) reads the returned value as ticks; the same raw
                            // number is also bound unconverted under GetString(30338).
                            DateTime time = new DateTime(long.Parse(data[GetString(30324)].ToString()));
                            SQLiteParameter value4 = new SQLiteParameter(GetString(30286), time.ToString(GetString(29572)));
                            SQLiteParameter value5 = new SQLiteParameter(GetString(30338), data[GetString(30324)].ToString());
                            SQLiteParameter value6 = new SQLiteParameter(GetString(29080), state);
                            sQLiteCommand.Parameters.Add(value1);
                            sQLiteCommand.Parameters.Add(value2);
                            sQLiteCommand.Parameters.Add(value3);
                            sQLiteCommand.Parameters.Add(value4);
                            sQLiteCommand.Parameters.Add(value5);
                            sQLiteCommand.Parameters.Add(value6);
                            // Any positive row count counts as success; zero rows leaves result
                            // unchanged.
                            if (sQLiteCommand.ExecuteNonQuery() > 0)
                            {
                                result = GetString(24218);
                            }
                            sqliteTransaction.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug(ex);
                ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(1660) + JsonConvert.SerializeObject(GetString(30352)) + GetString(1700));
            }
            // The operation log entry and the result script run whether or not the SQLite step
            // threw; after a failure the page gets the error script first and then the result with
            // its starting value.
            OperationLog.AddOperationLog(OperationType.XIUGAI, OperationContent.FANGKELIUYAN, "");
            ((HtmlUIForm)this.pForm).Chromium.Browser.GetFrame(GetString(1634)).ExecuteJavaScript(GetString(30370) + result + GetString(1700));
        }

        /// <summary>
        /// Sends one process message carrying strAction and a content object built from the current
        /// site id, user id and fixed GetString values; it is only called after a successful
        /// newer-style listing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetLeaveMessagEllaTec(string strAction)
        {
            try
            {
                JObject message = new JObject();
                message[GetString(30412)] = strAction;
                JObject content = new JObject();
                content.Add(GetString(6762), PublicData.Instance.InitData.Siteid);
                content.Add(GetString(29204), GetString(30428));
                content.Add(GetString(30434), PublicData.Instance.InitData.Userid);
                content.Add(GetString(30450), GetString(30468));
                // The content object is stored as compact JSON text inside message, so msgtext
                // carries that content encoded twice.
                message[GetString(30498)] = content.ToString(Formatting.None);
                ProcessMessage processMessage = new ProcessMessage();
                processMessage.msgtype = GetString(30468);
                processMessage.msgtext = JsonConvert.SerializeObject(message);
                // The sender id is the current process's main window handle as text; it is zero
                // when the process has no main window.
                processMessage.sendid = Process.GetCurrentProcess().MainWindowHandle.ToString();
                SendProcessMessage.Send(processMessage);
            }
            catch (Exception ex)
            {
                // Failures are logged with a prefix and not rethrown, so the caller cannot tell
                // whether the message was sent.
                MyDebug.debug(GetString(30510) + ex.ToString());
            }
        }

        /// <summary>
        /// Returns, as a string, the result of passing the index to
        /// btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA; every literal in this class goes
        /// through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetString(int index)
        {
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(index);
        }
    }
}
