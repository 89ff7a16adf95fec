/*
 * Builds a per-keyword visit analysis for one configured domain from the tracking records of the
 * requested visitor ids. Settings come from AnalysisContext.Current.Parameters: index 2 is the
 * domain, index 3 is a newline-separated keyword list, and index 0 selects whether the threshold
 * is read from index 5 or index 8. Each matching record adds to a per-keyword counter and, when
 * cannView is true, to that keyword's HTML table rows. Search-engine records and records matching
 * no keyword go into two link lists. The counts are then compared with the threshold to mark each
 * keyword and set the overall malice flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.SqliteModel.Chart;
using Dapper;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using static HistoryRecord.Common.CommonEnum;
using Newtonsoft.Json.Converters;
using System.Web;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    partial class HistoryDetailInfoBLL : JSObject
    {
        /// <summary>
        /// 浏览情况分析
        /// </summary>
        /// <returns></returns>
        public async Task<MaliceVisitorAnalysis> GetMaliceVisitorAnalysis(List<int> idList, bool cannView)
        {
            List<TrackInfo> listTwo = new List<TrackInfo>();

            //预处理访问网站
            string domain = AnalysisContext.Current.Parameters[2];
            // The three keyword arrays run in parallel: position pos in the counts and the HTML
            // details belongs to keywordListPrepro[pos]. They stay null when index 3 is empty.
            string[] keywordListPrepro = null;
            int[] keywordNumsPrepro = null;
            string[] keywordNumPercentPrepro = null;

            
            //预处理访问内容
            if (!string.IsNullOrEmpty(AnalysisContext.Current.Parameters[3]))
            {
                //有可能数据本身就包含换行符  数据库保存时 是拼在一个字符串里 有离线就会有换行符
                keywordListPrepro = AnalysisContext.Current.Parameters[3].Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                // If the text holds only line breaks, the split gives an empty array and the
                // counter arrays stay null. Every later loop over keywords then runs zero times,
                // and maxCount stays 0.
                if (keywordListPrepro != null && keywordListPrepro.Length > 0)
                {
                    keywordNumsPrepro = new int[keywordListPrepro.Length];
                    keywordNumPercentPrepro = new string[keywordListPrepro.Length];
                }
            }
           
            MaliceVisitorAnalysis maliceVisitorAnalysis = new MaliceVisitorAnalysis();                            //最终返回结果
            maliceVisitorAnalysis.MaliceVisitorAnalysisForSearchEngine = new List<MaliceVisitorAnalysisForSearchEngine>(); //搜索引擎预处理结构体
            List<LinkTypeForHtml> listForFriendLink = new List<LinkTypeForHtml>();              //友情链接
            List<LinkTypeForHtml> listForOtherKeyword = new List<LinkTypeForHtml>();            //其他关键字

            //获得查询ids
            foreach (int id in idList)
            {
                //获得过滤条件
                string condition = BuildSearchVisitorCondition(id);

                // For each id, the visitor query is sent as the database type number and the
                // filter condition joined by a pipe.
                string sql = string.Format("{0}|{1}", (int)SWTDBType.历史记录, condition);
                List<V_visitors> list = await _iDal.GetList<V_visitors>(SWTDBType.历史记录, sql, new DynamicParameters());
                foreach (var item in list)
                {
                    // For every visitor row returned, the track records are fetched by the outer
                    // id with type 6, not by a field of the row.
                    var condition1 = string.Format("WHERE ID = {0} AND type = 6", id.ToString());

                    List<TrackInfo> collection = await _iDal.GetList<TrackInfo>(SWTDBType.历史记录, condition1, new DynamicParameters());
                    listTwo = collection;
                    try
                    {
                        string lastTime =  string.Empty;
                        foreach (var trackInfo in listTwo)
                        {
                            // Despite its name, lastTime holds the record's keyword, normalised so
                            // that a blank keyword becomes an empty string.
                            lastTime = string.IsNullOrWhiteSpace(trackInfo.Keyword) ? "" : trackInfo.Keyword;
                            string visitUrl = trackInfo.VisitUrl;

                            // Records that have a keyword other than "搜索引擎" and a usable URL are
                            // tested against the keyword list. Records tagged "搜索引擎" fall to the
                            // else branch below.
                            if (!string.IsNullOrEmpty(lastTime) && lastTime != "搜索引擎" && !string.IsNullOrEmpty(visitUrl) && visitUrl != "about:blank")
                            {
                                if (keywordListPrepro != null)
                                {
                                    int matchCount = 0;
                                    for (int pos = 0; pos < keywordListPrepro.Length; pos++)
                                    {
                                        // A record counts for a keyword only if its URL contains
                                        // the domain, ignoring case, and its keyword equals that
                                        // list entry exactly. If the list repeats a keyword, one
                                        // record raises every copy.
                                        if (visitUrl.IndexOf(domain, StringComparison.OrdinalIgnoreCase) != -1 && lastTime == keywordListPrepro[pos])
                                        {
                                            if (cannView)
                                            {
                                                // The URL and keyword are HTML-encoded before being
                                                // placed in the row, because the result is shown as
                                                // HTML.
                                                string rowHtml = "<tr><td style=\"border:1px solid #CCCCCC;text-align:center;\">" + trackInfo.VisitTime.ToString("yyyy-MM-dd HH:mm:ss")
                                                    + "</td><td style=\"border:1px solid #CCCCCC;\"><a href=\"" + HttpUtility.HtmlEncode(visitUrl) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(visitUrl)
                                                    + "</a></td><td style=\"border:1px solid #CCCCCC;text-align:center;\">" + HttpUtility.HtmlEncode(lastTime)
                                                    + " - " + HttpUtility.HtmlEncode(GetCustomString(visitUrl)) + "</td></tr>";
                                                // The slot starts as null, and concatenating with
                                                // null gives just rowHtml, so the first match starts
                                                // the string. A keyword with no visible matches
                                                // keeps a null Detail.
                                                keywordNumPercentPrepro[pos] += rowHtml;
                                            }
                                            // Counting happens whether or not cannView is set, so
                                            // the threshold check does not depend on view
                                            // permission.
                                            keywordNumsPrepro[pos]++;
                                            matchCount++;
                                        }
                                    }

                                    // A record that matches no keyword goes to the other-keyword
                                    // list, but only when a keyword list exists and cannView is
                                    // true.
                                    if (matchCount == 0 && cannView)
                                    {
                                        LinkTypeForHtml linkTypeForHtmlFL = new LinkTypeForHtml();
                                        linkTypeForHtmlFL.VistDate = Convert.ToDateTime(trackInfo.VisitTime).ToString("yyyy-MM-dd HH:mm:ss");
                                        linkTypeForHtmlFL.LinkUrl = visitUrl;
                                        linkTypeForHtmlFL.LinkHref = visitUrl;
                                        linkTypeForHtmlFL.LinkText = "关键词：" + lastTime + " - " + lastTime + GetCustomString(visitUrl);
                                        listForOtherKeyword.Add(linkTypeForHtmlFL);
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(visitUrl) && lastTime.ToString() == "搜索引擎" && cannView)
                            {
                                LinkTypeForHtml trackInfoItemTemp = new LinkTypeForHtml();
                                trackInfoItemTemp.VistDate = trackInfo.VisitTime.ToString("yyyy-MM-dd HH:mm:ss");
                                trackInfoItemTemp.LinkUrl = visitUrl;
                                trackInfoItemTemp.LinkHref = visitUrl;
                                // Search-engine entries use only GetCustomString of the URL as
                                // their link text.
                                trackInfoItemTemp.LinkText = GetCustomString(visitUrl);
                                listForFriendLink.Add(trackInfoItemTemp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and rethrown, so one bad record aborts the whole
                        // analysis rather than being skipped.
                        NLogHelper.Fatal("友情连接出错", ex);
                        throw;
                    }

                }

            }

            try
            {
                int maliceFlag = 0;
                int maxCount = 0;
                if (keywordNumsPrepro != null)
                {
                    for (int i = 0; i < keywordNumsPrepro.Length; i++)
                    {
                        if (keywordNumsPrepro[i] > maxCount)
                        {
                            maxCount = keywordNumsPrepro[i];
                        }
                    }
                }

                // Convert.ToInt32 turns a null setting into 0 and throws FormatException on text
                // that is not a number. The exception is caught below, logged and rethrown.
                int threshold = Convert.ToInt32(AnalysisContext.Current.Parameters[0] == "1" ? AnalysisContext.Current.Parameters[5] : AnalysisContext.Current.Parameters[8]);
                // The overall flag is 1 when any keyword's count reaches the threshold. Example:
                // threshold 3 and counts [1, 4] give maxCount 4, so the flag is 1. With no
                // keywords, maxCount is 0, so a threshold of 0 or below still sets the flag.
                if (threshold <= maxCount)
                {
                    maliceFlag = 1;
                }

                if (keywordListPrepro != null)
                {
                    for (int i = 0; i < keywordListPrepro.Length; i++)
                    {
                        // Each keyword is judged on its own count. With threshold 3 and counts [1,
                        // 4], the first is marked "正常访问" and the second "恶意访问".
                        bool isMalice = threshold <= Convert.ToInt32(keywordNumsPrepro[i]);
                        MaliceVisitorAnalysisForSearchEngine searchEngineItem = new MaliceVisitorAnalysisForSearchEngine();
                        searchEngineItem.Status = isMalice ? "恶意访问" : "正常访问";
                        searchEngineItem.Domain = domain;
                        searchEngineItem.Keyword = keywordListPrepro[i];
                        searchEngineItem.VisitCount = keywordNumsPrepro[i];
                        searchEngineItem.Threshold = threshold;
                        searchEngineItem.Detail = keywordNumPercentPrepro[i];
                        maliceVisitorAnalysis.MaliceVisitorAnalysisForSearchEngine.Add(searchEngineItem);
                    }
                }

                maliceVisitorAnalysis.IsMalice = maliceFlag;
                maliceVisitorAnalysis.FriendLinkList = listForFriendLink;
                // The link lists are filled only when cannView is true, so without view permission
                // they come back empty.
                maliceVisitorAnalysis.OtherKeywordList = listForOtherKeyword;
            }
            catch (Exception ex)
            {
                NLogHelper.Fatal("友情连接出错", ex);
                throw;
            }

            return maliceVisitorAnalysis;
        }
    }
}
