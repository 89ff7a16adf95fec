/*
 * Thin static forwarders take loosely typed object arguments, cast each one to the concrete type
 * the call needs, and make a single library or application call: Json.NET tokens, string work,
 * file and directory access, DataTable building, the app's HttpHandler and SQLite access, and
 * WinForms file dialogs. A wrong runtime type fails at the cast with InvalidCastException, before
 * the call is made. Every forwarder is marked NoInlining, so it stays a separate call frame. The
 * nested matcher classes each hold one public field and expose IsMatch(JObject) for use as a
 * predicate. It looks up a keyed property on the candidate item and compares its text with the
 * stored value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using ZenteTo.Common;
using ZenteTo.common;
using ZenteTo.model;

namespace ZenteTo
{
    internal partial class FrmJavaScriptAPI
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeJson(object e)
        {
            // With no target type, the result is a Json.NET token tree (JObject, JArray or JValue)
            // typed as object, so callers must cast it themselves.
            return JsonConvert.DeserializeObject((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearJObjectList(object e) => ((List<JObject>)e).Clear();


        /// <summary>
        /// The indexer returns null for a missing property rather than throwing, so callers must
        /// null-check before calling ToString on the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJObjectValue(object e, object m) => ((JObject)e)[(string)m];


        /// <summary>
        /// Forms a loop with GetCollectionEnumerator and GetEnumeratorCurrent: call MoveNext before
        /// each read of Current, and dispose the enumerator afterwards when it implements
        /// IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object e) => ((IEnumerator)e).MoveNext();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e) => ((IDisposable)e).Dispose();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object e)
        {
            // int.Parse throws FormatException for non-numeric text, OverflowException outside
            // Int32 range (for example "3000000000"), and ArgumentNullException for null; "42"
            // yields 42.
            return int.Parse((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BoolToJToken(bool e)
        {
            // The implicit conversion wraps the bool in a new JValue, so it can be stored through
            // SetJTokenValue or AddJObjectProperty.
            return (JToken)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowApplyInfo()
        {
            return PublicData.IsShowApplyInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetApplyInfoState()
        {
            return PublicData.ApplyInfoState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceString(object e, object m, object o) => ((string)e).Replace((string)m, (string)o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object e) => ((Exception)e).Message;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmpty(object e)
        {
            return string.IsNullOrEmpty((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJObject(object e)
        {
            return JObject.Parse((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object e, object m) => ((string)e).Equals((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatThree(object e, object m, object o, object q)
        {
            // Only placeholders {0} to {2} are valid; a format string that uses {3} throws
            // FormatException.
            return string.Format((string)e, m, o, q);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ExecuteSql(object e, object m) => ((DataAccessSqlite)e).ExecuteSql((string)m);


        /// <summary>
        /// The key must suit the token's kind: a string property name for a JObject, an int index
        /// for a JArray.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJTokenValue(object e, object m) => ((JToken)e)[m];


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddPostFile(object e, object m, object o) => ((HttpHandler)e).AddPostFile((string)m, (string)o);


        /// <summary>
        /// Assignment through the indexer replaces an existing property, whereas AddJObjectProperty
        /// throws when the name is already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJTokenValue(object e, object m, object o) => ((JToken)e)[m] = (JToken)o;


        /// <summary>
        /// The one-argument StartsWith uses the current culture's comparison, and so does EndsWith
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWith(object e, object m) => ((string)e).StartsWith((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object e, object m, object o, object q)
        {
            // If a later segment is rooted, Path.Combine drops the segments before it;
            // "a","b","c","d" gives a\b\c\d on Windows.
            return Path.Combine((string)e, (string)m, (string)o, (string)q);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object e)
        {
            return Directory.Exists((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryFiles(object e)
        {
            // Returns full paths of the files at the top level only; subdirectories are neither
            // listed nor searched.
            return Directory.GetFiles((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFile(object e)
        {
            // File.Delete does not throw when the file is already missing, but it does throw when
            // the directory in the path does not exist.
            File.Delete((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object e, object m) => ((string)e).Split((char[])m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object e, char m) => ((string)e).IndexOf(m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object e, int m, int o) => ((string)e).Substring(m, o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FromBase64(object e)
        {
            // Throws FormatException when the text is not valid Base64, for example when its
            // length is not a multiple of four after whitespace is removed.
            return Convert.FromBase64String((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object e)
        {
            // Creates any missing parent directories, does nothing when the directory already
            // exists, and returns its DirectoryInfo.
            return Directory.CreateDirectory((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceChar(object e, char m, char o) => ((string)e).Replace(m, o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object e, object m)
        {
            // string.Concat treats null arguments as empty strings, so this never throws on null
            // input; ConcatThree and ConcatArray behave the same way.
            return string.Concat((string)e, (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object e, object m, object o)
        {
            return string.Concat((string)e, (string)m, (string)o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStream(object e, object m, int o, int q) => ((Stream)e).Write((byte[])m, o, q);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e) => ((Stream)e).Close();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTwo(object e, object m, object o)
        {
            return string.Format((string)e, m, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RecordExists(object e, object m) => ((DataAccessSqlite)e).Exists((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid NewGuid()
        {
            return Guid.NewGuid();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            // Local time, not UTC; compare with GetLastWriteTimeUtc only after converting one
            // side.
            return DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatArray(object e, object m)
        {
            // The object array is spread into the format arguments, so {0} takes element 0, and so
            // on.
            return string.Format((string)e, (object[])m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToObjectString(object e)
        {
            return ZenteTo.Common.ConvertTo.ToObjectString(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFilter(object e, object m) => ((FileDialog)e).Filter = (string)m;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogFileName(object e, object m) => ((FileDialog)e).FileName = (string)m;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFileDialog(object e) => ((CommonDialog)e).ShowDialog();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDialogFileName(object e) => ((FileDialog)e).FileName;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceWeiboEmoji(object e)
        {
            return common.WeiboEmoji.ReplaceWBEmoji(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerString(object e) => ((string)e).ToLower();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object e) => ((DataTable)e).Columns;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableColumn(object e, object m) => ((DataColumnCollection)e).Add((DataColumn)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewTableRow(object e) => ((DataTable)e).NewRow();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecode(object e)
        {
            // Turns '+' into a space and %XX sequences into characters, the reverse of UrlEncode
            // below.
            return HttpUtility.UrlDecode((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object e, object m, object o) => ((DataRow)e)[(string)m] = o;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object e, object m)
        {
            return ((string)e != (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableRows(object e) => ((DataTable)e).Rows;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTableRow(object e, object m) => ((DataRowCollection)e).Add((DataRow)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadLine(object e) => ((TextReader)e).ReadLine();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object e) => ((TextReader)e).Close();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPostMode(object e, int value) => ((HttpHandler)e).PostMode = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeepAlive(object e, bool value) => ((HttpHandler)e).KeepAlive = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPostKey(object e, object m, object o) => ((HttpHandler)e).AddPostKey((string)m, (string)o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetLastWriteTimeUtc(object e)
        {
            return File.GetLastWriteTimeUtc((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object e, int m) => ((string)e).Substring(m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlStream(object e, object m) => ((HttpHandler)e).GetUrlStream((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpHeaders(object e) => ((HttpHandler)e).Headers;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderValue(object e, object m) => ((NameValueCollection)e)[(string)m];


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWith(object e, object m) => ((string)e).EndsWith((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecompressStream(object e, object m, bool noz) => ((HttpHandler)e).jieya_Stream((StreamReader)m, noz);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object e)
        {
            return File.Exists((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateTextFile(object e)
        {
            // File.CreateText overwrites an existing file and returns a UTF-8 StreamWriter; flush
            // and close it with FlushWriter and CloseWriter.
            return File.CreateText((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object e) => ((InternalDataCollectionBase)e).GetEnumerator();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object e) => ((IEnumerator)e).Current;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object e, int m) => ((DataRow)e)[m];


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlEncode(object e)
        {
            // Spaces become '+' and other reserved characters are percent-encoded.
            return HttpUtility.UrlEncode((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object e) => ((InternalDataCollectionBase)e).Count;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLine(object e, object m) => ((TextWriter)e).WriteLine((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object e) => ((TextWriter)e).Flush();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object e) => ((TextWriter)e).Close();


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddJObjectProperty(object e, object m, object o) => ((JObject)e).Add((string)m, (JToken)o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IntToJToken(int e)
        {
            return (JToken)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JTokenToString(object e, Formatting m, object o) => ((JToken)e).ToString(m, (JsonConverter[])o);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsKey(object e, object m) => ((JObject)e).ContainsKey((string)m);


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEqualsOperator(object e, object m)
        {
            return ((string)e == (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object e)
        {
            return string.Concat((string[])e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
        }

        /// <summary>
        /// Predicate holder: callers set reqObj, then pass IsMatch to a search over a JObject
        /// collection.
        /// </summary>
        private sealed class RequestMatcher
        {
            /// <summary>
            /// IsMatch reads from this object, so it must hold a JObject that has the looked-up
            /// property before any match is tried.
            /// </summary>
            public JObject reqObj;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RequestMatcher()
            {
                InitializeRuntime();
                F9FSQtE2bTabnqqpLId(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsMatch(JObject item)
            {
                // Both objects must contain their keyed property; a missing one yields null from
                // GetValue and the ToString call throws NullReferenceException. Matching is an
                // exact, case-sensitive string comparison.
                return StringEquals(GetValue(item, GetString(4064)).ToString(), GetValue(reqObj, GetString(4014)).ToString());
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnTrue() => true;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnFalse() => false;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetString(int e)
            {
                // Returns an object for an integer key; GetValue casts it to string, so it must
                // produce a string.
                return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetValue(object e, object m) => ((JObject)e)[(string)m];


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool StringEquals(object e, object m)
            {
                return ((string)e == (string)m);
            }
        }

        /// <summary>
        /// Same shape as RequestMatcher, but the comparison value comes from jsessionmsg.
        /// </summary>
        private sealed class SessionMatcher
        {
            public JObject jsessionmsg;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SessionMatcher()
            {
                InitializeRuntime();
                JosidgEJ0lhtNJwWDqU(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsMatch(JObject item)
            {
                // Compares the item's keyed property with the same-keyed lookup on jsessionmsg
                // used in RequestMatcher; either missing property throws NullReferenceException at
                // ToString.
                return StringEquals(GetValue(item, GetString(4064)).ToString(), GetValue(jsessionmsg, GetString(4014)).ToString());
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnTrue() => true;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnFalse() => false;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetString(int e)
            {
                return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetValue(object e, object m) => ((JObject)e)[(string)m];


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool StringEquals(object e, object m)
            {
                return ((string)e == (string)m);
            }
        }

        /// <summary>
        /// Identical in behaviour to SessionMatcher; it is a separate class holding its own
        /// jsessionmsg.
        /// </summary>
        private sealed class SessionItemMatcher
        {
            public JObject jsessionmsg;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SessionItemMatcher()
            {
                InitializeRuntime();
                VOPQrMEWY3VscLNsUci(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsMatch(JObject item)
            {
                // Exact string equality of the two looked-up property texts; a null jsessionmsg
                // throws NullReferenceException.
                return StringEquals(GetValue(item, GetString(4064)).ToString(), GetValue(jsessionmsg, GetString(4014)).ToString());
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnTrue() => true;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnFalse() => false;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetString(int e)
            {
                return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetValue(object e, object m) => ((JObject)e)[(string)m];


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool StringEquals(object e, object m)
            {
                return ((string)e == (string)m);
            }
        }

        private sealed partial class WeiboIdMatcher
        {
            /// <summary>
            /// Plain string holding the value that IsMatch hands on with each item's property text.
            /// </summary>
            public string WeiboID;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WeiboIdMatcher()
            {
                InitializeRuntime();
                Rf5cg7FKXdmTvHb3trF(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsMatch(JObject item)
            {
                // The item's keyed property text and WeiboID are passed to lsLGGgFt9qQcXn27REi,
                // whose bool result decides the match; the item must contain the property, or
                // ToString throws.
                return lsLGGgFt9qQcXn27REi(GetValue(item, GetString(4064)).ToString(), WeiboID);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.jiNjSYgzCkaNZ();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnTrue() => true;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ReturnFalse() => false;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetString(int e)
            {
                return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(e);
            }

            /// <summary>
            /// Returns null for a missing property, which makes the ToString call in IsMatch throw.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetValue(object e, object m) => ((JObject)e)[(string)m];

        }
    }
}
