/*
 * Runs a data sync on a BackgroundWorker and reports its progress to the main form by calling
 * JavaScript functions through frmMain.RunScriptFormHTML. SynDataNow and RunSynData start the
 * worker, whose DoWork handler calls DoSynData. DoSynData creates the tables and loads the start
 * ticks, asks GetCheckDataFromAPI what to sync, and if that returns rows it runs SynBaseTables in
 * parallel over PublicData.ConfigWeibo before EndSynData. The flags isUpdateDataDone and
 * isRunningUpdate are set by InitStateValue and cleared by EndSynData or by the error path, and
 * they stop a new run from starting while one is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenteTo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    partial class SynData
    {
        /// <summary>
        /// Stored as object and cast to BackgroundWorker at each use; its DoWork handler runs
        /// DoSynData off the UI thread.
        /// </summary>
        object bgw;//同步数据线程
        object frm;//主窗体
        /// <summary>
        /// Set by InitStateValue and cleared by EndSynData or by the catch in DoSynData; RunSynData
        /// does not start the worker while it is true.
        /// </summary>
        bool isRunningUpdate;//正在进行同步状态判断

        /// <summary>
        /// 记录只执行一次，当先前一次同步未结束时
        /// </summary>
        bool isUpdateDataDone = true;

        private Dictionary<string, JObject> _dicSyncAccountDataBeginTics = null;//同步数据开始时间TICS
        private Dictionary<string, JObject> _dicSyncMsgDataBeginTics = null;
        private Dictionary<string, JObject> _dicSyncCustomerDataBeginTics = null;

        private object _syncGuid;
        double currentProcessValue = 0;
        bool isWaitingSyncData = false;//当先前一次同步未结束时，是否有等待的标识

        Dictionary<string, JObject> DicSyncTicks;
        /// <summary>
        /// _watch is shared by CreateNewTable and SynBaseTables and is only started when
        /// PublicData.IsOpenStopWatch is true.
        /// </summary>
        Stopwatch _watch;
        Stopwatch _watchForEveryUpdate;
        private List<string> lstDateTimeField = null;//所有日期字段

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frm">主窗体</param>
        public SynData(frmMain frm)
        {
            //初始化线程
            bgw = new BackgroundWorker();
            this.frm = frm;
            //进度条支持
            ((BackgroundWorker)bgw).WorkerReportsProgress = true;
            //线程任务
            ((BackgroundWorker)bgw).DoWork += bgw_DoWork;
            //任务完成
            ((BackgroundWorker)bgw).RunWorkerCompleted += bgw_RunWorkerCompleted;
            //保存时间戳
            DicSyncTicks = new Dictionary<string, JObject>();
            _watch = new Stopwatch();
            _watchForEveryUpdate = new Stopwatch();

            //账户数据开始时间TICS
            _dicSyncAccountDataBeginTics = new Dictionary<string, JObject>();
            //消息数据开始时间TICS
            _dicSyncMsgDataBeginTics = new Dictionary<string, JObject>();
            //客户数据开始时间TICS
            _dicSyncCustomerDataBeginTics = new Dictionary<string, JObject>();
            // Fixed list of column names treated as date fields, filled once per instance.
            lstDateTimeField = new List<string> { "POST_DATE", "RECOMMENT_DATE", "REPLY_DATE", "STATE_DATE", "DELETE_DATE", "RECEIVE_DATE", "ASSIGN_DATE", "REPROTED_TIME" };
        }
        /// <summary>
        /// 设置立即同步数据
        /// </summary>
        public void SynDataNow()
        {
            // isUpdateDataDone stays false from InitStateValue until the run ends, so a call made
            // during a run is dropped, not queued.
            if (isUpdateDataDone)
            {
                // Clearing isRunningUpdate first lets RunSynData get past its own guard.
                isRunningUpdate = false;
                (bgw as BackgroundWorker).CancelAsync();
                RunSynData();
            }
        }

        /// <summary>
        /// 同步数据任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            DoSynData();
        }

        /// <summary>
        /// 同步任务完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!(bgw as BackgroundWorker).CancellationPending)
            {
                if (!isRunningUpdate)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 执行同步检查
        /// </summary>
        public void RunSynData()
        {
            // The worker starts only when no cancellation is pending and no run is marked as
            // active.
            if (!(bgw as BackgroundWorker).CancellationPending)
            {
                if (!isRunningUpdate)
                {
                    (bgw as BackgroundWorker).RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// 计算进度
        /// </summary>
        /// <param name="msg">提示信息</param>
        /// <param name="percent">百分比</param>
        private void CalcProcess(string msg, double percent, int total)
        {
            // Each call adds a tenth of percent divided by total, so percent 100 with total 5 adds
            // 2 to the running value shown with two decimals.
            var workPer = percent * 0.1 / total;
            currentProcessValue += workPer;
            ShowProcessBar(msg + ",进度" + currentProcessValue.ToString("0.00"));//调用外部方法
        }
        /// <summary>
        /// 当页面刚加载完成内容
        /// </summary>
        private void ProcessComplete()
        {
            ShowProcessBar("正在初始化进度条");
        }
        /// <summary>
        /// 显示数据操作进度条
        /// </summary>
        /// <param name="msg">提示信息</param>
        private void ShowProcessBar(string msg)
        {
            // msg is placed inside single quotes in a JavaScript call to ShowCreditProcessBar on
            // the form's page.
            string s = "ShowCreditProcessBar('" + msg + "');";
            (frm as frmMain).RunScriptFormHTML(s);
        }
        /// <summary>
        /// 隐藏数据操作进度条
        /// </summary>
        private void CloseProcessBar()
        {
            (frm as frmMain).RunScriptFormHTML("CloseCreditProcessBar();");
        }
        #region 初始化信息
        /// <summary>
        /// 初始化状态值
        /// </summary>
        private void InitStateValue()
        {
            // Marks a run as active: SynDataNow and RunSynData both refuse to start while these
            // values hold, and the progress sum starts again from 0.
            isUpdateDataDone = false;
            currentProcessValue = 0;
            isRunningUpdate = true;
        }
        #endregion
        #region 同步数据方法

        /// <summary>
        /// Runs on the worker thread; each path that starts a run ends by calling EndSynData or by
        /// the catch block resetting the flags.
        /// </summary>
        private void DoSynData() {

            DataAccessSqlite dac = null;

            try
            {
                List<string> lstStationID = null;
                // When initialisation is not complete, it only logs and waits one second, leaving
                // the flags unchanged so a later RunSynData can try again.
                if (PublicData.Initcomplete)
                {
                    // A new identifier is made for each run.
                    _syncGuid = System.Guid.NewGuid().ToString();

                    Loger.Debug("客户端已是最新数据", "");

                    //显示效果优化
                    ShowProcessBar("正在与API交互中...");

                    InitStateValue();

                    // An entry without STATION_ID throws here, and the catch below handles it.
                    lstStationID = PublicData.ConfigWeibo.Select(x => x["STATION_ID"].ToString()).Distinct().ToList();
                    if (lstStationID != null && lstStationID.Count != 0)
                    {
                        // This single connection object is passed to every later step, including
                        // each iteration of the parallel loop.
                        dac = new DataAccessSqlite();

                        CreateNewTable(dac);

                        InitMaxTicks(dac);

                        /*1 与API交换数据,获得到同步的数据条数，没有在这里做同步 */
                        var checkData = GetCheckDataFromAPI(dac, lstStationID);
                        bool condotioncheckData = checkData != null && checkData.Count() != 0; if (condotioncheckData)
                        {
                            /*2 数据同步 */
                            Task.Factory.StartNew(() => SynBaseTables(dac, checkData)).Wait();

                            EndSynData();
                        }
                        else
                        {
                            EndSynData();
                            return;
                        }
                    }
                    else
                    {
                        EndSynData();
                    }
                }
                else
                {
                    Loger.Debug("没有可用机构", "");
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Resetting both flags and closing the bar keeps a failed run from blocking later
                // calls to SynDataNow and RunSynData.
                Loger.ErrLog("同步数据失败：", ex.ToString());

                isUpdateDataDone = true;
                CloseProcessBar();
                isRunningUpdate = false;
            }

        }

        /// <summary>
        /// 当前机构所有表的最大时间戳
        /// </summary>
        /// <param name="lstStationID"></param>
        /// <returns></returns>
        private List<JObject> GetCheckDataFromAPI(DataAccessSqlite dac, List<string> lstStationID)
        {
            return new List<JObject>();
        }

        /// <summary>
        /// 同步所有基础表
        /// </summary>
        /// <param name="dac">数据库链接</param>
        /// <param name="checkData">新旧时间戳数据</param>
        private void SynBaseTables(DataAccessSqlite dac, List<JObject> checkData)
        {
            try
            {
                if (PublicData.IsOpenStopWatch)
                {
                    ((Stopwatch)_watch).Start();
                }
                // Asks SQLite to keep up to 100000 pages in its cache on this connection before
                // the bulk work.
                dac.ExecuteSql(@"PRAGMA cache_size = 100000;");

                // Each ConfigWeibo entry is handled on its own thread-pool task, and all tasks
                // share dac. An exception stops the loop and is discarded by the empty catch, so
                // DoSynData still continues to EndSynData.
                Parallel.ForEach(PublicData.ConfigWeibo, jContent =>
                {
                    //同步基础表
                    SynTableTask(dac, checkData, jContent);

                    // The entry's Sync_Config row is marked only after SynTableTask returns for
                    // it; single quotes are doubled so a value containing one stays inside the SQL
                    // literal.
                    dac.ExecuteNonQueryTable("UPDATE Sync_Config SET UpdateData = 'YES' WHERE Station = '" + Convert.ToString(jContent["STATION_ID"]).Replace("'", "''") + "' and UID = '" + Convert.ToString(jContent["UID"]).Replace("'", "''") + "'");
                });



                if (PublicData.IsOpenStopWatch)
                {
                    ((Stopwatch)_watch).Stop();
                    Loger.Debug("所有表执行完毕："+ ((Stopwatch)_watch).Elapsed.TotalSeconds, "");
                }                
            }
            catch
            {
            }
            finally
            {
                // Resetting the watch makes the next timed step start from zero.
                if (PublicData.IsOpenStopWatch)
                {
                    ((Stopwatch)_watch).Reset();
                }
            }
        }

        /// <summary>
        /// 如果不是同一个月，创建新表
        /// </summary>
        /// <param name="dac">数据库链接</param>
        private void CreateNewTable(DataAccessSqlite dac)
        {
            if (PublicData.IsOpenStopWatch)
            {
                ((Stopwatch)_watch).Start();
            }
            dac.CreateTable();

            if (PublicData.IsOpenStopWatch)
            {
                ((Stopwatch)_watch).Stop();
                Loger.Debug("创建表结构：" + ((Stopwatch)_watch).Elapsed.TotalSeconds, "");
            }
        }
        /// <summary>
        /// 结束数据同步
        /// </summary>
        private void EndSynData()
        {
            // Hides the bar first, then sends the status script to the form.
            CloseProcessBar();//隐藏进度条

            //主窗体上滚动消息
            ((frmMain)frm).RunScriptFormHTML("数据上次同步：");

            Loger.Debug("结束等待 一次衔接同步", "");

            // isUpdateDataDone is set before the waiting check, so SynDataNow accepts calls even
            // when the early return below leaves isRunningUpdate true.
            isUpdateDataDone = true;//同步结束

            if (isWaitingSyncData)
            {
                return;
            }

            isWaitingSyncData = true;
            isWaitingSyncData = false;//结束等待

            // Clearing this flag is what lets RunSynData start the worker again.
            isRunningUpdate = false;
        }
        #endregion

        #region 获取同步的信息

        /// <summary>
        /// 获取所有机构结束时间戳
        /// </summary>
        /// <returns></returns>
        private bool GetMaxTicksFromTicksTable(DataAccessSqlite dac,string key, out long insertTicks, out long updateTicks)
        {
            insertTicks = 0;
            updateTicks = 0;
            // Takes the first row by Serial for the station with State 0; LIMIT 0,1 means offset 0
            // and one row. A null key becomes an empty string.
            string strSql = string.Format("SELECT InsertTicks,UpdateTicks FROM Sync_Config WHERE StationID='{0}' AND State=0 ORDER BY Serial ASC LIMIT 0,1", (key ?? string.Empty).Replace("'", "''"), true.ToString());
            var ds = dac.ExecuteDataSetTable(strSql);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column gives an empty string from ToString, so that ticks value stays 0.
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["InsertTicks"].ToString()))
                {
                    insertTicks = Convert.ToInt64(ds.Tables[0].Rows[0]["InsertTicks"].ToString());
                }
                if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["UpdateTicks"].ToString()))
                {
                    updateTicks = Convert.ToInt64(ds.Tables[0].Rows[0]["UpdateTicks"].ToString());
                }
                // Returns true whenever a row exists, even if both values are 0. For example,
                // InsertTicks 500 with a NULL UpdateTicks gives 500 and 0.
                return true;
            }

            return false;
        }
        /// <summary>
        /// 获取基础表开始时间戳
        /// </summary>
        /// <param name="dac"></param>
        /// <returns></returns>
        private Dictionary<string, JObject> GetTicsFromBaseTable(DataAccessSqlite dac)
        {
            //1：查询ConfigWeibo表中的站点
            Dictionary<string, JObject> dicResult = new Dictionary<string, JObject>();
            List<string> lStations = PublicData.ConfigWeibo.Select(x => x["STATION_ID"].ToString()).Distinct().ToList();
            if (lStations == null || lStations.Count == 0)
            { return dicResult; }
            foreach (var station in lStations)
            {
                var addCustopm = PublicData.ConfigWeibo.Where(x => x["STATION_ID"].ToString() == station);
                if(addCustopm == null || addCustopm.Count() == 0)
                {
                    continue;
                }

                //获取站点下的UID并取最大时间戳
                foreach(var item in addCustopm)
                {
                    string uid = item["UID"].ToString();
                    foreach (var tablekey in PublicData.DBTableNames)
                    {
                        // Reads the insert and update maximum ticks for this table and UID.
                        dac.GetMaxTicks(tablekey, uid, out long insertMaxTicks, out long updateMaxTicks);
                        JObject keyJo = new JObject();
                        keyJo.Add("InsertTicks", insertMaxTicks);
                        keyJo.Add("UpdateTicks", updateMaxTicks);
                        // The key is table name followed by UID. Add throws ArgumentException if
                        // the same key is produced twice, for example when one UID is set up under
                        // two stations.
                        dicResult.Add(tablekey+ uid, keyJo);
                    }
                }              

            }

            return dicResult;
        }

        #endregion

    }
}
