/*
 * Static forwarding helpers that take loosely typed object arguments, cast them to concrete types
 * (TextWriter, StringBuilder, SQLite and ADO.NET classes, DataGridViewColumn, NPOIHelper,
 * HttpHandler, ModelUpdateChatKindItem and others) and make exactly one call or member access.
 * Every method is a single statement and holds no state, so results and exceptions from the target
 * come back to the caller unchanged. A wrong argument type fails at the cast with
 * InvalidCastException before any work is done. Call order is the caller's job: for example, the
 * database helpers need open, then transaction, then reader, and no pairing of EnterHistoryLock
 * with ExitHistoryLock is enforced here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.HistoryData;
using CommonClass;
using Zoos_Http;
using NPOI;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqliteFrm : Form
	{
		internal static bool CompareFieldValue(object a, int b, object c)
		{
			return HistoryReports.ReportBuilder.SaveRecord(a, b, c);
		}

		/// <summary>
		/// If a is not an Exception the cast throws InvalidCastException; a null a passes the cast
		/// but then throws NullReferenceException when Message is read.
		/// </summary>
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		/// <summary>
		/// After Close, further reads on the same reader throw ObjectDisposedException, so this
		/// belongs after the last read.
		/// </summary>
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}

		internal static void ClearDictionary2(object a)
		{
			((Dictionary<string, string>)a).Clear();
		}

		internal static int GetItemCount(object a)
		{
			return ((List<ModelUpdateChatKindItem>)a).Count;
		}

		/// <summary>
		/// These accessors each read or write one field of a ModelUpdateChatKindItem; getters
		/// return the field as object, so callers must cast back to the field's real type.
		/// </summary>
		internal static object GetSid(object a)
		{
			return ((ModelUpdateChatKindItem)a).sid;
		}

		internal static object GetVTimeTick(object a)
		{
			return ((ModelUpdateChatKindItem)a).vtimetick;
		}

		internal static void SetResultStatus(object a, bool value)
		{
			((ModelUpdateChatKindItem)a).resultStatus = value;
		}

		/// <summary>
		/// b is cast to string, so any other type throws here, while a null b passes the cast and
		/// is stored as null.
		/// </summary>
		internal static void SetResultData(object a, object b)
		{
			((ModelUpdateChatKindItem)a).resultData = (string)b;
		}

		internal static object GetTgKindType(object a)
		{
			return ((ModelUpdateChatKindItem)a).tgkindtype;
		}

		internal static object GetCid(object a)
		{
			return ((ModelUpdateChatKindItem)a).cid;
		}

		internal static object GetChatKind(object a)
		{
			return ((ModelUpdateChatKindItem)a).chatkind;
		}

		internal static object GetQudaoUid(object a)
		{
			return ((ModelUpdateChatKindItem)a).qudaouid;
		}

		internal static object GetQudaoSid(object a)
		{
			return ((ModelUpdateChatKindItem)a).qudaosid;
		}

		internal static bool GetResultStatus(object a)
		{
			return ((ModelUpdateChatKindItem)a).resultStatus;
		}

		internal static bool CheckDateRange(DateTime a, DateTime b, object c, object d)
		{
			return HistoryReports.ReportBuilder.HasMatchingRecords(a, b, c, d);
		}

		internal static object LoadSettingValue()
		{
			return DataHelpers.AppInfo.LocalizedString424828();
		}

		/// <summary>
		/// b must already be an object[]; string.Format throws FormatException when a placeholder
		/// index exceeds the array, e.g. "{0} {1}" with a one-element array, and
		/// ArgumentNullException when a is null.
		/// </summary>
		internal static object FormatText(object a, object b)
		{
			return string.Format((string)a, (object[])b);
		}

		/// <summary>
		/// An empty search string b makes Replace throw ArgumentException, while a null replacement
		/// c removes every occurrence of b.
		/// </summary>
		internal static object ReplaceText(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}

		/// <summary>
		/// File.CreateText creates the file or truncates an existing one and writes UTF-8; the
		/// returned writer stays open until CloseWriter is called on it.
		/// </summary>
		internal static object CreateTextFile(object a)
		{
			return File.CreateText((string)a);
		}

		internal static void WriteText(object a, object b)
		{
			((TextWriter)a).Write((string)b);
		}

		/// <summary>
		/// Same as WriteText but appends Environment.NewLine after the string.
		/// </summary>
		internal static void WriteTextLine(object a, object b)
		{
			((TextWriter)a).WriteLine((string)b);
		}

		internal static object GetServerTime()
		{
			return DataHelpers.AppInfo.LocalizedString12496();
		}

		internal static object GetAppDirectory()
		{
			return DataHelpers.AppInfo.LocalizedString424548();
		}

		internal static object GetLogDirectory()
		{
			return DataHelpers.AppInfo.LocalizedString424068();
		}

		/// <summary>
		/// a must be an object[]; null elements are treated as empty strings, so {"x", null, 5}
		/// concatenates to "x5".
		/// </summary>
		internal static object ConcatObjects(object a)
		{
			return string.Concat((object[])a);
		}

		/// <summary>
		/// Returns the same StringBuilder instance, which lets callers chain further appends on the
		/// result.
		/// </summary>
		internal static object AppendLineText(object a, object b)
		{
			return ((StringBuilder)a).AppendLine((string)b);
		}

		internal static object CreateTextBuilder()
		{
			return DataHelpers.AppInfo.LocalizedString424748();
		}

		internal static object AppendText(object a, object b)
		{
			return ((StringBuilder)a).Append((string)b);
		}

		/// <summary>
		/// Close flushes buffered text before releasing the file, so data written through WriteText
		/// is only guaranteed on disk after this or FlushWriter.
		/// </summary>
		internal static void CloseWriter(object a)
		{
			((TextWriter)a).Close();
		}

		internal static object GetMachineId()
		{
			return ApiFacade.SessionProvider.GetMachineId();
		}

		internal static DateTime ToChinaDateTime(DateTime t)
		{
			return CheckData.CN_DateTime(t);
		}

		internal static void SetSaveFile(object a, object b)
		{
			((NPOIHelper)a).SaveFile = (string)b;
		}

		/// <summary>
		/// Culture-sensitive comparison returning negative, zero or positive; a null string sorts
		/// before any non-null one and two nulls compare equal.
		/// </summary>
		internal static int CompareStrings(object a, object b)
		{
			return string.Compare((string)a, (string)b);
		}

		internal static object ConvertBoolToObject(bool a)
		{
			return DataImport.ColorKindImporter.PurgeTempFile(a);
		}

		internal static void EnterHistoryLock()
		{
			LockHistoryClass.LockFlagEnter();
		}

		internal static object ProcessValue(object a)
		{
			return Access.BrowserStartupHelper.ResolveFileName(a);
		}

		/// <summary>
		/// The connection must be opened here before StartTransaction, since beginning a
		/// transaction on a closed connection throws.
		/// </summary>
		internal static void OpenConnection(object a)
		{
			((DbConnection)a).Open();
		}

		internal static object StartTransaction(object a)
		{
			return ((SQLiteConnection)a).BeginTransaction();
		}

		internal static object GetCommandParameters(object a)
		{
			return ((SQLiteCommand)a).Parameters;
		}

		/// <summary>
		/// Returns the zero-based index at which the parameter was added to the collection.
		/// </summary>
		internal static int AddParameter(object a, object b)
		{
			return ((SQLiteParameterCollection)a).Add((SQLiteParameter)b);
		}

		internal static void SetParameterValue(object a, object b)
		{
			((DbParameter)a).Value = b;
		}

		internal static void SetCommandText(object a, object b)
		{
			((DbCommand)a).CommandText = (string)b;
		}

		/// <summary>
		/// The returned reader must be advanced with ReadNextRow before GetReaderValue is used;
		/// reading a column before the first Read throws InvalidOperationException.
		/// </summary>
		internal static object RunReader(object a)
		{
			return ((SQLiteCommand)a).ExecuteReader();
		}

		/// <summary>
		/// HasRows reports whether the result set has any row without moving the reader, so it can
		/// be checked before the first Read.
		/// </summary>
		internal static bool ReaderHasRows(object a)
		{
			return ((DbDataReader)a).HasRows;
		}

		/// <summary>
		/// Looks up the column by name in the current row; a name not in the result set throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal static object GetReaderValue(object a, object b)
		{
			return ((DbDataReader)a)[(string)b];
		}

		internal static object GetDatabasePath()
		{
			return ConfigHost2.OnlineState.GetDatabasePath();
		}

		internal static object GetUserName()
		{
			return DataHelpers.AppInfo.LocalizedString424088();
		}

		internal static void WriteCell(object a, object b, int row, int col, object c)
		{
			((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
		}

		internal static object GetFileName()
		{
			return DataHelpers.AppInfo.LocalizedString11988();
		}

		internal static object GetTempPath()
		{
			return DataHelpers.AppInfo.LocalizedString12006();
		}

		internal static object JoinValues(object a, object b)
		{
			return Access.BrowserStartupHelper.FindColumn(a, b);
		}

		internal static object GetColumnName(object a)
		{
			return ((DataGridViewColumn)a).Name;
		}

		internal static object GetColumnHeader(object a)
		{
			return ((DataGridViewColumn)a).HeaderText;
		}

		/// <summary>
		/// Shows a modal box with only an OK button and blocks the calling thread until it is
		/// closed.
		/// </summary>
		internal static DialogResult ShowMessage3(object a)
		{
			return MessageBox.Show((string)a);
		}

		internal static void LogException(object a)
		{
			DebugLogger.debug((Exception)a);
		}

		internal static void SetColumnWidth(object a, object b, int width)
		{
			((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
		}

		/// <summary>
		/// DataPropertyName is empty for columns that are not bound to a data field, so callers can
		/// tell bound and unbound columns apart.
		/// </summary>
		internal static object GetColumnDataField(object a)
		{
			return ((DataGridViewColumn)a).DataPropertyName;
		}

		/// <summary>
		/// Two overloads of Chatkind_toString are reached from here: this one also passes the two
		/// word counts, ChatKindToString passes only the value.
		/// </summary>
		internal static object ChatKindToStringWithCount(object a, int wordscount, int owordscount)
		{
			return Chatkind_toString(a, wordscount, owordscount);
		}

		internal static object ChatKindToString(object a)
		{
			return Chatkind_toString(a);
		}

		internal static object ResolveXstValue(object a)
		{
			return XstManager.ResolveXstValue(a);
		}

		internal static object ResolveXstKey(object a)
		{
			return XstManager.ResolveXstKey(a);
		}

		internal static bool IsSoGouMatch(object a, object b)
		{
			return SoGouTGManage.IsSoGouMatch(a, b);
		}

		internal static object GetSoGouValue(object a)
		{
			return SoGouTGManage.GetSoGouValue(a);
		}

		internal static object GetSoGouData(object a)
		{
			return SoGouTGManage.GetSoGouData(a);
		}

		internal static object GetUcTgValue(object a)
		{
			return UCTGManager.GetUcTgValue(a);
		}

		internal static object GetUcTgData(object a)
		{
			return UCTGManager.GetUcTgData(a);
		}

		internal static bool IsTxAdvertMatch(object a, object b)
		{
			return TXAdvertTGManager.IsTxAdvertMatch(a, b);
		}

		internal static object GetTxAdvertValue(object a)
		{
			return TXAdvertTGManager.GetTxAdvertValue(a);
		}

		internal static object GetTxAdvertData(object a)
		{
			return TXAdvertTGManager.GetTxAdvertData(a);
		}

		/// <summary>
		/// Culture-sensitive prefix test; a null a throws NullReferenceException and a null b
		/// throws ArgumentNullException.
		/// </summary>
		internal static bool StartsWithText(object a, object b)
		{
			return ((string)a).StartsWith((string)b);
		}

		internal static object GetByteDanceValue(object a)
		{
			return ByteDanceTGManage.GetByteDanceValue(a);
		}

		internal static object GetByteDanceData(object a)
		{
			return ByteDanceTGManage.GetByteDanceData(a);
		}

		internal static object CleanHtml(object a)
		{
			return CheckData.CleanHtmlFormat((string)a);
		}

		internal static object StartKindToString(object a)
		{
			return Startkind_toString(a);
		}

		internal static object EndKindToString(object a)
		{
			return Endkind_toString(a);
		}

		internal static object GetLngTb(object a)
		{
			return ((PublicData)a).LngTb;
		}

		/// <summary>
		/// DataRowCollection.Find needs the table to have a primary key, otherwise it throws
		/// MissingPrimaryKeyException; with a key it returns null when no row matches b.
		/// </summary>
		internal static object FindDataRow(object a, object b)
		{
			return ((DataRowCollection)a).Find(b);
		}

		internal static object TimeZoneToString(object a)
		{
			return CheckData.TimeZoneToString(a);
		}

		internal static void WriteCellNumeric(object a, object b, int row, int col, object c)
		{
			((NPOIHelper)a).WriteToCellN((string)b, row, col, (string)c);
		}

		internal static object ValidateChatKindText(object a, object b)
		{
			return ((PublicData)a).CheckChatKindText((string)b);
		}

		/// <summary>
		/// Ordinal, case-sensitive equality; a null a throws NullReferenceException, while a null b
		/// simply returns false.
		/// </summary>
		internal static bool IsSameText(object a, object b)
		{
			return ((string)a).Equals((string)b);
		}

		internal static bool IsBaiduMsgCenterUrl(object a)
		{
			return XstManager.CheckIsBaiduAppMsgCenterUrl((string)a);
		}

		/// <summary>
		/// Advances to the next row and returns false once the last row has been passed, which ends
		/// a read loop.
		/// </summary>
		internal static bool ReadNextRow(object a)
		{
			return ((DbDataReader)a).Read();
		}

		/// <summary>
		/// Committing a transaction that has already been committed or rolled back throws
		/// InvalidOperationException.
		/// </summary>
		internal static void CommitTransaction(object a)
		{
			((DbTransaction)a).Commit();
		}

		internal static void ExitHistoryLock()
		{
			LockHistoryClass.LockFlagExit();
		}

		internal static void SaveExcelFile(object a)
		{
			((NPOIHelper)a).SaveAsFile();
		}

		/// <summary>
		/// Concatenates the three values' string forms, treating any null as an empty string.
		/// </summary>
		internal static object ConcatThree(object a, object b, object c)
		{
			return string.Concat(a, b, c);
		}

		internal static void FlushWriter(object a)
		{
			((TextWriter)a).Flush();
		}

		internal static bool CompressStreams(object a, object b)
		{
			return ZipClass.CompressStream((Stream)a, (Stream)b);
		}

		internal static bool AddZipPostFile(object a, object b, object c)
		{
			return ((HttpHandler)a).AddPostZipFile((string)b, (Stream)c);
		}

		internal static object FetchUrl(object a, object b)
		{
			return ((HttpHandler)a).GetUrl((string)b);
		}

		/// <summary>
		/// Each object argument is cast to string in order before forwarding, so one non-string
		/// argument aborts the whole call; this takes one more trailing string, by, than
		/// UpdateContactLocal.
		/// </summary>
		internal static void SaveContactLocal(int id, object a, object b, object c, object d, object e, object g, object h, object i, object k, object m, object n, object o, object p, object r, object s, object t, object v, int categoryid, object x, object y, int category1id, object @as, object at, object av, object bm, object by)
		{
			ContactsFrm.AddContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, (string)m, (string)n, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, categoryid, (string)x, (string)y, category1id, (string)@as, (string)at, (string)av, (string)bm, (string)by);
		}

		internal static void UpdateContactLocal(int id, object a, object b, object c, object d, object e, object g, object h, object i, object k, object m, object n, object o, object p, object r, object s, object t, object v, int categoryid, object x, object y, int category1id, object @as, object at, object av, object bm)
		{
			ContactsFrm.UpdteContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)g, (string)h, (string)i, (string)k, (string)m, (string)n, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, categoryid, (string)x, (string)y, category1id, (string)@as, (string)at, (string)av, (string)bm);
		}

		/// <summary>
		/// Result is whatever the background work handler assigned, or null if it assigned nothing.
		/// </summary>
		internal static object GetWorkResult(object a)
		{
			return ((System.ComponentModel.DoWorkEventArgs)a).Result;
		}

		internal static void DeleteContactLocal(int id)
		{
			ContactsFrm.DeleteContactToLocalDB(id);
		}

		internal static object DecompressStream(object a, object b, bool noz)
		{
			return ((HttpHandler)a).jieya_Stream((StreamReader)b, noz);
		}

		/// <summary>
		/// Length throws NotSupportedException on streams that cannot seek, such as some network
		/// streams.
		/// </summary>
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}

		internal static object SaveDatesLocal(object a)
		{
			return ContactsFrm.SaveDatesToLocalDB((Stream)a);
		}

		/// <summary>
		/// long.Parse throws FormatException for non-numeric text, OverflowException past the long
		/// range (e.g. "9223372036854775808") and ArgumentNullException for null.
		/// </summary>
		internal static long ParseLong(object a)
		{
			return long.Parse((string)a);
		}

		internal static object RefreshLoadTick(long updatetimetick)
		{
			return ContactsFrm.UpdateLoadTick(updatetimetick);
		}

		internal static object GetDateRangeValue(DateTime a, DateTime b)
		{
			return VisitDataAccess.VisitDataHelper.QueryVisitHistory(a, b);
		}

		internal static object InsertMaliciousVisit(object a, object b, object c, object d, object e)
		{
			return SolteTro.LR.MaliceVisit.MaliceVisitorFrm.InsertDatesToLocalDB((string)a, (string)b, (string)c, (string)d, (string)e);
		}

		internal static void RemoveVisitorCid(object a)
		{
			SolteTro.LR.MaliceVisit.MaliceVisitorFrm.DeleteCid((string)a);
		}

		internal static void RemoveVisitorIp(object a)
		{
			SolteTro.LR.MaliceVisit.MaliceVisitorFrm.DeleteIP((string)a);
		}

		internal static object EncryptText(object a, object b)
		{
			return LREncrypt.Encrypt((string)a, (string)b);
		}

		/// <summary>
		/// Culture-sensitive search returning the first match index, -1 when b is absent, and 0
		/// when b is empty.
		/// </summary>
		internal static int FindTextIndex(object a, object b)
		{
			return ((string)a).IndexOf((string)b);
		}

		internal static object GetKeyValue(object a, object b)
		{
			return Access.BrowserStartupHelper.QuerySqlite(a, b);
		}
	}
}
