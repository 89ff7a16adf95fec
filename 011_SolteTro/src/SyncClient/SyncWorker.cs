/*
 * Runs one operator sync action against the server's SynOperators handler on a BackgroundWorker
 * and reports the outcome to another window as a JSON copy-data message named
 * OnDoLoadOperatorsDSFinish. ApplyStateUpdate is the entry point: it picks the action, prepares
 * its payload and starts the worker. For SetBindNames the payload is a compressed DiffGram of the
 * shared operator dataset, and for DelBindNames it is a small table of post values. Worker_DoWork
 * posts to the handler and leaves either a MemoryStream or a string in e.Result.
 * Worker_RunWorkerCompleted turns that result into the message, reloading or resetting
 * PublicData.operatorsDS_Ext and PublicData.SynOnames, which these steps share through PublicData
 * statics.
 */
using Access;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SettingsSync;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Web;
using Briretro_Http;
namespace SyncClient
{
    internal class SyncWorker
    {
        /// <summary>
        /// Constructor for callers that need the main form. Only the SetBindNames branch of
        /// ApplyStateUpdate uses mainForm, calling CheckOperatorPurview and RebuildChatNode on it.
        /// postValue stays null here.
        /// </summary>
        public SyncWorker(string targetWindow, string action, MainFrm mainForm)
        {
            this.targetWindow = targetWindow;
            this.action = action;
            this.mainForm = mainForm;
            this.worker = new BackgroundWorker();
            // DoWork checks CancellationPending twice, before the request and after it. Completed
            // sends nothing for a cancelled run.
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Constructor for callers that pass a value to post; ApplyStateUpdate uses postValue only
        /// for DelBindNames. mainForm stays null with this constructor.
        /// </summary>
        public SyncWorker(string targetWindow, string action, string postValue)
        {
            this.targetWindow = targetWindow;
            this.action = action;
            this.postValue = postValue;
            this.worker = new BackgroundWorker();
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker thread. e.Result ends up as a decompressed MemoryStream, the
        /// handler's error message, the server's "result" header value, or one of the local markers
        /// "CompressDirError" or "RecvFileSizeIsZero". Exceptions are caught and logged, which
        /// leaves e.Result null.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            StreamReader streamReader = null;
            try
            {
                HttpHandler httpHandler = new HttpHandler();
                httpHandler.PostMode = 2;
                httpHandler.KeepAlive = true;
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if(backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    // LoginSN is posted for every action, before the action-specific keys.
                    httpHandler.AddPostKey("LoginSN", PublicData.Instance.GetSNInfo());
                    // These checks use StartsWith, while ApplyStateUpdate starts the worker only
                    // for exact action names.
                    if(this.action.StartsWith("GetUpdateInfo"))
                    {
                        // GetUpdateInfo is the only branch that keeps the response as a reader.
                        // That reader is decompressed further down and closed in the finally
                        // block.
                        streamReader = httpHandler.GetUrlStream(PublicData.Instance.serverurl + "/LRServices/SynOperators.ashx?method=" + BrowserStartupHelper.ReadConfigValue() + "&datetime=" + PublicData.siteid + "&types=" + this.action);
                    }
                    else if(this.action.StartsWith("SetBindNames"))
                    {
                        // Pending names in PublicData.SynOnames are written through
                        // UpdateBindNames before the upload. If that fails, the method returns
                        // "CompressDirError" without contacting the server.
                        if(PublicData.SynOnames.Count > 0)
                        {
                            bool flag = new SettingsManage().UpdateBindNames(PublicData.SynOnames);
                            if(!flag)
                            {
                                e.Result = "CompressDirError";
                                return;
                            }
                        }
                        // e.Argument is the compressed DiffGram stream built in ApplyStateUpdate.
                        // It is posted as the zip file field "Operators" together with the login
                        // name.
                        MemoryStream memoryStream = (MemoryStream)e.Argument;
                        httpHandler.AddPostKey("requestorkdis", Settings.Default.loginname);
                        httpHandler.AddPostZipFile("Operators", memoryStream);
                        httpHandler.GetUrl(PublicData.Instance.serverurl + "/LRServices/SynOperators.ashx?method=" + BrowserStartupHelper.ReadConfigValue() + "&datetime=" + PublicData.siteid + "&types=" + this.action);
                    }
                    else if(this.action.StartsWith("DelBindNames"))
                    {
                        // postValues is filled in ApplyStateUpdate with a single entry. Each value
                        // is URL-encoded before it is added as a post key.
                        foreach(object obj in this.postValues)
                        {
                            DictionaryEntry dictionaryEntry = (DictionaryEntry)obj;
                            string value = HttpUtility.UrlEncode(dictionaryEntry.Value.ToString());
                            httpHandler.AddPostKey(dictionaryEntry.Key.ToString(), value);
                        }
                        // Unlike the other two branches, this request sends an empty types
                        // parameter.
                        httpHandler.GetUrl(PublicData.Instance.serverurl + "/LRServices/SynOperators.ashx?method=" + BrowserStartupHelper.ReadConfigValue() + "&datetime=" + PublicData.siteid + "&types=");
                    }
                    // The second cancellation check discards the response if cancellation was
                    // requested while the request ran.
                    if(backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                    }
                    else if(httpHandler.Error)
                    {
                        e.Result = httpHandler.ErrorMsg;
                    }
                    else
                    {
                        // The response header "result" decides the outcome. "GETDown" means the
                        // body carries compressed dataset XML. Any other value, such as an echoed
                        // "SetBindNames", is passed on unchanged.
                        string text = httpHandler.Headers["result"];
                        if(text == "GETDown")
                        {
                            // Decompresses from the reader opened in the GetUpdateInfo branch; the
                            // reader is closed only afterwards, in finally.
                            MemoryStream memoryStream2 = httpHandler.jieya_Stream(streamReader, false);
                            // An empty decompressed stream is turned into the "RecvFileSizeIsZero"
                            // marker, so the completion handler never loads an empty dataset.
                            if(memoryStream2.Length > 0L)
                            {
                                e.Result = memoryStream2;
                            }
                            else
                            {
                                e.Result = "RecvFileSizeIsZero";
                            }
                        }
                        else
                        {
                            e.Result = text;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A caught exception is only logged. e.Result stays null, and the completion
                // handler reports that with a generic error message.
                DebugLogger.debug("LoadDataThread.DoLoadOperatorsDS异常：" + ex.ToString());
            }
            finally
            {
                if(streamReader != null)
                {
                    streamReader.Close();
                }
            }
        }

        /// <summary>
        /// Back on completion, a cancelled run is ignored. The branches are checked in this order:
        /// error, null result, MemoryStream, "RecvFileSizeIsZero", then the other strings. Most of
        /// them send one OnDoLoadOperatorsDSFinish message to targetWindow, but results starting
        /// with "ErrorMsg" send nothing.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(!e.Cancelled)
            {
                try
                {
                    // An exception that escaped DoWork is reported with only its message.
                    if(e.Error != null)
                    {
                        JObject jobject = new JObject();
                        jobject.Add("ErrorMsg", e.Error.Message);
                        ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject));
                    }
                    else if(e.Result == null)
                    {
                        JObject jobject2 = new JObject();
                        jobject2.Add("ErrorMsg", (string)ApiFacade.SessionProvider.rPbQLYR4HB7());
                        ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject2));
                    }
                    else if(e.Result.GetType() == typeof(MemoryStream))
                    {
                        MemoryStream memoryStream = (MemoryStream)e.Result;
                        // An existing dataset is reused. Its Operators and Serverkind tables are
                        // cleared first, so ReadXml replaces their rows instead of adding to the
                        // old ones.
                        if(PublicData.operatorsDS_Ext == null)
                        {
                            PublicData.operatorsDS_Ext = new OperatorsDS_Ext();
                        }
                        else
                        {
                            PublicData.operatorsDS_Ext.Operators.Clear();
                            PublicData.operatorsDS_Ext.Serverkind.Clear();
                        }
                        PublicData.operatorsDS_Ext.ReadXml(memoryStream);
                        memoryStream.Close();
                        // AcceptChanges makes the loaded rows the baseline. A later HasChanges
                        // check in ApplyStateUpdate then sees only edits made after this load.
                        PublicData.operatorsDS_Ext.AcceptChanges();
                        JObject jobject3 = new JObject();
                        if(PublicData.operatorsDS_Ext.Operators.Rows.Count > 0)
                        {
                            JArray jarray = new JArray();
                            // Selects all operator rows with an empty filter, sorted by serverkind
                            // in descending order. Note that the JSON key "serverkind" is filled
                            // from the serverkindnames column.
                            DataRow[] array = PublicData.operatorsDS_Ext.Operators.Select("", "serverkind DESC");
                            if(array != null && array.Length > 0)
                            {
                                foreach(DataRow dataRow in array)
                                {
                                    JObject jobject4 = new JObject();
                                    jobject4.Add("code", dataRow["code"].ToString());
                                    jobject4.Add("name", dataRow["name"].ToString());
                                    jobject4.Add("chatable", dataRow["chatable"].ToString());
                                    jobject4.Add("quanxianint", dataRow["quanxianint"].ToString());
                                    jobject4.Add("status", dataRow["status"].ToString());
                                    jobject4.Add("groupcodelist", dataRow["groupcodelist"].ToString());
                                    jobject4.Add("serverkind", dataRow["serverkindnames"].ToString());
                                    jobject4.Add("id", dataRow["id"].ToString());
                                    jobject4.Add("photo", dataRow["photo"].ToString());
                                    jobject4.Add("mb_telephone", dataRow["mb_telephone"].ToString());
                                    jobject4.Add("mb_email", dataRow["mb_email"].ToString());
                                    jobject4.Add("ext_num", dataRow["ext_num"].ToString());
                                    jobject4.Add("isadmin", dataRow["isadmin"].ToString());
                                    jobject4.Add("lng", dataRow["lng"].ToString());
                                    jobject4.Add("lat", dataRow["lat"].ToString());
                                    // For these free-text fields each ' is replaced by \' before
                                    // serialization; the other fields pass through unchanged.
                                    jobject4.Add("truename", dataRow["truename"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("gonghao", dataRow["gonghao"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("zhiwei", dataRow["zhiwei"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("remark", dataRow["remark"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("signature", dataRow["signature"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("uploadfilemaxsize", dataRow["uploadfilemaxsize"].ToString());
                                    jobject4.Add("webchat_status", dataRow["webchat_status"].ToString().Replace("'", "\\'"));
                                    jobject4.Add("distance", dataRow["distance"].ToString());
                                    jobject4.Add("employeeminute", dataRow["employeeminute"].ToString());
                                    // Tests bit value 2 of quanxianint. For example, 6 & 2 = 2
                                    // sets the flag and gives ReceiveVisit 0, ReceiveChat 0 and
                                    // ReceiveVisitDown "ReceiveVisitDown". With 5, 5 & 2 = 0,
                                    // which gives 1, 1 and "".
                                    bool flag = (CheckData.Check_Long(dataRow["quanxianint"]) & 2L) != 0L;
                                    jobject4.Add("ReceiveVisit", flag ? 0 : 1);
                                    jobject4.Add("ReceiveChat", flag ? 0 : 1);
                                    jobject4.Add("ReceiveVisitDown", flag ? "ReceiveVisitDown" : "");
                                    jarray.Add(jobject4);
                                }
                            }
                            // The "Operators" key is added only when the table has rows, and
                            // "serverkind" below follows the same rule, so the receiver must allow
                            // either key to be absent.
                            jobject3.Add("Operators", jarray);
                        }
                        if(PublicData.operatorsDS_Ext.Serverkind.Rows.Count > 0)
                        {
                            JArray jarray2 = new JArray();
                            DataRow[] array2 = PublicData.operatorsDS_Ext.Serverkind.Select();
                            if(array2 != null && array2.Length > 0)
                            {
                                foreach(DataRow dataRow2 in array2)
                                {
                                    JObject jobject5 = new JObject();
                                    jobject5.Add("code", dataRow2["code"].ToString());
                                    jobject5.Add("name", dataRow2["name"].ToString());
                                    jobject5.Add("design", dataRow2["design"].ToString());
                                    jobject5.Add("begintime", dataRow2["begintime"].ToString());
                                    jobject5.Add("endtime", dataRow2["endtime"].ToString());
                                    jarray2.Add(jobject5);
                                }
                            }
                            jobject3.Add("serverkind", jarray2);
                        }
                        // A successful download is labelled with Result "SetBindNames" and carries
                        // the client id from BuildClientDISKID and an empty ErrorMsg.
                        jobject3.Add("Result", "SetBindNames");
                        jobject3.Add("mac", PublicData.BuildClientDISKID());
                        jobject3.Add("ErrorMsg", "");
                        ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject3));
                    }
                    else if(e.Result.ToString() == "RecvFileSizeIsZero")
                    {
                        JObject jobject6 = new JObject();
                        jobject6.Add("Result", "Arr");
                        jobject6.Add("ErrorMsg", (string)Strings2.LocalizedString19());
                        ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject6));
                    }
                    else
                    {
                        // A result starting with "ErrorMsg" sends no message. With more than two
                        // '|'-separated parts the method returns early, and otherwise this if ends
                        // with nothing else done.
                        if(e.Result.ToString().StartsWith("ErrorMsg"))
                        {
                            string[] array3 = e.Result.ToString().Split(new char[]
                            {
                                '|'
                            });
                            if(array3.Length > 2)
                            {
                                return;
                            }
                        }
                        else if(e.Result.ToString() == "SetBindNames" || e.Result.ToString() == "DelBindNames")
                        {
                            JObject jobject7 = new JObject();
                            string value = "Arr";
                            if(e.Result.ToString() == "SetBindNames")
                            {
                                // Deleted rows must be collected before AcceptChanges below,
                                // because AcceptChanges removes them. Their names are read from
                                // the Original version, since a deleted row has no current values.
                                DataTable dataTable = PublicData.operatorsDS_Ext.Operators.GetChanges(DataRowState.Deleted);
                                if(dataTable != null && dataTable.Rows.Count > 0)
                                {
                                    List<string> list = new List<string>();
                                    string text = string.Empty;
                                    foreach(object obj in dataTable.Rows)
                                    {
                                        DataRow dataRow3 = (DataRow)obj;
                                        text = dataRow3["name", DataRowVersion.Original].ToString();
                                        // Duplicate names are skipped, so each name is passed to
                                        // DeleteBindNames once.
                                        if(!list.Contains(text))
                                        {
                                            list.Add(text);
                                        }
                                    }
                                    if(list.Count > 0)
                                    {
                                        // The local deletion runs on a background thread, so this
                                        // handler does not wait for it.
                                        Thread thread = new Thread(new ParameterizedThreadStart(this.DeleteBindNamesThread));
                                        thread.IsBackground = true;
                                        thread.Start(list);
                                    }
                                }
                                PublicData.operatorsDS_Ext.AcceptChanges();
                                // After a confirmed save the shared dataset is dropped and
                                // SynOnames is emptied. The next GetUpdateInfo download then
                                // creates a fresh OperatorsDS_Ext.
                                PublicData.operatorsDS_Ext = null;
                                PublicData.SynOnames.Clear();
                                value = "SetBindNames";
                            }
                            else if(e.Result.ToString() == "DelBindNames")
                            {
                                // A confirmed delete is also reported to the window as
                                // "SetBindNames".
                                value = "SetBindNames";
                            }
                            jobject7.Add("Result", value);
                            ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject7));
                        }
                        else
                        {
                            // Any other header value is reported as a failure, with Result "Arr"
                            // and the generic message.
                            JObject jobject8 = new JObject();
                            jobject8.Add("Result", "Arr");
                            jobject8.Add("ErrorMsg", (string)ApiFacade.SessionProvider.rPbQLYR4HB7());
                            ClientSession.SendCopyDataMessage(this.targetWindow, "OnDoLoadOperatorsDSFinish", JsonConvert.SerializeObject(jobject8));
                        }
                    }
                }
                catch(Exception ex)
                {
                    DebugLogger.debug("SyncWorker_RunWorkerCompleted异常：" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Background thread body started from the completion handler; state is the list of
        /// deduplicated names of deleted operators. A null or empty list does nothing, a
        /// ThreadAbortException is swallowed silently, and other exceptions are logged.
        /// </summary>
        private void DeleteBindNamesThread(object state)
        {
            List<string> list = state as List<string>;
            try
            {
                if(list != null && list.Count != 0)
                {
                    new SettingsManage().DeleteBindNames(list);
                }
            }
            catch(ThreadAbortException)
            {
            }
            catch(Exception ex)
            {
                DebugLogger.debug("ThreadDeleteBindNames异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Starts the worker for the exact action names GetUpdateInfo, DelBindNames and
        /// SetBindNames; any other action returns without doing anything. Only the SetBindNames
        /// work is inside the try.
        /// </summary>
        public void ApplyStateUpdate()
        {
            if(this.action == "GetUpdateInfo")
            {
                this.worker.RunWorkerAsync();
                return;
            }
            if(this.action == "DelBindNames")
            {
                this.postValues = new Hashtable();
                // The key is "data\" followed by the language setting, so a value of "en" gives
                // the key "data\en". The value is the postValue given to the constructor.
                this.postValues.Add("data\\" + Settings.Default.lng, this.postValue);
                this.worker.RunWorkerAsync();
                return;
            }
            if(this.action != "SetBindNames")
            {
                return;
            }
            try
            {
                // Without pending changes nothing is uploaded and the worker is not started.
                if(!PublicData.operatorsDS_Ext.HasChanges())
                {
                    return;
                }
                // If the logged-in operator's own row is in the dataset, its edits are applied
                // locally before the upload.
                DataRow dataRow = PublicData.operatorsDS_Ext.Operators.FindByname(Settings.Default.loginname);
                if(dataRow != null)
                {
                    bool flag = false;
                    long quanxianint = CheckData.Check_Long(dataRow["quanxianint"]);
                    // A permission change re-checks purview at once. The flag makes sure the chat
                    // node is rebuilt only once, even when permissions and groups both changed.
                    if(PublicData.Instance.quanxianint != quanxianint)
                    {
                        PublicData.Instance.quanxianint = quanxianint;
                        this.mainForm.CheckOperatorPurview();
                        flag = true;
                    }
                    if(PublicData.Instance.friends != dataRow["groupcodelist"].ToString() || PublicData.Instance.serverkinds != dataRow["serverkindnames"].ToString())
                    {
                        PublicData.Instance.friends = dataRow["groupcodelist"].ToString();
                        PublicData.Instance.serverkinds = dataRow["serverkindnames"].ToString();
                        flag = true;
                    }
                    if(flag)
                    {
                        this.mainForm.RebuildChatNode();
                    }
                    if(!string.IsNullOrEmpty(dataRow["uploadfilemaxsize"].ToString()))
                    {
                        // A value that is not numeric or lies outside the Int16 range makes
                        // Convert.ToInt16 throw. The catch below logs it, and the upload is
                        // skipped.
                        PublicData.Instance.uploadfilemaxsize = Convert.ToInt16(dataRow["uploadfilemaxsize"].ToString());
                    }
                }
                MemoryStream memoryStream = new MemoryStream();
                // DiffGram output holds original and current row versions as well as deleted rows,
                // so the server receives the edits, not just a snapshot. The compressed copy is
                // passed to DoWork as e.Argument.
                PublicData.operatorsDS_Ext.WriteXml(memoryStream, XmlWriteMode.DiffGram);
                MemoryStream memoryStream2 = new MemoryStream();
                ZipClass.CompressStream(memoryStream, memoryStream2);
                this.worker.RunWorkerAsync(memoryStream2);
            }
            catch(Exception ex)
            {
                DebugLogger.debug("[SyncWorker_SaveDataLog]SetBindNames.同步修改异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Action name: matched exactly in ApplyStateUpdate, by prefix in DoWork, and sent as the
        /// types parameter.
        /// </summary>
        private string action;

        /// <summary>
        /// Name of the window that receives every OnDoLoadOperatorsDSFinish message.
        /// </summary>
        private string targetWindow;

        /// <summary>
        /// Value posted for DelBindNames; it is set only by the second constructor.
        /// </summary>
        private string postValue;

        private BackgroundWorker worker;

        /// <summary>
        /// Initialized here; none of the code shown reads or writes it.
        /// </summary>
        private Dictionary<string, string> parameters = new Dictionary<string, string>();

        /// <summary>
        /// Built in ApplyStateUpdate just before the DelBindNames run; DoWork reads it as key and
        /// value pairs.
        /// </summary>
        private Hashtable postValues;

        /// <summary>
        /// Main form used to re-check purview and rebuild the chat node after the login user's own
        /// row changes.
        /// </summary>
        private MainFrm mainForm;
    }
}
