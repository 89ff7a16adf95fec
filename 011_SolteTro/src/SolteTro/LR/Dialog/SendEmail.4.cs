using System;
using System.Collections;
using System.Collections.Specialized;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class SendEmail : Form
    {
        /// <summary>
        /// Each helper here casts its object arguments, so passing a value of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static object UrlEncode(object text)
        {
            // Spaces become plus signs, and null input returns null.
            return HttpUtility.UrlEncode((string)text);
        }

        internal static void SetLastEmailNoteTime(object settings, long value)
        {
            ((Settings)settings).LastEmailNoteTime = value;
        }

        /// <summary>
        /// A background thread does not keep the process alive after the foreground threads end.
        /// </summary>
        internal static void SetThreadIsBackground(object thread, bool value)
        {
            ((Thread)thread).IsBackground = value;
        }

        /// <summary>
        /// The thread must have been built with a parameterized start delegate, and it can be
        /// started only once; a second call throws.
        /// </summary>
        internal static void StartThread(object thread, object parameter)
        {
            ((Thread)thread).Start(parameter);
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static void SetPostMode(object http, int value)
        {
            ((Zoos_Http.wwHttp)http).PostMode = value;
        }

        internal static void SetKeepAlive(object http, bool value)
        {
            ((Zoos_Http.wwHttp)http).KeepAlive = value;
        }

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        internal static void AddPostKey(object http, object key, object value)
        {
            ((Zoos_Http.wwHttp)http).AddPostKey((string)key, (string)value);
        }

        internal static object GetUrl(object http, object url)
        {
            return ((Zoos_Http.wwHttp)http).GetUrl((string)url);
        }

        internal static bool HasHttpError(object http)
        {
            return ((Zoos_Http.wwHttp)http).Error;
        }

        internal static object GetHeaders(object http)
        {
            return ((Zoos_Http.wwHttp)http).Headers;
        }

        /// <summary>
        /// Returns null when the header is absent; a header sent more than once comes back as one
        /// comma-joined value.
        /// </summary>
        internal static object GetHeaderValue(object headers, object name)
        {
            return ((NameValueCollection)headers)[(string)name];
        }

        /// <summary>
        /// The comparison is culture-sensitive, and null sorts before any string.
        /// </summary>
        internal static int CompareStrings(object first, object second)
        {
            return string.Compare((string)first, (string)second);
        }

        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static bool ComboItemsContain(object items, object item)
        {
            return ((ComboBox.ObjectCollection)items).Contains(item);
        }

        internal static void InsertComboItem(object items, int index, object item)
        {
            ((ComboBox.ObjectCollection)items).Insert(index, item);
        }

        /// <summary>
        /// Removing an item that is not in the list does nothing.
        /// </summary>
        internal static void RemoveComboItem(object items, object item)
        {
            ((ComboBox.ObjectCollection)items).Remove(item);
        }

        internal static void SetCarbonCopy(object settings, object value)
        {
            ((Settings)settings).CarbonCopy = (StringCollection)value;
        }

        internal static void ClearStringCollection(object collection)
        {
            ((StringCollection)collection).Clear();
        }

        /// <summary>
        /// Returns the index at which the value was added.
        /// </summary>
        internal static int AddToStringCollection(object collection, object value)
        {
            return ((StringCollection)collection).Add((string)value);
        }

        internal static DialogResult ShowDialog(object dialog)
        {
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static object GetFileNames(object dialog)
        {
            return ((FileDialog)dialog).FileNames;
        }

        internal static int GetProgressValue(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Value;
        }

        /// <summary>
        /// Convert rounds half to even, so 2.5 gives 2 and 3.5 gives 4; values outside the Int32
        /// range throw OverflowException.
        /// </summary>
        internal static int ToInt32(double value)
        {
            return Convert.ToInt32(value);
        }

        internal static void SetVisible(object control, bool value)
        {
            ((Control)control).Visible = value;
        }

        internal static void SetTag(object control, object value)
        {
            ((Control)control).Tag = value;
        }

        internal static void SetDock(object control, DockStyle value)
        {
            ((Control)control).Dock = value;
        }

        internal static object GetTag(object control)
        {
            return ((Control)control).Tag;
        }

        internal static void CancelSendAsync(object client)
        {
            ((SmtpClient)client).SendAsyncCancel();
        }

        internal static void SetBlindCarbonCopy(object settings, object value)
        {
            ((Settings)settings).BlindCarbonCopy = (StringCollection)value;
        }

        internal static int GetLength(object text)
        {
            return ((string)text).Length;
        }

        /// <summary>
        /// A negative start or length throws.
        /// </summary>
        internal static void SelectComboText(object comboBox, int start, int length)
        {
            ((ComboBox)comboBox).Select(start, length);
        }

        internal static bool RegexIsMatch(object regex, object input)
        {
            return ((Regex)regex).IsMatch((string)input);
        }

        internal static bool HashtableContains(object table, object key)
        {
            return ((Hashtable)table).Contains(key);
        }

        internal static object Encrypt(object text, object key)
        {
            return SolteTro.Public.jiami.Encrypt((string)text, (string)key);
        }

        /// <summary>
        /// A missing key yields null rather than an exception.
        /// </summary>
        internal static object GetHashtableValue(object table, object key)
        {
            return ((Hashtable)table)[key];
        }

        internal static void SetFromEmail(object settings, object value)
        {
            ((Settings)settings).fromemail = (StringCollection)value;
        }

        /// <summary>
        /// Null elements are treated as empty strings.
        /// </summary>
        internal static object ConcatAll(object parts)
        {
            return string.Concat((object[])parts);
        }

        /// <summary>
        /// The enumerator fails if the table changes while it is in use, so removals have to wait
        /// until the loop ends.
        /// </summary>
        internal static object GetHashtableEnumerator(object table)
        {
            return ((Hashtable)table).GetEnumerator();
        }

        internal static void RemoveFromHashtable(object table, object key)
        {
            ((Hashtable)table).Remove(key);
        }
    }
}
