using LiveReception;
using SolteTro.LR.HistoryData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;

#pragma warning disable
namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : Form
    {
        /// <summary>
        /// Each helper takes and returns object and casts inside, so a wrong argument type fails
        /// only at run time with InvalidCastException, not at compile time. NoInlining keeps each
        /// helper as its own call frame, which means a cast failure shows this helper's name on the
        /// stack trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object a, object b) => string.Format((string)a, b);

        /// <summary>
        /// The cast to string means a non-string value throws here; a null passes through and is
        /// stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorResultData(object a, object b) => ((ModelUpdateColorItem)a).resultData = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorTgKindType(object a) => ((ModelUpdateColorItem)a).tgkindtype;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckString(object a) => CheckData.Check_String(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorSid(object a) => ((ModelUpdateColorItem)a).sid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorChatKind(object a) => ((ModelUpdateColorItem)a).chatkind;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorChannelUid(object a) => ((ModelUpdateColorItem)a).qudaouid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorChannelSid(object a) => ((ModelUpdateColorItem)a).qudaosid;

        /// <summary>
        /// Unboxing to bool needs the field to really be bool; the cast inside covers only the item
        /// type, not the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetColorResultStatus(object a) => ((ModelUpdateColorItem)a).resultStatus;

        /// <summary>
        /// The int argument is passed through as is; this helper adds no range check on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunBridgeCommand(object a, int b, object c) => ComparisonUtils.ObjectMapper.SaveRecord(a, b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

        /// <summary>
        /// Close also disposes the reader, so the reader cannot be read again after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object a) => ((TextReader)a).Close();

        /// <summary>
        /// Clears in place, so every holder of the same dictionary sees it empty afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDictionary(object a) => ((Dictionary<string, string>)a).Clear();

        /// <summary>
        /// Throws NullReferenceException on a null list instead of returning zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatKindListCount(object a) => ((List<ModelUpdateChatKindItem>)a).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindSid(object a) => ((ModelUpdateChatKindItem)a).sid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindTimeTick(object a) => ((ModelUpdateChatKindItem)a).vtimetick;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindResultStatus(object a, bool value) => ((ModelUpdateChatKindItem)a).resultStatus = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindResultData(object a, object b) => ((ModelUpdateChatKindItem)a).resultData = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindTgKindType(object a) => ((ModelUpdateChatKindItem)a).tgkindtype;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindCid(object a) => ((ModelUpdateChatKindItem)a).cid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindChatKind(object a) => ((ModelUpdateChatKindItem)a).chatkind;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindChannelUid(object a) => ((ModelUpdateChatKindItem)a).qudaouid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindChannelSid(object a) => ((ModelUpdateChatKindItem)a).qudaosid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetChatKindResultStatus(object a) => ((ModelUpdateChatKindItem)a).resultStatus;

        /// <summary>
        /// The two DateTime values pass by value; swapping start and end is not caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckDateRangeMatch(DateTime a, DateTime b, object c, object d) => ComparisonUtils.ObjectMapper.HasMatchingRecords(a, b, c, d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveBridgeValue(object a) => ComparisonUtils.ObjectMapper.QueryStringValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderValue() => DataHelpers.AppInfo.LocalizedString424828();

        /// <summary>
        /// The second argument must be an object[]; a single boxed value throws
        /// InvalidCastException rather than being wrapped into an array. If the array holds fewer
        /// items than the format string asks for, string.Format throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatWithArgs(object a, object b) => string.Format((string)a, (object[])b);

        /// <summary>
        /// string.Replace throws on a null or empty search string. A null replacement removes each
        /// match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

        /// <summary>
        /// File.CreateText overwrites an existing file and writes UTF-8. The caller owns the
        /// returned writer and must close it, or the file stays locked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateTextFile(object a) => File.CreateText((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteText(object a, object b) => ((TextWriter)a).Write((string)b);

        /// <summary>
        /// WriteLine adds Environment.NewLine, which is CRLF on Windows, after the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteTextLine(object a, object b) => ((TextWriter)a).WriteLine((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderSetting() => DataHelpers.AppInfo.LocalizedString12496();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderPath() => DataHelpers.AppInfo.LocalizedString424548();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderName() => DataHelpers.AppInfo.LocalizedString424068();

        /// <summary>
        /// string.Concat turns null items into empty text, so a null in the array does not throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a) => string.Concat((object[])a);

        /// <summary>
        /// Returns the same builder, so calls can be chained on the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendBuilderLine(object a, object b) => ((StringBuilder)a).AppendLine((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderOutputDir() => DataHelpers.AppInfo.LocalizedString424748();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendBuilderText(object a, object b) => ((StringBuilder)a).Append((string)b);

        /// <summary>
        /// The array must be string[]; an object[] holding strings still throws
        /// InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a) => string.Concat((string[])a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object a) => ((TextWriter)a).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSessionValue() => MachineInfoProvider.MachineInfo.GetCurrentSession();

        /// <summary>
        /// The time is passed and returned by value; the caller must use the return value, as the
        /// argument is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ToChineseDateTime(DateTime t) => CheckData.CN_DateTime(t);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExcelSaveFile(object a, object b) => ((NPOIHelper)a).SaveFile = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettingsWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;

        /// <summary>
        /// string.Compare uses the current culture, so order may differ from ordinal order. A null
        /// sorts before any string; for example Compare(null, "a") is negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b) => string.Compare((string)a, (string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertBoolToObject(bool a) => BoolConverterHost.BoolConverter.PurgeTempFile(a);

        /// <summary>
        /// Each enter must be paired with ExitHistoryLock, including on the error path, or the
        /// history lock stays held.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterHistoryLock() => LockHistoryClass.LockFlagEnter();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertJsonValue(object a) => ArchiveService.PermissionFlag.ResolveFileName(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenConnection(object a) => ((DbConnection)a).Open();

        /// <summary>
        /// The connection must already be open, so call OpenConnection first; otherwise
        /// BeginTransaction throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginSqliteTransaction(object a) => ((SQLiteConnection)a).BeginTransaction();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommandParameters(object a) => ((SQLiteCommand)a).Parameters;

        /// <summary>
        /// Returns the index at which the parameter was added. Names are not checked for duplicates
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddSqliteParameter(object a, object b) => ((SQLiteParameterCollection)a).Add((SQLiteParameter)b);

        /// <summary>
        /// Null is stored as null, not as DBNull.Value; pass DBNull.Value when a database NULL is
        /// meant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParameterValue(object a, object b) => ((DbParameter)a).Value = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object a, object b) => ((DbCommand)a).CommandText = (string)b;

        /// <summary>
        /// The reader holds the connection busy until it is disposed; dispose it before committing
        /// or closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteSqliteReader(object a) => ((SQLiteCommand)a).ExecuteReader();

        /// <summary>
        /// HasRows says whether any row exists, but the reader still sits before the first row;
        /// call ReadNextRow before reading values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetReaderHasRows(object a) => ((DbDataReader)a).HasRows;

        /// <summary>
        /// Indexing by a column name not in the result throws IndexOutOfRangeException. A database
        /// NULL comes back as DBNull.Value, not null, so a string cast on it fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderValue(object a, object b) => ((DbDataReader)a)[(string)b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetConfigValue() => StateHost.StateProvider.GetValue();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderBaseUrl() => DataHelpers.AppInfo.LocalizedString424088();

        /// <summary>
        /// Row and column pass straight through to NPOIHelper.WriteToCell without any check or
        /// offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteExcelCell(object a, object b, int row, int col, object c) => ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderLogPath() => DataHelpers.AppInfo.LocalizedString11988();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProviderDataDir() => DataHelpers.AppInfo.LocalizedString12006();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MergeJsonValues(object a, object b) => ArchiveService.PermissionFlag.FindColumn(a, b);

        /// <summary>
        /// Name is the control name of the column, while HeaderText is the visible caption; the two
        /// can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object a) => ((DataGridViewColumn)a).Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnHeaderText(object a) => ((DataGridViewColumn)a).HeaderText;

        /// <summary>
        /// Blocks the calling thread until the user closes the box; call only from the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a) => MessageBox.Show((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object a) => DebugLogger.debug((Exception)a);

        /// <summary>
        /// The width goes to NPOIHelper.SetDefaultColumnWidth without any unit conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExcelColumnWidth(object a, object b, int width) => ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);

        /// <summary>
        /// DataPropertyName is empty for unbound columns, so it cannot always stand in for Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object a) => ((DataGridViewColumn)a).DataPropertyName;

        /// <summary>
        /// This overload also passes the two word counts; the one-argument overload below does not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatChatKindRange(object a, int wordscount, int owordscount) => RecordsSqliteFrm.Chatkind_toString(a, wordscount, owordscount);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatChatKind(object a) => RecordsSqliteFrm.Chatkind_toString(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadXstManagerValue(object a) => XstManager.ReadValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadXstManagerItem(object a) => XstManager.ReadItem(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSoGouMatch(object a, object b) => SoGouTGManage.IsMatch(a, b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouValue(object a) => SoGouTGManage.GetValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSoGouManagedItem(object a) => SoGouTGManage.GetManagedItem(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUcTgValue(object a) => UCTGManager.GetValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUcTgItem(object a) => UCTGManager.GetItem(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdvertMatch(object a, object b) => TXAdvertTGManager.IsMatch(a, b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdvertValue(object a) => TXAdvertTGManager.GetValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAdvertItem(object a) => TXAdvertTGManager.GetItem(a);

        /// <summary>
        /// StartsWith without a comparison type uses the current culture, not ordinal matching.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object a, object b) => ((string)a).StartsWith((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceValue(object a) => ByteDanceTGManage.GetValue(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetByteDanceItem(object a) => ByteDanceTGManage.GetItem(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CleanHtmlText(object a) => CheckData.CleanHtmlFormat((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatStartKind(object a) => RecordsSqliteFrm.Startkind_toString(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatEndKind(object a) => RecordsSqliteFrm.Endkind_toString(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicLngTable(object a) => ((PublicData)a).LngTb;

        /// <summary>
        /// Find looks up by primary key; the table must have a primary key set, or a
        /// MissingPrimaryKeyException is thrown. Returns null when no row matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindDataRow(object a, object b) => ((DataRowCollection)a).Find(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTimeZone(object a) => CheckData.TimeZoneToString(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteExcelCellNumeric(object a, object b, int row, int col, object c) => ((NPOIHelper)a).WriteToCellN((string)b, row, col, (string)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ValidateChatKindText(object a, object b) => ((PublicData)a).CheckChatKindText((string)b);

        /// <summary>
        /// Ordinal, case-sensitive comparison; a null first argument throws, while a null second
        /// argument returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object a, object b) => ((string)a).Equals((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBaiduMsgCenterUrl(object a) => XstManager.CheckIsBaiduAppMsgCenterUrl((string)a);

        /// <summary>
        /// Returns false after the last row; read values only while it returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReadNextRow(object a) => ((DbDataReader)a).Read();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        /// <summary>
        /// Commit must come before the connection is disposed, or the changes are rolled back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object a) => ((DbTransaction)a).Commit();

        /// <summary>
        /// Pairs with EnterHistoryLock; calling it without a matching enter is not guarded here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitHistoryLock() => LockHistoryClass.LockFlagExit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveExcelFile(object a) => ((NPOIHelper)a).SaveAsFile();

        /// <summary>
        /// A null argument is taken as empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeObjects(object a, object b, object c) => string.Concat(a, b, c);

        /// <summary>
        /// Flush pushes buffered text to the file; without it or Close, text may be lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a) => ((TextWriter)a).Flush();

        /// <summary>
        /// Stream arguments are passed uncast-checked beyond Stream; ownership of both streams
        /// stays with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CompressStreams(object a, object b) => ZipClass.CompressStream((Stream)a, (Stream)b);

        /// <summary>
        /// The stream stays owned by the caller; keep it open until the post is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddZipFileToPost(object a, object b, object c) => ((HttpHandler)a).AddPostZipFile((string)b, (Stream)c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchUrl(object a, object b) => ((HttpHandler)a).GetUrl((string)b);

        /// <summary>
        /// Every string argument is cast from object, so one non-string argument throws
        /// InvalidCastException. The ids pass through as int without checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveContactToLocalDb(int id, object a, object b, object c, object d, object e, object g, object h, object i, object k, object m, object n, object o, object p, object r, object s, object t, object v, int categoryid, object x, object y, int category1id, object @as, object at, object av, object bm, object by) => ContactsFrm.AddContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, (string)m, (string)n, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, categoryid, (string)x, (string)y, category1id, (string)@as, (string)at, (string)av, (string)bm, (string)by);

        /// <summary>
        /// Takes one argument fewer than the save helper; the trailing argument of the save call
        /// has no match here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateContactInLocalDb(int id, object a, object b, object c, object d, object e, object g, object h, object i, object k, object m, object n, object o, object p, object r, object s, object t, object v, int categoryid, object x, object y, int category1id, object @as, object at, object av, object bm) => ContactsFrm.UpdteContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, (string)m, (string)n, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, categoryid, (string)x, (string)y, category1id, (string)@as, (string)at, (string)av, (string)bm);

        /// <summary>
        /// Result is null until the work handler sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBackgroundWorkResult(object a) => ((DoWorkEventArgs)a).Result;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteContactFromLocalDb(int id) => ContactsFrm.DeleteContactToLocalDB(id);

        /// <summary>
        /// The reader must be a StreamReader, not any TextReader; the bool is passed through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeStreamReader(object a, object b, bool noz) => ((HttpHandler)a).jieya_Stream((StreamReader)b, noz);
    }
}
#pragma warning restore
