/*
 * Static one-line bridges that take loosely typed object arguments, cast each one to the concrete
 * type it needs, and make a single call or property access on it. They reach platform managers,
 * WinForms controls and dialog forms, the registry, process start, GDI+ drawing, a typed chat row
 * and a JSON payload object. No member keeps state, and each result is whatever the underlying
 * member returns. A wrong runtime type fails with InvalidCastException at the cast. A null passed
 * to a (string) cast goes through as null, while a null cast to a control or form fails on the
 * member access.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Drawing.Imaging;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using SolteTro.LR.DS;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// The info argument is handed on unchanged. ForwardToPlatform is the only member of this
        /// group that returns a value; the other five are void.
        /// </summary>
        internal static object ForwardToPlatform(object info) => ByteDanceTGManage.ForwardToPlatform(info);
        internal static void NotifyPlatform(object info) => ByteDanceTGManage.NotifyPlatform(info);
        internal static void ReportPlatformEvent(object info) => ByteDanceTGManage.ReportPlatformEvent(info);
        internal static void ForwardVisitorToCs(object info) => ByteDanceTGManage.TransferVisitorToCS(info);
        internal static void ForwardCsReceiveToRobot(object info) => ByteDanceTGManage.TransferCSReceiveToRobot(info);
        internal static void SendMtKcMessage(object info) => ByteDanceTGManage.SendMtKcMessage(info);
        /// <summary>
        /// The four TG360Manager bridges are all void, so any outcome has to be observed through
        /// TG360Manager itself.
        /// </summary>
        internal static void NotifyTg360Manager(object info) => TG360Manager.Notify(info);
        internal static void SubmitTg360Request(object info) => TG360Manager.SubmitRequest(info);
        internal static void ReportTg360Status(object info) => TG360Manager.ReportStatus(info);
        internal static void ResetTg360Session(object info) => TG360Manager.ResetSession(info);
        /// <summary>
        /// Several of these wrappers call a differently named method, such as ParseBasicAdvert,
        /// ParseAdvertSchedule, ParseAdvertTargets or ParseAdvertMedia. What true means is
        /// therefore decided by the called method, not by the wrapper's name.
        /// </summary>
        internal static bool IsAdvertVisible(object info) => TXAdvertTGManager.IsAdvertVisible(info);
        internal static bool IsAdvertLoaded(object info) => TXAdvertTGManager.IsAdvertLoaded(info);
        internal static bool IsAdvertClickable(object info) => TXAdvertTGManager.ParseBasicAdvert(info);
        internal static bool IsAdvertEnabled(object info) => TXAdvertTGManager.IsAdvertEnabled(info);
        internal static bool IsAdvertExpired(object info) => TXAdvertTGManager.ParseAdvertSchedule(info);
        internal static bool IsAdvertBlocked(object info) => TXAdvertTGManager.ParseAdvertTargets(info);
        internal static bool IsAdvertPinned(object info) => TXAdvertTGManager.ParseAdvertMedia(info);
        /// <summary>
        /// The UC bridges are void pass-throughs. RefreshUcState runs
        /// UCTGManager.ProcessFallbackResponse.
        /// </summary>
        internal static void SendUcMessage(object info) => UCTGManager.SendMessage(info);
        internal static void NotifyUcPlatform(object info) => UCTGManager.NotifyPlatform(info);
        internal static void SubmitUcRequest(object info) => UCTGManager.SubmitRequest(info);
        internal static void ReportUcStatus(object info) => UCTGManager.ReportStatus(info);
        internal static void ResetUcSession(object info) => UCTGManager.ResetSession(info);
        internal static void CloseUcSession(object info) => UCTGManager.CloseSession(info);
        internal static void RefreshUcState(object info) => UCTGManager.ProcessFallbackResponse(info);
        /// <summary>
        /// OwnedForms is a Form array returned as object, so callers must cast it back to Form[] to
        /// index it.
        /// </summary>
        internal static object GetOwnedForms(object form) => ((Form)form).OwnedForms;
        internal static bool ContainsFocus(object control) => ((Control)control).ContainsFocus;
        /// <summary>
        /// Compares the raw handle values. Two IntPtr.Zero handles compare equal, so comparing two
        /// handles that were never created yields true.
        /// </summary>
        internal static bool HandleEquals(IntPtr first, IntPtr second) => first == second;
        internal static void BringControlToFront(object control) => ((Control)control).BringToFront();
        internal static bool IsFormTopMost(object form) => ((Form)form).TopMost;
        internal static bool IsControlFocused(object control) => ((Control)control).Focused;
        /// <summary>
        /// Focus returns false when the control cannot take focus, for example while hidden or
        /// disabled. BringControlToFront gives no result at all.
        /// </summary>
        internal static bool FocusControl(object control) => ((Control)control).Focus();
        internal static void ActivateForm(object form) => ((Form)form).Activate();
        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet, so calling this
        /// before the control is shown forces handle creation.
        /// </summary>
        internal static IntPtr GetControlHandle2(object control) => ((Control)control).Handle;
        /// <summary>
        /// Both of these return text from the localized resource strings (entries 011 and 046), not
        /// session or user objects.
        /// </summary>
        internal static object GetCurrentSession() => Resources2.LocalizedStrings.ResourceText011();
        internal static object GetCurrentUser() => Resources2.LocalizedStrings.ResourceText046();
        /// <summary>
        /// Setting Value outside the picker's MinDate..MaxDate range throws
        /// ArgumentOutOfRangeException. A changed value raises ValueChanged.
        /// </summary>
        internal static void SetPickerValue(object picker, DateTime value) => ((DateTimePicker)picker).Value = value;
        /// <summary>
        /// The results come from HistoryReports.ReportBuilder: GetItemByIndex returns
        /// GetTimestampTicks(index), and GetItemById returns GetRecordFields(id).
        /// </summary>
        internal static object GetItemByIndex(int index) => HistoryReports.ReportBuilder.GetTimestampTicks(index);
        internal static object GetItemById(int id) => HistoryReports.ReportBuilder.GetRecordFields(id);
        /// <summary>
        /// The value must be a string or null. Any other type throws InvalidCastException before
        /// the form is touched.
        /// </summary>
        internal static void SetVisitorName(object form, object value) => ((SolteTro.LR.Dialog.ViewNameNoteFrm)form).VisitorName = (string)value;
        internal static void SetVisitorNote(object form, object value) => ((SolteTro.LR.Dialog.ViewNameNoteFrm)form).VisitorNote = (string)value;
        /// <summary>
        /// These AttackFrm bridges read and write the form's public fields directly, and the
        /// getters return them boxed as object. EditGongjiInfo3 runs the form's own EditGongjiInfo,
        /// which decides what it reads from these fields.
        /// </summary>
        internal static bool GetAttackCidFlag(object form) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).boolAttackCID;
        internal static object GetGongjiKind(object form) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Kind;
        internal static object GetGongjiAlert(object form) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Alert;
        internal static object GetGongjiUrl(object form) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Url;
        internal static object GetCurrentVisitorInfo() => AttackServices.AttackQueries.GetCurrentVisitorInfo();
        internal static void SetAttackIpFlag(object form, bool value) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).boolAttackIP = value;
        internal static void SetAttackCidFlag(object form, bool value) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).boolAttackCID = value;
        internal static void SetGongjiAlert(object form, object value) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Alert = (string)value;
        internal static void SetGongjiKind(object form, object value) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Kind = (string)value;
        internal static void SetGongjiUrl(object form, object value) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).gongji_Url = (string)value;
        internal static void EditGongjiInfo3(object form) => ((SolteTro.LR.MaliceVisit.AttackFrm)form).EditGongjiInfo();
        /// <summary>
        /// CancelAttackFrm exposes four flags here. Only CancelIP and CancelCID can be read back,
        /// through IsCancelIpSet and IsCancelCidSet.
        /// </summary>
        internal static void SetCancelEnableIp(object form, bool value) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).EnableIP = value;
        internal static void SetCancelIp(object form, bool value) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).CancelIP = value;
        internal static void SetCancelEnableCid(object form, bool value) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).EnableCID = value;
        internal static void SetCancelCid(object form, bool value) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).CancelCID = value;
        internal static object GetCurrentCustomer() => AttackServices.AttackQueries.GetCurrentCustomer();
        internal static object GetCurrentConversation() => AttackServices.AttackQueries.GetCurrentConversation();
        internal static bool IsCancelIpSet(object form) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).CancelIP;
        internal static bool IsCancelCidSet(object form) => ((SolteTro.LR.MaliceVisit.CancelAttackFrm)form).CancelCID;
        /// <summary>
        /// The text must be a string; it is passed to the editor's InputText.
        /// </summary>
        internal static void InputEditText(object editor, object text) => ((HtmlEdit2)editor).InputText((string)text);
        internal static object GetCurrentTalkSession() => SessionHost.UiStrings.GetCurrentTalkSession();
        internal static object GetCurrentAgentInfo() => AgentHost.AgentState.GetCurrentAgentInfo();
        internal static object GetCurrentAgentStatus() => AgentHost.AgentState.GetCurrentAgentStatus();
        /// <summary>
        /// Returns the caption of a C1FlexGrid row as object.
        /// </summary>
        internal static object GetRowCaption(object row) => ((C1.Win.C1FlexGrid.Row)row).Caption;
        internal static object GetCurrentChatList() => ChatListHost.ToolFacade.GetCurrentChatList();
        internal static object GetCurrentChatHistory() => ChatListHost.ToolFacade.GetCurrentChatHistory();
        /// <summary>
        /// A non-string argument throws InvalidCastException before CheckData.IsIPAddress runs.
        /// </summary>
        internal static bool IsIpAddressValid(object text) => CheckData.IsIPAddress((string)text);
        internal static void SetCurrentChooseIp(object form, object value) => ((SolteTro.LR.Dialog.EndChatChooseIPFrm)form).CurrentChooseIP = (string)value;
        internal static object GetSaveIpData(object form) => ((SolteTro.LR.Dialog.EndChatChooseIPFrm)form).SaveIPData;
        /// <summary>
        /// The param must be a CRM.ClientInFoParam. The quick-select variant below takes no
        /// argument.
        /// </summary>
        internal static void ShowClientInfo(object param) => CRM.Common.API.ShowClientInFo((CRM.ClientInFoParam)param);
        internal static void ShowClientInfoSelectQuick() => CRM.Common.API.ShowClientInFoSelectQuick();
        /// <summary>
        /// The settings argument must be the application's Settings instance. The int is assigned
        /// to ChatlistFilterHideNoMsg as given.
        /// </summary>
        internal static void SetChatlistFilterHideNoMsg(object settings, int value) => ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideNoMsg = value;
        /// <summary>
        /// OpenSubKey returns null when the subkey does not exist. With writable false the key
        /// opens read-only. The returned key is a RegistryKey that the caller must dispose.
        /// </summary>
        internal static object OpenRegistrySubKey(object key, object name, bool writable) => ((RegistryKey)key).OpenSubKey((string)name, writable);
        /// <summary>
        /// GetValue returns null when the value name is absent, whereas GetValueKind below throws
        /// IOException for an absent name.
        /// </summary>
        internal static object GetRegistryValue(object key, object name) => ((RegistryKey)key).GetValue((string)name);
        internal static RegistryValueKind GetRegistryValueKind(object key, object name) => ((RegistryKey)key).GetValueKind((string)name);
        /// <summary>
        /// The arguments string is passed as one command line. Process.Start can return null when
        /// no new process is started, for example when an existing one is reused.
        /// </summary>
        internal static object StartProcess(object fileName, object arguments) => Process.Start((string)fileName, (string)arguments);
        internal static object GetCurrentSettingsInfo() => CacheServices.CacheHelper.GetCurrentSettingsInfo();
        internal static void SetChatlistFilter(object settings, int value) => ((SolteTro.LR.Properties.Settings)settings).ChatlistFilter = value;
        /// <summary>
        /// The row must be a DataRow; the result is XstManager.IsXSTVisitor_ZNZX_Old for that row.
        /// </summary>
        internal static bool IsXstVisitorOld(object row) => XstManager.IsXSTVisitor_ZNZX_Old((DataRow)row);
        /// <summary>
        /// Convert.ToInt32 maps null to 0 and parses "12" to 12. It rounds half to even, so 2.5
        /// gives 2 and 3.5 gives 4. It throws FormatException for "abc" and OverflowException for
        /// values outside int range.
        /// </summary>
        internal static int ConvertToInt(object value) => Convert.ToInt32(value);
        /// <summary>
        /// The implicit int conversion builds an integer JValue, so 5 serializes as the number 5,
        /// not as a string.
        /// </summary>
        internal static object WrapAsJToken(int value) => (JToken)value;
        /// <summary>
        /// These four bridges read the receiving service agent's id, nickname and avatar URL, and
        /// the ByteDance SID, from a ModByteDanceTGInfo.
        /// </summary>
        internal static object GetVisitorRecvCsId(object info) => ((ModByteDanceTGInfo)info).CurrentVisitorRecvCSID;
        internal static object GetVisitorRecvCsNickName(object info) => ((ModByteDanceTGInfo)info).CurrentVisitorRecvCSNickName;
        internal static object GetVisitorRecvCsAvatarUrl(object info) => ((ModByteDanceTGInfo)info).CurrentVisitorRecvCSAvatarUrl;
        internal static object GetByteDanceSid(object info) => ((ModByteDanceTGInfo)info).ByteDanceSID;
        /// <summary>
        /// Despite its name, LevelView calls WebDataClient.ApiRequestHelper.ShowCustomerInfo with
        /// the info unchanged.
        /// </summary>
        internal static void LevelView(object info) => WebDataClient.ApiRequestHelper.ShowCustomerInfo(info);
        /// <summary>
        /// GetTabRect throws ArgumentOutOfRangeException for an index outside 0..TabCount-1.
        /// </summary>
        internal static Rectangle GetTabRect2(object tabControl, int index) => ((TabControl)tabControl).GetTabRect(index);
        /// <summary>
        /// The Graphics belongs to the DrawItem event and is only meant to be used while that
        /// handler runs.
        /// </summary>
        internal static object GetDrawItemGraphics(object args) => ((DrawItemEventArgs)args).Graphics;
        internal static void FillRectangleWithBrush(object graphics, object brush, Rectangle rect) => ((Graphics)graphics).FillRectangle((Brush)brush, rect);
        internal static void SetStringAlignment(object format, StringAlignment alignment) => ((StringFormat)format).Alignment = alignment;
        /// <summary>
        /// Uses the implicit Rectangle to RectangleF conversion, so (10,20,30,40) becomes
        /// (10f,20f,30f,40f).
        /// </summary>
        internal static RectangleF ToRectangleF(Rectangle rect) => rect;
        /// <summary>
        /// DrawString wraps the text inside the layout rectangle and places it horizontally by the
        /// format's Alignment, as set through SetStringAlignment.
        /// </summary>
        internal static void DrawStringWithFormat(object graphics, object text, object font, object brush, RectangleF layout, object format) => ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, layout, (StringFormat)format);
        /// <summary>
        /// The JsonObjectForYiHuiTong setters all take strings. The OperatorDS.ChattbRow getters
        /// next to them supply the source values.
        /// </summary>
        internal static void SetChatType(object json, object value) => ((JsonObjectForYiHuiTong)json).chatType = (string)value;
        internal static void SetCusVisitorIdentify(object json, object value) => ((JsonObjectForYiHuiTong)json).CusVisitorIdentify = (string)value;
        internal static object GetChattbCname(object row) => ((OperatorDS.ChattbRow)row).cname;
        internal static void SetCusFullName(object json, object value) => ((JsonObjectForYiHuiTong)json).CusFullName = (string)value;
        internal static object GetChatWords(object row) => ((OperatorDS.ChattbRow)row).ChatWords;
        internal static void SetOnlAskContent(object json, object value) => ((JsonObjectForYiHuiTong)json).OnlAskContent = (string)value;
        internal static void SetCusStationId(object json, object value) => ((JsonObjectForYiHuiTong)json).CusStationId = (string)value;
        /// <summary>
        /// The first time comes back as a DateTime, but SetCusStartAccessTime casts its value to
        /// string. Passing the boxed DateTime straight through therefore throws
        /// InvalidCastException, so the caller must format it to a string first.
        /// </summary>
        internal static DateTime GetChattbFirstTime(object row) => ((OperatorDS.ChattbRow)row).firsttime;
        internal static void SetCusStartAccessTime(object json, object value) => ((JsonObjectForYiHuiTong)json).CusStartAccessTime = (string)value;
        internal static object GetChattbSearchKey(object row) => ((OperatorDS.ChattbRow)row).searchkey;
        internal static void SetCusKeyword(object json, object value) => ((JsonObjectForYiHuiTong)json).CusKeyword = (string)value;
        internal static object GetChattbFirstUrl(object row) => ((OperatorDS.ChattbRow)row).firsturl;
        internal static void SetCusFirstUrl(object json, object value) => ((JsonObjectForYiHuiTong)json).CusFirstUrl = (string)value;
        internal static object GetChattbFromLink(object row) => ((OperatorDS.ChattbRow)row).fromlink;
        internal static void SetCusSourceUrl(object json, object value) => ((JsonObjectForYiHuiTong)json).CusSourceUrl = (string)value;
        /// <summary>
        /// Returns the HtmlEdit2 editor's WordStyleMenuItemText boxed as object.
        /// </summary>
        internal static object GetWordStyleMenuItemText(object editor) => ((HtmlEdit2)editor).WordStyleMenuItemText;
    }
}
