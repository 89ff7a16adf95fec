#define DEBUG
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;

internal partial class HistoryReportBuilder {
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetReaderFieldCount(object a) => ((DbDataReader)a).FieldCount;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetTableRows(object a) => ((DataTable)a).Rows;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTableRow(object a, object b) => ((DataRowCollection)a).Add((DataRow)b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ReadNextRecord(object a) => ((DbDataReader)a).Read();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CommitTransaction(object a) => ((DbTransaction)a).Commit();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void LogDebugMessage(object a) {
        SolteTro.LR.MyDeBug.debug((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ReleaseHistoryLock() {
        SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AcceptDataSetChanges(object a) => ((DataSet)a).AcceptChanges();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue() => true;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse() => false;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetChatAllView(object a) => ((SolteTro.LR.DS.ViewSqliteDS)a).Chat_ALL;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetPublicDataInstance() {
        return SolteTro.LR.PublicData.Instance;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsAdministrator(object a) => ((SolteTro.LR.PublicData)a).IsAdmin;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatTwoStrings(object a, object b) {
        return string.Concat((string)a, (string)b);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetReaderValueByName(object a, object b) => ((DbDataReader)a)[(string)b];
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNullOrEmptyString(object a) {
        return string.IsNullOrEmpty((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetListCount(object a) => ((ArrayList)a).Count;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ListContains(object a, object b) => ((ArrayList)a).Contains(b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringStartsWith(object a, object b) => ((string)a).StartsWith((string)b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsAbove65520(object a) {
        return SolteTro.CheckData.above65520((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int AddToList(object a, object b) => ((ArrayList)a).Add(b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int FindStringIndex(object a, object b) => ((string)a).IndexOf((string)b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int FindFirstOfAnyIndex(object a, object b, int c) => ((string)a).IndexOfAny((char[])b, c);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SubstringAt(object a, int b, int c) => ((string)a).Substring(b, c);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringsDiffer(object a, object b) {
        return (string)a != (string)b;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SortList(object a) => ((ArrayList)a).Sort();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ExecuteNonQueryCommand(object a) => ((DbCommand)a).ExecuteNonQuery();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ParseStringToInt(object a) {
        return Convert.ToInt32((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime CheckDateTimeValue(object a) {
        return SolteTro.CheckData.Check_DateTime(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long CheckLongValue(object a) {
        return SolteTro.CheckData.Check_Long(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThreeObjects(object a, object b, object c) {
        return string.Concat(a, b, c);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThreeStrings(object a, object b, object c) {
        return string.Concat((string)a, (string)b, (string)c);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentThread() {
        return Thread.CurrentThread;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSettingsDefault() {
        return SolteTro.LR.Properties.Settings.Default;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLanguageSetting(object a) => ((SolteTro.LR.Properties.Settings)a).lng;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertViaProxy(object a) {
        return Configuration.ConnectionStringDecoder.ConvertValue(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetThreadUICulture(object a, object b) => ((Thread)a).CurrentUICulture = (CultureInfo)b;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFirstKind() {
        return KindProvider.GetFirstKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind k) {
        return SolteTro.LR.PublicData.CheckPurview(k);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool TestProxyToken(Configuration.ConnectionStringDecoder.ProxyToken a) {
        return Configuration.ConnectionStringDecoder.TestToken(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCommandConnection(object a, object b) => ((SQLiteCommand)a).Connection = (SQLiteConnection)b;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int AddStringToCollection(object a, object b) => ((StringCollection)a).Add((string)b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetStringCollectionCount(object a) => ((StringCollection)a).Count;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStringEnumerator(object a) => ((StringCollection)a).GetEnumerator();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentString(object a) => ((StringEnumerator)a).Current;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCultureDisplayName(object a) => ((CultureInfo)a).DisplayName;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateName() {
        return ServiceLocator.GetStateName();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStringArray(object a) {
        return string.Concat((string[])a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object BuildSessionInfoHtml(object a, bool timepm, object b, object c) {
        return SolteTro.CheckData.MakeSessionInfoHtml((string[])a, timepm, (string)b, (string)c);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateCount() {
        return ServiceLocator.GetStateCount();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateFlag() {
        return ServiceLocator.GetStateFlag();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSecondKind() {
        return KindProvider.GetSecondKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ChatKindToText(object a) {
        return SolteTro.LR.Dialog.RecordsSqliteFrm.Chatkind_toString(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetThirdKind() {
        return KindProvider.GetThirdKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object StartKindToText(object a) {
        return SolteTro.LR.Dialog.RecordsSqliteFrm.Startkind_toString(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFourthKind() {
        return KindProvider.GetFourthKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object EndKindToText(object a) {
        return SolteTro.LR.Dialog.RecordsSqliteFrm.Endkind_toString(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFifthKind() {
        return KindProvider.GetFifthKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSixthKind() {
        return KindProvider.GetSixthKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateFlagValue() {
        return ServiceLocator.GetStateFlagValue();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateList() {
        return ServiceLocator.GetStateList();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ValidateUserData(object a) {
        return SolteTro.CheckData.CheckUserData((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetListFirst() {
        return ListProvider.GetListFirst();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertToLiItems(object a) {
        return SolteTro.CheckData.ConvertToLi((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetListSecond() {
        return ListProvider.GetListSecond();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatDateTimeText(DateTime t, object a) {
        return SolteTro.CheckData.DateTime_ToString(t, (string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatTextWithArgs(object a, object b, object c) {
        return string.Format((string)a, b, c);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object AppendLineToBuilder(object a, object b) => ((StringBuilder)a).AppendLine((string)b);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteDebugLine(object a) {
        System.Diagnostics.Debug.WriteLine((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveToNextString(object a) => ((StringEnumerator)a).MoveNext();
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateRecord() {
        return ServiceLocator.GetStateRecord();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecodeJapText(object a) {
        return SolteTro.LR.JAP.JAPDecode((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object BuildTrackHtml(object a, DateTime thetime, DateTime thetime0) {
        return SolteTro.CheckData.MakeTrackHtml((string[])a, thetime, thetime0);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringsEqual(object a, object b) {
        return (string)a == (string)b;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateSource() {
        return ServiceLocator.GetStateSource();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object InsertIntoBuilder(object a, int b, object c) => ((StringBuilder)a).Insert(b, (string)c);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool DateTimesEqual(DateTime a, DateTime b) {
        return a == b;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecodeUrlText(object a) {
        return System.Web.HttpUtility.UrlDecode((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object BuildChatHtml(int kind, object a, object b, object c, object d) {
        return SolteTro.CheckData.MakeChatHtml(kind, a, b, c, d);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLoginNameSetting(object a) => ((SolteTro.LR.Properties.Settings)a).loginname;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IndexOfWithComparison(object a, object b, StringComparison c) => ((string)a).IndexOf((string)b, c);
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateTarget() {
        return ServiceLocator.GetStateTarget();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAddressSource() {
        return AddressProvider.GetAddressSource();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatDateObjectText(object a, object b) {
        return SolteTro.CheckData.DateTime_ToString(a, (string)b);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDomainName(object a) {
        return SolteTro.CheckData.Getdomain((string)a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int MaxOfTwo(int a, int b) {
        return Math.Max(a, b);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int MinOfTwo(int a, int b) {
        return Math.Min(a, b);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateIndex() {
        return ServiceLocator.GetStateIndex();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateHandle() {
        return ServiceLocator.GetStateHandle();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateBuffer() {
        return ServiceLocator.GetStateBuffer();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateSetting() {
        return ServiceLocator.GetStateSetting();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateOption() {
        return ServiceLocator.GetStateOption();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateCache() {
        return ServiceLocator.GetStateCache();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateKind() {
        return ServiceLocator.GetStateKind();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateTag() {
        return ServiceLocator.GetStateTag();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateMark() {
        return ServiceLocator.GetStateMark();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateMode() {
        return ServiceLocator.GetStateMode();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateRoot() {
        return ServiceLocator.GetStateRoot();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateScope() {
        return ServiceLocator.GetStateScope();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateLevel() {
        return ServiceLocator.GetStateLevel();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateGroup() {
        return ServiceLocator.GetStateGroup();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateTime() {
        return ServiceLocator.GetStateTime();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateStatus() {
        return ServiceLocator.GetStateStatus();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateOwner() {
        return ServiceLocator.GetStateOwner();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateText() {
        return ServiceLocator.GetStateText();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateValue() {
        return ServiceLocator.GetStateValue();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetStateBuffered() {
        return ServiceLocator.GetStateBuffered();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal ConvertIntToDecimal(int a) {
        return Convert.ToDecimal(a);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static decimal FloorDecimal(decimal a) {
        return Math.Floor(a);
    }
}
