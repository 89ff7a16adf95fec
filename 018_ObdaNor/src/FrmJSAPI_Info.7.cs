/*
 * Adds to FrmJSAPI_Info a set of static one-line wrappers that forward to a library or app call.
 * Most of them take object arguments, cast them to concrete types and return the result boxed. The
 * areas covered are web request and response reading, Newtonsoft JSON parsing and building,
 * QRCoder code creation and rendering, filling upload, sync and archive request objects, reading
 * success and error flags from result objects, and DaoLocalDB lookups and inserts. The outer
 * wrappers keep no state, so a wrong runtime type throws InvalidCastException and a null target
 * throws NullReferenceException at the member access. Two nested classes save a rendered QR image:
 * QrSaveTask writes the bytes through a save dialog and reports into a shared QrSaveState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using QRCoder;
using System.Drawing;
namespace ObdaNor
{
    internal partial class FrmJSAPI_Info
    {
        /// <summary>
        /// Casts the argument to UpdateVisitorArchivesRequest and returns its sex member boxed as
        /// object. GetVisitorType and the other result getters below follow the same cast-then-read
        /// pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorSex(object request)
        {
            #region
            #endregion
            return ((UpdateVisitorArchivesRequest)request).sex;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVisitorType(object request)
        {
            #region
            #endregion
            return ((UpdateVisitorArchivesRequest)request).visitortype;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            #region
            #endregion
            return ((Exception)exception).Message;
        }
        /// <summary>
        /// WebRequest.Create picks the request class from the URI scheme. A malformed string throws
        /// UriFormatException and an unknown scheme throws NotSupportedException. The returned
        /// object is what GetWebResponse expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateWebRequest(object url)
        {
            #region
            #endregion
            return WebRequest.Create((string)url);
        }
        /// <summary>
        /// Sends the request and blocks until a response arrives. For HTTP, error status codes
        /// surface as a thrown WebException rather than a returned response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWebResponse(object request)
        {
            #region
            #endregion
            return ((WebRequest)request).GetResponse();
        }
        /// <summary>
        /// The stream belongs to the response, so it should be read to the end before CloseResponse
        /// releases the response.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResponseStream(object response)
        {
            #region
            #endregion
            return ((WebResponse)response).GetResponseStream();
        }
        /// <summary>
        /// Returns up to count bytes. Near the end of the stream the array is shorter, and at the
        /// end it is empty, so callers must check its Length. A negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBytes(object reader, int count)
        {
            #region
            #endregion
            return ((BinaryReader)reader).ReadBytes(count);
        }
        /// <summary>
        /// Closing a BinaryReader also closes the stream it wraps, unless the reader was created
        /// with leaveOpen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader)
        {
            #region
            #endregion
            ((BinaryReader)reader).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            #region
            #endregion
            ((IDisposable)disposable).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseResponse(object response)
        {
            #region
            #endregion
            ((WebResponse)response).Close();
        }
        /// <summary>
        /// Passes every QRCoder option through unchanged. The result is QRCodeData, and
        /// GetQrGraphic casts to QRCode, so the data must be wrapped in a QRCode before rendering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateQrCode(object generator, object text, QRCodeGenerator.ECCLevel eccLevel, bool forceUtf8, bool utf8Bom, QRCodeGenerator.EciMode eciMode, int requestedVersion)
        {
            #region
            #endregion
            return ((QRCodeGenerator)generator).CreateQrCode((string)text, eccLevel, forceUtf8, utf8Bom, eciMode, requestedVersion);
        }
        /// <summary>
        /// GetBlack and GetWhite supply the dark and light colours that GetQrGraphic takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBlack()
        {
            #region
            #endregion
            return Color.Black;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWhite()
        {
            #region
            #endregion
            return Color.White;
        }
        /// <summary>
        /// The bitmap side is the module count times pixelsPerModule. QRCoder's module matrix
        /// includes a four-module quiet zone on each side. For a version 1 code (21 modules) at 10
        /// pixels per module, the image is 29 × 10 = 290 pixels with drawQuietZones true and 21 ×
        /// 10 = 210 pixels with it false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQrGraphic(object qrCode, int pixelsPerModule, Color darkColor, Color lightColor, bool drawQuietZones)
        {
            #region
            #endregion
            return ((QRCode)qrCode).GetGraphic(pixelsPerModule, darkColor, lightColor, drawQuietZones);
        }
        /// <summary>
        /// The three upload setters fill the string fields of a ModUploadImgRequest one at a time.
        /// The value must be a string or null; any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUploadSiteId(object request, object value)
        {
            #region
            #endregion
            ((ModUploadImgRequest)request).siteid = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUploadFileExtension(object request, object value)
        {
            #region
            #endregion
            ((ModUploadImgRequest)request).fileex = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUploadImageBase64(object request, object value)
        {
            #region
            #endregion
            ((ModUploadImgRequest)request).imgbase64 = (string)value;
        }
        /// <summary>
        /// Uses Newtonsoft defaults: public members become JSON properties, and a null argument
        /// serializes to the text null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeObject(object value)
        {
            #region
            #endregion
            return JsonConvert.SerializeObject(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataPath(object first, object second)
        {
            #region
            #endregion
            return CommonClass.GetDataPath(first, second);
        }
        /// <summary>
        /// The argument must be a string[]. Null elements count as empty, so {"a", null, "b"} gives
        /// "ab", while a null array throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object values)
        {
            #region
            #endregion
            return string.Concat((string[])values);
        }
        /// <summary>
        /// All five ModAsycDataRequest setters, including year, month, maxtick and pagesize, take
        /// strings. Numbers must be turned into text first, because a boxed int throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncSiteId(object request, object value)
        {
            #region
            #endregion
            ((ModAsycDataRequest)request).siteid = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncYear(object request, object value)
        {
            #region
            #endregion
            ((ModAsycDataRequest)request).year = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncMonth(object request, object value)
        {
            #region
            #endregion
            ((ModAsycDataRequest)request).month = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncMaxTick(object request, object value)
        {
            #region
            #endregion
            ((ModAsycDataRequest)request).maxtick = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSyncPageSize(object request, object value)
        {
            #region
            #endregion
            ((ModAsycDataRequest)request).pagesize = (string)value;
        }
        /// <summary>
        /// IsChatResultSuccess and GetChatResultError read the outcome members of a
        /// ModChatDataResult. The message results below repeat this shape through ModMsgDataResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsChatResultSuccess(object result)
        {
            #region
            #endregion
            return ((ModChatDataResult)result).Success;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatResultError(object result)
        {
            #region
            #endregion
            return ((ModChatDataResult)result).Error;
        }
        /// <summary>
        /// The cast needs exactly List&lt;ModChat&gt;. A List&lt;ModMsg&gt; is a different type and
        /// throws InvalidCastException here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatCount(object chats)
        {
            #region
            #endregion
            return ((List<ModChat>)chats).Count;
        }
        /// <summary>
        /// Relays DaoLocalDB.InsertChat's bool unchanged, so what true or false means is decided
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InsertChat(object dbName, object chat)
        {
            #region
            #endregion
            return DaoLocalDB.InsertChat((string)dbName, (ModChat)chat);
        }
        /// <summary>
        /// The implicit conversion wraps the int in an integer-typed JValue, ready to be stored
        /// with SetJObjectValue. ToJTokenFromLong does the same for long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToJTokenFromInt(int value)
        {
            #region
            #endregion
            return (JToken)value;
        }
        /// <summary>
        /// An empty string gives 0, and null throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            #region
            #endregion
            return ((string)text).Length;
        }
        /// <summary>
        /// Exactly three arguments fill {0}, {1} and {2}. A placeholder such as {3} throws
        /// FormatException, a null format throws ArgumentNullException, and null arguments print as
        /// empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object arg0, object arg1, object arg2)
        {
            #region
            #endregion
            return string.Format((string)format, arg0, arg1, arg2);
        }
        /// <summary>
        /// Uses the object overload, which calls ToString on each part and turns null into empty
        /// text, so ("id", 5, null) gives "id5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            #region
            #endregion
            return string.Concat(first, second, third);
        }
        /// <summary>
        /// Text whose root is not a JSON array throws JsonReaderException: "[]" yields an empty
        /// array, while "{}" fails. GetJContainerCount and GetJArrayItem then walk the result by
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseJArray(object json)
        {
            #region
            #endregion
            return JArray.Parse((string)json);
        }
        /// <summary>
        /// For a JArray this is the element count and for a JObject the property count. Used as a
        /// bound, it limits GetJArrayItem indexes to 0..Count-1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetJContainerCount(object container)
        {
            #region
            #endregion
            return ((JContainer)container).Count;
        }
        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJArrayItem(object array, int index)
        {
            #region
            #endregion
            return ((JArray)array)[index];
        }
        /// <summary>
        /// On a JObject the key must be a string, and a missing property yields null instead of
        /// throwing. On a JArray the key must be an int. On a plain value token the indexer throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetJTokenValue(object token, object key)
        {
            #region
            #endregion
            return ((JToken)token)[key];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMessage(object dbName, object id)
        {
            #region
            #endregion
            return DaoLocalDB.getMessAge((string)dbName, (string)id);
        }
        /// <summary>
        /// Rows is a DataRowCollection, which derives from InternalDataCollectionBase, so it can go
        /// straight into GetRowCount. An empty table gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            #region
            #endregion
            return ((DataTable)table).Rows;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRowCount(object rows)
        {
            #region
            #endregion
            return ((InternalDataCollectionBase)rows).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteMessage(object dbName, object id)
        {
            #region
            #endregion
            return DaoLocalDB.delMessAge((string)dbName, (string)id);
        }
        /// <summary>
        /// All 27 arguments are cast to string in positional order and handed to
        /// DaoLocalDB.InsertMessAge. The first argument that is neither a string nor null throws
        /// InvalidCastException before the insert runs. Reordering the arguments changes which
        /// value the insert receives in each position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InsertMessage(object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6, object arg7, object arg8, object arg9, object arg10, object arg11, object arg12, object arg13, object arg14, object arg15, object arg16, object arg17, object arg18, object arg19, object arg20, object arg21, object arg22, object arg23, object arg24, object arg25, object arg26)
        {
            #region
            #endregion
            return DaoLocalDB.InsertMessAge((string)arg0, (string)arg1, (string)arg2, (string)arg3, (string)arg4, (string)arg5, (string)arg6, (string)arg7, (string)arg8, (string)arg9, (string)arg10, (string)arg11, (string)arg12, (string)arg13, (string)arg14, (string)arg15, (string)arg16, (string)arg17, (string)arg18, (string)arg19, (string)arg20, (string)arg21, (string)arg22, (string)arg23, (string)arg24, (string)arg25, (string)arg26);
        }
        /// <summary>
        /// Uses the object overload, so null becomes empty and non-strings pass through ToString.
        /// The nested QrSaveTask.ConcatTwo casts to string instead and throws for non-string
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            #region
            #endregion
            return string.Concat(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMsgResultSuccess(object result)
        {
            #region
            #endregion
            return ((ModMsgDataResult)result).Success;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMsgResultError(object result)
        {
            #region
            #endregion
            return ((ModMsgDataResult)result).Error;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMsgCount(object messages)
        {
            #region
            #endregion
            // Needs exactly List<ModMsg>, so passing a chat or archive list throws
            // InvalidCastException.
            return ((List<ModMsg>)messages).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InsertMsg(object dbName, object message)
        {
            #region
            #endregion
            return DaoLocalDB.InsertMsg((string)dbName, (ModMsg)message);
        }
        /// <summary>
        /// StackTrace is null for an exception object that was created but never thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStackTrace(object exception)
        {
            #region
            #endregion
            return ((Exception)exception).StackTrace;
        }
        /// <summary>
        /// Unlike ConcatThree, each part is cast to string, so a boxed number throws
        /// InvalidCastException. Null parts still count as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            #region
            #endregion
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        /// <summary>
        /// The archive setters write siteid, maxtick and pagesize on ModCustomerArchives, all as
        /// strings like the sync setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArchiveSiteId(object request, object value)
        {
            #region
            #endregion
            ((ModCustomerArchives)request).siteid = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArchiveMaxTick(object request, object value)
        {
            #region
            #endregion
            ((ModCustomerArchives)request).maxtick = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetArchivePageSize(object request, object value)
        {
            #region
            #endregion
            ((ModCustomerArchives)request).pagesize = (string)value;
        }
        /// <summary>
        /// Archive results come from ModArchiveRequest, whose members are lower-case success and
        /// error, unlike the Success and Error of the chat and message results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsArchiveResultSuccess(object result)
        {
            #region
            #endregion
            return ((ModArchiveRequest)result).success;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArchiveCount(object archives)
        {
            #region
            #endregion
            return ((List<ModArchive>)archives).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArchiveResultError(object result)
        {
            #region
            #endregion
            return ((ModArchiveRequest)result).error;
        }
        /// <summary>
        /// Ordinal, case-sensitive comparison, so "A" against "a" gives false. A null first
        /// argument throws NullReferenceException, while a null second argument just returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object first, object second)
        {
            #region
            #endregion
            return ((string)first).Equals((string)second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArchiveCid(object archive)
        {
            #region
            #endregion
            return ((ModArchive)archive).cid;
        }
        /// <summary>
        /// GetArchive, InsertArchive and UpdateArchive forward to three DaoLocalDB calls. Their
        /// return values come back unchanged, and the archive must be a ModArchive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArchive(object dbName, object id)
        {
            #region
            #endregion
            return DaoLocalDB.Get((string)dbName, (string)id);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InsertArchive(object dbName, object archive)
        {
            #region
            #endregion
            return DaoLocalDB.Insert((string)dbName, (ModArchive)archive);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UpdateArchive(object dbName, object archive)
        {
            #region
            #endregion
            return DaoLocalDB.UpdateDocForid((string)dbName, (ModArchive)archive);
        }
        /// <summary>
        /// EnterHistoryLock and ExitHistoryLock only forward to LockHistoryClass and keep no state
        /// of their own, so pairing an enter with an exit is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterHistoryLock()
        {
            #region
            #endregion
            LockHistoryClass.LockFlagEnter();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQuery(object first, object second, object third)
        {
            #region
            #endregion
            return DaoInitDB.GetQuery((string)first, (string)second, (string)third);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitHistoryLock()
        {
            #region
            #endregion
            LockHistoryClass.LockFlagExit();
        }
        /// <summary>
        /// Local time, not UTC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            #region
            #endregion
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToJTokenFromLong(long value)
        {
            #region
            #endregion
            return (JToken)value;
        }
        /// <summary>
        /// Accepts "True" or "false" in any letter case, with surrounding whitespace allowed.
        /// Anything else, including "1" or an empty string, throws FormatException, and null throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ParseBool(object text)
        {
            #region
            #endregion
            return bool.Parse((string)text);
        }
        /// <summary>
        /// Returns the number of bytes actually read, which can be fewer than count; 0 means end of
        /// stream. A copy loop must keep reading until 0 and write only the returned amount each
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStream(object stream, object buffer, int offset, int count)
        {
            #region
            #endregion
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStream(object stream, object buffer, int offset, int count)
        {
            #region
            #endregion
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            #region
            #endregion
            ((Stream)stream).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DownloadFriendFile(object url, object path)
        {
            #region
            #endregion
            return HttpUtil.DownFriendFile((string)url, (string)path);
        }
        /// <summary>
        /// Assigning through the indexer replaces an existing property of that name or adds a new
        /// one. The value must already be a JToken, for example from ToJTokenFromInt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetJObjectValue(object jObject, object key, object value)
        {
            #region
            #endregion
            ((JObject)jObject)[(string)key] = (JToken)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess()
        {
            #region
            #endregion
            return Process.GetCurrentProcess();
        }
        /// <summary>
        /// Gives IntPtr.Zero when the process has no visible main window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMainWindowHandle(object process)
        {
            #region
            #endregion
            return ((Process)process).MainWindowHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendMessage(object message)
        {
            #region
            #endregion
            SendProcessMessage.Send((ProcessMessage)message);
        }
        /// <summary>
        /// Calls cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.HWaEfS3zp6m96 with no arguments. Both nested
        /// classes call the same method at the start of their constructors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            #region
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.HWaEfS3zp6m96();
            #endregion
        }
        /// <summary>
        /// Carries a save result back from QrSaveTask. err receives a message when the suggested
        /// file name is empty, and bol turns true once SaveImage leaves its try block without an
        /// exception. Both fields start at their defaults, null and false, so a holder of the same
        /// object can tell a caught failure (bol still false) from completion.
        /// </summary>
        private sealed class QrSaveState
        {
            #region Fields
            public string err;
            public bool bol;
            #endregion
            #region Constructors
            /// <summary>
            /// InitializeRuntime runs before the instance is passed to tVyYdQpRavr75wUIMdT, so that
            /// call sees err null and bol false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public QrSaveState()
            {
                #region
                InitializeRuntime();
                tVyYdQpRavr75wUIMdT(this);
                #endregion
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                #region
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.HWaEfS3zp6m96();
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Holds what SaveImage reads: the suggested file name, the image bytes and the QrSaveState
        /// to report into. All three must be set before SaveImage runs, since it uses them without
        /// null checks. The bytes are written to disk unchanged.
        /// </summary>
        private sealed class QrSaveTask
        {
            #region Fields
            public string strFileDefaultName;
            public byte[] bytes;
            public FrmJSAPI_Info.QrSaveState state;
            #endregion
            #region Constructors
            /// <summary>
            /// Same order as QrSaveState: InitializeRuntime first, then hCcG3fpudHbS3mdwkXd
            /// receives the new instance while its fields are still null.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public QrSaveTask()
            {
                #region
                InitializeRuntime();
                hCcG3fpudHbS3mdwkXd(this);
                #endregion
            }
            #endregion
            #region Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void SaveImage()
            {
                #region
                SaveFileDialog dialog = new SaveFileDialog();
                // Filter text is a description|pattern pair, so the dialog lists one type labelled
                // png that matches *.png.
                SetDialogFilter(dialog, "png|*.png");
                // An empty name stores a QR-name error message in state.err but does not stop the
                // method, so the dialog still opens with no name filled in. A null name throws
                // NullReferenceException here, outside the try, so it reaches the caller.
                if (GetStringLength(strFileDefaultName) == 0)
                    state.err = "二维码名称错误";
                SetDialogFileName(dialog, strFileDefaultName);
                try
                {
                    // Cancel or closing the dialog returns something other than OK. That skips
                    // writing and opening but still falls through to setting state.bol.
                    if (ShowDialog(dialog) == DialogResult.OK)
                    {
                        string fileName = (string)GetDialogFileName(dialog);
                        // FileMode.Create makes a new file or truncates an existing one, so
                        // choosing an existing file overwrites it completely.
                        FileStream stream = new FileStream(fileName, FileMode.Create);
                        try
                        {
                            WriteStream(stream, bytes, 0, bytes.Length);
                        }
                        finally
                        {
                            // The finally disposes the stream even when the write throws. This
                            // releases the file handle before the catch below logs the error.
                            if (stream != null)
                                DisposeObject(stream);
                        }
                        // Runs only after the stream is disposed, so the file being opened is
                        // complete and unlocked. A launch failure lands in the catch and leaves
                        // bol false even though the file was saved.
                        StartProcess(fileName);
                    }
                    // Reached both after a save and after a cancel, so bol true means no exception
                    // was thrown, not that a file exists.
                    state.bol = true;
                }
                catch (Exception ex)
                {
                    // Logs a save-image-failed prefix followed by the full exception text through
                    // WriteDebug. state.err is not set here, so the caller sees only bol still
                    // false.
                    WriteDebug(ConcatTwo("保存图片失败", ex.ToString()));
                }
                #endregion
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
                #region
                cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.HWaEfS3zp6m96();
                #endregion
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetDialogFilter(object dialog, object filter)
            {
                #region
                #endregion
                ((FileDialog)dialog).Filter = (string)filter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetStringLength(object text)
            {
                #region
                #endregion
                return ((string)text).Length;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetDialogFileName(object dialog, object fileName)
            {
                #region
                #endregion
                ((FileDialog)dialog).FileName = (string)fileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DialogResult ShowDialog(object dialog)
            {
                #region
                #endregion
                return ((CommonDialog)dialog).ShowDialog();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDialogFileName(object dialog)
            {
                #region
                #endregion
                return ((FileDialog)dialog).FileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteStream(object stream, object buffer, int offset, int count)
            {
                #region
                #endregion
                ((Stream)stream).Write((byte[])buffer, offset, count);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeObject(object disposable)
            {
                #region
                #endregion
                ((IDisposable)disposable).Dispose();
            }
            /// <summary>
            /// Process.Start with a file path returns null when no new process is started, for
            /// example when an already running program handles the file.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object StartProcess(object fileName)
            {
                #region
                #endregion
                return Process.Start((string)fileName);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatTwo(object first, object second)
            {
                #region
                #endregion
                return string.Concat((string)first, (string)second);
            }
            /// <summary>
            /// The message is cast to string before MyDebug.debug receives it, so a non-string
            /// argument throws InvalidCastException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteDebug(object message)
            {
                #region
                #endregion
                MyDebug.debug((string)message);
            }
            #endregion
        }
    }
}
