/*
 * Static pass-through helpers on MainForm2 that take untyped Object arguments, cast each one to a
 * concrete WinForms, C1FlexGrid, ADO.NET, SQLite, XML or settings type, and then do one property
 * read or write, one method call, or one event subscription. Value-type results are boxed back to
 * Object, so callers must cast or unbox them again. The helpers keep no state of their own and do
 * not call each other, so any required order comes from the wrapped library, such as opening a
 * connection before changing its password. A wrong argument type fails at the cast with
 * InvalidCastException, not at compile time. A null argument passes a reference cast and then
 * throws NullReferenceException when the member is used.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;
using WMPLib;
using System.Drawing;
using System.Management;
using System.Threading;
using System.Web;
using CRM.Common;
using System.Data.SQLite;
using C1.Win.C1FlexGrid;


namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Returns the static online member of cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS as Object;
        /// busy and away below do the same for their members.
        /// </summary>
        internal static Object online()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.online;
        }

        internal static void icon(Object a0, Object a1)
        {
            ((Form)a0).Icon = (Icon)a1;
        }

        internal static void SetControlVisible(Object a0, Boolean a1)
        {
            ((Control)a0).Visible = a1;
        }

        /// <summary>
        /// Shows a0 modally with a1 as owner and blocks until the dialog closes. A null a1 passes
        /// the IWin32Window cast, so the dialog opens without an owner.
        /// </summary>
        internal static DialogResult ShowFormDialog(Object a0, Object a1)
        {
            return (DialogResult)((Form)a0).ShowDialog((IWin32Window)a1);
        }

        internal static void HasShowFromNewIntro(Object a0)
        {
            SolteTro.LR.Dialog.frmNewIntro.HasShowFromNewIntro((Form)a0);
            return;
        }

        internal static void SetSmsFormHtml(Object a0, Object a1)
        {
            ((SmsForm2)a0).Html = (String)a1;
        }

        /// <summary>
        /// Unlike ShowFormDialog, Show returns at once and leaves the form modeless, with a1 as its
        /// owner.
        /// </summary>
        internal static void ShowForm(Object a0, Object a1)
        {
            ((Form)a0).Show((IWin32Window)a1);
        }

        /// <summary>
        /// On a thread with no synchronization context this returns null. On a WinForms UI thread
        /// it is the context that posts work back to that thread.
        /// </summary>
        internal static Object Current()
        {
            return (Object)SynchronizationContext.Current;
        }

        /// <summary>
        /// Icon.ToBitmap builds a new Bitmap each call, and the caller owns it and must dispose it.
        /// </summary>
        internal static Object ToBitmap(Object a0)
        {
            return (Object)((Icon)a0).ToBitmap();
        }

        internal static Object busy()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.busy;
        }

        internal static Object away()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.away;
        }

        internal static Object GetGlobalValue1()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.KLaEtoBh5QD();
        }

        internal static Object GetGlobalValue2()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.rRjEtA90UkU();
        }

        /// <summary>
        /// String operators compare by value with an ordinal comparison, and two nulls count as
        /// equal. Any non-string, non-null argument throws InvalidCastException at the cast.
        /// </summary>
        internal static Boolean NotEquals(Object a0, Object a1)
        {
            return (String)a0 != (String)a1;
        }

        internal static void SetItemVisible(Object a0, Boolean a1)
        {
            ((ToolStripItem)a0).Visible = a1;
        }

        /// <summary>
        /// Returns the grid's column collection; getItem below indexes it by position and throws if
        /// the index is outside the collection.
        /// </summary>
        internal static Object Cols(Object a0)
        {
            return (Object)((C1FlexGridBase)a0).Cols;
        }

        internal static Object getItem(Object a0, Int32 a1)
        {
            return (Object)((ColumnCollection)a0)[a1];
        }

        internal static Object GetSessionValue1()
        {
            return (Object)E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.uF6MQdo0PiP();
        }

        internal static void SetCaption(Object a0, Object a1)
        {
            ((C1.Win.C1FlexGrid.Column)a0).Caption = (String)a1;
        }

        internal static Object EmpId()
        {
            return (Object)E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.SbKMQhJIpN8();
        }

        internal static Object GetLink()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.yKlEVxNBBn4();
        }

        internal static void SetItemText(Object a0, Object a1)
        {
            ((ToolStripItem)a0).Text = (String)a1;
        }

        internal static void CallHelper(Object a0)
        {
            hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.N6wEj1JGQ6M((Object)a0);
            return;
        }

        internal static void ChangeIEIme(Object a)
        {
            ((HtmlEdit2)a).ChangeIEIme();
        }

        internal static Object GetHelperValue()
        {
            return (Object)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
        }

        internal static void SetFont(Object a0, Object a1)
        {
            ((Control)a0).Font = (Font)a1;
        }

        internal static Object GetLng(Object a0)
        {
            return (Object)((Properties.Settings)a0).lng;
        }

        /// <summary>
        /// Value equality, the exact negation of NotEquals: "abc" against "abc" gives true, and
        /// null against "abc" gives false.
        /// </summary>
        internal static Boolean StringEquals(Object a, Object b)
        {
            return (String)a == (String)b;
        }

        internal static Object GetFontFamily(Object a0)
        {
            return (Object)((Font)a0).FontFamily;
        }

        internal static void SendControlToBack(Object a0)
        {
            ((Control)a0).SendToBack();
        }

        internal static Object GetGlobalValue3()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tWNEtOR1gVI();
        }

        /// <summary>
        /// Size is a struct, so b is copied in and later changes to the caller's variable do not
        /// move or resize the control.
        /// </summary>
        internal static void SetSize(Object a, Size b)
        {
            ((Control)a).Size = b;
        }

        internal static Object GetLngTable(Object a)
        {
            return (Object)((PublicData)a).LngTb;
        }

        /// <summary>
        /// Rows and GetRowEnumerator are used together: the DataRowCollection is viewed as its base
        /// InternalDataCollectionBase to get a non-generic enumerator, and adding or removing rows
        /// while it is in use throws.
        /// </summary>
        internal static Object Rows(Object a0)
        {
            return (Object)((DataTable)a0).Rows;
        }

        internal static Object GetRowEnumerator(Object a0)
        {
            return (Object)((InternalDataCollectionBase)a0).GetEnumerator();
        }

        /// <summary>
        /// Looks up the field by column name. A name the table lacks throws ArgumentException, and
        /// a database null comes back as DBNull.Value, not null.
        /// </summary>
        internal static Object Item(Object a0, Object a1)
        {
            return (Object)((DataRow)a0)[(String)a1];
        }

        internal static void SetItemTag(Object a0, Object a1)
        {
            ((ToolStripItem)a0).Tag = (Object)a1;
        }

        internal static Object TestInvoke(Object a)
        {
            return (Object)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Th7EjIAJhvS(a);
        }

        internal static Object GetItemName(Object a0)
        {
            return (Object)((ToolStripItem)a0).Name;
        }

        internal static void SetChecked(Object a0, Boolean a1)
        {
            ((ToolStripMenuItem)a0).Checked = a1;
        }

        /// <summary>
        /// Returns the zero-based position at which the item was appended.
        /// </summary>
        internal static Int32 AddItem(Object a0, Object a1)
        {
            return (Int32)((ToolStripItemCollection)a0).Add((ToolStripItem)a1);
        }

        /// <summary>
        /// Setting DocumentText loads the page asynchronously, so the browser's Document is not
        /// ready until DocumentCompleted fires.
        /// </summary>
        internal static void SetDocumentText(Object a, Object b)
        {
            ((WebBrowser)a).DocumentText = (String)b;
        }

        internal static void SetImeMode(Object a0, System.Windows.Forms.ImeMode a1)
        {
            ((Control)a0).ImeMode = a1;
        }

        internal static Object Styles(Object a0)
        {
            return (Object)((C1FlexGridBase)a0).Styles;
        }

        /// <summary>
        /// Looks up a named cell style; AddStyle below creates one under a given name and returns
        /// it for further setup such as SetForeColor or SetStyleFont.
        /// </summary>
        internal static Object GetItemByName(Object a0, Object a1)
        {
            return (Object)((CellStyleCollection)a0)[(String)a1];
        }

        internal static Object AddStyle(Object a, Object b)
        {
            return (Object)((CellStyleCollection)a).Add((String)b);
        }

        internal static Color Green()
        {
            return Color.Green;
        }

        internal static void SetForeColor(Object a0, Color a1)
        {
            ((CellStyle)a0).ForeColor = a1;
        }

        internal static void SetStyleFont(Object a0, Object a1)
        {
            ((CellStyle)a0).Font = (Font)a1;
        }

        internal static Color Blue()
        {
            return Color.Blue;
        }

        /// <summary>
        /// When a ComboBox is bound, ValueMember must name a property of the bound items, otherwise
        /// the ListControl throws ArgumentException.
        /// </summary>
        internal static void DataSource(Object a, Object b)
        {
            ((ComboBox)a).DataSource = (Object)b;
        }

        internal static void DisplayMember(Object a, Object b)
        {
            ((ListControl)a).DisplayMember = (String)b;
        }

        internal static void ValueMember(Object a0, Object a1)
        {
            ((ListControl)a0).ValueMember = (String)a1;
        }

        internal static Object document_32x32()
        {
            return Properties.Resources.vw2BboJhJI();
        }

        /// <summary>
        /// The three-argument Add creates the strip's default item type with the given text, image
        /// and click handler, and returns it.
        /// </summary>
        internal static Object AddMenuItem(Object a0, Object a1, Object a2, Object a3)
        {
            return (Object)((ToolStripItemCollection)a0).Add((String)a1, (Image)a2, (EventHandler)a3);
        }

        /// <summary>
        /// Each of these four helpers subscribes with +=, so calling one twice attaches the handler
        /// twice and it runs twice per event. a1 must be exactly the named delegate type or the
        /// cast fails.
        /// </summary>
        internal static void AddGongJjHandler(Object a0, Object a1)
        {
            ((feydj.Realtimefeydj)a0).OnGongJj += (feydj.Realtimefeydj.OnGongJjHandler)a1;
        }

        internal static void AddEditGongJjHandler(Object a0, Object a1)
        {
            ((feydj.Realtimefeydj)a0).OnEditGongJj += (feydj.Realtimefeydj.OnEditGongjiHandler)a1;
        }

        internal static void AddQuxiaoHandler(Object a0, Object a1)
        {
            ((feydj.Realtimefeydj)a0).OnQuxiao += (feydj.Realtimefeydj.OnQuxiaoHandler)a1;
        }

        internal static void AddViewTelHandler(Object a0, Object a1)
        {
            ((feydj.Realtimefeydj)a0).OnViewTel += (feydj.Realtimefeydj.OnViewTelHandler)a1;
        }

        internal static void ShowControl(Object a)
        {
            ((HtmlEdit2)a).ShowControl();
        }

        internal static Object TaskTime()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.UWYEtLsw5a0();
        }

        /// <summary>
        /// String.Compare with two strings is culture-sensitive and case-sensitive and returns
        /// negative, zero or positive; Compare("a", "b") is negative, and null sorts before any
        /// string.
        /// </summary>
        internal static Int32 CompareTo(Object a, Object b)
        {
            return (Int32)String.Compare((String)a, (String)b);
        }

        /// <summary>
        /// A Control.ControlCollection derives from ArrangedElementCollection, so both this
        /// enumerator and GetControlCount work on a control's child list.
        /// </summary>
        internal static Object GetControlEnumerator(Object a0)
        {
            return (Object)((System.Windows.Forms.Layout.ArrangedElementCollection)a0).GetEnumerator();
        }

        internal static Object websiteid(Object a0)
        {
            return (Object)((Properties.Settings)a0).websiteid;
        }

        /// <summary>
        /// Upper-casing follows the current culture, so results for some letters depend on the
        /// thread's culture.
        /// </summary>
        internal static Object ToUpper(Object a0)
        {
            return (Object)((String)a0).ToUpper();
        }

        /// <summary>
        /// Throws InvalidOperationException if the worker is already busy; a1 reaches the DoWork
        /// handler as its Argument.
        /// </summary>
        internal static void RunWorkerAsync(Object a0, Object a1)
        {
            ((System.ComponentModel.BackgroundWorker)a0).RunWorkerAsync((Object)a1);
        }

        internal static Object GetItemText(Object a0)
        {
            return (Object)((ToolStripItem)a0).Text;
        }

        /// <summary>
        /// True only when the item already holds child items in its drop-down collection.
        /// </summary>
        internal static Boolean HasDropDownItems(Object a0)
        {
            return (Boolean)((ToolStripDropDownItem)a0).HasDropDownItems;
        }

        internal static void InsertItem(Object a0, Int32 a1, Object a2)
        {
            ((ToolStripItemCollection)a0).Insert(a1, (ToolStripItem)a2);
        }

        internal static DialogResult ShowFormDialog(Object a0)
        {
            return (DialogResult)((Form)a0).ShowDialog();
        }

        internal static void LockFlagEnter()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagEnter();
            return;
        }

        /// <summary>
        /// Because a1 is typed Object, the single-argument overload is chosen: a string or number
        /// fills {0}, but an object array also fills {0} as one value and is not spread across {0},
        /// {1} and later placeholders.
        /// </summary>
        internal static Object Format(Object a0, Object a1)
        {
            return (Object)String.Format((String)a0, (Object)a1);
        }

        internal static void OpenConnection(Object a0)
        {
            ((System.Data.Common.DbConnection)a0).Open();
            return;
        }

        /// <summary>
        /// System.Data.SQLite changes the database password only on an open connection, so
        /// OpenConnection must come first.
        /// </summary>
        internal static void ChangePassword(Object a0, Object a1)
        {
            ((SQLiteConnection)a0).ChangePassword((String)a1);
        }

        internal static void CloseConnection(Object a0)
        {
            ((System.Data.Common.DbConnection)a0).Close();
        }

        internal static void LockFlagExit()
        {
            SolteTro.LR.HistoryData.LockHistoryClass.LockFlagExit();
        }

        internal static Object GetItemTag(Object a0)
        {
            return (Object)((ToolStripItem)a0).Tag;
        }

        internal static Object GetSessionValue2()
        {
            return (Object)E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.HyqMQMoRBbS();
        }

        internal static Object GetSessionValue3()
        {
            return (Object)E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.YdwMQSiEFiT();
        }

        internal static Object flv_32x32()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.XEEEt4UgJkg();
        }

        /// <summary>
        /// Fills {0}, {1} and {2} of the format string a with b, c and d; a placeholder numbered 3
        /// or higher throws FormatException.
        /// </summary>
        internal static Object Format(Object a, Object b, Object c, Object d)
        {
            return (Object)String.Format((String)a, (Object)b, (Object)c, (Object)d);
        }

        /// <summary>
        /// Modal message box owned by a; the result tells which of the buttons in d was clicked.
        /// </summary>
        internal static DialogResult ShowMessage(Object a, Object b, Object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f)
        {
            return MessageBox.Show((IWin32Window)a, (String)b, (String)c, d, e, f);
        }

        internal static void Execute(Object a0)
        {
            ((cpDRF59xgboahDpnHFm.Aq4WnL9pZM8n6L3dl9I)a0).hvwMa2JVaWR();
            return;
        }

        /// <summary>
        /// Writes the in-memory settings value only; it is persisted if the settings object is
        /// later saved.
        /// </summary>
        internal static void lng(Object a0, Object a1)
        {
            ((Properties.Settings)a0).lng = (String)a1;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when a1 is not an existing position.
        /// </summary>
        internal static void RemoveItemAt(Object a0, Int32 a1)
        {
            ((ToolStripItemCollection)a0).RemoveAt(a1);
        }

        internal static Int32 GetControlCount(Object a0)
        {
            return (Int32)((System.Windows.Forms.Layout.ArrangedElementCollection)a0).Count;
        }

        internal static void OpenAsyn()
        {
            CRM.Common.API.OpenAsyn();
            return;
        }

        internal static Object GetFolderPath(Environment.SpecialFolder a0)
        {
            return (Object)Environment.GetFolderPath(a0);
        }

        internal static Object GetGlobalValue4()
        {
            return (Object)cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
        }

        /// <summary>
        /// Returns false, not an exception, for a null, empty or invalid path, or when the caller
        /// lacks permission.
        /// </summary>
        internal static Boolean FileExists(Object a0)
        {
            return (Boolean)File.Exists((String)a0);
        }

        /// <summary>
        /// XmlDocument.Load reads from the path or URL in a1, not from XML text. A missing file or
        /// malformed markup throws.
        /// </summary>
        internal static void LoadXml(Object a0, Object a1)
        {
            ((XmlDocument)a0).Load((String)a1);
        }

        /// <summary>
        /// Null when the loaded document has no root element.
        /// </summary>
        internal static Object GetDocumentElement(Object a0)
        {
            return (Object)((XmlDocument)a0).DocumentElement;
        }

        /// <summary>
        /// Null for nodes that are not elements. GetAttribute below returns null when the named
        /// attribute is absent.
        /// </summary>
        internal static Object GetAttributes(Object a0)
        {
            return (Object)((XmlNode)a0).Attributes;
        }

        internal static Object GetAttribute(Object a0, Object a1)
        {
            return (Object)((XmlAttributeCollection)a0)[(String)a1];
        }

        /// <summary>
        /// Returns the children as markup, so entities stay escaped, unlike InnerText.
        /// </summary>
        internal static Object InnerXml(Object a0)
        {
            return (Object)((XmlNode)a0).InnerXml;
        }

        internal static Object GetChildNodes(Object a0)
        {
            return (Object)((XmlNode)a0).ChildNodes;
        }

        internal static Object GetNodeEnumerator(Object a0)
        {
            return (Object)((XmlNodeList)a0).GetEnumerator();
        }

        /// <summary>
        /// Zero-based start and a length: ("abcdef", 1, 3) gives "bcd", and a range past the end
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        internal static Object Substring(Object a0, Int32 a1, Int32 a2)
        {
            return (Object)((String)a0).Substring(a1, a2);
        }

        internal static Int64 CheckPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind aa)
        {
            return (Int64)PublicData.CheckPurview(aa);
        }

        /// <summary>
        /// The tab helpers that follow work on this collection. Removing a page does not dispose
        /// it, so the same page can be put back later with InsertTabPage or AddTabPage.
        /// </summary>
        internal static Object TabPages(Object a0)
        {
            return (Object)((TabControl)a0).TabPages;
        }

        internal static Object GetTabPage(Object a0, Int32 a1)
        {
            return (Object)((TabControl.TabPageCollection)a0)[a1];
        }

        internal static void RemoveTabPage(Object a0, Object a1)
        {
            ((TabControl.TabPageCollection)a0).Remove((TabPage)a1);
        }

        internal static Int32 Count(Object a0)
        {
            return (Int32)((TabControl.TabPageCollection)a0).Count;
        }

        internal static Boolean ContainsTabPage(Object a0, Object a1)
        {
            return (Boolean)((TabControl.TabPageCollection)a0).Contains((TabPage)a1);
        }

        /// <summary>
        /// A position equal to Count appends the page; a larger position throws.
        /// </summary>
        internal static void InsertTabPage(Object a0, Int32 a1, Object a2)
        {
            ((TabControl.TabPageCollection)a0).Insert(a1, (TabPage)a2);
        }

        internal static Boolean CheckHelperFlag(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4 a)
        {
            return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.hyKEjVWYPkH(a);
        }

        internal static void AddTabPage(Object a, Object b)
        {
            ((TabControl.TabPageCollection)a).Add((TabPage)b);
        }

        /// <summary>
        /// A disabled item stays visible but ignores clicks, unlike SetItemVisible, which hides it.
        /// </summary>
        internal static void SetItemEnabled(Object a0, Boolean a1)
        {
            ((ToolStripItem)a0).Enabled = a1;
        }
    }
}
