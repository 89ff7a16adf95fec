/*
 * For each configured Weibo binding and each database table name, works out a sync checkpoint made
 * of a maximum publish time and a last pull time, both in ticks. Values come from a ticks table
 * when it has them, and that entry is then reset; otherwise they come from the data table. The
 * results go into DicSyncTicks, keyed by table name plus bind ID. Three per-bind dictionaries also
 * keep the first checkpoint seen for one specific table each.
 */
using ZenteTo.Common;
using ZenteTo.Common.Render;
using ZenteTo.Model;
using ZenteTo.Render;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenteTo
{
    partial class SynData
    {


        public bool SyncMsgData(DataAccessSqlite dac)
        {

            // Cleared first so every run rebuilds its keys, because Add throws on a key left over
            // from an earlier run.
            this.DicSyncTicks.Clear();

            Parallel.ForEach(PublicData.ConfigWeibo, (weiboItem) =>
            {
                string bindID = weiboItem["ID"].ToString();

                Parallel.ForEach(PublicData.DBTableNames, (TbName) =>
                {
                    // Each binding-and-table pair adds one step toward a total of bindings times
                    // tables.
                    this.CalcProcess("检查全部数据表之前，同步实况微博数据的增量断点数据", 1, PublicData.ConfigWeibo.Count() * PublicData.DBTableNames.Count);

                    //记录同步断点数据

                    long sum = 0, dt = 0;
                    JObject record = null;

                    // The ticks-table key is the table name followed by the bind ID, the same key
                    // DicSyncTicks uses.
                    if (this.GetMaxTicksFromTicksTable(dac, TbName + bindID, out sum, out dt))
                    {
                        this.ResetTicksTableValue(dac, TbName + bindID);
                    }
                    else
                    {
                        dac.GetMaxTicks(TbName, bindID, out sum, out dt);
                    }

                    record = new JObject();

                    // Only the named table skips clamping and keeps raw values, including zero.
                    if (TbName.Equals("实况微博发布数据_公共微博") == false)
                    {
                        // A zero value or one older than 365 days becomes one year before now, so
                        // a checkpoint from two years back starts one year back.
                        if (sum == 0 || (DateTime.Now - new DateTime(sum)).TotalDays > 365)
                        {
                            sum = DateTime.Now.AddYears(-1).Ticks;
                        }

                        if (dt == 0 || (DateTime.Now - new DateTime(dt)).TotalDays > 365)
                        {
                            dt = DateTime.Now.AddYears(-1).Ticks;
                        }
                    }

                    record.Add(new JProperty("最大发布时间Ticks", sum));
                    record.Add(new JProperty("上次拉取时间Ticks", dt));
                    this.DicSyncTicks.Add(TbName + bindID, record);

                    #region 记录同步消息数据的断点数据

                    // Added only when the bind ID is absent, so later runs keep the first
                    // checkpoint recorded for that binding.
                    if (_dicSyncMsgDataBeginTics.ContainsKey(bindID) == false && TbName.Equals("实况微博消息数据"))
                    {
                        record = new JObject(
                            new JProperty("最大发布时间Ticks", sum),
                            new JProperty("上次拉取时间Ticks", dt));
                        _dicSyncMsgDataBeginTics.Add(bindID, record);
                    }
                    #endregion

                    #region 记录客户资料数据的断点数据

                    if (_dicSyncCustomerDataBeginTics.ContainsKey(bindID) == false && TbName.Equals("实况微博发布数据"))
                    {
                        record = new JObject(
                            new JProperty("最大发布时间Ticks", sum),
                            new JProperty("上次拉取时间Ticks", dt));
                        _dicSyncCustomerDataBeginTics.Add(bindID, record);
                    }
                    #endregion

                    #region 记录账户数据的断点数据

                    if (_dicSyncAccountDataBeginTics.ContainsKey(bindID) == false && TbName.Equals("账户"))
                    {
                        record = new JObject(
                            new JProperty("最大发布时间Ticks", sum),
                            new JProperty("上次拉取时间Ticks", dt));
                        _dicSyncAccountDataBeginTics.Add(bindID, record);
                    }
                    #endregion

                });

            });

            return false;
        }

    }
}
