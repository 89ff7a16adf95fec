/*
 * Thin static helpers on GetChatBLL that each take loosely typed object arguments, cast them to a
 * concrete type and forward to one framework or project call. They cover string parsing and
 * formatting, JSON tokens, SQLite command and reader steps, field setters on Chat, OpenClientModel
 * and archive models, file dialogs, spreadsheet cells, browser frames and regex matching. No
 * helper keeps state, and returned values come back boxed as object or as a primitive, so callers
 * cast them again. Every argument goes through a hard cast, so a wrong runtime type raises
 * InvalidCastException inside the helper rather than at the call site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreDor.Model;
using Chromium;
using Newtonsoft.Json;
using IxreDor.Model.Jsons;
using System.Web;
using IxreDor.Common;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HPSF;
using NPOI.SS.UserModel;
using System.Data.SQLite;
using System.IO;
using NPOI.POIFS.FileSystem;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using System.Collections;
using System.Data.SqlTypes;
using System.Runtime;

namespace IxreDor.BusinessLogic
{
  public partial class GetChatBLL : JSObject
  {

    /// <summary>
    /// NoInlining makes the JIT keep each helper as its own call frame. A null string passes the
    /// cast but then throws NullReferenceException on Length, while "abc" yields 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetStringLength(object e) => ((string) e).Length;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object IntToJToken(int e)
    {
      // Uses JToken's implicit int conversion, so 5 becomes an integer JValue holding 5, returned
      // boxed as object.
      return (JToken) e;
    }

    /// <summary>
    /// The (JToken) cast on an object is a reference cast, not a conversion, so a boxed int or a
    /// raw string throws InvalidCastException here. A value produced by IntToJToken passes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddToJArray(object e, object m) => ((JArray) e).Add((JToken) m);

    /// <summary>
    /// Returns false once the sequence is exhausted, and Current is only meaningful after a true
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool EnumeratorMoveNext(object e) => ((IEnumerator) e).MoveNext();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisposeObject(object e) => ((IDisposable) e).Dispose();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ParseBool(object e)
    {
      // bool.Parse is case-insensitive and tolerates surrounding whitespace, so " True " gives
      // true. "1" throws FormatException and null throws ArgumentNullException.
      return bool.Parse((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ParseJArray(object e)
    {
      // Text whose root is not a JSON array, such as "{}", makes JArray.Parse throw instead of
      // returning an empty array.
      return (object) JArray.Parse((string) e);
    }

    /// <summary>
    /// The comparison is ordinal and case-sensitive, so "Chat" does not contain "chat". A null m
    /// throws ArgumentNullException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringContains(object e, object m) => ((string) e).Contains((string) m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSpecialFolderPath(Environment.SpecialFolder e)
    {
      // Returns the resolved path string for the given special folder, boxed as object.
      return (object) Environment.GetFolderPath(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatWithOneArg(object e, object m)
    {
      // With a single argument only {0} may appear. A format such as "{0}.db" with "x" gives
      // "x.db", while a {1} placeholder throws FormatException.
      return (object) string.Format((string) e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThree(object e, object m, object o)
    {
      // string.Concat treats null parts as empty, so "a", null, "c" produces "ac" rather than
      // throwing.
      return (object) (string.Concat((string) e, (string) m, (string) o));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime ParseDateTime(object e)
    {
      // Parsing follows the current culture's date conventions, and text it cannot read throws
      // FormatException.
      return DateTime.Parse((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatWithTwoArgs(object e, object m, object o)
    {
      // Only {0} and {1} are valid placeholders here, and a higher index throws FormatException.
      return (object) string.Format((string) e, m, o);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringIsNullOrEmpty(object e)
    {
      // "  " counts as non-empty here but as blank in StringIsNullOrWhiteSpace, so the two helpers
      // disagree on whitespace-only input.
      return string.IsNullOrEmpty((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecodeUrl(object e)
    {
      // Decodes both percent escapes and plus signs, so "a%20b+c" becomes "a b c".
      return (object) HttpUtility.UrlDecode((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool PlayAudioFile(object e)
    {
      return AudioPlayer.PlayAcc((string) e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringIsNullOrWhiteSpace(object e)
    {
      return string.IsNullOrWhiteSpace((string) e);
    }

    /// <summary>
    /// Returns the brand field as it stands, which is null until something assigns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetOpenClientBrand(object e) => (object) ((OpenClientModel) e).brand;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientCid(object e, object m) => ((OpenClientModel) e).cid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientContent(object e, object m) => ((OpenClientModel) e).content = (string) m;

    /// <summary>
    /// The second int is a length, not an end index, so "abcdef", 2, 3 gives "cde". A range past
    /// the end throws ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SubstringRange(object e, int m, int o) => (object) ((string) e).Substring(m, o);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientTitle(object e, object m) => ((OpenClientModel) e).title = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object InvokeOpenClient(object e)
    {
      // Passes the same OpenClientModel instance whose fields the SetOpenClient helpers in this
      // class assign.
      return (object) ServiceHelper.OpenClient((OpenClientModel) e);
    }

    /// <summary>
    /// The next three helpers form a chain. Browser yields the CfxBrowser, GetBrowserFrame looks up
    /// a frame by name on it, and ExecuteFrameJavaScript runs script text in that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCfxBrowser(object e) => (object) ((ChromiumBrowser) e).Browser;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetBrowserFrame(object e, object m) => (object) ((CfxBrowser) e).GetFrame((string) m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ExecuteFrameJavaScript(object e, object m) => ((CfxFrame) e).ExecuteJavaScript((string) m);

    /// <summary>
    /// The float is forwarded unchanged alongside the string, which is cast from object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CallAutoSyncAllVisitDataDetail(float countdetail, object e) => ClientVisitBLLWeek.AutoSycnAllVisitDataDetail(countdetail, (string) e);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetExceptionMessage(object e) => (object) ((Exception) e).Message;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void OpenConnection(object e) => ((DbConnection) e).Open();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCommandText(object e, object m) => ((DbCommand) e).CommandText = (string) m;

    /// <summary>
    /// Returns the collection typed as SQLiteCommand.Parameters, which AddCommandParameter expects
    /// as its first argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCommandParameters(object e) => (object) ((SQLiteCommand) e).Parameters;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int AddCommandParameter(object e, object m)
    {
      // The returned int is the position of the newly added parameter within the collection.
      return ((SQLiteParameterCollection) e).Add((SQLiteParameter) m);
    }

    /// <summary>
    /// The value is assigned without a cast, so ints, strings or DBNull.Value pass through as they
    /// are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetParameterValue(object e, object m) => ((DbParameter) e).Value = m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ExecuteCommandReader(object e)
    {
      // The reader is positioned before the first row, so ReaderRead must return true before
      // GetReaderValue reads a column.
      return (object) ((SQLiteCommand) e).ExecuteReader();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientSiteId(object e, object m) => ((OpenClientModel) e).siteid = (string) m;

    /// <summary>
    /// Looks a column up by name in the current row. A database NULL comes back as DBNull.Value,
    /// not as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetReaderValue(object e, object m) => (object) ((DbDataReader) e)[(string) m];

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientBrand(object e, object m) => ((OpenClientModel) e).brand = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientQaId(object e, object m) => ((OpenClientModel) e).qaid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientPushId(object e, object m) => ((OpenClientModel) e).pushid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOpenClientSourcePageId(object e, object m) => ((OpenClientModel) e).sourcepageid = (string) m;

    /// <summary>
    /// Advances to the next row. It returns false when no rows remain, including on an empty
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ReaderRead(object e) => ((DbDataReader) e).Read();

    /// <summary>
    /// BeginTransaction needs the connection already opened through OpenConnection, and the
    /// returned transaction is finished with CommitTransaction.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object BeginConnectionTransaction(object e) => (object) ((SQLiteConnection) e).BeginTransaction();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatWithThreeArgs(object e, object m, object o, object r)
    {
      // Placeholders {0} through {2} are valid, and any higher index throws FormatException.
      return (object) string.Format((string) e, m, o, r);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ParseInt(object e)
    {
      // "12" gives 12, "1.5" throws FormatException, and "3000000000" throws OverflowException
      // because it exceeds int range.
      return int.Parse((string) e);
    }

    /// <summary>
    /// Every Chat setter below takes a string, including count fields such as cusmsgcount. A boxed
    /// int must therefore be turned into text first, or the cast throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatId(object e, object m) => ((Chat) e).id = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatSid(object e, object m) => ((Chat) e).sid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatTick(object e, object m) => ((Chat) e).tick = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatCid(object e, object m) => ((Chat) e).cid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatKeyword(object e, object m) => ((Chat) e).keyword = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatCreateTime(object e, object m) => ((Chat) e).createtime = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatEndTime(object e, object m) => ((Chat) e).endtime = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatIp(object e, object m) => ((Chat) e).ip = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatIpMark(object e, object m) => ((Chat) e).ipmark = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatTrails(object e, object m) => ((Chat) e).trails = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatNowCusName(object e, object m) => ((Chat) e).nowcusname = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatCusMsgCount(object e, object m) => ((Chat) e).cusmsgcount = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatVisMsgCount(object e, object m) => ((Chat) e).vismsgcount = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatVisCount(object e, object m) => ((Chat) e).viscount = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatLrSid(object e, object m) => ((Chat) e).lr_sid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatLrCid(object e, object m) => ((Chat) e).lr_cid = (string) m;

    /// <summary>
    /// Commits the transaction from BeginConnectionTransaction, and a second commit on the same
    /// object throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CommitTransaction(object e) => ((DbTransaction) e).Commit();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SerializeToJson(object e)
    {
      // Uses Json.NET default settings, so a null argument serializes to the text "null".
      return (object) JsonConvert.SerializeObject(e);
    }

    /// <summary>
    /// Create captures the current SynchronizationContext, so continuations of the async method
    /// resume on it when one exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static AsyncVoidMethodBuilder CreateAsyncVoidMethodBuilder() => AsyncVoidMethodBuilder.Create();

    /// <summary>
    /// Like the Chat setters, each archive setter below casts its value to string, so non-string
    /// values throw InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveCid(object e, object m) => ((AsycArchiveData.ArchiveModel) e).cid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveSysVer(object e, object m) => ((AsycArchiveData.ArchiveModel) e).sysver = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveSysLng(object e, object m) => ((AsycArchiveData.ArchiveModel) e).syslng = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveScreenWidth(object e, object m) => ((AsycArchiveData.ArchiveModel) e).screenwidth = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveScreenHeight(object e, object m) => ((AsycArchiveData.ArchiveModel) e).screenheight = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveSysName(object e, object m) => ((AsycArchiveData.ArchiveModel) e).sysname = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveSex(object e, object m) => ((AsycArchiveData.ArchiveModel) e).sex = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveAge(object e, object m) => ((AsycArchiveData.ArchiveModel) e).age = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveMobile(object e, object m) => ((AsycArchiveData.ArchiveModel) e).mobile = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveWechatCode(object e, object m) => ((AsycArchiveData.ArchiveModel) e).wechatcode = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveQq(object e, object m) => ((AsycArchiveData.ArchiveModel) e).qq = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveRemark(object e, object m) => ((AsycArchiveData.ArchiveModel) e).remark = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveGroupId(object e, object m) => ((AsycArchiveData.ArchiveModel) e).groupid = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveBisVal(object e, object m) => ((AsycArchiveData.ArchiveModel) e).bisval = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveTagVal(object e, object m) => ((AsycArchiveData.ArchiveModel) e).tagval = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveRemarkName(object e, object m) => ((AsycArchiveData.ArchiveModel) e).remarkname = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchiveDevBrand(object e, object m) => ((AsycArchiveData.ArchiveModel) e).devbrand = (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetArchivePushId(object e, object m) => ((AsycArchiveData.ArchiveModel) e).pushid = (string) m;

    /// <summary>
    /// String != compares contents ordinally, not references. Null against "" counts as not equal.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringNotEquals(object e, object m) => (string) e != (string) m;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CallGetMaxTick(object e, object m, object o, object r)
    {
      // All four arguments are cast to string and forwarded in the same order, and the result is
      // returned boxed.
      return (object) ClientVisitBLL.GetMaxTick((string) e, (string) m, (string) o, (string) r);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetChatDevBrand(object e, object m) => ((Chat) e).devbrand = (string) m;

    /// <summary>
    /// Returns local time, not UTC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetCurrentTime() => DateTime.Now;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDialogFileName(object e, object m) => ((FileDialog) e).FileName = (string) m;

    /// <summary>
    /// The filter must alternate description and pattern separated by '|', as in "Excel|*.xls". A
    /// malformed string throws ArgumentException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDialogFilter(object e, object m) => ((FileDialog) e).Filter = (string) m;

    /// <summary>
    /// FileName is only a meaningful choice when this returns DialogResult.OK, and it still holds
    /// the preset name otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowCommonDialog(object e) => ((CommonDialog) e).ShowDialog();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDialogFileName(object e) => (object) ((FileDialog) e).FileName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetThreadBackPara1(object e, object m) => ((ModThreadBack) e).Para1 = (string) m;

    /// <summary>
    /// Sets the target path on the same NPOIHelper instance that WriteExcelCell fills and
    /// SaveExcelFile writes out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetExcelSaveFile(object e, object m) => ((NPOIHelper) e).SaveFile = (string) m;

    /// <summary>
    /// Row and column are passed straight through, with the sheet name first and the cell text
    /// last.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteExcelCell(object e, object m, int row, int col, object o) => ((NPOIHelper) e).WriteToCell((string) m, row, col, (string) o);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveExcelFile(object e) => ((NPOIHelper) e).SaveAsFile();

    /// <summary>
    /// Takes everything from index m, so "abcdef", 2 gives "cdef". An m equal to the length gives
    /// "", and a larger one throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SubstringFrom(object e, int m) => (object) ((string) e).Substring(m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertEmoticonsContent(object e)
    {
      return (object) GetEmoticonsContent(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertEmojiString(object e)
    {
      return (object) EmojiHelper.GetEmojiString(e);
    }

    /// <summary>
    /// Culture-sensitive search that returns -1 when m is absent and 0 when m is "". For example
    /// "abc" and "c" give 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int StringIndexOf(object e, object m) => ((string) e).IndexOf((string) m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool RegexIsMatch(object e, object m) => ((Regex) e).IsMatch((string) m);

    /// <summary>
    /// Returns every match of the Regex against the text, boxed as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object RegexMatches(object e, object m) => (object) ((Regex) e).Matches((string) m);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetMatchCount(object e) => ((MatchCollection) e).Count;

    /// <summary>
    /// Valid indexes run from 0 to GetMatchCount minus one, and anything outside throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetMatchAt(object e, int m) => ((MatchCollection) e)[m];

    /// <summary>
    /// Replaces every occurrence ordinally. An empty search string throws ArgumentException, and a
    /// null replacement removes the matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object StringReplace(object e, object m, object o) => (object) ((string) e).Replace((string) m, (string) o);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ParseEnum(Type e, object m)
    {
      // Matching is case-sensitive, and a numeric string such as "2" parses even if no member has
      // that value.
      return Enum.Parse(e, (string) m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetDaysInMonth(int e, int m)
    {
      // Year comes first, then a month from 1 to 12. February yields 29 in leap years and 28
      // otherwise, and a month outside that range throws.
      return DateTime.DaysInMonth(e, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatFour(object e, object m, object o, object r)
    {
      // Null parts count as empty, just as in ConcatThree.
      return (object) (string.Concat((string) e, (string) m, (string) o, (string) r));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConvertToObjectString(object e)
    {
      return (object) ConvertTo.ToObjectString(e);
    }
  }
}
