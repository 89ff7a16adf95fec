/*
 * Runs a revisit pass for an HTML-hosted form and reports progress to the page through JavaScript
 * calls. A background task normalizes the tag settings and opens the SQLite `message.db` under the
 * history path. It then has `ModelService` load the records to revisit and revisits them in
 * parallel, pushing a progress object to the page after each one. Per-record result updates are
 * queued as SQL text and run in one batch at the end. `getTagInfo` fills default settings into a
 * tag JSON, and `VoiceTimeCalculate` fetches a voice file if needed, plays it and tells the page
 * when playback starts and stops.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace HistoryRecord
{
    public partial class HistoryFrm : HtmlUIForm
    {

        /// <summary>
        /// Returns at once because all work runs on a background task; the locals declared here are
        /// captured and assigned inside that task.
        /// </summary>
        private void Button1_Click()
        {

            string historyPath = "";
            var fruoid = "";
            var lastSyncHisTime = DateTime.Now;
            System.Data.SQLite.SQLiteConnection SQLConnCustomer;
            HistoryRecordInitData data = new HistoryRecordInitData();
            Task.Factory.StartNew(() =>
            {


                JObject jObjectExampleBegin = new JObject();
                jObjectExampleBegin["cmd"] = 1500;
                jObjectExampleBegin["state"] = 0;
                jObjectExampleBegin["desc"] = "开始重访";
                // The page first gets state 0, then state 1 carrying the account id.
                PublicClass.ExecuteJS("chatAutoCidChromImpl.onProductHistoryDataOfflineStatusChanged(" + PublicClass.ToObjectString(jObjectExampleBegin) + ");", this);
                JObject jObjectExample = new JObject();
                jObjectExample["cmd"] = 1500;
                jObjectExample["state"] = 1;
                jObjectExample["fruoid"] = data.fruoid;
                jObjectExample["desc"] = "已启动网站工具，访问账户：" + data.fruoid;
                PublicClass.ExecuteJS("chatAutoCidChromImpl.onProductHistoryDataOfflineStatusChanged(" + PublicClass.ToObjectString(jObjectExample) + ");", this);
                historyPath = data.historyPath;
                fruoid = data.fruoid;
                lastSyncHisTime = data.lastSyncHisTime;
                // Passing the tag info through `getTagInfo` adds defaults for any missing keys
                // before the settings are read below.
                data.tagInfo = getTagInfo(data.tagInfo.ToString());
                // Moves the form to x = 50000, off the visible screen, while the run proceeds.
                this.Location = new Point(50000, 5);
                SQLConnCustomer = new System.Data.SQLite.SQLiteConnection();
                SQLConnCustomer.ConnectionString = "Data Source=" + historyPath + "\\message.db";
                SQLConnCustomer.Open();
                this.updateDBLogFeed(connection: SQLConnCustomer);

                StringBuilder sqls = new StringBuilder("");
                // `getTagInfo` supplies no default for `fromDate`, so this value comes only from
                // the stored tag info; it is set before `InitRecordForRevisit` receives `data`.
                data.lastSyncHisTime = Convert.ToDateTime(getTagInfo(data.tagInfo.ToString())["fromDate"]);
                ModelService.ServiceInstance.InitRecordForRevisit(data);
                string revisitContent = data.tagInfo["revisitStartContent"].ToString();
                // The loaded record count becomes the progress total sent with every update.
                int iTotalCount = data.initRecordForResume.IndexOfValue.Count;
                int iCurrent = 0;
                int iFailedCount = 0;
                // Cancelling the current source before replacing it stops a loop that an earlier
                // call may still be running, since each iteration checks
                // `IsCancellationRequested`.
                _cancelTokenSource.Cancel();
                _cancelTokenSource = new CancellationTokenSource();
                var myOptions = new ParallelOptions
                {
                    //设置任务调度器
                    TaskScheduler = TaskScheduler.Default,
                    //设置任务取消操作的取消标识
                    CancellationToken = _cancelTokenSource.Token,
                };
                var resultObj = new JObject();
                resultObj["progress"] = new JObject();
                resultObj["record"] = new JObject();
                JObject jObject1 = new JObject();
                jObject1["fruoid"] = fruoid;
                jObject1["msg"] = "";
                jObject1["idx"] = 0;
                // State 20 with idx 0 tells the page that the per-record phase is starting.
                jObject1["state"] = 20;
                PublicClass.ExecuteJS("chatAutoCidChromImpl.onProductHistoryDataOfflineStatusChanged(" + PublicClass.ToObjectString(jObject1) + ");", this);
                Parallel.ForEach<JToken>(data.initRecordForResume.IndexOfValue, myOptions, (item, state) =>
                {

                    // Checked before each record; `state.Stop()` keeps the loop from starting
                    // further iterations once cancellation is requested.
                    if (_cancelTokenSource.IsCancellationRequested)
                    {
                        state.Stop();
                        return;
                    }
                    string revisitResult = (string)XstManager.Revisit(item, revisitContent);
                    resultObj["guid"] = item["guid"].ToString();
                    resultObj["progress"]["total"] = iTotalCount;
                    // `Interlocked.Increment` gives each record a distinct progress number even
                    // though iterations run concurrently; with 3 records the page sees 1, 2 and 3
                    // in completion order.
                    resultObj["progress"]["current"] = Interlocked.Increment(ref iCurrent);

                    Tuple<String, String> resultStatusAndMsg = GetRevisitResultStatusAndMsg(revisitResult);

                    resultObj["record"]["failedCount"] = iFailedCount;
                    // The success count is derived rather than counted: the progress number minus
                    // the failed count.
                    resultObj["record"]["successCount"] = iCurrent - iFailedCount;
                    int successRate = (iTotalCount - iFailedCount) / iTotalCount;
                    resultObj["record"]["successRate"] = successRate.ToString("0");
                    resultObj["record"]["latestProgressTime"] = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                    resultObj["record"]["result"] = resultStatusAndMsg.Item1;
                    resultObj["record"]["msg"] = resultStatusAndMsg.Item2;
                    resultObj["record"]["revisitContent"] = revisitContent;

                    PublicClass.ExecuteJS("chatAutoCidChromImpl.onProductHistoryDataRecordUpdated(" + resultObj + ");", this);

                    // Stored as status|message|timestamp. Single quotes are doubled so the values
                    // stay inside SQL string literals, for example `O'Neil` becomes `O''Neil`.
                    string resultInfo = resultStatusAndMsg.Item1 + "|" + resultStatusAndMsg.Item2 + "|" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                    string sql = string.Format("update revisitRecord set resultInfo='{0}' where guid='{1}';",
                        resultInfo.Replace("'", "''"),
                        item["guid"].ToString().Replace("'", "''"));
                    // The lock is needed because several loop iterations can append to the shared
                    // `StringBuilder` at the same time.
                    lock (sqls)
                    {
                        sqls.Append(sql);
                    }
                });

                // Started without waiting, so the bulk revisit runs alongside the final report and
                // the database update.
                Task.Factory.StartNew(() => PublicClass.BulkRevisitAsync(data));

                // State 14 with the `ResultTypeOK` name marks the run as finished for the page.
                resultObj["state"] = 14;
                resultObj["idx"] = 0;
                resultObj["fruoid"] = fruoid;
                resultObj["result"] = nameof(ResultType.ResultTypeOK);
                resultObj["msg"] = DateTime.Now.ToString();
                resultObj["latestProgressTime"] = DateTime.Now.ToString();
                PublicClass.ExecuteJS("chatAutoCidChromImpl.onProductHistoryDataRecordUpdated(" + PublicClass.ToObjectString(resultObj) + ");", this);
                // Runs every queued UPDATE in a single Dapper call once the parallel loop has
                // returned.
                SQLConnCustomer.Execute(sqls.ToString());
                return;
            });

        }

        /// <summary>
        /// Round-trips the JSON through `JsonToObj` and `ObjToJson` and casts the result to a
        /// `JObject`. It adds a default only for a key that is absent, so existing values are kept;
        /// for example, `{"tiePeroid":2}` keeps 2 and gains the other defaults.
        /// </summary>
        public JObject getTagInfo(String tagInfo)
        {
            var myTagInfo = (JObject)ObjToJson(JsonToObj(tagInfo));
            if (myTagInfo.ContainsKey("overwriteSameDayCustomers") == false)
            {
                myTagInfo["overwriteSameDayCustomers"] = false;
            }
            if (myTagInfo.ContainsKey("time") == false)
            {
                // Defaults to today's date in a year-month-day text format.
                myTagInfo["time"] = DateTime.Now.ToString("yyyy年MM月dd日");
            }

            if (myTagInfo.ContainsKey("revisitStartContent") == false)
            {
                myTagInfo["revisitStartContent"] = "";
            }

            if (myTagInfo.ContainsKey("guaranteedNumber") == false)
            {
                myTagInfo["guaranteedNumber"] = 0;
            }

            if (myTagInfo.ContainsKey("tieBroadCast") == false)
            {
                myTagInfo["tieBroadCast"] = false;
            }

            if (myTagInfo.ContainsKey("tieBroadCastIndex") == false)
            {
                myTagInfo["tieBroadCastIndex"] = 0;
            }
            if (myTagInfo.ContainsKey("tiePeroid") == false)
            {
                myTagInfo["tiePeroid"] = 4;
            }

            if (myTagInfo.ContainsKey("joinIgnoreCILimit") == false)
            {
                myTagInfo["joinIgnoreCILimit"] = true;
            }

            if (myTagInfo.ContainsKey("refuseSpam") == false)
            {
                myTagInfo["refuseSpam"] = true;
            }

            if (myTagInfo.ContainsKey("recordTag") == false)
            {
                myTagInfo["recordTag"] = 0;
            }
            return myTagInfo;

        }

        /// <summary>
        /// Only `item.Item1` is used, as the id sent to the page's voice events.
        /// </summary>
        public void VoiceTimeCalculate(string url, string voicePath, string localWavFilePath, Tuple<string, string, string, long, ulong, string, string, string, bool, bool, uint, uint> item)
        {
            string imgid = item.Item1;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Downloads only when the wav file is not already present; an existing file is
                    // treated as a successful download.
                    bool download = !File.Exists(localWavFilePath);
                    bool downloadVoice = true;
                    if (true == download)
                    {
                        downloadVoice = AudioPlayer.DownLoadAndTranscodeVoicePackageAudioFile(url, voicePath, localWavFilePath);
                    }
                    if (downloadVoice == false)
                    {
                        // On a failed download the page gets a stopped event so its play state
                        // resets, then an alert.
                        PublicClass.ExecuteJS("chatAutoCidChromImpl.onVoicePlayStopped(" + JsonConvert.SerializeObject(imgid) + ");", this);
                        PublicClass.ExecuteJS("alert(" + JsonConvert.SerializeObject("下载失败") + ")", this);
                        return;
                    }

                    PublicClass.ExecuteJS("chatAutoCidChromImpl.onVoicePlayStarted(" + JsonConvert.SerializeObject(imgid) + ");", this);
                    // The length is treated as seconds: a 7-second clip sleeps 7000 ms, so the
                    // stopped event follows the end of playback. The sleep blocks only this
                    // background task.
                    int time = AudioPlayer.GetWavTime(localWavFilePath);
                    AudioPlayer.PlayAudio(localWavFilePath);
                    Thread.Sleep(time * 1000);
                    PublicClass.ExecuteJS("chatAutoCidChromImpl.onVoicePlayStopped(" + JsonConvert.SerializeObject(imgid) + ");", this);
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions are only logged, and in that case no stopped event reaches the
                    // page.
                    Logger.debug(ex.ToString());
                }
            });

        }

        /// <summary>
        /// Rerunning `changeSize` on each resize of the browser control keeps the layout matched to
        /// its new size.
        /// </summary>
        private void historyBrowser_Resize(object sender, EventArgs e)
        {
            changeSize();
        }
    }



}
