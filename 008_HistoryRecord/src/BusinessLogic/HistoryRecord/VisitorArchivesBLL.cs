/*
 * Connects a Chromium page to visitor-archive storage by registering five JavaScript-callable
 * handlers on a JSObject. Each handler reads its input from the first V8 argument, usually a
 * delimited or JSON string. It then works through IDal, direct HTTP posts or shared settings in
 * PublicData.Instance.HistoryInitData (operator list, customer types, tag info, server URLs, login
 * name). Results go back to the page either by running a script through the parent form or through
 * the call's return value. Saving a name or note runs SetCustomerInfo first, which needs
 * GetVisitorVtimeStr, and only then updates the archive through the data layer.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using HistoryRecord.Common;
using HistoryRecord.Common.Http;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.Jsons.SetCustomerInfo;
using HistoryRecord.Model.Jsons.VisitorArchives;
using HistoryRecord.Model.SqliteModel.Chart;
using HistoryRecord.Services.ServicesInterfaces;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static HistoryRecord.Common.OnLineOptLog;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>
    /// Handler object whose functions the page calls by the names held in I18N constants; it keeps
    /// no per-call state beyond the two fields below.
    /// </summary>
    internal class VisitorArchivesBLL : JSObject
    {
        /// <summary>
        /// Form used both to run result scripts on the page and to show message boxes.
        /// </summary>
        HistoryFrm _pForm;
        /// <summary>
        /// Data layer used for archive HTTP calls, SQL queries and local customer updates.
        /// </summary>
        readonly IDal _iDal;

        /// <summary>
        /// Registration must happen here, before the object is exposed to the page, or the page's
        /// calls would find no function to run.
        /// </summary>
        internal VisitorArchivesBLL(HistoryFrm parentForm, IDal iDal)
        {
            _pForm = parentForm;
            _iDal = iDal;
            AddFunction(I18N.tm_GetVisitorArchives).Execute += GetVisitorArchives;
            AddFunction(I18N.tm_JSModels_SetSearchButtonEnableDisable).Execute += UpdateVisitorArchives;
            AddFunction(I18N.tm_JSModels_HistoryDetailSystemsInit).Execute += GetTagInfo;
            AddFunction(I18N.tm_JavascriptModel_gettaginfo).Execute += CompareTag;
            AddFunction(I18N.tm_JavascriptModel_customerarchivesaveupdate).Execute += SubmitArchives;
        }
        /// <summary>
        /// Expects "cid,firstReferer,lastIp" as one comma-separated string; the page gets a
        /// callback only when that argument is present and non-empty.
        /// </summary>
        async public void GetVisitorArchives(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string cid = string.Empty;
            string firstReferer = string.Empty;
            string lastIp = string.Empty;
            string result = string.Empty;
            string swtName = string.Empty;
            string typeColor = string.Empty;
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                try
                {
                    // Fewer than three comma-separated parts makes the indexing below throw; the
                    // catch logs it and the finally still sends back empty values.
                    string[] cid_cidfirstreferer_lastip = e.Arguments[0].ToString().Split(',');
                    cid = cid_cidfirstreferer_lastip[0].ToString();
                    firstReferer = cid_cidfirstreferer_lastip[1].ToString();
                    lastIp = cid_cidfirstreferer_lastip[2].ToString();
                    // A null or empty reply triggers exactly one second request, and whatever that
                    // second request returns is kept.
                    result = await _iDal.HttpGetVisitorArchives(cid, firstReferer, lastIp);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = await _iDal.HttpGetVisitorArchives(cid, firstReferer, lastIp);
                    }
                    // The empty-result marker is passed through to the page unparsed; any other
                    // reply must be a JSON object or JObject.Parse throws into the catch.
                    if (result != I18N.va_EmptyResult)
                    {
                        JObject jo = JObject.Parse(result);
                        if (jo != null && jo[I18N.visitortype] != null && jo[I18N.visitortype].ToString() != string.Empty)
                        {
                            // The visitortype value is an index that maps to both a display name
                            // and a colour; when it is missing both stay empty.
                            swtName = PublicClass.GetSwtNameByIndex(jo[I18N.visitortype].ToString());
                            typeColor = PublicClass.GetVisitorTypeColorByIndex(jo[I18N.visitortype].ToString());
                        }
                    }
                }
                catch (Exception ex2)
                {
                    Logger.debug(I18N.tm_GetVisitorArchives, ex2);
                }
                finally
                {
                    // Built in finally so the page is always answered once the argument check
                    // passed, even after a failed request or parse.
                    JObject json = new JObject();
                    json[I18N.visitorArchives] = result;
                    json[I18N.swtName] = swtName;
                    json[I18N.visitorTypeColor] = typeColor;
                    // Operators are joined with the All_Star separator, so the page has to split
                    // on that same string.
                    json[I18N.operatorList] = string.Join(I18N.All_Star, PublicData.Instance.HistoryInitData.operatorList.ToArray());
                    // The script text is the callback prefix, then the JSON, then the closing
                    // bracket and the terminator strings.
                    PublicClass.ExecuteJS(I18N.js_ShowVisitorArchives + json?.ToString() + I18N.All_RightBrackets + I18N.All_Bang, _pForm);
                }
            }
        }
        /// <summary>
        /// Saves edited archive fields; flag2 is the only outcome reported to the page, and flag1
        /// just mirrors it after a name/note save.
        /// </summary>
        public async void UpdateVisitorArchives(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool flag1 = false;
            bool flag2 = false;
            UpdateVisitorArchives_json_input jsonData = new UpdateVisitorArchives_json_input();
            string json = string.Empty;
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                // While a sync is running nothing is saved: a type-7 message box is shown and the
                // page is told to try again.
                var IsSyncData = PublicData.Instance.IsSyncData;
                if (IsSyncData)
                {
                    _pForm.ShowMsgBox(I18N._CustomerTextOutOfDateRefrenshTry, 7);
                    PublicClass.ExecuteJS(I18N.btn_DealSuccessToTryAgain, _pForm);
                    return;
                }
                json = e.Arguments[0].ToString();
                try
                {
                    // A malformed JSON string throws here, which leaves jsonData as the blank
                    // instance made above, so the finally reports failure with empty fields.
                    jsonData = JsonConvert.DeserializeObject<UpdateVisitorArchives_json_input>(json);
                    SetCustomerInfoColumn_json_input setCustomerInfo = new SetCustomerInfoColumn_json_input
                    {
                        cid = jsonData.visitorid,
                        cname = jsonData.name,
                        adminnote = jsonData.remark,
                        vtime = jsonData.vtime
                    };
                    // A name/note save is attempted only when at least one of the two has text.
                    // When both are empty, the archive update is called directly.
                    if (!(string.IsNullOrEmpty(setCustomerInfo.cname) && string.IsNullOrEmpty(setCustomerInfo.adminnote)))
                    {
                        bool flag = await SetCustomerInfo(setCustomerInfo);
                        if (flag)
                        {
                            // The archive update runs only after SetCustomerInfo returned true, so
                            // the server and local name/note are saved before the archive fields.
                            flag1 = await _iDal.HttpUpdateVisitorArchives(jsonData);
                            flag2 = flag1;
                        }
                    }
                    else
                    {
                        flag2 = await _iDal.HttpUpdateVisitorArchives(jsonData);
                    }
                    // Any false result gets one more archive update. This includes the case where
                    // SetCustomerInfo returned false and no update ran yet, so the archive can
                    // still be saved when the name/note save failed.
                    if (!flag2)
                    {
                        flag2 = await _iDal.HttpUpdateVisitorArchives(jsonData);
                    }
                }
                catch (Exception ex)
                {
                    Logger.debug(I18N.tm_GetVisitorArchives, ex);
                }
                finally
                {
                    var tagName = "";
                    if (PublicData.Instance.HistoryInitData.customerTypeList.Count > 0)
                    {
                        // Finds the customer type whose colorName equals the submitted visitortype
                        // and takes its colorIndex. No match gives an empty tagName and no colour
                        // markup.
                        var customerType = PublicData.Instance.HistoryInitData.customerTypeList.Where(l => l.colorName == jsonData.visitortype).FirstOrDefault();
                        tagName = (customerType == null ? "" : PublicData.Instance.HistoryInitData.customerTypeList.Where(l => l.colorName == jsonData.visitortype).FirstOrDefault().colorIndex);
                    }
                    var urlEnd = string.Empty;
                    // The markup nests the index, the colour for that index and the type name
                    // between the four visitorTypeTag pieces.
                    if (!string.IsNullOrEmpty(tagName))
                        urlEnd = I18N.visitorTypeTag_Start + tagName + I18N.visitorTypeTag_Color + PublicClass.GetVisitorTypeColorByIndex(tagName) + I18N.visitorTypeTag_Name + jsonData.visitortype + I18N.visitorTypeTag_End;
                    JObject json1 = new JObject();
                    // On failure result is I18N.zero and every other field is blank, so the page
                    // cannot show stale values as saved.
                    json1[I18N.result] = (flag2 ? I18N.successWord : I18N.zero);
                    json1[I18N.id] = (flag2 ? jsonData.id : "");
                    json1[I18N.cname] = (flag2 ? jsonData.name : "");
                    json1[I18N.note] = (flag2 ? jsonData.remark : "");
                    json1[I18N.submitArchivesColor] = (flag2 ? urlEnd : "");
                    json1[I18N.tag] = (flag2 ? jsonData.tag : "");
                    PublicClass.ExecuteJS("CustomerDetailsSaveComplete" + I18N.All_Sep2 + json1?.ToString() + I18N.All_RightBrackets + I18N.All_Bang, _pForm);
                }
            }
        }

        /// <summary>
        /// Sends the whole visitor archive, with visit details, edited person fields, customer
        /// types, tags and chat history, to the archive server as one JSON post.
        /// </summary>
        async public void SubmitArchives(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string tip = "";
            // Chooses the message box type at the end: 2 after a confirmed success, 7 for every
            // other path.
            bool tm = false;
            string json_str = string.Empty;
            JObject json = new JObject();
            UpdateVisitorArchives_json_input jsonData = new UpdateVisitorArchives_json_input();
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                json_str = e.Arguments[0].ToString();
                try
                {
                    jsonData = JsonConvert.DeserializeObject<UpdateVisitorArchives_json_input>(json_str);
                    // The id is quoted into the SQL text with single quotes doubled, so "a'b"
                    // becomes "a''b"; a null id becomes an empty string.
                    var loginfo_sql_str = I18N.om_SqlText_GetVwebsiteTestClicks + (jsonData.id ?? "").Replace("'", "''") + I18N.sql_End;
                    // If no visitor row comes back and this yields null, the field reads below
                    // throw and the outer catch shows the refresh-and-retry message.
                    V_visitors loginfo_sql = await _iDal.GetSingle<V_visitors>(CommonEnum.SWTDBType.历史记录, loginfo_sql_str, new Dapper.DynamicParameters());
                    JObject jsonLogInfo = new JObject();
                    jsonLogInfo[I18N.siteid] = Convert.ToString(PublicData.Instance.HistoryInitData.websiteid);
                    jsonLogInfo[I18N.cid] = Convert.ToString(loginfo_sql.cid);
                    jsonLogInfo[I18N.cname] = Convert.ToString(loginfo_sql.cname);
                    jsonLogInfo[I18N.adminnote] = Convert.ToString(loginfo_sql.adminnote);
                    jsonLogInfo[I18N.vtime] = loginfo_sql.vtime;
                    jsonLogInfo[I18N.visitcount] = loginfo_sql.visitcount;
                    jsonLogInfo[I18N.lastoperator] = Convert.ToString(loginfo_sql.lastoperator);
                    jsonLogInfo[I18N.refer] = Convert.ToString(loginfo_sql.refer);
                    jsonLogInfo[I18N.firstURl] = Convert.ToString(loginfo_sql.firstURl);
                    jsonLogInfo[I18N.pageurl] = Convert.ToString(loginfo_sql.pageurl);
                    jsonLogInfo[I18N.webversion] = "";
                    jsonLogInfo[I18N.ip] = Convert.ToString(loginfo_sql.ip);
                    jsonLogInfo[I18N.ipfrom1] = Convert.ToString(loginfo_sql.ipfrom1);
                    jsonLogInfo[I18N.ipfrom] = Convert.ToString(loginfo_sql.ipfrom);
                    jsonLogInfo[I18N.resolution] = Convert.ToString(loginfo_sql.resolution);
                    jsonLogInfo[I18N.monitor] = loginfo_sql.monitor;
                    jsonLogInfo[I18N.lng] = Convert.ToString(loginfo_sql.lng);
                    jsonLogInfo[I18N.timezone] = Convert.ToString(loginfo_sql.timezone);
                    jsonLogInfo[I18N.os] = Convert.ToString(loginfo_sql.os);
                    jsonLogInfo[I18N.browser] = Convert.ToString(loginfo_sql.browser);
                    jsonLogInfo[I18N.useragent] = Convert.ToString(loginfo_sql.useragent);
                    jsonLogInfo[I18N.explain] = Convert.ToString(loginfo_sql.explain);
                    jsonLogInfo[I18N.searchkey] = Convert.ToString(loginfo_sql.searchkey);
                    // The search engine is derived from the stored referer, not sent by the page.
                    jsonLogInfo[I18N.searchEngine1] = Convert.ToString(CheckData.GetSearchEngine(Convert.ToString(loginfo_sql.refer)));
                    json[I18N.basic] = jsonLogInfo;
                    // Person fields come from the page's submitted JSON, while the basic block
                    // above comes from the stored visit record.
                    JObject jsonPerson = new JObject();
                    jsonPerson[I18N.name] = Convert.ToString(jsonData.name);
                    jsonPerson[I18N.mobile] = Convert.ToString(jsonData.mobile);
                    jsonPerson[I18N.wxcode] = Convert.ToString(jsonData.wxcode);
                    jsonPerson[I18N.guishuoperator] = Convert.ToString(jsonData.guishuoperator);
                    jsonPerson[I18N.remark] = Convert.ToString(jsonData.remark);
                    jsonPerson[I18N.visitortype] = Convert.ToString(jsonData.visitortype);
                    jsonPerson[I18N.qq] = Convert.ToString(jsonData.qq);
                    jsonPerson[I18N.sex] = Convert.ToString(jsonData.sex);
                    jsonPerson[I18N.age] = Convert.ToString(jsonData.age);
                    jsonPerson[I18N.email] = Convert.ToString(jsonData.email);
                    jsonPerson[I18N.visitortag] = Convert.ToString(jsonData.tag);
                    jsonPerson[I18N.address] = Convert.ToString(jsonData.address);
                    json[I18N.person] = jsonPerson;
                    // An empty customer-type list falls back to I18N.empty, which must parse as a
                    // JSON array or JArray.Parse throws into the outer catch.
                    json[I18N.VisitorTypeColor] = JArray.Parse((PublicData.Instance.HistoryInitData.customerTypeList.Count > 0) ? JsonConvert.SerializeObject(PublicData.Instance.HistoryInitData.customerTypeList) : I18N.empty);
                    json[I18N.tagInfo] = (JToken)PublicData.Instance.HistoryInitData.tagInfo;
                    // The chat query is a fixed constant; no visitor id or parameter is added to
                    // it here.
                    string ChatHistory_sql_str = I18N.om_SqlText_GetChat;
                    List<ChatRecord> chatHistory = await _iDal.GetList<ChatRecord>(CommonEnum.SWTDBType.历史记录, ChatHistory_sql_str, new Dapper.DynamicParameters());
                    // Each chat row becomes an object with type fixed to zero, role parsed from
                    // Kind, and text, time and operator copied over.
                    var chatLog = chatHistory.Select(l => new { type = I18N.zero, role = CheckData.Check_Int(l.Kind), content = l.Text, time = l.Amendtime, operators = l.Operator }).ToList();
                    json[I18N.totalchatrecord] = JArray.Parse((chatLog.Count > 0) ? JsonConvert.SerializeObject(chatLog) : I18N.empty);
                    json[I18N.loginname] = Convert.ToString(PublicData.Instance.HistoryInitData.loginname);
                    var submitArchivesServerurl = Convert.ToString(PublicData.Instance.HistoryInitData.submitArchivesServerurl);
                    // The body is sent as unindented JSON, and 10000 is passed as the timeout
                    // argument.
                    var r = await HttpUtil.SendHttpPostAsync(submitArchivesServerurl, json.ToString(Formatting.None), 10000);
                    if (!string.IsNullOrEmpty(r))
                    {
                        try
                        {
                            JObject jo = JObject.Parse(r);
                            // A reply without a "flag" key makes the ToString call throw. The
                            // inner catch then turns it into the error-submit message instead of
                            // the generic one.
                            if (jo["flag"].ToString() == I18N.true_word)
                            {
                                tip = I18N.msg_CustomerArchivesSend_Success;
                                tm = true;
                            }
                            else
                            {
                                // The failure text appends the server's flag and errMsg values to
                                // the localized prefix.
                                tip = string.Format(I18N.msg_CustomerArchivesSend_Faild + jo["flag"].ToString() + jo["errMsg"].ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.debug(I18N.tm_JavascriptModel_customerarchivesaveupdate, ex);
                            tip = I18N.msg_CustomerArchivesSend_ErrSubmit;
                        }
                    }
                    else
                        tip = I18N.msg_CustomerArchivesSend_TryAgain;
                }
                catch (Exception ex)
                {
                    Logger.debug(I18N.tm_JavascriptModel_customerarchivesaveupdate, ex);
                    tip = I18N.msg_CustomerArchivesSend_RefreshSubmitTry;
                }
                finally
                {
                    // Every path above sets tip, so the user always sees exactly one message.
                    _pForm.ShowMsgBox(tip, tm ? 2 : 7);
                }
            }
        }
        #region 访客时间

        /// <summary>
        /// Returns the ticks of the first listed visit in each year-month other than the month of
        /// currentTicks. Each value is followed by the All_Star separator, and the string is empty
        /// when there are none.
        /// </summary>
        async public Task<string> GetVisitorVtimeStr(string cid, string currentTicks)
        {
            string newTicks = string.Empty;
            ArrayList dateArr = new ArrayList();
            DateTime currentTime = new DateTime(CheckData.Check_Long(currentTicks));
            // Seeding the current month means visits in that month are never reported.
            dateArr.Add(currentTime.Year.ToString() + I18N.All_Sep16 + currentTime.Month.ToString());
            // Same quoting rule as in SubmitArchives: single quotes are doubled and a null cid
            // becomes empty.
            string sql_str = I18N.om_SqlText_GetVisitorVtime + (cid ?? "").Replace("'", "''") + I18N.sql_End;
            List<Visitors> vtimeList = await _iDal.GetList<Visitors>(CommonEnum.SWTDBType.历史记录, sql_str, new Dapper.DynamicParameters());
            DateTime maxDate = DateTime.MinValue;
            foreach (var item in vtimeList)
            {
                // A visit with a null vtime throws here; SetCustomerInfo's catch then returns
                // false.
                maxDate = item.vtime.Value;
                // Months are keyed as year, separator, month. For example, with current month 3
                // and visits in months 3, 2, 2, 1, the output holds the first month-2 visit's
                // ticks and the month-1 visit's ticks, in query order.
                bool overDay = !dateArr.Contains(maxDate.Year.ToString() + I18N.All_Sep16 + maxDate.Month.ToString());
                if (overDay)
                {
                    newTicks += maxDate.Ticks + I18N.All_Star;
                    dateArr.Add(maxDate.Year.ToString() + I18N.All_Sep16 + maxDate.Month.ToString());
                }
            }
            return newTicks;
        }

        #endregion

        #region 保存访客档案

        /// <summary>
        /// 更新客户信息到数据库
        /// </summary>
        async public Task<bool> SetCustomerInfo(SetCustomerInfoColumn_json_input setCustomerInfo)
        {
            // Saves name and note to the server first; the local database is touched only after
            // the server confirms.
            bool result = false;
            try
            {
                StreamReader resultStr = null;
                // An unparsable vtime throws here and the method returns false without sending
                // anything.
                string vtimeTicks = Convert.ToDateTime(setCustomerInfo.vtime).Ticks.ToString();
                string shortSiteid = PublicClass.GetShortSiteid;
                string loginname = PublicData.Instance.HistoryInitData.loginname;
                wwHttp newHttp = new wwHttp();
                newHttp.PostMode = 1;
                newHttp.KeepAlive = true;
                newHttp.AddPostKey(I18N.siteid, shortSiteid);
                newHttp.AddPostKey(I18N.loginnameKey, loginname);
                newHttp.AddPostKey(I18N.cname, setCustomerInfo.cname);
                newHttp.AddPostKey(I18N.adminnote, setCustomerInfo.adminnote);
                newHttp.AddPostKey(I18N.cid, setCustomerInfo.cid);
                newHttp.AddPostKey(I18N.vtimeKey, vtimeTicks);
                newHttp.AddPostKey(I18N.sn, PublicData.Instance.HistoryInitData.sn);
                // The list of earlier visit months is computed against the current time and sent
                // as the vtimes field.
                string newTicks = await GetVisitorVtimeStr(setCustomerInfo.cid, DateTime.Now.Ticks.ToString());
                newHttp.AddPostKey(I18N.vtimes, newTicks);
                // The URL is the configured server base, the fixed path and the query string from
                // CdnQurey.
                string sendurl = PublicData.Instance.HistoryInitData.serverurl + I18N.url_SetCustomerInfo + PublicClass.CdnQurey();
                resultStr = newHttp.GetUrlStream(sendurl);
                // A transport error counts as failure, and its message is logged.
                if (newHttp.Error)
                {
                    result = false;
                    Logger.debug(I18N.err5718 + newHttp.ErrorMsg);
                }
                else
                {
                    // Success is decided only by an exact match on a response header; the body is
                    // not read.
                    string ret = newHttp.Headers[I18N.resultHeader];
                    if (ret == I18N.successHeader)
                    {
                        // A zero row count still returns true, because the server accepted the
                        // change; only the operation log entry is skipped.
                        int count = await _iDal.UpdateCustomerInfo(setCustomerInfo.cname, setCustomerInfo.cid, setCustomerInfo.adminnote);
                        if (count > 0)
                        {
                            string log = string.Concat(I18N.customerdetail, setCustomerInfo.cid, I18N.changenewname, setCustomerInfo.cname, I18N.changenaote, setCustomerInfo.adminnote);
                            // The log entry records the cid with the new name and note.
                            OnLineOptLog.AddPubOperationLog(PubOperationType.Add, PubOperationContent.HisEditCnameCnote, log, log);
                        }
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                result = false;
                Logger.debug(I18N.tm_SetCustomerInfo, ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 当js调用函数时出现这个方法
        /// 由JS调用，用于取得基本标签属性
        /// </summary>
        void GetTagInfo(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The argument values are never read; their presence alone picks between an empty
            // object and the shared tag info.
            JObject json = new JObject();
            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0)
                {
                    // With no arguments the page gets the text of an empty JSON object.
                    e.SetReturnValue(CfrV8Value.CreateString(json.ToString()));
                }
                else
                {
                    // If the shared tag info is not a JObject the cast throws, and the catch
                    // returns the still-empty object.
                    json = (JObject)PublicData.Instance.HistoryInitData.tagInfo;
                    e.SetReturnValue(CfrV8Value.CreateString(json.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.debug(I18N.tm_JSModels_HistoryDetailSystemsInit, ex);
                e.SetReturnValue(CfrV8Value.CreateString(json.ToString()));
            }
        }
        /// <summary>
        /// Tells the page whether the tag list changed: true means different, false means the same
        /// or that the check could not run.
        /// </summary>
        void CompareTag(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string oldTags = null, newTags = null;
            try
            {
                if (e.Arguments == null || e.Arguments.Length == 0)
                {
                    // Missing arguments report "no change", and so does a single argument, because
                    // reading the second one throws into the catch.
                    e.SetReturnValue(CfrV8Value.CreateBool(false));
                }
                else
                {
                    oldTags = e.Arguments[0].StringValue;//旧
                    newTags = e.Arguments[1].StringValue;//新

                    // Exactly one empty side counts as a change without splitting.
                    if ((oldTags == "") != (newTags == ""))//只有一个为空
                    {
                        e.SetReturnValue(CfrV8Value.CreateBool(true));
                    }
                    else
                    {
                        // Sorting makes order irrelevant, so "b,a" against "a,b" both join to "ab"
                        // and give false; duplicates still count, so "a,a" against "a" gives true.
                        List<string> oldTagsLst = oldTags.Split(',').ToList().OrderBy(o => o).ToList();
                        List<string> newTagList = newTags.Split(',').ToList().OrderBy(o => o).ToList();
                        bool flag = string.Join("", oldTagsLst) != string.Join("", newTagList);
                        e.SetReturnValue(CfrV8Value.CreateBool(flag));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.debug(I18N.tm_JavascriptModel_gettaginfo, ex);
                e.SetReturnValue(CfrV8Value.CreateBool(false));
            }
        }
    }
}
