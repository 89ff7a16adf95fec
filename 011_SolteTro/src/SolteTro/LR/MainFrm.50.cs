/*
 * Static pass-through helpers on MainFrm that take loosely typed `object` arguments, cast them to
 * concrete types, and forward to a WinForms control, a grid, a JSON or file API, or an application
 * service. Each helper does one cast-and-call and keeps no state, so it returns whatever the
 * forwarded member returns. A wrong argument type raises InvalidCastException at the cast, before
 * the target runs. A null reference argument passes the cast and then fails with
 * NullReferenceException at the member access. Arguments cast to string are the exception: null is
 * handed on unchanged to the target.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZoosHotKey;
using Newtonsoft.Json.Linq;
using C1.Win.C1FlexGrid;
using SolteTro.LR.CustomMade;
using SolteTro.LR.Dialog;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.DS;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Both casts happen before KYJManage.BuildMsg is reached, so a non-DataRow row fails here
        /// and nothing is built.
        /// </summary>
        internal static object BuildMessage(object row, object info)
        {
            return KYJManage.BuildMsg((DataRow)row, (KYJ_Info)info);
        }

        internal static object GetInfoDisplayName(object info)
        {
            return ((KYJ_Info)info).DisplayName;
        }

        /// <summary>
        /// The value stays typed as object, and CheckData.DateTime_ToString decides how to treat
        /// it; only the format is cast, so a null format reaches it as null.
        /// </summary>
        internal static object FormatDateTime(object value, object format)
        {
            return CheckData.DateTime_ToString(value, (string)format);
        }

        internal static object GetImageTextUrl(object item)
        {
            return ((KYJ_Result_ImageText)item).url;
        }

        internal static object GetImageTextTitle(object item)
        {
            return ((KYJ_Result_ImageText)item).title;
        }

        /// <summary>
        /// Only placeholder {0} has an argument, so a format such as "{0} of {1}" throws
        /// FormatException, while "{0} online" with 3 yields "3 online"; a null format throws
        /// ArgumentNullException.
        /// </summary>
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// Returns the grid's current cursor row index, counted over all rows including the fixed
        /// header rows.
        /// </summary>
        internal static int GetGridRowIndex(object grid)
        {
            return ((C1FlexGridBase)grid).Row;
        }

        /// <summary>
        /// The fixed rows come first in the collection, so with Fixed = 1 the first data row is at
        /// index 1; compare a Row index with this count to tell header rows from data rows.
        /// </summary>
        internal static int GetFixedRowCount(object rows)
        {
            return ((RowCollection)rows).Fixed;
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        /// <summary>
        /// Control.Visible reads false whenever any parent is hidden, so this can return false
        /// right after SetControlVisible set true on a control inside a hidden container.
        /// </summary>
        internal static bool GetControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        internal static object BuildGuestName(object first, object second, object third)
        {
            return CheckData.buildguestname((string)first, (string)second, (string)third);
        }

        internal static object GetSavedAccountKey()
        {
            return DataServices.GlobalData.GetSavedAccountKey();
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static object GetSavedAccountName()
        {
            return DataServices.GlobalData.GetSavedAccountName();
        }

        internal static bool IsCalrilioSite()
        {
            return CustomMadeMethod.JudgeSiteId_CALRILIO();
        }

        internal static object HideOtherChatNumForCalrilio(object text)
        {
            return CustomMadeMethod.HideOtherChatNumForCALRILIO((string)text);
        }

        internal static bool IsCyrerioSite()
        {
            return CustomMadeMethod.JudgeSiteCYRERIO();
        }

        internal static object HideOtherChatNum(object text)
        {
            return CustomMadeMethod.HideOtherChatNum((string)text);
        }

        internal static object GetFirstCustomItem()
        {
            return ApiFacade.SessionProvider.GetFirstCustomItem();
        }

        internal static object GetSecondCustomItem()
        {
            return ApiFacade.SessionProvider.GetSecondCustomItem();
        }

        /// <summary>
        /// Reads from the Settings instance it is given rather than from Settings.Default, so the
        /// caller chooses which settings object is consulted.
        /// </summary>
        internal static object GetWeChatVisitorsIdentity(object settings)
        {
            return ((Properties.Settings)settings).WeChatVisitorsIdentity_string;
        }

        internal static int GetWxMode(object data)
        {
            return ((PublicData)data).wxmode;
        }

        internal static DateTime CheckDateTime(object value)
        {
            return CheckData.Check_DateTime(value);
        }

        /// <summary>
        /// DateTime equality compares only ticks and ignores Kind, so the same clock value tagged
        /// Local and Utc counts as equal.
        /// </summary>
        internal static bool AreDateTimesEqual(DateTime first, DateTime second)
        {
            return first == second;
        }

        internal static object GetThirdCustomItem()
        {
            return ApiFacade.SessionProvider.GetThirdCustomItem();
        }

        /// <summary>
        /// The index is counted over all rows, fixed ones included; an index outside the collection
        /// throws from the indexer.
        /// </summary>
        internal static object GetGridRow(object rows, int index)
        {
            return ((RowCollection)rows)[index];
        }

        /// <summary>
        /// Gives the tree Node of a grid row; GetNodeImage and GetNodeKey then read that node's
        /// properties, so the three are chained as row, node, value.
        /// </summary>
        internal static object GetRowNode(object row)
        {
            return ((Row)row).Node;
        }

        internal static object GetNodeImage(object node)
        {
            return ((Node)node).Image;
        }

        /// <summary>
        /// Key is whatever object was stored on the node, returned as is without conversion.
        /// </summary>
        internal static object GetNodeKey(object node)
        {
            return ((Node)node).Key;
        }

        /// <summary>
        /// Returns a new non-generic IEnumerator as object; the caller must cast it back and call
        /// MoveNext before reading Current, and each call starts a fresh pass.
        /// </summary>
        internal static object GetItemEnumerator(object items)
        {
            return ((IEnumerable)items).GetEnumerator();
        }

        /// <summary>
        /// Takes a format and two arguments, filling {0} and {1}: "{0}-{1}" with "a" and "b" yields
        /// "a-b"; a {2} placeholder throws FormatException.
        /// </summary>
        internal static object FormatThreeArgs(object format, object first, object second)
        {
            return string.Format((string)format, first, second);
        }

        internal static bool IsXstVisitor2(object row)
        {
            return XstManager.IsXSTVisitor((DataRow)row);
        }

        internal static bool IsLandPageVisitor(object row)
        {
            return LandPageManage.IsLandPageVisitor((DataRow)row);
        }

        internal static object GetXstValue(object value, bool flag)
        {
            return XstManager.GetXstValue(value, flag);
        }

        internal static object MakeYiAiHtml(object text)
        {
            return CheckData.MakeYiAiTaoInfoHtml((string)text);
        }

        /// <summary>
        /// The flag is passed as a bool while text and extra are cast to string, so only those two
        /// can fail on type.
        /// </summary>
        internal static object MakeYktInfoHtml(object text, bool timepm, object extra)
        {
            return CheckData.MakeYKTInfoHtml((string)text, timepm, (string)extra);
        }

        internal static bool IsWeiboVisitor(object row)
        {
            return WeiboManage.IsWeiboVisitor((DataRow)row);
        }

        internal static object GetTgmValue()
        {
            return ApiFacade.SessionProvider.GetTgmValue();
        }

        internal static object GetPekValue()
        {
            return ApiFacade.SessionProvider.GetPekValue();
        }

        internal static object GetE3Value()
        {
            return ApiFacade.SessionProvider.GetE3Value();
        }

        internal static object BuildQuickAppInfo(object source)
        {
            return CheckData.MakeQuickAppInfo((QuickAppUserInfo)source);
        }

        /// <summary>
        /// JObject.Parse accepts only a JSON object; text such as "[1]" or plain words throws
        /// JsonReaderException, and a null string fails inside Parse.
        /// </summary>
        internal static object ParseJsonObject(object cur)
        {
            return JObject.Parse((string)cur);
        }

        internal static object GetJsonValue(object obj, object name)
        {
            // The JObject string indexer is case-sensitive and returns null for a missing
            // property: on {"a":1}, "a" gives the token 1 and "A" gives null, so callers must
            // null-check.
            return ((JObject)obj)[(string)name];
        }

        internal static object BuildWkbtinyAppInfo(object source)
        {
            return CheckData.MakeWkbtinyAppInfo((WkbtinyAppUserInfo)source);
        }

        internal static object BuildBdAppInfo(object source)
        {
            return CheckData.MakeBdAppInfo((BdAppUserInfo)source);
        }

        internal static object GetDtcValue()
        {
            // Unlike the neighbouring Get*Value helpers, this one returns a localized string
            // instead of a SessionProvider or GlobalData value.
            return DataHelpers.LocalizedStrings.LocalizedString423788();
        }

        internal static object GetYe8Value()
        {
            return DataServices.GlobalData.GetYe8Value();
        }

        internal static object ConvertToList(object source)
        {
            return CheckData.ConvertToLi((string)source);
        }

        internal static object GetHpnValue()
        {
            return ApiFacade.SessionProvider.GetHpnValue();
        }

        internal static object GetTsjValue()
        {
            return ApiFacade.SessionProvider.GetTsjValue();
        }

        internal static object GetPbfValue()
        {
            return DataServices.GlobalData.GetPbfValue();
        }

        internal static bool IsBaiduAppMsgCenterUrl(object url)
        {
            return XstManager.CheckIsBaiduAppMsgCenterUrl((string)url);
        }

        internal static object GetTsvValue()
        {
            return ApiFacade.SessionProvider.GetTsvValue();
        }

        internal static object MakeInfoHtml(object title, object source, object url, object for_simple)
        {
            // All four parts are cast to string, so any non-string argument, such as a boxed
            // number, throws before the HTML is built.
            return CheckData.MakeInfoHtml((string)title, (string)source, (string)url, (string)for_simple);
        }

        internal static object MakeSessionInfoHtml(object ctid, object st, object ip, object client)
        {
            return CheckData.MakeSessionInfoHtml((string)ctid, (string)st, (string)ip, (string)client);
        }

        /// <summary>
        /// The mode is passed straight through as an int; no range is checked here.
        /// </summary>
        internal static void SetHistoryTypeMode(object history, int mode)
        {
            ((UserControl_History)history).SetTypeMode(mode);
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static object GetO95Value()
        {
            return ApiFacade.SessionProvider.GetO95Value();
        }

        internal static DateTime GetPickerValue(object picker)
        {
            // DateTimePicker.Value is returned as a DateTime, so it is never null.
            return ((DateTimePicker)picker).Value;
        }

        internal static object GetPmPValue()
        {
            return DataServices.GlobalData.GetPmPValue();
        }

        internal static void SetRadioChecked(object radio, bool isChecked)
        {
            ((RadioButton)radio).Checked = isChecked;
        }

        internal static object FormatDateTimeWith(DateTime t, object format)
        {
            // Same delegation as FormatDateTime but with a DateTime argument, so no cast can fail
            // on the value.
            return CheckData.DateTime_ToString(t, (string)format);
        }

        internal static bool IsRbcIdChecked(object analysis)
        {
            return ((feydj.Realtimefeydj)analysis).rbCIDChecked;
        }

        internal static void InitComboBox1(object analysis)
        {
            ((feydj.Realtimefeydj)analysis).initComboBox1();
        }

        internal static DateTime GetDateTimePicker2Value(object analysis)
        {
            return ((feydj.Realtimefeydj)analysis).DateTimePicker2;
        }

        /// <summary>
        /// Setting Width or Height resizes the control at once and raises its resize and layout
        /// events, so handlers on the control can run during this call.
        /// </summary>
        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        internal static void SetIsWeibo(object page, bool value)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).IsWeibo = value;
        }

        internal static bool IsCommitDataToCrm()
        {
            return CustomMadeMethod.JudgeSiteId_CommitDataToCustomCRM();
        }

        /// <summary>
        /// Location is in the parent's client coordinates, not screen coordinates.
        /// </summary>
        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        internal static object GetFirstUrl(object text)
        {
            return CheckData.GetFirstUrl((string)text);
        }

        /// <summary>
        /// Each setter from here to SetUserId casts the parameter to CRM.ClientInFoParam and
        /// assigns one string property; a non-string value throws and null is stored as null.
        /// </summary>
        internal static void SetClientCode(object param, object value)
        {
            ((CRM.ClientInFoParam)param).ClientCode = (string)value;
        }

        internal static void SetClientSid(object param, object value)
        {
            ((CRM.ClientInFoParam)param).ClientSid = (string)value;
        }

        internal static void SetWeiXinTokenCode(object param, object value)
        {
            ((CRM.ClientInFoParam)param).WeiXinTokenCode = (string)value;
        }

        internal static void SetClientName(object param, object value)
        {
            ((CRM.ClientInFoParam)param).ClientName = (string)value;
        }

        internal static void SetAddress(object param, object value)
        {
            ((CRM.ClientInFoParam)param).Address = (string)value;
        }

        internal static void SetSe(object param, object value)
        {
            ((CRM.ClientInFoParam)param).SE = (string)value;
        }

        internal static void SetKeyWord(object param, object value)
        {
            ((CRM.ClientInFoParam)param).KeyWord = (string)value;
        }

        internal static void SetComment(object param, object value)
        {
            ((CRM.ClientInFoParam)param).Comment = (string)value;
        }

        internal static void SetBaiduLingYinUrl(object param, object value)
        {
            ((CRM.ClientInFoParam)param).BaiduLingYinUrl = (string)value;
        }

        internal static void SetTrack(object param, object value)
        {
            ((CRM.ClientInFoParam)param).Track = (string)value;
        }

        internal static void SetUserId(object param, object value)
        {
            ((CRM.ClientInFoParam)param).UserID = (string)value;
        }

        internal static void SetVisitorContactInfo(object param, object value)
        {
            ((CRM.ClientInFoParam)param).VisitorContactInfoFromMsg = (ModVisitorContactInfoFromMsg)value;
        }

        internal static object GetGlobalUserId()
        {
            return CRM.Global.UserID;
        }

        internal static void LoadChatData(object page)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).LoadData();
        }

        internal static void ClearCurrentVisitorInfo(object page)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).ClearCurrentChooseVisitorInfo();
        }

        internal static object GetQxcValue()
        {
            return AttackServices.AttackQueries.GetQxcValue();
        }

        internal static object GetExceptionStackTrace(object exception)
        {
            // StackTrace is null for an exception object that was created but never thrown.
            return ((Exception)exception).StackTrace;
        }

        internal static void WriteConsoleLine(object v)
        {
            // A null string prints an empty line instead of throwing.
            Console.WriteLine((string)v);
        }

        internal static object IsGuestExistByIp(object ip)
        {
            // The existence result is handed back boxed as object, whatever type GuestIsExistip
            // returns.
            return MaliceVisitorFrm.GuestIsExistip((string)ip);
        }

        internal static object IsGuestExistByCid(object cid)
        {
            return MaliceVisitorFrm.GuestIsExistcid((string)cid);
        }

        internal static void SetGuestState2(object analysis, bool IsTrue)
        {
            ((feydj.Realtimefeydj)analysis).SetGuestState(IsTrue);
        }

        internal static void SaveHtmlEditConfig(object editor)
        {
            ((HtmlEdit2)editor).SaveConfig();
        }

        internal static void SaveSiteidUserSets(object value)
        {
            PublicData.SaveSiteidUserSets((string)value);
        }

        internal static int GetMousecaptureM(object settings)
        {
            return ((Properties.Settings)settings).mousecapture_m;
        }

        internal static bool IsHotkeyRegistered(object hotkey)
        {
            return ((SystemHotkey)hotkey).IsRegistered;
        }

        internal static void DisposeHotkey(object hotkey)
        {
            ((SystemHotkey)hotkey).Dispose();
        }

        internal static void AddHotkeyPressed(object hotkey, object handler)
        {
            ((SystemHotkey)hotkey).Pressed += (EventHandler)handler;
        }

        internal static void SetHotkeyModifiers(object hotkey, Modifiers value)
        {
            ((SystemHotkey)hotkey).Modifiers = value;
        }

        internal static int GetMousecaptureK(object settings)
        {
            return ((Properties.Settings)settings).mousecapture_k;
        }

        internal static void SetHotkeyKeys(object hotkey, Keys value)
        {
            ((SystemHotkey)hotkey).Keys = value;
        }

        internal static object GetXtsValue()
        {
            return DataServices.GlobalData.GetXtsValue();
        }

        internal static DialogResult ShowMessageBox(object self, object text)
        {
            // Shows a modal OK-only box owned by self, which must implement IWin32Window; the
            // returned result comes from that single button or from closing the box.
            return MessageBox.Show((IWin32Window)self, (string)text);
        }

        internal static object GetSelectedValue(object list)
        {
            // SelectedValue comes from the selected item's ValueMember property and is null when
            // nothing is selected.
            return ((ListControl)list).SelectedValue;
        }

        internal static void SetSelectedValue(object list, object value)
        {
            ((ListControl)list).SelectedValue = value;
        }

        internal static object GetHtml(object editor)
        {
            return ((HtmlEdit2)editor).Html;
        }

        internal static object GetCann(object dr)
        {
            return ((CannDS)dr).Cann;
        }

        internal static void AddDataRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        internal static void CopyFile(object source, object destination, bool overwrite)
        {
            // With overwrite false an existing destination file throws IOException; missing
            // destination folders are not created, so the copy then fails with
            // DirectoryNotFoundException.
            File.Copy((string)source, (string)destination, overwrite);
        }
    }
}
