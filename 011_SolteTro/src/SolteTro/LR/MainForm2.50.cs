/*
 * Collects small static forwarding methods for MainForm2, and every one of them is marked
 * NoInlining, so the JIT keeps each as its own call frame instead of folding it into the caller.
 * One group returns entries from ResourceStore's MainTable, AuxTable and ServerTable by calling
 * the ItemN method with the matching number. Most of the others take an object, cast it to a
 * concrete type (a settings object, a data row or table, a WinForms control, a dialog form or a
 * collection) and then read or write one member or call one method. No method keeps state of its
 * own: what changes lives in the object passed in or behind ResourceStore. Parameters and results
 * are typed object, so a wrong argument type shows up at run time as an InvalidCastException, not
 * at compile time.
 */
namespace SolteTro.LR
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SolteTro.LR.Dialog;

    public partial class MainForm2 : Form
    {
        /// <summary>
        /// Each GetMainItemN calls MainTable.ItemN with the same N, from 1 through 54, and returns
        /// the result as object. Callers must cast it back to the type they expect. The number in
        /// the method name and the one in the call are equal in every case here, so keep them
        /// paired when adding entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem1()
        {
            // Any exception from ItemN passes straight to the caller, because the wrapper has no
            // handling of its own.
            return ResourceStore.MainTable.Item1();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem2()
        {
            return ResourceStore.MainTable.Item2();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem3()
        {
            return ResourceStore.MainTable.Item3();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem4()
        {
            return ResourceStore.MainTable.Item4();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem5()
        {
            return ResourceStore.MainTable.Item5();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem6()
        {
            return ResourceStore.MainTable.Item6();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem7()
        {
            return ResourceStore.MainTable.Item7();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem8()
        {
            return ResourceStore.MainTable.Item8();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem9()
        {
            return ResourceStore.MainTable.Item9();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem10()
        {
            return ResourceStore.MainTable.Item10();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem11()
        {
            return ResourceStore.MainTable.Item11();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem12()
        {
            return ResourceStore.MainTable.Item12();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem13()
        {
            return ResourceStore.MainTable.Item13();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem14()
        {
            return ResourceStore.MainTable.Item14();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem15()
        {
            return ResourceStore.MainTable.Item15();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem16()
        {
            return ResourceStore.MainTable.Item16();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem17()
        {
            return ResourceStore.MainTable.Item17();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem18()
        {
            return ResourceStore.MainTable.Item18();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem19()
        {
            return ResourceStore.MainTable.Item19();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem20()
        {
            return ResourceStore.MainTable.Item20();
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer and sends exact halves to the even
        /// neighbour: 2.5 gives 2, 3.5 gives 4 and -1.5 gives -2. A plain (int) cast would instead
        /// truncate 2.7 to 2, where this gives 3. NaN, infinities and values outside the Int32
        /// range throw OverflowException instead of wrapping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ConvertToInt32(double a)
        {
            return Convert.ToInt32(a);
        }

        /// <summary>
        /// The sender must be a string. A null sender passes the cast, but the IndexOf call then
        /// throws NullReferenceException. The result is the zero-based position of the first match
        /// under ordinal comparison, or -1 if the character is absent. For example, "a:b" searched
        /// for ':' gives 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfChar(object sender, char value)
        {
            return ((string)sender).IndexOf(value);
        }

        /// <summary>
        /// The MainTable numbering continues at 21 here, after the conversion helpers, and keeps
        /// the same one-to-one pairing of name and ItemN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem21()
        {
            return ResourceStore.MainTable.Item21();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem22()
        {
            return ResourceStore.MainTable.Item22();
        }

        /// <summary>
        /// The sender must be a Properties.Settings instance. The value comes from that instance,
        /// not from any instance the method picks itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetAutoDelEndedChat(object sender)
        {
            return ((Properties.Settings)sender).auto_del_endedchat;
        }

        /// <summary>
        /// This changes only the settings object that is passed in. Nothing here writes it to
        /// storage, so whether the value survives a restart depends on code that saves that object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoDelEndedChat(object sender, int value)
        {
            ((Properties.Settings)sender).auto_del_endedchat = value;
        }

        /// <summary>
        /// The cast needs exactly a List&lt;string&gt;. A List&lt;object&gt; or an ArrayList
        /// holding the same strings throws InvalidCastException. An empty list gives 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetListCount(object sender)
        {
            return ((List<string>)sender).Count;
        }

        /// <summary>
        /// Argument a is the filter expression and c is the sort order; both must be strings or
        /// null. The DataViewRowState chooses which rows and versions take part: CurrentRows leaves
        /// out rows marked deleted, while Deleted returns only those. The result is a DataRow[]
        /// typed as object and is empty when nothing matches. A malformed filter makes the
        /// DataTable throw while it parses the expression.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SelectRows(object sender, object a, object c, System.Data.DataViewRowState row)
        {
            return ((System.Data.DataTable)sender).Select(((string)(a)), ((string)(c)), row);
        }

        /// <summary>
        /// Unlike CheckUserId and CheckServerUrl below, this passes its argument without a string
        /// cast. Any object type therefore reaches Check_String, and how non-strings or null are
        /// treated is decided there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CheckString(object strRet)
        {
            return CheckData.Check_String(strRet);
        }

        /// <summary>
        /// This getter and the two after it read from whichever Settings instance is passed, so two
        /// instances can give different answers for the same setting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLeaveTime(object sender)
        {
            return ((Properties.Settings)sender).LeaveTime;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCheckGoPubPool(object sender)
        {
            return ((Properties.Settings)sender).CheckGoPubPool;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGoPubPoolTime(object sender)
        {
            return ((Properties.Settings)sender).GoPubPoolTime;
        }

        /// <summary>
        /// GetMainItem23 through GetMainItem30 continue the same pattern without any other code
        /// between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem23()
        {
            return ResourceStore.MainTable.Item23();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem24()
        {
            return ResourceStore.MainTable.Item24();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem25()
        {
            return ResourceStore.MainTable.Item25();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem26()
        {
            return ResourceStore.MainTable.Item26();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem27()
        {
            return ResourceStore.MainTable.Item27();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem28()
        {
            return ResourceStore.MainTable.Item28();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem29()
        {
            return ResourceStore.MainTable.Item29();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem30()
        {
            return ResourceStore.MainTable.Item30();
        }

        /// <summary>
        /// The sender must be an ODS.ChattbRow, and the int comes from that row's own feydj
        /// property. Whatever that property does with a missing column value happens inside this
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetFeydj(object sender)
        {
            return ((ODS.ChattbRow)sender).feydj;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem31()
        {
            return ResourceStore.MainTable.Item31();
        }

        /// <summary>
        /// The value must be a string or null. A boxed int 5, for example, throws
        /// InvalidCastException instead of being stored as "5".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetChatlistNodeShow(object sender, object value)
        {
            ((Properties.Settings)sender).ChatlistNode_Show = ((string)(value));
        }

        /// <summary>
        /// CheckedItems is a live view of the list box, not a copy, so what it holds follows the
        /// checked state at the moment it is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCheckedItems(object sender)
        {
            return ((CheckedListBox)sender).CheckedItems;
        }

        /// <summary>
        /// This expects the collection returned by GetCheckedItems, so the two calls run in that
        /// order. The enumerator starts before the first item and needs MoveNext before Current is
        /// read. With no checked items, the first MoveNext returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCheckedItemsEnumerator(object sender)
        {
            return ((CheckedListBox.CheckedItemCollection)sender).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem32()
        {
            return ResourceStore.MainTable.Item32();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem33()
        {
            return ResourceStore.MainTable.Item33();
        }

        /// <summary>
        /// AcceptChanges ends any edit in progress and replaces the row's original values with its
        /// current ones, which sets RowState to Unchanged. A row marked Deleted becomes Detached
        /// and leaves its table. After this, a DataAdapter update no longer sees the change, so any
        /// save of the row has to run before this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AcceptRowChanges(object sender)
        {
            ((System.Data.DataRow)sender).AcceptChanges();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem34()
        {
            return ResourceStore.MainTable.Item34();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem35()
        {
            return ResourceStore.MainTable.Item35();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem36()
        {
            return ResourceStore.MainTable.Item36();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem37()
        {
            return ResourceStore.MainTable.Item37();
        }

        /// <summary>
        /// The seven frmUpdateFansInfo setters from here down cast value to string before
        /// assigning. Null passes through. A non-string throws before the assignment, so the
        /// property keeps its old value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansHeadImg(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).HeadImg = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansNickName(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).NickName = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansRemarkName(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).RemarkName = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansMobile(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).Mobile = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansWXCode(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).WXCode = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansRemark(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).Remark = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFansAge(object sender, object value)
        {
            ((frmUpdateFansInfo)sender).Age = ((string)(value));
        }

        /// <summary>
        /// The matching frmUpdateFansInfo getters return the string property typed as object, and
        /// the caller casts it back. A sender of another type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansRemarkName(object sender)
        {
            return ((frmUpdateFansInfo)sender).RemarkName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansMobile(object sender)
        {
            return ((frmUpdateFansInfo)sender).Mobile;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansWXCode(object sender)
        {
            return ((frmUpdateFansInfo)sender).WXCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansRemark(object sender)
        {
            return ((frmUpdateFansInfo)sender).Remark;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansAge(object sender)
        {
            return ((frmUpdateFansInfo)sender).Age;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansHeadImg(object sender)
        {
            return ((frmUpdateFansInfo)sender).HeadImg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFansNickName(object sender)
        {
            return ((frmUpdateFansInfo)sender).NickName;
        }

        /// <summary>
        /// The string cast happens here, before CheckUserID is called, so a non-string value fails
        /// in this wrapper rather than inside CheckData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CheckUserId(object value)
        {
            return CheckData.CheckUserID(((string)(value)));
        }

        /// <summary>
        /// The ChangeCname setters cast value to string like the frmUpdateFansInfo ones, and the
        /// two getters after them return those properties as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisitorName(object sender, object value)
        {
            ((ChangeCname)sender).VisitorName = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVisitorNote(object sender, object value)
        {
            ((ChangeCname)sender).VisitorNote = ((string)(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitorName(object sender)
        {
            return ((ChangeCname)sender).VisitorName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitorNote(object sender)
        {
            return ((ChangeCname)sender).VisitorNote;
        }

        /// <summary>
        /// AuxTable has its own numbering that starts again at 1, so GetAuxItem1 and GetMainItem1
        /// reach different tables despite the shared number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAuxItem1()
        {
            return ResourceStore.AuxTable.Item1();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAuxItem2()
        {
            return ResourceStore.AuxTable.Item2();
        }

        /// <summary>
        /// Only the sender is cast here; the bool value is assigned as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCannInvite(object sender, bool value)
        {
            ((InviteForm)sender).CannInvite = value;
        }

        /// <summary>
        /// ArrayList.IndexOf compares with Equals and returns the first matching index, or -1 if
        /// none matches. Boxed numbers therefore match by value: searching a boxed 7 in a list
        /// holding 3 and 7 gives 1. A null value finds the first null element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfItem(object sender, object value)
        {
            return ((System.Collections.ArrayList)sender).IndexOf(value);
        }

        /// <summary>
        /// A null key throws ArgumentNullException. The check is needed because the indexer in
        /// GetHashtableValue returns null both for a missing key and for a key stored with a null
        /// value, and only ContainsKey tells those two cases apart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HashtableContainsKey(object sender, object key)
        {
            return ((System.Collections.Hashtable)sender).ContainsKey(key);
        }

        /// <summary>
        /// A key that is not present gives null rather than an exception, while a null key throws
        /// ArgumentNullException. The result is the stored object, typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHashtableValue(object sender, object key)
        {
            return ((System.Collections.Hashtable)sender)[key];
        }

        /// <summary>
        /// GetMainItem38 through GetMainItem43 follow the same one-to-one pairing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem38()
        {
            return ResourceStore.MainTable.Item38();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem39()
        {
            return ResourceStore.MainTable.Item39();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem40()
        {
            return ResourceStore.MainTable.Item40();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem41()
        {
            return ResourceStore.MainTable.Item41();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem42()
        {
            return ResourceStore.MainTable.Item42();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem43()
        {
            return ResourceStore.MainTable.Item43();
        }

        /// <summary>
        /// This sets CanSend on a CannURL, while the next method sets CannSend on a SendFile. The
        /// property names differ as written, and passing one form to the other's wrapper throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUrlCanSend(object sender, bool value)
        {
            ((CannURL)sender).CanSend = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFileCannSend(object sender, bool value)
        {
            ((SendFile)sender).CannSend = value;
        }

        /// <summary>
        /// GetMainItem44 through GetMainItem49 follow the same pairing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem44()
        {
            return ResourceStore.MainTable.Item44();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem45()
        {
            return ResourceStore.MainTable.Item45();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem46()
        {
            return ResourceStore.MainTable.Item46();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem47()
        {
            return ResourceStore.MainTable.Item47();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem48()
        {
            return ResourceStore.MainTable.Item48();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem49()
        {
            return ResourceStore.MainTable.Item49();
        }

        /// <summary>
        /// ServerTable is a third table with its own numbering from 1 to 4. Its wrappers sit
        /// between MainTable entries, but the two sequences do not affect each other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerItem1()
        {
            return ResourceStore.ServerTable.Item1();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem50()
        {
            return ResourceStore.MainTable.Item50();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem51()
        {
            return ResourceStore.MainTable.Item51();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerItem2()
        {
            return ResourceStore.ServerTable.Item2();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerItem3()
        {
            return ResourceStore.ServerTable.Item3();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerItem4()
        {
            return ResourceStore.ServerTable.Item4();
        }

        /// <summary>
        /// The value is cast to string before ChecKServerUrl is called, so a non-string throws
        /// here. The method name keeps the capitalisation used by CheckData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CheckServerUrl(object value)
        {
            return CheckData.ChecKServerUrl(((string)(value)));
        }

        /// <summary>
        /// GetMainItem52 through GetMainItem54 close the MainTable sequence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem52()
        {
            return ResourceStore.MainTable.Item52();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem53()
        {
            return ResourceStore.MainTable.Item53();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainItem54()
        {
            return ResourceStore.MainTable.Item54();
        }

        /// <summary>
        /// Assigning Checked sets CheckState to Checked or Unchecked. When the value actually
        /// changes, CheckedChanged handlers run synchronously inside this call. As with the other
        /// control wrappers, the call belongs on the thread that owns the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object sender, bool value)
        {
            ((CheckBox)sender).Checked = value;
        }

        /// <summary>
        /// Checked is true for the Indeterminate state as well as for Checked. Code that must tell
        /// those two apart has to read CheckState instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCheckBoxChecked(object sender)
        {
            return ((CheckBox)sender).Checked;
        }
    }
}
