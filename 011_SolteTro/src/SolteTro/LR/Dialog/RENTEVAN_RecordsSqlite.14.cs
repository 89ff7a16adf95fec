using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Model;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.Properties;
using System.Drawing.Imaging;
using CommonClass;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Data.Sql;
using System.Security.Cryptography;
using CCWin;
using Newtonsoft.Json;


namespace SolteTro.LR.Dialog
{
	public partial class RENTEVAN_RecordsSqlite : Form
	{
        /// <summary>
        /// Every helper here is a thin forwarder that takes object arguments and casts them inside,
        /// so a wrong argument type fails at run time with InvalidCastException rather than at
        /// compile time. NoInlining keeps each one a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object a) => ((Stream)a).Length;
        /// <summary>
        /// The stream is handed on as is; whoever owns it still has to close it, because nothing
        /// here does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SaveDatesFromStream(object a)
        {
            return ContactsFrm.SaveDatesToLocalDB((Stream)a);
        }
        /// <summary>
        /// long.Parse throws FormatException on empty or non-numeric text, OverflowException past
        /// the long range and ArgumentNullException on null. Use CheckLongValue where bad input
        /// should not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ParseLong(object a)
        {
            return long.Parse((string)a);
        }
        /// <summary>
        /// The tick passes through unchanged. The caller must supply a tick in the same unit that
        /// ContactsFrm keeps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ApplyLoadTick(long updatetimetick)
        {
            return ContactsFrm.UpdateLoadTick(updatetimetick);
        }
        /// <summary>
        /// The range is passed with a first and b second, so swapping the arguments changes the
        /// query it sends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDateRangeData(DateTime a, DateTime b)
        {
            return VisitDataAccess.VisitDataHelper.QueryVisitHistory(a, b);
        }
        /// <summary>
        /// The five strings keep their positions exactly as given. Reordering the arguments at a
        /// call site silently stores the values in the wrong fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InsertVisitRecord(object a, object b, object c, object d, object e)
        {
            return MaliceVisitorFrm.InsertDatesToLocalDB((string)a, (string)b, (string)c, (string)d, (string)e);
        }
        /// <summary>
        /// Removes a blacklist entry by visitor id only. An entry stored under the same visitor's
        /// IP is left in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteVisitorByCid(object a)
        {
            MaliceVisitorFrm.DeleteCid((string)a);
        }
        /// <summary>
        /// Removes a blacklist entry by IP only. Entries keyed by visitor id are untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteVisitorByIp(object a)
        {
            MaliceVisitorFrm.DeleteIP((string)a);
        }
        /// <summary>
        /// The argument order into LREncrypt.Encrypt is kept as (a, b).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncryptText(object a, object b)
        {
            return CommonClass.LREncrypt.Encrypt((string)a, (string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokePair(object a, object b)
        {
            return Access.BrowserStartupHelper.QuerySqlite(a, b);
        }
        /// <summary>
        /// DataTable.Select takes a filter expression and a sort expression. A malformed expression
        /// throws EvaluateException, and the result is an empty array when no row matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectDataRows(object a, object b, object c) => ((DataTable)a).Select((string)b, (string)c);
        /// <summary>
        /// DateTime.Parse follows the current thread culture, so text written under a different
        /// culture can parse to another date or throw FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ParseDateTime(object a)
        {
            return DateTime.Parse((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatCreateTime(object a, DateTime value) => ((ChatForLearn)a).CreateTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatSource(object a, int value) => ((ChatForLearn)a).Source = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatMessage(object a, object b) => ((ChatForLearn)a).MsgContent = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExportCid(object a, object b) => ((ExportRobotLearn)a).cid = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExportSid(object a, object b) => ((ExportRobotLearn)a).sid = (string)b;
        /// <summary>
        /// Serialization uses Newtonsoft's default settings, so null members are written out as
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeToJson(object a)
        {
            return JsonConvert.SerializeObject(a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetProgressPercentage(object a) => ((ProgressChangedEventArgs)a).ProgressPercentage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProgressUserState(object a) => ((ProgressChangedEventArgs)a).UserState;
        /// <summary>
        /// Check Cancelled before reading the result of a completed background worker, because
        /// reading Result on a cancelled or failed run throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAsyncCancelled(object a) => ((AsyncCompletedEventArgs)a).Cancelled;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsyncError(object a) => ((AsyncCompletedEventArgs)a).Error;
        /// <summary>
        /// RunWorkerCompletedEventArgs.Result rethrows the worker's exception if one was raised, so
        /// read GetAsyncError first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkerResult(object a) => ((RunWorkerCompletedEventArgs)a).Result;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFirstSource()
        {
            return ApiFacade.SessionProvider.GetFirstSource();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataSource()
        {
            return AgentHost.DataSourceStore.GetDataSource();
        }
        /// <summary>
        /// The column order of the history row follows the parameter order b, c, d, e, g, h.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddHistoryRow(object a, object b, object c, object d, object e, object g, object h) => ((HistoryCacheDS.DataTable1DataTable)a).AddDataTable1Row((string)b, (string)c, (string)d, (string)e, (string)g, (string)h);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b) => ((Control)a).Enabled = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ValidateUserId(object a)
        {
            return CheckData.CheckUserID((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContactInfoByCid(object a)
        {
            return ContactsFrm.ContactInfocid((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContactInfoById(object a)
        {
            return ContactsFrm.ContactInfoid1((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearContactHistoryView(object a) => ((UserControl_MyContactsHistory)a).ClearControl();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDownloadTick()
        {
            return ContactsFrm.Getdowntick();
        }
        /// <summary>
        /// Use this instead of ParseLong when the input may be missing or not numeric.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckLongValue(object a)
        {
            return CheckData.Check_Long(a);
        }
        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind, so a local time and a UTC time
        /// with the same ticks compare as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreDatesEqual(DateTime a, DateTime b)
        {
            return a == b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadWorkingTable()
        {
            return Resources2.LocalizedStrings.ResourceText057();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object b) => ((Control)a).Text = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPendingItems()
        {
            return Resources2.LocalizedStrings.ResourceText056();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenItems()
        {
            return Resources2.LocalizedStrings.ResourceText010();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageListImages(object a) => ((ImageList)a).Images;
        /// <summary>
        /// ImageCollection.Clear removes the images from the list but does not dispose them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearImageList(object a) => ((ImageList.ImageCollection)a).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object a) => ((ComboBox)a).Items;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearComboItems(object a) => ((ComboBox.ObjectCollection)a).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DrawData(object a)
        {
            return PublicData.draw((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddImageToList(object a, object b) => ((ImageList.ImageCollection)a).Add((Image)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage()
        {
            return Properties.Resources.S5jZlE0jxM;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b) => ((ResourceManager)a).GetObject((string)b);
        /// <summary>
        /// Returns the index at which the item was added. Sorted combo boxes may insert the item
        /// anywhere rather than at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object a, object b) => ((ComboBox.ObjectCollection)a).Add(b);
        /// <summary>
        /// SelectedIndex must be -1 or fall within the item count, otherwise the setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListSelectedIndex(object a, int b) => ((ListControl)a).SelectedIndex = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ValidateUserDataText(object a)
        {
            return CheckData.CheckUserDataTxt((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind k)
        {
            return PublicData.CheckPurview(k);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadOptionList()
        {
            return Resources2.LocalizedStrings.ResourceText009();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadStatusList()
        {
            return Resources2.LocalizedStrings.ResourceText049();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadAccountList()
        {
            return Resources2.LocalizedStrings.ResourceText050();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryTable()
        {
            return ContactsFrm.CategoryTb;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowItems(object a) => ((DataRow)a).ItemArray;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceTypeTable()
        {
            return ContactsFrm.ServiceTypeTb;
        }
        /// <summary>
        /// Inclusive comparison: equal dates count as on or after.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateOnOrAfter(DateTime a, DateTime b)
        {
            return a >= b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFilterList()
        {
            return Resources2.LocalizedStrings.ResourceText007();
        }
        /// <summary>
        /// The dialog is modal to the owner window a, so a must be a live window handle or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageDialog(object a, object b)
        {
            return MessageBox.Show((IWin32Window)a, (string)b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadLookupList()
        {
            return Resources2.LocalizedStrings.ResourceText006();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSettingsList()
        {
            return Resources2.LocalizedStrings.ResourceText005();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadRegionList()
        {
            return Resources2.LocalizedStrings.ResourceTextRegion();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadChannelList()
        {
            return Resources2.LocalizedStrings.ResourceText043();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadTagList()
        {
            return Resources2.LocalizedStrings.ResourceText026();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadGroupList()
        {
            return Resources2.LocalizedStrings.ResourceText024();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadTypeList()
        {
            return Resources2.LocalizedStrings.ResourceText037();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadStateList()
        {
            return Resources2.LocalizedStrings.ResourceText036();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedTab(object a) => ((TabControl)a).SelectedTab;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFirstTable()
        {
            return AttackServices.AttackQueries.GetFirstTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSecondTable()
        {
            return AttackServices.AttackQueries.GetSecondTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadThirdTable()
        {
            return ApiFacade.SessionProvider.GetThirdTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFourthTable()
        {
            return ApiFacade.SessionProvider.GetFourthTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadFifthTable()
        {
            return ApiFacade.SessionProvider.GetFifthTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSixthTable()
        {
            return ApiFacade.SessionProvider.GetSixthTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSeventhTable()
        {
            return AttackServices.AttackQueries.GetSeventhTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadEighthTable()
        {
            return Resources.Labels.LabelStrings.GetEighthTable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryHtml(object a, object b) => ((HistoryMaliceVisit)a).Html = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryGuestState(object a, bool IsTrue) => ((HistoryMaliceVisit)a).SetGuestState(IsTrue);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadNameList()
        {
            return AttackServices.AttackQueries.GetNameList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadCodeList()
        {
            return AttackServices.AttackQueries.GetCodeList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWork(object a, object b) => ((BackgroundWorker)a).RunWorkerAsync(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadCountryList()
        {
            return AttackServices.AttackQueries.GetCountryList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadCityList()
        {
            return AttackServices.AttackQueries.GetCityList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadDepartmentList()
        {
            return AttackServices.AttackQueries.GetDepartmentList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadOwnerList()
        {
            return AttackServices.AttackQueries.GetOwnerList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadRemarkList()
        {
            return DataHelpers.AppInfo.LocalizedString422550();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadLabelList()
        {
            return DataHelpers.AppInfo.LocalizedString422770();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HashtableContains(object a, object b) => ((Hashtable)a).Contains(b);
        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key is already present. Use
        /// SetHashtableItem to overwrite an existing key or HashtableContains to test first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToHashtable(object a, object b, object c) => ((Hashtable)a).Add(b, c);
        /// <summary>
        /// The indexer adds the key when it is absent and replaces the value when it is present, so
        /// duplicate keys never throw here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHashtableItem(object a, object b, object c) => ((Hashtable)a)[b] = c;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryCid2(object a, object b) => ((HistoryMaliceVisit)a).CID = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryIp(object a, object b) => ((HistoryMaliceVisit)a).IP = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetHistoryIpChecked(object a) => ((HistoryMaliceVisit)a).rbIPChecked;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryCidOrIpText(object a, object b) => ((HistoryMaliceVisit)a).txbCIDOrIPText = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckGuestExistsByIp(object a)
        {
            return MaliceVisitorFrm.GuestIsExistip((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckGuestExistsByCid(object a)
        {
            return MaliceVisitorFrm.GuestIsExistcid((string)a);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadPreviousList()
        {
            return DataHelpers.AppInfo.LocalizedString423034();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadNextList()
        {
            return DataHelpers.AppInfo.LocalizedString422792();
        }
        /// <summary>
        /// A null separator is treated as empty. Null array elements become empty strings, but a
        /// null array itself throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStrings(object a, object b)
        {
            return string.Join((string)a, (string[])b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolItemEnabled(object a, bool b) => ((ToolStripItem)a).Enabled = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromRuntimeHandle(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }
        /// <summary>
        /// For a Windows Forms timer, Enabled is equivalent to Start and Stop. It ticks on the UI
        /// thread, so a long tick handler blocks the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTimerEnabled(object a) => ((System.Windows.Forms.Timer)a).Enabled;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerEnabled(object a, bool b) => ((System.Windows.Forms.Timer)a).Enabled = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadDeviceList()
        {
            return ConfigHost2.OnlineState.GetDeviceList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRecordsSearch(object a, RecordsSearch value) => ((RecordsFilterFrm_Ext)a).recordsSearch = value;

	}

}
