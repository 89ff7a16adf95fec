/*
 * Bridges a chat page hosted in Chromium and a local cache of conversations, so the page can send
 * messages, poll for and page through conversations, load history and close a conversation. Each
 * JavaScript function registered in the constructor validates its first argument and queues work
 * on the thread pool. The worker parses that JSON, calls a DaoTalk method, and merges the results
 * into the shared AsApplication.TalkList pool where the code does so. It then replies by running a
 * named callback in the "main-iframe" frame. Because the workers share the pool and run on pool
 * threads, two page calls can touch it at the same time, and replies may arrive in a different
 * order from the calls.
 */
using Chromium.Remote.Event;
using MivoLia.Codes.Common;
using MivoLia.Codes.Dal;
using MivoLia.Codes.Pool;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MivoLia.Codes.Bal
{
    /// <summary>
    /// 网页客服对象
    /// </summary>
    public class CefAsyncTalk : JSObject
    {
        /// <summary>
        /// Leaves m_ParentForm unset; every Async* worker reaches the browser through that field,
        /// so only instances built by the other constructor can deliver callbacks.
        /// </summary>
        internal CefAsyncTalk()
        {
        }

        /// <summary>
        /// Form whose Chromium browser owns the "main-iframe" frame that receives every result
        /// callback.
        /// </summary>
        frmMain m_ParentForm;
        /// <summary>
        /// Registers six functions on this JSObject; the page calls them by these names with one
        /// JSON string argument each.
        /// </summary>
        public CefAsyncTalk(frmMain parentForm)
        {
            m_ParentForm = parentForm;

            //发送客服消息
            this.AddFunction("SendMsgData").Execute += new CfrV8HandlerExecuteEventHandler(SendMsgData);

            //异步获取对话列表数据
            this.AddFunction("GetTalkData").Execute += new CfrV8HandlerExecuteEventHandler(GetTalkData);

            //获取对话列表更多消息
            this.AddFunction("GetTalkDataMore").Execute += new CfrV8HandlerExecuteEventHandler(GetTalkDataMore);

            //获取对话的点击数据
            this.AddFunction("GetTalkClickData").Execute += new CfrV8HandlerExecuteEventHandler(GetTalkClickData);

            //根据最小滚动条的长度获取历史记录
            this.AddFunction("GetMoreHistory").Execute += new CfrV8HandlerExecuteEventHandler(GetMoreHistory);

            //完成对话
            this.AddFunction("DoneTalk").Execute += new CfrV8HandlerExecuteEventHandler(DoneTalk);
        }

        #region 发送消息

        /// <summary>
        /// 发送客服消息
        /// </summary>
        private void SendMsgData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // With no argument or a non-string first argument the call is dropped before queueing,
            // so the page gets no callback at all.
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            // Queued so the V8 handler returns at once; the result comes back later through
            // AsyncSendMsgDataFunc in the page.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSendMsgDataFunc), para);
        }

        /// <summary>
        /// 发送客服消息
        /// </summary>
        /// <param name="para"></param>
        private void AsyncSendMsgDataFunc(object para)
        {
            // Stays empty if anything throws before the server replies; ToJsonLiteral then yields
            // "", and the page callback runs with no argument.
            string json = "";
            try
            {
                // Reads msgid, talkid, smgtype, content, openid and oname from the page payload.
                JObject jsonObj = JObject.Parse(para.ToString());

                string msgId = (string)ConvertTo.ToObjectString(jsonObj["msgid"]);
                string talkId = (string)ConvertTo.ToObjectString(jsonObj["talkid"]);
                string msgType = (string)ConvertTo.ToObjectString(jsonObj["smgtype"]);

                //发送前将表情转换回文本
                string sendContent = (string)(DouYinKFHelper.ReplaceHtmlToFace(jsonObj["content"].ToString()));
                // The old content must be removed first, because JObject.Add throws when the
                // property already exists.
                jsonObj.Remove("content");
                jsonObj.Add("content", sendContent);

                // The payload sent to the server carries the text form of faces produced by
                // ReplaceHtmlToFace.
                json = (string)DaoTalk.GetSendMsgData(jsonObj.ToString());

                JObject jsonRet = (JObject)JsonConvert.DeserializeObject(json);

                // Any value other than the text "False" counts as success; a reply without
                // "success" throws here and ends in the catch, so nothing is cached.
                bool isSuccess = jsonRet["success"].ToString() != "False";
                if (isSuccess)
                {
                    // Converts the sent text back to the HTML form, so the cached message matches
                    // what the page renders for received messages.
                    string mContent = (string)(DouYinKFHelper.ReplaceFaceToHtml(jsonObj["content"] != null ? jsonObj["content"].ToString() : ""));

                    PoolChatMsgItem item = new PoolChatMsgItem();

                    item.Cid = (string)ConvertTo.ToObjectString(jsonObj["openid"]);
                    item.Sid = "";
                    item.MsgID = msgId;
                    // Outgoing messages are cached with Source Customer and an empty Sid, as the
                    // payload carries neither a sender id nor a source.
                    item.Source = EnummMsgSource.Customer;
                    // The local clock gives both CreateTime and Ticks, not the server, so this
                    // item's ordering follows this machine's time.
                    item.CreateTime = ConvertTo.ToDateTime(DateTime.Now);

                    // The page sends type names here ("card", "image"); any other value, including
                    // a missing one, is stored as Text.
                    if (msgType == "card")
                    {
                        item.MsgType = EnumMsgType.Card;
                    }
                    else if (msgType == "image")
                    {
                        item.MsgType = EnumMsgType.Image;
                    }
                    else
                    {
                        item.MsgType = EnumMsgType.Text;
                    }

                    item.Content = (string)ConvertTo.ToObjectString(mContent);
                    item.Oname = (string)ConvertTo.ToObjectString(jsonObj["oname"]);
                    item.Ticks = DateTime.Now.Ticks.ToString();

                    PoolTalkList list = (PoolTalkList)AsApplication.TalkList;
                    // Only a successful send reaches the pool, filed under the talkid from the
                    // page.
                    list.SaveMessage(talkId, item);
                }
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("客服发送消息：" + es.Message);
            }

            // Runs on success, on failure and after an exception, so the page always hears back
            // once the worker has started.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncSendMsgDataFunc(" + ToJsonLiteral(json) + ")");
        }

        /// <summary>
        /// 将服务端返回的文本转换为脚本参数（JSON字面量）
        /// </summary>
        private static string ToJsonLiteral(string raw)
        {
            // Empty or whitespace text gives "", which makes the generated call take no argument.
            if (string.IsNullOrWhiteSpace(raw))
                return "";

            try
            {
                // Parses and re-serialises in compact form so the reply becomes a valid script
                // expression; for example raw {"success": true} with a line break becomes
                // {"success":true}.
                return JToken.Parse(raw).ToString(Formatting.None);
            }
            catch (Exception)
            {
                // Text that is not JSON becomes the script literal null, so the page call still
                // runs.
                return "null";
            }
        }

        #endregion

        #region 获取信息数据

        /// <summary>
        /// 获取信息数据
        /// </summary>
        private void GetTalkData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetTalkDataFunc), para);
        }

        /// <summary>
        /// 获取信息数据
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetTalkDataFunc(object para)
        {
            // Raw reply of the talk list request, kept outside the try only for scope.
            string nextjson = "";
            // If an exception occurs before talklist is set, this empty object is what the page
            // callback receives.
            JObject json = new JObject();
            JArray newjsonarr = new JArray();
            JArray jsonarr = new JArray();

            try
            {
                // Set to 1 when the server talk at index i already exists in the pool; reset for
                // each server entry.
                int haschat = 0;
                JObject jsonobj = JObject.Parse(para.ToString());
                // Ticks value the page sends back; it later selects which talks and messages go
                // into the reply.
                long ticks = ConvertTo.ToLong(jsonobj["maxticksjs"]);
                string talkid = (string)ConvertTo.ToObjectString(jsonobj["talkid"]);

                // An openid from the page that, when present, picks the talk to open instead of
                // talkid.
                string curopenid = (string)ConvertTo.ToObjectString(jsonobj["m_OpenidFromFan"]);

                // The request is keyed on the largest Ticks already cached, and GetMaxTick gives 0
                // on an empty pool.
                long maxtick = this.GetMaxTick();
                nextjson = (string)(DaoTalk.GetTalkList(maxtick));

                JObject nextobj = (JObject)JsonConvert.DeserializeObject(nextjson);
                // Success here is nested under data, unlike the top-level flag of the send reply.
                if (nextobj["data"]["success"].ToString() != "False")
                {
                    JArray nextarr = JArray.Parse(nextobj["data"]["list"]["talklist"].ToString());

                    for (int i = 0; i < nextarr.Count; i++)
                    {
                        haschat = 0;
                        // Re-read on every outer pass, so a talk added by an earlier pass is
                        // matched rather than added twice when the server repeats an id.
                        List<PoolTalkItem> item = ((PoolTalkList)AsApplication.TalkList).GetTalkListAll();

                        foreach (PoolTalkItem talkitem in item)
                        {
                            if ((string)(talkitem.ID) == (string)ConvertTo.ToObjectString(nextarr[i]["id"]))
                            {
                                haschat = 1;

                                string lastmsgold = (string)DouYinKFHelper.ReplaceFaceToHtml(nextarr[i]["lastmsg"] == null ? "" : nextarr[i]["lastmsg"].ToString());

                                // A last message starting with "{" is treated as JSON and replaced
                                // by its resource_url; if that key is missing the ToString call
                                // throws and the whole refresh ends in the catch.
                                if (lastmsgold.Length > 0 && lastmsgold.Substring(0, 1) == "{")
                                {
                                    JObject objlastmsgold = (JObject)JsonConvert.DeserializeObject(lastmsgold);
                                    lastmsgold = (string)(objlastmsgold["resource_url"].ToString());
                                }

                                // Only the summary fields are refreshed on a known talk; OpenId,
                                // NickName, Avatar and Genter keep their first values.
                                talkitem.LastMsg = (string)ConvertTo.ToObjectString(lastmsgold);
                                talkitem.LastVisitTime = (string)ConvertTo.ToObjectString(nextarr[i]["lastvisittime"]);
                                talkitem.VisitTotal = ConvertTo.ToInt(nextarr[i]["visittotal"]);
                                talkitem.Ticks = (string)ConvertTo.ToObjectString(nextarr[i]["ticks"]);
                                talkitem.Dy_Name = AsApplication.DouYinAccountList.GetName(nextarr[i]["dy_openid"].ToString());

                                // A serialised empty array is exactly "[]", so talks with no new
                                // messages skip parsing.
                                if (nextarr[i]["msglist"].ToString() != "[]")
                                {
                                    JArray msgarr = JArray.Parse(nextarr[i]["msglist"].ToString());

                                    for (int j = 0; j < msgarr.Count; j++)
                                    {
                                        string msg = (string)DouYinKFHelper.ReplaceFaceToHtml(msgarr[j]["content"] == null ? "" : msgarr[j]["content"].ToString());

                                        //已存在的消息只更新，不存在时才添加
                                        bool isNewMsg = !talkitem.Messages.Update(
                                            (string)ConvertTo.ToObjectString(msgarr[j]["msgid"]),
                                            (string)ConvertTo.ToObjectString(msgarr[j]["ticks"]),
                                            (string)ConvertTo.ToObjectString(msgarr[j]["sid"]),
                                            (string)ConvertTo.ToObjectString(msg));

                                        // Only messages that Update did not find are unpacked and
                                        // added.
                                        if (isNewMsg)
                                        {
                                            if (msg.Length > 0 && msg.Substring(0, 1) == "{")
                                            {
                                                JObject objmsg = (JObject)JsonConvert.DeserializeObject(msg);
                                                msg = (string)(objmsg["resource_url"].ToString());
                                            }

                                            PoolChatMsgItem chatMsgItem = new PoolChatMsgItem();
                                            chatMsgItem.Cid = (string)ConvertTo.ToObjectString(msgarr[j]["cid"]);
                                            chatMsgItem.Sid = (string)ConvertTo.ToObjectString(msgarr[j]["sid"]);
                                            chatMsgItem.MsgID = (string)ConvertTo.ToObjectString(msgarr[j]["msgid"]);
                                            // msgsource must be a numeric string; int.Parse throws
                                            // on anything else, which aborts the whole refresh.
                                            chatMsgItem.Source = (EnummMsgSource)(int.Parse((string)ConvertTo.ToObjectString(msgarr[j]["msgsource"])));
                                            chatMsgItem.CreateTime = (ConvertTo.ToDateTime(msgarr[j]["createtime"]));

                                            // The server uses numeric codes: 4 is Card, 1 is
                                            // Image, and every other value, including a missing
                                            // one, is Text.
                                            if (ConvertTo.ToInt(msgarr[j]["msgtype"]) == 4)
                                            {
                                                chatMsgItem.MsgType = (EnumMsgType.Card);
                                            }
                                            else if (ConvertTo.ToInt(msgarr[j]["msgtype"]) == 1)
                                            {
                                                chatMsgItem.MsgType = (EnumMsgType.Image);
                                            }
                                            else
                                            {
                                                chatMsgItem.MsgType = (EnumMsgType.Text);
                                            }
                                            chatMsgItem.Content = (string)ConvertTo.ToObjectString(msg);
                                            chatMsgItem.Oname = (string)ConvertTo.ToObjectString(msgarr[j]["oname"]);
                                            chatMsgItem.Ticks = (string)ConvertTo.ToObjectString(msgarr[j]["ticks"]);
                                            talkitem.Messages.Add((PoolChatMsgItem)(chatMsgItem));
                                        }
                                    }
                                }
                            }
                        }

                        // No cached talk had this id, so a full PoolTalkItem is built from the
                        // server entry.
                        if (haschat == 0)
                        {
                            string lastmsg = (string)DouYinKFHelper.ReplaceFaceToHtml(nextarr[i]["lastmsg"] == null ? "" : nextarr[i]["lastmsg"].ToString());

                            if (lastmsg.Length > 0 && lastmsg.Substring(0, 1) == "{")
                            {
                                JObject objlastmsg = (JObject)JsonConvert.DeserializeObject(lastmsg);
                                // For a new talk a JSON last message is unpacked only when
                                // message_type is "emoji"; other JSON stays as raw text.
                                if ((string)(objlastmsg["message_type"].ToString()) == "emoji")
                                {
                                    lastmsg = (string)(objlastmsg["resource_url"].ToString());
                                }
                            }

                            PoolTalkItem talkItem = new PoolTalkItem();

                            talkItem.ID = (string)ConvertTo.ToObjectString(nextarr[i]["id"]);
                            talkItem.OpenId = (string)ConvertTo.ToObjectString(nextarr[i]["openid"]);
                            talkItem.Dy_Openid = (string)ConvertTo.ToObjectString(nextarr[i]["dy_openid"]);
                            talkItem.NickName = (string)ConvertTo.ToObjectString(nextarr[i]["nickname"]);
                            talkItem.Avatar = (string)ConvertTo.ToObjectString(nextarr[i]["avatar"]);
                            talkItem.LastMsg = (string)ConvertTo.ToObjectString(lastmsg);
                            talkItem.LastVisitTime = (string)ConvertTo.ToObjectString(nextarr[i]["lastvisittime"]);
                            talkItem.VisitTotal = (ConvertTo.ToInt(nextarr[i]["visittotal"]));
                            talkItem.Genter = (ConvertTo.ToInt(nextarr[i]["gender"]));
                            talkItem.Ticks = (string)ConvertTo.ToObjectString(nextarr[i]["ticks"]);
                            talkItem.Dy_Name = AsApplication.DouYinAccountList.GetName(nextarr[i]["dy_openid"].ToString());

                            if (nextarr[i]["msglist"].ToString() != "[]")
                            {
                                JArray arr = JArray.Parse(nextarr[i]["msglist"].ToString());

                                for (int j = 0; j < arr.Count; j++)
                                {
                                    string msg = (string)DouYinKFHelper.ReplaceFaceToHtml(arr[j]["content"] == null ? "" : arr[j]["content"].ToString());
                                    // Message content starting with "{" is unpacked to
                                    // resource_url unless it begins with the card_id or media_i
                                    // prefix checked below; those are kept whole so the page can
                                    // read their fields.
                                    if (msg.Length > 0 && msg.Substring(0, 1) == "{")
                                    {
                                        if ((msg.Substring(0, 9) != "{\"card_id")
                                            && (msg.Substring(0, 9) != "{\"media_i"))
                                        {
                                            JObject objmsg = (JObject)JsonConvert.DeserializeObject(msg);
                                            msg = (string)(objmsg["resource_url"].ToString());
                                        }
                                    }

                                    PoolChatMsgItem chatMsgItem = new PoolChatMsgItem();
                                    chatMsgItem.Cid = (string)ConvertTo.ToObjectString(arr[j]["cid"]);
                                    chatMsgItem.Sid = (string)ConvertTo.ToObjectString(arr[j]["sid"]);
                                    chatMsgItem.MsgID = (string)ConvertTo.ToObjectString(arr[j]["msgid"]);
                                    // Same numeric msgsource rule as for known talks; one bad
                                    // value drops the rest of the batch into the catch.
                                    chatMsgItem.Source = (EnummMsgSource)(int.Parse((string)ConvertTo.ToObjectString(arr[j]["msgsource"])));
                                    chatMsgItem.CreateTime = (ConvertTo.ToDateTime(arr[j]["createtime"]));

                                    if (ConvertTo.ToInt(arr[j]["msgtype"]) == 4)
                                    {
                                        chatMsgItem.MsgType = (EnumMsgType.Card);
                                    }
                                    else if (ConvertTo.ToInt(arr[j]["msgtype"]) == 1)
                                    {
                                        chatMsgItem.MsgType = (EnumMsgType.Image);
                                    }
                                    else
                                    {
                                        chatMsgItem.MsgType = (EnumMsgType.Text);
                                    }
                                    chatMsgItem.Content = (string)ConvertTo.ToObjectString(msg);
                                    chatMsgItem.Oname = (string)ConvertTo.ToObjectString(arr[j]["oname"]);
                                    chatMsgItem.Ticks = (string)ConvertTo.ToObjectString(arr[j]["ticks"]);
                                    talkItem.Messages.Add((PoolChatMsgItem)(chatMsgItem));
                                }
                            }

                            ((PoolTalkList)(AsApplication.TalkList)).Add((PoolTalkItem)(talkItem));
                        }
                    }

                    // Reply list built from the pool for the page's maxticksjs value, which
                    // includes talks merged above.
                    List<PoolTalkItem> item2 = ((PoolTalkList)AsApplication.TalkList).GetTalkList(ticks);

                    if (item2.Count > 0)
                    {
                        // With the placeholder talkid "-1" and no openid, the first talk in the
                        // list becomes the selected one.
                        if ((string)(talkid) == "-1" && (string)(curopenid) == "")
                        {
                            talkid = (string)(item2[0].ID);
                        }

                        // A non-empty openid overrides talkid; if several talks share that openid,
                        // the last one in the list wins.
                        if ((string)(curopenid) != "")
                        {
                            for (int i = 0; i < item2.Count; i++)
                            {
                                if ((string)((item2[i]).OpenId) == (string)(curopenid))
                                {
                                    talkid = (string)((item2[i]).ID);
                                }
                            }
                        }

                        // Every talk goes into the reply, but only the selected one gets a
                        // msglist.
                        foreach (PoolTalkItem talkItem in item2)
                        {
                            JObject objtalktemp = (JObject)talkItem.GetJson();
                            if ((string)(talkItem.ID) == (string)(talkid))
                            {
                                // Cached messages for the selected talk, filtered by the page's
                                // ticks and the talk's openid.
                                List<PoolChatMsgItem> list2 = talkItem.Messages.GetListByTick(ticks, (string)(talkItem.OpenId));
                                if ((int)(list2.Count) > 0)
                                {
                                    foreach (PoolChatMsgItem item3 in list2)
                                    {
                                        JObject objtemp = (JObject)item3.GetJson();
                                        jsonarr.Add((JObject)(objtemp));
                                    }
                                }
                                else
                                {
                                    // History is fetched only when the talk has no cached messages
                                    // at all; a talk with cached but older messages gets an empty
                                    // msglist.
                                    if (talkItem.Messages.Count == 0)
                                    {
                                        string nextmsg = "";
                                        JObject jsonobjnex = JObject.Parse(para.ToString());

                                        // The page payload must not already contain bisid, month,
                                        // tick, pagesize or openid, because JObject.Add throws on
                                        // a duplicate key.
                                        jsonobjnex.Add("bisid", AsApplication.Siteid.ToString());
                                        jsonobjnex.Add("month", DateTime.Now.ToString("yyyyMM"));
                                        jsonobjnex.Add("tick", "");
                                        // Asks for the five latest messages of the current yyyyMM
                                        // month, with an empty tick as the starting point.
                                        jsonobjnex.Add("pagesize", 5);
                                        jsonobjnex.Add("openid", objtalktemp["openid"]);

                                        nextmsg = (string)(DaoTalk.GetMoreHistory(jsonobjnex.ToString()));

                                        JObject _jsonobjnex = (JObject)JsonConvert.DeserializeObject(nextmsg);

                                        JArray nextarr2 = JArray.Parse(_jsonobjnex["data"]["msgs"].ToString());

                                        // Sorts by createtime as text with the default string
                                        // comparer, so the order is chronological only if the
                                        // server's time text sorts that way.
                                        JArray jsonarrNew = new JArray(nextarr2.OrderBy(obj => (string)(obj["createtime"])));//根据时间排序

                                        for (int i = 0; i < jsonarrNew.Count; i++)
                                        {
                                            jsonarr.Add(jsonarrNew[i]);
                                        }
                                    }
                                }

                                // jsonarr is shared across the loop; only the talk whose id equals
                                // talkid has it attached.
                                objtalktemp.Add("msglist", jsonarr);
                            }

                            // Each talk object from GetJson is added whether or not it was
                            // selected.
                            newjsonarr.Add((JObject)(objtalktemp));
                        }
                    }

                    // An empty pool list still gives an empty talklist array, not "false".
                    json["talklist"] = (JArray)newjsonarr;
                }
                else
                {
                    // A failed server reply is reported as the string "false" rather than an
                    // array.
                    json["talklist"] = "false";
                }
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("获取视频信息表格：" + es.Message);
            }

            // The JObject's JSON text is used as a script object literal; after an exception the
            // callback gets the empty object.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncGetTalkFuncCallBack(" + json + ")");
        }

        #endregion

        #region 获取对应chatid的信息

        /// <summary>
        /// 获取对话列表中最大的ticks值
        /// </summary>
        /// <returns></returns>
        public long GetMaxTick()//长整型数
        {
            // Scans the whole pool, so the cost grows with the number of cached talks.
            List<PoolTalkItem> item = ((PoolTalkList)AsApplication.TalkList).GetTalkListAll();

            // Starting at 0 means an empty pool returns 0.
            long globalticks = 0;

            //获取到对话中最大的ticks值
            foreach (PoolTalkItem talkitem in item)
            {
                // Each talk's Ticks must be a numeric string; long.Parse throws otherwise, and the
                // exception reaches the caller.
                long sontick = long.Parse((string)(talkitem.Ticks));
                // Keeps the running maximum; for Ticks "5", "12" and "9" the result is 12.
                globalticks = (long)(sontick > globalticks ? sontick : globalticks);
            }

            return globalticks;
        }

        /// <summary>
        /// 获取信息数据
        /// </summary>
        private void GetTalkClickData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetTalkClickDataFunc), para);
        }

        /// <summary>
        /// 获取信息数据
        /// </summary>
        /// <param name="para"></param>
        private void AsyncGetTalkClickDataFunc(object para)
        {
            // Empty object sent when an exception occurs before talklist is set.
            JObject json = new JObject();
            JArray newjsonarr = new JArray();
            JArray msgjsonarr = new JArray();
            // Stays true until a pool talk matches talkid, and then triggers the history fallback
            // below.
            bool hasnew = true;
            // Sent as a bare script boolean: "true" means messages came from the pool, "false"
            // means they came from the history request.
            string hasnewstr = "true";

            try
            {
                JObject jsonobj = JObject.Parse(para.ToString());
                string talkid = (string)ConvertTo.ToObjectString(jsonobj["talkid"]);

                // Ticks 0 passes no lower bound the way GetTalkData's ticks would, so the click
                // path works on the full list this call returns.
                List<PoolTalkItem> item = ((PoolTalkList)AsApplication.TalkList).GetTalkList(0);

                if (item.Count > 0)
                {
                    // As in GetTalkData, "-1" opens the first talk in the list.
                    if ((string)(talkid) == "-1")
                    {
                        talkid = (string)(item[0].ID);
                    }

                    foreach (PoolTalkItem talkItem in item)
                    {
                        if (((string)(talkItem.ID)) == ((string)(talkid)))
                        {
                            JObject objtalktemp = (JObject)talkItem.GetJson();
                            // Ticks 0 asks for the talk's cached messages without a lower bound.
                            List<PoolChatMsgItem> list = talkItem.Messages.GetListByTick(0, (string)(talkItem.OpenId));
                            if ((int)(list.Count) > 0)
                            {
                                foreach (PoolChatMsgItem chatMsgItem in list)
                                {
                                    JObject objtemp = (JObject)(chatMsgItem).GetJson();
                                    msgjsonarr.Add((JObject)(objtemp));
                                }

                                hasnewstr = "true";
                            }
                            else
                            {
                                // No cached messages: five messages of the current month are
                                // fetched. Unlike GetTalkData, no openid is added, so the request
                                // carries the page payload's own fields.
                                string nextmsg = "";
                                // The page payload is parsed again so the added keys don't alter
                                // jsonobj.
                                JObject jsonobjnex = JObject.Parse(para.ToString());

                                jsonobjnex.Add("bisid", AsApplication.Siteid.ToString());
                                jsonobjnex.Add("month", DateTime.Now.ToString("yyyyMM"));
                                jsonobjnex.Add("tick", "");
                                jsonobjnex.Add("pagesize", 5);

                                nextmsg = (string)(DaoTalk.GetMoreHistory(jsonobjnex.ToString()));

                                JObject _jsonobjnex = (JObject)JsonConvert.DeserializeObject(nextmsg);

                                // The server must return data.msgs; without it ToString throws and
                                // the page receives an empty object.
                                JArray nextarr = JArray.Parse(_jsonobjnex["data"]["msgs"].ToString());

                                for (int i = 0; i < nextarr.Count; i++)
                                {
                                    msgjsonarr.Add(nextarr[i]);
                                }

                                // Tells the page these messages came from history.
                                hasnewstr = "false";
                            }

                            objtalktemp.Add("msglist", msgjsonarr);

                            newjsonarr.Add((JObject)objtalktemp);

                            // Marks that talkid matched a pool talk, which suppresses the fallback
                            // below.
                            hasnew = false;
                        }
                    }

                    // The fallback runs for the literal id "talktempid830" or when no pool talk
                    // matched. It only runs when the pool list is non-empty, so an empty pool
                    // gives an empty talklist.
                    if (((string)(talkid) == "talktempid830") || hasnew)
                    {
                        // The fallback entry holds only msglist, with none of the talk fields that
                        // GetJson supplies.
                        JObject objtalktemp = new JObject();

                        string nextmsg = "";
                        JObject jsonobjnex = JObject.Parse(para.ToString());

                        jsonobjnex.Add("bisid", AsApplication.Siteid.ToString());
                        jsonobjnex.Add("month", DateTime.Now.ToString("yyyyMM"));
                        jsonobjnex.Add("tick", "");
                        // Same payload rules as above; a duplicate key from the page makes Add
                        // throw.
                        jsonobjnex.Add("pagesize", 5);

                        nextmsg = (string)(DaoTalk.GetMoreHistory(jsonobjnex.ToString()));

                        JObject _jsonobjnex = (JObject)JsonConvert.DeserializeObject(nextmsg);

                        JArray nextarr = JArray.Parse(_jsonobjnex["data"]["msgs"].ToString());

                        for (int i = 0; i < nextarr.Count; i++)
                        {
                            msgjsonarr.Add(nextarr[i]);
                        }

                        // msgjsonarr is the same array the matched-talk branch may have filled, so
                        // both entries then carry the same messages.
                        objtalktemp.Add("msglist", msgjsonarr);

                        newjsonarr.Add((JObject)objtalktemp);
                    }
                }

                json["talklist"] = (JArray)newjsonarr;
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("获取视频信息表格：" + es.Message);
            }

            // Two arguments: the talklist object and the boolean text from hasnewstr.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncGetTalkClickFuncCallBack(" + json + "," + hasnewstr + ")");
        }

        #endregion

        #region 根据最小滚动条的长度获取历史记录

        /// <summary>
        /// 获取信息数据
        /// </summary>
        private void GetMoreHistory(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetMoreHistoryDataFunc), para);
        }

        /// <summary>
        /// Forwards the page payload, with the site id and current month added, to the history
        /// request. The whole server reply is returned under talklist.
        /// </summary>
        private void AsyncGetMoreHistoryDataFunc(object para)
        {
            // Raw history reply from the server.
            string jsonstr = "";
            JObject json = new JObject();
            try
            {
                JObject jsonobj = JObject.Parse(para.ToString());

                // The payload must not already hold bisid or month, because JObject.Add throws on
                // duplicates and the page then gets an empty object.
                jsonobj.Add("bisid", AsApplication.Siteid.ToString());
                jsonobj.Add("month", DateTime.Now.ToString("yyyyMM"));

                jsonstr = (string)(DaoTalk.GetMoreHistory(jsonobj.ToString()));

                // The reply is not checked for success; the page reads whatever the server sent.
                JObject jsonret = (JObject)JsonConvert.DeserializeObject(jsonstr);

                json["talklist"] = jsonret;
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("获取视频信息表格：" + es.Message);
            }

            // On any exception the page receives an empty object, without talklist.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncGetMoreHistoryFuncCallBack(" + json + ")");
        }

        #endregion

        #region 获取对话列表更多消息
        /// <summary>
        /// 获取信息数据
        /// </summary>
        private void GetTalkDataMore(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetTalkDataMoreFunc), para);
        }

        /// <summary>
        /// Loads an older page of talks below the page's smallest ticks and caches the ones not yet
        /// known. The page receives the server's array unchanged.
        /// </summary>
        private void AsyncGetTalkDataMoreFunc(object para)
        {
            JObject json = new JObject();
            // Despite its name, this flag is set when the server talk's id is already in the pool,
            // and only talks left false are added.
            bool isnew = false;
            string jsonstr = "";

            try
            {
                JObject jsonobj = JObject.Parse(para.ToString());
                // Smallest Ticks the page holds; the next page of talks is requested below it.
                long ticks = ConvertTo.ToLong(jsonobj["minticksjs"]);

                if (ticks == 0)
                    ticks = DateTime.Now.Ticks;

                jsonstr = (string)DaoTalk.GetTalkListTenMore(ticks);

                JObject jsonret = (JObject)JsonConvert.DeserializeObject(jsonstr);

                // Success flag nested under data, as in GetTalkData.
                if (jsonret["data"]["success"].ToString() != "False")
                {
                    JArray arr = JArray.Parse(jsonret["data"]["list"]["talklist"].ToString());

                    for (int i = 0; i < arr.Count; i++)
                    {
                        isnew = false;
                        // Re-read each pass so a talk added earlier in this loop is seen as
                        // existing.
                        List<PoolTalkItem> item = ((PoolTalkList)AsApplication.TalkList).GetTalkListAll();

                        foreach (PoolTalkItem talkitem in item)
                        {
                            if ((string)(talkitem.ID) == (string)ConvertTo.ToObjectString(arr[i]["id"]))
                            {
                                isnew = true;
                            }
                        }

                        if (!isnew)
                        {
                            string lastmsg = (string)DouYinKFHelper.ReplaceFaceToHtml(arr[i]["lastmsg"] == null ? "" : arr[i]["lastmsg"].ToString());

                            // Here any JSON last message is unpacked to resource_url regardless of
                            // message_type, unlike GetTalkData's new-talk path.
                            if (lastmsg.Length > 0 && lastmsg.Substring(0, 1) == "{")
                            {
                                JObject objlastmsg = (JObject)JsonConvert.DeserializeObject(lastmsg);

                                lastmsg = (string)(objlastmsg["resource_url"].ToString());
                            }

                            // Only summary fields are cached; messages are not taken from this
                            // reply, so GetTalkClickData later falls back to history for these
                            // talks.
                            PoolTalkItem talkItem = new PoolTalkItem();

                            talkItem.ID = (string)ConvertTo.ToObjectString(arr[i]["id"]);
                            talkItem.OpenId = (string)ConvertTo.ToObjectString(arr[i]["openid"]);
                            talkItem.Dy_Openid = (string)ConvertTo.ToObjectString(arr[i]["dy_openid"]);
                            talkItem.NickName = (string)ConvertTo.ToObjectString(arr[i]["nickname"]);
                            talkItem.Avatar = (string)ConvertTo.ToObjectString(arr[i]["avatar"]);
                            talkItem.LastMsg = (string)ConvertTo.ToObjectString(lastmsg);
                            talkItem.LastVisitTime = (string)ConvertTo.ToObjectString(arr[i]["lastvisittime"]);
                            talkItem.VisitTotal = (ConvertTo.ToInt(arr[i]["visittotal"]));
                            talkItem.Genter = (ConvertTo.ToInt(arr[i]["gender"]));
                            talkItem.Ticks = (string)ConvertTo.ToObjectString(arr[i]["ticks"]);
                            talkItem.Dy_Name = AsApplication.DouYinAccountList.GetName(arr[i]["dy_openid"].ToString());
                            ((PoolTalkList)AsApplication.TalkList).Add((PoolTalkItem)talkItem);
                        }
                    }

                    // The server array is sent as is, so the page sees the raw lastmsg, not the
                    // unpacked value cached above.
                    json["talklist"] = (JArray)arr;
                }
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("获取更多对话列表信息：" + es.Message);
            }

            // A failed or throwing request leaves the object without talklist, so the page must
            // handle that key being absent.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncGetTalkDataMoreFuncCallBack(" + json + ")");
        }
        #endregion

        #region 完成对话

        /// <summary>
        /// 完成对话
        /// </summary>
        private void DoneTalk(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments.Length == 0 || e.Arguments[0].StringValue == null)
                return;

            string para = e.Arguments[0].StringValue.ToString();

            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncDoneTalkDataFunc), para);
        }

        /// <summary>
        /// Sends the page payload to DoneTalk and returns the server's reply to the page.
        /// </summary>
        private void AsyncDoneTalkDataFunc(object para)
        {
            string jsonstr = "";

            try
            {
                // Parsed only to reject malformed JSON: a parse error skips the server call and
                // leaves jsonstr empty.
                JObject jsonobj = JObject.Parse(para.ToString());

                // The original string is forwarded unchanged, not a re-serialised copy.
                jsonstr = (string)(DaoTalk.DoneTalk(para.ToString()));
            }
            catch (Exception es)
            {
                ErrorLog.AddLog("处理未处理私信：" + es.Message);
            }

            // An empty reply becomes a call with no argument, and non-JSON text becomes null.
            m_ParentForm.Chromium.Browser.GetFrame("main-iframe")
                 .ExecuteJavaScript("AsyncDoneTalkFuncCallBack(" + ToJsonLiteral(jsonstr) + ")");
        }
        #endregion
    }
}
