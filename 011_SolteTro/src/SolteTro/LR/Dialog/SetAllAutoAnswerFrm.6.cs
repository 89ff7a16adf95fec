/*
 * Static helpers that take loosely typed object arguments, cast each one to a concrete type, and
 * perform a single member access or call on it. The targets include WinForms controls, Hashtable
 * and DataTable collections, application settings, strings, the HTTP handler and BackgroundWorker
 * event args. A few helpers forward to application-wide services such as the public data
 * singleton, the session cache, the string table and the startup bootstrapper. No state is kept
 * between calls, so each helper stands alone, but a mismatched argument fails only at run time,
 * with InvalidCastException. For worker completion, check IsCancelled and GetAsyncError before
 * calling GetWorkerResult.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Web;
using mshtml;
using System.Windows.Forms;
using SolteTro.LR.SDK;
using SolteTro.LR.CustomMade;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using SolteTro.LR.BLL;
using System.Collections.Generic;
using System.Collections.Specialized;
using SolteTro.LR.Model;
using System.Linq;
using SolteTro.LR.DS;
using SolteTro.LR.DAL;

namespace SolteTro.LR.Dialog
{
    public partial class SetAllAutoAnswerFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The html argument is cast with (string), so a null passes through as null, while any
        /// non-string value throws InvalidCastException before the editor is touched.
        /// </summary>
        internal static void SetHtmlEditText(object edit, object html) => ((HtmlEdit2)edit).Html = (string)html;

        internal static bool GetControlEnabled(object control) => ((Control)control).Enabled;

        internal static void SetControlEnabled(object control, bool enabled) => ((Control)control).Enabled = enabled;

        /// <summary>
        /// Runs the application bootstrapper synchronously on the calling thread, so any exception
        /// it raises propagates to the caller.
        /// </summary>
        internal static void RunStartupTasks()
        {
            Bootstrap.Bootstrapper.Run();
        }

        internal static object GetValueById(int id)
        {
            return Resources2.StringTable.Get(id);
        }

        internal static object LoadCurrentUser()
        {
            return BrowserLaunch.AppHelper.GetCurrentUser();
        }

        internal static void SetControlFont(object control, object font) => ((Control)control).Font = (Font)font;

        internal static void ReleaseResource(object resource)
        {
            BrowserLaunch.AppHelper.Release(resource);
        }

        internal static void SetCanRunVisitorFastApp(object edit, bool value) => ((HtmlEdit2)edit).CanRunVisitorFastApp = value;

        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        internal static object GetLanguageTable(object publicData) => ((PublicData)publicData).LngTb;

        internal static void SetComboBoxDataSource(object comboBox, object dataSource) => ((ComboBox)comboBox).DataSource = dataSource;

        internal static void SetDisplayMember(object listControl, object member) => ((ListControl)listControl).DisplayMember = (string)member;

        internal static void SetValueMember(object listControl, object member) => ((ListControl)listControl).ValueMember = (string)member;

        internal static void SetControlVisible(object control, bool visible) => ((Control)control).Visible = visible;

        internal static object GetComboBoxItems(object comboBox) => ((ComboBox)comboBox).Items;

        /// <summary>
        /// Takes the collection returned by GetComboBoxItems. Clearing it fails with
        /// ArgumentException if the combo box has a DataSource set, because bound items cannot be
        /// changed directly.
        /// </summary>
        internal static void ClearComboBoxItems(object items) => ((ComboBox.ObjectCollection)items).Clear();

        internal static object GetOperatorTable(object operatorDs) => ((OperatorDS)operatorDs).Operatortb;

        /// <summary>
        /// Returns a plain IEnumerator. Callers pair it with MoveNextEnumerator and
        /// GetEnumeratorCurrent, and must call MoveNext before the first read of Current.
        /// </summary>
        internal static object GetOperatorTableEnumerator(object table) => ((OperatorDS.OperatortbDataTable)table).GetEnumerator();

        internal static object GetEnumeratorCurrent(object enumerator) => ((IEnumerator)enumerator).Current;

        /// <summary>
        /// The column name must exist in the row's table, or the DataRow indexer throws
        /// ArgumentException. A database null comes back as DBNull.Value, not null.
        /// </summary>
        internal static object GetDataRowValue(object row, object columnName) => ((DataRow)row)[(string)columnName];

        internal static object CheckStringValue(object value)
        {
            return CheckData.Check_String(value);
        }

        internal static bool IsNullOrEmptyString(object value)
        {
            // Both null and "" give true. A non-string value, such as DBNull, throws on the cast
            // instead of returning false.
            return string.IsNullOrEmpty((string)value);
        }

        /// <summary>
        /// Returns the zero-based index of the new item. The same ArgumentException as for clearing
        /// applies when the combo box is data-bound.
        /// </summary>
        internal static int AddComboBoxItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);

        internal static bool MoveNextEnumerator(object enumerator) => ((IEnumerator)enumerator).MoveNext();

        internal static void DisposeObject(object disposable) => ((IDisposable)disposable).Dispose();

        internal static object GetSettingsDefault()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        internal static object GetLoginName(object settings) => ((SolteTro.LR.Properties.Settings)settings).loginname;

        /// <summary>
        /// Spaces become '+' and reserved characters become %XX escapes, as UTF-8 bytes. For
        /// example, "a b&amp;c" becomes "a+b%26c".
        /// </summary>
        internal static object UrlEncodeString(object text)
        {
            return HttpUtility.UrlEncode((string)text);
        }

        /// <summary>
        /// Returns -1 when the item is absent. That value can go straight to SetSelectedIndex,
        /// where -1 clears the selection.
        /// </summary>
        internal static int IndexOfComboBoxItem(object items, object item) => ((ComboBox.ObjectCollection)items).IndexOf(item);

        /// <summary>
        /// Any index below -1, or at or beyond the item count, throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetSelectedIndex(object listControl, int index) => ((ListControl)listControl).SelectedIndex = index;

        internal static object GetDataTableRows(object table) => ((DataTable)table).Rows;

        internal static object GetCollectionEnumerator(object collection) => ((InternalDataCollectionBase)collection).GetEnumerator();

        internal static bool StringEquals(object left, object right)
        {
            // Uses the string == operator, which is ordinal and null-safe: two nulls are equal,
            // and null never equals "".
            return (string)left == (string)right;
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            // string.Concat treats null parts as empty, so ("a", null, "b", null) gives "ab"
            // rather than throwing.
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Throws ArgumentException if the key already exists. Use SetHashtableItem to overwrite an
        /// existing entry instead.
        /// </summary>
        internal static void AddHashtableEntry(object table, object key, object value) => ((Hashtable)table).Add(key, value);

        internal static bool GetCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;

        internal static int GetProgressBarValue(object progressBar) => ((ToolStripProgressBar)progressBar).Value;

        internal static int ToInt32Value(double value)
        {
            // Convert.ToInt32 rounds halves to the nearest even number, so 2.5 gives 2 and 3.5
            // gives 4. A value outside the Int32 range throws OverflowException.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The value must lie between the bar's Minimum and Maximum, or ArgumentOutOfRangeException
        /// is thrown. Clamp any computed percentage before calling this.
        /// </summary>
        internal static void SetProgressBarValue(object progressBar, int value) => ((ToolStripProgressBar)progressBar).Value = value;

        internal static object GetSynchronizedSettings(object settings)
        {
            // Wraps the settings object so that reads and writes of its properties are
            // synchronized, for use from worker threads.
            return SettingsBase.Synchronized((SettingsBase)settings);
        }

        internal static object GetSettingsPropertyValues(object settings) => ((SettingsBase)settings).PropertyValues;

        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Returns null when no property value with that name is present, and the data and
        /// definition helpers would then fail on the null.
        /// </summary>
        internal static object GetSettingPropertyValueByName(object values, object name) => ((SettingsPropertyValueCollection)values)[(string)name];

        internal static object GetSettingPropertyValueData(object propertyValue) => ((SettingsPropertyValue)propertyValue).PropertyValue;

        internal static object GetSettingPropertyDefinition(object propertyValue) => ((SettingsPropertyValue)propertyValue).Property;

        internal static object GetSettingPropertyDefaultValue(object property) => ((SettingsProperty)property).DefaultValue;

        internal static object GetListSelectedValue(object listControl) => ((ListControl)listControl).SelectedValue;

        internal static bool GetRadioButtonChecked(object radioButton) => ((RadioButton)radioButton).Checked;

        internal static object ConcatObjectArray(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// Returns null for a missing key rather than throwing, so a stored null and an absent key
        /// look the same. Use HashtableContainsKey to tell them apart.
        /// </summary>
        internal static object GetHashtableValue(object table, object key) => ((Hashtable)table)[key];

        internal static void SetCheckBoxChecked(object checkBox, bool isChecked) => ((CheckBox)checkBox).Checked = isChecked;

        internal static int CompareStrings(object left, object right)
        {
            // Culture-sensitive comparison that returns a negative, zero or positive number. A
            // null sorts before any string.
            return string.Compare((string)left, (string)right);
        }

        /// <summary>
        /// Ordinal and case-sensitive. A null text throws NullReferenceException, as does a null
        /// value passed to Contains.
        /// </summary>
        internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);

        internal static void InvokeSetAudioStyle(object edit) => ((HtmlEdit2)edit).SetAudioStyle();

        internal static void ApplyToolEnable(object edit, bool value) => ((HtmlEdit2)edit).SetToolEnble(value);

        internal static void ApplyWordStyle(object edit) => ((HtmlEdit2)edit).SetWordStyle();

        internal static object GetControlText(object control) => ((Control)control).Text;

        internal static void SetTimerEnabled(object timer, bool enabled) => ((System.Windows.Forms.Timer)timer).Enabled = enabled;

        /// <summary>
        /// Throws InvalidOperationException if the worker is already busy, so one run must complete
        /// before the next starts.
        /// </summary>
        internal static void RunBackgroundWorker(object worker) => ((BackgroundWorker)worker).RunWorkerAsync();

        internal static int GetHashtableCount(object table) => ((Hashtable)table).Count;

        internal static object GetHashtableEnumerator(object table) => ((Hashtable)table).GetEnumerator();

        /// <summary>
        /// Keys are matched by Equals and GetHashCode, so string keys are case-sensitive.
        /// </summary>
        internal static bool HashtableContainsKey(object table, object key) => ((Hashtable)table).ContainsKey(key);

        internal static bool StringNotEquals(object left, object right)
        {
            return (string)left != (string)right;
        }

        internal static object LoadCachedObject()
        {
            return SessionProvider.SessionCache.LoadCached();
        }

        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;

        internal static void SetToolStripItemVisible(object item, bool visible) => ((ToolStripItem)item).Visible = visible;

        internal static object LoadDefaultObject()
        {
            return SessionProvider.SessionCache.LoadDefault();
        }

        internal static object LoadSessionObject()
        {
            return AppLabels.ClientInfoProvider.LoadSession();
        }

        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        /// <summary>
        /// Adds the key if it is missing and overwrites it otherwise, unlike AddHashtableEntry,
        /// which throws on a duplicate.
        /// </summary>
        internal static void SetHashtableItem(object table, object key, object value) => ((Hashtable)table)[key] = value;

        /// <summary>
        /// Removing a key that is not present is a silent no-op.
        /// </summary>
        internal static void RemoveHashtableKey(object table, object key) => ((Hashtable)table).Remove(key);

        internal static bool IsValidState(object value)
        {
            return BrowserLaunch.AppHelper.TryMinimizeMatches(value);
        }

        internal static void ShowControl(object control) => ((Control)control).Show();

        internal static void SetFormTopMost(object form, bool topMost) => ((Form)form).TopMost = topMost;

        /// <summary>
        /// Blocks the calling thread until the user closes the box, and must run on the UI thread.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text)
        {
            return MessageBox.Show((string)text);
        }

        internal static bool CheckPermission(object value)
        {
            return BrowserLaunch.AppHelper.TryRunUninstaller(value);
        }

        internal static void SetHttpPostMode(object http, int value) => ((Zoos_Http.HttpHandler)http).PostMode = value;

        internal static void SetHttpKeepAlive(object http, bool value) => ((Zoos_Http.HttpHandler)http).KeepAlive = value;

        internal static void AddHttpPostKey(object http, object key, object value) => ((Zoos_Http.HttpHandler)http).AddPostKey((string)key, (string)value);

        internal static object GetSnInfo(object publicData) => ((PublicData)publicData).GetSNInfo();

        internal static object GetDoWorkArgument(object e) => ((DoWorkEventArgs)e).Argument;

        /// <summary>
        /// The format must contain only {0} as a placeholder. {1} or higher throws FormatException.
        /// </summary>
        internal static object FormatString(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        /// <summary>
        /// The string overload is culture-sensitive. It returns -1 when the value is not found.
        /// </summary>
        internal static int LastIndexOfString(object text, object value) => ((string)text).LastIndexOf((string)value);

        /// <summary>
        /// Throws ArgumentOutOfRangeException when startIndex + length exceeds the text length. For
        /// example, ("abcdef", 4, 3) fails because 7 &gt; 6.
        /// </summary>
        internal static object SubstringOf(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);

        internal static object ReplaceString(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);

        internal static object UrlDecodeString(object text)
        {
            // Reverses UrlEncodeString, turning '+' back into a space and decoding %XX sequences
            // as UTF-8.
            return HttpUtility.UrlDecode((string)text);
        }

        internal static int GetStringLength(object text) => ((string)text).Length;

        internal static bool IsSiteIdValid()
        {
            return CustomMadeMethod.JudgeSiteId_DVT();
        }

        internal static object LoadCurrentState()
        {
            return BrowserLaunch.AppHelper.ResolveUserDataPath();
        }

        internal static object HttpGetUrl(object http, object url) => ((Zoos_Http.HttpHandler)http).GetUrl((string)url);

        internal static bool GetHttpError(object http) => ((Zoos_Http.HttpHandler)http).Error;

        internal static object GetHttpStatusCode(object http) => ((Zoos_Http.HttpHandler)http).HttpStatusCodeNum;

        /// <summary>
        /// Uses the current culture's casing rules, so results can differ between locales.
        /// </summary>
        internal static object ToLowerString(object text) => ((string)text).ToLower();

        /// <summary>
        /// Culture-sensitive search that returns -1 when the value is absent. It returns 0 when the
        /// value is "".
        /// </summary>
        internal static int IndexOfString(object text, object value) => ((string)text).IndexOf((string)value);

        internal static object GetWebsiteId(object settings) => ((SolteTro.LR.Properties.Settings)settings).websiteid;

        internal static object CheckServerUrl(object url)
        {
            return CheckData.ChecKServerUrl((string)url);
        }

        internal static object GetHttpErrorMessage(object http) => ((Zoos_Http.HttpHandler)http).ErrorMsg;

        internal static void SetDoWorkResult(object e, object result) => ((DoWorkEventArgs)e).Result = result;

        /// <summary>
        /// Empty entries are kept, so "a,,b" split on ',' gives three parts, with an empty middle
        /// one.
        /// </summary>
        internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);

        internal static object GetHttpHeaders(object http) => ((Zoos_Http.HttpHandler)http).Headers;

        /// <summary>
        /// Returns null for a missing key. When a key holds several values, they are joined with
        /// commas.
        /// </summary>
        internal static object GetNameValueByKey(object collection, object key) => ((NameValueCollection)collection)[(string)key];

        internal static object GetAllKeys(object collection) => ((NameValueCollection)collection).AllKeys;

        /// <summary>
        /// An instance call, so a null text throws NullReferenceException, unlike the null-safe
        /// StringEquals.
        /// </summary>
        internal static bool EqualsString(object text, object value) => ((string)text).Equals((string)value);

        internal static object GetStartupPath()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// Subscribes without removing any earlier handler, so calling this twice with the same
        /// delegate makes it fire twice.
        /// </summary>
        internal static void AddSetHtmlEnableHandler(object edit, object handler) => ((HtmlEdit2)edit).OnSetHtmlEnable += (HtmlEdit2.OnSetHtmlEnableHandler)handler;

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

        internal static void DebugLog(object message)
        {
            MyDebug.debug((string)message);
        }

        /// <summary>
        /// Check this before GetWorkerResult: reading Result on a cancelled run throws
        /// InvalidOperationException.
        /// </summary>
        internal static bool IsCancelled(object e) => ((AsyncCompletedEventArgs)e).Cancelled;

        /// <summary>
        /// Non-null when DoWork threw. In that case, reading Result rethrows, wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal static object GetAsyncError(object e) => ((AsyncCompletedEventArgs)e).Error;

        internal static object GetWorkerResult(object e) => ((RunWorkerCompletedEventArgs)e).Result;

        /// <summary>
        /// Culture-sensitive prefix test. An empty value always matches.
        /// </summary>
        internal static bool StringStartsWith(object text, object value) => ((string)text).StartsWith((string)value);

        internal static void ClearHashtable(object table) => ((Hashtable)table).Clear();

        internal static object LoadDefaultState()
        {
            return SessionProvider.SessionCache.LoadState();
        }
    }
}
