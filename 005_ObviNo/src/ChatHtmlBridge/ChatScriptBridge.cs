/*
 * Exposes named functions to page script in the embedded Chromium browser and answers each one
 * either at once through the return value or, for slow work, from a background task that calls
 * back into the "frameCenter" frame. Each callback runs a script made of a LookupString prefix,
 * the JSON result and the LookupString(1006) suffix. LoadChatHistory first pulls new chat and
 * message rows from the service into a local SQLite file through SyncChatRecords, and then reads
 * one page of them with QueryChatPage. ExportToExcel calls QueryChatPage page after page to build
 * a spreadsheet. The handlers share the mainFrm reference for callbacks and read global state from
 * PublicData and AsApplication.
 */
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using ObviNo;
using ObviNo.Codes;
using ObviNo.Codes.Common;
using ObviNo.Codes.Dal;
using ObviNo.Codes.Model;
using ObviNo.Codes.Pool;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace ChatHtmlBridge
{
    /// <summary>
    /// 提供给页面js调用的函数
    /// </summary>
    internal class ChatScriptBridge : JSObject
    {
        /// <summary>
        /// Form that owns the browser. Background tasks use its Chromium.Browser to reach the
        /// "frameCenter" frame, and PlayAudio passes it on to AudioPlayerUtil.
        /// </summary>
        private frmMain mainFrm;
        /// <summary>
        /// Each AddFunction result gets its Execute handler attached here, so the functions exist
        /// on the object as soon as it is built. The name a page script must call is either the C#
        /// method name, through nameof, or the text LookupString returns for the given id.
        /// </summary>
        public ChatScriptBridge(frmMain mainFrm)
        {
            this.mainFrm = mainFrm;

            AddFunction(nameof(GetWeChatList)).Execute += new CfrV8HandlerExecuteEventHandler(GetWeChatList);
            // This function's script-side name comes from LookupString, so changing the id renames
            // the function the page sees, while the handler stays the same.
            AddFunction(LookupString(26040)).Execute += new CfrV8HandlerExecuteEventHandler(LoadChatHistory);
            AddFunction(LookupString(26072)).Execute += new CfrV8HandlerExecuteEventHandler(MakeChatHtml);
            AddFunction(LookupString(21598)).Execute += new CfrV8HandlerExecuteEventHandler(SaveVisitorArchives);
            AddFunction(LookupString(26106)).Execute += new CfrV8HandlerExecuteEventHandler(ConvertToBaiduLocation);
            AddFunction(nameof(GetVisitorType)).Execute += new CfrV8HandlerExecuteEventHandler(GetVisitorType);
            AddFunction(nameof(GetAllTicks)).Execute += new CfrV8HandlerExecuteEventHandler(GetAllTicks);
            AddFunction(nameof(PlayAudio)).Execute += new CfrV8HandlerExecuteEventHandler(PlayAudio);
            // Inline handler that reads no arguments and returns the text that
            // PublicData.ChatTypeInfo.ToString produces.
            AddFunction(LookupString(1784)).Execute += new CfrV8HandlerExecuteEventHandler((sender, e) =>
            {
                e.SetReturnValue(CfrV8Value.CreateString(PublicData.ChatTypeInfo.ToString()));
            });
            AddFunction(LookupString(26220)).Execute += new CfrV8HandlerExecuteEventHandler(CallServiceApi);
            AddFunction(nameof(GetChatAttach)).Execute += new CfrV8HandlerExecuteEventHandler(GetChatAttach);
            AddFunction(LookupString(26264)).Execute += new CfrV8HandlerExecuteEventHandler(ExportFans);
        }

        /// <summary>
        /// Every id in this class resolves to text through this one call, and its result is cast to
        /// string. Handler names, JSON keys, SQL fragments and callback script pieces all depend on
        /// these ids, so keep each id paired with the place that uses it.
        /// </summary>
        private static string LookupString(int id)
        {
            return (string)fICOuviRHoopEDkw2B.LL6QZBN60Rcb19K89h.iJpI4wKokP(id);
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a single-quoted SQL literal;
        /// null passes through as null. Example: O'Neil becomes O''Neil. It is used on ids and
        /// filters that are joined into SQL text, not on SQLiteParameter values, which are bound
        /// separately.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs synchronously and returns a compact JSON array built from each list item's GetJson.
        /// If reading the list throws partway, the error is logged and the items added so far are
        /// still returned, so the page can get a partial array or [].
        /// </summary>
        private void GetWeChatList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray arrWechat = new JArray();
            try
            {
                List<PoolWeChatItem> pwList = AsApplication.WeChatList.GetList();
                foreach (var item in pwList)
                {
                    arrWechat.Add(item.GetJson());
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取微信列表");
            }
            e.SetReturnValue(CfrV8Value.CreateString(arrWechat.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0])));
        }

        /// <summary>
        /// Falls back to the LookupString(26320) text when PublicData.VisitorType is empty, so the
        /// page gets a non-empty string in both cases.
        /// </summary>
        private void GetVisitorType(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (LrExtend.IsEmpty(PublicData.VisitorType))
            {
                e.SetReturnValue(CfrV8Value.CreateString(LookupString(26320)));
            }
            else
            {
                e.SetReturnValue(CfrV8Value.CreateString(PublicData.VisitorType));
            }
        }

        /// <summary>
        /// Returns to the caller at once with no value and makes the service call on a thread-pool
        /// task, so the answer arrives later as a LookupString(36744) script call in frameCenter. A
        /// missing or empty first argument ends the call with no callback at all.
        /// </summary>
        private void GetChatAttach(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string param = e.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                SetParaResultModel result = new SetParaResultModel();
                try
                {
                    result = ServiceHelper.LrclientAPI(LookupString(36700), LrExtend.ToJObject(param, false)) as SetParaResultModel;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "加载附件");
                }
                // The callback is built after the try/catch, so it runs even when the service call
                // threw; result then still holds the SetParaResultModel made before the call.
                mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(36744) + result.GetJson()?.ToString() + LookupString(1006));
            });
        }

        /// <summary>
        /// Saves the page-supplied JSON through ServiceHelper.UpdateVisitorArchives on a background
        /// task and reports back with a LookupString(37046) callback. Only success sets code to 0;
        /// failure sets errmsg and leaves code at the value a new SetParaResultModel starts with,
        /// so the page tells the two cases apart by code.
        /// </summary>
        private void SaveVisitorArchives(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string param = e.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                SetParaResultModel result = new SetParaResultModel();
                try
                {
                    string msg;
                    bool success = ServiceHelper.UpdateVisitorArchives(param, out msg);
                    if (success)
                    {
                        result.code = 0;
                    }
                    else
                    {
                        result.errmsg = msg;
                    }
                }
                catch (Exception ex)
                {
                    // The exception text goes into errmsg, so the page learns why the save failed
                    // and not only that code was not set.
                    result.errmsg = ex.Message;
                    ErrorLog.AddErrorLog(ex, LookupString(37000));
                }
                mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(37046) + result.GetJson()?.ToString() + LookupString(1006));
            });
        }

        /// <summary>
        /// Passes the page's JSON object as it is to the LookupString(37136) service endpoint on a
        /// background task. The reply object carries the request key echoed from the input, a
        /// success flag and a message. Several such calls can run at once on separate tasks, and
        /// the echoed key is what ties each reply to its request.
        /// </summary>
        private void CallServiceApi(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string param = e.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                JObject result = new JObject();
                bool success = false;
                string msg = "";
                try
                {
                    JObject objPara = LrExtend.ToJObject(param, true);
                    string requestKey = LrExtend.ToObjectString(objPara[LookupString(37106)]);
                    // The key is added before the service call, so it is in the reply even if the
                    // call throws. If parsing the input throws first, the reply has no key.
                    result.Add(LookupString(37106), requestKey);
                    SetParaResultModel resultPara = ServiceHelper.LrclientAPI(LookupString(37136), objPara) as SetParaResultModel;
                    // Only code 0 counts as success; any other code passes errmsg through as the
                    // message text.
                    if (resultPara.code == 0)
                    {
                        success = true;
                    }
                    else
                    {
                        msg = LrExtend.ToObjectString(resultPara.errmsg);
                    }
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    ErrorLog.AddErrorLog(ex, LookupString(36932));
                }
                // The success and message keys are added after the try/catch, so every reply from
                // this handler carries them, whichever path was taken.
                result.Add(LookupString(1426), success);
                result.Add(LookupString(32266), msg);
                mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(37162) + result.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]) + LookupString(1006));
            });
        }

        /// <summary>
        /// Parses PublicData.Operators as a JSON array, turns each element into its string form and
        /// returns them sorted with the default string comparison. The sort is textual, so
        /// ["9","10"] comes back as ["10","9"], and numeric elements come back as strings.
        /// </summary>
        private void GetAllTicks(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JArray ticks = new JArray();
            try
            {
                if (LrExtend.IsNotEmpty(PublicData.Operators))
                {
                    ticks = ObviNo.Codes.Common.LrExtend.ToJArray(PublicData.Operators, true);
                    List<string> userIds = new List<string>();
                    for (int i = 0; i < ticks.Count(); i++)
                    {
                        userIds.Add(ticks[i].ToString());
                    }
                    ticks.Clear();
                    userIds = userIds.OrderBy(o => o).ToList();
                    foreach (var item in userIds)
                    {
                        ticks.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "获取所有微信联系人 Tick");
            }
            // JArray.ToString() with no arguments uses Json.NET's indented formatting, unlike the
            // compact output of GetWeChatList. Empty Operators, or a parse failure, yields an
            // empty array.
            e.SetReturnValue(CfrV8Value.CreateString(ticks.ToString()));
        }

        /// <summary>
        /// Only checks that the first argument is not null, so an empty string still starts the
        /// work. On a background task it syncs the local store with the service first, so the page
        /// it then queries includes the newest records.
        /// </summary>
        private void LoadChatHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
            {
                return;
            }
            string param = e.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                JObject result = new JObject();
                bool success = false;
                string msg = "";
                try
                {
                    // SyncChatRecords returns an empty string on success or an error text. That
                    // text is thrown so that the catch logs it, and because the catch does not
                    // overwrite msg, the page still receives it with success false and no rows or
                    // total.
                    msg = SyncChatRecords();
                    if (LrExtend.IsNotEmpty(msg))
                    {
                        throw new Exception(msg);
                    }
                    int totalRows;
                    // QueryChatPage catches its own errors, so on a query failure this step gives
                    // an empty array and a total of 0 rather than throwing.
                    JArray rows = QueryChatPage(param, out totalRows);
                    result.Add(LookupString(32214), rows);
                    result.Add(LookupString(31822), totalRows);
                    success = true;
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, LookupString(36780));
                }
                result.Add(LookupString(1426), success);
                result.Add(LookupString(32266), msg);
                // Called whether the sync or the query succeeded or not. On success the reply
                // holds the rows, the total, success true and an empty message.
                mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(36824) + result.ToString() + LookupString(1006));
            });
        }

        /// <summary>
        /// Copies everything newer than the stored checkpoints from the service into the local
        /// SQLite file and returns "" on success or an error text. For each account an outer loop
        /// asks LookupString(26386) for sessions changed after maxTick until a page comes back
        /// empty. For each session an inner loop fetches chat and message rows in batches, using
        /// the chatTicks/msgTicks pair as a cursor, and writes each batch in one transaction. Any
        /// exception aborts the sync for all remaining accounts and its message is returned.
        /// </summary>
        private string SyncChatRecords()
        {
            string errMsg = "";
            try
            {
                List<PoolWeChatItem> pwcList = AsApplication.WeChatList.GetList();
                // No accounts is reported as a returned error text rather than an exception;
                // LoadChatHistory then turns it into a failed reply.
                if (pwcList.Count == 0)
                {
                    return LookupString(26364);
                }
                foreach (var item in pwcList)
                {
                    // The starting tick comes from the stored checkpoint, so each run asks only
                    // for sessions newer than what earlier runs saved.
                    long maxTick = DaoMaxTicks.GetMaxTick(item.AppId);
                    // Ends only when the service returns an empty array. maxTick rises to the
                    // largest tick seen, so the next request asks past it. Example: stored 100, a
                    // page returns sessions with ticks 120 and 150, and the next request sends
                    // 150.
                    while (true)
                    {
                        SetParaResultModel result = ServiceHelper.LrclientAPI(LookupString(26386), new JObject()
                        {
                            ["appid"] = item.AppId,
                            ["ticks"] = maxTick
                        }) as SetParaResultModel;
                        JArray dt = LrExtend.ToJArray(LrExtend.ToObjectString(result.data), true);
                        if (dt.Count == 0)
                        {
                            break;
                        }
                        for (int i = 0; i < dt.Count; i++)
                        {
                            string chatted = LrExtend.ToObjectString(dt[i]["chatted"]);
                            long newTicks = LrExtend.ToLong(dt[i][LookupString(26440)]);
                            if (newTicks > maxTick)
                            {
                                maxTick = newTicks;
                            }
                            JObject notice = new JObject()
                            {
                                [LookupString(26454)] = item.NickName,
                                [LookupString(26478)] = chatted
                            };
                            // Sends the page one progress notice per session, with the account
                            // nickname and the session value, before that session's records are
                            // fetched.
                            mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(26494) + notice.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]) + LookupString(1006));

                            // Both cursors start at 0 and are then filled by ref from the stored
                            // per-session checkpoint.
                            long chatTicks = 0, msgTicks = 0;
                            DaoMaxTicks.GetMaxChatTick(item.AppId, chatted, ref chatTicks, ref msgTicks);
                            while (true)
                            {
                                JObject paraData = new JObject()
                                {
                                    ["appid"] = item.AppId,
                                    [LookupString(26528)] = chatted,
                                    [LookupString(26550)] = chatTicks,
                                    [LookupString(26584)] = msgTicks
                                };
                                result = ServiceHelper.LrclientAPI(LookupString(26618), paraData) as SetParaResultModel;
                                // A result that is not a SetParaResultModel ends this session's
                                // loop after logging the request. The session's checkpoint is
                                // still written below with the cursors as they stand.
                                if (result == null)
                                {
                                    ErrorLog.AddLog(LookupString(26650) + paraData.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]));
                                    break;
                                }
                                JObject objResult = null;
                                // A nonzero code, or data that does not parse into an object,
                                // leaves objResult null. The session loop then ends after logging
                                // both the request and the full response.
                                if (result.code == 0)
                                {
                                    objResult = LrExtend.ToJObject(LrExtend.ToObjectString(result.data), false);
                                }
                                if (objResult == null)
                                {
                                    ErrorLog.AddLog(LookupString(26650) + paraData.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]) + Environment.NewLine + LrExtend.ToJsonStrWithDeraultWay<SetParaResultModel>(result));
                                    break;
                                }
                                List<string> sqlList = new List<string>();
                                List<SQLiteParameter[]> paraList = new List<SQLiteParameter[]>();
                                List<string> chatUserIds = new List<string>();
                                List<string> messageIds = new List<string>();
                                // The counters returned by the service become the next request's
                                // cursor, which is how the inner loop moves forward batch by
                                // batch.
                                chatTicks = LrExtend.ToLong(objResult[LookupString(26550)]);
                                msgTicks = LrExtend.ToLong(objResult[LookupString(26584)]);
                                JArray chatItems = LrExtend.ToJArray(LrExtend.ToObjectString(objResult[LookupString(26698)]), true);
                                // Each chat item adds one LookupString(26752) statement and one
                                // parameter set. sqlList and paraList grow together, so statement
                                // i runs with parameter set i.
                                foreach (var msgItem in chatItems)
                                {
                                    chatUserIds.Add(LrExtend.ToObjectString(msgItem[LookupString(26730)]));
                                    sqlList.Add(LookupString(26752));
                                    paraList.Add(new SQLiteParameter[]{
                                            new SQLiteParameter(LookupString(27586), LrExtend.ToObjectString(msgItem[LookupString(26730)])), new SQLiteParameter(LookupString(27610), LrExtend.ToObjectString(msgItem[LookupString(27634)])),
                                            new SQLiteParameter(LookupString(14654), LrExtend.ToObjectString(msgItem[LookupString(10644)])), new SQLiteParameter(LookupString(27656), LrExtend.ToObjectString(msgItem[LookupString(27680)])),
                                            new SQLiteParameter(LookupString(27702), LrExtend.ToObjectString(msgItem[LookupString(27722)])), new SQLiteParameter(LookupString(15292), LrExtend.ToObjectString(msgItem[LookupString(15322)])),
                                            new SQLiteParameter(LookupString(12946), item.AppId),
                                            new SQLiteParameter(LookupString(27740), LrExtend.ToObjectString(msgItem[LookupString(5582)])), new SQLiteParameter(LookupString(27758), LrExtend.ToObjectString(msgItem[LookupString(27776)])),
                                            new SQLiteParameter(LookupString(27792), LrExtend.ToObjectString(msgItem[LookupString(27810)])), new SQLiteParameter(LookupString(27826), LrExtend.ToObjectString(msgItem[LookupString(27844)])),
                                            new SQLiteParameter(LookupString(27860), LrExtend.ToObjectString(msgItem[LookupString(27878)])), new SQLiteParameter(LookupString(27894), LrExtend.ToObjectString(msgItem[LookupString(27912)])),
                                            new SQLiteParameter(LookupString(27928), LrExtend.ToObjectString(msgItem[LookupString(27946)])), new SQLiteParameter(LookupString(27962), LrExtend.ToObjectString(msgItem[LookupString(27980)])),
                                            new SQLiteParameter(LookupString(27996), LrExtend.ToObjectString(msgItem[LookupString(28014)])), new SQLiteParameter(LookupString(28030), LrExtend.ToObjectString(msgItem[LookupString(28050)])),
                                            new SQLiteParameter(LookupString(28068), LrExtend.ToObjectString(msgItem[LookupString(28088)])), new SQLiteParameter(LookupString(28106), LrExtend.ToObjectString(msgItem[LookupString(28126)])),
                                            new SQLiteParameter(LookupString(28144), LrExtend.ToObjectString(msgItem[LookupString(28164)])), new SQLiteParameter(LookupString(28182), LrExtend.ToObjectString(msgItem[LookupString(28202)])),
                                            new SQLiteParameter(LookupString(28220), LrExtend.ToObjectString(msgItem[LookupString(28240)]))});
                                }
                                // Message items are handled the same way with the
                                // LookupString(28290) statement, and each message id is collected
                                // in messageIds.
                                JArray messageItems = LrExtend.ToJArray(LrExtend.ToObjectString(objResult[LookupString(28258)]), true);
                                foreach (var msgItem in messageItems)
                                {
                                    messageIds.Add(LrExtend.ToObjectString(msgItem[LookupString(10630)]));
                                    sqlList.Add(LookupString(28290));
                                    // The message body goes through
                                    // WXFaceHelper.ReplaceWXFaceToHtml with 22 and then
                                    // HttpUtility.UrlEncode before it is stored, so anything that
                                    // reads this column gets the encoded text.
                                    paraList.Add(new SQLiteParameter[]{
                                            new SQLiteParameter(LookupString(29116), LrExtend.ToObjectString(msgItem[LookupString(10630)])), new SQLiteParameter(LookupString(27586), LrExtend.ToObjectString(msgItem[LookupString(26730)])),
                                            new SQLiteParameter(LookupString(29132), LrExtend.ToObjectString(msgItem[LookupString(10734)])), new SQLiteParameter(LookupString(29150), LrExtend.ToObjectString(msgItem[LookupString(1028)])),
                                            new SQLiteParameter(LookupString(12986), HttpUtility.UrlEncode(WXFaceHelper.ReplaceWXFaceToHtml(LrExtend.ToObjectString(msgItem[LookupString(10716)]), 22))),
                                            new SQLiteParameter(LookupString(29170), LrExtend.ToObjectString(msgItem[LookupString(10682)])), new SQLiteParameter(LookupString(29206), LrExtend.ToObjectString(msgItem[LookupString(29232)])),
                                            new SQLiteParameter(LookupString(27740), LrExtend.ToObjectString(msgItem[LookupString(5582)])), new SQLiteParameter(LookupString(27758), LrExtend.ToObjectString(msgItem[LookupString(27776)])),
                                            new SQLiteParameter(LookupString(27792), LrExtend.ToObjectString(msgItem[LookupString(27810)])), new SQLiteParameter(LookupString(27826), LrExtend.ToObjectString(msgItem[LookupString(27844)])),
                                            new SQLiteParameter(LookupString(27860), LrExtend.ToObjectString(msgItem[LookupString(27878)])), new SQLiteParameter(LookupString(27894), LrExtend.ToObjectString(msgItem[LookupString(27912)])),
                                            new SQLiteParameter(LookupString(27928), LrExtend.ToObjectString(msgItem[LookupString(27946)])), new SQLiteParameter(LookupString(27962), LrExtend.ToObjectString(msgItem[LookupString(27980)])),
                                            new SQLiteParameter(LookupString(27996), LrExtend.ToObjectString(msgItem[LookupString(28014)])), new SQLiteParameter(LookupString(28030), LrExtend.ToObjectString(msgItem[LookupString(28050)])),
                                            new SQLiteParameter(LookupString(28068), LrExtend.ToObjectString(msgItem[LookupString(28088)])), new SQLiteParameter(LookupString(28106), LrExtend.ToObjectString(msgItem[LookupString(28126)])),
                                            new SQLiteParameter(LookupString(28144), LrExtend.ToObjectString(msgItem[LookupString(28164)])), new SQLiteParameter(LookupString(28182), LrExtend.ToObjectString(msgItem[LookupString(28202)])),
                                            new SQLiteParameter(LookupString(28220), LrExtend.ToObjectString(msgItem[LookupString(28240)]))});
                                }
                                // A batch with neither chat nor message items marks the end of
                                // this session.
                                if (sqlList.Count == 0)
                                {
                                    break;
                                }
                                // The prepended statement joins the escaped ids with
                                // LookupString(11454) between LookupString(29256) and
                                // LookupString(11464). Its single parameter holds the raw ids
                                // joined by LookupString(17644). Inserting at index 0 in both
                                // lists keeps statements and parameters aligned.
                                if (chatUserIds.Count > 0)
                                {
                                    sqlList.Insert(0, LookupString(29256) + LrExtend.ToListString(chatUserIds.Select(id => EscapeSql(id)), LookupString(11454)) + LookupString(11464));
                                    paraList.Insert(0, new SQLiteParameter[] { new SQLiteParameter(LookupString(29348), LrExtend.ToListString(chatUserIds, LookupString(17644))) });
                                }
                                // This is also inserted at index 0, after the chat-id statement,
                                // so when both exist the transaction runs the message-id statement
                                // first, then the chat-id statement, then the inserts.
                                if (messageIds.Count > 0)
                                {
                                    sqlList.Insert(0, LookupString(29374) + LrExtend.ToListString(messageIds.Select(id => EscapeSql(id)), LookupString(11454)) + LookupString(11464));
                                    paraList.Insert(0, new SQLiteParameter[] { new SQLiteParameter(LookupString(29452), LrExtend.ToListString(messageIds, LookupString(17644))) });
                                }
                                string path = PublicClass.GetTordeLioDataPath(PublicData.SiteID + LookupString(11070), LookupString(5552));
                                // The whole batch runs as one transaction. If it fails, the path
                                // is logged and the session loop ends, and the cursors stay at the
                                // values from this batch's response.
                                if (!SQLiteDataHelper.ExecuteSqlTran("Data Source=" + path, sqlList, paraList))
                                {
                                    ErrorLog.AddLog("聊天记录插入失败" + path);
                                    break;
                                }
                            }
                            // Writes the session's cursors and newTicks as its checkpoint,
                            // including when the inner loop ended on an error.
                            DaoMaxTicks.Add(item.AppId, chatted, chatTicks, msgTicks, newTicks);
                            // A half-second pause after each session spaces out requests, so a
                            // sync of 20 sessions spends at least 10 seconds sleeping.
                            Thread.Sleep(500);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the return value, which LoadChatHistory passes to
                // the page.
                errMsg = ex.Message;
                ErrorLog.AddErrorLog(ex, "获取聊天的微信联系人 Tick");
            }
            return errMsg;
        }

        /// <summary>
        /// Builds the message list for one session from the local store and adds the visitor
        /// archive from the service, on a background task. Both input keys are read with ToString,
        /// so a missing key throws and the reply carries the exception text with success false.
        /// </summary>
        private void MakeChatHtml(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string param = e.Arguments[0].StringValue;
            Task.Factory.StartNew(() =>
            {
                JObject result = new JObject();
                bool success = false;
                string msg = "";
                try
                {
                    JObject objPara = LrExtend.ToJObject(param, true);
                    string sessionId = objPara[LookupString(26730)].ToString();
                    string visitorId = objPara[LookupString(13400)].ToString();
                    Tuple<DataTable, string, string> msgInfo = DaoChat.GetMsgInfoBySessionId(sessionId);
                    JArray messages = new JArray();
                    // success is set only when the session has rows. With no rows, msg becomes
                    // LookupString(36882), but the archive is still fetched and returned alongside
                    // an empty list.
                    if (msgInfo != null && msgInfo.Item1 != null && msgInfo.Item1.Rows.Count > 0)
                    {
                        if (msgInfo.Item1 != null && msgInfo.Item1.Rows.Count > 0)
                        {
                            foreach (DataRow row in msgInfo.Item1.Rows)
                            {
                                MakeChatHtmlModel model = new MakeChatHtmlModel();
                                // AppId and NickName come from the tuple's second and third items
                                // and are the same on every row. Convert.ToInt32 throws on a
                                // non-numeric MsgType or Source cell, which fails the whole reply.
                                model.AppId = msgInfo.Item2;
                                model.CreateTime = row[LookupString(29232)].ToString();
                                model.Message = row[LookupString(10716)].ToString();
                                model.MsgType = Convert.ToInt32(row[LookupString(1028)].ToString());
                                model.NickName = msgInfo.Item3;
                                model.ServiceUserName = row[LookupString(10682)].ToString();
                                model.Source = Convert.ToInt32(row[LookupString(10734)].ToString());
                                model.MsgId = row[LookupString(10630)].ToString();
                                messages.Add(model.GetJson());
                            }
                            success = true;
                        }
                    }
                    else
                    {
                        msg = LookupString(36882);
                    }
                    result.Add(LookupString(36906), messages);
                    string archives = ServiceHelper.GetVisitorArchives(visitorId);
                    result.Add(LookupString(32240), LrExtend.ToJObject(archives, true));
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    ErrorLog.AddErrorLog(ex, LookupString(36932));
                }
                result.Add(LookupString(1426), success);
                result.Add(LookupString(32266), msg);
                // The result object is serialized with JsonConvert here and sent through the
                // LookupString(32280) callback, whichever branch ran.
                mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(32280) + JsonConvert.SerializeObject(result) + LookupString(1006));
            });
        }

        /// <summary>
        /// Runs synchronously: reads the first two arguments as latitude then longitude, converts
        /// WGS84 to BD09 through MapConverter, and returns camel-cased JSON such as
        /// {"lat":…,"lng":…}. With fewer than two arguments the indexing throws, the error is
        /// logged and the page gets an empty string.
        /// </summary>
        private void ConvertToBaiduLocation(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            double bdLat, bdLng;
            try
            {
                double lat = e.Arguments[0].DoubleValue;
                double lng = e.Arguments[1].DoubleValue;
                MapConverter.WGS84ToBD09(lat, lng, out bdLat, out bdLng);
                e.SetReturnValue(CfrV8Value.CreateString(LrExtend.ToCamelCaseJsonString(new { Lat = bdLat, Lng = bdLng })));
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, LookupString(31014));
                e.SetReturnValue(CfrV8Value.CreateString(""));
            }
        }

        /// <summary>
        /// Runs on the calling thread, not on a task. It reads two fields from the JSON argument
        /// and hands them, along with mainFrm, to AudioPlayerUtil.Play. Exceptions from parsing or
        /// playback are not caught here.
        /// </summary>
        private void PlayAudio(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0 || !LrExtend.IsNotEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string param = e.Arguments[0].ToString();
            JObject objPara = LrExtend.ToJObject(param, true);
            AudioPlayerUtil.Play(LrExtend.ToObjectString(objPara[LookupString(31038)]), LrExtend.ToObjectString(objPara[LookupString(10630)]), mainFrm);
        }

        /// <summary>
        /// Shows a save dialog synchronously inside the script call. The default file name formats
        /// SiteID and the current time with the LookupString(31100) pattern. Cancelling ends the
        /// call with no callback; otherwise the export runs on a task, so this handler returns as
        /// soon as the dialog closes.
        /// </summary>
        private void ExportFans(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || LrExtend.IsEmpty(e.Arguments[0].StringValue))
            {
                return;
            }
            string para = e.Arguments[0].StringValue;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = LookupString(31058);
            dialog.Filter = LookupString(31074);
            dialog.FileName = string.Format(LookupString(31100), PublicData.SiteID, DateTime.Now);
            string exportFileName = "";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            exportFileName = dialog.FileName;
            Task.Factory.StartNew(() => ExportToExcel(para, exportFileName));
        }

        /// <summary>
        /// Walks QueryChatPage from page 1 upward until a page comes back empty, then writes the
        /// collected rows with ExcelUtils and reports the outcome to frameCenter. The input's
        /// pageIndex is overwritten while its other filters and pageSize are used as given.
        /// Example: pageSize 50 and 120 matching rows gives pages of 50, 50 and 20, and the fourth,
        /// empty page stops the loop. A query error also returns an empty page, so it ends the loop
        /// and keeps whatever rows were already collected.
        /// </summary>
        void ExportToExcel(string para, string exportFileName)
        {
            JArray exportRows = new JArray();
            JObject objPara = JObject.Parse(para);
            objPara["pageIndex"] = 0;
            while (true)
            {
                objPara["pageIndex"] = LrExtend.ToInt(objPara["pageIndex"]) + 1;
                int totalRows;
                JArray ja = QueryChatPage(objPara.ToString(), out totalRows);
                if (ja.Count == 0)
                {
                    break;
                }
                for (int i = 0; i < ja.Count; i++)
                {
                    JObject row = LrExtend.ToJObject(LrExtend.ToObjectString(ja[i]), false);
                    JObject cpObj = new JObject();
                    // The serial number counts across pages: with pageSize 50, the first row of
                    // page 2 gets 51.
                    cpObj[LookupString(32170)] = exportRows.Count + 1;
                    cpObj[LookupString(26730)] = LrExtend.ToObjectString(row[LookupString(26730)]).Replace(LookupString(36460), "");
                    cpObj[LookupString(29644)] = LrExtend.ToObjectString(row[LookupString(27634)]);
                    cpObj[LookupString(36480)] = LrExtend.ToObjectString(row[LookupString(5582)]);
                    cpObj[LookupString(26454)] = AsApplication.WeChatList.GetWeChatName(LrExtend.ToObjectString(row["appid"]));
                    cpObj[LookupString(10644)] = LrExtend.ToObjectString(row[LookupString(10644)]);
                    cpObj[LookupString(27680)] = LrExtend.ToObjectString(row[LookupString(27680)]);
                    cpObj[LookupString(27722)] = LrExtend.ToObjectString(row[LookupString(27722)]);
                    cpObj[LookupString(15322)] = LrExtend.ToObjectString(row[LookupString(15322)]);
                    cpObj[LookupString(30860)] = LrExtend.ToObjectString(row[LookupString(30860)]);
                    cpObj[LookupString(30882)] = LrExtend.ToObjectString(row[LookupString(30882)]);
                    // This column has LookupString(36500) removed, LookupString(36524) replaced by
                    // LookupString(17644), and commas trimmed from both ends.
                    cpObj[LookupString(30904)] = LrExtend.ToObjectString(row[LookupString(30904)]).Replace(LookupString(36500), "").Replace(LookupString(36524), LookupString(17644)).Trim(new char[] { ',' });
                    // Type ids are replaced by their names from ChatTypeInfo, matching on
                    // LookupString(10750). Ids with no match are dropped, so an unknown id
                    // disappears from the cell instead of showing as raw text.
                    if (PublicData.ChatTypeInfo.Count > 0 && LrExtend.IsNotEmpty(LrExtend.ToObjectString(cpObj[LookupString(36480)])))
                    {
                        List<string> typeNames = new List<string>();
                        string[] types = LrExtend.ToObjectString(cpObj[LookupString(36480)]).Split(new string[] { LookupString(17644) }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string item in types)
                        {
                            for (int j = 0; j < PublicData.ChatTypeInfo.Count; j++)
                            {
                                if (item == LrExtend.ToObjectString(PublicData.ChatTypeInfo[j][LookupString(10750)]))
                                {
                                    typeNames.Add(LrExtend.ToObjectString(PublicData.ChatTypeInfo[j][LookupString(21288)]));
                                    break;
                                }
                            }
                        }
                        cpObj[LookupString(36480)] = LrExtend.ToListString(typeNames, LookupString(17644));
                    }
                    exportRows.Add(cpObj);
                }
            }
            Thread.Sleep(1000);
            // Twelve header texts, the same count as the keys set on each row above. The export
            // file name is passed last.
            bool exportResult = ExcelUtils.ExportToExcel(new List<string>()
            {
                LookupString(36532), LookupString(36540), LookupString(29644), LookupString(36552),
                LookupString(420), LookupString(36564), LookupString(36572), LookupString(36584),
                LookupString(36596), LookupString(36608), LookupString(36622), LookupString(36636)
            }, exportRows, "", "", exportFileName);
            // The callback gets LookupString(18762) when ExportToExcel returned true and
            // LookupString(1640) otherwise.
            mainFrm.Chromium.Browser.GetFrame("frameCenter").ExecuteJavaScript(LookupString(36648) + (exportResult ? LookupString(18762) : LookupString(1640)) + LookupString(1006));
        }

        /// <summary>
        /// Builds one page of the local chat query from the filter JSON and returns its rows, plus
        /// the total count through totalRows. Any error is logged and gives an empty array with
        /// totalRows 0.
        /// </summary>
        JArray QueryChatPage(string param, out int totalRows)
        {
            JArray ja = new JArray();
            totalRows = 0;
            try
            {
                JObject objMainPara = LrExtend.ToJObject(param, true);
                int pageSize = LrExtend.ToInt(objMainPara["pageSize"]);
                int pageIndex = LrExtend.ToInt(objMainPara["pageIndex"]);
                string caption = LrExtend.ToObjectString(objMainPara["caption"]);
                // The caption is split on LookupString(29598), and its first two non-empty pieces
                // are formatted into the SQL. With fewer than two pieces the indexing throws and
                // the method returns an empty page.
                string gotoName = caption.Split(new string[] { LookupString(29598) }, StringSplitOptions.RemoveEmptyEntries)[0];
                string usable = caption.Split(new string[] { LookupString(29598) }, StringSplitOptions.RemoveEmptyEntries)[1];
                string appid = LrExtend.ToObjectString(objMainPara["appid"]);
                string chatFilter = LrExtend.ToObjectString(objMainPara[LookupString(29608)]);
                string fanFilter1 = LrExtend.ToObjectString(objMainPara[LookupString(10716)]);
                int fanFlag = LrExtend.ToInt(objMainPara[LookupString(14632)]);
                string fanFilter2 = LrExtend.ToObjectString(objMainPara[LookupString(29644)]);
                string fanFilter3 = LrExtend.ToObjectString(objMainPara[LookupString(15102)]);
                string fanFilter4 = LrExtend.ToObjectString(objMainPara[LookupString(15538)]);
                string fanFilter5 = LrExtend.ToObjectString(objMainPara[LookupString(21318)]);
                string fanFilter6 = LrExtend.ToObjectString(objMainPara[LookupString(15496)]);
                string fanFilter7 = LrExtend.ToObjectString(objMainPara[LookupString(14676)]);
                string webPath = PublicClass.GetTordeLioDataPath(PublicData.SiteID + LookupString(11070),
                        PublicClass.ChatAndMsgDbFileName);

                // Each non-empty filter appends a text fragment. appid and chatFilter are escaped
                // with EscapeSql before they are joined in.
                string sqlwhere = "";
                if (LrExtend.IsNotEmpty(appid))
                {
                    sqlwhere += LookupString(29660) + EscapeSql(appid) + LookupString(11464);
                }
                if (LrExtend.IsNotEmpty(chatFilter))
                {
                    sqlwhere += LookupString(29688) + EscapeSql(chatFilter) + LookupString(29756);
                }
                // Users who are not admins get an extra clause built around PublicData.UserID,
                // which narrows the rows they see.
                if (!PublicData.IsAdmin)
                {
                    sqlwhere += LookupString(29766) + PublicData.UserID + LookupString(29922);
                }
                // Any non-empty fan text filter, or a fanFlag other than -1, triggers a fan lookup
                // with page 1 and page size 100000000, so matching fans come back in one page.
                // Their escaped LookupString(13400) values are joined into a list clause.
                if (LrExtend.IsNotEmpty(fanFilter5) || LrExtend.IsNotEmpty(fanFilter6) || LrExtend.IsNotEmpty(fanFilter4) || LrExtend.IsNotEmpty(fanFilter3)
                    || LrExtend.IsNotEmpty(fanFilter7) || LrExtend.IsNotEmpty(fanFilter2) || LrExtend.IsNotEmpty(fanFilter1) || fanFlag != -1)
                {
                    int fansCount;
                    DataTable fans = DaoFans.GetDataPager(out fansCount, 1, 100000000, appid, fanFilter1, fanFlag, fanFilter2, fanFilter3, fanFilter4, fanFilter5, fanFilter6, fanFilter7);
                    if (fans != null && fans.Rows.Count > 0)
                    {
                        sqlwhere += LookupString(29932) + LrExtend.ToListString(fans.AsEnumerable().Select(r => EscapeSql(r.Field<string>(LookupString(13400)))), LookupString(11454)) + LookupString(11464);
                    }
                }
                // The offset is (pageIndex - 1) * pageSize: pageIndex 3 with pageSize 20 gives
                // offset 40 and limit 20. The caption pieces and the where clause are passed
                // twice, once for the page query and once for the count query.
                string sql = string.Format(LookupString(29976), gotoName, usable, sqlwhere, (pageIndex - 1) * pageSize, pageSize, gotoName, usable, sqlwhere);
                DataSet ds = SQLiteDataHelper.Query("Data Source=" + webPath, sql);
                // The code expects at least two tables: the page rows first and the total count
                // second.
                if (ds != null && ds.Tables.Count >= 2)
                {
                    DataTable dt = ds.Tables[0];
                    DataTable dtCount = ds.Tables[1];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Three computed columns are added to each page row, and filled from the
                        // lookups that follow.
                        dt.Columns.Add(LookupString(30860), typeof(int));
                        dt.Columns.Add(LookupString(30882), typeof(int));
                        dt.Columns.Add(LookupString(30904), typeof(string));
                        // Messages and fans are each fetched once for the whole page, keyed by the
                        // page's session values and LookupString(27634) values, instead of with
                        // one query per row.
                        DataTable msgInfo = DaoChat.GetMsgInfoBySessionids(dt.AsEnumerable().Select(r => r.Field<string>(LookupString(26730))).ToList());
                        DataTable fansInfo = DaoFans.GetByWhere(LookupString(30930) + LrExtend.ToListString(dt.AsEnumerable().Select(r => EscapeSql(r.Field<string>(LookupString(27634)))), LookupString(11454)) + LookupString(11464));
                        foreach (DataRow item in dt.Rows)
                        {
                            if (msgInfo != null)
                            {
                                // Counts this session's messages whose LookupString(10734) field
                                // equals LookupString(18762) and, on the next line,
                                // LookupString(36876). A third column lists the distinct
                                // LookupString(10682) values joined by LookupString(30958). With
                                // no message table, the columns get 0, 0 and "".
                                item[LookupString(30860)] = msgInfo.AsEnumerable().Count(o => o.Field<string>(LookupString(10734)) == LookupString(18762) && o.Field<string>(LookupString(26730)) == LrExtend.ToObjectString(item[LookupString(26730)]));
                                item[LookupString(30882)] = msgInfo.AsEnumerable().Count(o => o.Field<string>(LookupString(10734)) == LookupString(36876) && o.Field<string>(LookupString(26730)) == LrExtend.ToObjectString(item[LookupString(26730)]));
                                item[LookupString(30904)] = LrExtend.ToListString(msgInfo.AsEnumerable().Where(o => o.Field<string>(LookupString(26730)) == LrExtend.ToObjectString(item[LookupString(26730)])).Select(o => o.Field<string>(LookupString(10682))).Distinct(), LookupString(30958));
                            }
                            else
                            {
                                item[LookupString(30860)] = 0;
                                item[LookupString(30882)] = 0;
                                item[LookupString(30904)] = "";
                            }
                            if (fansInfo == null)
                            {
                                continue;
                            }
                            // The DataTable filter is built by putting the row's
                            // LookupString(27634) value between LookupString(30964) and
                            // LookupString(11356), and only the first match is used.
                            DataRow[] fanRows = fansInfo.Select(LookupString(30964) + LrExtend.ToObjectString(item[LookupString(27634)]) + LookupString(11356));
                            if (fanRows.Length == 0)
                            {
                                continue;
                            }
                            string remark = LrExtend.ToObjectString(fanRows[0][LookupString(15472)]);
                            string nickname = LrExtend.ToObjectString(item[LookupString(10644)]);
                            // When the fan has a remark, the display becomes remark +
                            // LookupString(30984) + nickname + LookupString(1006); otherwise the
                            // nickname stays as it is.
                            item[LookupString(10644)] = LrExtend.IsNotEmpty(remark) ? remark + LookupString(30984) + nickname + LookupString(1006) : nickname;
                        }
                        // The table is serialized to a JSON string and parsed back, so the rows
                        // reach callers as JSON objects that carry the added columns.
                        ja = LrExtend.ToJArray(LrExtend.ToJsonStrWithDeraultWay<DataTable>(dt), false);
                        // The total is read from the first cell of the second table, and only when
                        // the page has rows, so an empty page reports 0.
                        totalRows = LrExtend.ToIntZero(dtCount.Rows[0][0]);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "查询导出用户列表");
            }

            return ja;
        }
    }
}
