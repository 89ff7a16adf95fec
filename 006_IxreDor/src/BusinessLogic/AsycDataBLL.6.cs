/*
 * Copies chat records and customer archive data from the server into local SQLite stores and JSON
 * files, and moves the progress indicators in the embedded HTML page as it goes. The chat path
 * turns a list of ChatModel items into one comma-joined string of JSON-like objects. It hands that
 * string to SQLiteDataHelper.Insert on a worker task while a global history lock is held. The
 * client path fetches the archive list and walks its entries from the smallest TotalCount to the
 * largest. For each entry it downloads page 1 with up to three attempts, merges the result into a
 * per-entry JSON file and records the fetched ids. The id list is kept in the Meta table of
 * clientIDs.db: it is read before the loop, grows during it and is written back once at the end.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxreDor.Model;
using TalleRel.Model.Jsons.AsycArchiveData;
using IxreDor.Model.Jsons;
using System.Collections.Generic;
using Newtonsoft.Json;
using IxreDor.Common;
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 同步数据 （客资，WebServer等）
    /// </summary>
    partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// 同步聊天记录到本地数据库
        /// </summary>
        /// <param name="chatDataList"></param>
        private async Task<int> beginChatDataAsync(List<ChatModel> chatDataList)
        {
            // The chat database is chosen by PublicClass.currentSiteId, so the records land in the
            // store of whichever site is current when the call starts.
            string filepath = IxreDor.Common.PublicClass.GetTordeLioDataPath(IxreDor.Common.PublicClass.currentSiteId, "chat.db");
            SQLiteDataHelper chatRecord = SQLiteDataHelper.GetSqlServer(filepath);
            // The string building and the insert run on a separate task, so the awaiting caller is
            // not blocked while the lock is held.
            int _count = await Task.Factory.StartNew(() =>
            {
                // 同步过程中要锁定全局,所有请求等待
                LockHistoryClass.LockFlagEnter();
                // Whatever happens inside the try, the finally block releases the lock taken just
                // above, so a failed insert cannot leave other requests waiting forever.
                try
                {
                    var _str = new System.Text.StringBuilder();

                    foreach (ChatModel item in chatDataList)
                    {
                        // Each item becomes one object with every value written as a quoted
                        // string, followed by a comma. Single quotes are stripped only from
                        // keyword, createtime, endtime, ip, ipmark and trails; the other fields
                        // are appended as they are.
                        _str.Append("{" + "\"sid\":" + "\"" + item.Sid + "\"" + "," + "\"tick\":" + "\"" + item.Tick + "\"" + "," + "\"cid\":" + "\"" + item.Cid + "\""  + "," + "\"keyword\":" 
                            + "\"" + (item.Keyword??"").Replace("'", "") + "\"" + "," + "\"createtime\":" 
                            + "\"" + (item.CreateTime??"").Replace("'", "") + "\"" + "," + "\"endtime\":" + "\"" 
                            + (item.EndTime ?? "").Replace("'", "") + "\"" + "," + "\"ip\":" + "\"" + (item.IP ?? "").Replace("'", "") + "\""
                            + "," + "\"ipmark\":" + "\"" + (item.IPMark ?? "").Replace("'", "") + "\"" + "," + "\"trails\":" 
                            + "\"" +(item.Trails ?? "").Replace("'", "") + "\"" + "," + "\"lastcusname\":" 
                            + "\"" + item.LastCusName + "\"" + "," + "\"nowcusname\":" + "\"" + item.NowCusName + "\""
                             + "," + "\"cusmsgcount\":" + "\"" + item.CusMsgCount.ToString() + "\"" + "," + "\"vismsgcount\":" 
                            + "\"" + item.VisMsgCount.ToString() + "\"" + "," + "\"viscount\":" + "\"" + item.VisCount.ToString() + "\"" + "," 
                            + "\"ismobile\":" + "\"" + item.IsMobile + "\"" + "," + "\"sysmsgcount\":" 
                            + "\"" + item.Sysmsgcount + "\"" + "," + "\"ots\":" + "\"" + item.Ots + "\"" + "," + "\"siteid\":" + "\"" + item.Siteid + "\"" 
                            + "," + "\"qaid\":" + "\"" + item.Qaid + "\"" + "," + "\"pushid\":" + "\"" + item.Pushid + "\"" + "," + "\"devbrand\":" + "\"" 
                            + item.Devbrand + "\"" + "," + "\"mark2\":" + "\"" + item.mark2 + "\"" + "," + "\"lr_cid\":" + "\"" + item.lr_cid + "\"" + "," 
                            + "\"lr_sid\":" + "\"" + item.lr_sid + "\"" + "," + "\"mark3\":" + "\"" + item.mark3 + "\"" + "}" + ",");
                    }
                    // Trimming the trailing comma leaves a list such as {…},{…}. An empty
                    // chatDataList passes an empty string to Insert.
                    return chatRecord.Insert("chat", _str.ToString().TrimEnd(new char[] { ',' }), filepath);
                }
                catch (Exception ex)
                {
                    // On any exception the error is logged and 0 is reported as the inserted count
                    // instead of rethrowing.
                    ErrorLog.AddDebug("AsycDataBLL.beginChatDataAsync() Exception.Message:", ex);

                    return 0;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });
            return _count;
    }

    //同步数据到客户端,(异步加载1.客户端数据列表 2.客户端客资数据 3.下载按钮列表)
    private async Task<bool> beginClientDataAsync(float countclient)
    {
        string _userName = PreferenceUtil.getString("userName");
        string _webId = PreferenceUtil.getString("webId");
        string _password = PreferenceUtil.getString("temppassword");
        AsycCustomerArchivesRequestModel _reqModel = new AsycCustomerArchivesRequestModel();
        string _addtime = "";
        string _isWaitingReception = "false";
        string _updatetime = "";
        try
        {
            // The request model is sent freshly constructed, with no fields set here; the reply is
            // the list of archive entries with their TotalCount values.
            AsycArchiveData.ArchiveRequestResult _client = JsonConvert.DeserializeObject<AsycArchiveData.ArchiveRequestResult>(await _http.GetClientArchivesAsync(_reqModel));
            if (_client == null || _client.Message == "False")
            {
                // Assigning -3 changes only the local parameter copy; the caller learns of the
                // failure through the false return.
                ShowMessageConfirm("请求返回为空!请查看日志:" + PublicClass.TxtLogPath); countclient = -3;
                return false;
            }
            var _size = 0.0f;
            if (_client.Datas != null)
            {
                foreach (AsycArchiveData.ArchiveModel _mcustomer in _client.Datas)
                {
                    _size += _mcustomer.TotalCount;
                }
            }

            // countclient is overwritten with the sum of all TotalCount values, and it becomes the
            // denominator of every percentage below.
            countclient = _size;
            commonScript.ExecuteScriptAsync("$(\".loading\").hide();");
            commonScript.ExecuteScriptAsync("$(\".loadMon\").show();");
            commonScript.ExecuteScriptAsync("$(\".progress-bar\").addClass(\"active\");");

            WinformMessenger.JavaScript(String.Format("$('.loading3').width({0});", "2px"), 0);

            float _toal = 0.0f;
            float _nextHeight = 1;
            float _currTatol = _toal + _nextHeight;
            int _count = 0;
            ArchiveModel _transport = default(ArchiveModel);
            // Failed entries are collected in this list during the loop, so stale entries from an
            // earlier run are cleared first.
            RequestClientModelList.Clear();
            //改为5天改为单个查询会造成最后增量缺失，暂全量查询；
            var _list = JsonConvert.DeserializeObject<List<string>>(IxreDor.Common.SQLiteDataHelper.GetSqlServer(PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId, "clientIDs.db")).ExecuteScalar("SELECT Value FROM Meta WHERE Key = 'clientIDs';").ToString());
                if(_list==null){
                _list = new List<string>();
            }
                #region 追加请求客资数据
                var _okClient = 0;
                var _failedClient = 0;
                // Entries are processed in ascending TotalCount order, so the small sites come
                // first.
                foreach (ArchiveModel _client3 in from c in _client.Datas orderby c.TotalCount select c)
                {
                    float temp_count = _client3.TotalCount;
                    float _destPrecent = temp_count / countclient * 100;
                    _count = 0;
                    _toal = _currTatol;
                    _nextHeight = _client3.TotalCount / countclient * 2.95f;
                    // Example: with countclient 200 and TotalCount 4, _destPrecent is 2 and
                    // _nextHeight is 0.059. Because 2 is below 2.5, the running total advances by
                    // the fixed 2.95 instead of by 0.059. It is capped at 100 on the next line.
                    _currTatol = _destPrecent < 2.5f ? _toal + 2.95f : _toal + _nextHeight;
                    _currTatol = _currTatol > 100f ? 100f : _currTatol;

                    _client3.PageIndex = 1;
                    _client3.PageSize = PublicClass.ClentFetchNumber;
                    string temp_data_client = null;
                    #region 强制尝试3次
                    // _count ends at 0 after any successful attempt and at 3 only when all three
                    // attempts threw.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            temp_data_client = await _http.GetCustomArchivesAsync(_client3);
                            _count = 0;
                            break;
                        }
                        catch (Exception)
                        {
                            _count++;
                        }
                    }
                    #endregion
                    // A site that failed all three attempts is recorded as Failed and skipped. Its
                    // JSON file and the id list are left untouched.
                    if (_count > 0)
                    {
                        RequestModel _model = new RequestModel { Site = _client3, Status = "Failed" };
                        RequestClientModelList.Add(_model);
                        ErrorLog.AddDebug("GetCustomArchivesAsync 获取客资数据失败,站点名称:" + _client3.SiteName, null);
                        _failedClient++;
                        continue;
                    }
                    // The success counter rises as soon as the request succeeds, even when the
                    // reply then turns out to be null or empty and the entry is skipped.
                    _okClient++;
                    var _customer = JsonConvert.DeserializeObject<AsycArchiveData.ArchiveRequestResult>(temp_data_client);
                    if (_customer == null) continue;
                    if (_customer.Datas == null) continue;
                    if (_customer.Datas.Count == 0) continue;

                    // TotalCount is replaced here, and the replaced value is what the loading3
                    // width shows later for this entry.
                    _client3.TotalCount = getEffectiveSize(_client3.TotalCount);
                    WinformMessenger.JavaScript(String.Format("$('#objid{0}').width({1});", _client3.Id, _customer.Datas.Count), 1);

                    float _currHeight = temp_count / countclient * 100;                 

                        // The file name is "{Id}_{SiteName}.json". The merge and the id-list
                        // update are taken under PublicClass.Jsonlock, so they do not interleave
                        // with other holders of that lock.
                        lock (PublicClass.Jsonlock)
                        {
                            MergeJsons(_client3.Id + "_" + _client3.SiteName + ".json", JsonConvert.SerializeObject(_customer.Datas, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }), _list);
                        }


                    _transport = _customer.Datas[_customer.Datas.Count - 1];
                    _count = 0;


                    lock (PublicClass.Jsonlock)
                    {
                        // Each fetched batch adds one list element holding its ids joined by
                        // commas, not one element per id.
                        _list.Add(string.Join(",", from i in _customer.Datas select i.Id));
                    }
                    // The overall bar shows this entry's share of the total, clamped at 100. For
                    // example, 50 of 200 gives 25.
                    _currHeight = _destPrecent > 100 ? 100.0f : _destPrecent;

                    WinformMessenger.JavaScript(String.Format("$('.loading2').width({0});", _currHeight), 0);
                    WinformMessenger.JavaScript(String.Format("$('.loading3').width({0});", _client3.TotalCount), 0);
                }
                #endregion
                // The row is deleted and re-inserted in one command, so the Meta table ends with a
                // single clientIDs row.
                var updateListSql = "DELETE FROM Meta WHERE Key = 'clientIDs';" +
                                    "INSERT INTO Meta (Key, Value) VALUES ('clientIDs', @data)";
            // The list is stored as UTF-16 bytes through a binary parameter. It is written even
            // when some sites failed, holding the ids of the sites that succeeded.
            IxreDor.Common.SQLiteDataHelper.GetSqlServer(PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId, "clientIDs.db")).ExecuteNonQueryWithBinaryParameter(updateListSql, new System.Collections.Generic.Dictionary<string, byte[]>
            {
                { "@data",Encoding.Unicode.GetBytes(JsonConvert.SerializeObject(_list)) }
            });

            ErrorLog.AddDebug("_okClient:" + _okClient, null);
            ErrorLog.AddDebug("_failedClient:" + _failedClient, null);
            ErrorLog.AddDebug("_client.Datas.Count:" + _client.Datas.Count, null);
            WinformMessenger.JavaScript(String.Format("$('.loading2').width({0}); $('.loading3').width({1});", 100, "100%"), 0);
            WinformMessenger.JavaScript("$('.progress-bar').removeClass('active');", 0);
            // An empty mRequestClientModelList reports Success and makes the client switch
            // editable again; otherwise Failed is reported. Both branches send HTML message 10002.
            if (mRequestClientModelList.Count == 0)
            {
                commonScript.ExecuteScriptAsync("$('input[name=state-client]').bootstrapSwitch('readonly', false);");
                WinformMessenger.JavaScript(String.Format("var aa3={0};LeadsChat.send_html('querystatus',aa3);", "'Success'"), 0);
                WinformMessenger.HTML(10002, "", new Dictionary<string, string>());
            }
            else
            {
                WinformMessenger.JavaScript(String.Format("var aa3={0};LeadsChat.send_html('querystatus',aa3);", "'Failed'"), 0);
                WinformMessenger.HTML(10002, "", new Dictionary<string, string>());
            }
        }
        catch (Exception exx1)
        {
            // The exception text is JavaScript-string-encoded so it can sit inside the quoted
            // call. The client switch is turned off and false is returned.
            commonScript.ExecuteScriptAsync("ShowMessageConfirm('" + System.Web.HttpUtility.JavaScriptStringEncode(exx1.Message) + "');$('input[name=state-client]').bootstrapSwitch('state', false);");
            return false;
        }
        return true;
    }
}

}
