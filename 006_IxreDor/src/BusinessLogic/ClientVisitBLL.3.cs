/*
 * Keeps the site's local SQLite data file in step with a server feed and reads it back for
 * display. AutoSycnAllVisitDataSub pages through the server by ticks. GetAddOrEdit sorts each
 * batch into records to insert and records to update, asking the local huifangrecord table via
 * GetVisitIdByMassId whether each one is already there. After every batch, progress goes to the
 * page through pForm.JsCall("updatetick"). The remaining methods query or insert rows in the
 * checkrecord and huifangrecord tables. Each method catches its own exceptions, logs them through
 * ErrorLog.AddDebug and returns an empty string, null or empty lists instead of throwing.
 */
#pragma warning disable 1591

namespace IxreDor.BusinessLogic
{
    using System;
    using System.Data.SQLite;
    using System.Collections.Generic;
    using IxreDor.Model;
    using IxreDor.Common;
    using IxreDor.Model.Jsons;
    using System.Text;
    using System.Linq;
    using System.Windows.Forms;
    using Newtonsoft.Json;
    using IxreDor.Model.Jsons.CustomsMass;
    using Newtonsoft.Json.Linq;
    using Net.HtmlUI.ChromiumCore;
    using System.Runtime.CompilerServices;

    public partial class ClientVisitBLL : JSObject
    {
        /// <summary>
        /// 分批同步回访记录并更新进度
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AutoSycnAllVisitDataSub(string startime, string endtime, float count, string rebegin, int timeListCount,int flag)
        {
            // A local copy of the batch count; a zero value turns off the per-batch progress
            // update further down.
            float c = count;

            // The data file lives under a folder named from the current site id plus "checkdata",
            // so every site keeps its own copy.
            string filepath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "checkdata", PublicClass.customsMassDbFileName);

            try
            {
                Dictionary<string, List<CustomsMassSubModel>> dicModel = new Dictionary<string, List<CustomsMassSubModel>>();

                List<CustomsMassSubModel> noOpened = new List<CustomsMassSubModel>();//新增记录
                List<CustomsMassSubModel> Opened = new List<CustomsMassSubModel>();//已存在记录
                string visitResult="";
                // The starting ticks come from the local file. If that lookup fails it returns "",
                // which the request below sends as "0".
                string maxTicks = GetMaxTick("huifangrecord", filepath, startime, endtime);

                // The loop ends only when the server returns no "data" key or an empty array, or
                // when an exception reaches the outer catch. An empty response makes it sleep and
                // then ask again with the same ticks.
                while (true)
                {
                    //获取服务器数据
                    visitResult = HttpHelper.Get(string.Format("{0}&message={1}&ticks={2}&start_time={3}&end_time={4}", PublicClass.uri_checkrocord_json, PublicClass.currentSiteId, maxTicks == "" ? "0" : maxTicks, startime, endtime));
                    // Waits half a second between requests to the server.
                    System.Threading.Thread.Sleep(500);
                    if (visitResult.Length > 0)
                    {
                        // A response that is not a JSON object makes this cast throw, and the
                        // outer catch then ends the whole sync.
                        JObject json = (JObject)JsonConvert.DeserializeObject(visitResult);
                        if (json["data"] == null)
                        {
                            // When the server has nothing left and flag is non-zero, one final
                            // full-step tick goes to the page: all is 200, so onepart is 1 and
                            // tick is 10000.
                            if (flag != 0)
                            {
                                float all = 200;
                                float onepart = 200f / (float)all;
                                int tick = Convert.ToInt32(onepart * 10000);
                                // That final tick is sent only on the first pass, because rebegin
                                // is overwritten with "0" at the end of every iteration.
                                if ("" == rebegin)
                                {
                                    pForm.JsCall("updatetick", tick + "&" + rebegin + "&" + timeListCount);
                                }
                            }
                            break;
                        }
                        JArray jaData = (JArray)JsonConvert.DeserializeObject(json["data"].ToString());
                        if (jaData.Count == 0)
                        {
                            break;
                        }
                        // The ticks of the batch's last element become the cursor for the next
                        // request.
                        maxTicks = jaData[jaData.Count - 1]["ticks"].ToString();

                        // GetAddOrEdit always returns both keys, even after an error, so the two
                        // lookups below cannot fail on a missing key.
                        dicModel = GetAddOrEdit(jaData, filepath);
                        noOpened = dicModel["noOpened"];
                        if (noOpened.Count > 0)
                        {
                            InsertCustomsMassSub(noOpened, filepath);
                        }

                        Opened = dicModel["Opened"];
                        if (Opened.Count > 0)
                        {
                            UpdateCustomsMassSub(Opened, filepath);
                        }

                        // Skipping a zero count avoids 200f / 0, which gives Infinity and makes
                        // Convert.ToInt32 throw.
                        if (c != 0)
                        {
                            // The tick is 200 divided by the count, scaled by 10000. For example,
                            // a count of 400 gives 0.5, which is sent as 5000.
                            float sn = 200f / c;
                            int tick = Convert.ToInt32(sn * 10000);
                            pForm.JsCall("updatetick", tick + "&" + rebegin + "&" + timeListCount);
                        }
                    }
                    // Later progress messages carry "0" instead of the caller's rebegin value.
                    rebegin = "0";
                }
            }
            catch(Exception ex) {
                // Any failure inside the loop lands here, so batches already written stay in the
                // file and the rest are not fetched.
                ErrorLog.AddDebug("AutoSycnVisitDataSub", ex);
            }
        }

        /// <summary>
        /// 获取某个站点打开的最大的记录ticks 
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="startime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetMaxTickSub(object tableName, object filepath, object startime, object endtime)
        {
            try
            {
                // Builds the filter isopen=1 with opentime between startime and endtime inclusive,
                // newest first, and returns the scalar that SQLiteHelper gives back as text. The
                // bounds are placed into the SQL unquoted.
                string ticks = SQLiteHelper.ExecuteScalar(
                    "Data Source=" + filepath,
                    (string)tableName,
                    "opentime",
                    "isopen=1 and opentime>=" + (string)startime + " and opentime<=" + (string)endtime + " order by opentime desc").ToString();

                return ticks;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("GetMaxTickSub", ex);
                // An empty string tells the caller that the lookup failed.
                return "";
            }
        }

        //获取新增和修改的数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, List<CustomsMassSubModel>> GetAddOrEdit(JArray jaData, String filepath)
        {
            List<CustomsMassSubModel> noOpened = new List<CustomsMassSubModel>();//新增记录
            List<CustomsMassSubModel> Opened = new List<CustomsMassSubModel>();//已存在记录
            Dictionary<string, List<CustomsMassSubModel>> dicModel = new Dictionary<string, List<CustomsMassSubModel>>();
            string visitType = "";

            try
            {
                // Each JSON item becomes a CustomsMassSubModel. A missing key makes ToString throw
                // on null, and the whole batch then falls to the catch.
                foreach (var item in jaData)
                {
                    CustomsMassSubModel model = new CustomsMassSubModel();
                    model.id = item["id"].ToString();
                    model.massid = item["massid"].ToString();
                    model.cid = item["cid"].ToString();
                    model.isopen = item["isopen"].ToString();
                    model.opentime = item["opentime"].ToString();
                    model.ticks = item["ticks"].ToString();
                    model.huifangtime = item["huifangtime"].ToString();
                    // Records with no opentime go straight into noOpened without a local lookup.
                    if (!string.IsNullOrEmpty(model.opentime))
                    {
                        // The record's own id is passed as the massid argument. The record counts
                        // as existing only when the id that comes back equals that same id.
                        visitType = GetVisitIdByMassId(item["id"].ToString(), filepath);


                        //本地已存在的记录
                        if (visitType == item["id"].ToString())
                        {
                            Opened.Add(model);
                        }
                        else
                        {
                            noOpened.Add(model);
                        }
                    }
                    else
                    {
                        noOpened.Add(model);
                    }
                }

                dicModel.Add("noOpened", noOpened);
                dicModel.Add("Opened", Opened);

            }
            catch (Exception ex)
            {
                // After an error, both lists are empty, so any records already sorted in this
                // batch are dropped, not half-processed.
                dicModel.Add("noOpened", new List<CustomsMassSubModel>());
                dicModel.Add("Opened", new List<CustomsMassSubModel>());
                ErrorLog.AddDebug("GetAddOrEdit", ex);
            }

            return dicModel;
        }

        /// <summary>
        /// 获取某个站点打开的最大的记录ticks 
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="startime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMaxTick(string tableName, string filepath, string startime, string endtime)
        {
            string ticks;
            try
            {
                // The huifangrecord table is filtered only by opentime after startime, with
                // endtime ignored. Other tables use an inclusive between range.
                if (tableName == "huifangrecord")
                {
                    ticks = SQLiteHelper.ExecuteScalar("Data Source=" + filepath,
                                       tableName,
                                       "opentime",
                                       "opentime>" + startime + "").ToString();
                }
                else
                {
                    ticks = SQLiteHelper.ExecuteScalar("Data Source=" + filepath,
                                       tableName,
                                       "opentime",
                                       "opentime between " + startime + " and " + endtime + "").ToString();
                }
                return ticks;
            }
            catch (Exception ex)
            {
                // Failures are logged under the "getVisitticks" tag and return "", which the sync
                // loop sends as ticks "0".
                ErrorLog.AddDebug("getVisitticks", ex);
                return "";
            }
        }

        /// <summary>
        /// 查询记录是否存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="filecolumn">列名</param>
        /// <param name="where">条件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetInfoExisit(object tableName, object filecolumn, object where, object filepath)
        {
            try
            {
                // The table, column and where text are passed to SQLiteHelper as given, and its
                // scalar is returned as a string.
                string isflag = SQLiteHelper.ExecuteScalar("Data Source=" + filepath, (string)tableName, (string)filecolumn, (string)where).ToString();
                return isflag;
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("GetInfoExisit", ex);
                return "";
            }
        }

        /// <summary>
        /// 按massid查询回访记录id
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetVisitIdByMassId(string massid, string filepath)
        {
            try
            {
                // Opens a new connection for every lookup, so sorting a batch costs one connection
                // per record that has an opentime.
                using (SQLiteConnection sqlcon = new SQLiteConnection("Data Source=" + filepath))
                {
                    sqlcon.Open();
                    using (SQLiteCommand sqlcom = new SQLiteCommand(sqlcon))
                    {
                        // The value is bound as a parameter. A missing row gives a null scalar,
                        // which is returned as "".
                        sqlcom.CommandText = "select id from huifangrecord where massid=@massid";
                        sqlcom.Parameters.AddWithValue("@massid", massid);
                        object result = sqlcom.ExecuteScalar();
                        return result == null ? "" : result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("GetInfoExisit", ex);
                return "";
            }
        }


        /// <summary>
        /// 获取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<CustomsMassModel> SearchCustomsMassInfo(object starttime, object endtime, object pageIndex, object pageSize)
        {
            List<CustomsMassModel> data = new List<CustomsMassModel>();
            try
            {
                string filepath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "checkdata", PublicClass.customsMassDbFileName);
                using (SQLiteConnection sqlcon = new SQLiteConnection("Data Source=" + filepath))
                {
                    sqlcon.Open();
                    using (SQLiteCommand sqlcom = new SQLiteCommand(sqlcon))
                    {
                        // Returns every checkrecord row whose sendtime falls inside the inclusive
                        // window, not only one page of rows.
                        sqlcom.CommandText = "select * from checkrecord where sendtime>=@starttime and sendtime <=@endtime";
                        // The casts to string throw for arguments that are not strings, and the
                        // catch then returns null.
                        sqlcom.Parameters.AddWithValue("@starttime", (string)starttime);
                        sqlcom.Parameters.AddWithValue("@endtime", (string)endtime);
                        using (SQLiteDataReader sdr = sqlcom.ExecuteReader())
                        {
                            int i = 0;
                            // The page size times the page index gives the position of the page's
                            // first row. For example, page index 2 with size 10 gives 20, so the
                            // 21st row's id is kept.
                            int rowCount = int.Parse((string)pageIndex) * int.Parse((string)pageSize);
                            while (sdr.Read())
                            {
                                // If the window holds fewer rows than rowCount, fristMassID keeps
                                // its earlier value.
                                if (i == rowCount)
                                {
                                    fristMassID = sdr["id"].ToString();
                                }

                                CustomsMassModel model = new CustomsMassModel();
                                model.id = sdr["id"].ToString();
                                model.name = sdr["name"].ToString();
                                model.sendtime = sdr["sendtime"].ToString();
                                model.state = sdr["state"].ToString();
                                model.sendtotal = sdr["sendtotal"].ToString();
                                model.crtime = sdr["crtime"].ToString();
                                model.sendremark = sdr["sendremark"].ToString();
                                model.content = sdr["content"].ToString();

                                data.Add(model);
                                i++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SearchCustomsMassInfo", ex);
                // Null marks a failure, while a window with no rows gives an empty list.
                return null;
            }

            return data;
        }

        #region 获取详细情况
        /// <summary>
        /// 获取详细情况
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<CustomsMassSubModel> SearchCustomsMassSubInfo(object massid)
        {
            List<CustomsMassSubModel> data = new List<CustomsMassSubModel>();
            try
            {
                string filepath = PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "checkdata", PublicClass.customsMassDbFileName);
                using (SQLiteConnection sqlcon = new SQLiteConnection("Data Source=" + filepath))
                {
                    sqlcon.Open();
                    using (SQLiteCommand sqlcom = new SQLiteCommand(sqlcon))
                    {
                        // Rows come back with the most recent opentime first.
                        sqlcom.CommandText = "select * from huifangrecord where massid=@massid order by opentime desc";
                        sqlcom.Parameters.AddWithValue("@massid", (string)massid);
                        using (SQLiteDataReader sdr = sqlcom.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                CustomsMassSubModel model = new CustomsMassSubModel();
                                model.id = sdr["id"].ToString();
                                model.massid = sdr["massid"].ToString();
                                model.cid = sdr["cid"].ToString();
                                model.isopen = sdr["isopen"].ToString();
                                model.opentime = sdr["opentime"].ToString();
                                // The ticks column is not read, so model.ticks keeps its default
                                // value in these results.
                                model.huifangtime = sdr["huifangtime"].ToString();

                                data.Add(model);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("SearchCustomsMassSubInfo", ex);
                // Null marks a failure, while a massid with no rows gives an empty list.
                return null;
            }

            return data;
        }
        #endregion
        /// <summary>
        /// 插入数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertCustomsMass(object model, object filepath)
        {
            try
            {
                try
                {
                    // The helper instance is built with the file's connection string before the
                    // static connection is created. The finally block below closes that static
                    // connection on every path.
                    SQLiteDataHelper sqliteDbHelper = new SQLiteDataHelper("Data Source=" + filepath);
                    SQLiteDataHelper.CreateNewConnection();

                    // Eleven single-quoted values are joined with commas and later split back on
                    // commas into the field array passed to Insert.
                    StringBuilder fieldsSb = new StringBuilder();

                    fieldsSb.Append("'" + ((CustomsMassModel)model).id + "',");
                    // Single quotes are removed from the free-text fields (name, tonumber, tofail,
                    // sendremark, color, content) but not from the id, time, state or total
                    // fields. A null in any of these text fields throws and is logged by the inner
                    // catch.
                    fieldsSb.Append("'" + ((CustomsMassModel)model).name.Replace("'", "") + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).sendtime + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).state + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).sendtotal + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).tonumber.Replace("'", "") + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).tofail.Replace("'", "") + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).crtime + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).sendremark.Replace("'", "") + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).color.Replace("'", "") + "',");
                    fieldsSb.Append("'" + ((CustomsMassModel)model).content.Replace("'", "") + "'");
                    int result = sqliteDbHelper.Insert("checkrecord", fieldsSb.ToString().Split(','), "Data Source=" + filepath);
                    // A result of zero from Insert adds an entry to the site's client error log
                    // file.
                    if (result == 0)
                        AddClientLogHandler(PublicClass.GetTempPath(TextResource.FileClientErrorLog, PublicClass.currentSiteId));
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("InsertCustomsMass", ex);
                }
            }
            finally
            {
                // Runs even when the helper's constructor or the insert throws, so the shared
                // connection is released on every path.
                SQLiteDataHelper.CloseConnection();
            }
        }
    }
}
#pragma warning restore 1591
