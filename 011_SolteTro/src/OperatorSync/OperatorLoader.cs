/*
 * Loads a dataset of operators from a remote server, applies edits to it and uploads it, running
 * the network work on a BackgroundWorker and sending every result as JSON to callbackTarget.
 * ProcessLoad chooses the path by comparing requestMode with two resolved strings. The first path
 * clears the request parameters and starts the worker with no argument, which downloads the data.
 * The second runs ProcessOperators, which fetches the dataset synchronously, patches rows from
 * operatorChanges, writes a compressed DiffGram and passes it to the worker to post. OnDoWork's
 * result feeds OnRunWorkerCompleted; parameters, operatorsData, currentMode and canManageOperators
 * are shared by all of these.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using Newtonsoft.Json.Linq;
namespace OperatorSync
{
    /// <summary>
    /// Each instance serves one request whose mode is fixed when it is constructed. Its single
    /// BackgroundWorker is reused, and ProcessLoad does nothing while that worker is busy.
    /// </summary>
    internal class OperatorLoader
    {
        /// <summary>
        /// Created once per instance with cancellation enabled; OnDoWork and OnRunWorkerCompleted
        /// are its only handlers.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Passed unchanged as the first argument of every SendResult call, so it decides where
        /// each reply goes.
        /// </summary>
        private string callbackTarget;
        /// <summary>
        /// Fixed at construction; ProcessLoad copies it into currentMode before any work starts.
        /// </summary>
        private string requestMode;
        /// <summary>
        /// Set only by UpdatePermissions and reported under two keys in the full reply.
        /// </summary>
        private bool canManageOperators;
        /// <summary>
        /// Empty until ProcessLoad runs. OnDoWork tests it with StartsWith to choose download or
        /// upload, and appends it to the request URL.
        /// </summary>
        public string currentMode;
        /// <summary>
        /// Holds four keys that ClearParameters sets to empty strings or ProcessOperators fills
        /// from requestData. OnDoWork posts them and overwrites any whose names come back as
        /// response headers, and the full reply echoes them.
        /// </summary>
        private Hashtable parameters;
        /// <summary>
        /// JSON objects that each name an operator; ProcessOperators copies their fields onto the
        /// matching rows.
        /// </summary>
        private JArray operatorChanges;
        private JArray additionalOperators;
        /// <summary>
        /// Source of the four parameter values that ProcessOperators posts with an upload.
        /// </summary>
        private JObject requestData;
        /// <summary>
        /// Filled by LoadOperatorsFromServer; after a download the completed handler replaces it
        /// with a new dataset read from the response.
        /// </summary>
        private SolteTro.LR.DS.OperatorsDS_Ext operatorsData;
        /// <summary>
        /// Constructor for requests that need no edits: the change lists and requestData stay
        /// empty.
        /// </summary>
        public OperatorLoader(string callbackTarget, string mode)
        {
            // Both constructors call this before any field is assigned.
            InitializeRuntime();
            this.currentMode = string.Empty;
            this.operatorChanges = new JArray();
            this.additionalOperators = new JArray();
            this.requestData = new JObject();
            this.operatorsData = new SolteTro.LR.DS.OperatorsDS_Ext();
            this.callbackTarget = callbackTarget;
            this.requestMode = mode;
            this.worker = new BackgroundWorker();
            // BackgroundWorker.CancelAsync throws InvalidOperationException unless
            // WorkerSupportsCancellation is true, so this must be set before any cancel request.
            SetWorkerCancellable(this.worker, true);
            AddDoWorkHandler(this.worker, new DoWorkEventHandler(this.OnDoWork));
            AddRunWorkerCompletedHandler(this.worker, new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted));
        }
        /// <summary>
        /// Constructor for upload requests. The empty defaults are assigned first and then replaced
        /// by the arguments, so a null argument leaves that field null.
        /// </summary>
        public OperatorLoader(string callbackTarget, string mode, JArray operatorChanges, JArray additionalOperators, JObject requestData)
        {
            InitializeRuntime();
            this.currentMode = string.Empty;
            this.operatorChanges = new JArray();
            this.additionalOperators = new JArray();
            this.requestData = new JObject();
            this.operatorsData = new SolteTro.LR.DS.OperatorsDS_Ext();
            this.callbackTarget = callbackTarget;
            this.requestMode = mode;
            this.operatorChanges = operatorChanges;
            this.additionalOperators = additionalOperators;
            this.requestData = requestData;
            this.worker = new BackgroundWorker();
            SetWorkerCancellable(this.worker, true);
            AddDoWorkHandler(this.worker, new DoWorkEventHandler(this.OnDoWork));
            AddRunWorkerCompletedHandler(this.worker, new RunWorkerCompletedEventHandler(this.OnRunWorkerCompleted));
        }
        /// <summary>
        /// Entry point that starts whichever path requestMode names.
        /// </summary>
        public void ProcessLoad()
        {
            // While the worker is running the call is ignored, and currentMode keeps its previous
            // value.
            bool flag = !IsWorkerBusy(this.worker);
            if (flag)
            {
                // Set before the worker starts because OnDoWork reads currentMode on the worker
                // thread.
                this.currentMode = this.requestMode;
                bool flag2 = StringEquals(this.requestMode, ResolveString(36770));
                if (flag2)
                {
                    // Download path: the four parameters go out as empty strings and permissions
                    // are recomputed. The worker starts with no argument, so e.Argument is null in
                    // OnDoWork.
                    this.ClearParameters();
                    StartWorker(this.worker);
                }
                else
                {
                    // A mode matching neither string changes only currentMode and starts nothing.
                    bool flag3 = StringEquals(this.requestMode, ResolveString(179852));
                    if (flag3)
                    {
                        this.ProcessOperators();
                    }
                }
            }
        }
        /// <summary>
        /// Runs the first half of an upload on the caller's thread, including a blocking download,
        /// then starts the worker to post the result.
        /// </summary>
        public void ProcessOperators()
        {
            // Loads the current rows first so the changes have rows to match. This call also runs
            // ClearParameters, whose empty values the next steps replace.
            this.LoadOperatorsFromServer();
            // A new Hashtable is needed because ClearParameters already added these four keys, and
            // Hashtable.Add throws ArgumentException on a duplicate key.
            this.parameters = new Hashtable();
            AddParameter(this.parameters, ResolveString(660650), GetJsonValue(this.requestData, ResolveString(660650)).ToString());
            AddParameter(this.parameters, ResolveString(660706), GetJsonValue(this.requestData, ResolveString(660706)).ToString());
            AddParameter(this.parameters, ResolveString(660768), GetJsonValue(this.requestData, ResolveString(660768)).ToString());
            AddParameter(this.parameters, ResolveString(660826), GetJsonValue(this.requestData, ResolveString(660826)).ToString());
            try
            {
                // Any exception inside this try, such as a FormatException from ParseInt or a bad
                // date, ends the method before the worker starts, and no reply is sent to
                // callbackTarget.
                foreach (JToken change in this.operatorChanges)
                {
                    // Rows are matched by the name column through FindByname. A change whose name
                    // is not in the table is skipped, so this loop only edits existing rows and
                    // never adds any.
                    DataRow row = (DataRow)FindOperatorRow(GetOperatorsTable(this.operatorsData), GetTokenValue(change, ResolveString(29158)).ToString());
                    if (row == null)
                    {
                        continue;
                    }
                    // ParseInt uses Convert.ToInt32(string): "12" gives 12, null gives 0, and
                    // non-numeric text throws.
                    SetRowValue(row, ResolveString(14698), ParseInt(GetTokenValue(change, ResolveString(14698)).ToString()));
                    // Writes back the same name used for the lookup, so the key column keeps its
                    // value.
                    SetRowValue(row, ResolveString(29158), GetTokenValue(change, ResolveString(29158)).ToString());
                    SetRowValue(row, ResolveString(180022), GetTokenValue(change, ResolveString(180022)).ToString());
                    SetRowValue(row, ResolveString(180042), ParseInt(GetTokenValue(change, ResolveString(180042)).ToString()));
                    SetRowValue(row, ResolveString(179672), GetTokenValue(change, ResolveString(179672)).ToString());
                    SetRowValue(row, ResolveString(164288), GetTokenValue(change, ResolveString(164288)).ToString());
                    // Date columns are written only when the incoming text is non-empty, so a
                    // blank value keeps the row's existing date.
                    if (StringNotEquals(GetTokenValue(change, ResolveString(271690)).ToString(), ""))
                    {
                        SetRowValue(row, ResolveString(271690), ToDate(GetTokenValue(change, ResolveString(271690))));
                    }
                    if (StringNotEquals(GetTokenValue(change, ResolveString(271710)).ToString(), ""))
                    {
                        SetRowValue(row, ResolveString(271710), ToDate(GetTokenValue(change, ResolveString(271710))));
                    }
                    SetRowValue(row, ResolveString(271728), GetTokenValue(change, ResolveString(271728)).ToString());
                    SetRowValue(row, ResolveString(271750), GetTokenValue(change, ResolveString(271750)).ToString());
                    // This column is also written only when non-empty.
                    if (StringNotEquals(GetTokenValue(change, ResolveString(271764)).ToString(), ""))
                    {
                        SetRowValue(row, ResolveString(271764), GetTokenValue(change, ResolveString(271764)).ToString());
                    }
                    // The boolean column becomes false for one resolved string and true for
                    // another. Any other text, including empty, leaves the row's current value.
                    if (StringNotEquals(GetTokenValue(change, ResolveString(271788)).ToString(), "") && StringEquals(GetTokenValue(change, ResolveString(271788)).ToString(), ResolveString(238074)))
                    {
                        SetRowValue(row, ResolveString(271788), false);
                    }
                    if (StringNotEquals(GetTokenValue(change, ResolveString(271788)).ToString(), "") && StringEquals(GetTokenValue(change, ResolveString(271788)).ToString(), ResolveString(238122)))
                    {
                        SetRowValue(row, ResolveString(271788), true);
                    }
                    SetRowValue(row, ResolveString(271814), ParseInt(GetTokenValue(change, ResolveString(271814)).ToString()));
                    // Each text column goes through one resolved substitution. The completed
                    // handler applies the same pair in reverse when it sends rows out, so the two
                    // directions undo each other.
                    SetRowValue(row, ResolveString(271828), ReplaceText(GetTokenValue(change, ResolveString(271828)).ToString(), ResolveString(40784), ResolveString(40770)));
                    SetRowValue(row, ResolveString(271846), ReplaceText(GetTokenValue(change, ResolveString(271846)).ToString(), ResolveString(40784), ResolveString(40770)));
                    SetRowValue(row, ResolveString(271862), ReplaceText(GetTokenValue(change, ResolveString(271862)).ToString(), ResolveString(40784), ResolveString(40770)));
                    SetRowValue(row, ResolveString(271882), ReplaceText(GetTokenValue(change, ResolveString(271882)).ToString(), ResolveString(40784), ResolveString(40770)));
                    SetRowValue(row, ResolveString(61070), ReplaceText(GetTokenValue(change, ResolveString(61070)).ToString(), ResolveString(40784), ResolveString(40770)));
                    // Parsed as an integer here, but the completed handler sends this column back
                    // as text.
                    SetRowValue(row, ResolveString(179864), ParseInt(GetTokenValue(change, ResolveString(179864)).ToString()));
                    SetRowValue(row, ResolveString(61052), ReplaceText(GetTokenValue(change, ResolveString(61052)).ToString(), ResolveString(40784), ResolveString(40770)));
                    SetRowValue(row, ResolveString(271900), GetTokenValue(change, ResolveString(271900)).ToString());
                    SetRowValue(row, ResolveString(271922), GetTokenValue(change, ResolveString(271922)).ToString());
                }
                // DiffGram output records both original and current row versions, so the edits are
                // distinguishable from the rows that were loaded.
                MemoryStream xmlStream = new MemoryStream();
                WriteDataSetXml(this.operatorsData, xmlStream, XmlWriteMode.DiffGram);
                MemoryStream zipStream = new MemoryStream();
                CompressStream(xmlStream, zipStream);
                // The compressed stream becomes e.Argument in OnDoWork, where the upload branch
                // posts it as a zipped file.
                StartWorkerWithArgument(this.worker, zipStream);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Resets the four parameters to empty strings and recomputes canManageOperators. Both the
        /// download path and LoadOperatorsFromServer call it.
        /// </summary>
        public void ClearParameters()
        {
            this.parameters = new Hashtable();
            AddParameter(this.parameters, ResolveString(660650), "");
            AddParameter(this.parameters, ResolveString(660706), "");
            AddParameter(this.parameters, ResolveString(660768), "");
            AddParameter(this.parameters, ResolveString(660826), "");
            this.UpdatePermissions();
        }
        /// <summary>
        /// Downloads the operator dataset synchronously, using the same post fields as OnDoWork,
        /// and reads the response into operatorsData.
        /// </summary>
        public void LoadOperatorsFromServer()
        {
            this.ClearParameters();
            DrameVik.HttpHandler httpHandler = new DrameVik.HttpHandler();
            // Same handler settings as the worker request.
            SetPostMode(httpHandler, 2);
            SetKeepAlive(httpHandler, true);
            // The serial-info field is posted first, followed by every parameter.
            AddPostField(httpHandler, ResolveString(36762), GetSerialInfo(GetPublicData()));
            // Hashtable enumeration order is not defined, so the order of the parameter fields can
            // vary. The finally block disposes the enumerator just as foreach would.
            IDictionaryEnumerator enumerator = (IDictionaryEnumerator)GetParameterEnumerator(this.parameters);
            try
            {
                while (AdvanceEnumerator(enumerator))
                {
                    DictionaryEntry dictionaryEntry = (DictionaryEntry)GetCurrentEntry(enumerator);
                    AddPostField(httpHandler, dictionaryEntry.Key.ToString(), (dictionaryEntry.Value == null) ? "" : dictionaryEntry.Value.ToString());
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                bool flag = disposable != null;
                if (flag)
                {
                    DisposeObject(disposable);
                }
            }
            // Same URL prefix as OnDoWork, but it ends in a fixed resolved segment instead of
            // currentMode.
            StreamReader streamReader = (StreamReader)OpenUrlStream(httpHandler, ConcatUrl(new string[] { ((SolteTro.LR.PublicData)GetPublicData()).serverurl, (string)ResolveString(660868), (string)GetSessionKey(), (string)ResolveString(58742), SolteTro.LR.PublicData.siteid, (string)ResolveString(272476) }));
            // The response is decompressed with noz set to false, as in OnDoWork.
            MemoryStream memoryStream = (MemoryStream)DecompressStream(httpHandler, streamReader, false);
            ReadDataSetXml(this.operatorsData, memoryStream);
        }
        /// <summary>
        /// canManageOperators becomes hasPurview || ((kind &amp; k18) == 0 &amp;&amp; (kind &amp;
        /// k32) != 0). Without the k2 purview, a kind with k32 but not k18 gives true, and one with
        /// both gives false.
        /// </summary>
        private void UpdatePermissions()
        {
            // Any non-zero result from CheckPurview counts as holding the purview.
            bool hasPurview = CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0L;
            SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
            if (hasPurview || (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k18) == 0)
            {
                if (!hasPurview && (operatorkind & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k32) == 0)
                {
                    this.canManageOperators = false;
                }
                else
                {
                    this.canManageOperators = true;
                }
            }
            else
            {
                this.canManageOperators = false;
            }
        }
        /// <summary>
        /// Runs on the worker thread. It posts serial info and parameters, downloads or uploads
        /// depending on currentMode, and stores one of these as e.Result: the response body stream,
        /// an error message, a marker string for an empty body, or the status header text.
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Declared outside the try so the finally block can close it. Only the download branch
            // assigns it.
            StreamReader streamReader = null;
            try
            {
                DrameVik.HttpHandler httpHandler = new DrameVik.HttpHandler();
                SetPostMode(httpHandler, 2);
                SetKeepAlive(httpHandler, true);
                AddPostField(httpHandler, ResolveString(36762), GetSerialInfo(GetPublicData()));
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                // Cancellation is checked once before the request and once after it. Either check
                // returns with Cancel set and no Result.
                bool flag = IsCancellationPending(backgroundWorker);
                if (flag)
                {
                    SetCancel(e, true);
                    return;
                }
                foreach (DictionaryEntry dictionaryEntry in this.parameters)
                {
                    AddPostField(httpHandler, dictionaryEntry.Key.ToString(), (dictionaryEntry.Value == null) ? "" : dictionaryEntry.Value.ToString());
                }
                // Uses StartsWith, unlike the exact match in ProcessLoad, to pick the branch from
                // currentMode.
                bool flag2 = StartsWithText(this.currentMode, ResolveString(36770));
                if (flag2)
                {
                    // Download: the response stays open as a stream for decompression below, and
                    // the URL ends with currentMode.
                    streamReader = (StreamReader)OpenUrlStream(httpHandler, ConcatUrl(new string[] { ((SolteTro.LR.PublicData)GetPublicData()).serverurl, (string)ResolveString(660868), (string)GetSessionKey(), (string)ResolveString(58742), SolteTro.LR.PublicData.siteid, (string)ResolveString(58760), this.currentMode }));
                }
                else
                {
                    bool flag3 = StartsWithText(this.currentMode, ResolveString(179852));
                    if (flag3)
                    {
                        // Upload: the argument is the compressed DiffGram from ProcessOperators.
                        // It is sent through GetUrl, so streamReader is not assigned here.
                        MemoryStream value = (MemoryStream)GetWorkerArgument(e);
                        AddZippedPostFile(httpHandler, ResolveString(102206), value);
                        RequestUrl(httpHandler, ConcatUrl(new string[] { ((SolteTro.LR.PublicData)GetPublicData()).serverurl, (string)ResolveString(660868), (string)GetSessionKey(), (string)ResolveString(58742), SolteTro.LR.PublicData.siteid, (string)ResolveString(58760), this.currentMode }));
                    }
                }
                bool flag4 = IsCancellationPending(backgroundWorker);
                if (flag4)
                {
                    SetCancel(e, true);
                    return;
                }
                // A transport error makes ErrorMsg the result and skips all header processing.
                bool error = HasError(httpHandler);
                if (error)
                {
                    SetWorkerResult(e, GetErrorMessage(httpHandler));
                    return;
                }
                // The status header's value decides success. If the header is absent, text is null
                // and the result becomes null.
                string text = (string)GetHeaderValue(GetHeaders(httpHandler), ResolveString(14742));
                bool flag5 = text != null && StringEquals(text, ResolveString(58774));
                if (flag5)
                {
                    // Only headers whose names are already parameter keys are copied back,
                    // URL-decoded, so the parameters echoed to the callback can be updated by the
                    // server.
                    foreach (string key in (string[])GetAllKeys(GetHeaders(httpHandler)))
                    {
                        bool flag6 = HasParameter(this.parameters, key);
                        if (flag6)
                        {
                            SetParameter(this.parameters, key, DecodeUrlValue(GetHeaderValue(GetHeaders(httpHandler), key)));
                        }
                    }
                    MemoryStream memoryStream = (MemoryStream)DecompressStream(httpHandler, streamReader, false);
                    // An empty body becomes a marker string, which the completed handler turns
                    // into a failure with localized default text.
                    bool flag7 = GetStreamLength(memoryStream) > 0L;
                    if (flag7)
                    {
                        SetWorkerResult(e, memoryStream);
                        return;
                    }
                    SetWorkerResult(e, ResolveString(180764));
                }
                else
                {
                    SetWorkerResult(e, text);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(ResolveString(660914), ex.ToString()));
            }
            finally
            {
                // Runs on every exit, including the cancel returns and exceptions.
                bool flag8 = streamReader != null;
                if (flag8)
                {
                    CloseReader(streamReader);
                }
            }
        }
        /// <summary>
        /// Turns the worker outcome into one JSON reply. A cancelled run sends nothing. A worker
        /// error, a null result, a string result and a stream result each get their own reply
        /// shape, and the last builds the full operator listing.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool flag = IsCancelled(e);
            if (flag)
            {
                return;
            }
            JObject jobject;
            try
            {
                bool flag2 = IsCancelled(e);
                if (flag2)
                {
                    return;
                }
                bool flag3 = GetAsyncError(e) != null;
                if (flag3)
                {
                    jobject = new JObject();
                    // Every reply carries the same two keys: one with one of two resolved status
                    // strings, the other with a message.
                    AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65022)));
                    AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(GetExceptionMessage(GetAsyncError(e))));
                    // Early failures use this message identifier; string results, full listings
                    // and caught exceptions each use a different one.
                    SendResult(this.callbackTarget, ResolveString(835066), SerializeToJson(jobject));
                    return;
                }
                bool flag4 = GetWorkerResult(e) == null;
                if (flag4)
                {
                    jobject = new JObject();
                    AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65022)));
                    AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(GetCurrentUser()));
                    SendResult(this.callbackTarget, ResolveString(835066), SerializeToJson(jobject));
                    return;
                }
                // Any non-stream result here is a string from OnDoWork: the empty-body marker,
                // another resolved string, or header or error text.
                bool flag5 = GetWorkerResult(e).GetType() != typeof(MemoryStream);
                if (flag5)
                {
                    jobject = new JObject();
                    if (StringEquals(GetWorkerResult(e).ToString(), ResolveString(180764)))
                    {
                        AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65022)));
                        AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(GetDefaultText()));
                    }
                    else if (StringEquals(GetWorkerResult(e).ToString(), ResolveString(181530)))
                    {
                        // This resolved result is answered with the same status and empty message
                        // as the full listing.
                        AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65070)));
                        AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(""));
                    }
                    else
                    {
                        // In upload mode permissions are recomputed before the reply; the
                        // unexpected text is also logged.
                        if (StringEquals(this.currentMode, ResolveString(179852)))
                        {
                            this.UpdatePermissions();
                        }
                        AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65022)));
                        AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(GetCurrentUser()));
                        LogDebug(GetWorkerResult(e).ToString());
                    }
                    SendResult(this.callbackTarget, ResolveString(835336), SerializeToJson(jobject));
                    return;
                }
                // A fresh dataset replaces operatorsData, so rows from earlier loads are not
                // carried over. The stream is closed once it has been read.
                MemoryStream memoryStream = (MemoryStream)GetWorkerResult(e);
                SolteTro.LR.DS.OperatorsDS_Ext dataSet = new SolteTro.LR.DS.OperatorsDS_Ext();
                ReadDataSetXml(dataSet, memoryStream);
                this.operatorsData = dataSet;
                CloseStream(memoryStream);
                // An empty filter selects all rows; operators are sorted by a resolved expression,
                // while server kinds keep table order.
                DataRow[] operatorRows = (DataRow[])SelectRows(GetOperatorsTable(dataSet), "", ResolveString(660960));
                DataRow[] serverKindRows = (DataRow[])SelectRows(GetServerKind(dataSet), "", "");
                jobject = new JObject();
                JArray operatorArray = new JArray();
                JArray serverKindArray = new JArray();
                // Every server-kind column is sent as a string.
                foreach (DataRow row in serverKindRows)
                {
                    JObject item = new JObject();
                    AddJsonProperty(item, ResolveString(14698), ToJsonToken(GetRowValue(row, ResolveString(14698)).ToString()));
                    AddJsonProperty(item, ResolveString(29158), ToJsonToken(GetRowValue(row, ResolveString(29158)).ToString()));
                    AddJsonProperty(item, ResolveString(272038), ToJsonToken(GetRowValue(row, ResolveString(272038)).ToString()));
                    AddJsonProperty(item, ResolveString(16132), ToJsonToken(GetRowValue(row, ResolveString(16132)).ToString()));
                    AddJsonProperty(item, ResolveString(272050), ToJsonToken(GetRowValue(row, ResolveString(272050)).ToString()));
                    AddJsonToken(serverKindArray, item);
                }
                // Three integer columns go through TypeOperation.ToInt and are sent as JSON
                // numbers. The substituted text columns get the reverse of the substitution
                // ProcessOperators applied.
                foreach (DataRow row in operatorRows)
                {
                    JObject item = new JObject();
                    AddJsonProperty(item, ResolveString(14698), IntToJsonToken(ToInteger(GetRowValue(row, ResolveString(14698)))));
                    AddJsonProperty(item, ResolveString(29158), ToJsonToken(GetRowValue(row, ResolveString(29158)).ToString()));
                    AddJsonProperty(item, ResolveString(180022), ToJsonToken(GetRowValue(row, ResolveString(180022)).ToString()));
                    AddJsonProperty(item, ResolveString(180042), IntToJsonToken(ToInteger(GetRowValue(row, ResolveString(180042)))));
                    AddJsonProperty(item, ResolveString(179672), ToJsonToken(GetRowValue(row, ResolveString(179672)).ToString()));
                    AddJsonProperty(item, ResolveString(164288), ToJsonToken(GetRowValue(row, ResolveString(164288)).ToString()));
                    // Date columns are sent through DataRow value ToString, so DBNull gives an
                    // empty string and DateTime values follow the current culture's format.
                    AddJsonProperty(item, ResolveString(271690), ToJsonToken(GetRowValue(row, ResolveString(271690)).ToString()));
                    AddJsonProperty(item, ResolveString(271710), ToJsonToken(GetRowValue(row, ResolveString(271710)).ToString()));
                    AddJsonProperty(item, ResolveString(271728), ToJsonToken(GetRowValue(row, ResolveString(271728)).ToString()));
                    AddJsonProperty(item, ResolveString(271750), ToJsonToken(GetRowValue(row, ResolveString(271750)).ToString()));
                    AddJsonProperty(item, ResolveString(271764), ToJsonToken(GetRowValue(row, ResolveString(271764)).ToString()));
                    AddJsonProperty(item, ResolveString(271788), ToJsonToken(GetRowValue(row, ResolveString(271788)).ToString()));
                    AddJsonProperty(item, ResolveString(271814), IntToJsonToken(ToInteger(GetRowValue(row, ResolveString(271814)))));
                    AddJsonProperty(item, ResolveString(271828), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(271828)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(271846), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(271846)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(271862), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(271862)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(271882), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(271882)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(61070), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(61070)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(179864), ToJsonToken(GetRowValue(row, ResolveString(179864)).ToString()));
                    AddJsonProperty(item, ResolveString(61052), ToJsonToken(ReplaceText(GetRowValue(row, ResolveString(61052)).ToString(), ResolveString(40770), ResolveString(40784))));
                    AddJsonProperty(item, ResolveString(271900), ToJsonToken(GetRowValue(row, ResolveString(271900)).ToString()));
                    AddJsonProperty(item, ResolveString(271922), ToJsonToken(GetRowValue(row, ResolveString(271922)).ToString()));
                    AddJsonToken(operatorArray, item);
                }
                // Echoes the four parameters, including any values OnDoWork copied from response
                // headers.
                JObject parameterObject = new JObject();
                AddJsonProperty(parameterObject, ResolveString(660650), ToJsonToken(GetParameter(this.parameters, ResolveString(660650)).ToString()));
                AddJsonProperty(parameterObject, ResolveString(660706), ToJsonToken(GetParameter(this.parameters, ResolveString(660706)).ToString()));
                AddJsonProperty(parameterObject, ResolveString(660768), ToJsonToken(GetParameter(this.parameters, ResolveString(660768)).ToString()));
                AddJsonProperty(parameterObject, ResolveString(660826), ToJsonToken(GetParameter(this.parameters, ResolveString(660826)).ToString()));
                AddJsonProperty(jobject, ResolveString(726282), parameterObject);
                // The same permission value is reported under two keys.
                AddJsonProperty(jobject, ResolveString(835134), BoolToJsonToken(this.canManageOperators));
                bool editLocked = HasFlag(Access.BrowserStartupHelper.PageFlags.OperatorEditLocked);
                // addLocked is forced false whenever editLocked is true: with both site flags set,
                // the reply has edit true and add false.
                bool addLocked = !editLocked && HasFlag(Access.BrowserStartupHelper.PageFlags.OperatorAddLocked);
                AddJsonProperty(jobject, ResolveString(835166), BoolToJsonToken(editLocked));
                AddJsonProperty(jobject, ResolveString(835180), BoolToJsonToken(addLocked));
                AddJsonProperty(jobject, ResolveString(835194), BoolToJsonToken(this.canManageOperators));
                AddJsonProperty(jobject, ResolveString(272590), operatorArray);
                AddJsonProperty(jobject, ResolveString(726268), serverKindArray);
                // String.Split on '|' keeps empty entries, so an empty list string yields one
                // empty field.
                string[] fields = (string[])SplitText(GetFieldList(), new char[] { '|' });
                JArray fieldArray = new JArray();
                for (int i = 0; i < fields.Length; i++)
                {
                    AddJsonToken(fieldArray, ToJsonToken(fields[i]));
                }
                AddJsonProperty(jobject, ResolveString(835208), fieldArray);
                JArray colorArray = new JArray();
                // colorkinds0 is read from PublicData.Instance again for every element.
                for (int i = 0; i < ((SolteTro.LR.PublicData)GetPublicData()).colorkinds0.Length; i++)
                {
                    AddJsonToken(colorArray, ToJsonToken(((SolteTro.LR.PublicData)GetPublicData()).colorkinds0[i]));
                }
                AddJsonProperty(jobject, ResolveString(835230), colorArray);
                AddJsonProperty(jobject, ResolveString(835252), SolteTro.LR.PublicData.customerRecvDomainInfo);
                // The full listing ends with the success status and an empty message.
                AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65070)));
                AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(""));
                SendResult(this.callbackTarget, ResolveString(835266), SerializeToJson(jobject));
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(ResolveString(660988), ex.ToString()));
                jobject = new JObject();
                AddJsonProperty(jobject, ResolveString(272072), ToJsonToken(ResolveString(65022)));
                AddJsonProperty(jobject, ResolveString(271592), ToJsonToken(ex.ToString()));
                SendResult(this.callbackTarget, ResolveString(726362), SerializeToJson(jobject));
            }
        }
        /// <summary>
        /// Both constructors call this before any field is assigned.
        /// </summary>
        internal static void InitializeRuntime()
        {
            RuntimeSupport.Bootstrap.Preload();
        }
        /// <summary>
        /// The static helpers below take object parameters and cast them inside, so a wrong
        /// argument type shows up as InvalidCastException at run time.
        /// </summary>
        internal static void SetWorkerCancellable(object a, bool b)
        {
            ((BackgroundWorker)a).WorkerSupportsCancellation = b;
        }
        internal static void AddDoWorkHandler(object a, object b)
        {
            ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b;
        }
        internal static void AddRunWorkerCompletedHandler(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b;
        }
        internal static bool IsWorkerBusy(object a)
        {
            return ((BackgroundWorker)a).IsBusy;
        }
        /// <summary>
        /// The integer is a lookup key passed to ResourceLookup.rU6wnu7gqmO. Callers compare,
        /// concatenate or cast the returned object as a string.
        /// </summary>
        internal static object ResolveString(int a)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(a);
        }
        /// <summary>
        /// The string == operator compares by value, ordinally; two nulls are equal.
        /// </summary>
        internal static bool StringEquals(object a, object b)
        {
            return (string)a == (string)b;
        }
        internal static void StartWorker(object a)
        {
            ((BackgroundWorker)a).RunWorkerAsync();
        }
        /// <summary>
        /// The JObject indexer returns null when the property is missing.
        /// </summary>
        internal static object GetJsonValue(object a, object b)
        {
            return ((JObject)a)[(string)b];
        }
        internal static void AddParameter(object a, object b, object c)
        {
            ((Hashtable)a).Add(b, c);
        }
        internal static object GetOperatorsTable(object a)
        {
            return ((SolteTro.LR.DS.OperatorsDS_Ext)a).Operators;
        }
        /// <summary>
        /// On a JObject a string key returns the property value, or null if it is absent.
        /// </summary>
        internal static object GetTokenValue(object a, object b)
        {
            return ((JToken)a)[b];
        }
        /// <summary>
        /// ProcessOperators treats a null result as "no operator with this name".
        /// </summary>
        internal static object FindOperatorRow(object a, object b)
        {
            return ((SolteTro.LR.DS.OperatorsDS_Ext.OperatorsDataTable)a).FindByname((string)b);
        }
        /// <summary>
        /// Convert.ToInt32(string) returns 0 for null and throws FormatException or
        /// OverflowException for bad or out-of-range text.
        /// </summary>
        internal static int ParseInt(object a)
        {
            return System.Convert.ToInt32((string)a);
        }
        /// <summary>
        /// Assigning by an unknown column name throws ArgumentException.
        /// </summary>
        internal static void SetRowValue(object a, object b, object c)
        {
            ((DataRow)a)[(string)b] = c;
        }
        /// <summary>
        /// null and "" count as not equal here.
        /// </summary>
        internal static bool StringNotEquals(object a, object b)
        {
            return (string)a != (string)b;
        }
        internal static DateTime ToDate(object a)
        {
            return SolteTro.LR.TypeOperation.ToDateTime(a);
        }
        internal static object ReplaceText(object a, object b, object c)
        {
            return ((string)a).Replace((string)b, (string)c);
        }
        internal static bool AdvanceEnumerator(object a)
        {
            return ((IEnumerator)a).MoveNext();
        }
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }
        /// <summary>
        /// The mode passed in decides the XML shape; ProcessOperators uses DiffGram.
        /// </summary>
        internal static void WriteDataSetXml(object a, object b, XmlWriteMode c)
        {
            ((DataSet)a).WriteXml((Stream)b, c);
        }
        internal static bool CompressStream(object a, object b)
        {
            return SolteTro.ZipClass.CompressStream((Stream)a, (Stream)b);
        }
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is already running.
        /// </summary>
        internal static void StartWorkerWithArgument(object a, object b)
        {
            ((BackgroundWorker)a).RunWorkerAsync(b);
        }
        internal static void SetPostMode(object a, int value)
        {
            ((DrameVik.HttpHandler)a).PostMode = value;
        }
        internal static void SetKeepAlive(object a, bool value)
        {
            ((DrameVik.HttpHandler)a).KeepAlive = value;
        }
        internal static object GetPublicData()
        {
            return SolteTro.LR.PublicData.Instance;
        }
        internal static object GetSerialInfo(object a)
        {
            return ((SolteTro.LR.PublicData)a).GetSNInfo();
        }
        internal static void AddPostField(object a, object b, object c)
        {
            ((DrameVik.HttpHandler)a).AddPostKey((string)b, (string)c);
        }
        /// <summary>
        /// Hashtable enumeration order is unspecified.
        /// </summary>
        internal static object GetParameterEnumerator(object a)
        {
            return ((Hashtable)a).GetEnumerator();
        }
        internal static object GetCurrentEntry(object a)
        {
            return ((IEnumerator)a).Current;
        }
        internal static object GetSessionKey()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }
        /// <summary>
        /// string.Concat treats null elements as empty strings.
        /// </summary>
        internal static object ConcatUrl(object a)
        {
            return string.Concat((string[])a);
        }
        internal static object OpenUrlStream(object a, object b)
        {
            return ((DrameVik.HttpHandler)a).GetUrlStream((string)b);
        }
        internal static object GetHeaders(object a)
        {
            return ((DrameVik.HttpHandler)a).Headers;
        }
        /// <summary>
        /// NameValueCollection returns null for a missing key and comma-joins repeated values.
        /// </summary>
        internal static object GetHeaderValue(object a, object b)
        {
            return ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
        }
        /// <summary>
        /// Both callers pass noz as false.
        /// </summary>
        internal static object DecompressStream(object a, object b, bool noz)
        {
            return ((DrameVik.HttpHandler)a).jieya_Stream((StreamReader)b, noz);
        }
        /// <summary>
        /// DataSet.ReadXml adds the stream's rows to whatever the dataset already holds.
        /// </summary>
        internal static XmlReadMode ReadDataSetXml(object a, object b)
        {
            return ((DataSet)a).ReadXml((Stream)b);
        }
        internal static long CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k)
        {
            return SolteTro.LR.PublicData.CheckPurview(k);
        }
        internal static bool IsCancellationPending(object a)
        {
            return ((BackgroundWorker)a).CancellationPending;
        }
        internal static void SetCancel(object a, bool b)
        {
            ((CancelEventArgs)a).Cancel = b;
        }
        /// <summary>
        /// String.StartsWith(string) compares using the current culture.
        /// </summary>
        internal static bool StartsWithText(object a, object b)
        {
            return ((string)a).StartsWith((string)b);
        }
        internal static object GetWorkerArgument(object a)
        {
            return ((DoWorkEventArgs)a).Argument;
        }
        internal static bool AddZippedPostFile(object a, object b, object c)
        {
            return ((DrameVik.HttpHandler)a).AddPostZipFile((string)b, (Stream)c);
        }
        /// <summary>
        /// The returned object is ignored by the upload branch; success is read from Error and
        /// Headers instead.
        /// </summary>
        internal static object RequestUrl(object a, object b)
        {
            return ((DrameVik.HttpHandler)a).GetUrl((string)b);
        }
        internal static bool HasError(object a)
        {
            return ((DrameVik.HttpHandler)a).Error;
        }
        internal static object GetErrorMessage(object a)
        {
            return ((DrameVik.HttpHandler)a).ErrorMsg;
        }
        /// <summary>
        /// Sets the object that OnRunWorkerCompleted reads back through GetWorkerResult.
        /// </summary>
        internal static void SetWorkerResult(object a, object b)
        {
            ((DoWorkEventArgs)a).Result = b;
        }
        internal static object GetAllKeys(object a)
        {
            return ((System.Collections.Specialized.NameValueCollection)a).AllKeys;
        }
        internal static bool HasParameter(object a, object b)
        {
            return ((Hashtable)a).ContainsKey(b);
        }
        /// <summary>
        /// HttpUtility.UrlDecode turns '+' into a space and decodes %xx escapes; null stays null.
        /// </summary>
        internal static object DecodeUrlValue(object a)
        {
            return System.Web.HttpUtility.UrlDecode((string)a);
        }
        internal static void SetParameter(object a, object b, object c)
        {
            ((Hashtable)a)[b] = c;
        }
        internal static long GetStreamLength(object a)
        {
            return ((Stream)a).Length;
        }
        internal static object ConcatStrings(object a, object b)
        {
            return string.Concat((string)a, (string)b);
        }
        internal static void LogDebug(object a)
        {
            SolteTro.LR.DebugLogger.debug((string)a);
        }
        internal static void CloseReader(object a)
        {
            ((TextReader)a).Close();
        }
        /// <summary>
        /// True when OnDoWork set Cancel before returning.
        /// </summary>
        internal static bool IsCancelled(object a)
        {
            return ((AsyncCompletedEventArgs)a).Cancelled;
        }
        internal static object GetAsyncError(object a)
        {
            return ((AsyncCompletedEventArgs)a).Error;
        }
        /// <summary>
        /// Uses Json.NET's implicit string-to-JToken conversion, producing a string value.
        /// </summary>
        internal static object ToJsonToken(object a)
        {
            return (JToken)(string)a;
        }
        /// <summary>
        /// JObject.Add throws ArgumentException on a repeated property name, so each reply adds
        /// each key once.
        /// </summary>
        internal static void AddJsonProperty(object a, object b, object c)
        {
            ((JObject)a).Add((string)b, (JToken)c);
        }
        internal static object GetExceptionMessage(object a)
        {
            return ((Exception)a).Message;
        }
        /// <summary>
        /// Serializes the reply object to JSON text.
        /// </summary>
        internal static object SerializeToJson(object a)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(a);
        }
        /// <summary>
        /// Every reply leaves through this call with the target, a message identifier and JSON
        /// text.
        /// </summary>
        internal static void SendResult(object a, object b, object c)
        {
            SettingsSync.ClientSession.SendCopyDataMessage(a, b, c);
        }
        internal static object GetWorkerResult(object a)
        {
            return ((RunWorkerCompletedEventArgs)a).Result;
        }
        internal static object GetCurrentUser()
        {
            return ApiFacade.SessionProvider.rPbQLYR4HB7();
        }
        internal static void CloseStream(object a)
        {
            ((Stream)a).Close();
        }
        /// <summary>
        /// DataTable.Select with an empty filter returns every row, ordered by the sort expression
        /// if one is given.
        /// </summary>
        internal static object SelectRows(object a, object b, object c)
        {
            return ((DataTable)a).Select((string)b, (string)c);
        }
        internal static object GetServerKind(object a)
        {
            return ((SolteTro.LR.DS.OperatorsDS_Ext)a).Serverkind;
        }
        internal static object GetRowValue(object a, object b)
        {
            return ((DataRow)a)[(string)b];
        }
        internal static void AddJsonToken(object a, object b)
        {
            ((JArray)a).Add((JToken)b);
        }
        /// <summary>
        /// Used for the three integer columns sent as JSON numbers.
        /// </summary>
        internal static int ToInteger(object a)
        {
            return SolteTro.LR.TypeOperation.ToInt(a);
        }
        internal static object IntToJsonToken(int a)
        {
            return (JToken)a;
        }
        internal static object GetParameter(object a, object b)
        {
            return ((Hashtable)a)[b];
        }
        /// <summary>
        /// Uses Json.NET's implicit bool-to-JToken conversion.
        /// </summary>
        internal static object BoolToJsonToken(bool a)
        {
            return (JToken)a;
        }
        /// <summary>
        /// Checks a site-wide flag; the completed handler uses it for the two lock values.
        /// </summary>
        internal static bool HasFlag(Access.BrowserStartupHelper.PageFlags a)
        {
            return Access.BrowserStartupHelper.HasSiteFlag(a);
        }
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }
        internal static object GetLanguage(object a)
        {
            return ((SolteTro.LR.Properties.Settings)a).lng;
        }
        /// <summary>
        /// Returns the '|'-separated text that becomes the field array in the full reply.
        /// </summary>
        internal static object GetFieldList()
        {
            return Messages2.StatusMessages.GetMessage01();
        }
        internal static object SplitText(object a, object b)
        {
            return ((string)a).Split((char[])b);
        }
        /// <summary>
        /// Message text sent when the downloaded body is empty.
        /// </summary>
        internal static object GetDefaultText()
        {
            return Localization.Strings2.LocalizedString19();
        }
    }
}
