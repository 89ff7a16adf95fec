using SolteTro.LR.CustomMade;
using SolteTro.LR.Dialog;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.MultiSite;
using Resources.Labels;
using Resources2;
using SettingsSync;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// These text getters return object, so callers must cast the result to the type they
        /// expect.
        /// </summary>
        internal static object GetServiceStatus() => DataServices.TextProvider.ServiceStatus();

        internal static object GetServiceInfo() => DataServices.TextProvider.ServiceInfo();

        internal static object GetServiceCount() => DataServices.TextProvider.ServiceCount();

        internal static object GetServiceName() => DataServices.TextProvider.ServiceName();

        internal static object GetServiceUsage() => DataServices.TextProvider.ServiceUsage();

        internal static object GetServiceState() => DataServices.TextProvider.ServiceState();

        internal static object GetServiceDetail() => DataServices.TextProvider.ServiceDetail();

        /// <summary>
        /// A string cast on a null object yields null and does not throw, so null path or text
        /// reaches BiaoJiFile as null. A non-string value throws InvalidCastException.
        /// </summary>
        internal static void MarkFile(object path, object text, bool isAdd) => CustomMadeMethod.BiaoJiFile((string)path, (string)text, isAdd);

        /// <summary>
        /// The value is passed through untyped, and all conversion rules live in Check_Long.
        /// </summary>
        internal static long CheckLong(object value) => CheckData.Check_Long(value);

        internal static object ReadCannedData(object name) => PublicData.ReadCann((string)name);

        internal static object GetPublicStatus() => DataServices.TextProvider.PublicStatus();

        internal static object GetPublicInfo() => DataServices.TextProvider.PublicInfo();

        internal static object GetPublicCount() => DataServices.TextProvider.PublicCount();

        internal static object GetPublicName() => DataServices.TextProvider.PublicName();

        internal static object GetPublicUsage() => DataServices.TextProvider.PublicUsage();

        internal static object GetPublicState() => DataServices.TextProvider.PublicState();

        internal static object GetPlatformStatus() => ApiFacade.SessionProvider.PlatformStatus();

        internal static object GetMessageStatus() => AttackServices.AttackQueries.MessageStatus();

        internal static object GetPlatformInfo() => ApiFacade.SessionProvider.PlatformInfo();

        internal static object GetPlatformCount() => ApiFacade.SessionProvider.PlatformCount();

        internal static object GetPlatformName() => ApiFacade.SessionProvider.PlatformName();

        internal static object GetPlatformUsage() => ApiFacade.SessionProvider.PlatformUsage();

        internal static object GetServiceRecord() => DataServices.TextProvider.ServiceRecord();

        /// <summary>
        /// This thin alias keeps the parse logic in one place, in ParseChatTime.
        /// </summary>
        internal static DateTime ToChatTime(object value) => ParseChatTime(value);

        /// <summary>
        /// The id must be a string or null, because any other type fails the cast before the lookup
        /// runs.
        /// </summary>
        internal static object GetWeiboHistoryData(object id, DateTime chatTime) => WeiboManage.GetWeiboHistroyData((string)id, chatTime);

        internal static object GetPlatformRecord() => ApiFacade.SessionProvider.PlatformRecord();

        /// <summary>
        /// Hashtable.Contains throws ArgumentNullException for a null key, so callers must not pass
        /// null here. A key whose value is null still counts as present.
        /// </summary>
        internal static bool HashtableContains(object table, object key) => ((Hashtable)table).Contains(key);

        /// <summary>
        /// The Hashtable indexer adds the key when it is absent and overwrites the value when it is
        /// present, so repeated calls never throw for a duplicate key. A null key throws
        /// ArgumentNullException.
        /// </summary>
        internal static void SetHashtableItem(object table, object key, object value) => ((Hashtable)table)[key] = value;

        /// <summary>
        /// The hard cast throws InvalidCastException unless the object is a feydj.Realtimefeydj,
        /// and a null argument throws NullReferenceException.
        /// </summary>
        internal static int GetFeyType(object analysis) => ((feydj.Realtimefeydj)analysis).FeyType;

        internal static object GetToolStatus() => DataServices.TextProvider.ToolStatus();

        internal static object GetToolInfo() => DataServices.TextProvider.ToolInfo();

        internal static void ProcessMessageItem(object message) => ClientSession.LogMessage(message);

        internal static object GetToolCount() => DataServices.TextProvider.ToolCount();

        internal static object GetToolName() => DataServices.TextProvider.ToolName();

        internal static object GetToolUsage() => DataServices.TextProvider.ToolUsage();

        internal static void ProcessMessageQueue(object details) => ClientSession.LogDetails(details);

        internal static object GetToolState() => DataServices.TextProvider.ToolState();

        /// <summary>
        /// The contact text getters only forward to numbered resource entries. The wrapper name is
        /// the one place that ties each entry to its use.
        /// </summary>
        internal static object GetContactStatus() => LocalizedStrings.ResourceText009();

        /// <summary>
        /// A null or wrongly typed control fails here on the cast, before ClearControl is ever
        /// reached.
        /// </summary>
        internal static void ClearContactsControl(object control) => ((UserControl_MyContacts)control).ClearControl();

        internal static object GetContactInfo() => LocalizedStrings.ResourceText049();

        internal static object GetContactCount() => LocalizedStrings.ResourceText050();

        internal static object CheckUserDataText(object text) => CheckData.CheckUserDataTxt((string)text);

        internal static object GetCategoryTextBox() => ContactsFrm.CategoryTb;

        /// <summary>
        /// DataRow.ItemArray builds a new object array on each read. Changing an element of the
        /// returned array does not change the row, so write changes back through the row itself.
        /// </summary>
        internal static object GetRowItems(object row) => ((DataRow)row).ItemArray;

        internal static object GetServiceTypeTextBox() => ContactsFrm.ServiceTypeTb;

        /// <summary>
        /// This only empties the collection, and nothing here disposes the images. Callers clear
        /// first and then use AddImage to refill, so indexes start again at zero.
        /// </summary>
        internal static void ClearImages(object images) => ((ImageList.ImageCollection)images).Clear();

        /// <summary>
        /// The image is cast straight to Image, so any other type throws InvalidCastException. A
        /// null value is passed on to ImageCollection.Add unchanged.
        /// </summary>
        internal static void AddImage(object images, object image) => ((ImageList.ImageCollection)images).Add((Image)image);

        internal static object GetContactName() => LocalizedStrings.ResourceText007();

        internal static object GetContactUsage() => LocalizedStrings.ResourceText006();

        internal static object GetContactState() => LocalizedStrings.ResourceText005();

        internal static object GetContactDetail() => LocalizedStrings.ContactDetailText();

        internal static object GetContactRecord() => LocalizedStrings.ResourceText043();

        internal static object GetContactList() => LocalizedStrings.ResourceText010();

        internal static object GetContactGroup() => LocalizedStrings.ResourceText026();

        internal static object GetContactTag() => LocalizedStrings.ResourceText024();

        internal static object GetDownTick() => ContactsFrm.Getdowntick();

        internal static object GetContactOption() => LocalizedStrings.ResourceText057();

        internal static object GetContactSetting() => LocalizedStrings.ResourceText056();

        internal static object GetContactFilter() => LocalizedStrings.ResourceText037();

        internal static object GetContactSort() => LocalizedStrings.ResourceText036();

        /// <summary>
        /// The argument must be a Stream or null, because other types throw on the cast.
        /// </summary>
        internal static object SaveDatesToLocalDb(object stream) => MaliceVisitorFrm.SaveDatesToLocalDB((Stream)stream);

        internal static object GetMessageInfo() => AttackServices.AttackQueries.MessageInfo();

        internal static object GetMessageCount() => AttackServices.AttackQueries.MessageCount();

        internal static object GetCategoryValue() => LabelStrings.CategoryValue();

        internal static object GetMessageName() => AttackServices.AttackQueries.MessageName();

        internal static object GetMessageUsage() => AttackServices.AttackQueries.MessageUsage();

        internal static object GetMessageState() => AttackServices.AttackQueries.MessageState();

        internal static object GetMessageDetail() => AttackServices.AttackQueries.MessageDetail();

        internal static object GetMessageRecord() => AttackServices.AttackQueries.MessageRecord();

        internal static object GetMessageList() => AttackServices.AttackQueries.MessageList();

        internal static object GetToolRecord() => ChatListHost.ToolFacade.ToolRecord();

        internal static object GetToolList() => ChatListHost.ToolFacade.ToolList();

        /// <summary>
        /// MessageBox.Show is modal and blocks the calling thread until the user closes the box.
        /// Its result tells which button closed it.
        /// </summary>
        internal static DialogResult ShowMessage(object text, object caption) => MessageBox.Show((string)text, (string)caption);

        internal static void DeleteSite(object siteId) => SiteMangeData.DelSite((string)siteId);

        internal static object GetSiteStatus() => AppResources2.AppStrings.SiteStatus();

        internal static object GetSiteInfo() => AppResources2.AppStrings.SiteInfo();

        internal static object GetSiteCount() => DataServices.TextProvider.SiteCount();

        internal static object GetSiteName() => DataServices.TextProvider.SiteName();

        internal static object GetSiteUsage() => DataServices.TextProvider.SiteUsage();

        /// <summary>
        /// This alias only forwards to ReStartHook, so it adds no extra work of its own.
        /// </summary>
        internal static void RestartHook() => ReStartHook();

        /// <summary>
        /// Each HttpRequestPM wrapper passes the request object through unchanged, so any
        /// validation happens in XstManager.
        /// </summary>
        internal static object SendKfMessage(HttpRequestPM pm) => XstManager.SendKfMsg(pm);

        internal static object SendInviteMessage(HttpRequestPM pm) => XstManager.SendInviteMsg(pm);

        internal static object SendMarkMessage(HttpRequestPM pm) => XstManager.SendMarkMsg(pm);

        internal static void StopChat(HttpRequestPM Pm) => XstManager.StopChat(Pm);

        internal static void StopRobotAutoMessage(HttpRequestPM Pm) => XstManager.StopRobotAutoMsg(Pm);

        internal static object GetChatState(HttpRequestPM pm) => XstManager.BuildSessionResponse(pm);

        internal static object GetChatInfo(HttpRequestPM pm) => XstManager.BuildPartsResponse(pm);

        internal static object SendKfInfo(HttpRequestPM pm) => XstManager.SendKFInfo(pm);

        internal static void RefreshBaiduNMData() => XstManager.BaiduNMDataRefresh();

        internal static object SendCsInputStateMessage(HttpRequestPM pm) => XstManager.SendCSInputStateMsg(pm);

        internal static object GetLandPageData(HttpRequestPM pm) => LandPageManage.GetLandPageData(pm);

        internal static object GetLandPageInfo(HttpRequestPM pm) => LandPageManage.GetLandPageInfo(pm);

        internal static void ProcessSoGouItem(object data) => SoGouTGManage.HandleItem(data);

        internal static void ProcessSoGouRecord(object data) => SoGouTGManage.HandleRecord(data);

        internal static void ProcessSoGouList(object data) => SoGouTGManage.HandleList(data);

        internal static void ProcessSoGouGroup(object data) => SoGouTGManage.HandleGroup(data);

        /// <summary>
        /// These six wrappers each read one fixed record position from the same data object. Each
        /// wrapper name is tied to a position, not to the order the wrappers appear in.
        /// </summary>
        internal static void ProcessSoGouTag(object data) => SoGouTGManage.ReadFirstRecord(data);

        internal static void ProcessSoGouOption(object data) => SoGouTGManage.ReadSecondRecord(data);

        internal static void ProcessSoGouSetting(object data) => SoGouTGManage.ReadThirdRecord(data);

        /// <summary>
        /// The Filter helper reads the fifth record and the Sort helper reads the fourth, so these
        /// wrappers are not in record order. Check the target before you reorder or rename them.
        /// </summary>
        internal static void ProcessSoGouFilter(object data) => SoGouTGManage.ReadFifthRecord(data);

        internal static void ProcessSoGouSort(object data) => SoGouTGManage.ReadFourthRecord(data);

        internal static void ProcessSoGouDetail(object data) => SoGouTGManage.ReadSixthRecord(data);

        internal static void ProcessByteDanceItem(object data) => ByteDanceTGManage.HandleItem(data);
    }
}
