/*
 * Connects JavaScript in the embedded Chromium page to the desktop form and to the API helper
 * objects. Most page requests come in through GetData, which appends the call's arguments to a
 * static FIFO list and starts a BackgroundWorker. bgw_DoWork dispatches the head entry by its
 * first argument to a helper object. bgw_RunWorkerCompleted sends any returned result to the page
 * as an IframeCallBack call, removes the head entry and restarts the worker while entries remain.
 * The other registered functions act at once: window control, opening http or https links,
 * developer tools, sound recording, and a login-history query that downloads one month at a time
 * on the thread pool before searching the local log.
 */
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LRSystemConfig
{
    /// <summary>
    /// JS调用类，参数部分
    /// </summary>
    class FrmJavaScriptFun : JSObject
    {
        /// <summary>
        /// Runs queued GetData requests one at a time. GetData starts it only when it is idle, and
        /// its own completion handler restarts it, so each instance has at most one dispatch in
        /// flight.
        /// </summary>
        BackgroundWorker bgw = new BackgroundWorker();
        /// <summary>
        /// Helper objects that carry out dispatched requests; bgw_DoWork picks one by the method
        /// name, and each FrmJavaScriptFun instance holds its own set.
        /// </summary>
        FrmJavaScriptAPI_Pub pubAPI = new FrmJavaScriptAPI_Pub();
        FrmJSAPI_Para _Para = new FrmJSAPI_Para();
        FrmJSAPI_Self _Self = new FrmJSAPI_Self();
        FrmJSAPI_Dialog _dialog = new FrmJSAPI_Dialog();
        FrmJSAPI_Sys _sys = new FrmJSAPI_Sys();
        FrmJSAPI_Dm _dm = new FrmJSAPI_Dm();
        /// <summary>
        /// Host form that owns the browser. It runs the callback scripts, has its window state
        /// changed, and is passed to helpers whose calls take a form argument.
        /// </summary>
        frmMain parentForm = null;
        /// <summary>
        /// 任务列表
        /// </summary>
        static List<TaskWorker> taskWorkers = new List<TaskWorker>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parentForm"></param>
        internal FrmJavaScriptFun(frmMain parentForm)
        {
            // Registration failures are only logged, so an exception leaves the object with just
            // the functions bound before it.
            try
            {
                this.parentForm = parentForm;
                // GetData is the generic entry point: the page passes a method name followed by
                // its arguments, and all of them are queued for bgw_DoWork instead of being
                // handled inline.
                AddFunction("GetData").Execute += GetData;
                // Login-history queries skip the worker queue and run on the thread pool through
                // SysGetLogdenglu.
                AddFunction("Sys_Getlogdenglu").Execute+=SysGetLogdenglu;
                this.bgw.WorkerSupportsCancellation = true;
                // DoWork runs on a pool thread and only stores a result; the page is called back
                // from RunWorkerCompleted.
                this.bgw.DoWork += bgw_DoWork;
                this.bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;
                // The recording functions act on RecordSound directly; of these, only saving
                // reports back to the page.
                AddFunction("BeginSoundrecording").Execute += BeginSoundrecording;
                AddFunction("SaveSoundrecording").Execute += SaveSoundrecording;
                AddFunction("CancelSoundrecording").Execute += CancelSoundrecording;
                AddFunction("closeWindow").Execute += closeWindow;
                AddFunction("maxWindow").Execute += maxWindow;
                AddFunction("minWindow").Execute += minWindow;
                AddFunction("OpenUrl").Execute += OpenUrl;
                AddFunction("ShowDevTools").Execute += ShowDevTools;
            }
            catch (Exception e)
            {
                // Logged with the class name as prefix, like every catch in this class.
                MyDeBug.debug("FrmJavaScriptFun:" + e.ToString());
            }
        }
        /// <summary>
        /// 异步操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only the head entry is processed here. It is removed later in
                // bgw_RunWorkerCompleted, so the list works as a FIFO and an entry stays queued
                // until its completion handler runs.
                bool bol = taskWorkers.Count > 0;
                List<string> args;
                TaskWorker worker;
                string method;
                if (bol)
                {
                    worker = taskWorkers[0];
                    args = worker.args;
                    // The first argument is the method name, and the whole list, name included, is
                    // passed on unchanged, as Para_SitePurview's use of args[1] shows. An empty
                    // argument list throws here: the catch logs it, e.Result stays null, and the
                    // completion handler still advances the queue.
                    method = args[0];
                    // Cases that assign e.Result get a page callback from bgw_RunWorkerCompleted.
                    // Cases that assign nothing leave Result null, so this dispatcher sends no
                    // IframeCallBack for them, and neither does an unknown method name that
                    // matches no case.
                    switch (method)
                    {
                        #region 参数
                        case "AddPubOperationLog":
                            pubAPI.AddPubOperationLog(args);
                            break;
                        case "GetNewSn":
                            pubAPI.GetNewSn();
                            break;
                        case "GetAllConfig":
                            e.Result = pubAPI.GetAllConfig(args);
                            break;
                        case "GetLng":
                            pubAPI.GetLng(args);
                            break;
                        case "Self_PlaySound":
                            pubAPI.PlaySound(args);
                            break;
                        case "Self_PlaySoundpath":
                            e.Result = pubAPI.PlaySoundpath(args);
                            break;
                        // Diagnostic branch: it ignores args and asks GetPurview about the fixed
                        // SitePurview member k40, parsed from its name the same way
                        // Para_SitePurview parses the page's value.
                        case "test":
                            string purviewName = "k40";
                            SitePurview testPurview = (SitePurview)Enum.Parse(typeof(SitePurview), purviewName, true);
                            long cqr = (long)testPurview;
                            e.Result = pubAPI.GetPurview(PeldaRio.SITEPV, cqr);
                            break;
                        case "Para_SitePurview":
                            // The page sends a SitePurview member name. Enum.Parse matches it
                            // ignoring case, and the member's numeric value goes to GetPurview
                            // with PeldaRio.SITEPV. An unknown name throws; the outer catch logs
                            // it and no callback is sent.
                            string sitePurviewName = args[1];
                            SitePurview sitePurview = (SitePurview)Enum.Parse(typeof(SitePurview), sitePurviewName, true);
                            long sitePurviewValue = (long)sitePurview;
                            e.Result = pubAPI.GetPurview(PeldaRio.SITEPV, sitePurviewValue);
                            break;
                        case "Self_EditPass":
                            e.Result = _Self.SelfEditPass(args);
                            break;
                        case "Self_GetSendFileList":
                            _Self.SelfGetSendFileList(args);
                            break;
                        case "Self_DelSendFileList":
                            _Self.SelfDelSendFileList(args);
                            break;
                        case "Self_SaveSoundrecording":
                            e.Result = _Self.SaveSoundrecording(args);
                            break;
                        case "Self_SetUseParameters":
                            _Self.SelfSetUseParameters(args);
                            break;
                        case "Self_GetUseParameters":
                            _Self.SelfGetUseParameters(args);
                            break;
                        case "Self_SoundOpenFile":
                            e.Result = _Self.SoundOpenFile(args, parentForm);
                            break;
                        case "Self_SelectOpenFile":
                            e.Result = _Self.SelectOpenFile(args, parentForm);
                            break;
                        case "Self_OpenFile":
                            _Self.OpenFile(args, parentForm);
                            break;
                        case "Self_SetDialogueTtpe":
                            e.Result = _Self.SetDialogueTtpe(args);
                            break;
                        case "Self_GetDialogueTtpe":
                            e.Result = _Self.GetDialogueTtpe(args);
                            break;
                        case "Self_GetBackups":
                            _Self.GetBackups(args);
                            break;
                        case "Self_GetInviMsgList":
                            _Self.SelfGetInviMsgList(args);
                            break;
                        case "Self_SetInviMsgList":
                            _Self.SelfSetInviMsgList(args);
                            break;
                        case "Self_ResetAppConfigFile":
                            _Self.SelfResetAppConfigFile(args);
                            break;
                        case "Self_GetSoundType":
                            _Self.GetSoundType(args);
                            break;
                        case "Self_SetSoundType":
                            _Self.SetSoundType(args);
                            break;
                        case "Self_SetAutoAnswer":
                            e.Result = _Self.SelfSetAutoAnswer(args);
                            break;
                        case "Self_GetAutoAnswer":
                            e.Result = _Self.SelfGetAutoAnswer(args);
                            break;
                        case "Self_SetRestore":
                            e.Result = _Self.SetRestore(args);
                            break;
                        case "Self_GetFriendName":
                            e.Result = _Self.SelfGetFriendName(args);
                            break;
                        case "Self_SetFriendName":
                            e.Result = _Self.SelfSetFriendName(args);
                            break;
                        case "Self_CancelSoundrecording":
                            _Self.CancelSoundrecording(args);
                            break;
                        case "Self_BeginSoundrecording":
                            _Self.BeginSoundrecording(args);
                            break;
                        case "Self_GetSendUrlList":
                            _Self.SelfGetSendUrlList(args);
                            break;
                        case "Self_SetSendUrlList":
                            _Self.SelfSetSendUrlList(args);
                            break;
                        case "Para_SetChatType":
                            _Para.Para_SetChatType(args);
                            break;
                        case "Para_Set_visitortype":
                            _Para.Self_Set_visitortype(args);
                            break;
                        case "Para_GetSwtchatip":
                            _Para.ParaGetSwtchatip(args);
                            break;
                        case "Para_SaveSettingsDomain":
                            e.Result = _Para.ParaSaveSettingsDomain(args);
                            break;
                        case "Para_GetUser":
                            e.Result = _Para.ParaGetUser(args);
                            break;
                        case "Para_GetLKBAuth":
                            e.Result = _Para.ParaGetLKBAuth(args);
                            break;
                        case "Para_GetAuthData":
                            e.Result = _Para.ParaGetAuthData(args);
                            break;
                        case "Para_SetAuthData":
                            e.Result = _Para.ParaSetAuthData(args);
                            break;
                        case "Para_GetSettings":
                            e.Result = _Para.ParaGetSettings(args);
                            break;
                        // Para_YmGetSettings is an alias: it makes the same ParaGetSettings call
                        // as Para_GetSettings.
                        case "Para_YmGetSettings":
                            e.Result = _Para.ParaGetSettings(args);
                            break;
                        case "Para_SetSettings":
                            e.Result = _Para.ParaSetSettings(args);
                            break;
                        case "Para_CreateQrcode":
                            e.Result = _Para.ParaCreateQrcode(args);
                            break;
                        case "Para_GetCustomerRecvDomain":
                            e.Result = _Para.ParaGetCustomerRecvDomain(args);
                            break;
                        case "Para_UpdCustomerRecvDomain":
                            e.Result = _Para.ParaUpdCustomerRecvDomain(args);
                            break;
                        case "Para_AddCustomerRecvDomain":
                            e.Result = _Para.ParaAddCustomerRecvDomain(args);
                            break;
                        case "Para_DelCustomerRecvDomain":
                            e.Result = _Para.ParaDelCustomerRecvDomain(args);
                            break;
                        case "Para_OAuthEditBind":
                            e.Result = _Para.ParaOAuthEditBind(args);
                            break;
                        case "Para_OAuthDelBind":
                            e.Result = _Para.ParaOAuthDelBind(args);
                            break;
                        case "Para_OAuthGetBindLogsRequest":
                            e.Result = _Para.ParaOAuthGetBindLogsRequest(args);
                            break;
                        case "Para_GetPageTitle":
                            e.Result = _Para.ParaGetPageTitle(args);
                            break;
                        case "Para_SetPageTitle":
                            e.Result = _Para.ParaSetPageTitle(args);
                            break;
                        case "Para_BaiduXYLCommonConfigData":
                            e.Result = _Para.Para_BaiduXYLCommonConfigData(args);
                            break;
                        case "Para_BaiduXYLSecurityData_Get":
                            e.Result = _Para.ParaBaiduXYLSecurityData_Get(args);
                            break;
                        case "Para_BaiduXYLSecurityData_Set":
                            e.Result = _Para.ParaBaiduXYLSecurityData_Set(args);
                            break;
                        case "Para_DelWechat":
                            e.Result = _Para.ParaDelWechat(args);
                            break;
                        case "Para_DeleteWXBind":
                            e.Result = _Para.ParaDeleteWXBind(args);
                            break;
                        case "Para_UpdateAccounWxBind":
                            e.Result = _Para.UpdateAccounWxBind(args);
                            break;
                        case "Para_SaveBindDomain":
                            e.Result = _Para.ParaBindDomain_Save(args);
                            break;
                        case "Para_GetNickname":
                            e.Result = _Para.ParaGetNickname(args);
                            break;
                        case "Para_UploadImage":
                            e.Result = _Para.ParaUploadImage(args);
                            break;
                        case "Para_OpenImgFile":
                            e.Result = _Para.OpenImgFile(args, parentForm);
                            break;
                        case "Para_Getflowing":
                            e.Result = _Para.ParaGetflowing(args);
                            break;
                        case "Para_BindAdminBind":
                            e.Result = _Para.ParaBindAdminBind(args);
                            break;
                        case "Para_BindAdminSendCode":
                            e.Result = _Para.ParaBindAdminSendCode(args);
                            break;
                        case "Para_WXBindRequest":
                            // Both WeChat bind requests receive the host form but set no e.Result,
                            // so this dispatcher sends nothing back for them.
                            _Para.ParaWXBindRequest(args, parentForm);
                            break;
                        case "Para_WXBindRequest_Old":
                            _Para.ParaWXBindRequest_Old(args, parentForm);
                            break;
                        case "Para_GetBindState":
                            e.Result = _Para.ParaGetBindState(args);
                            break;
                        case "Para_QrCodeTokenListRequest":
                            e.Result = _Para.ParaQrCodeTokenListRequest(args);
                            break;
                        case "Para_PResetPwd":
                            e.Result = _Para.ParaResetPwd(args);
                            break;
                        case "Para_EndALL":
                            e.Result = _Para.ParaEndALL(args);
                            break;
                        case "Para_ExportSummary":
                            e.Result = _Para.ParaExportSummary(args, parentForm);
                            break;
                        case "Para_GetDaySummary":
                            e.Result = _Para.ParaGetDaySummary(args);
                            break;
                        case "Para_UpdateUser":
                            e.Result = _Para.ParaUpdateUser(args);
                            break;
                        case "Para_AddUser":
                            e.Result = _Para.ParaAddUser(args);
                            break;
                        case "Para_DeleteUser":
                            e.Result = _Para.ParaDeleteUser(args);
                            break;
                        case "Para_UpdateUserWX":
                            e.Result = _Para.ParaUpdateUserWX(args);
                            break;
                        case "Para_GetCustomerCards":
                            e.Result = _Para.ParaGetCustomerCards(args);
                            break;
                        case "Para_GeAuthDataInfo_GetData":
                            e.Result = _Para.ParaGeAuthDataInfo_GetData(args);
                            break;
                        case "Para_AuthDataInfo_Save":
                            e.Result = _Para.ParaAuthDataInfo_Save(args);
                            break;
                        case "Para_GetOperators":
                            e.Result = _Para.ParaGetOperators(args);
                            break;
                        case "Para_GetDepartment_Personnel":
                            e.Result = _Para.ParaGetDepartment_Personnel(args);
                            break;
                        #endregion
                        #region dialog
                        // UpdPicture is the only dialog case that also receives the host form.
                        case "dialog_UpdPicture":
                            e.Result = _dialog.UpdPicture(args, parentForm);
                            break;
                        case "dialog_GetLandingPageInfo":
                            e.Result = _dialog.GetLandingPageInfo(args);
                            break;
                        case "dialog_SetLandingPageInfo":
                            e.Result = _dialog.SetLandingPageInfo(args);
                            break;
                        #endregion
                        case "DmGetMakecode":
                            e.Result = _dm.DmGetMakecode(args);
                            break;
                        #region sys
                        case "Sys_GetConfigAddress":
                            e.Result = _sys.SysGetConfigAddress(args, parentForm);
                            break;
                        case "Sys_Getlog":
                            e.Result = _sys.SysGetLog(args);
                            break;
                        case "Sys_Getlogdengluexport":
                            e.Result = _sys.SysGetLogdengluExport(args, parentForm);
                            break;
                        case "Sys_Logexport":
                            e.Result = _sys.SysLogExport(args, parentForm);
                            break;
                        case "LogGetdata":
                            e.Result = _sys.LogGetdata(args);
                            break;
                        case "CheckLog":
                            e.Result = _sys.SysCheckLog(args);
                            break;
                        case "Sys_Adddepartment":
                            e.Result = _sys.SysAdddepartment(args);
                            break;
                        case "Sys_Upddepartment":
                            e.Result = _sys.SysUpddepartment(args);
                            break;
                        case "Sys_Deldepartment":
                            e.Result = _sys.SysDeldepartment(args);
                            break;
                        case "Sys_AddOffLineDomainDZ":
                            e.Result = _sys.SysAddOffLineDomainDZ(args);
                            break;
                        case "Sys_DelOffLineDomainDZ":
                            e.Result = _sys.SysDelOffLineDomainDZ(args);
                            break;
                        case "Sys_ChangeOffLineDomainDZ":
                            e.Result = _sys.SysChangeOffLineDomainDZ(args);
                            break;
                        case "Sys_OffLineDomainDZ":
                            e.Result = _sys.SysOffLineDomainDZ(args);
                            break;
                        case "Sys_AddUserNameAndPwd":
                            e.Result = _sys.SysAddUserNameAndPwd(args);
                            break;
                        case "Sys_DelUserNameAndPwd":
                            e.Result = _sys.SysDelUserNameAndPwd(args);
                            break;
                        case "Sys_UpdUserNameAndPwd":
                            e.Result = _sys.SysUpdUserNameAndPwd(args);
                            break;
                        case "Sys_GetUserNameOnline":
                            e.Result = _sys.GetUserNameOnline(args);
                            break;
                        case "Sys_ExitUser":
                            e.Result = _sys.SysExitUser(args);
                            break;
                        case "Sys_OrderGroup":
                            e.Result = _sys.SysOrderGroup(args);
                            break;
                        case "Sys_GetPermission":
                            e.Result = _sys.SysGetPermission(args);
                            break;
                        case "Sys_SetPermission":
                            e.Result = _sys.SysSetPermission(args);
                            break;
                        case "Sys_GetConfigAddress_Jurisdiction":
                            // These two permission queries pass fixed SitePurview and operatorkind
                            // members along with the page's args, so the page does not choose
                            // which members are checked.
                            e.Result = _sys.SysGetPermissionone(args, SitePurview.k36);
                            break;
                        case "Sys_GetConfigAddress_tabControl_Jurisdiction":
                            e.Result = _sys.SysGetPermissiontwo(args, SitePurview.k33, operatorkind.k56, operatorkind.k2);
                            break;
                        case "Sys_SetEngine":
                            e.Result = _sys.SysSetEngine(args);
                            break;
                        case "Sys_GetEngine":
                            e.Result = _sys.SysGetEngine(args);
                            break;
                        case "Sys_SetEngineImport":
                            e.Result = _sys.SysSetEngineImport(args, parentForm);
                            break;
                        case "Sys_SetEngineExport":
                            e.Result = _sys.SysSetEngineExport(args, parentForm);
                            break;
                        case "Sys_GetOperstor":
                            e.Result = _sys.SysGetOperstor(args);
                            break;
                        case "Sys_SetOperstor":
                            e.Result = _sys.SysSetOperstor(args);
                            break;
                        case "Sys_GetDistribution":
                            e.Result = _sys.SysGetDistribution(args);
                            break;
                        case "Sys_SetDistribution":
                            e.Result = _sys.SysSetDistribution(args);
                            break;
                        case "Sys_GetTags":
                            e.Result = _sys.SysGetTags(args);
                            break;
                        case "Sys_SetTags":
                            e.Result = _sys.SysSetTags(args);
                            break;
                        case "Sys_UpdateTags":
                            e.Result = _sys.SysUpdateTags(args);
                            break;
                        case "Sys_DeleteTags":
                            e.Result = _sys.SysDeleteTags(args);
                            break;
                        case "Sys_SetTagsGroup":
                            e.Result = _sys.SysSetTagsGroup(args);
                            break;
                        case "Sys_UpdateTagsGroup":
                            e.Result = _sys.SysUpdateTagsGroup(args);
                            break;
                        case "Sys_DeleteTagsGroup":
                            e.Result = _sys.SysDeleteTagsGroup(args);
                            break;
                        case "Sys_UpdOperatorsCells":
                            e.Result = _sys.SysUpdOperatorsCells(args);
                            break;
                        case "Sys_GetInviteCount":
                            e.Result = _sys.SysGetInviteCount(args);
                            break;
                        case "Sys_SetInviteCount":
                            e.Result = _sys.SysSetInviteCount(args);//批量接入上线数
                            break;
                        case "Sys_ConfigAddressAmendment":
                            e.Result = _sys.SysGetConfigAddressAmendment(args);
                            break;
                        case "Sys_Updmaxocount":
                            e.Result = _sys.SysUpdmaxocount(args);//最高在线数修改
                            break;
                        case "Sys_UpdIp_mac":
                            e.Result = _sys.SysUpdip_mac(args);
                            break;
                        case "Sys_GetQuickReply":
                            // Like several Self_ and Para_ getters above, Sys_GetQuickReply sets
                            // no e.Result, so no IframeCallBack follows from the completion
                            // handler.
                            _sys.SysGetQuickReply(args);
                            break;
                        case "Sys_SetQuickReply":
                            e.Result = _sys.SysSetQuickReply(args);
                            break;
                        case "Sys_ExportQuickReply":
                            e.Result = _sys.SysExportQuickReply(args, parentForm);
                            break;
                        case "Sys_ImportQuickReply":
                            e.Result = _sys.SysImportQuickReply(args, parentForm);
                            break;
                        case "Sys_ImportKSTQuickReply":
                            e.Result = _sys.SysImportKSTQuickReply(args, parentForm);
                            break;
                        case "Sys_ImportKYLQuickReply":
                            e.Result = _sys.Sys_ImportKYLQuickReply(args, parentForm);
                            break;
                            #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Helper exceptions are logged here and not passed on. e.Result then stays null,
                // and the completion handler still removes the entry and moves on.
                MyDeBug.debug($"FrmJavaScriptFun-bgw_DoWork:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 异步返回处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A null result means the dispatched call returned nothing or failed; in that case
                // the handler only advances the queue.
                if (e.Result != null)
                {
                    // The result string must be JSON for a RecordResult whose Method names the
                    // page callback and whose Data holds a JSON object as text.
                    RecordResult rr = JsonConvert.DeserializeObject<RecordResult>(e.Result.ToString());
                    // Strips the current page-language suffix from keys so the page sees plain
                    // names. With PageLng "en", "title_en" becomes "title", title_en: becomes
                    // title:, and "title_een": becomes "title":. The replacements work on raw
                    // text, so a string value ending in the suffix just before its closing quote
                    // is shortened too.
                    rr.Data = rr.Data.Replace($"_{SystemPara.PageLng}\"", "\"").Replace($"_{SystemPara.PageLng}:", ":").Replace($"_e{SystemPara.PageLng}\":", "\":");
                    // Data is parsed and serialized again, so text that is not a JSON object
                    // throws here and is logged before any script runs.
                    JObject data = JObject.Parse(rr.Data);
                    // Produces IframeCallBack('Method', {...}), with the method name in single
                    // quotes and the data as a JSON object literal.
                    string jsonStr = @"IframeCallBack('" + rr.Method + "'," + JsonConvert.SerializeObject(data) + ")";
                    parentForm.ExecuteJavascript(jsonStr);
                }
                // Removal comes after delivery, so the head entry stays listed while its result is
                // being sent to the page.
                taskWorkers.RemoveAt(0);
                // Chains the next request. GetData starts the worker only when it is idle, so this
                // restart is what drains entries queued while a request was running.
                bool bol = taskWorkers.Count > 0;
                if (bol)
                {
                    bgw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-bgw_RunWorkerCompleted:{ex.ToString()}");
            }
        }

        private void ShowDevTools(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Opens the browser developer tools through the host form; without a form the call
            // does nothing.
            bool javascript = parentForm != null;
            if (javascript)
            {
                this.parentForm.ShowDevTools();
            }
        }

        /// <summary>
        /// 最小化界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void minWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Without a host form this does nothing; exceptions from changing the window state
                // are only logged.
                if (parentForm != null)
                {
                    parentForm.WindowState = FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-minWindow:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void closeWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (parentForm != null)
                {
                    // Uses the form's normal Close, so its own closing handlers decide what
                    // happens next.
                    parentForm.Close();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-closeWindow:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 最大化-返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void maxWindow(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                if (parentForm != null)
                {
                    // Toggles the window: a maximized window goes back to Normal, and a Normal or
                    // Minimized one is maximized.
                    bool maxBol = parentForm.WindowState== FormWindowState.Maximized;
                    if (maxBol)
                    {
                        parentForm.WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        parentForm.WindowState = FormWindowState.Maximized;
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-maxWindow:{ex.ToString()}");
            }
        }
        void GetData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Each call becomes one TaskWorker holding every argument as a string, in the
                // order the page passed them.
                TaskWorker worker = new TaskWorker();
                List<string> args = new List<string>();
                string methodName;
                for (int i = 0; i < e.Arguments.Length; i++)
                {
                    methodName = e.Arguments[i].ToString();
                    args.Add(methodName);
                }
                worker.args = args;
                // The list is static, so requests from every instance share one FIFO, and an
                // instance's worker also dispatches entries added through another instance.
                taskWorkers.Add(worker);
                // If the worker is busy, the entry just waits; bgw_RunWorkerCompleted restarts the
                // worker while entries remain.
                if (!bgw.IsBusy)
                {
                    bgw.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-GetData:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 打开浏览器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OpenUrl(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Only an absolute http or https address is opened. Anything else, including a
                // missing argument, ends in the catch, which shows a failure message box and logs
                // the exception message.
                string message = e.Arguments[0].ToString();
                Uri uri;
                if (!Uri.TryCreate(message, UriKind.Absolute, out uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new ArgumentException("Unsupported url: " + message);
                }
                // The checked absolute URI is handed to the shell, which opens it with the
                // system's default handler for web links.
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开浏览器失败！");
                MyDeBug.debug($"FrmJavaScriptFun-OpenUrl:{ex.Message}");
            }
        }
        /// <summary>
        /// 开始录音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BeginSoundrecording(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Any recording in progress is cancelled first, in its own try, so a failure there
                // is logged and the new recording still starts.
                try
                {
                    RecordSound.Cancel();
                }
                catch (Exception ex)
                {
                    MyDeBug.debug($"FrmJavaScriptFun-BeginSoundrecording:{ex.ToString()}");
                }
                RecordSound.BeginRecordSound();
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-BeginSoundrecording:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 取消录音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CancelSoundrecording(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            try
            {
                // Cancel errors are only logged; nothing is reported to the page.
                RecordSound.Cancel();
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-CancelSoundrecording:{ex.ToString()}");
            }
        }
        /// <summary>
        /// 保存录音文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SaveSoundrecording(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            bool state = false;
            string url = string.Empty, type, error = string.Empty, filePath = string.Empty;
            // The optional first argument is a type code; a missing or empty value becomes an
            // empty string.
            if (e.Arguments != null && e.Arguments.Length != 0 && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                type = e.Arguments[0].ToString();
            }
            else
            {
                type = string.Empty;
            }
            JObject json = new JObject();
            try
            {
                // Type 0 or 1 sets errormsg "0" and saves nothing, while any other number saves
                // and uploads the recording. An empty or non-numeric type makes int.Parse throw,
                // so the catch logs it and the callback reports success false with an empty
                // errormsg.
                if (int.Parse(type) == 0 || type == "" || int.Parse(type) == 1)
                {
                    error = "0";
                }
                else
                {
                    // The path from SaveRecordSound is checked next. A missing file gets errormsg
                    // "1", and the FileInfo length check that follows then throws, so the catch
                    // leaves success false.
                    filePath = RecordSound.SaveRecordSound();
                    if (!File.Exists(filePath))
                    {
                        error = "1";
                    }
                    FileInfo file = new FileInfo(filePath);
                    // A file larger than 30721111 bytes is marked with errormsg "2", but the
                    // upload below still runs, so success and errormsg are reported independently.
                    if (file.Length > 30721111)
                    {
                        error = "2";
                    }
                    url = string.Empty;
                    bool bol = !string.IsNullOrEmpty(filePath);
                    if (bol)
                    {
                        NameValueCollection reqparam = new NameValueCollection();
                        // The upload reply must be JSON with a result field. "0" means accepted:
                        // its URL-encoded filepath is decoded and appended to a fixed address
                        // prefix to form the path returned to the page.
                        string fileST = RecordSound.UploadFileForAutoAnswer(filePath, reqparam);
                        JObject jsonFile = (JObject)JsonConvert.DeserializeObject(fileST);
                        string result = jsonFile["result"].ToString();
                        if (result.Equals("0"))
                        {
                            state = true;
                            url = "https://recordings.example" + System.Web.HttpUtility.UrlDecode(jsonFile["filepath"].ToString());
                            json.Add("path", (JToken)url);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug($"FrmJavaScriptFun-CancelSoundrecording:{ex.ToString()}");
            }
            // These keys are added after the try, so the page gets a SaveSoundrecordingCallBack
            // with success and errormsg whether or not the try block failed. The path key is added
            // only after a successful upload.
            json.Add("success", (JToken)state);
            json.Add("errormsg", (JToken)error);
            string jsonStr = @"IframeCallBack('SaveSoundrecordingCallBack'," + JsonConvert.SerializeObject(json) + ")";
            parentForm.ExecuteJavascript(jsonStr);
        }
        /// <summary>
        /// 系统登录时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SysGetLogdenglu(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string jsonStr = string.Empty;
            // The first argument is expected to be a JSON string with dtBegin, dtEnd, operatorname
            // and loginip; without it, an empty string is passed on.
            if (e.Arguments.Length > 0 && e.Arguments[0].StringValue != null && !string.IsNullOrEmpty(e.Arguments[0].ToString()))
            {
                jsonStr = e.Arguments[0].StringValue.ToString();
            }
            // The download and search run on a thread-pool thread so the V8 handler returns at
            // once; results arrive later through LogdengluCallBack.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSysGetLogdenglu), jsonStr);
        }

        void AsyncSysGetLogdenglu(object para)
        {
            JObject json = new JObject();
            JObject dataStr = new JObject();
            bool bResult = true;
            Log log = new Log();
            string str = "";
            string siteid = string.Empty;
            // The site id sent to the server is PeldaRio.SITEID without its first three
            // characters; an empty SITEID leaves it empty.
            bool bol = PeldaRio.SITEID != "";
            if (bol)
                siteid = PeldaRio.SITEID.Remove(0, 3);
            StreamReader strm = null;
            try
            {
                DateTime dt1, dt2;
                // A parse failure or a missing field throws into the catch below. The final
                // callback then still runs, with whatever success value and data were set before
                // the failure.
                JObject pJson = JObject.Parse(para.ToString());
                string method = "login";
                dt1 = CheckData.Check_DateTime(pJson["dtBegin"].ToString());
                dt2 = CheckData.Check_DateTime(pJson["dtEnd"].ToString());
                // An unparseable date in the range returns early; this path reports through the
                // main-iframe frame, not the _iframe frame used for the final result.
                if (dt1 == DateTime.MinValue || dt2 == DateTime.MinValue)
                {
                    bResult = false;
                    json.Add("success", (JToken)bResult);
                    LogdengluCallBack("main-iframe", dataStr);
                    return;
                }
                string err = null;
                // Walks the range one calendar month at a time. Each pass moves dt1 to the first
                // day of its month, and AddMonths(1) then steps to the first of the next month, so
                // a range that touches three calendar months makes three server requests.
                for (; dt1 <= dt2 || (dt1.Year == dt2.Year && (dt1.Month <= dt2.Month)); dt1 = dt1.AddMonths(1))
                {
                    dt1 = new DateTime(dt1.Year, dt1.Month, 1);
                    HttpHandler Http = new HttpHandler();
                    Http.Timeout = 180;
                    Http.PostMode = 2;
                    Http.KeepAlive = true;
                    MemoryStream dataStream = new MemoryStream();
                    try
                    {
                        StreamWriter sw = new StreamWriter(dataStream);     //转换格式
                        try
                        {
                            // The request body has one value per line: the encrypted site id, the
                            // encrypted ticks of the month's first day, the method name, two
                            // entries from the month's local download record (index 6, then 5),
                            // and the serial number.
                            sw.WriteLine(TorvoNo.Encrypt(siteid, SystemPara.EncryptKey));
                            sw.WriteLine(TorvoNo.Encrypt(dt1.Ticks.ToString(), SystemPara.EncryptKey));
                            sw.WriteLine(method);
                            // If the month has no local download record, the whole query ends with
                            // success false reported to main-iframe.
                            object[] downTicks = (object[])Log.GetDownTicks(dt1);
                            if (downTicks == null)
                            {
                                bResult = false;
                                json.Add("success", (JToken)bResult);
                                LogdengluCallBack("main-iframe", json);
                                return;
                            }
                            if (method == "login")
                            {
                                sw.WriteLine(downTicks[6]);
                                sw.WriteLine(downTicks[5]);
                            }
                            sw.WriteLine(PeldaRio.SN);
                            sw.Flush();                                 //确定输出
                            MemoryStream scpara = new MemoryStream();
                            // sw.Flush above pushes the buffered lines into dataStream before it
                            // is compressed into scpara, which is attached as post file "d".
                            ZipClass.CompressStream(dataStream, scpara);
                            Http.AddPostZipFile("d", scpara);                   //不经过加密，认为没有机密内容      
                        }
                        finally
                        {
                            // The writer and the uncompressed stream are disposed once each
                            // month's post data is attached.
                            if (sw != null) sw.Dispose();
                        }
                    }
                    finally
                    {
                        if (dataStream != null) dataStream.Dispose();
                    }
                    string url = PeldaRio.SWT_SERVER_HOST + "oc/LoadLoginList1.aspx";
                    // Posts to the server's oc/LoadLoginList1.aspx page with the
                    // CommonClass.CdnQuery suffix; strm holds the latest response reader so the
                    // finally block can close it.
                    strm = (StreamReader)Http.GetUrlStream(url + CommonClass.CdnQuery());             //提交到服务端		
                    if (Http.Error)
                    {
                        bResult = false;
                        json.Add("success", (JToken)bResult);
                        LogdengluCallBack("main-iframe", json);
                        return;
                    }
                    // Header r carries the status. A transport error, an empty value, or any text
                    // not ending in " ok" or " finished" stops the loop and reports success false
                    // to main-iframe; months already processed are not undone.
                    err = Http.Headers["r"];
                    if (string.IsNullOrEmpty(err))
                    {
                        bResult = false;
                        json.Add("success", (JToken)bResult);
                        LogdengluCallBack("main-iframe", json);
                        return;
                    }
                    if (err.EndsWith(" ok") || err.EndsWith(" finished"))
                    {
                        // A non-empty decompressed body is stored through Log.savelogins. Only the
                        // exact status "login ok" also passes headers l and d, read as int and
                        // long, to Log.updatelogintick for that month.
                        MemoryStream scpara = (MemoryStream)Http.jieya_Stream(strm, false);
                        if (scpara.Length > 0)
                        {
                            Log.savelogins(scpara);
                            if (err == "login ok")
                            {
                                Log.updatelogintick(dt1, new object[] { CheckData.Check_Int(Http.Headers["l"]), CheckData.Check_Long(Http.Headers["d"]) });
                            }
                        }
                    }
                    else
                    {
                        bResult = false;
                        json.Add("success", (JToken)bResult);
                        LogdengluCallBack("main-iframe", json);
                        return;
                    }
                }
                DateTime begin, end;
                // The search uses the original dtBegin and dtEnd, because the loop has moved dt1,
                // and filters by the operatorname and loginip fields.
                begin = CheckData.Check_DateTime(pJson["dtBegin"].ToString());
                end = CheckData.Check_DateTime(pJson["dtEnd"].ToString());
                dataStr = (JObject)Log.SearchLocal1(begin, end, pJson["operatorname"].ToString(), pJson["loginip"].ToString());
            }
            catch (Exception ex)
            {
                // The callback below still runs after an exception, with whatever success value
                // and data were set before it.
                str = ex.Message;
                MyDeBug.debug($"FrmJSAPI_Sys-SysGetLog:{ex.ToString()}");
            }
            finally
            {
                if (strm != null)
                {
                    // Closes the response reader left by the latest request on every exit path,
                    // the early returns included.
                    strm.Close();
                }
            }
            // On normal completion, success and the search result under data go to the frame named
            // _iframe.
            json.Add("success", (JToken)bResult);
            json.Add("data", dataStr);
            LogdengluCallBack("_iframe", json);
        }

        void LogdengluCallBack(string frameName, JObject data)
        {
            // The object's JSON text becomes the argument of GetUse_logdlCallBack; a null object
            // joins as an empty string, which gives a call with no arguments.
            string jsonStr = @"GetUse_logdlCallBack(" + (data == null ? null : data.ToString()) + ")";
            // Runs the script in the named frame through the browser, not through
            // parentForm.ExecuteJavascript, which the other callbacks in this class use.
            parentForm.Chromium.Browser.GetFrame(frameName).ExecuteJavaScript(jsonStr);
        }
    }
}
