/*
 * Gives the SetCannFrm form a set of static one-call helpers. Each one takes its arguments as
 * object, casts them to a concrete type and makes a single member call on that type. The targets
 * are DataSet and DataTable data, XML documents, text readers and writers, streams, WinForms
 * controls and event args, FlexGrid nodes, a BackgroundWorker, an HttpHandler or an NPOIHelper.
 * Other helpers return what SessionHost2.Default2 or another static provider yields, unchanged. A
 * wrong argument type fails with InvalidCastException inside the helper, and the helpers hold no
 * state, so any call order comes from the wrapped objects, such as loading an XmlDocument before
 * reading DocumentElement. The nested CannItem holds eight field-backed properties and runs a
 * preload step before handing itself to InitializeItem.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.IO;
using System.Xml;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class SetCannFrm : System.Windows.Forms.Form
    {
        

        /// <summary>
        /// Returns whatever SessionHost2.Default2.GetDialogStateA yields, typed as object, so
        /// callers cast it themselves; the other SessionHost2 forwarders below follow the same
        /// pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetDialogStateA(){return SessionHost2.Default2.GetDialogStateA ();}

            /// <summary>
            /// Plain data holder whose eight public properties (id, title, parentid, code,
            /// Modifiers, Keys, html, level) each read and write their own private field with no
            /// checks, so null strings and negative integers are stored exactly as given.
            /// </summary>
            private class CannItem
        {
            /// <summary>
            /// AlwaysTrue and AlwaysFalse return fixed constants; NoInlining stops the JIT from
            /// folding a call into its constant, so each call site keeps a real call.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool AlwaysTrue(){return true;}int _id;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse(){return false;}

            public int id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _id; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { _id = value; } }

            string _title;

            public string title {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _title; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _title = value; } }
            int _parentId;

            public int parentid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _parentId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _parentId = value; } }
            string _code;

            public string code {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _code; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _code = value; } }
            int _modifiers;

            public int Modifiers {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _modifiers; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _modifiers = value; } }
            int _keys;

            public int Keys {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _keys; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _keys = value; } }
            string _html;

            public string html {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _html; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _html = value; } }
            int _level;

            public int level {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _level; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _level = value; } }

            /// <summary>
            /// InitializeNodeData runs first, so RuntimeSupport.Bootstrap.Preload has been called
            /// before InitializeItem receives the instance. At that point every field still holds
            /// its default, 0 or null.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public CannItem()
            {
            InitializeNodeData();
            InitializeItem(this);}


            /// <summary>
            /// Static but called from the constructor, so Preload runs once per CannItem created,
            /// not once per type: creating 100 items makes 100 Preload calls.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeNodeData()
            {
                RuntimeSupport.Bootstrap.Preload();}
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetDialogStateB(){return SessionHost2.Default2.GetDialogStateB ();}

        /// <summary>
        /// Form.Owner is null for a form shown without an owner. Passing that null on to
        /// InvokeInitCannNode makes its cast succeed and its InitCannNode call throw
        /// NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetOwnerForm(object form){return ((Form)form).Owner;}

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, so a result used as a row or list index
        /// needs a check against -1 first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static int GetSelectedIndex(object control){return ((ListControl)control).SelectedIndex;}

        /// <summary>
        /// Throws InvalidCastException when the form is not a MainFrm.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void InvokeInitCannNode(object mainForm){((MainFrm)mainForm).InitCannNode();}

        /// <summary>
        /// Reads by column ordinal; a database null comes back as DBNull.Value rather than null,
        /// and an ordinal outside the table's columns throws IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetRowItem(object row, int index){return ((DataRow)row)[index];}

        /// <summary>
        /// UrlEncode writes spaces as '+' and percent-encodes reserved characters as UTF-8, so "a
        /// b&amp;c" becomes "a+b%26c"; ConvertValue turns that back into "a b&amp;c".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object UrlEncodeText(object text){return HttpUtility.UrlEncode((string)text);}

        /// <summary>
        /// Returns the table's live column collection, so columns added later through AddColumn
        /// show up in GetColumnAt on the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetColumns(object table){return ((DataTable)table).Columns;}

        /// <summary>
        /// Text written here may stay in the writer's buffer until FlushWriter or a close, so
        /// another reader of the target can see nothing before that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void WriteLineText(object writer, object text){((TextWriter)writer).WriteLine((string)text);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void FlushWriter(object writer){((TextWriter)writer).Flush();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool GZipZip(object source, object target){return ZipClass.CompressStream((Stream)source, (Stream)target);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetOwnerRecord(){return SessionHost2.Default2.GetOwnerRecord ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool MoveGridNode(object node, NodeMoveEnum move){return ((Node)node).Move(move);}

        /// <summary>
        /// True while any row in any table is added, modified or deleted since the last
        /// AcceptChanges on it; CommitChanges clears it for the whole set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool HasChanges(object dataSet){return ((DataSet)dataSet).HasChanges();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannList(){return SessionHost2.Default2.GetCannList ();}

        /// <summary>
        /// ShowDialog blocks until the user closes the dialog, and GetSelectedFileName is
        /// meaningful only after it returned DialogResult.OK.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static DialogResult ShowCommonDialog(object dialog){return ((CommonDialog)dialog).ShowDialog();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetLoginInfo(){return SessionHost2.Default2.GetLoginInfo ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetSelectedFileName(object dialog){return ((FileDialog)dialog).FileName;}

        /// <summary>
        /// RunWorkerAsync raises DoWork on a thread-pool thread and throws
        /// InvalidOperationException if the worker is still busy, so a second start before
        /// RunWorkerCompleted fails. This overload passes no argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void RunWorkerAsyncTask(object worker){((BackgroundWorker)worker).RunWorkerAsync();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetSettingsBlob(){return SessionHost2.Default2.GetSettingsBlob ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ToLikeSqlText(object text){return CheckData.ToLikeSql((string)text);}

        /// <summary>
        /// The message must already be a string; any other type throws InvalidCastException instead
        /// of being formatted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void LogDebugMessage(object message){DebugLogger.debug((string)message);}

        /// <summary>
        /// X and Y are relative to the control that raised the mouse event, so HitTestGrid gets a
        /// matching position only when that control is the grid itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static int GetMouseX(object args){return ((MouseEventArgs)args).X;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static int GetMouseY(object args){return ((MouseEventArgs)args).Y;}

        /// <summary>
        /// Takes grid client coordinates, such as GetMouseX and GetMouseY return inside the grid's
        /// own mouse handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static HitTestInfo HitTestGrid(object grid, int x, int y){return ((C1FlexGridBase)grid).HitTest(x, y);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static int GetNodeChildCount(object node){return ((Node)node).Children;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetNodeExpanded(object node, bool expanded){((Node)node).Expanded = expanded;}

        /// <summary>
        /// PostMode, KeepAlive and the post keys below change only the HttpHandler instance passed
        /// in. The instance that later performs FetchUrl or GetUrlStreamData must be the same one
        /// that was configured.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetPostMode(object http, int mode){((Zoos_Http.HttpHandler)http).PostMode = mode;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetKeepAlive(object http, bool keepAlive){((Zoos_Http.HttpHandler)http).KeepAlive = keepAlive;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetSerialInfo(object data){return ((PublicData)data).GetSNInfo();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void AddPostKeyValue(object http, object key, object value){((Zoos_Http.HttpHandler)http).AddPostKey((string)key, (string)value);}

        /// <summary>
        /// Turns true only after CancelAsync on a worker that supports cancellation. DoWork has to
        /// poll it and return by itself, since nothing stops the thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool IsCancellationPending(object worker){return ((BackgroundWorker)worker).CancellationPending;}

        /// <summary>
        /// Ordinal, case-sensitive comparison, so "Abc" and "abc" differ. A null other gives false,
        /// while a null text throws NullReferenceException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool StringEquals2(object text, object other){return ((string)text).Equals((string)other);}

        /// <summary>
        /// The value set here becomes RunWorkerCompletedEventArgs.Result, which GetWorkerResult
        /// reads after DoWork returns without an error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetResult(object args, object result){((DoWorkEventArgs)args).Result = result;}

        /// <summary>
        /// StartsWith(string) compares using the current culture, and a null prefix throws
        /// ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool StringStartsWith(object text, object prefix){return ((string)text).StartsWith((string)prefix);}

        /// <summary>
        /// Argument is the value given to RunWorkerAsync. RunWorkerAsyncTask uses the overload
        /// without one, so a worker started through it sees null here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetArgument(object args){return ((DoWorkEventArgs)args).Argument;}

        /// <summary>
        /// Forwards to ContextProvider.BrowserStartupHelper.ReadConfigValue; GetXmlData below goes
        /// through the same helper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannCache(){return ContextProvider.BrowserStartupHelper.ReadConfigValue ();}

        /// <summary>
        /// The argument must be an object[]. Each element is turned into text, with null as
        /// nothing, so {"id=", 7, null} gives "id=7"; a null array throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ConcatStrings(object parts){return string.Concat((object[])parts);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetUrlStreamData(object http, object url){return ((Zoos_Http.HttpHandler)http).GetUrlStream((string)url);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool AddPostZipStream(object http, object name, object stream){return ((Zoos_Http.HttpHandler)http).AddPostZipFile((string)name, (Stream)stream);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object FetchUrl(object http, object url){return ((Zoos_Http.HttpHandler)http).GetUrl((string)url);}

        /// <summary>
        /// Close disposes the stream, so any later read, write or GetStreamLength on it throws
        /// ObjectDisposedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void CloseStream(object stream){((Stream)stream).Close();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool HasError(object http){return ((Zoos_Http.HttpHandler)http).Error;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetErrorMessage(object http){return ((Zoos_Http.HttpHandler)http).ErrorMsg;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetHeaders(object http){return ((Zoos_Http.HttpHandler)http).Headers;}

        /// <summary>
        /// NameValueCollection returns null for an absent name and comma-joins several values under
        /// one name: after Add("k","1") and Add("k","2"), "k" yields "1,2".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetNamedValue(object collection, object name){return ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static long CheckLongValue(object value){return CheckData.Check_Long(value);}

        /// <summary>
        /// noZip goes through unchanged to jieya_Stream. The reader is cast to StreamReader, so any
        /// other TextReader throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ReadStreamFromReader(object http, object reader, bool noZip){return ((Zoos_Http.HttpHandler)http).jieya_Stream((StreamReader)reader, noZip);}

        /// <summary>
        /// Length throws NotSupportedException on streams that cannot seek, such as many network
        /// streams.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static long GetStreamLength(object stream){return ((Stream)stream).Length;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetExceptionMessage(object ex){return ((Exception)ex).Message;}

        /// <summary>
        /// StackTrace is null for an exception object that was created but never thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetStackTrace(object ex){return ((Exception)ex).StackTrace;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void CloseReader(object reader){((TextReader)reader).Close();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool IsCancelled(object args){return ((AsyncCompletedEventArgs)args).Cancelled;}

        /// <summary>
        /// Error holds the exception thrown inside DoWork, or null when the work finished normally
        /// or was cancelled without one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetError(object args){return ((AsyncCompletedEventArgs)args).Error;}

        /// <summary>
        /// Reading Result throws when the work ended with an error or was cancelled. Check
        /// GetError and IsCancelled first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetWorkerResult(object args){return ((RunWorkerCompletedEventArgs)args).Result;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannRecords(){return ApiFacade.SessionProvider.GetCannRecords ();}

        /// <summary>
        /// URL-decodes: '+' becomes a space and %XX escapes are read as UTF-8, so "a+b%26c" gives
        /// "a b&amp;c".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ConvertValue(object text){return HttpUtility.UrlDecode((string)text);}

        /// <summary>
        /// ReadLine strips the line terminator and returns null once the input is exhausted, which
        /// is what ends a line-by-line read loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ReadTextLine(object reader){return ((TextReader)reader).ReadLine();}

        /// <summary>
        /// AcceptChanges resets every row to Unchanged and drops deleted rows, so HasChanges
        /// returns false afterwards. Call it only after the data has been written or sent, or
        /// pending edits are lost from change tracking.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void CommitChanges(object dataSet){((DataSet)dataSet).AcceptChanges();}

        /// <summary>
        /// The first argument must be a CannDS; any other DataSet type throws InvalidCastException
        /// before PublicData.WriteCann runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SaveDataSet(object cannDs, object path){PublicData.WriteCann((SolteTro.LR.DS.CannDS)cannDs, (string)path);}

        /// <summary>
        /// The file must already exist, so this belongs after SaveDataSet. The time is UTC;
        /// passing a local time would shift the stamp by the zone offset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetFileTime(object path, DateTime time){File.SetLastWriteTimeUtc((string)path, time);}

        /// <summary>
        /// Commits only this table's rows. Other tables in the same DataSet keep their pending
        /// changes, so HasChanges on the set can still be true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void AcceptTableChanges(object table){((DataTable)table).AcceptChanges();}

        /// <summary>
        /// Returns PublicData.ReadCann's result as object; callers cast it back to the type they
        /// expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ReadDataSet(object path){return PublicData.ReadCann((string)path);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannSettings(){return SessionHost2.Default2.GetCannSettings ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannOptions(){return SessionHost2.Default2.GetCannOptions ();}

        /// <summary>
        /// The percentage given to ReportProgress, delivered to ProgressChanged on the thread that
        /// started the worker when that thread is a WinForms UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static int GetProgressPercentage(object args){return ((ProgressChangedEventArgs)args).ProgressPercentage;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannStatus(){return SessionHost2.Default2.GetCannStatus ();}

        /// <summary>
        /// Only assigns the given path to the helper's SaveFile property; SetCellValue and
        /// SaveWorkbook then act on the same helper instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void OpenWorkbook(object helper, object path){((NPOIHelper)helper).SaveFile = (string)path;}

        /// <summary>
        /// Indexes the column collection by position; an index outside 0 to Count-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetColumnAt(object columns, int index){return ((DataColumnCollection)columns)[index];}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetColumnName(object column){return ((DataColumn)column).ColumnName;}

        /// <summary>
        /// The value must already be a string, so numbers and DBNull.Value have to be converted
        /// before the call or the cast throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetCellValue(object helper, object sheet, int row, int col, object value){((NPOIHelper)helper).WriteToCell((string)sheet, row, col, (string)value);}

        /// <summary>
        /// Deleted rows keep their position in the collection until AcceptChanges removes them, so
        /// indexes counted before a commit can shift after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetRowAt2(object rows, int index){return ((DataRowCollection)rows)[index];}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SaveWorkbook(object helper){((NPOIHelper)helper).SaveAsFile();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetDefaultTemplate(){return AccountServices.AccountLookup.GetDefaultTemplate ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannTree(){return SessionHost2.Default2.GetCannTree ();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetCannMenu(){return SessionHost2.Default2.GetCannMenu ();}

        /// <summary>
        /// Reads everything from the current position to the end into a single string, so the whole
        /// remaining content is held in memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ReadToEnd(object reader){return ((TextReader)reader).ReadToEnd();}

        /// <summary>
        /// Dispose and Close both release the reader; calling one after the other is harmless, but
        /// any read afterwards throws ObjectDisposedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void DisposeTextReader(object reader){((TextReader)reader).Dispose();}

        /// <summary>
        /// Ordinal, case-sensitive substring test: an empty part matches any text, and a null part
        /// throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool ContainsText(object text, object part){return ((string)text).Contains((string)part);}

        /// <summary>
        /// XmlResolver is cleared before Load so DTDs and external entities named in the file are
        /// not fetched; it must come first because the resolver is used during Load. Malformed XML
        /// throws XmlException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void LoadXmlFile(object document, object path){XmlDocument xml = (XmlDocument)document; xml.XmlResolver = null; xml.Load((string)path);}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetXmlData(object value){return ContextProvider.BrowserStartupHelper.GetXmlData (value);}

        /// <summary>
        /// Same as LoadXmlFile for text held in memory; a successful load replaces whatever content
        /// the document held before.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void LoadXmlText(object document, object text){XmlDocument xml = (XmlDocument)document; xml.XmlResolver = null; xml.LoadXml((string)text);}

        /// <summary>
        /// DocumentElement is null until a load has succeeded, so GetElementsByTagName on this
        /// result needs a loaded document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetDocumentElement(object document){return ((XmlDocument)document).DocumentElement;}

        /// <summary>
        /// Searches all descendants in document order, not only direct children; the tag "*"
        /// matches every element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetElementsByTagName(object element, object tag){return ((XmlElement)element).GetElementsByTagName((string)tag);}

        /// <summary>
        /// Item returns null for an index outside the list instead of throwing, so a bad index
        /// shows up later as a null dereference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetXmlNodeAt(object nodes, int index){return ((XmlNodeList)nodes).Item(index);}

        /// <summary>
        /// ChildNodes is a live list that holds text and comment nodes as well as elements, and it
        /// changes when children are added or removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetChildNodes(object node){return ((XmlNode)node).ChildNodes;}

        /// <summary>
        /// The enumerator yields XmlNode values typed as object, so a loop over it needs a cast,
        /// and text nodes appear alongside elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object GetNodeListEnumerator(object nodes){return ((XmlNodeList)nodes).GetEnumerator();}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static bool HasChildNodes(object node){return ((XmlNode)node).HasChildNodes;}

        /// <summary>
        /// Add throws DuplicateNameException when the table already has a column of that name, and
        /// ArgumentException when the column belongs to another table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void AddColumn(object columns, object column){((DataColumnCollection)columns).Add((DataColumn)column);}

        /// <summary>
        /// Assigning to a row in an attached table marks it Modified, which HasChanges then
        /// reports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static void SetRowItem(object row, int index, object value){((DataRow)row)[index] = value;}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object ReadExcelTable(object path){return NPOIHelper.Import((string)path);}

        /// <summary>
        /// Only copies: schema, rows and row states go into a new table that belongs to no DataSet,
        /// so edits to it leave the source untouched and it can be added to another set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal static object NormalizeTable(object table){return ((DataTable)table).Copy();}
    }
}
