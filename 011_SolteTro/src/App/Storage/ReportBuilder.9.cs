/*
 * Thin static forwarders: each method takes loosely typed object arguments, casts them to the
 * concrete type it needs, and makes one call into ADO.NET, SQLite, string and collection classes,
 * thread and culture settings, or the application's own helpers; two only return a constant. The
 * class keeps no state of its own, so calls are independent except where the wrapped object
 * imposes an order, such as reading a row before reading its columns or moving an enumerator
 * before reading its current item. Every cast is explicit, so an argument of the wrong runtime
 * type throws InvalidCastException at the wrapper instead of inside the target call. The
 * NoInlining attribute on each method stops the JIT from folding the body into callers, so every
 * forwarder stays a separate call frame.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using SolteTro;
using SolteTro.LR;

namespace App.Storage
{
    internal partial class ReportBuilder
    {
        /// <summary>
        /// Returns false once the reader is past its last row. It must return true before
        /// ReaderColumn can read a value from the current row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReaderRead(object reader)
        {
            return ((DbDataReader)reader).Read();
        }

        /// <summary>
        /// Replace is an ordinal search that returns a new string: "a-b-c" with "-" and "+" gives
        /// "a+b+c". A null or empty oldValue throws, and a null newValue deletes every match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringReplace(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// Commit ends the transaction. Calling it again, or after a rollback, makes the provider
        /// throw InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CommitTransaction(object transaction)
        {
            ((DbTransaction)transaction).Commit();
        }

        /// <summary>
        /// The message is cast to string before it is forwarded, so a non-string argument fails
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebug(object message)
        {
            SolteTro.LR.MyDeBug.debug((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseHistoryLock()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
        }

        /// <summary>
        /// AcceptChanges marks every row of every table as unchanged and drops rows marked deleted.
        /// A later adapter update then finds nothing pending to write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptDataSetChanges(object dataSet)
        {
            ((DataSet)dataSet).AcceptChanges();
        }

        /// <summary>
        /// Returns a constant, so a caller that branches on the result always takes the same path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Counterpart of AlwaysTrue that returns the opposite constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Casts to the typed dataset and returns its Chat_ALL member unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAllChats(object dataSet)
        {
            return ((SolteTro.LR.DS.ViewSqliteDS)dataSet).Chat_ALL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdministrator(object publicData)
        {
            return ((PublicData)publicData).IsAdmin;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ConcatStrings("ab", null) yields "ab"
        /// instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// The indexer looks the column up by name and returns the value boxed. A database NULL
        /// comes back as DBNull.Value, not null, and an unknown column name throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReaderColumn(object reader, object column)
        {
            return ((DbDataReader)reader)[(string)column];
        }

        /// <summary>
        /// True for null and for "", but false for whitespace such as " ".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEmptyString(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// The list is cast to ArrayList, so passing any other collection type fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ListCount(object list)
        {
            return ((ArrayList)list).Count;
        }

        /// <summary>
        /// Contains scans the list linearly and compares with Equals, so a boxed 5 matches another
        /// boxed 5. A null item is allowed and matches a null element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ListContains(object list, object item)
        {
            return ((ArrayList)list).Contains(item);
        }

        /// <summary>
        /// This overload of StartsWith compares using the current culture, not ordinally, so
        /// results can depend on the thread's culture settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringStartsWith(object text, object prefix)
        {
            return ((string)text).StartsWith((string)prefix);
        }

        /// <summary>
        /// The text is cast to string before being handed on; the result comes straight from the
        /// helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAbove65520Limit(object text)
        {
            return SolteTro.CheckData.above65520((string)text);
        }

        /// <summary>
        /// Returns the index of the new element, which is the count before the add: a list of 3
        /// items returns 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ListAdd(object list, object item)
        {
            return ((ArrayList)list).Add(item);
        }

        /// <summary>
        /// This overload of IndexOf is culture-sensitive. It returns -1 when the value is absent
        /// and 0 for an empty value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOf(object text, object value)
        {
            return ((string)text).IndexOf((string)value);
        }

        /// <summary>
        /// IndexOfAny searches ordinally from startIndex onward: "a,b;c" with ',' and ';' from
        /// index 2 returns 3. It returns -1 if no character matches, and throws if startIndex is
        /// negative or beyond the length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOfAny(object text, object chars, int startIndex)
        {
            return ((string)text).IndexOfAny((char[])chars, startIndex);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException unless startIndex + length ≤ text length. For
        /// "key=val" with the '=' at 3, Substring(0, 3) gives "key" and Substring(4, 3) gives
        /// "val".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringSubstring(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        /// <summary>
        /// The string inequality operator compares by ordinal value and accepts nulls: two nulls
        /// are equal, while null and "" differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object first, object second)
        {
            return (string)first != (string)second;
        }

        /// <summary>
        /// Sort uses each element's IComparable through the default comparer, so strings order by
        /// the current culture. Elements of mixed types that cannot compare make it throw
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SortList(object list)
        {
            ((ArrayList)list).Sort();
        }

        /// <summary>
        /// ExecuteNonQuery runs the statement on the command's connection and returns the
        /// provider's affected-row count. The connection must be set and open first, see
        /// SetCommandConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExecuteCommand(object command)
        {
            return ((DbCommand)command).ExecuteNonQuery();
        }

        /// <summary>
        /// Convert.ToInt32 parses with the current culture. A null string gives 0, text such as
        /// "abc" throws FormatException, and values outside the Int32 range throw
        /// OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            return Convert.ToInt32((string)text);
        }

        /// <summary>
        /// Accepts any object and returns the helper's DateTime result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime CheckDateTime(object value)
        {
            return SolteTro.CheckData.Check_DateTime(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckLong(object value)
        {
            return SolteTro.CheckData.Check_Long(value);
        }

        /// <summary>
        /// Unlike the string overloads, this takes objects and calls ToString on each, with nulls
        /// as empty: (1, "-", 2) yields "1-2".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// All three arguments must be strings or null; a null part contributes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Returns the calling thread, so a culture change through SetUiCulture affects only that
        /// thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread()
        {
            return System.Threading.Thread.CurrentThread;
        }

        /// <summary>
        /// Returns the shared default settings instance, which GetLanguage and GetLoginName then
        /// read from.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguage(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).lng;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UnwrapValue(object value)
        {
            return AppHelpers.AccessFlags.Unwrap(value);
        }

        /// <summary>
        /// Setting CurrentUICulture changes which localized resources the thread loads, but not
        /// number or date formatting, which follow CurrentCulture. A null culture throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUiCulture(object thread, object culture)
        {
            ((Thread)thread).CurrentUICulture = (CultureInfo)culture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsOne()
        {
            return KindLabels.LabelsOne();
        }

        /// <summary>
        /// The enum value is passed through unchanged, and the purview check's long result is
        /// returned as-is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind kind)
        {
            return PublicData.CheckPurview(kind);
        }

        /// <summary>
        /// The filter is passed by value to the access check, and its boolean verdict is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool PassesItemFilter(AppHelpers.AccessFlags.ItemFilter filter)
        {
            return AppHelpers.AccessFlags.IsAllowed(filter);
        }

        /// <summary>
        /// Both arguments must be the concrete SQLite types; a generic DbCommand or another
        /// provider's connection throws InvalidCastException. This must run before ExecuteCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandConnection(object command, object connection)
        {
            ((SQLiteCommand)command).Connection = (SQLiteConnection)connection;
        }

        /// <summary>
        /// StringCollection.Add keeps duplicates and nulls and returns the new item's index, equal
        /// to the previous count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddStringItem(object collection, object item)
        {
            return ((StringCollection)collection).Add((string)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringItemCount(object collection)
        {
            return ((StringCollection)collection).Count;
        }

        /// <summary>
        /// Iterate by calling GetStringEnumerator, then MoveToNextString until it returns false,
        /// reading GetCurrentString after each true result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEnumerator(object collection)
        {
            return ((StringCollection)collection).GetEnumerator();
        }

        /// <summary>
        /// Reading Current before the first MoveNext or after the end has been reached throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentString(object enumerator)
        {
            return ((StringEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCultureDisplayName(object culture)
        {
            return ((CultureInfo)culture).DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery01()
        {
            return SqlQueries.Query01();
        }

        /// <summary>
        /// Null elements in the array count as empty, but a null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object parts)
        {
            return string.Concat((string[])parts);
        }

        /// <summary>
        /// The fields argument must be a string array; timepm and both strings pass straight to the
        /// HTML builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildSessionInfoHtml(object fields, bool timepm, object first, object second)
        {
            return CheckData.MakeSessionInfoHtml((string[])fields, timepm, (string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery02()
        {
            return SqlQueries.Query02();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery03()
        {
            return SqlQueries.Query03();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsTwo()
        {
            return KindLabels.LabelsTwo();
        }

        /// <summary>
        /// The kind value is passed as an object unchanged, and the label conversion happens in the
        /// form's helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindLabel(object kind)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Chatkind_toString(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsSix()
        {
            return KindLabels.LabelsSix();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartKindLabel(object kind)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Startkind_toString(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsThree()
        {
            return KindLabels.LabelsThree();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEndKindLabel(object kind)
        {
            return SolteTro.LR.Dialog.RecordsSqliteFrm.Endkind_toString(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsFour()
        {
            return KindLabels.LabelsFour();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKindLabelsFive()
        {
            return KindLabels.LabelsFive();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery04()
        {
            return SqlQueries.Query04();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery05()
        {
            return SqlQueries.Query05();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ValidateUserData(object text)
        {
            return SolteTro.CheckData.CheckUserData((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServerConfigOne()
        {
            return ServerConfig.ValueOne();
        }

        /// <summary>
        /// The text is cast to string, and the helper's converted result is returned as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToListItem(object text)
        {
            return CheckData.ConvertToLi((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServerConfigTwo()
        {
            return ServerConfig.ValueTwo();
        }

        /// <summary>
        /// Takes a DateTime, so it binds to the DateTime overload of DateTime_ToString, while
        /// FormatDateObject binds to the object overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateTime(System.DateTime t, object format)
        {
            return CheckData.DateTime_ToString(t, (string)format);
        }

        /// <summary>
        /// Only {0} and {1} may appear in the format: "{0}-{1}" with 3 and 4 gives "3-4", and a {2}
        /// throws FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object first, object second)
        {
            return string.Format((string)format, first, second);
        }

        /// <summary>
        /// AppendLine adds the text followed by Environment.NewLine and returns the same builder,
        /// so calls can be chained.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendTextLine(object builder, object line)
        {
            return ((StringBuilder)builder).AppendLine((string)line);
        }

        /// <summary>
        /// Debug.WriteLine is marked Conditional("DEBUG"), so the call disappears when this
        /// assembly is built without the DEBUG symbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteDebugLine(object message)
        {
            System.Diagnostics.Debug.WriteLine((string)message);
        }

        /// <summary>
        /// Returns false once the last string has been passed; after that, GetCurrentString must
        /// not be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveToNextString(object enumerator)
        {
            return ((StringEnumerator)enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery06()
        {
            return SqlQueries.Query06();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeJapText(object text)
        {
            return JAP.JAPDecode((string)text);
        }

        /// <summary>
        /// Both times and the string-array fields pass unchanged to the track HTML builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildTrackHtml(object fields, System.DateTime thetime, System.DateTime thetime0)
        {
            return CheckData.MakeTrackHtml((string[])fields, thetime, thetime0);
        }

        /// <summary>
        /// Ordinal, null-safe equality: "a" and "A" differ, and two nulls are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object first, object second)
        {
            return (string)first == (string)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery07()
        {
            return SqlQueries.Query07();
        }

        /// <summary>
        /// The index must be between 0 and the builder's length inclusive. The same builder is
        /// returned after the text is inserted there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InsertIntoBuilder(object builder, int index, object text)
        {
            return ((StringBuilder)builder).Insert(index, (string)text);
        }

        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind, so a local and a UTC value with
        /// equal ticks count as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateTimeEquals(System.DateTime first, System.DateTime second)
        {
            return first == second;
        }

        /// <summary>
        /// UrlDecode turns '+' into a space and decodes %XX sequences as UTF-8: "a+b%21" becomes "a
        /// b!".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// The int kind and the four object values pass through uncast, so their types are checked
        /// only by the chat HTML builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildChatHtml(
            int kind,
            object first,
            object second,
            object third,
            object fourth
        )
        {
            return CheckData.MakeChatHtml(kind, first, second, third, fourth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginName(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).loginname;
        }

        /// <summary>
        /// The comparison is chosen by the caller: with OrdinalIgnoreCase, "Hello" searched for
        /// "LL" returns 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOfWithComparison(
            object text,
            object value,
            System.StringComparison comparison
        )
        {
            return ((string)text).IndexOf((string)value, comparison);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery28()
        {
            return SqlQueries.Query28();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceText()
        {
            return ResourceLoader.GetText();
        }

        /// <summary>
        /// Object counterpart of FormatDateTime: the value is not converted to DateTime here, only
        /// the format is cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatDateObject(object value, object format)
        {
            return CheckData.DateTime_ToString(value, (string)format);
        }

        /// <summary>
        /// The URL is cast to string, and the helper's extracted domain is returned as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomainName(object url)
        {
            return CheckData.Getdomain((string)url);
        }

        /// <summary>
        /// Used together with MinInt to clamp a value: MinInt(MaxInt(x, 0), 10) keeps x in 0..10,
        /// so -3 becomes 0 and 15 becomes 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MaxInt(int first, int second)
        {
            return Math.Max(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinInt(int first, int second)
        {
            return Math.Min(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery08()
        {
            return SqlQueries.Query08();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery09()
        {
            return SqlQueries.Query09();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery10()
        {
            return SqlQueries.Query10();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery11()
        {
            return SqlQueries.Query11();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery12()
        {
            return SqlQueries.Query12();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery13()
        {
            return SqlQueries.Query13();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery14()
        {
            return SqlQueries.Query14();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery15()
        {
            return SqlQueries.Query15();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery16()
        {
            return SqlQueries.Query16();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery17()
        {
            return SqlQueries.Query17();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery18()
        {
            return SqlQueries.Query18();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery19()
        {
            return SqlQueries.Query19();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery20()
        {
            return SqlQueries.Query20();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery21()
        {
            return SqlQueries.Query21();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery22()
        {
            return SqlQueries.Query22();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery23()
        {
            return SqlQueries.Query23();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery24()
        {
            return SqlQueries.Query24();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery25()
        {
            return SqlQueries.Query25();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery26()
        {
            return SqlQueries.Query26();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery27()
        {
            return SqlQueries.Query27();
        }

        /// <summary>
        /// Every Int32 converts to decimal exactly, so this conversion cannot lose precision or
        /// overflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimal(int value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Math.Floor rounds toward negative infinity: 2.7 becomes 2 and -2.3 becomes -3, unlike
        /// truncation, which gives -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal FloorDecimal(decimal value)
        {
            return Math.Floor(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSqlQuery29()
        {
            return SqlQueries.Query29();
        }
    }
}
