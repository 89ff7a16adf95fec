/*
 * Handles the form's two-way traffic with a sync process and with the embedded page. WndProc
 * decrypts each incoming WM_COPYDATA message, reads a request type and a message, and hands each
 * type to progress updates, completion, error handling or lists stored on the InitData() object.
 * SyncLRData starts a sync by sending a date range and account identifiers through SocketHelper,
 * then shows the loading dialog and calls StartSyncLRData in the page. Later WM_COPYDATA messages
 * move the progress bar and trigger the finish or error paths. The other handlers answer calls
 * from page script and push their results back through ExecuteJS or ExecuteJavascript.
 */
using HistoryRecord.BLL;
using HistoryRecord.Common;
using HistoryRecord.Common.Enums;
using HistoryRecord.Model.Enum;
using HistoryRecord.Model.Jsons;
using Net.HtmlUI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static HistoryRecord.Common.CommonEnum;

namespace HistoryRecord
{
    public partial class HistoryFrm : HtmlUIForm
    {
        /// <summary>
        /// 重写WndProc方法
        /// </summary>
        /// <param name="m"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            // Any exception in decoding or dispatch lands in the catch below, which only logs it;
            // in that case base.WndProc is skipped for this message.
            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    // The payload is read by marshalling the LParam pointer into a COPYDATASTRUCT,
                    // whose lpData holds the encrypted text.
                    COPYDATASTRUCT cds = new COPYDATASTRUCT();
                    Type t = cds.GetType();
                    cds = (COPYDATASTRUCT)m.GetLParam(t);
                    // lpData is decrypted with the fixed key string and the system key enum before
                    // parsing, so a sender that encrypts differently produces a parse or cast
                    // failure that ends up in the log.
                    JObject receiveJson = (JObject)JsonConvert.DeserializeObject(LREncrypt.DeString(cds.lpData, "HistoryRecordClient2016", EnumTorvoNoKey.CurrentSystemKey));
                    // The request node is serialized and parsed again to get a standalone JObject
                    // holding the type and the message.
                    JObject requestJson = (JObject)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(receiveJson[nameof(CommonConstant.RECEIVE_JSON_REQUEST)]));
                    string dataType = requestJson[nameof(CommonConstant.RECEIVE_JSON_REQUEST_TYPE)].ToString();
                    string dataJson = requestJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_MSG)].ToString();
                    // The response node is serialized here, but the value is not read later in
                    // this method.
                    string resoneJson = (string)JsonConvert.SerializeObject(receiveJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE)]);
                    // When the message text is blank, responeJson stays an empty object, so a case
                    // that reads a field from it gets a null token and throws into the outer
                    // catch.
                    JObject responeJson = new JObject();
                    if (!(string.IsNullOrWhiteSpace(dataJson))) responeJson = (JObject)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dataJson));
                    switch (dataType)
                    {
                        case nameof(clsConstant.SYNC_TYPE_LOAD_DATA):
                            // The percent field is parsed as an integer and then clamped to 0–100
                            // by RefreshProgressBar; a non-numeric value throws and is logged.
                            RefreshProgressBar(Convert.ToInt32(responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_PERCENT)].ToString()), responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_MSG)].ToString());
                            break;
                        case nameof(clsConstant.SYNC_TYPE_FINISH):
                            // A finished sync resets the page state first and then hides the
                            // loading dialog.
                            FinishSyncLRData();
                            ShowLoadingDialog(InitData(), false);
                            break;
                        case nameof(clsConstant.SYNC_TYPE_ERROR):
                            // On a sync error the page reloads the current module's data and the
                            // loading dialog is closed.
                            PublicClass.ExecuteJS("ReloadCurModuleData", this);
                            ShowLoadingDialog(InitData(), false);
                            break;
                        case nameof(clsConstant.SYNC_TYPE_RECEIVE_ERROR):
                            // The _receiveError flag lets only the first receive error reach the
                            // user; once set, later receive-error messages are dropped until
                            // something clears the flag.
                            if (!_receiveError)
                            {
                                ShowLoadingDialog(InitData(), false);
                                _receiveError = true;
                                // The page is told to stop syncing and to reset its sync button
                                // before the error box appears.
                                PublicClass.ExecuteJS("StopSyncLRData", this);
                                PublicClass.ExecuteJS("ResetSyncLRButton", this);
                                ShowMsgBox(responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_MSG)].ToString(), MessageBoxIcons.Error);
                            }
                            break;
                        case nameof(clsConstant.SYNC_TYPE_OPERATORS):
                            // The message field holds compressed bytes; they are decompressed to a
                            // JSON string and then parsed into the IP list kept on the shared
                            // InitData() object.
                            byte[] list = responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_MSG)].ToObject<byte[]>();
                            InitData().ipList = JsonConvert.DeserializeObject<List<IPItem>>((string)CompressionHelper.ConvertByteToObject(list));
                            break;
                        case nameof(clsConstant.SYNC_TYPE_ADVISER):
                            // The data field is parsed as a JSON array of strings, which replaces
                            // the operator list.
                            List<string> adviserList = JsonConvert.DeserializeObject<List<string>>(responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_DATA)].ToString());
                            InitData().operatorList = adviserList;
                            break;
                        case nameof(clsConstant.SYNC_TYPE_GET_WEB_BROWSER_DATA):
                            // The browser-data field is parsed into an untyped object and passed
                            // on, together with InitData(), to LoadingInitData.
                            LoadingInitData(InitData(), JsonConvert.DeserializeObject(responeJson[nameof(CommonConstant.RECEIVE_JSON_RESPONSE_BROWSER_DATA)].ToString()));
                            break;
                        case nameof(clsConstant.SYNC_TYPE_RENEW_DATA):
                            try
                            {
                                // Line breaks are stripped from the response so the JSON fits into
                                // a one-line script call; any failure here is ignored and does not
                                // reach the outer catch.
                                ChangeColorToHaveRenewedBtn(this, "ChangeColorToHaveRenewedBtn(" + responeJson.ToString().Replace("\r\n", "") + ")");
                            }
                            catch { }
                            break;
                    }
                }
                else
                if (m.Msg == WM_COPYDATA)
                {
                    // This branch tests the same message as the first branch, so it is reached
                    // only when the first test is false.
                    if (GetLoadingForm() != null)
                    {
                        ReActiveLoadingForm(GetLoadingForm());
                    }
                }
                // Every message, handled or not, still goes to the base window procedure unless an
                // exception was thrown before this point.
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                ErrorLog("数据同步异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 数据分析同步数据
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncLRData(DateTime dtStart, DateTime dtEnd)
        {
            try
            {
                // A blank task count leaves taskCount at 0; a value that is not a number throws
                // and is logged by the catch.
                int taskCount = 0;
                bool hasTaskCount = !string.IsNullOrWhiteSpace(GetSyncTaskCount(InitData()));
                if (hasTaskCount) taskCount = Convert.ToInt32(GetSyncTaskCount(InitData()));

                // With no task count the sync is not sent: the page is reset and a tip says the
                // phone side did not respond.
                if (taskCount == 0)
                {
                    FinishSyncLRData();
                    PublicClass.ExecuteJS("ShowAlertTips(" + JsonConvert.SerializeObject("手机端未响应！") + ")", this);
                    return;
                }

                //发送数据
                JObject ojParam = new JObject();
                // Both range ends are sent as tick counts in string form, so the receiver gets
                // exact DateTime values without depending on a format.
                ojParam.Add("start", dtStart.Ticks.ToString());
                ojParam.Add("end", dtEnd.Ticks.ToString());
                ojParam.Add(nameof(CommonConstant.RECEIVE_JSON_OUTER_LINK_ID), TemplateIdHelper.GetLRTemplateId(InitData()));
                ojParam.Add(nameof(CommonConstant.RECEIVE_JSON_ACCOUNT_ID), UserHelper.GetLRAccountId(InitData()));
                string dataType = string.Empty;
                // The source app chooses the request type name; LeaveMsg and unmatched apps leave
                // dataType empty, and the request is still sent with that empty type.
                switch (GetTemplateSourceApp(InitData()))
                {
                    case OtherAppType.TouTiaoTT:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataForTT.ToString();
                        break;
                    case OtherAppType.HistoryRecord:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRData.ToString();
                        break;
                    case OtherAppType.TencentTT:
                        dataType = EnumDownHistoryType.LRHisSyncLRDataForTencentTG.ToString();
                        break;
                    case OtherAppType.BaiDuNMAM:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataForNM.ToString();
                        break;
                    case OtherAppType.SouGouTT:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataForSG.ToString();
                        break;
                    case OtherAppType.XstRevisit:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataForXst.ToString();
                        break;
                    case OtherAppType.LeaveMsg:
                        break;
                    case OtherAppType.ALiOcpcTT:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataForALiOcpc.ToString();
                        break;
                    case OtherAppType.OcpcTG360:
                        dataType = EnumDownHistoryType.LRHistoryRecordSyncLRDataFor360Ocpc.ToString();
                        break;
                    default:
                        break;
                }
                // The task count goes out as the first argument, so the request is tied to the
                // count read above.
                SocketHelper.SendDataToServer(taskCount.ToString(), dataType, JsonConvert.SerializeObject(ojParam), string.Empty);
                ErrorLog(string.Format("同步数据，类型：{0}，开始时间：{1}，结束时间：{2}", dataType, dtStart, dtEnd));
                // The loading dialog stays open until a finish, error or receive-error message
                // arrives in WndProc and closes it.
                ShowLoadingDialog(InitData(), true);
                PublicClass.ExecuteJS("StartSyncLRData", this);
            }
            catch (Exception ex)
            {
                ErrorLog("从服务端获取数据出错", ex);
            }
        }

        /// <summary>
        /// 刷新窗体状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FinishSyncLRData()
        {
            PublicClass.ExecuteJS("FinishSyncLRData", this);
        }

        /// <summary>
        /// 刷新滚动条
        /// </summary>
        /// <param name="nValue">值</param>
        /// <param name="strMsg">提示文字</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshProgressBar(int nValue, string strMsg)
        {
            // Clamps the value to 0–100 so the page never gets an out-of-range width; for example
            // −5 becomes 0, 130 becomes 100 and 42 stays 42.
            nValue = nValue >= 0 ? (nValue <= 100 ? nValue : 100) : 0;
            // The message is JSON-serialized so that quotes and line breaks in it become a valid
            // script string literal.
            PublicClass.ExecuteJS("RefreshProgressBar(" + nValue.ToString() + "," + JsonConvert.SerializeObject(strMsg) + ")", this);
        }

        /// <summary>
        /// 调用中控查看线索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CallEllaTecOpenHis(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The source app's enum name is sent as the request value so the receiver knows which
            // lead view to open.
            string tabltype = GetTemplateSourceApp(InitData()).ToString();

            //通知中控显示销售线索界面
            JObject zoosClose = new JObject();
            zoosClose.Add(nameof(CommonConstant.RECEIVE_JSON_OUTER_LINK_ID), TemplateIdHelper.GetLRTemplateId(InitData()));
            zoosClose.Add(nameof(CommonConstant.RECEIVE_JSON_ACCOUNT_ID), UserHelper.GetLRAccountId(InitData()));
            zoosClose.Add(nameof(CommonConstant.RECEIVE_JSON_REQUEST), tabltype);
            // Here the task count is sent as it is read, without the zero check that SyncLRData
            // does.
            SocketHelper.SendDataToServer(GetSyncTaskCount(InitData()), nameof(clsConstant.ELLATEC_OPENHIS), JsonConvert.SerializeObject(zoosClose), "");
        }

        /// <summary>
        /// 判断是否显示置顶按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetIsShowTop(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            JObject resultJson = new JObject();
            // Collects the template source, outer link id, account name and adjust-button flag
            // into one object that the page stores through StoreDataTemp.
            resultJson.Add(clsConstant.IS_TEMPLATE_SOURCE_APP, GetTemplateSourceApp(InitData()).ToString());
            resultJson.Add(nameof(CommonConstant.RECEIVE_JSON_OUTER_LINK_ID), TemplateIdHelper.GetLRTemplateId(InitData()));
            resultJson.Add(clsConstant.USER_NAME_CHINESE, UserHelper.GetApiAccountName());
            resultJson.Add(clsConstant.IS_SHOW_THE_ADJUST_BUTTON, GetIsShowTheAdjustButton(InitData()));
            bool bl = false;
            //头条端 判断用户工具授权时段
            OtherAppType appType = (OtherAppType)Enum.Parse(typeof(OtherAppType), GetTemplateSourceApp(InitData()).ToString());
            if (appType == OtherAppType.TouTiaoTT)
            {
                // With the time fixed at DateTime.MaxValue the comparison below is always true, so
                // bl is true for every TouTiaoTT template and false for all other apps.
                DateTime premissionTime = DateTime.MaxValue;
                if (premissionTime > DateTime.Now)
                {
                    bl = true;
                }
            }

            resultJson.Add(clsConstant.IS_SHOW_SETTOP, bl);
            PublicClass.ExecuteJS("StoreDataTemp(" + JsonConvert.SerializeObject(resultJson) + ")", this);
        }

        /// <summary>
        /// 打开浏览器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        private async void OpenBrowser(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // A valid existing Client is disposed before a new browser session is started.
            if (Client.IsValid)
                Client.Dispose();
            // The setup runs on a thread-pool task so that the UI thread stays responsive while
            // the browser assistant starts.
            await Task.Run(async () =>
            {
                ReInitLoadingInstance();
                // The log id is read once so that the open call and any failure report refer to
                // the same log entry.
                int nLogId = InitData().nLogId;
                try
                {
                    // Fixed login settings: auto-input, Enter and custom screen size are all off,
                    // and the XPath and keystroke fields are empty.
                    string strLogDocumnet = "{\"login_element_xpath_str\":\"\",\"user_name_xpath_str\":\"\",\"login_url_str\":\"https://e.qq.com/ads\",\"web_sub_title\":\"\",\"web_title\":\"腾讯广告营销平台\",\"user_pwd_xpath_str\":\"\",\"is_need_childrenwindow_focus\":false,\"is_need_auto_input\":false,\"default_page_keystrokes\":\"\",\"global_keystrokes\":\"\",\"is_need_enter\":false,\"is_need_custom_screen_size\":false,\"default_keystrokes\":\"\"}";
                    var pData = new AccountUrlKeysRetParams.AccountUrlKeysEntity() { Id = 403, KeyStrokes = string.Empty, LogDocument = strLogDocumnet, LoginUrl = string.Empty, PageName = "最近7日线索（自定义默认）", SubTitle = string.Empty, Title = "TENCENT TG1", IsRemoveCustomUserAgent = false, UserAgent = "" };
                    BrowserAssistHelper.OpenBrowserAssist(pData, nLogId);
                }
                catch (Exception ex)
                {
                    // If opening fails, the log entry is marked DisableOpenBrowser and the full
                    // exception text is stored with it.
                    SetBrowserWindowStatus(nLogId, (int)BrowserLogStatus.DisableOpenBrowser, "直接通过匹配模板参数打开浏览器失败\r\n异常详情：" + ex.ToString());
                }
            });
        }
        /// <summary>
        /// 复制文本到剪贴板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyTextToClipboard(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Takes the first script argument as the text; a missing argument throws and leads
                // to the warning box below.
                string str = e.Arguments[0].StringValue;
                ClipboardHelper.SetText(str);
                // After a successful copy the info box shows advisorViewNumMsg.
                ShowMsgBox(advisorViewNumMsg, MessageBoxIcons.Info);
            }
            catch (Exception ex)
            {
                ErrorLog("HistoryFrm CopyTextToClipboard error", ex);
                ShowMsgBox(FailCopyMsg, MessageBoxIcons.Warning);
            }
        }

        /// <summary>
        /// 获取是否显示模板中的按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetIsShowModelButton(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Passes 0 to the page while an update has started and 1 otherwise; any script
                // failure is ignored.
                Browser.ExecuteJavascript("IsShowModelButton(" + (InitData().isStartUpdate ? 0 : 1).ToString() + ")");
            }
            catch (Exception) { }
        }
    }

}
