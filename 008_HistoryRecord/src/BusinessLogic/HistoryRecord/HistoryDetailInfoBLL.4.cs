/*
 * Serves Chromium V8 handler calls for the history-analysis views: visitor details, the footprint
 * (track) chain, right-click keyword analysis and the right-click jump-link analysis. Each public
 * handler reads its arguments from CfrV8HandlerExecuteEventArgs, most run SQL against the SQLite
 * file at HistoryFrm.LocalDbPath on a worker task, shape the rows into Newtonsoft JSON, and assign
 * the result to e.Value. Track analysis first fills a TrackInfo list, lets type1 or type2 attach
 * from links and isLocal flags, then runs/OperateTrackList walk backwards from a start record,
 * masking fields by the caller's permission flags until isLocal or a missing link ends the chain.
 * The keyword handlers read the ';'-separated key:value rules in the MaliceVisitRules setting and
 * save the settings object after changing it. Browser and tab identifiers go through SqlEscape
 * before being formatted into quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using HistoryRecord.Common;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.SerachMaliceVisitor;
using HistoryRecord.Model.SqliteModel;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using NPOI.SS.Formula.Functions;
using Chromium.Remote.Event;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// 访问历史详细信息业务
    /// </summary>
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        #region 系统分析

        #region 访问者分析

        /// <summary>
        /// 访问者分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void SystemsAnalysis_Visitor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first two arguments identify the browser and the tab (matched against
            // ORGANIZE_INFO.browserid and guid); both are escaped before being placed inside the
            // quoted literals of the query.
            var browserID = e.Arguments[0].AsString;
            var tabID = e.Arguments[1].AsString;
            var param = e.Arguments[2].AsInt;
            // Querying and shaping run on a worker task; the JArray it returns is assigned to
            // e.Value only after the task completes.
            var jarr = await Task.Factory.StartNew(() =>
            {
                #region 查询

                // Selects visitor IP rows whose cid belongs to any ORGANIZE_INFO row of this
                // browser and tab. The joins to country, region and the three VC lookups (TYPE 1
                // resolution, 2 os, 3 browser) are inner joins, so a row lacking a match in any of
                // them is dropped; only the city join is LEFT, so a missing city leaves phonecode
                // null instead of losing the row.
                string sql = string.Format(@"SELECT
	USRIPINFO.*, LOC_COUNTRY.CN_NAME  AS country,
	LOC_REGION.REGION_NAME  AS dispalyname,
	C1.NAME  AS resolution,
	C2. NAME AS os,
	C3. NAME AS browser,
	LOC_CITY.PHONECODE as phonecode
FROM
	USRIPINFO JOIN LOC_COUNTRY ON(USRIPINFO.country = LOC_COUNTRY.country_CODE)
	JOIN LOC_REGION ON (USRIPINFO.REGION = LOC_REGION.REGION_CODE)
	LEFT JOIN LOC_CITY ON	(USRIPINFO.CITY = LOC_CITY .CODE)
	JOIN VC C1 ON	(C1.TYPE = 1 AND C1.`CODE` = USRIPINFO.resolution)
	JOIN VC C2 ON(C2.TYPE = 2 AND C2.`CODE` = USRIPINFO.os)
	JOIN VC C3 ON(C3.TYPE = 3 AND C3.`CODE` = USRIPINFO .browser) 
 where cid in (SELECT
		ORGANIZE_INFO.cid
	FROM
		ORGANIZE_INFO
	WHERE
	ORGANIZE_INFO.browserid = '{0}'
	AND ORGANIZE_INFO.guid = '{1}')", SqlEscape(browserID), SqlEscape(tabID));
                // The column aliases in the query (country, dispalyname, resolution, os, browser,
                // phonecode) are the V_visitors members read below.
                var ListVisitor = SqlUtility.Query<V_visitors>(HistoryFrm.LocalDbPath, sql);

                // Groups rows by the ipfrom/ipfrom1/country/dispalyname combination; phonecode is
                // taken from the first row of each group, and itemJson holds the whole group
                // serialized with null members omitted.
                var result = from item in ListVisitor
                             group item by new { item.ipfrom, item.ipfrom1, item.country, item.dispalyname } into g
                             select new
                             {
                                 ipfrom = g.Key.ipfrom,
                                 ipfrom1 = g.Key.ipfrom1,
                                 country = g.Key.country, /*国家*/
                                 dispalyname = g.Key.dispalyname, /*省区*/
                                 phonecode = g.First().phonecode, /*城市*/
                                 itemJson = g.ToJson(new Newtonsoft.Json.JsonSerializer
                                 {
                                     NullValueHandling = NullValueHandling.Ignore,
                                 })

                             };
                // Joining the groups back to ListVisitor on the same four keys yields one row per
                // original visitor row, not per group: a group of three rows gives three joined
                // rows, each with the group's phonecode but its own timezone, resolution, os, lng,
                // browser and user agent.
                var visitor = from g in result
                              join d in ListVisitor
                              on new { g.ipfrom, g.ipfrom1, g.country, g.dispalyname }
                              equals new { d.ipfrom, d.ipfrom1, d.country, d.dispalyname }
                              select new
                              {
                                  ipfrom = g.ipfrom,
                                  ipfrom1 = g.ipfrom1,
                                  country = g.country,
                                  dispalyname = g.dispalyname,
                                  phonecode = g.phonecode,
                                  timezone = d.timezone,
                                  resolution = d.resolution,
                                  monitorDescribe = CheckData.ColorDepthTostring(d.colorDepth),
                                  os = d.os,
                                  lng = d.lng,
                                  browser = d.browser,
                                  useragent = d.useragent,
                              };
                var list = visitor.ToList();
                #endregion
                // Each joined row becomes one flat JObject; a row whose conversion throws is
                // logged and skipped, so the array can hold fewer entries than the list.
                var jarrit = new JArray();
                foreach (var item in list)
                {
                    try
                    {
                        var json = new JObject();
                        json["ipfrom"] = item.ipfrom;
                        json["ipfrom1"] = item.ipfrom1;
                        // The "country" key receives the region display name, with the city phone
                        // code appended after a comma when one exists: region "R" with code "010"
                        // gives "R,010", and a null or blank code gives just "R".
                        json["country"] = string.IsNullOrWhiteSpace(item.phonecode)
                                    ? item.dispalyname
                                    : (item.dispalyname + "," + item.phonecode);
                        // The raw timezone value is converted to a display string by CheckData.
                        json["timezone"] = CheckData.TimeZonetoString(item.timezone);
                        json["resolution"] = item.resolution;
                        json["monitorDescribe"] = item.monitorDescribe;
                        json["os"] = item.os;
                        json["lng"] = item.lng;
                        json["browser"] = item.browser;
                        json["useragent"] = item.useragent;
                        jarrit.Add(json);
                    }
                    catch (Exception ex)
                    {
                        // The log line carries the failing row's IP and user agent so the skipped
                        // record can be identified.
                        Logger.debug($"初始化用户ip访问地区信息数据转换异常！{item.ipfrom},{item.useragent}", ex);
                    }
                }
                return jarrit;
            });

            e.Value = jarr;
        }
        #endregion

        #region 足迹分析
        /// <summary>
        /// 足迹分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void SystemsAnalysis_Track(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Same browser/tab arguments as the visitor handler; the integer argument chooses how
            // the chain is built: 1 takes the tab's ORGANIZE_INFO rows directly, any other value
            // walks referral rows.
            var browserID = e.Arguments[0].AsString;
            var tabID = e.Arguments[1].AsString;
            var param = e.Arguments[2].AsInt;
            var jo = await Task.Factory.StartNew(() =>
            {
                // The list starts empty and is filled by one of the two branches; the final
                // serialization reads its first element, so at least one record is needed by then.
                var trackInfos = new List<TrackInfo>();
                #region 获取跳转链接
                if (param == 1)
                {
                    #region 仅获取时间相近的记录
                    // runStep marks how far the try block got (1 before the query, 2 after it) and
                    // is written to the log when an exception is caught.
                    var runStep = 0;
                    try
                    {
                        runStep = 1;
                        // Reads url and the second-resolution vtime of every ORGANIZE_INFO row
                        // that shares a cid with this browser and tab; adjacency in the returned
                        // order drives the refresh detection below.
                        string sql = string.Format(@"SELECT
url,STRFTIME('%Y-%m-%d %H:%M:%S',vtime) as vtime
FROM
ORGANIZE_INFO
WHERE
ORGANIZE_INFO.cid in(SELECT
		ORGANIZE_INFO.cid
	FROM
		ORGANIZE_INFO
	WHERE
		ORGANIZE_INFO.browserid = '{0}'
	AND ORGANIZE_INFO.guid = '{1}')", SqlEscape(browserID), SqlEscape(tabID));
                        trackInfos = SqlUtility.Query<TrackInfo>(HistoryFrm.LocalDbPath, sql);
                        runStep = 2;
                        // oddcount starts at 2 and rises for each adjacent pair with equal vtime.
                        // The expression ((n+1)%2==0 ? n+1 : n)+1 traces 2 → 3 → 5 → 7: the first
                        // equal pair adds 1, every later pair adds 2.
                        var oddcount = 2;
                        for (int i = 0; i < trackInfos.Count; i++)
                        {
                            //剔除掉刷新的访问
                            if (i < trackInfos.Count - 1)
                            {
                                // Adjacent records with different times are separate visits and
                                // get an empty enter; equal times are treated as a refresh and
                                // only advance oddcount. The last record always gets an empty
                                // enter.
                                if (trackInfos[i].vtime != trackInfos[i + 1].vtime)
                                    trackInfos[i].enter = new LinkType();
                                else
                                    oddcount = ((oddcount + 1) % 2 == 0
                                        ? oddcount + 1
                                        : oddcount) + 1;
                            }
                            else
                            {
                                trackInfos[i].enter = new LinkType();
                            }
                        }
                        // type1 assigns a new enter to every record, replacing those set in the
                        // loop above, and fills from links and isLocal flags.
                        type1(browserID, tabID, trackInfos);//from计算
                                                           //计算轨迹次数
                        if (oddcount == 2 || trackInfos.Count < 3)
                            trackInfos[0].clickCount = 1;
                        else
                        {
                            for (var i = 0; i < oddcount - 1;)
                            {
                                trackInfos[0].clickCount += 2;
                                i += 2;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs runStep, the sender as HistoryFrm (null when it is another type)
                        // and the ids, then falls through with whatever trackInfos holds.
                        Logger.debug($"{runStep},{sender as HistoryFrm},{browserID},{tabID}", ex);
                    }

                    #endregion

                }
                else
                {
                    #region 循环直接点击的所有记录
                    // Reads referral rows whose target is a visit of this tab's cids. Columns by
                    // index: 0 visit_date, 1 visit_times, 2 arrivalTime, 3 urlLinkID, 4
                    // from_visit, 5 refertitle; rows are ordered by from_visit and then newest
                    // visit first.
                    string sql = string.Format(@"SELECT
DATETIME(STRFTIME('%Y-%m-%d', Visit_Time)) AS visit_date,
DATETIME(STRFTIME('%Y-%m-%d %H:%M:%S', Visit_Time)) AS visit_times,
visit_time AS arrivalTime,
urlLinkReferral.urlLinkID,referral.from_visit,urlLinkReferral.title AS refertitle
FROM
urlLinkReferral
INNER JOIN referral ON (referral.to_visit = urlLinkReferral.urlLinkID) 
WHERE urlLinkID IN (select Visit_ID from ORGANIZE_INFO WHERE ORGANIZE_INFO.cid in(SELECT
		ORGANIZE_INFO.cid
	FROM
		ORGANIZE_INFO
	WHERE
ORGANIZE_INFO.browserid = '{0}'
	AND ORGANIZE_INFO.guid = '{1}'))
ORDER BY from_visit ASC, visit_time DESC", SqlEscape(browserID), SqlEscape(tabID));
                    // The result is used as a DataTable so columns can be read by index in the
                    // loop below.
                    var dt1 = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sql, null);
                    #region  数据处理
                    if (dt1.Rows.Count > 0)
                    {
                        List<TrackInfo> trackList;
                        foreach (DataRow item in dt1.Rows)
                        {
                            // Column 3 (urlLinkID) is unboxed as long. trackInfos is still empty
                            // for the first row in this branch, so the inner search only finds
                            // records appended by earlier rows of this loop.
                            var refer = (long)item[3];
                            foreach (var x in trackInfos)
                            {
                                // Visit_ID is read through dynamic so the member and the int.Parse
                                // overload are resolved at run time.
                                var keyid = x as dynamic;
                                if (refer == int.Parse(keyid.Visit_ID))
                                {
                                    // The referral row becomes this record's referlink: title from
                                    // refertitle, link from visit_date, visitId from arrivalTime
                                    // and visitTime from visit_times, following the column order
                                    // of the query above.
                                    x.referlink = new LinkType
                                    {
                                        fristName = item[5].ToString(),
                                        linkUrl = item[0].ToString(),
                                        value = refer.ToString(),
                                        visitId = item[2].ToString(),
                                        visitTime = item[1].ToString()

                                    };
                                    // Only the first matching record receives the link.
                                    break;
                                }
                            }
                            // For the current urlLinkID, loads ORGANIZE_INFO rows in cids whose
                            // armsParam equals that of this visit in the same browser and tab and
                            // whose to_Visit is the same id ({0} and {3} carry the same value).
                            // Matches are appended, so later rows of the outer loop can find them.
                            sql = string.Format(@"SELECT
url,STRFTIME('%Y-%m-%d %H:%M:%S',vtime) as vtime,
ptitle,
STRFTIME('%Y-%m-%d %H:%M:%S',pvtime) as pvtime,rtitle,cid,Visit_ID
FROM
ORGANIZE_INFO
WHERE
ORGANIZE_INFO.cid in(SELECT
		ORGANIZE_INFO.cid
	FROM
		ORGANIZE_INFO
	WHERE
		ORGANIZE_INFO.armsParam = (SELECT armsParam FROM ORGANIZE_INFO WHERE Visit_ID ={0} AND ORGANIZE_INFO.browserid = '{1}'
	AND ORGANIZE_INFO.guid = '{2}')  
	AND ORGANIZE_INFO.to_Visit = ({3}) AND ORGANIZE_INFO.browserid = '{1}'
	AND ORGANIZE_INFO.guid = '{2}')", refer, SqlEscape(browserID), SqlEscape(tabID), item[3]);
                            trackList = SqlUtility.Query<TrackInfo>(HistoryFrm.LocalDbPath, sql);
                            if (trackList.Count > 0)
                            {
                                trackInfos.AddRange(trackList);
                            }
                        }
                    }


                    // type2 derives from links across everything gathered by the loop.
                    type2(browserID, tabID, trackInfos);//from计算
                    #endregion
                    #endregion
                }
                #endregion

                #region 创建轨迹节点关系json
                //获取搜索词
                foreach (var x in trackInfos.Where(x => !string.IsNullOrEmpty(x.searchkey)))
                {
                    try
                    {
                        x.searchkey = HttpUtility.UrlDecode(JAP.JAPDecode(x.searchkey));
                    }
                    catch (Exception ex)
                    {
                        // When decoding throws, the stored key is kept as it was.
                        x.searchkey = x.searchkey;
                    }
                }
                // The permission-driven chain is built only when a fourth argument with the init
                // JSON is supplied; otherwise the records go back with just what type1/type2
                // attached.
                if (e.Arguments.Length == 4)
                {
                    var HistoryRecordInitData = HistoryRecordInitData_json.Convert(e.Arguments[3].AsString);
                    var canViewOrigin = HistoryRecordInitData.canViewOrigin;
                    var canViewDelHistory = HistoryRecordInitData.canViewDelHistory;
                    var canViewSearchKeyWord = HistoryRecordInitData.canViewSearchKeyWord;
                    // visitIds lists the Visit_IDs of records whose ptitle is not DBNull; it
                    // decides which refer values point inside the gathered records.
                    var visitIds = trackInfos.Where(x => !(x.ptitle is DBNull)).Select(x => x.Visit_ID.ToString()).ToList();

                    // With origin visible, the start is the first record whose refer is empty or
                    // names a visit not in visitIds, i.e. whose source lies outside the gathered
                    // set; without it, the start is the first record flagged isLocal. No match
                    // leaves the records unchanged.
                    var trackfrist = canViewOrigin
                                 ? trackInfos.FirstOrDefault(x => string.IsNullOrEmpty(x.refer) || !visitIds.Contains(x.refer))
                                 : trackInfos.FirstOrDefault(x => x.isLocal);
                    if (trackfrist != null)
                    {
                        // The raw refer value is captured here for the fallback referlink built
                        // below.
                        var referurl = trackfrist.refer;

                        // Hostname and search engine are derived from the start record's url
                        // before any masking replaces the url.
                        trackfrist.hostname = CheckData.Getdomain(trackfrist.url);
                        trackfrist.searchEngine = CheckData.GetSearchEngine(trackfrist.url);
                        // In mode 1 enter takes the from link computed by type1; otherwise the
                        // existing enter is kept. A null is replaced with an empty LinkType so
                        // later code can dereference it.
                        if (param == 1)
                            //获取跳转的访问信息
                            trackfrist.enter = trackfrist.@from == null ? new LinkType() : trackfrist.@from;
                        else
                            trackfrist.enter = trackfrist.enter == null ? new LinkType() : trackfrist.enter;

                        // When no referlink was attached, one is built from the record's rtitle
                        // and the captured refer; this guarantees a non-null referlink before the
                        // masking writes into it.
                        if (trackfrist.referlink == null)
                            trackfrist.referlink = new LinkType { fristName = trackfrist.rtitle, linkUrl = referurl };


                        #region 展示
                        // Masking by permission: with neither keyword nor origin rights, title,
                        // keyword, url, link and hostname all become "--"; without keyword rights
                        // only the keyword is hidden; without origin rights url, link and hostname
                        // are hidden but the title stays.
                        if (!canViewSearchKeyWord && !canViewOrigin)
                        {
                            trackfrist.ptitle = "--";
                            trackfrist.searchkey = "--";
                            trackfrist.url = "--";
                            trackfrist.referlink.linkUrl = "--";
                            trackfrist.hostname = "--";
                        }
                        else
                        {
                            if (!canViewSearchKeyWord)
                                trackfrist.searchkey = "--";
                            if (!canViewOrigin)
                            {
                                trackfrist.url = "--";
                                trackfrist.referlink.linkUrl = "--";
                                trackfrist.hostname = "--";
                            }

                        }
                        #endregion
                        #region 调用
                        // Starts the backward walk from the chosen record with upstatus 0, so the
                        // record it links to is masked as well.
                        runs(trackInfos, trackfrist, canViewOrigin
                            , canViewDelHistory, canViewSearchKeyWord);
                        #endregion
                    }
                }
                #endregion
                // Only the first list element is returned, serialized with nulls dropped and
                // camelCase member names, then reparsed as a JObject; any chain built above
                // reaches the caller only through links held on that element.
                return JObject.Parse(JsonConvert.SerializeObject(trackInfos[0], new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ContractResolver = new CamelCasePropertyNamesContractResolver() }));
            });


            // Assigned after the worker task completes.
            e.Value = jo;
        }

        #region 第一种计算$from

        /// <summary>
        /// 第一种计算$from
        /// </summary>
        /// <param name="browserID"></param>
        /// <param name="tabID"></param>
        /// <param name="TrackInfo"></param>
        protected void type1(string browserID, string tabID, List<TrackInfo> TrackInfo)
        {
            //填充第一个from地址
            for (int i = 0; i < TrackInfo.Count; i++)
            {
                // Every record gets a fresh empty enter before its from link is computed.
                TrackInfo[i].enter = new LinkType();

                string sql = string.Empty;
                try
                {
                    var Visit_ID = TrackInfo[i].Visit_ID;
                    // Picks the most recent urlLinkReferral row among the sources (from_visit) of
                    // referral rows targeting this visit; columns are 0 visit_time, 1 url, 2
                    // title.
                    sql = string.Format(
                        @"SELECT STRFTIME('%Y-%m-%d %H:%M:%S',visit_time) as visit_time,url,title From urlLinkReferral WHERE urlLinkID in (SELECT from_visit from referral where to_visit={0})
order by visit_time desc LIMIT 1", Visit_ID);
                    // When a source exists, from is set from it with value and visitId both
                    // carrying this record's own Visit_ID.
                    var result = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sql, null);
                    if (result.Rows.Count > 0)
                        TrackInfo[i].@from = new LinkType { linkUrl = result.Rows[0][1].ToString(), value = TrackInfo[i].Visit_ID.ToString(), visitId = Visit_ID.ToString(), visitTime = result.Rows[0][0].ToString(), fristName = result.Rows[0][2].ToString() };


                    // Without a referral source, any record after the first falls back to its
                    // predecessor in the list.
                    if (i > 0 && TrackInfo[i].@from == null)
                    {


                        // A repeat of the predecessor's Visit_ID is marked as a refresh ("<刷新>")
                        // carrying the predecessor's time.
                        if (TrackInfo[i].Visit_ID == TrackInfo[i - 1].Visit_ID)
                        {
                            TrackInfo[i].@from = new LinkType { linkUrl = "<刷新>", value = TrackInfo[i].Visit_ID.ToString(), fristName = TrackInfo[i].ptitle.ToString(), visitTime = TrackInfo[i - 1].vtime.ToString("yyyy-MM-dd HH:mm:ss"), visitId = TrackInfo[i].Visit_ID.ToString() };
                        }
                        else
                        {
                            // Otherwise the predecessor becomes the source; its title is the
                            // rtitle of the first record whose rtitle equals this record's ptitle,
                            // and is null when none does.
                            var pptitle = TrackInfo[i].ptitle.ToString();

                            if (i >= 1)
                            {
                                pptitle = TrackInfo.Where(x => x.rtitle == TrackInfo[i].ptitle).Select(x => x.rtitle).FirstOrDefault();
                                TrackInfo[i].@from = new LinkType { linkUrl = TrackInfo[i - 1].url, value = TrackInfo[i - 1].Visit_ID.ToString(), fristName = pptitle, visitTime = TrackInfo[i - 1].vtime.ToString("yyyy-MM-dd HH:mm:ss"), visitId = TrackInfo[i - 1].Visit_ID.ToString() };
                            }
                        }
                    }
                    // For a local visit, from is cleared on the first record and this record is
                    // flagged; each local record clears the first record's from again. An
                    // exception skips the rest of this record's work only, since the catch is
                    // empty.
                    if (!isLocal(Visit_ID, browserID, tabID)) continue;
                    TrackInfo[0].@from = null;
                    TrackInfo[i].isLocal = true;

                }
                catch (Exception ex) { }
            }
        }
        #endregion
        #region 第二种计算from
        /// <summary>
        /// 第二种计算from
        /// </summary>
        /// <param name="browserID"></param>
        /// <param name="tabID"></param>
        /// <param name="TrackInfo"></param>
        protected void type2(string browserID, string tabID, List<TrackInfo> TrackInfo)
        {
            //填充第一个from地址
            for (int i = 0; i < TrackInfo.OrderBy(x => x.vtime).Count(); i++)
            {
                // The loop bound is the list count; the OrderBy does not reorder the list, so
                // indexing follows the list's own order.
                TrackInfo[i].enter = new LinkType();
                var Visit_ID = TrackInfo[i].Visit_ID;
                try
                {
                    // pid stays 0 unless another record is found whose from_visit names this
                    // visit.
                    int pid = 0; string url = ""; string title = "";
                    // Looks for the first other record that was reached from this one (its
                    // from_visit equals this Visit_ID, parsed through dynamic) and makes it this
                    // record's from link, remembering its to_visit, url and rtitle.
                    foreach (var X in TrackInfo.Where(x => x.Visit_ID != Visit_ID))
                    {
                        var lable = X as dynamic;
                        if (Visit_ID == int.Parse(lable.from_visit))
                        {
                            TrackInfo[i].@from = new LinkType { linkUrl = X.url, value = X.Visit_ID.ToString(), fristName = X.ptitle.ToString(), visitTime = X.vtime.ToString("yyyy-MM-dd HH:mm:ss"), visitId = X.Visit_ID.ToString() };
                            pid = int.Parse(lable.to_visit);
                            url = X.url;
                            title = X.rtitle;
                            break;
                        }

                    }
                    var _to_Visit = TrackInfo[i].to_Visit;

                    // A record with to_Visit 0 or no match is skipped; the continue also skips the
                    // isLocal check below, so such records are never flagged local.
                    if (_to_Visit == (long)0 || pid == 0) continue;


                    // When the matched target equals this visit, from is replaced by a refresh
                    // marker with the predecessor's time. At index 0 the predecessor lookup
                    // throws, the empty catch absorbs it and the from set above stays.
                    if (Visit_ID == pid)
                    {
                        TrackInfo[i].@from = new LinkType { linkUrl = "<刷新>", value = Visit_ID.ToString(), fristName = url, visitTime = TrackInfo[i - 1].vtime.ToString("yyyy-MM-dd HH:mm:ss"), visitId = Visit_ID.ToString() };
                        continue;
                    }

                    if (Visit_ID != pid)
                    {
                        // Otherwise from points at pid with the matched record's url and title and
                        // the predecessor's time.
                        TrackInfo[i].@from = new LinkType { linkUrl = url, value = pid.ToString(), fristName = title, visitTime = TrackInfo[i - 1].vtime.ToString("yyyy-MM-dd HH:mm:ss"), visitId = pid.ToString() };
                    }
                }
                catch (Exception ex)
                { }

                // Same local handling as type1: clear the first record's from and flag this
                // record.
                if (!isLocal(Visit_ID, browserID, tabID)) continue;
                TrackInfo[0].@from = null;
                TrackInfo[i].isLocal = true;
            }
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so a value can sit inside a '...' SQL literal: ab'c becomes
            // ab''c. null stays null, which string.Format renders as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取父节点的to_Visit跳转链接
        /// </summary>
        protected Pthen futherFrom(long Visit_ID)
        {
            // Looks two steps back: the newest referral row whose to_visit is one of the sources
            // of Visit_ID, joined to urlLinkReferral on its from_visit. Columns: 0 time, 1
            // from_visit, 2 to_visit, 3 title, 4 url, 5 is_known_to_sync.
            try
            {
                var from_visit = 0;
                var to_visit = 0;
                var sql = string.Format(
                    @"SELECT  STRFTIME('%Y-%m-%d %H:%M:%S',visit_time) as visit_time, from_visit,to_visit,title,url,is_known_to_sync  from referral inner join urlLinkReferral on(referral.from_visit=urlLinkReferral.urlLinkID) where to_visit in (select from_visit from referral where to_visit={0}) order by visit_time desc LIMIT 1", Visit_ID);
                var result = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sql, null);
                if (result.Rows.Count > 0)
                {
                    from_visit = int.Parse(result.Rows[0].ItemArray[1].ToString());
                    to_visit = int.Parse(result.Rows[0].ItemArray[2].ToString());
                }
                // No row yields zero ids and empty strings; both urlLinkReferral and url take
                // column 4.
                return new Pthen
                {
                    visittime = result.Rows.Count == 0 ? "" : result.Rows[0].ItemArray[0].ToString(),
                    from_visit = from_visit,
                    to_visit = to_visit,
                    title = result.Rows.Count == 0 ? "" : result.Rows[0].ItemArray[3].ToString(),
                    urlLinkReferral = result.Rows.Count == 0 ? "" : result.Rows[0].ItemArray[4].ToString(),
                    url = result.Rows.Count == 0 ? "" : result.Rows[0].ItemArray[4].ToString(),
                    is_known_to_sync = result.Rows.Count == 0 ? "" : result.Rows[0].ItemArray[5].ToString(),
                };

            }
            catch (Exception ex)
            {
                // Any failure, including an id that does not parse as int, returns a Pthen with
                // default members.
                return new Pthen { };
            }
        }
        /// <summary>
        /// 根据to_visit_id 查询父节点
        /// </summary>
        /// <param name="to_Visit"></param>
        /// <param name="arg"></param>
        /// <returns></returns>
        protected DataTable _Titlefrom(long? to_Visit, string[] arg = null)
        {
            // Returns the urlLinkReferral rows for one urlLinkID, newest first, with columns
            // renamed to vtime, rtitle and linkUrl.
            var sql1 = string.Format(
                 @"SELECT visit_time as vtime,title as rtitle,urlLinkId,url as linkUrl From urlLinkReferral WHERE urlLinkID ={0} ORDER BY visit_time DESC", to_Visit);
            if (arg != null)
            {
                // With arg, the rows are also restricted to browserid arg[0] and guid arg[1]; the
                // array needs at least two elements.
                sql1 = string.Format(
                 @"SELECT visit_time as vtime,title as rtitle,urlLinkId,url as linkUrl From urlLinkReferral WHERE urlLinkID ={0}  and browserid='{1}' and guid='{2}' ORDER BY visit_time DESC", to_Visit, SqlEscape(arg[0]), SqlEscape(arg[1]));
            }
            return SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sql1, null);
        }
        /// <summary>
        /// 标记最终页面
        /// </summary>
        /// <param name="trackfrist"></param>
        /// <param name="canViewOrigin"></param>
        /// <param name="canViewSearchKeyWord"></param>
        protected void isFinish(TrackInfo trackfrist, bool canViewOrigin, bool canViewSearchKeyWord)
        {
            // End-of-chain masking uses empty strings rather than "--": without origin rights
            // title, keyword, url and refer are cleared; with origin but without keyword rights
            // only the keyword is cleared.
            if (!canViewOrigin)
            {
                trackfrist.rtitle = "";
                trackfrist.searchkey = "";
                trackfrist.url = "";
                trackfrist.refer = "";
            }
            else
            {
                if (!canViewSearchKeyWord)
                    trackfrist.searchkey = "";
            }
        }
        /// <summary>
        /// 调用
        /// </summary>
        /// <param name="TrackInfo"></param>
        /// <param name="runJson"></param>
        /// <param name="canViewOrigin"></param>
        /// <param name="canViewDelHistory"></param>
        /// <param name="canViewSearchKeyWord"></param>
        /// <param name="upstatus"></param>
        protected void runs(List<TrackInfo> TrackInfo, TrackInfo runJson, bool
            canViewOrigin, bool canViewDelHistory, bool canViewSearchKeyWord, int upstatus = 0)
        {
            // Delegates unchanged to OperateTrackList.
            OperateTrackList(TrackInfo, runJson, canViewOrigin
                    , canViewDelHistory, canViewSearchKeyWord, upstatus);
        }
        //填充父节点访问来源

        /// <summary>
        /// 跳转链接匹配
        /// </summary>
        /// <param name="TrackInfo">全部的轨迹节点</param>
        /// <param name="RunJson">已经塞入轨迹节点父节点的单个轨迹节点</param>
        /// <param name="canViewOrigin">能否查看来源</param>
        /// <param name="canViewDelHistory">能否查看已删除的历史记录</param>
        /// <param name="canViewSearchKeyWord">能否查看关键字</param>
        /// <param name="upstatus">跳转轨迹节点状态</param>
        protected void OperateTrackList(List<TrackInfo> trackInfos, TrackInfo RunJson, bool
            canViewOrigin, bool canViewDelHistory, bool canViewSearchKeyWord, int upstatus = 0)
        {
            try
            {
                // The walk continues only when origin is visible and the current record has a from
                // visitId; otherwise the current record is the end of the chain and goes to
                // isFinish.
                if (RunJson != null && (canViewOrigin && !string.IsNullOrEmpty(RunJson.from?.visitId)))
                {
                    // The linked record is the first one with a non-DBNull ptitle whose Visit_ID
                    // equals the parsed from.visitId; a non-numeric visitId throws and is logged
                    // by the outer catch.
                    var frist = trackInfos.FirstOrDefault(x => !(x.ptitle is System.DBNull) && x.Visit_ID == int.Parse(RunJson.from.visitId));

                    if (frist != null)
                    {
                        // The linked record's enter becomes the link that led to it, and
                        // hostname/search engine come from its url.
                        frist.enter = RunJson.from;
                        frist.hostname = CheckData.Getdomain(frist.url);
                        frist.searchEngine = CheckData.GetSearchEngine(frist.url);
                        // A missing referlink is built from the record's rtitle and the link url,
                        // so the masking below always has an object to write into.
                        if (frist.referlink == null)
                            frist.referlink = new LinkType { fristName = frist.rtitle, linkUrl = RunJson.from.linkUrl };

                        var Runkey = frist.Visit_ID;
                        if (Runkey > 0)
                        {
                            // upstatus 0 or 5 marks the first step; recursive calls pass 2 after 0
                            // or 5 and 1 otherwise, so only the record reached directly from the
                            // start is masked: 0 → masked, next call 2 → not masked, next call 1 →
                            // not masked.
                            if (upstatus == 0 || upstatus == 5)
                            {
                                if (!canViewSearchKeyWord && !canViewOrigin)
                                {
                                    frist.ptitle = "--";
                                    frist.searchkey = "--";
                                    frist.url = "--";
                                    frist.referlink.linkUrl = "--";
                                    frist.hostname = "--";
                                }
                                else
                                {
                                    if (!canViewSearchKeyWord)
                                        frist.searchkey = "--";
                                    if (!canViewOrigin)
                                    {
                                        frist.url = "--";
                                        frist.referlink.linkUrl = "--";
                                        frist.hostname = "--";
                                    }

                                }
                            }
                            // A non-local record recurses on itself; a local one ends the chain
                            // through isFinish. Recursion also ends when a record has no from, no
                            // match is found, or origin is hidden.
                            if (!isLocal(Runkey, RunJson.browserid, RunJson.guid))
                                this.OperateTrackList(trackInfos, frist, canViewOrigin, canViewDelHistory
                                    , canViewSearchKeyWord, upstatus == 0 || upstatus == 5 ? 2 : 1);
                            else //访问IP获取最终地址
                                this.isFinish(frist, canViewOrigin, canViewSearchKeyWord);
                        }
                    }
                    else
                    {
                        // When the linked visit is not among the records, a placeholder "deleted
                        // visit record" node is appended at the first step if deleted history may
                        // be shown.
                        if (canViewDelHistory && (upstatus == 0 || upstatus == 5))
                        {
                            //已删除的访问记录
                            var item = new TrackInfo();
                            item.searchkey = "--";
                            item.ptitle = "已删除的访问记录";
                            item.url = "--";
                            item.enter = null;
                            item.@from = null;
                            item.referlink = new LinkType();
                            item.referlink.linkUrl = "--";
                            item.hostname = "--";
                            // The placeholder is only added to the list; no other record's link
                            // points to it.
                            trackInfos.Add(item);
                        }
                    }

                }
                else //访问IP获取最终地址
                    this.isFinish(RunJson, canViewOrigin, canViewSearchKeyWord);
            }
            catch (Exception ex) { Logger.debug($"methodname:OperateTrackList", ex); }
        }
        /// <summary>
        /// 是否为访问IP
        /// </summary>
        /// <param name="Runkey"></param>
        /// <param name="browserid"></param>
        /// <param name="tabid"></param>
        /// <returns></returns>
        protected bool isLocal(long Runkey, string browserid, string tabid)
        {
            // A visit with no ORGANIZE_INFO row for this browser and tab counts as local, i.e. the
            // end of a chain.
            var sql1 = String.Format(
                @"SELECT * from ORGANIZE_INFO where Visit_ID={0} and browserid='{1}' and guid='{2}'", Runkey,
                SqlEscape(browserid), SqlEscape(tabid));
            var runcount = SqlUtility.GetCount(HistoryFrm.LocalDbPath, sql1);
            if (runcount == 0)
                return true;
            // cid comes from the visit's first ORGANIZE_INFO row in any browser; cidFormvistID
            // returns 0 when none exists.
            var cid = this.cidFormvistID(Runkey);

            if (cid == null) return false;

            // A row in the same cid marked with url and searchkey 'localvisit' makes the visit
            // local.
            sql1 =
                string.Format(
                    @"SELECT 1 from ORGANIZE_INFO where cid={0} and browserid='{1}' and guid='{2}' AND url='localvisit' AND searchkey='localvisit'  limit 1;", cid, SqlEscape(browserid), SqlEscape(tabid));
            using (var conn = SqlUtility.OpenConnection(HistoryFrm.LocalDbPath))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql1;
                var result = cmd.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, treated as 0; a match returns
                // the integer 1.
                var isLocal = result == null ? (long)0 : (long)result;
                if (isLocal == (long)1) return true;
                sql1 = string.Format(
                       @" select COUNT(*) from (SELECT GROUP_CONCAT(aa) as count FROM(SELECT COALESCE(ipfrom,ipto) as aa from USRIPINFO JOIN ORGANIZE_INFO ON (ORGANIZE_INFO.Visit_ID = USRIPINFO.Visit_ID AND ORGANIZE_INFO.browserid = USRIPINFO.browserid AND ORGANIZE_INFO.guid = USRIPINFO.guid) where ORGANIZE_INFO.Visit_ID in(select from_visit from ORGANIZE_INFO where cid ={0} and to_visit={1}) AND ipfrom <> '127.0.0.1' AND ipto<> '127.0.0.1' and ORGANIZE_INFO.browserid='{2}' and ORGANIZE_INFO.guid='{3}'
UNION
SELECT COALESCE(ipfrom,ipto) as aa from USRIPINFO where Visit_ID ={0});", cid, Runkey, SqlEscape(browserid), SqlEscape(tabid)
                   );
                cmd.CommandText = sql1;
                var result1 = cmd.ExecuteScalar();
                return (long)result1 <= (long)1;
            }
        }
        /// <summary>
        /// 根据轨迹节点ID，获取父节点ID
        /// </summary>
        /// <param name="vistID"></param>
        /// <returns></returns>
        protected int cidFormvistID(long vistID)
        {
            // Takes the first ORGANIZE_INFO row for the visit id in any browser or tab and parses
            // its cid as int; no row gives 0.
            var sql1 =
                String.Format(
                    @"SELECT * from ORGANIZE_INFO  where Visit_ID={0}", vistID);
            using (var conn = SqlUtility.OpenConnection(HistoryFrm.LocalDbPath))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql1;
                var reader = cmd.ExecuteReader(CommandBehavior.SequentialAccess | CommandBehavior.SingleRow);
                if (reader.Read())
                    return int.Parse(reader["cid"].ToString());
            }
            return 0;
        }
        /// <summary>
        /// 根据轨迹ID 更改字段
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <param name="vistID"></param>
        /// <returns></returns>
        protected string urlLinkReferralFormCondition(string condition, string param, long vistID)
        {
            // param and condition are interpolated as they are, as the column name and the
            // to_visit value, so callers pass plain column names and numbers.
            var sql =
                   $"SELECT {param} from referral where to_visit={condition}";
            var toVisit = SqlUtility.ExecuteScalar(HistoryFrm.LocalDbPath, sql, null);
            // For "refer" the lookup goes one hop further: the from_visit of a referral whose
            // target is a source of the found value.
            if (toVisit != null && param == "refer")
            {
                sql =
                    $"SELECT from_visit FROM referral where to_visit in (select from_visit from referral where to_visit = {toVisit}) LIMIT 1";
                // Concatenating with "" turns a null scalar into an empty string.
                return SqlUtility.ExecuteScalar(HistoryFrm.LocalDbPath, sql, null) + "";
            }
            return toVisit + "";
        }

        /// <summary>
        /// 获取最终地址
        /// </summary>
        /// <param name="isto"></param>
        /// <param name="to_visit"></param>
        /// <returns></returns>
        protected Pthen checkoptionto(bool isto, long to_visit)
        {
            /*查询最终地址*/
            var sqlto =
                $"SELECT STRFTIME('%Y-%m-%d %H:%M:%S',visit_time) as visit_time,url,title, to_visit from urlLinkReferral where urlLinkID={to_visit}";
            // isto chooses which referral column is matched against the id: to_visit when true,
            // from_visit otherwise.
            var condition = isto ? "to_visit" : "from_visit";
            var da = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sqlto, null);
            // A direct row is returned at once; its to_visit column must parse as int.
            if (da.Rows.Count > 0)
                return new Pthen { visittime = da.Rows[0].ItemArray[0].ToString(), url = da.Rows[0].ItemArray[1].ToString(), title = da.Rows[0].ItemArray[2].ToString(), urlLinkReferral = da.Rows[0].ItemArray[1].ToString(), to_visit = int.Parse(da.Rows[0].ItemArray[3].ToString()), is_known_to_sync = "" };
            sqlto =
                $"SELECT from_visit,to_visit FROM referral where {condition}={to_visit}";
            da = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sqlto, null);

            // Otherwise the second matching referral row is preferred over the first, and the
            // search recurses on its from_visit (isto) or to_visit. Example: id 7 absent, rows
            // (3→7) and (5→7) with isto true → recursion on 5.
            if (da.Rows.Count > 1)
                return this.checkoptionto(isto,
                  isto ? int.Parse(da.Rows[1].ItemArray[0].ToString()) : int.Parse(da.Rows[1].ItemArray[1].ToString()));
            else if (da.Rows.Count > 0)
                return this.checkoptionto(isto,
                 isto ? int.Parse(da.Rows[0].ItemArray[0].ToString()) : int.Parse(da.Rows[0].ItemArray[1].ToString()));

            // No referral rows ends the search with an empty Pthen whose to_visit is null.
            return new Pthen { visittime = "", url = "", title = "", urlLinkReferral = "", to_visit = null, is_known_to_sync = "" };
        }
        #endregion

        #endregion

        #region 第二条搜索关键字右键分析

        #region 集成方法

        /// <summary>
        /// 第二条搜索关键字右键分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void SystemsAnalysis_RightClickAnalysis(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // MaliceVisitRules holds ';'-separated key:value entries such as clickCount:5; both
            // the worker task and the loop after it read it.
            var campany = Properties.Settings.Default;
            var smvr = campany.MaliceVisitRules;
            var searchLinkJson = await Task.Factory.StartNew(() =>
            {
                //获取搜索记录表数据
                var temp = new SearchMaliceVisitor_json_output();
                var searchLink = new List<SearchLink>();
                // Without a clickCount entry the task throws before any query, and the exception
                // surfaces at the await.
                if (!smvr.Contains("clickCount:"))
                {
                    throw new Exception("没有关于clickCount的设置！");
                }
                // A non-blank first argument only switches the count on; the value comes from the
                // first clickCount entry, e.g. "clickCount:5" gives 5.
                if (!string.IsNullOrWhiteSpace(e.Arguments[0].AsString))
                    temp.ClickCount =
                    int.Parse(campany.MaliceVisitRules.Split(';')
                    .Where(x => x.IsNotNullAndWhiteSpace()).FirstOrDefault(x => x.Contains("clickCount:")).Split(':')[1]);
                if (!string.IsNullOrWhiteSpace(e.Arguments[1].AsString))
                    temp.SearchKey = e.Arguments[1].AsString;
                if (!string.IsNullOrWhiteSpace(e.Arguments[2].AsString))
                    temp.SelectedSearchEgineText = e.Arguments[2].AsString;

                var nowTime = DateTime.Now;

                //相同时间内的bingo相同关键字一致
                var skipKeys = new[] { "clickCount:5", "startTime:", "endTime:", "selectedSearchEgineText:" };

                // When no engine is selected, the selectedSearchEgineText entry is no longer
                // skipped and reaches ReadType.
                if (string.IsNullOrWhiteSpace(temp.SelectedSearchEgineText))
                    skipKeys = new string[] { "clickCount:5", "startTime:", "endTime:" };

                var lists = smvr.Split(';').Where(x => x.IsNotNullAndWhiteSpace() && !skipKeys.Any(y => x.Contains(y))).ToList();

                temp.Type = 1;
                MaliceVisitRuleJsonOuput.ReadType(nowTime, temp, lists);

                // Runs with all view rights off and no keyword; sw is the type name of
                // List<SearchLink>, "List`1", and limitCount is the parsed click count.
                searchLink = BLLCommon.ExecuteVisit(
                     canSeeAll: false
                    , canSeeOrigin: false
                    , canSeeKeyword: false
                    , sw: searchLink.GetType().Name
                    , folderAndFile: "VisiteHistoryData.json"
                    , wordUnit: new SearchKeywordInfo { Keyword = null }
                    , limitCount: temp.ClickCount);

                // The list is wrapped with the hash of the current rules text before being turned
                // into a JArray.
                return JArray.Parse(new SerachMaliceVisitor_json()
                { Arr = searchLink, MaliceVisitRulesHash = campany.MaliceVisitRules.GetHashCode() }.ToJSON());
            });

            //过滤掉搜索词敏感度为0的搜索访问记录
            var searchLinkList = new StringCollection();
            // Takes the SearchLinkList entry of the rules; only the text between its first and
            // second colon is used, split on commas: "SearchLinkList:a,b" gives a and b. The entry
            // must exist.
            searchLinkList.AddRange(campany.MaliceVisitRules.Split(';').Where(x => x.Contains("SearchLinkList:"))
                .FirstOrDefault().Split(':')[1].Split(','));
            var sEl = searchLinkList.GetEnumerator();
            while (sEl.MoveNext())
            {
                // Each listed item rebuilds the same rule state as the task above before its
                // keyword is applied.
                var nowTime = DateTime.Now;
                //获取搜索记录表数据
                var temp = new SearchMaliceVisitor_json_output();
                if (!string.IsNullOrWhiteSpace(e.Arguments[0].AsString))
                    temp.ClickCount =
                        int.Parse(campany.MaliceVisitRules.Split(';')
                            .Where(a => a.IsNotNullAndWhiteSpace()).FirstOrDefault(a => a.Contains("clickCount:")).Split(':')[1]);
                if (!string.IsNullOrWhiteSpace(e.Arguments[1].AsString))
                    temp.SearchKey = e.Arguments[1].AsString;
                if (!string.IsNullOrWhiteSpace(e.Arguments[2].AsString))
                    temp.SelectedSearchEgineText = e.Arguments[2].AsString;

                var skipKeys = new string[] { "clickCount:5", "startTime:", "endTime:", "selectedSearchEgineText:" };
                if (string.IsNullOrWhiteSpace(temp.SelectedSearchEgineText))
                    skipKeys = new string[] { "clickCount:5", "startTime:", "endTime:" };

                // Same filter as inside the task, written with All and a negated Contains.
                var lists = smvr.Split(';').Where(x => x.IsNotNullAndWhiteSpace() && skipKeys.All(y => !x.Contains(y))).ToList();

                temp.Type = 1;
                MaliceVisitRuleJsonOuput.ReadType(nowTime, temp, lists);

                // Each item is expected as name:keyword; an item without ':' makes the index
                // throw.
                var kk = sEl.Current;

                // Part 1 becomes both the keyword and the search key, part 0 the display name.
                temp.searchKeywordWord = kk.Split(':')[1]; //关键字赋值
                temp.SearchKey = kk.Split(':')[1];
                temp.titleZh = kk.Split(':')[0];//搜索词中文名
                temp.DefinedOneKeyword = null;

                temp.EnableIndexKeyword = false;//是否启用关键字索引
                temp.EnableWildcardKeyword = false; //是否启用关键字通配

                // Type 2 selects keyword handling in OperateByCondition; its returned JObject is
                // not used here.
                temp.Type = 2;//操作关键字

                OperateByCondition(temp);
            }

            // The settings are saved once after every listed item has been processed.
            campany.Save();

            // The caller receives the JArray built by the worker task.
            e.Value = searchLinkJson;
        }
        #endregion

        #region 单项业务

        /// <summary>
        /// 查询的搜索记录是不是意图搜索。比如：5次，中间没输入任何信息，
        /// 那他有可能是拷贝了符合条件的关键字。就进行更新数据。此块由主程序接收处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SystemsAnalysis_RightClickAnalysis_MaliceVisitor(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var setting = Properties.Settings.Default;
            // The first argument is JSON converted into the model; a non-blank searchEngine
            // overrides the selected engine text.
            var temp = RightClickAnalysisMaliceVisitorModel.Convert(e.Arguments[0].AsString);
            if (!string.IsNullOrWhiteSpace(temp.searchEngine))
            {
                temp.SelectedSearchEgineText = temp.searchEngine;
            }
            // Only requests with byCid false are processed; the rest return without setting
            // e.Value.
            if (!temp.byCid)
            {
                temp.isLocal = false;
                #region 调用后台的方法进行数据挖掘
                var j = new JObject();//正常数据返回
                var limitCount = 0; //转化语句返回次数
                var smvr = setting.MaliceVisitRules;

                // A keyword containing "site:" is handled as a domain query:
                // "site:example.com%20x" yields domain "example.com", the text after the first ':'
                // up to the first '%'.
                if (temp.searchKeywordWord.IndexOf("site:") > -1)
                {
                    var domain = temp.searchKeywordWord.Split(':')[1].Split('%').FirstOrDefault();

                    // The period, engine and rules hash form the key passed to ExecuteVisit; a
                    // non-empty result returns early and leaves the settings untouched.
                    var urlHash = new
                    {
                        startTime = temp.startDate.ToString(),
                        endTime = temp.endDate.ToString(),
                        selectedSearchEgineText = temp.SelectedSearchEgineText,
                        MaliceVisitRulesHash = setting.MaliceVisitRules.GetHashCode()
                    };
                    Logger.debug($"用户点击域名{domain}，数据挖掘：{urlHash.ToJSON()}");

                    var res = BLLCommon.ExecuteVisit(
                         sw: $"{urlHash.GetType().Name}{urlHash.ToJSON()}"
                        , folderAndFile: "urlHash.json"
                        , domain: domain);
                    if (res.Count > 0)
                    {
                        return;
                    }

                    // lock(this) serializes settings updates among handler calls on the same
                    // instance.
                    lock (this)
                    {
                        var campany = setting;
                        var searchlink = campany.SearchLinkList;
                        foreach (var item in searchlink)
                        {
                            // OperationLink takes the collection by reference and may replace it;
                            // the final reference is written back and saved.
                            OperationLink(item, campany, ref searchlink);
                        }
                        campany.SearchLinkList = searchlink;
                        campany.Save();
                    }
                }
                else
                {

                    lock (this)
                    {
                        // The search is built from the model first; its result feeds ExecuteVisit
                        // together with the keyword.
                        j = OperateByCondition(temp);

                        // limitCount stays 0 when the rules have no clickCount entry.
                        if (smvr.Contains("clickCount:"))
                            limitCount =
                            int.Parse(setting.MaliceVisitRules.Split(';').Where(x => x.IsNotNullAndWhiteSpace())
                            .FirstOrDefault(x => x.Contains("clickCount:")).Split(':')[1]);
                        var sw = BLLCommon.ExecuteVisit(
                         j
                        , temp.searchKeywordWord
                        , folderAndFile: "VisiteHistoryData.json"
                        , limitCount: limitCount);

                        // e.Value is set whenever searchEngine differs from "", which includes
                        // null.
                        if (temp.searchEngine != "")
                            e.Value = sw;
                        // A blank second argument with a keyword equal to "ENGINE" in any case
                        // also returns the result.
                        if (string.IsNullOrWhiteSpace(e.Arguments[1].AsString) && temp.searchKeywordWord.ToUpper() == "ENGINE")
                            e.Value = sw;
                        // Any result that is not a JValue is treated as a JArray of hits.
                        if (sw != null && sw.GetType().Name != "JValue")
                        {
                            string psa = temp.SelectedSearchEgine ?? "";
                            //JArray
                            foreach (var item in (JArray)sw)
                            {
                                // Each hit is read under the property named by
                                // SelectedSearchEgine, trimmed, or "dispalyname" when that is
                                // blank.
                                if (string.IsNullOrWhiteSpace(psa.Trim()))
                                    psa = "dispalyname";
                                //获取搜索词结果中的关键字
                                var searchKey = item[psa.Trim()] + "";
                                var enginetype = item["searchEgine"] + "";

                                // Hits are skipped only for the ENGINE keyword and only when the
                                // keyword text does not contain the hit's key: "engine" with key
                                // "bing" is skipped, while an empty key is never skipped because
                                // Contains("") is true.
                                var doublecheckwordhasmatch =
                                    (temp.searchKeywordWord.ToUpper() == "ENGINE" && !temp.searchKeywordWord.Contains(searchKey));

                                if (doublecheckwordhasmatch)
                                {
                                    Logger.debug($"关键字：{searchKey} 命中或搜索词敏感度包含屏蔽规则库");
                                    continue;
                                }

                                var searchlink = setting.SearchLinkList;
                                // Each kept hit is stored as "key;limit;engine", e.g. "k;5;e".
                                OperationLink(
                                    $"{searchKey};{limitCount};{enginetype}", setting, ref searchlink);
                                setting.SearchLinkList = searchlink;
                            }
                            // The settings are saved once after all hits are processed.
                            setting.Save();
                        }
                    }
                }
                #endregion
            }
        }

        #endregion

        #endregion

        #region 大数据轨迹跳转链接综合分析

        #region 集成方法

        /// <summary>
        /// 大数据轨迹跳转链接综合分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void SystemsAnalysis_RightClickDataAnalysis(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first argument is parsed as a JSON object; missing keys read as "" because a
            // null token plus "" gives an empty string.
            var json = JObject.Parse(e.Arguments[0].AsString);
            var url = json["url"] + "";
            var pUrl = json["pUrl"] + "";
            // referer joins url and pUrl and later serves as the LIKE pattern of the keyword
            // lookup.
            var referer = url + pUrl;
            var tabID = json["tabID"] + "";
            var vTime = json["vTime"] + "";
            var vpTime = json["vpTime"] + "";
            // The branch is chosen by reading the same first argument as an integer.
            switch (e.Arguments[0].AsInt)
            {
                #region
                case 0:
                    // e.Value first holds the branch name and is replaced by the result once the
                    // task completes.
                    e.Value = "SystemsAnalysis_RightClickAnalysis";
                    // The cache key combines pUrl with the current rules hash, and the header hash
                    // is passed for verification; a non-empty stored result is returned as it is.
                    var hra = SystemsAnalysis_RightClickAnalysis_Hash(pUrl);
                    var hash = GetHeaderDataHashCode();
                    Logger.debug($"用户点击链接：{url} parent:{pUrl} hash:{hra.GetHashCode()} 步骤{0}");
                    var result = await Task.Factory.StartNew(() =>
                    {
                        //1准备数据
                        var res = BLLCommon.ExecuteVisit(
                             sw: $"{hra.GetType().Name}{hra.ToJSON()}"
                            , folderAndFile: "SystemsAnalysis_RightClickAnalysis_Rate.json"
                            , hashCodeVerify: hash);
                        if (res.Count > 0)
                        {
                            return res;
                        }

                        JArray rightClickAnalysisJson = new JArray();
                        DataTable dt = new DataTable();
                        var sql = $"";
                        // tabID must have the form browserid;guid, since both split parts are
                        // used; it selects the newest referral target of that tab with its
                        // ORGANIZE_INFO columns.
                        var _sql = string.Format(@"select * from referral INNER JOIN urlLinkReferral ON(referral.to_visit= urlLinkReferral.urlLinkID)
LEFT JOIN ORGANIZE_INFO ON(referral.to_visit=ORGANIZE_INFO.visit_id AND ORGANIZE_INFO.browserid=urlLinkReferral.browserid AND ORGANIZE_INFO.guid=urlLinkReferral.guid)
WHERE to_visit IN(SELECT Visit_ID from ORGANIZE_INFO where browserid='{0}' and guid='{1}')
ORDER BY visit_time DESC limit 1", SqlEscape(tabID.Split(';')[0]), SqlEscape(tabID.Split(';')[1]));
                        dt = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, _sql, null);
                        // No target row returns an empty array.
                        if (dt.Rows.Count == 0)
                        {
                            return JArray.Parse(rightClickAnalysisJson.ToJSON());
                        }
                        //2根据条件sql
                        ORGANIZE_INFO rightClickURLModel = new ORGANIZE_INFO();
                        if (dt.Rows.Count > 0)
                        {
                            var firstRows = SqlUtility.GetDataRowsName<ORGANIZE_INFO>(dt);
                            rightClickURLModel = firstRows[0];
                            // Builds the source lookup: visits whose keyword matches the referer
                            // (or the target's url when referer is blank) joined to the tab's
                            // visits, united with visits from other cids of the tab grouped by
                            // cid, newest first, limited to one. The cid is inserted as a number
                            // without quotes.
                            sql = string.Format(@"<[ SELECT ORGANIZE_INFO.* FROM
                                  referral INNER JOIN urlLinkReferral ON(referral.from_visit= urlLinkReferral.urlLinkID)
                                  LEFT JOIN ORGANIZE_INFO ON(referral.from_visit=ORGANIZE_INFO.visit_id AND ORGANIZE_INFO.browserid=urlLinkReferral.browserid AND ORGANIZE_INFO.guid=urlLinkReferral.guid)
                                  WHERE keyword_id in( SELECT keyword_id FROM keyword_search_terms WHERE url_id IN(SELECT id FROM urls WHERE url like'%{0}%' limit 1))
                                  AND to_visit IN(SELECT Visit_ID FROM ORGANIZE_INFO WHERE browserid='{1}' and guid='{2}')
                                  ORDER BY visit_time DESC limit 1]>
                                 UNION
                                 SELECT ORGANIZE_INFO.* FROM
                                  referral INNER JOIN ORGANIZE_INFO ON(
                                     ( referral.from_visit = ORGANIZE_INFO.Visit_ID
                                                                                AND ORGANIZE_INFO.browserid='{1}' and ORGANIZE_INFO.guid='{2}')OR
                                  (referral.from_visit IN(SELECT Visit_ID) AND ORGANIZE_INFO.browserid='{1}' and ORGANIZE_INFO.guid='{2}' AND ORGANIZE_INFO.cid<>{3}))
                                  INNER JOIN urlLinkReferral ON(referral.to_visit=urlLinkReferral.urlLinkID
                                                                   AND urlLinkReferral.browserid='{1}' and urlLinkReferral.guid='{2}')
                                  WHERE to_visit IN(SELECT Visit_ID FROM ORGANIZE_INFO WHERE browserid='{1}' and guid='{2}')
                                  GROUP BY cid
                                  ORDER BY ORGANIZE_INFO.vtime DESC
                                limit 1",
                                SqlEscape(!string.IsNullOrWhiteSpace(referer) ? referer : rightClickURLModel.url)
                                , SqlEscape(rightClickURLModel.browserid), SqlEscape(rightClickURLModel.guid), rightClickURLModel.cid);
                        }
                        //3查询数据
                        dt = SqlUtility.GetDataTable(HistoryFrm.LocalDbPath, sql, null);
                        // No source row returns an empty array.
                        if (dt.Rows.Count == 0)
                        {
                            return JArray.Parse(rightClickAnalysisJson.ToJSON());
                        }
                        //4数据解析
                        var result2 = SqlUtility.GetDataRowsName<ORGANIZE_INFO>(dt);

                        var campany = Properties.Settings.Default;
                        // The target visit and its sources are combined and ordered by vtime
                        // ascending, so the oldest record comes first.
                        List<ORGANIZE_INFO> queryparam = new List<ORGANIZE_INFO>();
                        queryparam.Add(rightClickURLModel);
                        queryparam.AddRange(result2);
                        queryparam = queryparam.OrderBy(x => x.vtime).ToList();

                        Logger.debug($"queryparam.OrderBy(x =>x.vtime).count:{queryparam.Count}", null);

                        foreach (var item in queryparam)
                        {
                            var result3 = new JObject();

                            var urlhostname = CheckData.Getdomain(item.url);
                            var urlref = CheckData.Getdomain(item.refer);
                            result3["url"] = item.url;
                            result3["hostname"] = urlhostname;
                            // The search key is filtered through GetRiteOprateResults with the
                            // rules and the target's title.
                            result3["searchkey"] = GetRiteOprateResults(item.searchkey, campany.MaliceVisitRules, rightClickURLModel.ptitle);
                            result3["searchEngine"] = CheckData.GetSearchEngine(item.url);
                            // The referlink is built from the clicked target's refer for every
                            // item; when that refer is not positive an empty enter object is
                            // written instead.
                            if (rightClickURLModel.refer > 0)
                            {
                                result3["referlink"] = new JObject
                                {
                                    ["enter"] = new JObject
                                    {

                                        ["fristName"] = item.rtitle,
                                        ["linkUrl"] = item.refer,
                                        ["value"] = item.referer,
                                        ["visitId"] = rightClickURLModel.refer,
                                        ["visitTime"] = item.rvtime
                                    },
                                    ["hostname"] = urlref,
                                    ["js"] = isJs(rightClickURLModel, "refer"),
                                };
                            }
                            else
                                result3["enter"] = new JObject();
                            //发送到手机超链接
                            if (url == item.url.Replace("<", "&lt;").Replace(">", "&gt;").ToString())
                            {
                                result3["js"] = true;
                            }
                            else
                            {
                                result3["js"] = isJs(item, "url");
                            }
                            result3["search"] = isJs(item, "url");
                            cus(item, result3);
                            rightClickAnalysisJson.Add(result3);
                        }
                        Logger.debug($"返回结果:{(rightClickAnalysisJson.Count == 0 ? "节点元素为空了" : JArray.Parse(rightClickAnalysisJson.ToJSON()).ToString())}");

                        var re = JArray.Parse(rightClickAnalysisJson.ToJSON());

                        // The array is stored under the same key used for the lookup at the start
                        // of the task, so a later call can return it directly.
                        BLLCommon.ExecuteVisit(re
                            , $"{hra.GetType().Name}{hra.ToJSON()}");
                        return re;
                    });
                    e.Value = result;
                    break;
                #endregion

                #region
                // Branch 1 builds the same node shape from GetRuleVisit(tabID) without any cache.
                case 1:
                    e.Value = "SystemsAnalysis_RightClickAnalysis_TID";
                    Logger.debug($"用户点击链接：{url} tid:{tabID} 步骤 {1}");
                    var result1 = await Task.Factory.StartNew(() =>
                    {
                        //1准备数据
                        var queryparam = GetRuleVisit(tabID);

                        Logger.debug($"queryparam.OrderBy(x =>x.vtime).count:{queryparam.Count}", null);

                        var tidSysremJson = new JArray();
                        foreach (var item in queryparam)
                        {
                            var result3 = new JObject();

                            var urlhostname = CheckData.Getdomain(item.url);
                            var urlref = CheckData.Getdomain(item.refer);
                            result3["url"] = item.url;
                            result3["hostname"] = urlhostname;
                            result3["searchkey"] = GetRiteOprateResults(item.searchkey, Properties.Settings.Default.MaliceVisitRules, item.ptitle);
                            result3["searchEngine"] = CheckData.GetSearchEngine(item.url);
                            // Unlike branch 0, the referlink here depends on each item's own refer
                            // value.
                            if (item.refer > 0)
                            {
                                result3["referlink"] = new JObject
                                {
                                    ["enter"] = new JObject
                                    {
                                        ["fristName"] = item.rtitle,
                                        ["linkUrl"] = item.refer,
                                        ["value"] = item.referer,
                                        ["visitId"] = item.refer,
                                        ["visitTime"] = item.rvtime
                                    },
                                    ["hostname"] = urlref,
                                    ["js"] = isJs(item, "refer")
                                };
                            }
                            else
                                result3["enter"] = new JObject();
                            //发送到手机超链接
                            if (url == item.url.Replace("<", "&lt;").Replace(">", "&gt;").ToString())
                            {
                                result3["js"] = true;
                            }
                            else
                            {
                                result3["js"] = isJs(item, "url");
                            }
                            result3["search"] = isJs(item, "url");
                            cus(item, result3);
                            tidSysremJson.Add(result3);
                        }

                        var resd = JArray.Parse(tidSysremJson.ToJSON());

                        return resd;
                    });
                    e.Value = result1;
                    break;
                #endregion
                // Any other value leaves e.Value as it was.
                default:
                    break;

            }
        }

        #endregion

        #region 辅助方法        

        /// <summary>
        /// 辅助方法
        /// </summary>
        /// <param name="pUrl"></param>
        /// <returns></returns>
        protected object SystemsAnalysis_RightClickAnalysis_Hash(string pUrl)
        {
            // The key object combines the parent url with the hash of the current rules text, so
            // changing the rules changes the key.
            return new { pUrl = pUrl, MaliceVisitRulesHash = Settings.Default.MaliceVisitRules.GetHashCode() };
        }

        #endregion

        #endregion

        #region 大数据轨迹跳转链接综合分析 暂时弃用

        /// <summary>
        /// 大数据轨迹跳转链接综合分析【过期的逻辑，已跳过】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void SystemsAnalysis_RightClickAnalysis_Another(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Always returns an empty JArray after a round trip through JSON text.
            var result = await Task.Factory.StartNew(() =>
            {
                var rightClickAnalysisJson = new JArray();

                return JArray.Parse(rightClickAnalysisJson.ToJSON());
            });
            e.Value = result;
        }

        #endregion

        #endregion
    }
}
