/*
 * Exposes a DeleteHistory function to the embedded Chromium page that asks the server to delete
 * chat history and then deletes the matching local records. The constructor registers the handler.
 * Each call posts the delete condition to the server's Pdm/DeleteHistory endpoint. Only when the
 * "success" response header equals "success" does it call the data layer, and only if rows were
 * removed does it log the operation and send a WeChat push. Whatever the outcome, a message and
 * type are sent back to the page's MsgHandlerFrm frame in the finally block.
 */
using System;
using Net.HtmlUI.ChromiumCore;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Services.ServicesInterfaces;
using HistoryRecord.Common;
using Newtonsoft.Json;
using HistoryRecord.Model.Jsons.DeleteHistory;
using HistoryRecord.Common.Http;
using System.IO;
using HistoryRecord.Model.Enum;
using HistoryRecord.Common.WechatMP;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    class DeleteHistoryBLL : JSObject
    {
        /// <summary>
        /// Holds the parent HistoryFrm as Object, so every use casts it back to HistoryFrm.
        /// </summary>
        Object pForm = null;
        readonly Object _iDal;

        /// <summary>
        /// 删除聊天记录业务逻辑
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="iDal">数据库操作接口</param>
        internal DeleteHistoryBLL(HistoryFrm parentForm, IDal iDal)
        {
            pForm = parentForm;
            // Makes DeleteHistory callable from page JavaScript under the name "DeleteHistory".
            this.AddFunction("DeleteHistory").Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(DeleteHistory);

            this._iDal = iDal;
        }

        /// <summary>
        /// 删除聊天记录
        /// 客户端发起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Param:删除条件（JSON）</param>
        private async void DeleteHistory(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            var out_Msg = new Message_output();

            try
            {
                // Calls the page's DeleteHistoryDlgCallBack before any check, so it runs even when
                // the sync guard returns early.
                PublicClass.ExecuteJS("DeleteHistoryDlgCallBack", (HistoryFrm)pForm);

                // While a sync is running, the call returns with a tip, and the finally block
                // still delivers that tip to the page.
                if (PublicData.Instance.IsSyncData)
                {
                    out_Msg.Message = "正在同步数据，请稍后操作";
                    out_Msg.Type = "Tips".ToLower();
                    return;
                }

                #region 参数解析

                DeleteHistoryColumn_json_input json_input = new DeleteHistoryColumn_json_input();

                // With no argument or an empty first argument, json_input keeps its default values
                // and is not deserialized.
                if (e.Arguments != null && e.Arguments.Length > 0 && (!string.IsNullOrEmpty(e.Arguments[0].ToString())))
                    json_input = JsonConvert.DeserializeObject<DeleteHistoryColumn_json_input>(e.Arguments[0].ToString());

                //时间戳
                var Timestamp = Convert.ToDateTime(json_input.vtime).Ticks.ToString();

                StreamReader data = null;
                // The server receives vtime as DateTime ticks in text form rather than as the
                // original date string.
                wwHttp http = new wwHttp();
                http.PostMode = 1;
                http.KeepAlive = true;

                http.AddPostKey("ShortSiteid", PublicClass.GetShortSiteid);
                http.AddPostKey("SiteId", PublicData.Instance.HistoryInitData.loginname);
                http.AddPostKey("Key", json_input.sid);
                http.AddPostKey("vtime", Timestamp);
                http.AddPostKey("encoding", "UTF8");
                http.AddPostKey("SN", PublicData.Instance.HistoryInitData.sn);

                // The response body is not read here; the outcome comes from the "success"
                // response header.
                data = (StreamReader)http.GetUrlStream(PublicData.Instance.HistoryInitData.serverurl + "Pdm/DeleteHistory" + PublicClass.CdnQurey());

                if (http.Error)
                {
                    out_Msg.Message = http.ErrorMsg;
                    return;
                }

                string repStr = http.Headers["success"];
                // Local rows are deleted only after the server confirms, and any other header
                // value is shown to the user as the message.
                if (repStr == "success")
                {
                    // The local delete is bounded by startTime, endTime and sid, while the server
                    // request only carries sid and vtime.
                    int result = await (_iDal as IDal).DeleteHistory(json_input.startTime, json_input.endTime, json_input.sid);
                    if (result > 0)
                    {
                        out_Msg.Message = "操作成功!";

                        //1.同步操作日志到服务器
                        string PostData =
                            "删除的会话ID：" + json_input.cid + "，结束sid：" + json_input.sid + "，条件是：" + "永久删除外部聊天记录部分条件： sid<";
                        OnLineOptLog.AddPubOperationLog(OnLineOptLog.PubOperationType.Add, OnLineOptLog.PubOperationContent.HisDelChat, PostData, PostData);

                        //2.给微信推送消息
                        WeChatMPPushType wechatMPPushType = WeChatMPPushType.DelHis;
                        PushWechatMP.Push(wechatMPPushType, "删除的会话ID：" + json_input.cid);
                        PostData = null;
                    }
                }
                else
                    out_Msg.Message = repStr;
                out_Msg.Type = "Tips".ToLower();
                json_input = null;
                Timestamp = null;

                data = null;

                http = null;

                repStr = null;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including JSON or date parsing failures, is reported to the page
                // as a server timeout and written to the debug log.
                out_Msg.Message = "服务器超时，请稍后再试";
                out_Msg.Type = "Tips".ToLower();
                Logger.debug("DeleteHistory", ex);
            }
            finally
            {
                ((HistoryFrm)pForm).Chromium.Browser.GetFrame("MsgHandlerFrm").ExecuteJavaScript("if(window.getOutMsgForBLLHandler)window.getOutMsgForBLLHandler(" +
                    JsonConvert.SerializeObject(out_Msg.Message) + ",'" + out_Msg.Type + "');");
            }
        }
    }
}
