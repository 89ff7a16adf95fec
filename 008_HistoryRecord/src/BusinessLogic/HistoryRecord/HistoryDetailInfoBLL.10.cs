/*
 * Builds the detail data for one or more history sessions for the HTML view. For each id it loads
 * the matching visitor rows, and for each row it loads that id's track rows. Each visitor row
 * becomes a VisitorInfo, each track becomes a TrackData, and both feed running counters. It then
 * loads chat records for the same visitor condition and groups them into one ChatRecordForHtml per
 * id. The counters span every id and are copied into a single HtmlModelForSystem only after the
 * outer loop ends. Errors in the main blocks are logged and rethrown, so one bad row fails the
 * whole call.
 */
using Dapper;
using static HistoryRecord.Common.CommonEnum;
using HistoryRecord.Model;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.PLocation;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    internal partial class HistoryDetailInfoBLL : JSObject
    {
        /// <summary>
        /// Returns one object for the whole id list, holding the visitor list, a flat track list,
        /// the per-id chat groups sorted newest first, and one set of summed statistics. An empty
        /// id list yields empty lists and counters at their start values: countSL stays 3 and every
        /// other counter stays 0.
        /// </summary>
        public async Task<DetailedInformationDataListForHtml> GetHistoryDetailInfo(List<int> idList)
        {
            DetailedInformationDataListForHtml _DetailedInformationDataListForHtml = new DetailedInformationDataListForHtml();
            // Reassigned by each visitor row's track query, so the two track loops below only read
            // the rows of the latest query.
            List<TrackInfo> _TacjInfoList = new List<TrackInfo>();
            // Track class for the current track: 1 when both link data and title are present, 2
            // when only the title is, 0 otherwise. It picks which of the three track counters
            // grows.
            int startkindBycurrentKind = 0;

            List<VisitorInfo> visitorInfoList = new List<VisitorInfo>();

            HtmlModelForSystem htmlModelForSystem = new HtmlModelForSystem();
            htmlModelForSystem.AccessSourceList = new List<string>();
            // Collects TrackData from every visitor row of every id into one flat list.
            List<TrackData> trackDataList = new List<TrackData>();

            List<ChatRecordForHtml> chinfoList = new List<ChatRecordForHtml>();

            // Divisor for the average sentence count. It starts at 3 and grows by one for each
            // track of class 1 or 2 while cannview is true.
            var countSL = 3;
            // None of these counters is reset between ids or visitor rows, so they total over the
            // whole id list. minStayTime and minWords treat 0 as not yet set.
            int unlinkedTrackCount = 0; int linkedTrackCount = 0; int repeatTrackCount = 0; int hdsl = 0; int jlsl = 0; int thtotalsl = 0; int ototalsl = 0; int soltotal = 0; int starkindsl = 0; int allrecordWords = 0; int exlmaxWords = 0; int minWords = 0; int recordWordGt0 = 0; int hdtotal = 0; int stotal = 0; int allsl = 0; int trackCount = 0; int maxStayTime = 0; int minStayTime = 0;
            foreach (var id in idList)
            {
                // Gathers this id's chat records. It is added to chinfoList after the chat record
                // loop, even when no record was added to it.
                ChatRecordForHtml _ChatRecordForItem = new ChatRecordForHtml();
                // The same condition also drives the chat record query further down, so an id's
                // visitor rows and chat records are selected by the same condition.
                var visitorCondition = this.BuildSearchVisitorCondition(id);
                var visitorSql = string.Concat("", visitorCondition);
                var info = await this._iDal.GetList<V_visitors>(SWTDBType.历史记录, visitorSql, new DynamicParameters());
                foreach (var item in info)
                {
                    // The track query is built from the id alone, so every visitor row of one id
                    // runs the same query and gets the same track rows.
                    var trackSql = string.Concat("", id.ToString(), "");
                    _TacjInfoList = await this._iDal.GetList<TrackInfo>(SWTDBType.历史记录, trackSql, new DynamicParameters());
                    try
                    {
                        VisitorInfo visitor = new VisitorInfo();
                        // Convert.ToDateTime throws on text it cannot parse, and the enclosing
                        // catch logs and rethrows.
                        visitor.visitTime = Convert.ToDateTime(item.visitTime).ToString("yyyy-MM-dd HH:mm:ss");
                        visitor.sourcepage = item.sourcepage;
                        var _chatkind = Convert.ToInt32(item.chatkind);
                        var _scoreCoibtent = $@"{item.currentip}";
                        try
                        {
                            // A failed culture lookup is logged and skipped so it cannot stop the
                            // row. In that case _scoreCoibtent keeps the raw ip text.
                            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(PLocationHelper.GetCultureName(_scoreCoibtent));
                            _scoreCoibtent = culture.DisplayName;
                            culture = null;
                        }
                        catch (Exception ex)
                        {
                            GlobalData.logger.Error(ex);
                        }

                        // The access source is reduced to a bare host: the domain is taken, then
                        // the protocol and the www prefix are removed.
                        if (!string.IsNullOrWhiteSpace($@"{item.accesssource}"))
                        {
                            var _accesssource = $@"{item.accesssource}";
                            _accesssource = SearchHistoryHelper.GetDomain(_accesssource);
                            _accesssource = SearchHistoryHelper.RemoveHTTP_HTTPS_WWW(_accesssource);
                            // A host that contains the tracking host but does not end with it gets
                            // the tracking host prepended. A host that already ends with it is
                            // kept unchanged.
                            if (!string.IsNullOrWhiteSpace(_accesssource) && _accesssource.IndexOf("p.tracking-host.example", StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                if (!_accesssource.EndsWith("p.tracking-host.example", StringComparison.OrdinalIgnoreCase))
                                {
                                    _accesssource = $@"{"p.tracking-host.example"}{_accesssource}";
                                }
                            }

                            visitor.accesssource = _accesssource;
                            _accesssource = null;
                        }

                        var _chatTime = "";
                        var _campaignName = "";
                        // When a location is present, it is parsed against the formatted ip. Its
                        // parts are joined with the separator into one string ending with the ip,
                        // and the province is kept on its own. Both strings stay empty when there
                        // is no location or parsing returns null.
                        if (!string.IsNullOrWhiteSpace(item.plocation))
                        {
                            var _ip = PLocationHelper.FormatIp($@"{item.currentip}");
                            PLocation_json_input _currentPlocaion = PLocationHelper.ParsePLocation(item.plocation, _ip);
                            if (_currentPlocaion != null)
                            {
                                _chatTime = $@"{_currentPlocaion.country}{"无"}{_currentPlocaion.province}{"无"}{_currentPlocaion.city}{"无"}{_currentPlocaion.district}{"无"}{_currentPlocaion.isp}{"无"}{_ip}";
                                _campaignName = $@"{_currentPlocaion.province}";
                            }
                            _ip = null;
                            _currentPlocaion = null;
                        }

                        // Passed by ref so the helper can fill more fields of the same visitor
                        // from the row and the two location strings.
                        this.GetSessionInfoForInfoHtml(item, _chatTime, _campaignName, ref visitor);

                        var _stratKind = Convert.ToInt32(item.startkind);
                        var _endKind = Convert.ToInt32(item.endkind);
                        var _websiteurl = $@"{item.websiteurl}";
                        visitor.pageinfo = item.pageInfo;
                        // A kind code of 0 or below leaves the matching name field at its default.
                        if (_chatkind > 0)
                        {
                            visitor.chatkindstr = ChatKindHelper.GetChatKindName(_chatkind);
                        }
                        if (_stratKind > 0)
                        {
                            visitor.startkindstr = ChatKindHelper.GetStartKindName(_stratKind);
                        }
                        if (_endKind > 0)
                        {
                            visitor.endkind = ChatKindHelper.GetEndKindName(_endKind);
                        }
                        if (!string.IsNullOrWhiteSpace($@"{item.customerpage}"))
                        {
                            visitor.customerpage = $@"{item.customerpage}";
                        }
                        // startTime.Value throws when startTime is null while the site url is set,
                        // and the catch logs and rethrows.
                        if (!string.IsNullOrWhiteSpace(_websiteurl))
                        {
                            visitor.websiteurl = SqliteToHtml.CompleteWebSiteUrl(_websiteurl, $@"{item.chatTime}", item.startTime.Value);
                        }
                        if (!string.IsNullOrWhiteSpace($@"{item.reffer}"))
                        {
                            visitor.reffer = $@"{item.reffer}";
                        }
                        // Checked after reffer, so a non-blank search referrer replaces the plain
                        // referrer.
                        if (!string.IsNullOrWhiteSpace($@"{item.searchreffer}"))
                        {
                            visitor.reffer = item.searchreffer;
                        }
                        if (!string.IsNullOrWhiteSpace($@"{item.landingpage}"))
                        {
                            var _landingpage = $@"{item.landingpage}";
                            if (!string.IsNullOrWhiteSpace(_landingpage))
                            {
                                _landingpage = SqliteToHtml.CompleteWebSiteUrl(_landingpage, $@"{item.chatTime}", item.startTime.Value);
                            }
                            // The completed landing page is URL-decoded before it is stored, so
                            // percent escapes show as plain text.
                            visitor.landingpage = System.Web.HttpUtility.UrlDecode(_landingpage);
                            _landingpage = null;
                        }
                        if (!string.IsNullOrWhiteSpace($@"{item.keyword}"))
                        {
                            visitor.keyword = item.keyword;
                        }

                        visitorInfoList.Add(visitor);
                        visitor = null;

                        _scoreCoibtent = null;
                        _chatTime = null;
                        _campaignName = null;
                        _websiteurl = null;
                    }
                    catch (Exception ex)
                    {
                        GlobalData.logger.Error("", ex);
                        throw;
                    }

                    // Second pass over the same row: it classifies the row's tracks and adds the
                    // row's kinds, stay time and word count to the running totals.
                    try
                    {
                        string visitLinkData = string.Empty;
                        foreach (var trackInfo in _TacjInfoList)
                        {
                            // Counted for every track, whatever its class.
                            trackCount++;
                            if (string.IsNullOrWhiteSpace(trackInfo.visitLinkData))
                            {
                                visitLinkData = "";
                            }
                            else
                            {
                                visitLinkData = trackInfo.visitLinkData;
                            }

                            var linkTitle = trackInfo.title;
                            // Class 1 needs both non-blank link data and a non-blank title, and
                            // class 2 needs a title with blank link data. For example, a track
                            // with link data but no title falls to class 0.
                            if (!string.IsNullOrWhiteSpace(visitLinkData) && visitLinkData != ""
                                && !string.IsNullOrWhiteSpace(linkTitle) && linkTitle != "")
                            {
                                if (!string.IsNullOrWhiteSpace(linkTitle))
                                {
                                    startkindBycurrentKind = 1;
                                    if (cannview)
                                    {
                                        // Only class 1 tracks add an entry to AccessSourceList,
                                        // built from the title, the link data, the HTML-encoded
                                        // title and the time. Class 2 tracks only raise countSL.
                                        var accessSource = string.Format("", linkTitle, visitLinkData, System.Web.HttpUtility.HtmlEncode(linkTitle), Convert.ToDateTime(trackInfo.dateTimePoint).ToString("yyyy-MM-dd HH:mm:ss"));
                                        countSL++;
                                        htmlModelForSystem.AccessSourceList.Add(accessSource);
                                        accessSource = null;
                                    }
                                }
                            }
                            else
                            if (!string.IsNullOrWhiteSpace(linkTitle) && visitLinkData == "")
                            {
                                startkindBycurrentKind = 2;
                                if (cannview)
                                {
                                    countSL++;
                                }
                            }
                            else
                            {
                                startkindBycurrentKind = 0;
                            }

                            // Exactly one of the three track counters grows per track, so together
                            // they add up to trackCount.
                            if (startkindBycurrentKind == 0)
                            {
                                unlinkedTrackCount++;
                            }
                            else
                            if (startkindBycurrentKind == 1)
                            {
                                linkedTrackCount++;
                            }
                            else
                            if (startkindBycurrentKind == 2)
                            {
                                repeatTrackCount++;
                            }
                            linkTitle = null;
                        }

                        // .Value throws when startkind, chatkind or endkind is null, and the catch
                        // logs and rethrows.
                        var starkind = item.startkind.Value;
                        var chatkind = item.chatkind.Value;
                        var endkind = item.endkind.Value;
                        // Each visitor row counts as one session, so allsl becomes the divisor for
                        // the average number of tracks per session.
                        allsl++;
                        var stayTime = Convert.ToInt32(item.cpv);
                        maxStayTime = Math.Max(maxStayTime, stayTime);
                        // Zero means no minimum yet, so the next value replaces it. For example,
                        // stay times 5, 0, 3 give 5, then 0, then 3.
                        if (minStayTime == 0)
                        {
                            minStayTime = stayTime;
                        }
                        else
                        {
                            minStayTime = Math.Min(minStayTime, stayTime);
                        }

                        // Start kind 2, start kind 1 and end kind 1 are counted independently, so
                        // one row can add to several of these counters.
                        if (starkind == 2)
                        {
                            hdtotal++;
                        }
                        if (endkind == 1)
                        {
                            stotal++;
                        }
                        if (starkind == 1)
                        {
                            starkindsl++;
                        }

                        // Chat kind 1 goes to its own counter, and any kind outside 1 and 5 to 7
                        // goes to hdsl. For kinds 5 to 7, the word and other-word counts decide
                        // the type, and a type other than the three tested adds to no counter.
                        if (chatkind == 1)
                        {
                            jlsl++;
                        }
                        else
                        if (chatkind >= 5 && chatkind <= 7)
                        {
                            var _wordscount = Convert.ToInt32(item.wordscount);
                            var _owordscount = Convert.ToInt32(item.owordscount);
                            var _currentChatKindType = ConversionHelper.JudgeCurrentSessionKindType(chatkind, _wordscount, _owordscount);
                            if (_currentChatKindType == ChatKindType.连续)
                            {
                                thtotalsl++;
                            }
                            else
                            if (_currentChatKindType == ChatKindType.留联系方式)
                            {
                                ototalsl++;
                            }
                            else
                            if (_currentChatKindType == ChatKindType.连接)
                            {
                                soltotal++;
                            }
                        }
                        else
                        {
                            hdsl++;
                        }

                        // The word totals keep a sum, a maximum, a count of rows with words, and a
                        // minimum handled like minStayTime, where 0 counts as not set.
                        var wordsTmpCount = Convert.ToInt32(item.wordscount);

                        allrecordWords += wordsTmpCount;
                        exlmaxWords = Math.Max(exlmaxWords, wordsTmpCount);
                        //使用Math.Max(x,y)方法取两个数中最大值
                        minWords = (minWords == 0) ? wordsTmpCount : Math.Min(minWords, wordsTmpCount);
                        if (wordsTmpCount > 0)
                        {
                            recordWordGt0++;
                        }
                        visitLinkData = null;
                    }
                    catch (Exception ex)
                    {
                        GlobalData.logger.Error("", ex);
                        throw;
                    }

                    // Third pass over the same tracks, turning each one into a TrackData from its
                    // own time and the time of the track before it.
                    try
                    {
                        TrackData _trackData = new TrackData();

                        // Reset for each visitor row, so the first track of each row receives
                        // DateTime.MinValue as its previous time.
                        DateTime previousDate = DateTime.MinValue;
                        foreach (var itemInner in _TacjInfoList)
                        {
                            var currentDate = Convert.ToDateTime(itemInner.dateTimePoint);

                            _trackData = this.GetTrackDataForHtml(itemInner, currentDate, previousDate);
                            trackDataList.Add(_trackData);

                            previousDate = currentDate;
                        }
                        _trackData = null;
                    }
                    catch (Exception ex)
                    {
                        GlobalData.logger.Error("获取分析流程信息相关数据发生错误！", ex);
                        throw;
                    }
                }

                // Chat records use the same visitor condition as the visitor rows and are loaded
                // once per id, not once per visitor row.
                var chatRecordSql = string.Concat("", visitorCondition, "");
                var chatRecordModel = await this._iDal.GetList<ChatRecord>(SWTDBType.历史记录, chatRecordSql, new DynamicParameters());
                // Holds the time of the first chat record, taken even when that record has no page
                // url.
                DateTime viewdatetime = DateTime.MinValue;
                var chatrecordGuid = string.Empty;
                var wordCount = 0;
                var conversionText = "无";
                // These keep the values of the last record processed. isHistoryRecord is
                // recomputed for each record before it is copied into that record's content.
                var isHistoryRecord = false;
                string startdatetime = string.Empty;
                string recordingData = string.Empty;
                try
                {
                    foreach (var itemsinner in chatRecordModel)
                    {
                        if (viewdatetime == DateTime.MinValue)
                        {
                            viewdatetime = itemsinner.chatTime;
                        }
                        // A record without a page url adds nothing, though it may already have set
                        // viewdatetime above.
                        if (string.IsNullOrWhiteSpace(itemsinner.pageurl))
                        {
                            continue;
                        }

                        startdatetime = (itemsinner.sessionEndPageInfo == null) ? "" : $@"{itemsinner.sessionEndPageInfo}";
                        recordingData = (itemsinner.sessionEndPageTitle == null) ? "" : $@"{itemsinner.sessionEndPageTitle}";
                        isHistoryRecord = !string.IsNullOrWhiteSpace(startdatetime) || !string.IsNullOrWhiteSpace(recordingData);
                        chatrecordGuid = $@"{itemsinner.currentguid}";
                        // The guid and chat time come from the first record that has a page url,
                        // and later records leave them unchanged.
                        if (string.IsNullOrWhiteSpace(_ChatRecordForItem.currentguid))
                        {
                            _ChatRecordForItem.currentguid = chatrecordGuid;
                        }
                        if (string.IsNullOrWhiteSpace(_ChatRecordForItem.chatTime))
                        {
                            _ChatRecordForItem.chatTime = itemsinner.recordingDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        // Builds a host list framed by the separator. For example, hosts a.com and
                        // b.com give separator, a.com, separator, b.com, separator, so a domain
                        // can be matched below as a whole entry.
                        conversionText = string.Concat(conversionText, SearchHistoryHelper.GetHost(itemsinner.accesssource), "无");
                        // Counts records that have a page url, not words, and is used only to gate
                        // the origin check.
                        wordCount++;

                        var _chatkind = Convert.ToString(itemsinner.chatkind);
                        var _accessdomain = SearchHistoryHelper.RemoveHTTP_HTTPS_WWW(SearchHistoryHelper.GetHost(itemsinner.accesssource));
                        var _pageurl = SearchHistoryHelper.RemoveHTTP_HTTPS_WWW($@"{itemsinner.pageurl}");
                        var _websiteurl = $@"{itemsinner.websiteurl}";
                        // The site url is completed only when it is non-null. Otherwise the empty
                        // text from interpolation is stored.
                        if (itemsinner.websiteurl != null)
                        {
                            _websiteurl = SqliteToHtml.CompleteWebSiteUrl(_websiteurl, $@"{itemsinner.recordingDateTime}", itemsinner.startTime);
                        }

                        ChatRecordContent _ChatRecordContent = new ChatRecordContent();
                        _ChatRecordContent.chatguid = itemsinner.sourceGuid;
                        _ChatRecordContent.chatkind = Convert.ToInt32(_chatkind);
                        _ChatRecordContent.pageurl = _pageurl;
                        _ChatRecordContent.accessdomain = _accessdomain;
                        _ChatRecordContent.websiteurl = _websiteurl;
                        _ChatRecordContent.isHistoryRecord = isHistoryRecord;
                        _ChatRecordForItem.ChatRecordList.Add(_ChatRecordContent);

                        _chatkind = null;
                        _accessdomain = null;
                        _pageurl = null;
                        _websiteurl = null;
                        _ChatRecordContent = null;
                    }

                    // Formats viewdatetime as MM-dd. With no records it is still
                    // DateTime.MinValue, so the result is 01-01.
                    _ChatRecordForItem.chatDateTime = viewdatetime.ToString("MM-dd");
                    chinfoList.Add(_ChatRecordForItem);
                    // originType becomes 2 when at least one record was kept, the current site has
                    // a domain, and that trimmed domain is not a whole entry in the host list.
                    // Otherwise it keeps its default.
                    if (wordCount > 0)
                    {
                        if (!string.IsNullOrEmpty(GlobalData.CurrentSite.domain)
                            && conversionText.IndexOf(string.Concat("无", GlobalData.CurrentSite.domain.Trim(), "无"), StringComparison.OrdinalIgnoreCase) == -1)
                        {
                            _ChatRecordForItem.originType = 2;
                        }
                    }
                    // Re-sorted after each id, newest chat time first. An id with no kept record
                    // has a null chatTime, which Convert.ToDateTime turns into DateTime.MinValue,
                    // so that id sorts last.
                    chinfoList = chinfoList.OrderByDescending(l => Convert.ToDateTime(l.chatTime)).ToList();
                }
                catch (Exception ex)
                {
                    GlobalData.logger.Error("", ex);
                    throw;
                }

                _ChatRecordForItem = null;
                visitorCondition = null;
                visitorSql = null;
                chatRecordSql = null;
                chatrecordGuid = null;
                conversionText = null;
                startdatetime = null;
                recordingData = null;
            }

            // The counters are copied only here, after every id is done, under different names on
            // the model; for example, hdsl becomes breakCount and jlsl becomes chatCount2.
            htmlModelForSystem.unlinkedTrackCount = unlinkedTrackCount;
            htmlModelForSystem.linkedTrackCount = linkedTrackCount;
            htmlModelForSystem.repeatTrackCount = repeatTrackCount;
            htmlModelForSystem.breakCount = hdsl;
            htmlModelForSystem.chatCount2 = jlsl;
            htmlModelForSystem.conversionCount = thtotalsl;
            htmlModelForSystem.exchangCount = ototalsl;
            htmlModelForSystem.sessionConnCount = soltotal;
            htmlModelForSystem.stratMSGCount = starkindsl;
            htmlModelForSystem.totalSentences = allrecordWords;
            // Integer division happens before rounding, so the result is truncated. For example,
            // 52 words over a countSL of 5 gives 10.
            htmlModelForSystem.sentenceAverageCount = Convert.ToDecimal(Math.Round(Convert.ToDecimal(countSL == 0 ? 0 : allrecordWords / countSL)).ToString());
            htmlModelForSystem.maxWordsPersession = exlmaxWords;
            htmlModelForSystem.minWordsPersession = minWords;
            htmlModelForSystem.recordWordGt0 = recordWordGt0;
            htmlModelForSystem.generalStatements = hdtotal;
            htmlModelForSystem.sessionEndCount = stotal;
            htmlModelForSystem.sessionCount = allsl;
            htmlModelForSystem.trackCount = trackCount;
            // Truncated the same way. For example, 7 tracks over 2 sessions gives 3, and with no
            // sessions the result is 0.
            htmlModelForSystem.avgAccessTime = Convert.ToDecimal(Math.Round(Convert.ToDecimal(allsl == 0 ? 0 : trackCount / allsl)).ToString());
            htmlModelForSystem.maxStayTime = maxStayTime;
            htmlModelForSystem.minStayTime = minStayTime;

            // The per-id chat groups go out as ChartModel.
            _DetailedInformationDataListForHtml.htmlModelForSystem = htmlModelForSystem;
            _DetailedInformationDataListForHtml.VisitorInfoList = visitorInfoList;
            _DetailedInformationDataListForHtml.trackDataList = trackDataList;
            _DetailedInformationDataListForHtml.ChartModel = chinfoList;
            return _DetailedInformationDataListForHtml;
        }
    }
}
