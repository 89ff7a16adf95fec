/*
 * Pulls log data from the server one calendar month at a time and stores it in a local SQLite
 * database, then reads the stored rows back and reports them to a window as JSON. A single
 * BackgroundWorker runs in two phases chosen by the Msg field. StartUpload starts phase one, which
 * posts a compressed request per month, imports each returned stream with ImportLogStream and
 * records month totals with SaveLogEntry. When phase one completes with "OK", the completion
 * handler switches Msg and restarts the worker for phase two, which calls GetOperators and sends
 * the operators and log rows to _target. Every database method takes the same instance lock around
 * its connection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using Zoos_Http;
using System.Web;
using SolteTro.LR;
using SolteTro;
using SolteTro.LR.DS;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace LogUploader
{
    /// <summary>
    /// Owns one BackgroundWorker and one database lock, so one instance runs at most one phase at a
    /// time.
    /// </summary>
    internal class LogUploadWorker
    {

        /// <summary>
        /// Guards every database method of this instance; it is per instance, so two workers do not
        /// block each other.
        /// </summary>
        private Object keyslock = new Object();
        private BackgroundWorker dlaBgWorker = null;
        /// <summary>
        /// Phase selector read by Worker_DoWork and Worker_RunWorkerCompleted. StartUpload sets the
        /// first-phase marker and the completion handler sets "get_operators". Both handlers
        /// compare against these exact strings, so the literals must stay identical in all places.
        /// </summary>
        private string Msg = string.Empty;
        /// <summary>
        /// Destination handed to every SendWindowMessage call.
        /// </summary>
        private object _target;
        private object _querySkey;
        private DateTime _beginDate;
        private DateTime _endDate;
        /// <summary>
        /// Used in phase two as the key filter for GetOperators, not as the query parameter.
        /// </summary>
        private object _skey;
        private object _ver;
        /// <summary>
        /// Only stores the arguments and wires the handlers; no work starts until StartUpload is
        /// called.
        /// </summary>
        public LogUploadWorker(string s_type, DateTime dt1, DateTime dt2, string skey, string ver, string querySkey)
        {
            _querySkey = querySkey;
            _target = s_type;
            _beginDate = dt1;
            _endDate = dt2;
            _skey = skey;
            _ver = ver;
            dlaBgWorker = new BackgroundWorker();
            dlaBgWorker.WorkerSupportsCancellation = true;
            // Both handlers must be attached before the first RunWorkerAsync, because the chain of
            // phases depends on RunWorkerCompleted firing.
            dlaBgWorker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            dlaBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }
        /// <summary>
        /// Starts phase one unless a run is in progress, in which case the call is ignored without
        /// any notice.
        /// </summary>
        public void StartUpload()
        {
            if (dlaBgWorker.IsBusy)
            {
                return;
            }
            // Resetting Msg here makes every new run begin with the download phase, even after an
            // earlier run left Msg at "get_operators".
            Msg = "正在處理上一次請求...";
            // Only the two dates are read in phase one; skey and ver are read from the fields in
            // phase two.
            dlaBgWorker.RunWorkerAsync(new object[] { _beginDate, _endDate, _skey, _ver });
        }
        /// <summary>
        /// Runs on a pool thread. The result is an object array whose first item is "OK" or
        /// "ERROR". An ERROR array also carries the month or time of the failure and a message.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            StreamReader sr = null;
            object[] d = (object[])e.Argument;
            try
            {
                // Phase two reads the date range and the query key from the argument array built
                // in Worker_RunWorkerCompleted.
                if (Msg == "get_operators")
                {
                    DateTime dt2 = (DateTime)d[0];
                    DateTime dt3 = (DateTime)d[1];
                    string skey = d[2].ToString();
                    // The argument-array key becomes @skey, and the _skey and _ver fields become
                    // the optional SQL filters.
                    SolteTro.LR.DS.DSLog ds2 = GetOperators(dt2, dt3, skey, (string)_skey, (string)_ver);
                    e.Result = new object[] { "OK", ds2 };
                }
                else
                {
                    DateTime dt4 = (DateTime)d[0];
                    DateTime dt5 = (DateTime)d[1];
                    // An unset date cancels the run, and the completion handler reports this as a
                    // cancel message.
                    if (dt4 == DateTime.MinValue || dt5 == DateTime.MinValue)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        string website_server_url = null;
                        // dt4 is moved to the first day of its month on each pass. The second
                        // clause lets a range that starts later in the same month than it ends
                        // still run once. For example, Mar 20 to Mar 10 runs March. Jan 15 to Mar
                        // 10 runs Jan 1, Feb 1 and Mar 1, then stops at Apr 1, whose month 4 is
                        // past 3.
                        while (dt4 <= dt5 || (dt4.Year == dt5.Year && dt4.Month <= dt5.Month))
                        {
                            // The normalised date becomes both the month key sent in ticks and the
                            // key d used in tb_all, so both must stay aligned to day 1.
                            dt4 = new DateTime(dt4.Year, dt4.Month, 1);
                            HttpHandler hh = new HttpHandler();
                            // 3 * 60 = 180, in the handler's own timeout unit. A new handler is
                            // built for each month, so the headers and the error state do not
                            // carry over between months.
                            hh.Timeout = 3 * 60;
                            hh.PostMode = 2;
                            hh.KeepAlive = true;
                            using (MemoryStream ms = new MemoryStream())
                            using (StreamWriter sw = new StreamWriter(ms))
                            {
                                // The request body is line-based: encrypted site id, encrypted
                                // month ticks, the phase string, two stored values, then the
                                // serial number. The order must match what the server reads.
                                sw.WriteLine(CommonClass.LREncrypt.Encrypt(SolteTro.LR.PublicData.siteid, (string)AppConfig.ResourceReleaser.HTcmRVfTs8j));
                                sw.WriteLine(CommonClass.LREncrypt.Encrypt(dt4.Ticks.ToString(), (string)AppConfig.ResourceReleaser.HTcmRVfTs8j));
                                sw.WriteLine(Msg);

                                // Null means the database path could not be resolved or the query
                                // threw. The whole run stops at this month with an error.
                                object[] result = QueryLogRow(dt4);
                                if (result == null)
                                {
                                    e.Result = new object[] { "ERROR", dt4, LookupString(292374) };
                                    return;
                                }
                                // Columns 6 and 5 of the stored tb_all row are written in that
                                // order. A month with no stored row yields the zero array, so "0"
                                // is sent for both.
                                if (Msg == "正在處理上一次請求...")
                                {
                                    sw.WriteLine(result[6]);
                                    sw.WriteLine(result[5]);
                                }
                                sw.WriteLine(SolteTro.LR.PublicData.Instance.sn);
                                // Flushing pushes the buffered text into ms before it is
                                // compressed. Without it the compressed body could be short or
                                // empty.
                                sw.Flush();

                                MemoryStream ms3 = new MemoryStream();
                                // Compression happens inside the using block because disposing the
                                // StreamWriter also closes ms.
                                SolteTro.ZipClass.CompressStream(ms, ms3);
                                hh.AddPostZipFile(LookupString(185062), ms3);
                            }
                            website_server_url = SolteTro.LR.PublicData.Instance.serverurl + "message/bkuplog_download.asp";
                            // The response stream is kept in sr so the finally block can close the
                            // stream of the last request.
                            sr = (StreamReader)hh.GetUrlStream(website_server_url + AppConfig.ResourceReleaser.JximcGi73og());

                            if (hh.Error)
                            {
                                e.Result = new object[] { "ERROR", dt4, hh.ErrorMsg };
                                return;
                            }

                            // The status header decides success. A missing header, a transport
                            // error, or a value not ending in "true" or "TRUE" ends the whole loop
                            // with an ERROR result for this month.
                            string headstr = hh.Headers["status"];

                            if (string.IsNullOrEmpty(headstr))
                            {
                                e.Result = new object[] { "ERROR", dt4, "缺少status參數" };
                                return;
                            }
                            if (headstr.EndsWith("true") || headstr.EndsWith("TRUE"))
                            {
                                // The decompressed body is imported only when it has content, so
                                // an empty month leaves the database and its tb_all totals
                                // untouched.
                                MemoryStream mok = (MemoryStream)hh.jieya_Stream(sr, false);
                                if (mok.Length > 0)
                                {
                                    ImportLogStream(mok);

                                    // Totals are saved only when the status equals one specific
                                    // value. The "ver" header is stored as t1 and the header named
                                    // like the upload file is stored as t2.
                                    if (headstr == LookupString(292484))
                                    {
                                        SaveLogEntry(dt4, new object[] { SolteTro.CheckData.Check_Int(hh.Headers["ver"]), SolteTro.CheckData.Check_Long(hh.Headers[LookupString(185062)]) });
                                    }
                                }
                            }
                            else
                            {
                                // A status that does not end in true is passed back as the error
                                // message.
                                e.Result = new object[] { "ERROR", dt4, headstr };
                                return;
                            }
                            // Moving to the next month happens only after a successful month, so
                            // months after the first failure are never requested.
                            dt4 = dt4.AddMonths(1);
                        }

                        // Reached only when every month in the range succeeded.
                        e.Result = new object[] { "OK" };
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast of the argument array, is turned into an
                // ERROR result stamped with the current time, so e.Error stays null for these
                // failures.
                e.Result = new object[] { "ERROR", DateTime.Now, ex.Message };
            }
            finally
            {
                // Only the last response stream is still referenced here.
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }
        }
        /// <summary>
        /// Runs after each phase. It either chains phase two or turns the outcome into a JSON
        /// window message for _target.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancel comes only from the unset-date check and is reported with a fixed error
                // text, not the dates.
                if (e.Cancelled)
                {
                    JObject cancelobj = new JObject();
                    cancelobj.Add("errmsg", (string)RuntimeInfo.p3DWtGNiUpYsuyibnh.dPGA5e8uyr());
                    ClientReporting.ReportExporter.SendWindowMessage(_target, LookupString(418806), JsonConvert.SerializeObject(cancelobj));
                    return;
                }
                // Only exceptions that escape DoWork reach e.Error, and DoWork catches its own, so
                // this branch is a fallback.
                if (e.Error != null)
                {
                    JObject cancelobj = new JObject();
                    cancelobj.Add("errmsg", e.Error.Message);
                    ClientReporting.ReportExporter.SendWindowMessage(_target, LookupString(418806), JsonConvert.SerializeObject(cancelobj));
                    SolteTro.LR.MyDeBug.debug("下載log失敗：" + e.Error.ToString());
                    return;
                }
                // The first item is "OK" or "ERROR", as built in Worker_DoWork.
                object[] res = (object[])e.Result;
                if (res[0].ToString() == "OK")
                {
                    // After a successful phase one, the worker is restarted for phase two. This
                    // relies on BackgroundWorker no longer reporting busy when RunWorkerCompleted
                    // fires.
                    if (Msg == "正在處理上一次請求...")
                    {
                        Msg = "get_operators";
                        // This array has three items, with the query key third, matching what the
                        // phase-two branch of DoWork reads.
                        dlaBgWorker.RunWorkerAsync(new object[] { _beginDate, _endDate, _querySkey });
                    }
                    else if (Msg == "get_operators")
                    {
                        // GetOperators returns a possibly empty data set rather than null, so this
                        // cast and the loops below still run when the database is missing.
                        SolteTro.LR.DS.DSLog ds = (SolteTro.LR.DS.DSLog)res[1];

                        JArray onames = new JArray();
                        JArray onameips = new JArray();

                        JObject rjobj = new JObject();
                        try
                        {
                            // Operator names are already unique, because GetOperators adds each
                            // name to tb_operators only once.
                            foreach (DataRow rw in ds.tb_operators)
                            {
                                onames.Add(rw["oname"].ToString());
                            }
                            // Each log row becomes one JSON object with all values turned into
                            // strings, so DBNull becomes an empty string.
                            foreach (DataRow rw in ds.tb_log)
                            {
                                var ipobj = new JObject();
                                ipobj.Add(LookupString(33864), rw[LookupString(33864)].ToString());
                                ipobj.Add(LookupString(33872), rw[LookupString(33872)].ToString());
                                ipobj.Add(LookupString(156612), rw[LookupString(156612)].ToString());
                                ipobj.Add(LookupString(156442), rw[LookupString(156442)].ToString());
                                ipobj.Add("iplist", rw["iplist"].ToString());
                                ipobj.Add("lut", rw["lut"].ToString());
                                ipobj.Add(LookupString(292310), rw[LookupString(292310)].ToString());
                                ipobj.Add(LookupString(292322), rw[LookupString(292322)].ToString());
                                ipobj.Add(LookupString(292334), rw[LookupString(292334)].ToString());
                                ipobj.Add(LookupString(292346), rw[LookupString(292346)].ToString());
                                ipobj.Add(LookupString(205302), rw[LookupString(205302)].ToString());
                                ipobj.Add("oname", rw["oname"].ToString());
                                ipobj.Add("begin_date", rw["begin_date"].ToString());

                                onameips.Add(ipobj);
                            }
                            rjobj.Add("oname", onames);
                            rjobj.Add("oipmac", onameips);
                            // On success the status key carries one value. The catch below writes
                            // the same key with another value, so the receiver can tell a partial
                            // result from a complete one.
                            rjobj.Add(LookupString(151360), LookupString(151378));
                        }
                        catch (Exception ex)
                        {
                            string errmsg = ex.ToString();
                            SolteTro.LR.MyDeBug.debug("下載log失敗：" + errmsg);
                            // Rows and names added before the exception are still sent with this
                            // failure status.
                            rjobj.Add(LookupString(151360), LookupString(151466));
                        }

                        // The phase-two result goes out under a different message id from the
                        // error messages.
                        ClientReporting.ReportExporter.SendWindowMessage(_target, LookupString(418920), JsonConvert.SerializeObject(rjobj));
                    }
                }
                else
                {
                    // An ERROR result from either phase sends the same fixed error text as a
                    // cancel. The month and the message in res[2] are not forwarded, only logged
                    // nowhere here.
                    JObject cancelobj = new JObject();
                    cancelobj.Add("errmsg", (string)RuntimeInfo.p3DWtGNiUpYsuyibnh.dPGA5e8uyr());
                    ClientReporting.ReportExporter.SendWindowMessage(_target, LookupString(418806), JsonConvert.SerializeObject(cancelobj));
                    return;
                }
            }
            catch (Exception ex)
            {
                SolteTro.LR.MyDeBug.debug("下載log失敗：" + ex.ToString());
            }
        }
        //寫入資料庫 
        public string ImportLogStream(Stream mok)
        {
            // A null path makes this return null, while a database failure returns "ERROR" and
            // success returns "OK". The only caller here ignores the value.
            string databaseLogPath = GetDatabaseLogPath();

            if (databaseLogPath == null)
            {
                return null;
            }

            //using 陳述式可確保即使拋出例外狀況，也一定會呼叫物件的 Dispose。
            try
            {
                // The lock is released in finally, so a throwing import still frees other database
                // calls.
                EnterSyncLock();

                using (SQLiteConnection cn = new SQLiteConnection((string)AppConfig.ResourceReleaser.HtLmczEp9Hv(databaseLogPath)))
                {
                    cn.Open();
                    // All lines of one stream go into one transaction. An exception before Commit
                    // leaves it uncommitted, so one bad line discards the whole stream's rows.
                    using (SQLiteTransaction tn = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cm = new SQLiteCommand(cn))
                        {
                            // Thirteen parameters are created once and reused for every line. Each
                            // line only reassigns their values before executing the same command
                            // text.
                            SQLiteParameter para_c1 = new SQLiteParameter(LookupString(44500), System.Data.DbType.String);
                            SQLiteParameter para_c2 = new SQLiteParameter(LookupString(213644), System.Data.DbType.String);
                            SQLiteParameter para_c3 = new SQLiteParameter(LookupString(213656), System.Data.DbType.String);
                            SQLiteParameter para_c4 = new SQLiteParameter("@skey", System.Data.DbType.String);
                            SQLiteParameter para_c5 = new SQLiteParameter(LookupString(293220), System.Data.DbType.String);
                            SQLiteParameter para_c6 = new SQLiteParameter(LookupString(293234), System.Data.DbType.String);
                            SQLiteParameter para_c7 = new SQLiteParameter(LookupString(293248), System.Data.DbType.String);
                            SQLiteParameter para_c8 = new SQLiteParameter(LookupString(293262), System.Data.DbType.String);
                            SQLiteParameter para_c9 = new SQLiteParameter(LookupString(293276), System.Data.DbType.String);
                            SQLiteParameter para_c10 = new SQLiteParameter(LookupString(293290), System.Data.DbType.String);
                            SQLiteParameter para_c11 = new SQLiteParameter(LookupString(293304), System.Data.DbType.String);
                            SQLiteParameter para_c12 = new SQLiteParameter(LookupString(44584), System.Data.DbType.String);
                            SQLiteParameter para_c13 = new SQLiteParameter(LookupString(293322), System.Data.DbType.DateTime);

                            cm.Parameters.Add(para_c1);
                            cm.Parameters.Add(para_c2);
                            cm.Parameters.Add(para_c3);
                            cm.Parameters.Add(para_c4);
                            cm.Parameters.Add(para_c5);
                            cm.Parameters.Add(para_c6);
                            cm.Parameters.Add(para_c7);
                            cm.Parameters.Add(para_c8);
                            cm.Parameters.Add(para_c9);
                            cm.Parameters.Add(para_c10);
                            cm.Parameters.Add(para_c11);
                            cm.Parameters.Add(para_c12);
                            cm.Parameters.Add(para_c13);
                            // The insert statement is resolved by id and must name the same
                            // parameters added above.
                            cm.CommandText = LookupString(293340);
                            char[] cs = new char[1];
                            cs[0] = ' ';
                            //***********************************************************************
                            //規則：可用空白' '拆分出字串，每一串(Value)再用HttpUtility.UrlDecode轉譯
                            //***********************************************************************
                            using (StreamReader sr = new StreamReader(mok, Encoding.UTF8))
                            {
                                string line = "";
                                string[] lr;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // Splitting on a single space means values may contain no raw
                                    // spaces. That is why each field is URL-decoded, and UrlDecode
                                    // also turns '+' into a space.
                                    lr = line.Split(cs);

                                    // Lines with fewer than nine fields are skipped silently, and
                                    // fields after the ninth are ignored.
                                    if (lr.Length >= 9)
                                    {
                                        // The fields are not mapped in order. Field 0 goes to the
                                        // twelfth parameter, field 1 to @skey, fields 2 to 4 to
                                        // the first three parameters, fields 6 to 8 to the fifth,
                                        // sixth and eleventh, and field 5 becomes the date.
                                        para_c1.Value = HttpUtility.UrlDecode(lr[2]);
                                        para_c2.Value = HttpUtility.UrlDecode(lr[3]);
                                        para_c3.Value = HttpUtility.UrlDecode(lr[4]);
                                        para_c4.Value = HttpUtility.UrlDecode(lr[1]);
                                        para_c5.Value = HttpUtility.UrlDecode(lr[6]);
                                        para_c6.Value = HttpUtility.UrlDecode(lr[7]);
                                        // Four of the columns are always stored as empty strings
                                        // from this source.
                                        para_c7.Value = "";
                                        para_c8.Value = "";
                                        para_c9.Value = "";
                                        para_c10.Value = "";
                                        para_c11.Value = HttpUtility.UrlDecode(lr[8]);
                                        para_c12.Value = HttpUtility.UrlDecode(lr[0]);
                                        // Field 5 holds ticks. new DateTime throws for a negative
                                        // value or one beyond DateTime.MaxValue, which aborts the
                                        // transaction.
                                        para_c13.Value = new DateTime(SolteTro.CheckData.Check_Long(lr[5]));

                                        cm.ExecuteNonQuery();
                                    }
                                }
                            }
                        }

                        // Disposing the StreamReader above also closed mok, so the caller cannot
                        // reread the stream after this call.
                        tn.Commit();
                    }
                    // Returning inside the using blocks still runs the finally, so the lock is
                    // released on this path too.
                    return "OK";
                }
            }
            catch (Exception ex)
            {
                SolteTro.LR.MyDeBug.debug("下載log配置失敗：" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }

            // Reached only after a logged exception.
            return "ERROR";
        }

        /// <summary>
        /// Returns the first tb_all row for the given month as nine values. It returns nine zeros
        /// when no row exists and null when the path is missing or the query throws.
        /// </summary>
        public object[] QueryLogRow(DateTime sky)
        {
            string databaseLogPath = GetDatabaseLogPath();

            if (databaseLogPath == null)
            {
                return null;
            }

            try
            {
                EnterSyncLock();
                using (SQLiteConnection cn = new SQLiteConnection((string)AppConfig.ResourceReleaser.HtLmczEp9Hv(databaseLogPath)))
                {
                    cn.Open();
                    using (SQLiteCommand cm = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para_d1 = new SQLiteParameter("@d1", System.Data.DbType.DateTime);
                        cm.Parameters.Add(para_d1);

                        para_d1.Value = sky;
                        // d holds the first-of-month dates used by Worker_DoWork and SaveLogEntry,
                        // so an exact match finds a month only if the same normalised value was
                        // stored.
                        cm.CommandText = "select * from tb_all where d=@d1";
                        using (SQLiteDataReader dr = cm.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                object[] obj = new object[9];
                                obj[0] = dr.GetValue(0);
                                obj[1] = dr.GetValue(1);
                                obj[2] = dr.GetValue(2);
                                obj[3] = dr.GetValue(3);
                                obj[4] = dr.GetValue(4);
                                obj[5] = dr.GetValue(5);
                                obj[6] = dr.GetValue(6);
                                obj[7] = dr.GetValue(7);
                                obj[8] = dr.GetValue(8);
                                // Only the first matching row is read. Returning inside the loop
                                // still disposes the reader and connection and releases the lock.
                                return obj;
                            }
                        }
                    }
                }
                // Numeric zeros rather than null keep the caller on its normal path for a month
                // never stored.
                return new object[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            }
            catch (Exception ex)
            {
                SolteTro.LR.MyDeBug.debug(LookupString(419010) + ex.ToString());
                // Null here is the caller's only signal of failure, and it makes Worker_DoWork
                // stop the run.
                return null;
            }
            finally
            {
                ExitSyncLock();
            }
        }
        /// <summary>
        /// Upsert of the month totals: t1 receives sum_list[0] as Int32 and t2 receives sum_list[1]
        /// as Int64. Returns "OK" only when exactly one row was affected, and null when the path is
        /// missing.
        /// </summary>
        public string SaveLogEntry(DateTime sky2, object[] sum_list)
        {//備份整月日誌
            string databaseLogPath = GetDatabaseLogPath();

            if (databaseLogPath == null)
            {
                return null;
            }

            try
            {
                EnterSyncLock();
                using (SQLiteConnection cn = new SQLiteConnection((string)AppConfig.ResourceReleaser.HtLmczEp9Hv(databaseLogPath)))
                {
                    cn.Open();
                    using (SQLiteCommand cm = new SQLiteCommand(cn))
                    {
                        SQLiteParameter para_d1 = new SQLiteParameter("@d1", System.Data.DbType.DateTime);
                        SQLiteParameter para_t1 = new SQLiteParameter("@t1", System.Data.DbType.Int32);
                        SQLiteParameter para_t2 = new SQLiteParameter("@t2", System.Data.DbType.Int64);
                        cm.Parameters.Add(para_d1);
                        cm.Parameters.Add(para_t1);
                        cm.Parameters.Add(para_t2);

                        para_d1.Value = sky2;
                        para_t1.Value = sum_list[0];
                        para_t2.Value = sum_list[1];
                        // The update is tried first so an existing month is overwritten instead of
                        // duplicated.
                        cm.CommandText = "update tb_all set t1=@t1,t2=@t2 where d=@d1";
                        int cnt = cm.ExecuteNonQuery();
                        // Zero updated rows means the month is new, and the same parameters are
                        // reused for the insert.
                        if (cnt == 0)
                        {
                            cm.CommandText = "insert into tb_all(d,t1,t2) values(@d1,@t1,@t2)";
                            cnt = cm.ExecuteNonQuery();
                        }
                        // If several rows share the same d, the update changes them all but cnt is
                        // above 1, so the method reports "ERROR".
                        if (cnt == 1)
                        {
                            return "OK";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SolteTro.LR.MyDeBug.debug(LookupString(419066) + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            // Also reached when the count was not exactly one, not only after an exception.
            return "ERROR";
        }

        /// <summary>
        /// Builds the per-site path under the user's Documents folder and creates the folders as
        /// needed. It seeds the database from the install folder when the file is missing. Every
        /// call in this class uses the default _active of true.
        /// </summary>
        private string GetDatabaseLogPath(bool _active = true)
        {

            try
            {
                //mydocument
                string toFilePath1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + (string)ContextServices.ContextProvider.mo6m02jScIV() + LookupString(47066);
                // Each level is created separately so a fresh profile gets the full folder chain
                // before the file check.
                if (!Directory.Exists(toFilePath1))
                {
                    Directory.CreateDirectory(toFilePath1);
                }
                // The site id keeps separate databases for different websites on one machine.
                toFilePath1 = toFilePath1 + SolteTro.LR.Properties.Settings.Default.websiteid + "\\";
                if (!Directory.Exists(toFilePath1))
                {
                    Directory.CreateDirectory(toFilePath1);
                }
                toFilePath1 = toFilePath1 + LookupString(294550);

                // A missing file is replaced by a copy of log.db3 from the application's startup
                // folder. This branch returns before the attribute check below.
                if (!File.Exists(toFilePath1) && _active)
                {
                    //已安裝目錄
                    string fromFilePath = System.Windows.Forms.Application.StartupPath + "\\log.db3";

                    // If the template is missing, File.Copy throws and the catch returns null,
                    // which callers treat as no database.
                    File.Copy(fromFilePath, toFilePath1);
                    return toFilePath1;
                }
                // Reached only when _active is false, which the callers here never pass.
                if (!File.Exists(toFilePath1))
                {
                    return null;
                }
                // The test is an exact comparison, so any extra attribute such as ReadOnly or
                // Archive resets the file to Normal before it is opened for writing.
                if (File.GetAttributes(toFilePath1) != FileAttributes.Normal)
                {
                    File.SetAttributes(toFilePath1, FileAttributes.Normal);
                }
                return toFilePath1;
            }
            catch (Exception ex)
            {
                SolteTro.LR.MyDeBug.debug(LookupString(419128) + ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Reads the stored log rows for a date range and key into a DSLog, turning action codes
        /// into labels and collecting the distinct operator names. It returns an empty data set
        /// when the path is missing, and the rows read so far when a query error occurs.
        /// </summary>
        private SolteTro.LR.DS.DSLog GetOperators(DateTime dt2, DateTime dt3, string skey, string filterKey, string ver)
        {
            SolteTro.LR.DS.DSLog ds = new SolteTro.LR.DS.DSLog();
            string databaseLogPath = GetDatabaseLogPath();

            if (databaseLogPath == null)
            {
                return ds;
            }

            try
            {
                EnterSyncLock();
                using (SQLiteConnection cn2 = new SQLiteConnection((string)AppConfig.ResourceReleaser.HtLmczEp9Hv(databaseLogPath)))
                {
                    cn2.Open();
                    using (SQLiteCommand cm = new SQLiteCommand(cn2))
                    {
                        SQLiteParameter para_dt2 = new SQLiteParameter("@dt2", System.Data.DbType.DateTime);
                        SQLiteParameter para_dt3 = new SQLiteParameter("@dt3", System.Data.DbType.DateTime);
                        SQLiteParameter para_skey = new SQLiteParameter("@skey", System.Data.DbType.String);
                        // The optional filters are pasted into the SQL text, so each value goes
                        // through sqliteEscape first. Empty values add no clause.
                        string keyFilter = "";
                        string verFilter = "";
                        if (!string.IsNullOrEmpty(filterKey))
                        {
                            keyFilter = LookupString(292598) + SolteTro.CheckData.sqliteEscape(filterKey) + LookupString(292632);
                        }

                        if (!string.IsNullOrEmpty(ver))
                        {
                            // The version value is inserted twice into its clause.
                            verFilter = LookupString(292642) + SolteTro.CheckData.sqliteEscape(ver) + LookupString(292678) + SolteTro.CheckData.sqliteEscape(ver) + LookupString(163232);
                        }

                        cm.Parameters.Add(para_dt2);
                        cm.Parameters.Add(para_dt3);
                        cm.Parameters.Add(para_skey);

                        para_dt2.Value = dt2;
                        para_dt3.Value = dt3;
                        para_skey.Value = skey;

                        // The final text is a resolved prefix, the optional filters, then a
                        // resolved suffix, so each filter fragment must fit between them.
                        cm.CommandText = LookupString(292716) + keyFilter + verFilter + LookupString(293104);

                        using (SQLiteDataReader dr2 = cm.ExecuteReader())
                        {
                            while (dr2.Read())
                            {
                                DataRow row = ds.tb_log.Newtb_logRow();

                                // The raw action code is kept for the checks below, while the row
                                // stores its translated label from CheckTool.
                                string action = dr2[LookupString(156442)].ToString();
                                row[LookupString(33864)] = dr2[LookupString(33864)];
                                row[LookupString(33872)] = dr2[LookupString(33872)];
                                row[LookupString(156612)] = dr2[LookupString(156612)];
                                row[LookupString(156442)] = CheckTool(action);
                                row["iplist"] = dr2["iplist"];
                                row["lut"] = dr2["lut"];

                                // For one particular action, the '|' lists in iplist and lut are
                                // rebuilt with prefixes. For example, "a|b|c" becomes P1+"a"
                                // followed by P2+"b" and P2+"c", where P1 and P2 are the two
                                // resolved prefixes.
                                if (action == LookupString(293140))
                                {
                                    string[] lp = dr2["iplist"].ToString().Split('|');
                                    for (int n = 0; n < lp.Length; n++)
                                    {
                                        if (n == 0)
                                        {
                                            // An empty source stays empty, because Split on ""
                                            // yields one empty item and the n == 0 branch stores
                                            // "".
                                            row["iplist"] = string.IsNullOrEmpty(dr2["iplist"].ToString()) ? "" : LookupString(293158) + lp[n];
                                        }
                                        else
                                        {
                                            row["iplist"] = row["iplist"] + (string.IsNullOrEmpty(dr2["iplist"].ToString()) ? "" : LookupString(293174) + lp[n]);
                                        }
                                    }

                                    string[] cp = dr2["lut"].ToString().Split('|');
                                    for (int n = 0; n < cp.Length; n++)
                                    {
                                        if (n == 0)
                                        {
                                            row["lut"] = string.IsNullOrEmpty(dr2["lut"].ToString()) ? "" : LookupString(293158) + cp[n];
                                        }
                                        else
                                        {
                                            row["lut"] = row["lut"] + (string.IsNullOrEmpty(dr2["lut"].ToString()) ? "" : LookupString(293174) + cp[n]);
                                        }
                                    }
                                }

                                row[LookupString(292310)] = dr2[LookupString(292310)];
                                row[LookupString(292322)] = dr2[LookupString(292322)];
                                row[LookupString(292334)] = dr2[LookupString(292334)];
                                row[LookupString(292346)] = dr2[LookupString(292346)];
                                // This column gets the same first-item prefix only when it is
                                // non-empty.
                                row[LookupString(205302)] = string.IsNullOrEmpty(dr2[LookupString(205302)].ToString()) ? "" : LookupString(293158) + dr2[LookupString(205302)];
                                // For that same action, the displayed operator name is replaced by
                                // a label, but tb_operators below still receives the raw name.
                                row["oname"] = action == LookupString(293140) ? (object)UiLabels.GrFxASsfGSsmWiwRIWV.ugrKYNvtOee() : dr2["oname"];
                                row["begin_date"] = SolteTro.CheckData.Check_DateTime(dr2["begin_date"]);

                                ds.tb_log.Rows.Add(row);

                                // FindByoname keeps each raw operator name once in tb_operators,
                                // however many log rows it has.
                                if (ds.tb_operators.FindByoname(dr2["oname"].ToString()) == null)
                                {
                                    ds.tb_operators.Rows.Add(new object[] { dr2["oname"].ToString() });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows added before the exception stay in ds and are returned.
                SolteTro.LR.MyDeBug.debug(LookupString(419174) + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            return ds;
        }

        /// <summary>
        /// Maps a stored action code to its display label. Null or an unknown code gives an empty
        /// string, and a DBNull value read as ToString also arrives here as "".
        /// </summary>
        private string CheckTool(string msg)
        {
            string result = "";
            if (msg == null)
            {
                return result;
            }
            // The codes are compared exactly and the first match wins.
            if (msg == LookupString(294638)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.cancelmac;
            else if (msg == LookupString(294660)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.edit1;
            else if (msg == LookupString(294674)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.editiplist;
            else if (msg == LookupString(294698)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.editmaclist;
            else if (msg == LookupString(156632)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.edit;
            else if (msg == LookupString(156658)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.del;
            else if (msg == LookupString(34814)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.@add;
            else if (msg == LookupString(293140)) result = (string)UiLabels.GrFxASsfGSsmWiwRIWV.bindklk;
            return result;
        }

        /// <summary>
        /// Every table, column, parameter, message id and SQL fragment used by number in this class
        /// is resolved here at run time.
        /// </summary>
        private static string LookupString(int id)
        {
            return (string)KeyLookup.ResourceLookup.huNoyAPPqiV(id);
        }

        /// <summary>
        /// Monitor is reentrant, so the same thread may enter twice as long as each Enter has a
        /// matching Exit.
        /// </summary>
        public void EnterSyncLock()
        {
            Monitor.Enter(keyslock);
        }

        /// <summary>
        /// Must be called on the thread that entered, after a matching EnterSyncLock. Otherwise
        /// Monitor.Exit throws SynchronizationLockException.
        /// </summary>
        public void ExitSyncLock()
        {
            Monitor.Exit(keyslock);
        }
    }
}
