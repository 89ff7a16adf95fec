/*
 * Pulls log records month by month from a remote server into a local SQLite file, then queries
 * that file and sends filtered log entries back as JSON, all on one BackgroundWorker.
 * PollWorkerStatus starts a sync pass. In that pass Worker_DoWork posts one compressed request per
 * calendar month, imports each returned record stream and may save that month's summary. When it
 * succeeds, Worker_RunWorkerCompleted switches the shared mode field to the query value and
 * restarts the same worker, whose second pass reads matching rows into a DSLog that the handler
 * turns into the reply. The mode field alone tells the two passes apart, so it is set before each
 * RunWorkerAsync call; a cancelled, failed or errored pass ends the chain with a reply under
 * resource 416502. Each database method opens its own connection under the per-instance syncRoot
 * monitor and returns early when no database path is available.
 */
using System;

namespace DataSync {
    internal partial class LogExporter {
        /// <summary>
        /// Holds the resource string naming the current pass. PollWorkerStatus sets it to resource
        /// 291080 for the sync pass, and the completion handler switches it to resource 43684 for
        /// the query pass. DoWork reads it to pick its branch and also writes it into every sync
        /// request body.
        /// </summary>
        object mode;
        /// <summary>
        /// The single BackgroundWorker reused by both passes. It is typed as object and reached
        /// only through the static cast helpers at the end of the class.
        /// </summary>
        object worker;
        /// <summary>
        /// Start of the sync range and lower bound of the log query; it is passed as worker
        /// argument 0 in both passes.
        /// </summary>
        DateTime startDate;
        /// <summary>
        /// End of the sync range and upper bound of the log query; it is passed as worker argument
        /// 1 in both passes.
        /// </summary>
        DateTime endDate;
        /// <summary>
        /// DoWork passes this to QueryLogs as the operator name, reading the field rather than the
        /// worker argument. In the sync pass it also travels as argument 2, which the sync branch
        /// does not read.
        /// </summary>
        object queryValue;
        /// <summary>
        /// DoWork passes this to QueryLogs as the keyword, again from the field. It is argument 3
        /// of the sync pass, which the sync branch does not read.
        /// </summary>
        object filterText;
        /// <summary>
        /// Sent as argument 2 of the query pass, where DoWork converts it with ToString into the
        /// key bound to the third query parameter.
        /// </summary>
        object followUpValue;
        /// <summary>
        /// First argument of every SendReply call, so all replies from this instance go to the
        /// target given to the constructor.
        /// </summary>
        object replyTarget;
        /// <summary>
        /// Monitor object for AcquireSyncLock and ReleaseSyncLock. Because it is per instance, it
        /// serializes database access only among callers that use the same LogExporter.
        /// </summary>
        object syncRoot;
        /// <summary>
        /// Static lookup from operation code to switch position. GetOperationText builds it on
        /// first use, and every instance then shares it.
        /// </summary>
        static System.Collections.Generic.Dictionary<string, int> operationIndex;
        /// <summary>
        /// Stores the range and filter values and wires the worker. No work starts until
        /// PollWorkerStatus is called.
        /// </summary>
        public LogExporter(string target, DateTime start, DateTime end, string query, string filter, string followUp) {
            // Runs before any field of the instance is assigned.
            PrepareEnvironment();
            // Starting empty, mode matches neither pass value until PollWorkerStatus assigns it.
            mode = string.Empty;
            // Created before the worker exists, so no database method can run without a monitor
            // object to lock.
            syncRoot = new object();
            NQbj9oiSsQ3krAG1Gnsl(this);
            startDate = start;
            endDate = end;
            queryValue = query;
            filterText = filter;
            followUpValue = followUp;
            replyTarget = target;
            worker = new System.ComponentModel.BackgroundWorker();
            SetWorkerCancellable(worker, true);
            // The handlers are attached once here. Restarting the worker from the completed
            // handler reuses them, so the same two methods serve both passes.
            AddDoWorkHandler(worker, new System.ComponentModel.DoWorkEventHandler(Worker_DoWork));
            AddCompletedHandler(worker, new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted));
        }
        /// <summary>
        /// Starts a sync pass only when the worker is idle. A call made while either pass is
        /// running does nothing, so repeated polling cannot stack passes. Each start resets mode to
        /// the sync value, so a finished query pass does not carry over into the next cycle.
        /// </summary>
        public void PollWorkerStatus() {
            if (!IsWorkerBusy(worker)) {
                mode = GetResourceString(291080);
                // The arguments are start, end, query and filter; the sync branch reads only the
                // first two.
                StartWorkerAsync(worker, new object[]{
                    startDate,
                    endDate,
                    queryValue,
                    filterText
                });
            }
        }
        /// <summary>
        /// Runs on the worker thread and reports through args.Result an object array whose first
        /// element is resource 21562 for success or resource 13874 for failure. A failure array
        /// also carries the month that failed (or the current time after an unexpected exception)
        /// and a message. The query branch returns the DSLog as the second element. Cancel is set
        /// instead of a result only when a date argument equals DateTime.MinValue.
        /// </summary>
        private void Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs args) {
            // Declared outside the month loop so each iteration can close the previous response,
            // and the outer finally can close the last one on any exit path.
            System.IO.StreamReader responseReader = null;
            // This cast runs outside the try blocks, so a failure here escapes DoWork and reaches
            // the completion handler as args.Error.
            object[] arguments = (object[])GetWorkArgument(args);
            try {
                try {
                    // CompareStrings is a culture-sensitive string.Compare. A result of zero means
                    // mode holds the query value set by the completion handler.
                    if (CompareStrings(mode, GetResourceString(43684)) == 0) {
                        DateTime from = (DateTime)arguments[0];
                        DateTime to = (DateTime)arguments[1];
                        // In the query pass argument 2 is followUpValue. ToString throws on null,
                        // and the catch below turns that into a failure result.
                        string key = arguments[2].ToString();
                        // The operator name and keyword come from the fields, not from the
                        // argument array.
                        SolteTro.LR.DS.DSLog logs = QueryLogs(from, to, key, (string)queryValue, (string)filterText);
                        SetWorkResult(args, new object[]{
                            GetResourceString(21562),
                            logs
                        });
                        return;
                    }
                    // In the sync pass arguments 0 and 1 are startDate and endDate.
                    DateTime month = (DateTime)arguments[0];
                    DateTime lastMonth = (DateTime)arguments[1];
                    // DateTime.MinValue is what an unassigned DateTime holds. Either bound at that
                    // value cancels the pass before any request is sent.
                    if (IsDateEqual(month, DateTime.MinValue) || IsDateEqual(lastMonth, DateTime.MinValue)) {
                        SetCancel(args, true);
                        return;
                    }
                    string contentType = null;
                    // The loop runs while the month is on or before the end, or while it is in the
                    // same year and its month number has not passed the end's. Example: start at
                    // 10:00 on the 15th and end on the 10th of the same month. The first test
                    // fails, but same year and equal month numbers pass, so one request is made.
                    // The next step lands on the 1st of the following month, and the loop stops.
                    for (; IsOnOrBefore(month, lastMonth) || month.Year == lastMonth.Year && !(month.Month > lastMonth.Month); month = month.AddMonths(1)) {
                        // Moving to midnight on the first of the month makes AddMonths step by
                        // whole calendar months. It also means every request for a month carries
                        // the same ticks, whatever time the range started.
                        month = new DateTime(month.Year, month.Month, 1);
                        // A new handler is built for each month, so the Error flag and headers
                        // read below always belong to this month's request.
                        Zoos_Http.HttpHandler http = new Zoos_Http.HttpHandler();
                        // The timeout is 180 and the post mode is 2, both in the handler's own
                        // terms, and keep-alive is on.
                        SetTimeout(http, 180);
                        SetPostMode(http, 2);
                        SetKeepAlive(http, true);
                        // The request body is assembled here as plain text lines, then compressed
                        // into a second stream for upload.
                        System.IO.MemoryStream request = new System.IO.MemoryStream();
                        try {
                            System.IO.StreamWriter writer = new System.IO.StreamWriter(request);
                            try {
                                // The first two lines are the site id and this month's ticks. Each
                                // is passed to Encrypt with ConnectionSuffix as the second
                                // argument, and mode follows as the third line.
                                WriteTextLine(writer, EncryptValue(SolteTro.LR.PublicData.siteid, App.Updater.AppHelpers.ConnectionSuffix));
                                WriteTextLine(writer, EncryptValue(month.Ticks.ToString(), App.Updater.AppHelpers.ConnectionSuffix));
                                WriteTextLine(writer, mode);
                                // The locally stored summary for this month is read before
                                // sending. A null (no database path or a read exception) ends the
                                // whole pass with a failure for this month; the finally blocks
                                // still dispose the writer and buffer.
                                object[] summary = QueryDailySummary(month);
                                if (summary == null) {
                                    SetWorkResult(args, new object[]{
                                        GetResourceString(13874),
                                        month,
                                        GetResourceString(291180)
                                    });
                                    return;
                                }
                                // Summary columns 6 and 5, in that order, are added only when mode
                                // equals resource 291080. QueryDailySummary returns zeros for a
                                // month with no stored row, so the first sync of a month sends 0
                                // and 0.
                                if (IsStringEqual(mode, GetResourceString(291080))) {
                                    WriteValueLine(writer, summary[6]);
                                    WriteValueLine(writer, summary[5]);
                                }
                                // The last line is the sn value from the shared public data
                                // instance.
                                WriteTextLine(writer, ((SolteTro.LR.PublicData)GetPublicData()).sn);
                                // Flushing moves the StreamWriter's buffered text into the request
                                // buffer before it is compressed; without it the compressed body
                                // could lack some of the lines.
                                FlushWriter(writer);
                                System.IO.MemoryStream compressed = new System.IO.MemoryStream();
                                // The body is compressed into a separate stream and attached as a
                                // zip post file under field name resource 185084. The same
                                // resource later names the size header read from the response.
                                CompressStreamTo(request, compressed);
                                AddZipPostFile(http, GetResourceString(185084), compressed);
                            } finally {
                                // Disposing the StreamWriter also disposes the request buffer
                                // beneath it, and the outer finally disposes that buffer again; a
                                // MemoryStream accepts repeated Dispose calls.
                                if (writer != null) {
                                    DisposeObject(writer);
                                }
                            }
                        } finally {
                            if (request != null) {
                                DisposeObject(request);
                            }
                        }
                        // The endpoint is the server URL plus resource 291214. The site key is
                        // appended directly after it on the next call.
                        string url = (string)ConcatStrings(((SolteTro.LR.PublicData)GetPublicData()).serverurl, GetResourceString(291214));
                        // The previous month's response reader is closed before this month's
                        // request opens a new one.
                        if (responseReader != null) {
                            CloseReader(responseReader);
                        }
                        responseReader = (System.IO.StreamReader)OpenUrlStream(http, ConcatStrings(url, GetSiteKey()));
                        // An HTTP error reports this month and the handler's message, and later
                        // months are not attempted.
                        if (HasHttpError(http)) {
                            SetWorkResult(args, new object[]{
                                GetResourceString(13874),
                                month,
                                GetHttpErrorMessage(http)
                            });
                            return;
                        }
                        // NameValueCollection returns null for a missing header, and the next
                        // check treats that the same as an empty value.
                        contentType = (string)GetHeaderValue(GetResponseHeaders(http), GetResourceString(34856));
                        if (IsNullOrEmpty(contentType)) {
                            SetWorkResult(args, new object[]{
                                GetResourceString(13874),
                                month,
                                GetResourceString(79960)
                            });
                            return;
                        }
                        // Record data is accepted only when the content type ends with one of two
                        // suffixes, compared with culture-sensitive EndsWith. Any other value
                        // becomes the failure message and ends the loop.
                        if (EndsWithText(contentType, GetResourceString(291258)) || EndsWithText(contentType, GetResourceString(291268))) {
                            // The response is decompressed into a MemoryStream. An empty stream
                            // skips both the import and the summary update for this month.
                            System.IO.MemoryStream content = (System.IO.MemoryStream)ReadCompressedStream(http, responseReader, false);
                            if (GetStreamLength(content) > 0) {
                                // ImportRecordsFromStream reports failure only through its return
                                // value, which this call does not read; the loop moves on to the
                                // summary step either way.
                                ImportRecordsFromStream(content);
                                // Only a content type exactly equal to resource 291290 updates the
                                // stored summary. The other accepted type imports records and
                                // leaves the summary as it was.
                                if (IsStringEqual(contentType, GetResourceString(291290))) {
                                    DateTime period = month;
                                    // Header 291308 becomes the Int32 count and header 185084 the
                                    // Int64 size, both converted by the check helpers. They are
                                    // stored against the same first-of-month date that was sent in
                                    // the request.
                                    SaveDailySummary(period, new object[]{
                                        CheckInt(GetHeaderValue(GetResponseHeaders(http), GetResourceString(291308))),
                                        CheckLong(GetHeaderValue(GetResponseHeaders(http), GetResourceString(185084)))
                                    });
                                }
                            }
                        } else {
                            SetWorkResult(args, new object[]{
                                GetResourceString(13874),
                                month,
                                contentType
                            });
                            return;
                        }
                    }
                    // Reached only after every month in the range finished without a failure
                    // result, so success carries only the status element.
                    SetWorkResult(args, new object[]{
                        GetResourceString(21562)
                    });
                } catch (Exception ex) {
                    SetWorkResult(args, new object[]{
                        GetResourceString(13874),
                        GetNow(),
                        GetExceptionMessage(ex)
                    });
                }
            } finally {
                // Closes the last month's response on every exit path, including early returns and
                // caught exceptions.
                if (responseReader != null) {
                    CloseReader(responseReader);
                    responseReader = null;
                }
            }
        }
        /// <summary>
        /// Handles the outcome of either pass. A cancelled pass, an escaped exception or a
        /// non-success result sends a reply under resource 416502. A successful sync pass starts
        /// the query pass. A successful query pass sends the collected entries under resource
        /// 416616. The outer catch only logs, so an exception raised here sends no reply at all.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs args) {
            try {
                Newtonsoft.Json.Linq.JObject reply;
                // Cancelled is checked before Result is read, because reading Result after a
                // cancelled DoWork throws.
                if (IsCancelled(args)) {
                    reply = new Newtonsoft.Json.Linq.JObject();
                    AddJsonProperty(reply, GetResourceString(156006), ToJsonToken(GetSessionValue()));
                    SendReply(replyTarget, GetResourceString(416502), SerializeToJson(reply));
                    return;
                }
                // Error is set only when an exception escapes DoWork. Its inner catch handles
                // everything inside the try, so this sees exceptions thrown outside it, such as
                // the cast of the work argument.
                if (GetWorkerError(args) != null) {
                    reply = new Newtonsoft.Json.Linq.JObject();
                    // This case sends the exception message, while the cancelled and non-success
                    // cases send GetSessionValue under the same property name.
                    AddJsonProperty(reply, GetResourceString(156006), ToJsonToken(GetExceptionMessage(GetWorkerError(args))));
                    SendReply(replyTarget, GetResourceString(416502), SerializeToJson(reply));
                    LogDebug(ConcatStrings(GetResourceString(416540), GetWorkerError(args).ToString()));
                    return;
                }
                // Every DoWork path that is neither cancelled nor errored sets a result array, so
                // element 0 is present here.
                object[] result = (object[])GetCompletedResult(args);
                if (CompareStrings(result[0].ToString(), GetResourceString(21562)) == 0) {
                    // After a finished sync pass, mode is switched before the restart so the next
                    // DoWork takes the query branch, with followUpValue as argument 2.
                    if (CompareStrings(mode, GetResourceString(291080)) == 0) {
                        mode = GetResourceString(43684);
                        StartWorkerAsync(worker, new object[]{
                            startDate,
                            endDate,
                            followUpValue
                        });
                    } else if (CompareStrings(mode, GetResourceString(43684)) == 0) {
                        // Element 1 is the DSLog built by QueryLogs. It is empty if the database
                        // path was missing, and partial if the query threw midway.
                        SolteTro.LR.DS.DSLog logs = (SolteTro.LR.DS.DSLog)result[1];
                        Newtonsoft.Json.Linq.JArray operators = new Newtonsoft.Json.Linq.JArray();
                        Newtonsoft.Json.Linq.JArray entries = new Newtonsoft.Json.Linq.JArray();
                        reply = new Newtonsoft.Json.Linq.JObject();
                        try {
                            // Collects operator names from the operators table into a flat JSON
                            // array, taking column 27106 from each row.
                            System.Collections.IEnumerator rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(GetOperatorsTable(logs)));
                            while (MoveNextItem(rows)) {
                                System.Data.DataRow row = (System.Data.DataRow)GetCurrentItem(rows);
                                AddJsonItem(operators, ToJsonToken(GetRowField(row, GetResourceString(27106)).ToString()));
                            }
                            rows = (System.Collections.IEnumerator)GetRowEnumerator(GetRows(GetLogTable(logs)));
                            while (MoveNextItem(rows)) {
                                System.Data.DataRow row = (System.Data.DataRow)GetCurrentItem(rows);
                                // Each entry copies thirteen columns as strings, using the same
                                // resource name for the JSON key and the row column. A DBNull
                                // value becomes an empty string through ToString.
                                Newtonsoft.Json.Linq.JObject entry = new Newtonsoft.Json.Linq.JObject();
                                AddJsonProperty(entry, GetResourceString(33864), ToJsonToken(GetRowField(row, GetResourceString(33864)).ToString()));
                                AddJsonProperty(entry, GetResourceString(33872), ToJsonToken(GetRowField(row, GetResourceString(33872)).ToString()));
                                AddJsonProperty(entry, GetResourceString(156634), ToJsonToken(GetRowField(row, GetResourceString(156634)).ToString()));
                                AddJsonProperty(entry, GetResourceString(156464), ToJsonToken(GetRowField(row, GetResourceString(156464)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291092), ToJsonToken(GetRowField(row, GetResourceString(291092)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291104), ToJsonToken(GetRowField(row, GetResourceString(291104)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291116), ToJsonToken(GetRowField(row, GetResourceString(291116)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291128), ToJsonToken(GetRowField(row, GetResourceString(291128)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291140), ToJsonToken(GetRowField(row, GetResourceString(291140)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291152), ToJsonToken(GetRowField(row, GetResourceString(291152)).ToString()));
                                AddJsonProperty(entry, GetResourceString(204288), ToJsonToken(GetRowField(row, GetResourceString(204288)).ToString()));
                                AddJsonProperty(entry, GetResourceString(27106), ToJsonToken(GetRowField(row, GetResourceString(27106)).ToString()));
                                AddJsonProperty(entry, GetResourceString(291164), ToJsonToken(GetRowField(row, GetResourceString(291164)).ToString()));
                                AddJsonItem(entries, entry);
                            }
                            AddJsonProperty(reply, GetResourceString(27106), operators);
                            AddJsonProperty(reply, GetResourceString(162698), entries);
                            // Property 151382 is set to resource 151400 only when both arrays were
                            // built. The catch sets resource 151488 instead, and the arrays are
                            // left out if it fired before they were attached.
                            AddJsonProperty(reply, GetResourceString(151382), ToJsonToken(GetResourceString(151400)));
                        } catch (Exception ex) {
                            LogDebug(ConcatStrings(GetResourceString(416540), ex.ToString()));
                            AddJsonProperty(reply, GetResourceString(151382), ToJsonToken(GetResourceString(151488)));
                        }
                        // The reply is sent whether or not building it failed, and the status
                        // property tells the receiver which happened.
                        SendReply(replyTarget, GetResourceString(416616), SerializeToJson(reply));
                    }
                } else {
                    // A failure result from either pass ends the chain. The reply carries
                    // GetSessionValue, not the message stored in result[2].
                    reply = new Newtonsoft.Json.Linq.JObject();
                    AddJsonProperty(reply, GetResourceString(156006), ToJsonToken(GetSessionValue()));
                    SendReply(replyTarget, GetResourceString(416502), SerializeToJson(reply));
                    return;
                }
            } catch (Exception ex) {
                LogDebug(ConcatStrings(GetResourceString(416540), ex.ToString()));
            }
        }
        /// <summary>
        /// Writes each line of a space-separated, URL-encoded record stream into the database
        /// inside one transaction. It returns resource 21562 after the commit, resource 13874 after
        /// a logged exception, and null when there is no database path. Commit runs only after the
        /// whole stream has been read, so a single line that throws discards every line of this
        /// call.
        /// </summary>
        public string ImportRecordsFromStream(System.IO.Stream stream) {
            string path = GetDatabasePath(true);
            string result;
            if ((object)path == null) {
                result = null;
                return result;
            }
            try {
                try {
                    // The lock is taken inside the try, so the finally releases it on every exit
                    // after this point, including the return after the commit.
                    AcquireSyncLock();
                    // The connection string is whatever GetConnectionString returns for the
                    // database path.
                    System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(path));
                    try {
                        OpenConnection(connection);
                        System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginSqlTransaction(connection);
                        try {
                            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
                            try {
                                // Thirteen parameters are created once and reused for every line;
                                // only their values change between ExecuteNonQuery calls. Their
                                // names come from resources and must match the placeholders in the
                                // statement text.
                                System.Data.SQLite.SQLiteParameter field2 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(44500), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field3 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(212630), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field4 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(212642), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field1 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(291390), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field6 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292026), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field7 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292040), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter extra1 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292054), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter extra2 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292068), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter extra3 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292082), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter extra4 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292096), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field8 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292110), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter field0 = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(44584), System.Data.DbType.String);
                                System.Data.SQLite.SQLiteParameter time = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292128), System.Data.DbType.DateTime);
                                AddParameter(GetParameters(command), field2);
                                AddParameter(GetParameters(command), field3);
                                AddParameter(GetParameters(command), field4);
                                AddParameter(GetParameters(command), field1);
                                AddParameter(GetParameters(command), field6);
                                AddParameter(GetParameters(command), field7);
                                AddParameter(GetParameters(command), extra1);
                                AddParameter(GetParameters(command), extra2);
                                AddParameter(GetParameters(command), extra3);
                                AddParameter(GetParameters(command), extra4);
                                AddParameter(GetParameters(command), field8);
                                AddParameter(GetParameters(command), field0);
                                AddParameter(GetParameters(command), time);
                                // The insert statement text comes from resource 292146 and must
                                // name the same thirteen parameters added above.
                                SetCommandText(command, GetResourceString(292146));
                                System.IO.StreamReader reader = new System.IO.StreamReader(stream, (System.Text.Encoding)GetUtf8Encoding());
                                try {
                                    // Fields are separated by single spaces. Values that contain
                                    // spaces must arrive URL-encoded, because UrlDecode turns '+'
                                    // and '%20' back into spaces only after the split.
                                    char separator = ' ';
                                    string line;
                                    while ((line = (string)ReadLineText(reader)) != null) {
                                        string[] fields = (string[])SplitText(line, new char[]{
                                            separator
                                        });
                                        // Lines with fewer than nine fields are skipped without
                                        // error, and fields past index 8 are ignored. Example:
                                        // nine space-separated tokens fill every mapped parameter,
                                        // while an eight-token line inserts nothing.
                                        if (fields.Length >= 9) {
                                            // The four extra parameters are set to empty strings
                                            // on every line and are not filled from the stream, so
                                            // each inserted row gets empty strings in those
                                            // columns.
                                            SetParameterValue(field6, "");
                                            SetParameterValue(field7, "");
                                            SetParameterValue(extra1, "");
                                            SetParameterValue(extra2, "");
                                            SetParameterValue(extra3, "");
                                            SetParameterValue(extra4, "");
                                            SetParameterValue(field8, "");
                                            SetParameterValue(field1, UrlDecodeValue(fields[1]));
                                            SetParameterValue(field6, UrlDecodeValue(fields[6]));
                                            SetParameterValue(field7, UrlDecodeValue(fields[7]));
                                            SetParameterValue(field2, UrlDecodeValue(fields[2]));
                                            SetParameterValue(field3, UrlDecodeValue(fields[3]));
                                            SetParameterValue(field4, UrlDecodeValue(fields[4]));
                                            SetParameterValue(field0, UrlDecodeValue(fields[0]));
                                            // Field 5 is raw DateTime ticks and is not
                                            // URL-decoded. new DateTime throws for ticks outside
                                            // the valid range, which skips the commit and logs the
                                            // exception.
                                            SetParameterValue(time, (object)new DateTime(CheckLong(fields[5])));
                                            SetParameterValue(field8, UrlDecodeValue(fields[8]));
                                            RunNonQuery(command);
                                        }
                                    }
                                } finally {
                                    if (reader != null) {
                                        DisposeObject(reader);
                                    }
                                }
                            } finally {
                                if ((object)command != null) {
                                    DisposeObject(command);
                                }
                            }
                            // The commit runs after the reader and command are disposed. If an
                            // exception skips it, disposing the uncommitted transaction rolls back
                            // every row from this stream.
                            CommitTransaction(transaction);
                        } finally {
                            if ((object)transaction != null) {
                                DisposeObject(transaction);
                            }
                        }
                        result = (string)GetResourceString(21562);
                        return result;
                    } finally {
                        if ((object)connection != null) {
                            DisposeObject(connection);
                        }
                    }
                } catch (Exception ex) {
                    // The exception is logged and execution falls through to the failure return
                    // after the finally releases the lock.
                    LogDebug(ConcatStrings(GetResourceString(416656), ex.ToString()));
                }
            } finally {
                ReleaseSyncLock();
            }
            result = (string)GetResourceString(13874);
            return result;
        }
        /// <summary>
        /// Reads the first row that the summary query (resource 293068) returns for the given date
        /// and copies its first nine columns. No row gives nine boxed zeros, while a missing path
        /// or an exception gives null. DoWork treats null as a failure, treats zeros as nothing
        /// stored yet, and reads columns 5 and 6.
        /// </summary>
        public object[] QueryDailySummary(DateTime period) {
            string path = GetDatabasePath(true);
            object[] result;
            if ((object)path == null) {
                result = null;
                return result;
            }
            try {
                AcquireSyncLock();
                System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(path));
                try {
                    OpenConnection(connection);
                    System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
                    try {
                        // The date is bound as DbType.DateTime. Callers pass the first-of-month
                        // value, so it must match how SaveDailySummary stored the same month.
                        System.Data.SQLite.SQLiteParameter date = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292572), System.Data.DbType.DateTime);
                        AddParameter(GetParameters(command), date);
                        SetParameterValue(date, (object)period);
                        SetCommandText(command, GetResourceString(293068));
                        System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReaderQuery(command);
                        try {
                            if (ReadNextRow(reader)) {
                                // Exactly nine columns are read, so the query must return at least
                                // nine. Fewer make GetValue throw, which the catch turns into a
                                // null result.
                                object[] values = new object[9];
                                for (int column = 0; column < 9; column++) {
                                    values[column] = GetColumnValue(reader, column);
                                }
                                result = values;
                                return result;
                            }
                        } finally {
                            if ((object)reader != null) {
                                DisposeObject(reader);
                            }
                        }
                    } finally {
                        if ((object)command != null) {
                            DisposeObject(command);
                        }
                    }
                } finally {
                    if ((object)connection != null) {
                        DisposeObject(connection);
                    }
                }
                // Reached only when the query returned no row; the returns inside the try skip it
                // when a row was found.
                result = new object[]{
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0
                };
            } catch (Exception ex) {
                // Any exception, including a failure to open the database, is logged and reported
                // as null, not as zeros.
                LogDebug(ConcatStrings(GetResourceString(416706), ex.ToString()));
                result = null;
            } finally {
                ReleaseSyncLock();
            }
            return result;
        }
        /// <summary>
        /// Stores a month's count and size with an update-then-insert pattern. Command 292614 runs
        /// first; if it affects zero rows, command 292846 runs with the same bound values. Success
        /// requires exactly one affected row from the last command run. Example: update 0 then
        /// insert 1 gives resource 21562, and an update touching 2 rows gives resource 13874 with
        /// no insert. A missing path returns null.
        /// </summary>
        public string SaveDailySummary(DateTime period, object[] values) {
            string path = GetDatabasePath(true);
            string result;
            if ((object)path == null) {
                result = null;
                return result;
            }
            try {
                try {
                    AcquireSyncLock();
                    System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(path));
                    try {
                        OpenConnection(connection);
                        System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
                        try {
                            System.Data.SQLite.SQLiteParameter date = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292572), System.Data.DbType.DateTime);
                            System.Data.SQLite.SQLiteParameter count = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(211954), System.Data.DbType.Int32);
                            System.Data.SQLite.SQLiteParameter size = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(292596), System.Data.DbType.Int64);
                            AddParameter(GetParameters(command), date);
                            AddParameter(GetParameters(command), count);
                            AddParameter(GetParameters(command), size);
                            SetParameterValue(date, (object)period);
                            // values[0] is bound as Int32 and values[1] as Int64, so the array
                            // needs at least two elements.
                            SetParameterValue(count, values[0]);
                            SetParameterValue(size, values[1]);
                            SetCommandText(command, GetResourceString(292614));
                            int affected = RunNonQuery(command);
                            // Only a zero count leads to the second command; any nonzero count
                            // from the first is judged as it stands.
                            if (affected == 0) {
                                SetCommandText(command, GetResourceString(292846));
                                affected = RunNonQuery(command);
                            }
                            if (affected == 1) {
                                result = (string)GetResourceString(21562);
                                return result;
                            }
                        } finally {
                            if ((object)command != null) {
                                DisposeObject(command);
                            }
                        }
                    } finally {
                        if ((object)connection != null) {
                            DisposeObject(connection);
                        }
                    }
                } catch (Exception ex) {
                    LogDebug(ConcatStrings(GetResourceString(416762), ex.ToString()));
                }
            } finally {
                ReleaseSyncLock();
            }
            result = (string)GetResourceString(13874);
            return result;
        }
        /// <summary>
        /// Builds a per-app, per-website path under the Personal folder, creating both directory
        /// levels as needed, and returns the database file path. An existing file has its
        /// attributes reset to Normal when they differ, and a missing file is copied from a
        /// template beside the executable when createIfMissing is true. Any exception is logged and
        /// yields null, which every caller checks.
        /// </summary>
        private string GetDatabasePath(bool createIfMissing) {
            string result;
            try {
                // The first level combines the Personal folder, resource 37628, the app identifier
                // and resource 47066.
                string path = (string)ConcatFourStrings(GetSpecialFolderPath(System.Environment.SpecialFolder.Personal), GetResourceString(37628), GetAppIdentifier(), GetResourceString(47066));
                if (!DirectoryExists(path)) {
                    CreateDirectoryPath(path);
                }
                // The second level adds the website id from the default settings, followed by
                // resource 37628.
                path = (string)ConcatThreeStrings(path, GetWebsiteId(GetSettings()), GetResourceString(37628));
                if (!DirectoryExists(path)) {
                    CreateDirectoryPath(path);
                }
                path = (string)ConcatStrings(path, GetResourceString(293356));
                if (FileExists(path)) {
                    // File.GetAttributes returns combined flags, so any flag such as ReadOnly or
                    // Archive makes this unequal to Normal and triggers the reset.
                    if (GetFileAttributes(path) != System.IO.FileAttributes.Normal) {
                        SetFileAttributes(path, System.IO.FileAttributes.Normal);
                    }
                    result = path;
                } else if (createIfMissing) {
                    // The template comes from the startup folder under resource 293404. If it is
                    // absent, File.Copy throws and the catch returns null.
                    CopyFile(ConcatStrings(GetStartupPath(), GetResourceString(293404)), path);
                    result = path;
                } else {
                    // Reached only when the file is missing and creation was not requested.
                    result = null;
                }
            } catch (Exception ex) {
                LogDebug(ConcatStrings(GetResourceString(416824), ex.ToString()));
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Fills a new DSLog with the log rows that match the date range and key, plus one
        /// operators row for each distinct operator name found. The range and key are bound
        /// parameters, while the operator name and keyword are escaped with sqliteEscape and
        /// spliced into the SQL text. The result is empty when the path is null, and it keeps the
        /// rows read before any exception, which is logged.
        /// </summary>
        SolteTro.LR.DS.DSLog QueryLogs(DateTime from, DateTime to, string key, string operatorName, string keyword) {
            SolteTro.LR.DS.DSLog result = new SolteTro.LR.DS.DSLog();
            string path = GetDatabasePath(true);
            if ((object)path == null) {
                return result;
            }
            try {
                try {
                    AcquireSyncLock();
                    System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)GetConnectionString(path));
                    try {
                        OpenConnection(connection);
                        System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection);
                        try {
                            System.Data.SQLite.SQLiteParameter fromParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(50750), System.Data.DbType.DateTime);
                            System.Data.SQLite.SQLiteParameter toParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(50774), System.Data.DbType.DateTime);
                            System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(291390), System.Data.DbType.String);
                            // Each clause stays empty when its input is null or empty, so the SQL
                            // carries no filter for it.
                            string operatorClause = "";
                            string keywordClause = "";
                            if (!IsNullOrEmpty(operatorName)) {
                                operatorClause = (string)ConcatThreeStrings(GetResourceString(291404), EscapeSqliteValue(operatorName), GetResourceString(291438));
                            }
                            if (!IsNullOrEmpty(keyword)) {
                                // The escaped keyword is spliced in twice, after resources 291448
                                // and 291484, and the fragment is closed by resource 163254.
                                keywordClause = (string)ConcatStringArray(new string[]{
                                    (string)GetResourceString(291448),
                                    (string)EscapeSqliteValue(keyword),
                                    (string)GetResourceString(291484),
                                    (string)EscapeSqliteValue(keyword),
                                    (string)GetResourceString(163254)
                                });
                            }
                            AddParameter(GetParameters(command), fromParameter);
                            AddParameter(GetParameters(command), toParameter);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(fromParameter, (object)from);
                            SetParameterValue(toParameter, (object)to);
                            SetParameterValue(keyParameter, key);
                            // The statement is the fixed prefix, the optional operator clause, the
                            // optional keyword clause and the fixed suffix, in that order.
                            string sql = (string)ConcatFourStrings(GetResourceString(291522), operatorClause, keywordClause, GetResourceString(291910));
                            SetCommandText(command, sql);
                            System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReaderQuery(command);
                            try {
                                while (ReadNextRow(reader)) {
                                    System.Data.DataRow row = (System.Data.DataRow)CreateNewLogRow(GetLogTable(result));
                                    // The raw operation code is read once. The row stores its
                                    // display text from GetOperationText, which is empty for
                                    // unknown codes.
                                    string operation = GetReaderValue(reader, GetResourceString(156464)).ToString();
                                    SetRowField(row, GetResourceString(33864), GetReaderValue(reader, GetResourceString(33864)));
                                    SetRowField(row, GetResourceString(33872), GetReaderValue(reader, GetResourceString(33872)));
                                    SetRowField(row, GetResourceString(156634), GetReaderValue(reader, GetResourceString(156634)));
                                    SetRowField(row, GetResourceString(156464), GetOperationText(operation));
                                    SetRowField(row, GetResourceString(291092), GetReaderValue(reader, GetResourceString(291092)));
                                    SetRowField(row, GetResourceString(291104), GetReaderValue(reader, GetResourceString(291104)));
                                    // For operation code 291946 the two columns 291092 and 291104
                                    // are rebuilt from their '|'-separated parts, overwriting the
                                    // plain copies set just above.
                                    if (IsStringEqual(operation, GetResourceString(291946))) {
                                        string[] firstParts = (string[])SplitText(GetReaderValue(reader, GetResourceString(291092)).ToString(), new char[]{
                                            '|'
                                        });
                                        string[] secondParts = (string[])SplitText(GetReaderValue(reader, GetResourceString(291104)).ToString(), new char[]{
                                            '|'
                                        });
                                        // The first part is prefixed with resource 291964 and each
                                        // later part is appended with resource 291980. Example: a
                                        // raw value "x|y" becomes the 291964 text + "x" + the
                                        // 291980 text + "y". An empty or DBNull raw value splits
                                        // into one empty part and yields an empty string.
                                        for (int index = 0; index < firstParts.Length; index++) {
                                            if (index == 0) {
                                                SetRowField(row, GetResourceString(291092), IsNullOrEmpty(GetReaderValue(reader, GetResourceString(291092)).ToString()) ? "" : ConcatStrings(GetResourceString(291964), firstParts[index]));
                                            } else {
                                                SetRowField(row, GetResourceString(291092), ConcatObjects(GetRowField(row, GetResourceString(291092)), IsNullOrEmpty(GetReaderValue(reader, GetResourceString(291092)).ToString()) ? "" : ConcatStrings(GetResourceString(291980), firstParts[index])));
                                            }
                                        }
                                        for (int index = 0; index < secondParts.Length; index++) {
                                            if (index == 0) {
                                                SetRowField(row, GetResourceString(291104), IsNullOrEmpty(GetReaderValue(reader, GetResourceString(291104)).ToString()) ? "" : ConcatStrings(GetResourceString(291964), secondParts[index]));
                                            } else {
                                                SetRowField(row, GetResourceString(291104), ConcatObjects(GetRowField(row, GetResourceString(291104)), IsNullOrEmpty(GetReaderValue(reader, GetResourceString(291104)).ToString()) ? "" : ConcatStrings(GetResourceString(291980), secondParts[index])));
                                            }
                                        }
                                    }
                                    SetRowField(row, GetResourceString(291116), GetReaderValue(reader, GetResourceString(291116)));
                                    SetRowField(row, GetResourceString(291128), GetReaderValue(reader, GetResourceString(291128)));
                                    SetRowField(row, GetResourceString(291140), GetReaderValue(reader, GetResourceString(291140)));
                                    SetRowField(row, GetResourceString(291152), GetReaderValue(reader, GetResourceString(291152)));
                                    // Column 204288 gets the resource 291964 prefix only when it
                                    // has a value; empty or DBNull stays empty.
                                    SetRowField(row, GetResourceString(204288), IsNullOrEmpty(GetReaderValue(reader, GetResourceString(204288)).ToString()) ? "" : ConcatObjects(GetResourceString(291964), GetReaderValue(reader, GetResourceString(204288))));
                                    // For operation code 291946 the row's operator column is
                                    // replaced by GetDefaultValue; other rows keep the stored
                                    // operator.
                                    SetRowField(row, GetResourceString(27106), IsStringEqual(GetReaderValue(reader, GetResourceString(156464)).ToString(), GetResourceString(291946)) ? GetDefaultValue() : GetReaderValue(reader, GetResourceString(27106)));
                                    // The timestamp column is converted by Check_DateTime before
                                    // it is stored in the typed row.
                                    SetRowField(row, GetResourceString(291164), (object)CheckDateTime(GetReaderValue(reader, GetResourceString(291164))));
                                    AddDataRow(GetRows(GetLogTable(result)), row);
                                    // The operators table is filled from the reader's operator
                                    // column, not the row's, so the stored name is listed even
                                    // when the row shows the default value. FindByoname returns
                                    // null when the name is absent, which keeps the list free of
                                    // duplicates.
                                    if (FindOperatorByName(GetOperatorsTable(result), GetReaderValue(reader, GetResourceString(27106)).ToString()) == null) {
                                        AddDataRowValues(GetRows(GetOperatorsTable(result)), new object[]{
                                            GetReaderValue(reader, GetResourceString(27106)).ToString()
                                        });
                                    }
                                }
                            } finally {
                                if ((object)reader != null) {
                                    DisposeObject(reader);
                                }
                            }
                        } finally {
                            if ((object)command != null) {
                                DisposeObject(command);
                            }
                        }
                    } finally {
                        if ((object)connection != null) {
                            DisposeObject(connection);
                        }
                    }
                } catch (Exception ex) {
                    LogDebug(ConcatStrings(GetResourceString(416870), ex.ToString()));
                }
            } finally {
                ReleaseSyncLock();
            }
            return result;
        }
        /// <summary>
        /// Maps an operation code to display text through a static dictionary built on first use. A
        /// null or unrecognized code gives an empty string. The dictionary maps eight resource
        /// strings to positions 0 through 7, and the switch returns the matching static text.
        /// </summary>
        string GetOperationText(string operation) {
            string text = "";
            if ((object)operation == null) {
                return text;
            }
            if (operationIndex == null) {
                System.Collections.Generic.Dictionary<string, int> index = new System.Collections.Generic.Dictionary<string, int>(8);
                index.Add((string)GetResourceString(293444), 0);
                index.Add((string)GetResourceString(293466), 1);
                index.Add((string)GetResourceString(293480), 2);
                index.Add((string)GetResourceString(293504), 3);
                index.Add((string)GetResourceString(156654), 4);
                index.Add((string)GetResourceString(156680), 5);
                index.Add((string)GetResourceString(34814), 6);
                index.Add((string)GetResourceString(291946), 7);
                // The static field is assigned only after all eight entries are added, so other
                // callers never see a half-filled dictionary through it.
                operationIndex = index;
            }
            int position;
            if (!operationIndex.TryGetValue(operation, out position)) {
                return text;
            }
            switch (position) {
                case 0:
                    text = (string)GetCancelMac();
                    break;
                case 1:
                    text = (string)GetEditOneCode();
                    break;
                case 2:
                    text = (string)GetEditIpList();
                    break;
                case 3:
                    text = (string)GetEditMacList();
                    break;
                case 4:
                    text = (string)GetEditCode();
                    break;
                case 5:
                    text = (string)GetDeleteCode();
                    break;
                case 6:
                    text = (string)GetAddCode();
                    break;
                case 7:
                    text = (string)GetBindCode();
                    break;
            }
            return text;
        }
        /// <summary>
        /// Enters the monitor on syncRoot. Each call must be matched by ReleaseSyncLock on the same
        /// thread. The monitor is reentrant, so a thread already holding it does not block itself.
        /// </summary>
        public void AcquireSyncLock() {
            EnterSyncLock(syncRoot);
        }
        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException when the calling thread does not hold
        /// the lock, so calls must stay paired with AcquireSyncLock.
        /// </summary>
        public void ReleaseSyncLock() {
            ExitSyncLock(syncRoot);
        }
        internal static void PrepareEnvironment() {
            ApplicationBootstrap.Bootstrapper.ovLTdLPzj2YED();
        }
        /// <summary>
        /// The static helpers below take object and cast to the concrete type, so a wrong argument
        /// type fails with InvalidCastException at run time instead of compile time.
        /// </summary>
        internal static void SetWorkerCancellable(object a, bool b) => ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;
        internal static void AddDoWorkHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;
        internal static void AddCompletedHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;
        /// <summary>
        /// IsBusy is what PollWorkerStatus checks to avoid starting a second pass while one runs.
        /// </summary>
        internal static bool IsWorkerBusy(object a) => ((System.ComponentModel.BackgroundWorker)a).IsBusy;
        /// <summary>
        /// Status markers, SQL text, parameter names, column names and JSON keys all come from here
        /// by integer id, so repeated uses of an id must stay in step with each other.
        /// </summary>
        internal static object GetResourceString(int a) {
            return Localization3.StringTable.dia1puLMgYu(a);
        }
        internal static void StartWorkerAsync(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);
        internal static object GetWorkArgument(object a) => ((System.ComponentModel.DoWorkEventArgs)a).Argument;
        /// <summary>
        /// Culture-sensitive comparison that returns zero for equal strings; a null sorts before
        /// any string.
        /// </summary>
        internal static int CompareStrings(object a, object b) {
            return string.Compare((string)a, (string)b);
        }
        /// <summary>
        /// The value set here is what the completion handler reads back as Result.
        /// </summary>
        internal static void SetWorkResult(object a, object b) => ((System.ComponentModel.DoWorkEventArgs)a).Result = b;
        internal static bool IsDateEqual(DateTime a, DateTime b) {
            return a == b;
        }
        /// <summary>
        /// DoWorkEventArgs derives from CancelEventArgs, so this cast succeeds for the worker's
        /// event args.
        /// </summary>
        internal static void SetCancel(object a, bool b) => ((System.ComponentModel.CancelEventArgs)a).Cancel = b;
        internal static void SetTimeout(object a, int value) => ((Zoos_Http.HttpHandler)a).Timeout = value;
        internal static void SetPostMode(object a, int value) => ((Zoos_Http.HttpHandler)a).PostMode = value;
        internal static void SetKeepAlive(object a, bool value) => ((Zoos_Http.HttpHandler)a).KeepAlive = value;
        internal static object EncryptValue(object a, object b) {
            return CommonClass.LREncrypt.Encrypt((string)a, (string)b);
        }
        internal static void WriteTextLine(object a, object b) => ((System.IO.TextWriter)a).WriteLine((string)b);
        /// <summary>
        /// Ordinal equality through the string == operator, unlike the culture-sensitive
        /// CompareStrings.
        /// </summary>
        internal static bool IsStringEqual(object a, object b) {
            return (string)a == (string)b;
        }
        /// <summary>
        /// TextWriter.WriteLine(object) writes the value's ToString text followed by a newline; a
        /// null writes only the newline.
        /// </summary>
        internal static void WriteValueLine(object a, object b) => ((System.IO.TextWriter)a).WriteLine(b);
        internal static object GetPublicData() {
            return SolteTro.LR.PublicData.Instance;
        }
        internal static void FlushWriter(object a) => ((System.IO.TextWriter)a).Flush();
        internal static bool CompressStreamTo(object a, object b) {
            return SolteTro.ZipClass.CompressStream((System.IO.Stream)a, (System.IO.Stream)b);
        }
        internal static bool AddZipPostFile(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostZipFile((string)b, (System.IO.Stream)c);
        /// <summary>
        /// Used in every finally block; each call site checks for null first, since a null cast to
        /// IDisposable would throw.
        /// </summary>
        internal static void DisposeObject(object a) => ((System.IDisposable)a).Dispose();
        internal static object ConcatStrings(object a, object b) {
            return string.Concat((string)a, (string)b);
        }
        internal static object GetSiteKey() {
            return App.Updater.AppHelpers.LoadSerialNumber();
        }
        internal static object OpenUrlStream(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b);
        internal static bool HasHttpError(object a) => ((Zoos_Http.HttpHandler)a).Error;
        internal static object GetHttpErrorMessage(object a) => ((Zoos_Http.HttpHandler)a).ErrorMsg;
        internal static object GetResponseHeaders(object a) => ((Zoos_Http.HttpHandler)a).Headers;
        /// <summary>
        /// Returns null when the header is absent, which DoWork handles through IsNullOrEmpty.
        /// </summary>
        internal static object GetHeaderValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
        /// <summary>
        /// The cast to string throws for non-string arguments, so callers pass only strings.
        /// </summary>
        internal static bool IsNullOrEmpty(object a) {
            return string.IsNullOrEmpty((string)a);
        }
        /// <summary>
        /// String.EndsWith with a single string argument compares with the current culture.
        /// </summary>
        internal static bool EndsWithText(object a, object b) => ((string)a).EndsWith((string)b);
        internal static object ReadCompressedStream(object a, object b, bool noz) => ((Zoos_Http.HttpHandler)a).jieya_Stream((System.IO.StreamReader)b, noz);
        internal static long GetStreamLength(object a) => ((System.IO.Stream)a).Length;
        internal static int CheckInt(object a) {
            return SolteTro.CheckData.Check_Int(a);
        }
        internal static long CheckLong(object a) {
            return SolteTro.CheckData.Check_Long(a);
        }
        /// <summary>
        /// DateTime comparison uses ticks only, so two values with different Kind compare as if
        /// both were local.
        /// </summary>
        internal static bool IsOnOrBefore(DateTime a, DateTime b) {
            return a <= b;
        }
        /// <summary>
        /// Local time, used only to stamp failure results that have no month.
        /// </summary>
        internal static DateTime GetNow() {
            return DateTime.Now;
        }
        internal static object GetExceptionMessage(object a) => ((System.Exception)a).Message;
        internal static void CloseReader(object a) => ((System.IO.TextReader)a).Close();
        /// <summary>
        /// True when DoWork set Cancel, which happens only for a DateTime.MinValue bound.
        /// </summary>
        internal static bool IsCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
        internal static object GetSessionValue() {
            return ClientInfoProvider.hJQocEsGXtD1TnWQOw.iBoknDUTMp();
        }
        /// <summary>
        /// Converts a string to a JToken through Newtonsoft's conversion operator; a non-string
        /// argument fails the cast first.
        /// </summary>
        internal static object ToJsonToken(object a) {
            return (Newtonsoft.Json.Linq.JToken)(string)a;
        }
        internal static void AddJsonProperty(object a, object b, object c) => ((Newtonsoft.Json.Linq.JObject)a).Add((string)b, (Newtonsoft.Json.Linq.JToken)c);
        internal static object SerializeToJson(object a) {
            // The reply object is serialized to a JSON string before it is handed to SendReply.
            return Newtonsoft.Json.JsonConvert.SerializeObject(a);
        }
        internal static void SendReply(object a, object b, object c) {
            ResponseSender.Q7s2u2mw2cb6f8XjoD.LuaNmTTpC5(a, b, c);
        }
        /// <summary>
        /// Non-null only when an exception escaped DoWork.
        /// </summary>
        internal static object GetWorkerError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
        internal static void LogDebug(object a) {
            SolteTro.LR.MyDeBug.debug((string)a);
        }
        internal static object GetCompletedResult(object a) => ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;
        internal static object GetOperatorsTable(object a) => ((SolteTro.LR.DS.DSLog)a).tb_operators;
        internal static object GetRows(object a) => ((System.Data.DataTable)a).Rows;
        /// <summary>
        /// DataRowCollection derives from InternalDataCollectionBase, so this cast works for the
        /// Rows of either table.
        /// </summary>
        internal static object GetRowEnumerator(object a) => ((System.Data.InternalDataCollectionBase)a).GetEnumerator();
        internal static object GetCurrentItem(object a) => ((System.Collections.IEnumerator)a).Current;
        internal static object GetRowField(object a, object b) => ((System.Data.DataRow)a)[(string)b];
        internal static void AddJsonItem(object a, object b) => ((Newtonsoft.Json.Linq.JArray)a).Add((Newtonsoft.Json.Linq.JToken)b);
        internal static bool MoveNextItem(object a) => ((System.Collections.IEnumerator)a).MoveNext();
        internal static object GetLogTable(object a) => ((SolteTro.LR.DS.DSLog)a).tb_log;
        /// <summary>
        /// Passes the database path to the app helper and returns its result as the connection
        /// string.
        /// </summary>
        internal static object GetConnectionString(object a) {
            return App.Updater.AppHelpers.ReadFileText(a);
        }
        internal static void OpenConnection(object a) => ((System.Data.Common.DbConnection)a).Open();
        /// <summary>
        /// The transaction returned here must be committed before disposal, or its changes are
        /// rolled back.
        /// </summary>
        internal static object BeginSqlTransaction(object a) => ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
        internal static object GetParameters(object a) => ((System.Data.SQLite.SQLiteCommand)a).Parameters;
        internal static int AddParameter(object a, object b) => ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);
        internal static void SetCommandText(object a, object b) => ((System.Data.Common.DbCommand)a).CommandText = (string)b;
        internal static object GetUtf8Encoding() {
            return System.Text.Encoding.UTF8;
        }
        /// <summary>
        /// String.Split keeps empty entries, so two adjacent separators produce an empty field and
        /// shift every later index by one.
        /// </summary>
        internal static object SplitText(object a, object b) => ((string)a).Split((char[])b);
        /// <summary>
        /// HttpUtility.UrlDecode turns '+' and percent escapes back into characters.
        /// </summary>
        internal static object UrlDecodeValue(object a) {
            return System.Web.HttpUtility.UrlDecode((string)a);
        }
        internal static void SetParameterValue(object a, object b) => ((System.Data.Common.DbParameter)a).Value = b;
        /// <summary>
        /// Returns the number of affected rows, which SaveDailySummary uses to choose between its
        /// two statements.
        /// </summary>
        internal static int RunNonQuery(object a) => ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
        internal static object ReadLineText(object a) => ((System.IO.TextReader)a).ReadLine();
        internal static void CommitTransaction(object a) => ((System.Data.Common.DbTransaction)a).Commit();
        internal static object ExecuteReaderQuery(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();
        /// <summary>
        /// A NULL column comes back as DBNull.Value, not null.
        /// </summary>
        internal static object GetColumnValue(object a, int b) => ((System.Data.Common.DbDataReader)a).GetValue(b);
        internal static bool ReadNextRow(object a) => ((System.Data.Common.DbDataReader)a).Read();
        /// <summary>
        /// Environment.SpecialFolder.Personal is the current user's documents folder on Windows.
        /// </summary>
        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder a) {
            return System.Environment.GetFolderPath(a);
        }
        internal static object GetAppIdentifier() {
            return SystemInfo.SystemInfoProvider.jsZv4BouJwL();
        }
        internal static object ConcatFourStrings(object a, object b, object c, object d) {
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }
        internal static bool DirectoryExists(object a) {
            return System.IO.Directory.Exists((string)a);
        }
        /// <summary>
        /// Directory.CreateDirectory creates every missing level and does nothing when the
        /// directory already exists.
        /// </summary>
        internal static object CreateDirectoryPath(object a) {
            return System.IO.Directory.CreateDirectory((string)a);
        }
        internal static object GetSettings() {
            return SolteTro.LR.Properties.Settings.Default;
        }
        internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;
        internal static object ConcatThreeStrings(object a, object b, object c) {
            return string.Concat((string)a, (string)b, (string)c);
        }
        internal static bool FileExists(object a) {
            return System.IO.File.Exists((string)a);
        }
        /// <summary>
        /// The folder holding the running executable, where the template database is expected.
        /// </summary>
        internal static object GetStartupPath() {
            return System.Windows.Forms.Application.StartupPath;
        }
        /// <summary>
        /// File.Copy without overwrite throws when the destination already exists.
        /// </summary>
        internal static void CopyFile(object a, object b) {
            System.IO.File.Copy((string)a, (string)b);
        }
        internal static System.IO.FileAttributes GetFileAttributes(object a) {
            return System.IO.File.GetAttributes((string)a);
        }
        internal static void SetFileAttributes(object a, System.IO.FileAttributes b) {
            System.IO.File.SetAttributes((string)a, b);
        }
        internal static object EscapeSqliteValue(object a) {
            return SolteTro.CheckData.sqliteEscape((string)a);
        }
        internal static object ConcatStringArray(object a) {
            return string.Concat((string[])a);
        }
        /// <summary>
        /// The new row belongs to the table's schema but is not in the table until AddDataRow adds
        /// it.
        /// </summary>
        internal static object CreateNewLogRow(object a) => ((SolteTro.LR.DS.DSLog.tb_logDataTable)a).Newtb_logRow();
        internal static object GetReaderValue(object a, object b) => ((System.Data.Common.DbDataReader)a)[(string)b];
        internal static void SetRowField(object a, object b, object c) => ((System.Data.DataRow)a)[(string)b] = c;
        /// <summary>
        /// String.Concat(object, object) treats null as an empty string, so concatenating onto an
        /// empty row field does not throw.
        /// </summary>
        internal static object ConcatObjects(object a, object b) {
            return string.Concat(a, b);
        }
        internal static object GetDefaultValue() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.faNGVK7b5Q9();
        }
        internal static DateTime CheckDateTime(object a) {
            return SolteTro.CheckData.Check_DateTime(a);
        }
        internal static void AddDataRow(object a, object b) => ((System.Data.DataRowCollection)a).Add((System.Data.DataRow)b);
        /// <summary>
        /// Typed lookup by primary key that returns null when no operators row has that name.
        /// </summary>
        internal static object FindOperatorByName(object a, object b) => ((SolteTro.LR.DS.DSLog.tb_operatorsDataTable)a).FindByoname((string)b);
        /// <summary>
        /// Adds a row from a values array; the single element fills the operators table's first
        /// column.
        /// </summary>
        internal static object AddDataRowValues(object a, object b) => ((System.Data.DataRowCollection)a).Add((object[])b);
        internal static object GetCancelMac() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.cancelmac;
        }
        internal static object GetEditOneCode() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.edit1;
        }
        internal static object GetEditIpList() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.editiplist;
        }
        internal static object GetEditMacList() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.editmaclist;
        }
        internal static object GetEditCode() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.edit;
        }
        internal static object GetDeleteCode() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.del;
        }
        internal static object GetAddCode() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.@add;
        }
        internal static object GetBindCode() {
            return RPCQXh5SYo9i2J212GX.fgcDQ75qy03pVEKpcoF.bindklk;
        }
        /// <summary>
        /// Blocks until the monitor on the given object is free or already held by this thread.
        /// </summary>
        internal static void EnterSyncLock(object a) {
            System.Threading.Monitor.Enter(a);
        }
        /// <summary>
        /// Each Exit releases one Enter by the same thread.
        /// </summary>
        internal static void ExitSyncLock(object a) {
            System.Threading.Monitor.Exit(a);
        }
    }
}
