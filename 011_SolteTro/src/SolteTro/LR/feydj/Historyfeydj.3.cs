/*
 * Declares the handler signatures and the GongJiEventArgs payload used by the Historyfeydj
 * control, along with a large set of internal static helpers. Most helpers take their operands as
 * object, cast them to a concrete WinForms, ADO.NET, resource or settings type, and call one
 * member. A wrong argument type therefore shows up as an InvalidCastException at run time rather
 * than as a compile error. One group covers control setup: suspending layout, naming, applying
 * resources, adding children and wiring events, then resuming and performing layout. Others read
 * settings, cultures and resource strings, or edit DataRowCollection and StringCollection
 * contents.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using LiveReception;
using SolteTro.LR;
using SolteTro.LR.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using mshtml;

using ICSharpCode.SharpZipLib.Zip;

namespace SolteTro.LR.feydj
{
    public partial class Historyfeydj : UserControl
    {

        /// <summary>
        /// The four (object, GongJiEventArgs) delegates share one shape but are distinct types, so
        /// an instance of one cannot be stored in a variable of another without wrapping it.
        /// </summary>
        public delegate void OnEditGongjiHandler(object sander, GongJiEventArgs e);

        public delegate void OnGongJjHandler(object sender, GongJiEventArgs e);

        public delegate void OnQuxiaoHandler(object sander, GongJiEventArgs e);

        public delegate void OnSetRulesHandler(object sender, GongJiEventArgs e);

        /// <summary>
        /// Unlike the other delegates, this signature passes an int and two strings directly
        /// instead of an EventArgs object.
        /// </summary>
        public delegate void OnViewTelHandler(int id, string k, string a);

        /// <summary>
        /// Each constructor fills a different subset of fields, and the rest keep their defaults:
        /// null for strings, 0 for type and DateTime.MinValue for the two times. A receiver must
        /// know which constructor was used.
        /// </summary>
        public class GongJiEventArgs : EventArgs
        {

            /// <summary>
            /// 提示信息
            /// </summary>
            public String tishi;

            /// <summary>
            /// 网址
            /// </summary>
            public String url;

            /// <summary>
            /// 攻击类型
            /// </summary>
            public String Kind;

            public Int32 type;

            /// <summary>
            /// CID或IP
            /// </summary>
            public String strCID_IP;
            /// <summary>
            /// CID
            /// </summary>
            public String strCID;

            /// <summary>
            /// IP
            /// </summary>
            public String strIP;


            /// <summary>
            /// No constructor assigns this field, so it stays null unless a caller sets it
            /// directly.
            /// </summary>
            public String strAttackType;

            public DateTime time0;

            public DateTime time1;

            public GongJiEventArgs(string tishi, string url, String Kind, string strCID, string strIP)
            {
                this.url = url;
                this.tishi = tishi;
                this.strCID = strCID;
                this.strIP = strIP;
                this.Kind = Kind;
            }

            /// <summary>
            /// Leaves tishi, url and Kind null, so only the two identifiers are carried.
            /// </summary>
            public GongJiEventArgs(string strCID, string strIP)
            {
                this.strCID = strCID;
                this.strIP = strIP;
            }

            /// <summary>
            /// Sets strCID_IP but not strCID or strIP, and does not check that time0 precedes
            /// time1.
            /// </summary>
            public GongJiEventArgs(DateTime time0, DateTime time1, Int32 type, String strCID_IP)
            {
                this.time0 = time0;
                this.time1 = time1;
                this.type = type;
                this.strCID_IP = strCID_IP;
            }
        }

        /// <summary>
        /// A non-Frm_SetSearchSite argument throws InvalidCastException, and null throws
        /// NullReferenceException.
        /// </summary>
        internal static object GetSearchSiteUrl(object a) => ((Frm_SetSearchSite)a).Url;
        internal static object GetSearchSiteUrlName(object a) => ((Frm_SetSearchSite)a).UrlName;
        /// <summary>
        /// The string overload of Concat treats null as empty, so (null, "a", "b") yields "ab".
        /// </summary>
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return String.Concat((string)a, (string)b, (string)c);
        }
        /// <summary>
        /// Returns the index of the new entry; duplicates and null are accepted and appended.
        /// </summary>
        internal static int AddToStringCollection(object a, object b) => ((StringCollection)a).Add((string)b);
        /// <summary>
        /// Looks up by primary-key value and returns null when no row matches. It throws
        /// MissingPrimaryKeyException when the table has no primary key.
        /// </summary>
        internal static object FindRow(object a, object b) => ((DataRowCollection)a).Find(b);
        /// <summary>
        /// The object overload calls ToString on each argument, so numbers format with the current
        /// culture, and null becomes empty.
        /// </summary>
        internal static object ConcatThreeObjects(object a, object b, object c)
        {
            return String.Concat(a, b, c);
        }
        /// <summary>
        /// Removes only the first matching entry and does nothing if the string is absent.
        /// </summary>
        internal static void RemoveFromStringCollection(object a, object b) => ((StringCollection)a).Remove((string)b);
        /// <summary>
        /// Removes the row from the table outright instead of marking it Deleted as DataRow.Delete
        /// does, so a data adapter update will not send a delete for it.
        /// </summary>
        internal static void RemoveRow(object a, object b) => ((DataRowCollection)a).Remove((DataRow)b);
        /// <summary>
        /// Casting to InternalDataCollectionBase lets this one helper count rows, columns or
        /// tables.
        /// </summary>
        internal static int GetCollectionCount(object a) => ((InternalDataCollectionBase)a).Count;
        internal static void ClearRows(object a) => ((DataRowCollection)a).Clear();
        internal static void SetSearchLinkList(object a, object b) => ((Settings)a).SearchLinkList = (StringCollection)b;
        internal static void ClearStringCollection(object a) => ((StringCollection)a).Clear();
        internal static object GetSettings()
        {
            return zAJtpNlS3GcLEUvq5A.UgFOtqO7WOEgUi7g4o.RRWVxf25kZ;
        }

        internal static object GetLanguage(object a) => ((Settings)a).lng;
        internal static object ResolveCulture(object a)
        {
            object result;
            // The checked context applies only to arithmetic written in this block, not to code
            // inside the called method.
            checked
            {
                result = hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);
            }
            return result;
        }

        /// <summary>
        /// Falls back through parent cultures to the neutral resources and returns null if no
        /// culture defines the name. A null culture means the current UI culture.
        /// </summary>
        internal static object GetResourceStringForCulture(object a, object b, object c) => ((ResourceManager)a).GetString((string)b, (CultureInfo)c);
        /// <summary>
        /// Ordinal, case-sensitive comparison: a null first argument throws NullReferenceException,
        /// and a null second argument returns false.
        /// </summary>
        internal static bool StringEquals(object a, object b) => ((String)a).Equals((string)b);
        internal static object GetResourceManager()
        {
            return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.GUrM8QN5K6y();
        }
        internal static object GetResourceCulture()
        {
            return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.tFDM8fdaZ77();
        }
        internal static Color GetRedColor()
        {
            return Color.Red;
        }
        internal static void SetForeColor(object a, Color b) => ((Control)a).ForeColor = b;
        internal static object GetFirstStatusText()
        {
            return iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.HOtNVrNEjN();
        }
        internal static Color GetBlueColor()
        {
            return Color.Blue;
        }
        internal static object GetSecondStatusText()
        {
            return iVymhbcM6TJZ8cVnos.PpJVxDrMg1Jb3Mopww.IS9N1GcJR0();
        }
        /// <summary>
        /// Calls the protected Dispose(bool) overload. Passing true also releases managed
        /// components, while false releases only unmanaged resources.
        /// </summary>
        internal static void DisposeContainer(object a, bool b) => ((Historyfeydj)a).Dispose(b);
        /// <summary>
        /// Each SuspendLayout must be matched by a ResumeLayout on the same control, otherwise its
        /// layout stays deferred.
        /// </summary>
        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();
        internal static void SuspendChildLayout(object a) => ((Control)a).SuspendLayout();
        internal static void SetAccessibleDescription(object a, object b) => ((Control)a).AccessibleDescription = (string)b;
        internal static void SetAccessibleName(object a, object b) => ((Control)a).AccessibleName = (string)b;
        /// <summary>
        /// Reads the resource values stored under the given name prefix and assigns them to the
        /// properties of object b, using the current UI culture.
        /// </summary>
        internal static void ApplyControlResources(object a, object b, object c) => ((ComponentResourceManager)a).ApplyResources(b, (string)c);
        internal static void SetBackgroundImage(object a, object b) => ((Control)a).BackgroundImage = (Image)b;
        internal static object GetControls(object a) => ((Control)a).Controls;
        internal static void AddControl(object a, object b) => ((Control.ControlCollection)a).Add((Control)b);
        internal static void SetControlName(object a, object b) => ((Control)a).Name = (string)b;
        internal static void SetGroupBoxTabStop(object a, bool b) => ((GroupBox)a).TabStop = b;
        internal static void SetUseVisualStyleBackColor(object a, bool b) => ((ButtonBase)a).UseVisualStyleBackColor = b;
        /// <summary>
        /// Each call subscribes again, so calling it twice with the same handler runs that handler
        /// twice per click.
        /// </summary>
        internal static void AddClickHandler(object a, object b) => ((Control)a).Click += (EventHandler)b;
        /// <summary>
        /// A handler can set Cancel on the event arguments to keep focus in the control.
        /// </summary>
        internal static void AddValidatingHandler(object a, object b) => ((Control)a).Validating += (CancelEventHandler)b;
        internal static void SetCalendarFont(object a, object b) => ((DateTimePicker)a).CalendarFont = (Font)b;
        internal static void AddCheckedChangedHandler(object a, object b) => ((RadioButton)a).CheckedChanged += (EventHandler)b;
        internal static void SetRadioButtonTabStop(object a, bool b) => ((RadioButton)a).TabStop = b;
        /// <summary>
        /// DropDownList makes the text part read-only, so only listed items can be chosen.
        /// </summary>
        internal static void SetDropDownStyle(object a, ComboBoxStyle b) => ((ComboBox)a).DropDownStyle = b;
        internal static void SetFormattingEnabled(object a, bool b) => ((ListControl)a).FormattingEnabled = b;
        internal static object GetResourceString(object a, object b) => ((ResourceManager)a).GetString((string)b);
        /// <summary>
        /// The cast needs an object array: string[] passes through array covariance, but a
        /// value-type array such as int[] fails.
        /// </summary>
        internal static void AddComboItems(object a, object b) => ((ComboBox.ObjectCollection)a).AddRange((object[])b);
        /// <summary>
        /// With AcceptsReturn true, Enter inserts a new line in a multiline box instead of
        /// activating the form's AcceptButton.
        /// </summary>
        internal static void SetAcceptsReturn(object a, bool b) => ((TextBox)a).AcceptsReturn = b;
        internal static void SetAllowNavigation(object a, bool b) => ((WebBrowser)a).AllowNavigation = b;
        internal static void SetAllowWebBrowserDrop(object a, bool b) => ((WebBrowser)a).AllowWebBrowserDrop = b;
        internal static void SetCheckBlockEnter(object a, object b) => ((MyWebBrowser)a).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)b;
        internal static void SetContextMenuEnabled(object a, bool b) => ((WebBrowser)a).IsWebBrowserContextMenuEnabled = b;
        internal static void SetMinimumSize(object a, Size b) => ((Control)a).MinimumSize = b;
        /// <summary>
        /// Suppresses script error dialogs raised by pages shown in the browser.
        /// </summary>
        internal static void SetScriptErrorsSuppressed(object a, bool b) => ((WebBrowser)a).ScriptErrorsSuppressed = b;
        /// <summary>
        /// DocumentCompleted fires once for each frame as well as for the top-level document, so
        /// handlers may run several times per navigation.
        /// </summary>
        internal static void AddDocumentCompletedHandler(object a, object b) => ((WebBrowser)a).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)b;
        internal static void SetOwnAccessibleDescription(object a, object b) => ((Control)a).AccessibleDescription = (string)b;
        internal static void SetOwnAccessibleName(object a, object b) => ((Control)a).AccessibleName = (string)b;
        internal static void SetAutoScaleMode(object a, AutoScaleMode b) => ((ContainerControl)a).AutoScaleMode = b;
        /// <summary>
        /// Alpha is fixed at 255 and each component must lie between 0 and 255, so (255, 0, 0)
        /// gives opaque red and 256 throws ArgumentException.
        /// </summary>
        internal static Color ColorFromRgb(int a, int b, int c)
        {
            return Color.FromArgb(a, b, c);
        }
        internal static void SetBackColor(object a, Color b) => ((Control)a).BackColor = b;
        internal static object GetOwnControls(object a) => ((Control)a).Controls;

        internal static void SetOwnName(object a, object b) => ((Control)a).Name = (string)b;
        internal static void AddLoadHandler(object a, object b) => ((UserControl)a).Load += (EventHandler)b;
        /// <summary>
        /// Passing true lays out pending changes at once; false defers them until
        /// PerformControlLayout or the next layout event.
        /// </summary>
        internal static void ResumeControlLayout(object a, bool b) => ((Control)a).ResumeLayout(b);
        internal static void PerformControlLayout(object a) => ((Control)a).PerformLayout();
        internal static void ResumeOwnLayout(object a, bool b) => ((Control)a).ResumeLayout(b);
    }
}
