/*
 * Static forwarding helpers for the RecordsSqlite form. Each one takes loosely typed object
 * arguments, casts them to a WinForms, data, string or application type, and performs one member
 * access or call. The rest return a value held in a static member of PublicData, BaseSetting,
 * AdditionalSetting, SystemColors or Application. No state is kept here: every helper reads or
 * writes state owned by the object passed in or by those static holders, so calls need no set
 * order. A wrong argument type makes the cast throw InvalidCastException, and a null target makes
 * any instance call throw NullReferenceException. Every helper carries
 * MethodImplOptions.NoInlining, so each call stays a real call in the JIT output.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR.HistoryData.ViewDSSqlite;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Specialized;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Web.Services;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using Microsoft.VisualBasic.CompilerServices;
    using RPAudio;

    public partial class RecordsSqlite : Form
    {
        /// <summary>
        /// Returns false once the enumerator has moved past the last string of its
        /// StringCollection, so callers can loop until this returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEnumeratorMoveNext(object A) => ((StringEnumerator) A).MoveNext();

        /// <summary>
        /// Looks a column up by its Name, not its header text, and returns true only if one with
        /// that name is present in the grid's column collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ColumnsContain(object A, object B) => ((DataGridViewColumnCollection) A).Contains((string) B);

        /// <summary>
        /// Setting a column's DisplayIndex makes WinForms shift the display indexes of the other
        /// columns so they stay unique. A value outside 0 to column count minus one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDisplayIndex(object A, int B) => ((DataGridViewColumn) A).DisplayIndex = B;

        /// <summary>
        /// DataGridViewBand is the base of both DataGridViewRow and DataGridViewColumn, so this one
        /// helper can hide or show either a row or a column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandVisible(object A, bool B) => ((DataGridViewBand) A).Visible = B;

        /// <summary>
        /// B is a zero-based position in the item collection; the element is returned as object, so
        /// callers cast it again, for example before GetToolStripItemTag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItem(object A, int B) => ((ToolStripItemCollection) A)[B];

        /// <summary>
        /// Returns whatever object was stored in Tag, or null if none was set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemTag(object A) => ((ToolStripItem) A).Tag;

        /// <summary>
        /// Returns -1 when the combo box has no selected entry, so callers must handle that case
        /// before using the value as a list index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboSelectedIndex(object A) => ((ToolStripComboBox) A).SelectedIndex;

        /// <summary>
        /// Reads the shared PublicData.RecAdvanManager value; GetRecAdvanManager2 returns the same
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanManager()
        {
            return PublicData.RecAdvanManager;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImgSortForm()
        {
            return PublicData.imgsortform;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSNoteForms()
        {
            return PublicData.SNoteForms;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteGuides()
        {
            return PublicData.SiteGuides;
        }

        /// <summary>
        /// Returns the shared PublicData.WS value. The numbered GetWS helpers below all read this
        /// same member, so any of them gives the same object at the same moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns PublicData.DefineList as object; the caller casts it to the type it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefineList()
        {
            return PublicData.DefineList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS2()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS3()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns the shared PublicData.COM value; GetCOM2 through GetCOM6 read the same member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM()
        {
            return PublicData.COM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS4()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS5()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS6()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns PublicData.LoginID boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginID()
        {
            return PublicData.LoginID;
        }

        /// <summary>
        /// Reads BaseSetting.hsRecAdvanSet; GetRecAdvanSet2, 3 and 4 return the same member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanSet()
        {
            return BaseSetting.hsRecAdvanSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanManager2()
        {
            return PublicData.RecAdvanManager;
        }

        /// <summary>
        /// Removes leading and trailing white space only; a null A passes the cast but then throws
        /// NullReferenceException on Trim.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object A) => ((string) A).Trim();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS7()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS8()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS9()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS10()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS11()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns PublicData.LiveWSERINC, which is a separate member from PublicData.WS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWSERInc()
        {
            return PublicData.LiveWSERINC;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS12()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns PublicData.WSME; GetWSMEDia further down reads the separate member
        /// PublicData.WSMEDia.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWSME()
        {
            return PublicData.WSME;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS13()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS14()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM2()
        {
            return PublicData.COM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanSet2()
        {
            return BaseSetting.hsRecAdvanSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanSet3()
        {
            return BaseSetting.hsRecAdvanSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS15()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS16()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Reads the CloudCall value from AdditionalSetting rather than PublicData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCloudCall()
        {
            return AdditionalSetting.CloudCall;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS17()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS18()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS19()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS20()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns the shared udpPort value; GetUdpSip reads the separate member udpsip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUdpPort()
        {
            return PublicData.udpPort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUdpSip()
        {
            return PublicData.udpsip;
        }

        /// <summary>
        /// Unlike the static getters, this calls FindChatKind on a PublicData instance passed as A,
        /// forwarding the integer kid unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindChatKind(object A, int kid) => ((PublicData) A).FindChatKind(kid);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS21()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM3()
        {
            return PublicData.COM;
        }

        /// <summary>
        /// Returns the grid's current sort direction; SortOrder.None means the grid is not sorted
        /// by any column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SortOrder GetGridSortOrder(object A) => ((DataGridView) A).SortOrder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS22()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS23()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppCode()
        {
            return PublicData.AppCode;
        }

        /// <summary>
        /// B is a zero-based row index into the DataRowCollection; an index at or above the row
        /// count throws IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRow(object A, int B) => ((DataRowCollection) A)[B];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS24()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWSMEDia()
        {
            return PublicData.WSMEDia;
        }

        /// <summary>
        /// Strips any of the characters in B from both ends until a character not in B is reached.
        /// For example, "--ab-" with B = {'-'} gives "ab". If B is null or empty, white space is
        /// trimmed instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimChars(object A, object B) => ((string) A).Trim((char[]) B);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS25()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS26()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// RuntimeHelpers.GetObjectValue returns a copy of a boxed value type and passes a
        /// reference unchanged, and the result is then cast to Chat_ALLBLL. GetDataBy is called
        /// with B and C as the two dates. GetChatData2 and GetChatData3 do exactly the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatData(object A, DateTime B, DateTime C)
        {
            return ((Chat_ALLBLL) RuntimeHelpers.GetObjectValue(A)).GetDataBy(B, C);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS27()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Casts A to string and forwards it with the timepm flag to CheckData.MakeYKTInfoHtml,
        /// returning that result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MakeYKTInfoHtml(object A, bool timepm)
        {
            return CheckData.MakeYKTInfoHtml((string) A, timepm);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS28()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS29()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS30()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS31()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS32()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Forwards A as a string to CheckData.CheckUserData and returns its result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CheckUserData(object A)
        {
            return CheckData.CheckUserData((string) A);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM4()
        {
            return PublicData.COM;
        }

        /// <summary>
        /// Forwards A as a string to CheckData.ConvertToLi and returns its result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertToLi(object A)
        {
            return CheckData.ConvertToLi((string) A);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM5()
        {
            return PublicData.COM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatData2(object A, DateTime B, DateTime C)
        {
            return ((Chat_ALLBLL) RuntimeHelpers.GetObjectValue(A)).GetDataBy(B, C);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS33()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatData3(object A, DateTime B, DateTime C)
        {
            return ((Chat_ALLBLL) RuntimeHelpers.GetObjectValue(A)).GetDataBy(B, C);
        }

        /// <summary>
        /// Gives the number of rows in a Chat_ALLDataTable. It is typically applied to a table
        /// returned by one of the GetChatData helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChatTableCount(object A) => ((Chat_ALLDataTable) A).Count;

        /// <summary>
        /// Returns the application's live FormCollection. GetCollectionCount and GetOpenForm can
        /// then walk it by index, using GetControlName to compare names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenForms()
        {
            return Application.OpenForms;
        }

        /// <summary>
        /// B must be between 0 and the collection count minus one; the form is returned as object
        /// for the name, activate and show helpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOpenForm(object A, int B) => ((FormCollection) A)[B];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object A) => ((Control) A).Name;

        /// <summary>
        /// Moves the control to the top of its parent's z-order so it is drawn above its siblings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object A) => ((Control) A).BringToFront();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object A) => ((Form) A).Activate();

        /// <summary>
        /// Accepts any ReadOnlyCollectionBase, which includes the FormCollection returned by
        /// GetOpenForms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object A) => ((System.Collections.ReadOnlyCollectionBase) A).Count;

        /// <summary>
        /// MinDate and MaxDate give the earliest and latest value the picker accepts. Comparing
        /// them through IsLater lets a caller check a date before assigning it to the picker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerMinDate(object A) => ((DateTimePicker) A).MinDate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetPickerMaxDate(object A) => ((DateTimePicker) A).MaxDate;

        /// <summary>
        /// The comparison is strict: for two equal DateTime values this returns false. DateTime
        /// comparison uses ticks only, so the Kind of either value is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLater(DateTime A, DateTime B)
        {
            return (A > B);
        }

        /// <summary>
        /// Show sets Visible to true; it does not bring the control to the front or activate it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object A) => ((Control) A).Show();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS34()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS35()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Casts A to the message text and B to the caption, shows a modal message box, and returns
        /// the DialogResult of the button the user pressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object A, object B, MessageBoxButtons C, MessageBoxIcon D, MessageBoxDefaultButton E) => MessageBox.Show((string) A, (string) B, C, D, E);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS36()
        {
            return PublicData.WS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS37()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Returns PublicData.StationID boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStationID()
        {
            return PublicData.StationID;
        }

        /// <summary>
        /// Returns the start index of the last occurrence of B in A, or -1 if it does not occur.
        /// For example, "a/b/c" searched for "/" gives 3. The search uses the current culture's
        /// comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int LastIndexOfString(object A, object B) => ((string) A).LastIndexOf((string) B);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWS38()
        {
            return PublicData.WS;
        }

        /// <summary>
        /// Appends B and returns the index it was stored at. StringCollection accepts duplicates
        /// and null, so adding the same string twice gives two entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToStringCollection(object A, object B) => ((StringCollection) A).Add((string) B);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCOM6()
        {
            return PublicData.COM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecAdvanSet4()
        {
            return BaseSetting.hsRecAdvanSet;
        }

        /// <summary>
        /// SystemColors.Control follows the current Windows color scheme, so a control reset to it
        /// matches standard control backgrounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object A, Color B) => ((Control) A).BackColor = B;

        /// <summary>
        /// Writes B, cast to string, into the ClientCode of a CRM.ClientInFoParam. The setters
        /// below fill other fields of that same parameter object, one call per field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientCode(object A, object B) => ((CRM.ClientInFoParam) A).ClientCode = (string) B;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWeiXinTokenCode(object A, object B) => ((CRM.ClientInFoParam) A).WeiXinTokenCode = (string) B;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientName(object A, object B) => ((CRM.ClientInFoParam) A).ClientName = (string) B;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientAddress(object A, object B) => ((CRM.ClientInFoParam) A).Address = (string) B;

        /// <summary>
        /// Sets the SE field of the same parameter object; like the other setters, it returns
        /// nothing and leaves the remaining fields as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSE(object A, object B) => ((CRM.ClientInFoParam) A).SE = (string) B;
    }
}
