/*
 * Runs one of three server exchanges for the operator list on a BackgroundWorker and reports the
 * outcome as JSON through ResponseSender.Dispatcher under the caller's callbackName.
 * ApplyServerSettings picks the exchange from kind: IconWen requests a stream, SettingBeiZhu posts
 * one url-encoded value, and Operator writes the changes of the shared PublicData.operatorsDS_Ext
 * as a compressed DiffGram and uploads it. Worker_DoWork sends the request and turns the server's
 * "wajika" response header into the result, either a decompressed MemoryStream or the header text
 * itself. Worker_RunWorkerCompleted reloads operatorsDS_Ext from a returned stream and serializes
 * its rows, or maps the returned text to a code; an accepted Operator upload also collects deleted
 * rows and removes their bindings on a separate thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR.DS;
using System.Net.Mime;
using System.Web;
using Newtonsoft.Json.Linq;
using SolteTro.LR;
using SolteTro;
using System.ComponentModel;
using Zoos_Http;
using System.IO;
using Newtonsoft.Json;

namespace SyncWorkers
{
    /// <summary>
    /// One instance wraps one BackgroundWorker; kind selects the request in both
    /// ApplyServerSettings and Worker_DoWork, so the two must agree on the same kind strings.
    /// </summary>
    internal class OperatorSyncWorker
    {
        private string kind;          // 执行的类型  IconWen, Operator, SettingBeiZhu
        private string callbackName;  // 回传结果时使用的标识
        private string postData;      // 上传的数据
        /// <summary>
        /// Created in each constructor with cancellation enabled; Worker_DoWork checks
        /// CancellationPending before and after the request, and a cancelled run sends nothing
        /// back.
        /// </summary>
        private BackgroundWorker worker;

        /// <summary>
        /// Built only in ApplyServerSettings for SettingBeiZhu, just before the worker starts, and
        /// read by Worker_DoWork for that kind.
        /// </summary>
        private Hashtable postValues;  // 发送的数据，键值对
        /// <summary>
        /// Set only by the first constructor; the Operator path of ApplyServerSettings calls
        /// CheckOperatorPurview and RebuildChatNode on it, so that kind needs this constructor.
        /// </summary>
        private MainFrm mainForm;  // 窗口

        public OperatorSyncWorker(string callbackName,  // 回传结果时使用的标识
        string kind,  // 执行的类型
            MainFrm mainForm)
        {
            this.callbackName = callbackName;
            this.kind = kind;
            this.mainForm = mainForm;  // 窗口，主要提供功能
            worker = new BackgroundWorker();  // 线程的处理
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(
                Worker_DoWork);
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Leaves mainForm null and stores datamsg as postData, which only the SettingBeiZhu path
        /// reads when it builds postValues.
        /// </summary>
        public OperatorSyncWorker(string callbackName,  // 回传结果时使用的标识
        string kind,  // 执行的类型
            string datamsg)  // 上传的数据
        {
            this.callbackName = callbackName;
            this.kind = kind;
            this.postData = datamsg;
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(
                Worker_DoWork);
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Every URL part, JSON key, column name and result code in this class comes from this
        /// table, so changing an id changes the wire format.
        /// </summary>
        private static string LookupString(int id)
        {
            return (string)Localization3.StringTable.GetString(id);
        }

        // 线程执行
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Declared outside try so finally can close it; only the IconWen branch assigns it.
            StreamReader sr = null;

            try
            {
                HttpHandler hh = new HttpHandler();  // 访问WEBAPI集合
                hh.PostMode = 2;  // 设置为manager
                hh.KeepAlive = true;  // 持久连接

                BackgroundWorker worker = sender as BackgroundWorker;

                // Checked before any request is built, so a worker cancelled before it ran sends
                // nothing to the server.
                if (worker.CancellationPending == true)  //如果操作被终止，则退出
                {
                    e.Cancel = true;
                    return;  // 直接返回
                }

                // The "sn" key is added for every kind, ahead of the kind-specific keys.
                hh.AddPostKey("sn",
                    SolteTro.LR.PublicData.Instance.sn);

                // StartsWith is used here while ApplyServerSettings matches exactly, so in
                // practice kind is exactly "IconWen" and it is also appended as the last URL
                // segment.
                if (this.kind.StartsWith("IconWen"))  // 下载头像
                {
                    // 开始下载
                    sr = (StreamReader)hh.GetUrlStream
                        (SolteTro.LR.PublicData.Instance.serverurl +
                        LookupString(238948) +
                        (string)App.Updater.AppHelpers.LoadSerialNumber() +
                        LookupString(43802) +
                        SolteTro.LR.PublicData.siteid +
                        LookupString(83440) + this.kind);
                }
                else if (kind.StartsWith("Operator"))  // 上传“通讯录调整”的数据
                {
                    // The bindings in SynOnames are saved locally first; if saving fails, the
                    // upload is skipped and the failure text becomes the result handled by the
                    // completion handler.
                    if (SolteTro.LR.PublicData.SynOnames.Count > 0)  // 在本地也保存一份
                    {
                        if (!new SolteTro.LR.SettingsManage().UpdateBindNames(
                            SolteTro.LR.PublicData.SynOnames))  // 保存
                        {
                            e.Result = "保存更新绑定关系失败！";
                            return;
                        }
                    }

                    // 开始上传
                    MemoryStream ms = (MemoryStream)e.Argument;   // 数据
                    // e.Argument is the compressed DiffGram stream prepared by
                    // ApplyServerSettings; it is posted as a zip file part under "Operators" along
                    // with the login name.
                    hh.AddPostKey(LookupString(27106), SolteTro.LR.Properties.Settings.Default.loginname);

                    // 上传数据
                    hh.AddPostZipFile("Operators",
                        ms);

                    // 开始调用WEBAPI上传文件
                    hh.GetUrl(SolteTro.LR.PublicData.Instance.serverurl +
                        LookupString(238948) +
                        (string)App.Updater.AppHelpers.LoadSerialNumber() +
                        LookupString(43802) +
                        SolteTro.LR.PublicData.siteid +
                        LookupString(83440) + this.kind);
                }
                else if (kind.StartsWith("SettingBeiZhu"))  // 修改备注信息
                {
                    // Each value is URL-encoded before being added; postValues holds a single
                    // entry whose key joins a looked-up prefix with the language setting.
                    foreach (DictionaryEntry de in postValues)
                    {
                        hh.AddPostKey(de.Key.ToString(),
                           System.Web.HttpUtility.UrlEncode(de.Value.ToString()));
                    }

                    // 开始调用WEBAPI
                    hh.GetUrl(SolteTro.LR.PublicData.Instance.serverurl +
                        LookupString(83398) +
                        (string)App.Updater.AppHelpers.LoadSerialNumber() +
                        LookupString(43802) +
                        SolteTro.LR.PublicData.siteid +
                        LookupString(381596));  // 忽略返回值
                }

                // Second cancellation check after the request, so a cancel during the network call
                // discards any response.
                if (worker.CancellationPending == true)  //如果操作被终止，则退出
                {
                    e.Cancel = true;
                    return;  // 直接返回
                }

                // A request error is returned as plain text; it matches none of the known codes in
                // the completion handler and falls through to its final failure branch unless it
                // happens to equal one of them.
                if (hh.Error)  // 已经异常了
                {
                    e.Result = hh.ErrorMsg;  // 返回异常的信息
                    return;
                }

                // The "wajika" response header decides the result: "fsdata" means the body is a
                // file to decompress, anything else is returned as a status string.
                string jg = hh.Headers["wajika"];

                if (jg == "fsdata")
                {
                    MemoryStream s = (MemoryStream)hh.jieya_Stream(sr, false);  // 获取服务器文件

                    // An empty decompressed stream is reported with the same looked-up string that
                    // the completion handler tests for its failure-with-machine-id branch.
                    if (s.Length > 0)
                    {
                        e.Result = s;  // 返回
                    }
                    else
                    {
                        e.Result = LookupString(44006);
                    }
                }
                else
                {
                    e.Result = jg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so e.Error stays null and e.Result is
                // whatever was set before the throw, often null, which the completion handler
                // reports with the default client value.
                MyDeBug.debug("OperatorSyncWorker1" + ex.ToString());
            }
            finally
            {
                // Closed in finally so the response reader is released on every exit, including
                // the early returns above.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Runs after Worker_DoWork; branches in order on cancellation, error, null result, a
        /// MemoryStream, then exact or prefix matches of the text result, and each branch except
        /// cancellation and the prefix match sends one message under callbackName.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }

                // Only reached if an exception escapes Worker_DoWork; its message goes back under
                // the same looked-up message name used for the other failure replies.
                if (e.Error != null)//出现异常了
                {
                    JObject jo = new JObject();
                    jo.Add(LookupString(157830), e.Error.Message.ToString());
                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(415898), JsonConvert.SerializeObject(jo));
                    return;
                }

                if (e.Result == null)  // 没有返回值
                {
                    JObject jn = new JObject();
                    jn.Add(LookupString(157830), (string)ClientInfoProvider.ClientInfo.GetDefaultValue());
                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(415898), JsonConvert.SerializeObject(jn));
                    return;
                }

                // The exact type is compared, so only a MemoryStream result from the "fsdata" path
                // reaches the dataset reload.
                if (e.Result.GetType() == typeof(MemoryStream))
                {
                    MemoryStream ms = (MemoryStream)e.Result;

                    // The shared dataset is created when missing, otherwise its two tables are
                    // emptied so ReadXml does not merge the new rows with stale ones.
                    if (SolteTro.LR.PublicData.operatorsDS_Ext == null)
                    {
                        SolteTro.LR.PublicData.operatorsDS_Ext = new OperatorsDS_Ext();
                    }
                    else
                    {
                        SolteTro.LR.PublicData.operatorsDS_Ext.Operators.Clear();
                        SolteTro.LR.PublicData.operatorsDS_Ext.Serverkind.Clear();
                    }

                    // 获取操作员信息
                    SolteTro.LR.PublicData.operatorsDS_Ext.ReadXml(ms);
                    ms.Close();

                    // AcceptChanges marks the loaded rows as unchanged, so a later HasChanges in
                    // ApplyServerSettings reflects only edits made after this download.
                    SolteTro.LR.PublicData.operatorsDS_Ext.AcceptChanges();

                    JObject joo = new JObject();

                    if (SolteTro.LR.PublicData.operatorsDS_Ext.Operators.Rows.Count > 0)
                    {
                        JArray ja = new JArray();

                        // An empty filter with the sort "name asc" returns every operator row
                        // ordered by name, so the JSON array is sorted while the table is not.
                        DataRow[] drs = SolteTro.LR.PublicData.operatorsDS_Ext.Operators.Select("",
                                    "name asc");
                        foreach (DataRow dr in drs)
                        {
                            JObject xObj = new JObject();
                            xObj.Add(LookupString(33864), dr[LookupString(33864)].ToString());
                            xObj.Add(LookupString(66648), dr[LookupString(66648)].ToString());
                            xObj.Add(LookupString(158152), dr[LookupString(158152)].ToString());
                            xObj.Add(LookupString(89392), dr[LookupString(89392)].ToString());
                            xObj.Add(LookupString(158242), dr[LookupString(158242)].ToString());
                            xObj.Add(LookupString(89760), dr[LookupString(89760)].ToString());
                            xObj.Add("Serverkind", dr[LookupString(158260)].ToString());
                            xObj.Add(LookupString(415952), dr[LookupString(415952)].ToString());
                            xObj.Add(LookupString(415972), dr[LookupString(415972)].ToString());
                            xObj.Add(LookupString(415990), dr[LookupString(415990)].ToString());
                            xObj.Add(LookupString(416012), dr[LookupString(416012)].ToString());
                            xObj.Add(LookupString(416026), dr[LookupString(416026)].ToString());
                            xObj.Add(LookupString(416050), dr[LookupString(416050)].ToString());
                            xObj.Add(LookupString(41396), dr[LookupString(41396)].ToString());
                            xObj.Add(LookupString(157170), dr[LookupString(157170)].ToString());
                            // Several text columns have one looked-up substring replaced by
                            // another before being sent to the page.
                            xObj.Add(LookupString(252312), dr[LookupString(252312)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(252330), dr[LookupString(252330)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(252346), dr[LookupString(252346)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(252366), dr[LookupString(252366)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(158690), dr[LookupString(158690)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(89368), dr[LookupString(89368)].ToString());
                            xObj.Add(LookupString(158706), dr[LookupString(158706)].ToString().Replace(LookupString(68974), LookupString(52594)));
                            xObj.Add(LookupString(252430), dr[LookupString(252430)].ToString());
                            xObj.Add(LookupString(252384), dr[LookupString(252384)].ToString());
                            // Bit 2 of the permission column drives three flags: 6 gives 6 & 2 =
                            // 2, so ISPCLogin and ISAppLogin are 0 and iconstate is "wj_ringfire";
                            // 5 gives 5 & 2 = 0, so both are 1 and iconstate is empty.
                            bool hasFlag = (SolteTro.CheckData.Check_Long(dr[LookupString(89392)]) & 2L) != 0L;
                            xObj.Add("ISPCLogin", hasFlag ? 0 : 1);
                            xObj.Add("ISAppLogin", hasFlag ? 0 : 1);
                            xObj.Add("iconstate", hasFlag ? "wj_ringfire" : "");
                            ja.Add(xObj);
                        }

                        joo.Add("Operators", ja);
                    }

                    // Server kind rows are sent unsorted and with fewer columns; either array is
                    // left out of the reply when its table is empty.
                    if (SolteTro.LR.PublicData.operatorsDS_Ext.Serverkind.Rows.Count > 0)
                    {
                        JArray ja = new JArray();

                        DataRow[] drs3 = SolteTro.LR.PublicData.operatorsDS_Ext.Serverkind.Select();
                        foreach (DataRow dr in drs3)
                        {
                            JObject yobj = new JObject();
                            yobj.Add(LookupString(33864), dr[LookupString(33864)].ToString());
                            yobj.Add(LookupString(66648), dr[LookupString(66648)].ToString());
                            yobj.Add(LookupString(182360), dr[LookupString(182360)].ToString());
                            yobj.Add(LookupString(43884), dr[LookupString(43884)].ToString());
                            yobj.Add(LookupString(416176), dr[LookupString(416176)].ToString());
                            ja.Add(yobj);
                        }

                        joo.Add("Serverkind", ja);
                    }

                    // Success reply: the code, a value from BuildClientDISKID under "synotime",
                    // and an empty message field.
                    joo.Add("code", LookupString(151400));  // 传输到页面的数据
                    joo.Add("synotime", SolteTro.LR.PublicData.BuildClientDISKID());
                    joo.Add(LookupString(157830), "");

                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(416208), JsonConvert.SerializeObject(joo));
                }
                else if (e.Result.ToString() == LookupString(44006))
                {
                    // Reached when the downloaded file decompressed to nothing; reports the
                    // failure code together with the machine id.
                    JObject jj = new JObject();
                    jj.Add("code", LookupString(151488));
                    jj.Add(LookupString(157830), (string)MachineIdentity.MachineInfo.GetMachineId());
                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(415898), JsonConvert.SerializeObject(jj));
                }
                else if (e.Result.ToString().StartsWith(LookupString(385178)))
                {
                    // 不做处理
                }
                else if (e.Result.ToString() == LookupString(252224) ||
                   e.Result.ToString() == LookupString(21562))
                {
                    // Both accepted replies end with the same success code; the first one
                    // additionally clears local deletion state.
                    JObject jj = new JObject();
                    string code = LookupString(151488);

                    if (e.Result.ToString() == LookupString(252224))  // 删除联系人了
                    {
                        // GetChanges must run before AcceptChanges below, because AcceptChanges
                        // removes deleted rows and would leave nothing to collect.
                        DataTable dt = SolteTro.LR.PublicData.operatorsDS_Ext.Operators.GetChanges(
                            DataRowState.Deleted);

                        if (dt != null && dt.Rows.Count > 0)  // 不为空的时候，也修改
                        {
                            List<string> updatedata = new List<string>();

                            string synotemp = string.Empty;

                            foreach (DataRow o in dt.Rows)  // 收集被删除的联系人
                            {
                                // Deleted rows only expose their Original version; reading the
                                // current version of a deleted row throws.
                                synotemp = o[LookupString(66648),
                                    DataRowVersion.Original].ToString();

                                // Deduplicates, so two deleted rows with the same value yield one
                                // entry in the list passed to the thread.
                                if (!updatedata.Contains(synotemp))  // 没有添加过时
                                {
                                    updatedata.Add(synotemp);  // 添加标识
                                }
                            }

                            if (updatedata.Count > 0)  // 开始删除绑定关系
                            {
                                // Bindings are removed on a background thread so the local
                                // settings work does not run inside this completion handler, and
                                // an exit of the application is not held up by it.
                                Thread t1 = new Thread(
                                    new ParameterizedThreadStart(
                                        DeleteBindNamesThread));
                                t1.IsBackground = true;  //设置为后台线程
                                t1.Start(updatedata);  // 执行线程
                            }
                        }

                        // After accepting, the shared dataset is dropped and SynOnames emptied, so
                        // the next Operator run needs a fresh download to repopulate
                        // operatorsDS_Ext.
                        SolteTro.LR.PublicData.operatorsDS_Ext.AcceptChanges();
                        SolteTro.LR.PublicData.operatorsDS_Ext = null;
                        SolteTro.LR.PublicData.SynOnames.Clear();
                        code = LookupString(151400);
                    }
                    else
                    {
                        code = LookupString(151400);
                    }

                    jj.Add("code", code);
                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(416256),
                        JsonConvert.SerializeObject(jj));
                }
                else
                {
                    // Any other text, including request error messages and the local save failure,
                    // is reported as failure with the default client value.
                    JObject joo = new JObject();
                    joo.Add("code", LookupString(151488));
                    joo.Add(LookupString(157830), (string)ClientInfoProvider.ClientInfo.GetDefaultValue());
                    ResponseSender.Dispatcher.Send(this.callbackName, LookupString(415898),
                        JsonConvert.SerializeObject(joo));  // 本页面的通知信息
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("OperatorSyncWorker2" + ex.ToString());
            }
        }

        // 删除绑定关系
        private void DeleteBindNamesThread(object obj)
        {
            // Receives the deduplicated list from the completion handler; a null or empty argument
            // returns without touching settings.
            List<string> updatedata = obj as List<string>;
            try
            {
                if (updatedata == null || updatedata.Count == 0) return;

                new SolteTro.LR.SettingsManage().DeleteBindNames(updatedata);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, since nothing observes this background
                // thread.
                SolteTro.LR.MyDeBug.debug("LoginFrm::DeleteBindNamesThread" + ex.ToString());
            }
        }

        /// <summary>
        /// Starts the worker for the current kind; kinds other than the three exact strings start
        /// nothing, and Operator starts only when the shared dataset has pending changes.
        /// </summary>
        public void ApplyServerSettings()  // 执行线程的申请
        {
            if (this.kind == "IconWen")  // 下载头像
            {
                // 调用开始方法
                worker.RunWorkerAsync();
            }
            else if (this.kind == "SettingBeiZhu")  // 修改备注信息
            {
                // A new table is built on every call, so a single SettingBeiZhu value is sent per
                // run.
                this.postValues = new Hashtable();
                this.postValues.Add(LookupString(416422) +
                    SolteTro.LR.Properties.Settings.Default.lng, this.postData);

                worker.RunWorkerAsync();
            }
            else if (this.kind == "Operator")  // 上传通讯录
            {
                try
                {
                    // operatorsDS_Ext is read without a null check; after a successful Operator
                    // reply it is set to null, so a null here is thrown and only logged by the
                    // catch below.
                    if (SolteTro.LR.PublicData.operatorsDS_Ext.HasChanges())  // 有调整时才上传
                    {
                        // The logged-in operator's own row is read to refresh local permissions,
                        // friends, server kinds and upload size before the upload.
                        DataRow row = SolteTro.LR.PublicData.operatorsDS_Ext.Operators.FindByname(
                            SolteTro.LR.Properties.Settings.Default.loginname);

                        if (row != null)
                        {
                            bool changed = false;

                            // 把权限值取出来
                            long purview = SolteTro.CheckData.Check_Long(row[LookupString(89392)]);
                            // When the permission value differs, it is stored first and then
                            // CheckOperatorPurview is called, so the form sees the new value.
                            if (SolteTro.LR.PublicData.Instance.quanxianint != purview)  // 权限不一致
                            {
                                SolteTro.LR.PublicData.Instance.quanxianint = purview;
                                mainForm.CheckOperatorPurview();
                                changed = true;
                            }

                            // Friends and server kinds are compared as strings and updated
                            // together; any of the three changes triggers one RebuildChatNode
                            // call.
                            if (SolteTro.LR.PublicData.Instance.friends != row[LookupString(89760)].ToString() ||
                                SolteTro.LR.PublicData.Instance.serverkinds != row[LookupString(158260)].ToString())
                            {
                                SolteTro.LR.PublicData.Instance.friends = row[LookupString(89760)].ToString();
                                SolteTro.LR.PublicData.Instance.serverkinds = row[LookupString(158260)].ToString();
                                changed = true;
                            }

                            if (changed)
                            {
                                mainForm.RebuildChatNode();
                            }

                            // An empty value keeps the current upload size; non-numeric text or a
                            // number outside the Int16 range throws, the catch logs it and no
                            // upload starts.
                            if (!string.IsNullOrEmpty(row[LookupString(89368)].ToString()))
                            {
                                SolteTro.LR.PublicData.Instance.uploadfilemaxsize =
                                    Convert.ToInt16(row[LookupString(89368)].ToString());
                            }
                        }

                        // DiffGram output carries row states and original values, so deleted and
                        // modified operators are distinguishable on the receiving side.
                        MemoryStream dms = new MemoryStream();
                        SolteTro.LR.PublicData.operatorsDS_Ext.WriteXml(dms,
                            XmlWriteMode.DiffGram);

                        // The DiffGram is compressed into a second stream, which becomes
                        // e.Argument for Worker_DoWork.
                        MemoryStream fullms = new MemoryStream();
                        ZipClass.CompressStream(dms, fullms);

                        // 调用开始方法
                        worker.RunWorkerAsync(fullms);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while preparing the upload is logged only; the worker is not
                    // started and no reply is sent for this call.
                    MyDeBug.debug(LookupString(416450) + ex.ToString());
                }
            }
        }
    }
}
