using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using C1.Win.C1FlexGrid;
using SolteTro.LR.CustomMade;
using System.Drawing;
using CRM;
using CRM.Manage.UC;
using SolteTro.LR.MaliceVisit;
using CRM.Manage;


namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// NoInlining keeps each helper as its own call frame, so the JIT never folds it into the
        /// caller. The object parameters are cast on entry. A wrong runtime type throws
        /// InvalidCastException, and a null cast to a class type passes the cast but fails at the
        /// first member access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindList() { return DataHelpers.AppInfo.LocalizedString421626(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusList() { return DataHelpers.AppInfo.LocalizedString424508(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAlertList() { return DataHelpers.AppInfo.LocalizedString424488(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegionList() { return DataHelpers.AppInfo.LocalizedString424528(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSourceList() { return DataHelpers.AppInfo.LocalizedString424428(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTypeList() { return DataHelpers.AppInfo.LocalizedString424728(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLevelList() { return DataHelpers.AppInfo.LocalizedString421648(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDeviceList() { return DataHelpers.AppInfo.LocalizedString422440(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorList() { return DataHelpers.AppInfo.ne0FMasf6ed(); }

        /// <summary>
        /// publicData must be a PublicData instance, and kid passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKind( object publicData, int kid ) { return ((PublicData)publicData).FindChatKind( kid ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatList() { return DataHelpers.AppInfo.LocalizedString421780(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomerList() { return DataHelpers.AppInfo.LocalizedString424188(); }

        /// <summary>
        /// SortOrder reads None while the grid has not been sorted by a column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SortOrder GetGridSortOrder( object grid ) { return ((DataGridView)grid).SortOrder; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTicketList() { return DataHelpers.AppInfo.LocalizedString424168(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitList() { return DataHelpers.AppInfo.LocalizedString424148(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAgentList() { return DataHelpers.AppInfo.LocalizedString424568(); }

        /// <summary>
        /// The lookup goes by the column's Name, not its header text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnByName( object columns, object name ) { return ((DataGridViewColumnCollection)columns)[(string)name]; }

        /// <summary>
        /// An index outside 0 to Count-1 throws IndexOutOfRangeException rather than returning
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt( object rows, int index ) { return ((DataRowCollection)rows)[index]; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductList() { return DataHelpers.AppInfo.nCaFoasSbfU(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBranchList() { return DataHelpers.AppInfo.LocalizedString422198(); }

        /// <summary>
        /// A null or empty chars array makes Trim strip white space instead. A null text throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimChars( object text, object chars ) { return ((string)text).Trim( (char[])chars ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCityList() { return DataHelpers.AppInfo.LocalizedString424628(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCountryList() { return DataHelpers.AppInfo.LocalizedString424648(); }

        /// <summary>
        /// Start and end reach the report builder exactly as given, with no swap or clamp. Callers
        /// check the order first, for example with IsStartAfter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsBetween( object source, DateTime start, DateTime end ) { return HistoryReports.ReportBuilder.BuildHistoryReport2( source, start, end ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMessageList() { return DataHelpers.AppInfo.LocalizedString424668(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildYKTInfoHtml( object info, bool timepm, object extra ) { return CheckData.MakeYKTInfoHtml( (string)info, timepm, (string)extra ); }

        /// <summary>
        /// A row detached from its table returns null here. Callers then pass that null on to
        /// GetTableColumns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable( object row ) { return ((DataRow)row).Table; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns( object table ) { return ((DataTable)table).Columns; }

        /// <summary>
        /// This checks whether the table has the column, so callers can test before reading a field
        /// that not every table carries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnExists( object columns, object name ) { return ((DataColumnCollection)columns).Contains( (string)name ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ApplyXstFilter( object xstParams, bool flag ) { return XstManager.cEgy7CxvKSR( xstParams, flag ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalUserList() { return ApiFacade.SessionProvider.pEKFFTC8st3(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalGroupList() { return ApiFacade.SessionProvider.TgmFFgJmu06(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPhoneList() { return DataHelpers.AppInfo.LocalizedString423788(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalTagList() { return ApiFacade.SessionProvider.hpnQLqJOsM9(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLocalCodeList() { return ApiFacade.SessionProvider.tsJQL76B03O(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckUserData( object userData ) { return CheckData.CheckUserData( (string)userData ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRemoteSessionList() { return AgentHost.EBmpi97ZaGct8XywNxp.yE8yk6mjXxF(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToListItems( object text ) { return CheckData.ConvertToLi( (string)text ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteList() { return AgentHost.EBmpi97ZaGct8XywNxp.PbfynUPhQeK(); }

        /// <summary>
        /// Same pass-through as GetRecordsBetween. The dates are not reordered or clamped here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRangeByDate( object source, DateTime start, DateTime end ) { return HistoryReports.ReportBuilder.BuildHistoryReport( source, start, end ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHistoryList() { return DataHelpers.AppInfo.LocalizedString424688(); }

        /// <summary>
        /// Same pass-through of the date range. Any ordering check has to happen before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatsBetween( object source, DateTime start, DateTime end ) { return HistoryReports.ReportBuilder.BuildReportText( source, start, end ); }

        /// <summary>
        /// This counts the rows currently in the typed table, zero when it is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatRowCount( object table ) { return ((SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)table).Rows.Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDataEmpty( object data ) { return Access.BrowserStartupHelper.MinimizeMatchingForms( data ); }

        /// <summary>
        /// The picker's lower bound. A date below it cannot be assigned to the picker's Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerMinDate( object picker ) { return ((DateTimePicker)picker).MinDate; }

        /// <summary>
        /// The upper bound, with the same rule as MinDate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerMaxDate( object picker ) { return ((DateTimePicker)picker).MaxDate; }

        /// <summary>
        /// The comparison is strict, so equal start and end values return false. A range that
        /// begins and ends at the same instant is therefore not treated as reversed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStartAfter( DateTime first, DateTime second ) { return first > second; }

        /// <summary>
        /// Show only makes the control visible. It does not bring it to the front or give it focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl( object control ) { ((Control)control).Show(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseSettings() { return CatalogHost.CatalogSource.Stg3ORfatlv(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExtraSettings() { return CatalogHost.CatalogSource.HyW3OS6c9OY(); }

        /// <summary>
        /// The returned DialogResult is the button the user pressed. The defaultButton value only
        /// picks which button starts focused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage2( object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton ) { return MessageBox.Show( (string)text, (string)caption, buttons, icon, defaultButton ); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAccountList() { return DataHelpers.AppInfo.LocalizedString560236(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRoleList() { return DataHelpers.AppInfo.LocalizedString423386(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPermissionList() { return DataHelpers.AppInfo.LocalizedString424028(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuList() { return DataHelpers.AppInfo.LocalizedString424008(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCheckItems() { return CacheServices.CacheHelper.RTOyy6g44sD(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLogList() { return Resources2.LocalizedStrings.ResourceText074(); }

        /// <summary>
        /// The value must be a string or null. Any other type throws before the property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCode( object param, object value ) { ((ClientInFoParam)param).ClientCode = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSid( object param, object value ) { ((ClientInFoParam)param).ClientSid = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWeiXinTokenCode( object param, object value ) { ((ClientInFoParam)param).WeiXinTokenCode = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientName( object param, object value ) { ((ClientInFoParam)param).ClientName = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAddress( object param, object value ) { ((ClientInFoParam)param).Address = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSE( object param, object value ) { ((ClientInFoParam)param).SE = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyWord( object param, object value ) { ((ClientInFoParam)param).KeyWord = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComment( object param, object value ) { ((ClientInFoParam)param).Comment = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrack( object param, object value ) { ((ClientInFoParam)param).Track = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUserID( object param, object value ) { ((ClientInFoParam)param).UserID = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaiduLingYinUrl( object param, object value ) { ((ClientInFoParam)param).BaiduLingYinUrl = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorContactInfo( object param ) { return ((ClientInFoParam)param).VisitorContactInfoFromMsg; }

        /// <summary>
        /// Only a ModVisitorContactInfoFromMsg or null is accepted. A null clears the contact info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisitorContactInfo( object param, object value ) { ((ClientInFoParam)param).VisitorContactInfoFromMsg = (ModVisitorContactInfoFromMsg)value; }

        /// <summary>
        /// LoadData reads the page's current state. Set the ClientInFoParam fields before calling
        /// it if the page is to use them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadClientInfoData( object page ) { ((UCClientInFoMainPage)page).LoadData(); }

        /// <summary>
        /// Color is a struct, so each call returns an independent copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhiteColor() { return Color.White; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomerGroupList() { return Resources2.LocalizedStrings.ResourceText008(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCustomerTagList() { return Resources2.LocalizedStrings.ResourceText046(); }

        /// <summary>
        /// Setting Checked raises the CheckedChanged event when the value actually changes.
        /// Handlers run during this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckedState( object checkBox, bool isChecked ) { ((CheckBox)checkBox).Checked = isChecked; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsChecked( object checkBox ) { return ((CheckBox)checkBox).Checked; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOnlineUserList() { return Resources2.LocalizedStrings.ResourceText045(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOfflineUserList() { return Resources2.LocalizedStrings.ResourceText027(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuickReplyList() { return CatalogHost.CatalogSource.VKT3Z39vi3n(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeywordList() { return CatalogHost.CatalogSource.S4M3ZwD11I9(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAutoReplyList() { return CatalogHost.CatalogSource.LZI3ZfpT19t(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems( object comboBox ) { return ((ToolStripComboBox)comboBox).Items; }

        /// <summary>
        /// The items must be the collection behind a ToolStripComboBox, which is a
        /// ComboBox.ObjectCollection, as GetComboItems returns. A null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboRange( object items, object values ) { ((ComboBox.ObjectCollection)items).AddRange( (object[])values ); }

        /// <summary>
        /// Only -1 or a valid item index is accepted. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedIndex( object comboBox, int index ) { ((ToolStripComboBox)comboBox).SelectedIndex = index; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchItems() { return CacheServices.CacheHelper.oB2yyCKfHTi(); }

        /// <summary>
        /// ToolStripItem.Visible also reflects the parent. It reads false while the owning strip is
        /// hidden, even if the item itself is set visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsItemVisible( object item ) { return ((ToolStripItem)item).Visible; }

        /// <summary>
        /// FindStringExact returns -1 when no item matches. Passing that straight to
        /// SetComboSelectedIndex clears the selection instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindComboIndex( object comboBox, object text ) { return ((ToolStripComboBox)comboBox).FindStringExact( (string)text ); }

        /// <summary>
        /// The AttackFrm flags and texts are plain field writes. Set all of them before
        /// EditAttackInfo so it sees the final values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackIPFlag( object form, bool value ) { ((AttackFrm)form).boolAttackIP = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackCIDFlag( object form, bool value ) { ((AttackFrm)form).boolAttackCID = value; }

        /// <summary>
        /// The value must be a string or null, and the same holds for the kind and URL setters
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAlertText( object form, object value ) { ((AttackFrm)form).gongji_Alert = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackKind( object form, object value ) { ((AttackFrm)form).gongji_Kind = (string)value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAttackUrl( object form, object value ) { ((AttackFrm)form).gongji_Url = (string)value; }

        /// <summary>
        /// Runs the form's own edit routine using whatever flag and text fields were set
        /// beforehand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EditAttackInfo( object form ) { ((AttackFrm)form).EditGongjiInfo(); }

        /// <summary>
        /// Reads the field back as it stands, including any change the form made while editing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAttackCIDEnabled( object form ) { return ((AttackFrm)form).boolAttackCID; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackTypeList() { return AttackServices.AttackQueries.BPswWMKekCR(); }

        /// <summary>
        /// Returns the stored string as is. It is null if it was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackKind( object form ) { return ((AttackFrm)form).gongji_Kind; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackAlert( object form ) { return ((AttackFrm)form).gongji_Alert; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackUrl( object form ) { return ((AttackFrm)form).gongji_Url; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAttackCategoryList() { return AttackServices.AttackQueries.CuIwWOhJZXP(); }

        /// <summary>
        /// Writes go straight to CancelAttackFrm. Set them before the form is shown if it is to
        /// read them on load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelEnableIP( object form, bool value ) { ((CancelAttackFrm)form).EnableIP = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelIP( object form, bool value ) { ((CancelAttackFrm)form).CancelIP = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelEnableCID( object form, bool value ) { ((CancelAttackFrm)form).EnableCID = value; }
    }
}
