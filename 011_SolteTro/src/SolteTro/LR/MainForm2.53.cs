/*
 * Gives the rest of the program a flat set of static entry points, each taking its arguments as
 * object, casting them to the concrete type and doing one comparison, call or property access.
 * Callers can hold everything as object and rely on these methods to restore the type. A wrong
 * type fails with InvalidCastException inside the wrapper. A null target passes the cast and then
 * fails with NullReferenceException on the member access. NoInlining keeps every wrapper in its
 * own call frame rather than merging it into the caller, and the two nested structs carry small
 * data records.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
		/// <summary>
		/// Returns whatever item 01 of the ResourcesA store produces, still typed as object, so the
		/// caller must cast it to the type it expects; the other GetResource methods below follow
		/// the same pattern for their own store letter and item number.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA01()
		{
			return ResourcesA.Store.Item01();
		}

		/// <summary>
		/// The (string) cast lets null through, so a null argument reaches
		/// CheckData.CheckUserDataTxt unchanged, while any non-string object throws
		/// InvalidCastException here before the check runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CheckUserDataText(object text)
		{
			return CheckData.CheckUserDataTxt((string)text);
		}

		/// <summary>
		/// Reads the static CategoryTb member of Frm_MyContacts with no dialog instance needed, so
		/// the result is whatever that member holds at the moment of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetContactCategoryTable()
		{
			return SolteTro.LR.Dialog.Frm_MyContacts.CategoryTb;
		}

		/// <summary>
		/// ItemArray builds a new object[] of the row's column values in column order, so writing
		/// into the returned array does not change the row; edits have to go back through the
		/// DataRow itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRowItemArray(object row)
		{
			return ((System.Data.DataRow)row).ItemArray;
		}

		/// <summary>
		/// Same static read as GetContactCategoryTable, but of ServiceTypeTb.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetContactServiceTypeTable()
		{
			return SolteTro.LR.Dialog.Frm_MyContacts.ServiceTypeTb;
		}

		/// <summary>
		/// Inclusive comparison, so equal values return true: first 10:00 and second 10:00 gives
		/// true, first 09:59 gives false. DateTime comparison looks only at ticks and ignores Kind,
		/// so a local and a UTC value with the same clock reading compare equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsDateOnOrAfter(DateTime first, DateTime second)
		{
			return first >= second;
		}

		/// <summary>
		/// Pairs with AddImage below: after a clear, new images get indexes from 0 again, so three
		/// AddImage calls give indexes 0, 1 and 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearImages(object images)
		{
			((ImageList.ImageCollection)images).Clear();
		}

		/// <summary>
		/// Appends one image at the end of the collection; the (Image) cast throws
		/// InvalidCastException for any other object type before anything is added.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddImage(object images, object image)
		{
			((ImageList.ImageCollection)images).Add((Image)image);
		}

		/// <summary>
		/// No caching happens here: every call goes to ResourcesA.Store.Item02 again, so any cost
		/// or side effect of that call repeats on each call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA02()
		{
			return ResourcesA.Store.Item02();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA03()
		{
			return ResourcesA.Store.Item03();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA04()
		{
			return ResourcesA.Store.Item04();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA05()
		{
			return ResourcesA.Store.Item05();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA06()
		{
			return ResourcesA.Store.Item06();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA07()
		{
			return ResourcesA.Store.Item07();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA08()
		{
			return ResourcesA.Store.Item08();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA09()
		{
			return ResourcesA.Store.Item09();
		}

		/// <summary>
		/// Calls the static Getdowntick of Frm_MyContacts and hands its result back as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetContactDownTick()
		{
			return SolteTro.LR.Dialog.Frm_MyContacts.Getdowntick();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA10()
		{
			return ResourcesA.Store.Item10();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA11()
		{
			return ResourcesA.Store.Item11();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA12()
		{
			return ResourcesA.Store.Item12();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA13()
		{
			return ResourcesA.Store.Item13();
		}

		/// <summary>
		/// The object must be a System.IO.Stream or the cast throws; this wrapper neither reads nor
		/// disposes the stream, so all handling of it happens in SaveDatesToLocalDB.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object SaveMaliciousVisitorDates(object stream)
		{
			return SolteTro.LR.feydj.Frm_MaliciousVisitors.SaveDatesToLocalDB((System.IO.Stream)stream);
		}

		/// <summary>
		/// ResourcesB keeps its own item numbering, so GetResourceB01 and GetResourceA01 read
		/// different stores even though both ask for item 01.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB01()
		{
			return ResourcesB.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB02()
		{
			return ResourcesB.Store.Item02();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceC01()
		{
			return ResourcesC.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB03()
		{
			return ResourcesB.Store.Item03();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB04()
		{
			return ResourcesB.Store.Item04();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB05()
		{
			return ResourcesB.Store.Item05();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB06()
		{
			return ResourcesB.Store.Item06();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB07()
		{
			return ResourcesB.Store.Item07();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB08()
		{
			return ResourcesB.Store.Item08();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceD01()
		{
			return ResourcesD.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceD02()
		{
			return ResourcesD.Store.Item02();
		}

		/// <summary>
		/// Shows a modal box with an OK button and blocks the calling thread until it is closed;
		/// the DialogResult is passed back to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowMessage(object text, object caption)
		{
			return System.Windows.Forms.MessageBox.Show((string)text, (string)caption);
		}

		/// <summary>
		/// Nothing is returned, so the caller learns that DelSite failed only through an exception
		/// it throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DeleteSite(object siteId)
		{
			SolteTro.LR.MultiSite.SiteMangeData.DelSite((string)siteId);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceE01()
		{
			return ResourcesE.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceE02()
		{
			return ResourcesE.Store.Item02();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceF01()
		{
			return ResourcesF.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceF02()
		{
			return ResourcesF.Store.Item02();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceF03()
		{
			return ResourcesF.Store.Item03();
		}

		/// <summary>
		/// Forwards to MainForm2's static ReStartHook, so it can be reached through the same
		/// wrapper style as the other calls here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CallReStartHook()
		{
			ReStartHook();
		}

		/// <summary>
		/// OwnedForms lists the forms this form owns at the time of the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOwnedForms(object form)
		{
			return ((System.Windows.Forms.Form)form).OwnedForms;
		}

		/// <summary>
		/// ContainsFocus is true when the control or any of its children has focus, unlike
		/// IsControlFocused below, which checks only the control itself; a panel holding a focused
		/// text box gives true here and false there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ControlContainsFocus(object control)
		{
			return ((System.Windows.Forms.Control)control).ContainsFocus;
		}

		/// <summary>
		/// Moves the control to the top of its parent's z-order, which also puts it at index 0 of
		/// the parent's Controls collection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BringControlToFront(object control)
		{
			((System.Windows.Forms.Control)control).BringToFront();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsControlFocused(object control)
		{
			return ((System.Windows.Forms.Control)control).Focused;
		}

		/// <summary>
		/// Returns false when focus cannot be set, for example when the control is hidden or
		/// disabled so CanFocus is false; true means the focus request succeeded.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((System.Windows.Forms.Control)control).Focus();
		}

		/// <summary>
		/// Activate makes the form the active one when the application is in the foreground; when
		/// another application is active, Windows only flashes the form's taskbar button.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object form)
		{
			((System.Windows.Forms.Form)form).Activate();
		}

		/// <summary>
		/// Reading Handle creates the native window on first access if it does not exist yet, so
		/// calling this on a control that was never shown forces handle creation on the calling
		/// thread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IntPtr GetControlHandle(object control)
		{
			return ((System.Windows.Forms.Control)control).Handle;
		}

		/// <summary>
		/// Plain value comparison of two native handles, as returned by GetControlHandle;
		/// IntPtr.Zero equals IntPtr.Zero, so two zero handles also count as equal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool HandlesEqual(IntPtr first, IntPtr second)
		{
			return first == second;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA14()
		{
			return ResourcesA.Store.Item14();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceA15()
		{
			return ResourcesA.Store.Item15();
		}

		/// <summary>
		/// DateTimePicker.Value throws ArgumentOutOfRangeException when the value is earlier than
		/// MinDate or later than MaxDate, and setting it raises ValueChanged only when the value
		/// actually differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPickerValue(object picker, DateTime value)
		{
			((System.Windows.Forms.DateTimePicker)picker).Value = value;
		}

		/// <summary>
		/// Unlike the other resource getters, the G store takes an index and this wrapper passes it
		/// on unchecked, so the valid range is decided by ResourcesG.Store.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceG01(int index)
		{
			return ResourcesG.Store.Item01(index);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceG02(int index)
		{
			return ResourcesG.Store.Item02(index);
		}

		/// <summary>
		/// Because of the (string) cast, a null name reaches VisitorName as null, while a
		/// non-string throws before the property is touched.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVisitorName(object dialog, object name)
		{
			((SolteTro.LR.Dialog.frmViewNameNote)dialog).VisitorName = (string)name;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVisitorNote(object dialog, object note)
		{
			((SolteTro.LR.Dialog.frmViewNameNote)dialog).VisitorNote = (string)note;
		}

		/// <summary>
		/// Reads boolAttackCID from a gongji instance; this and the wrappers below give callers
		/// that hold the object as object typed access to its flag, kind, alert and url members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetAttackCid(object attack)
		{
			return ((SolteTro.LR.feydj.gongji)attack).boolAttackCID;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAttackKind(object attack)
		{
			return ((SolteTro.LR.feydj.gongji)attack).gongji_Kind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAttackAlert(object attack)
		{
			return ((SolteTro.LR.feydj.gongji)attack).gongji_Alert;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAttackUrl(object attack)
		{
			return ((SolteTro.LR.feydj.gongji)attack).gongji_Url;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB09()
		{
			return ResourcesB.Store.Item09();
		}

		/// <summary>
		/// SetAttackIp writes boolAttackIP, which has no matching getter among these wrappers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAttackIp(object attack, bool value)
		{
			((SolteTro.LR.feydj.gongji)attack).boolAttackIP = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAttackCid(object attack, bool value)
		{
			((SolteTro.LR.feydj.gongji)attack).boolAttackCID = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAttackAlert(object attack, object alert)
		{
			((SolteTro.LR.feydj.gongji)attack).gongji_Alert = (string)alert;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAttackKind(object attack, object kind)
		{
			((SolteTro.LR.feydj.gongji)attack).gongji_Kind = (string)kind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAttackUrl(object attack, object url)
		{
			((SolteTro.LR.feydj.gongji)attack).gongji_Url = (string)url;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EditAttackInfo(object attack)
		{
			((SolteTro.LR.feydj.gongji)attack).EditGongjiInfo();
		}

		/// <summary>
		/// Writes EnableIP on a CancelAttack object; with the next three setters it covers four
		/// separate flags, and GetCancelIp and GetCancelCid further down read back two of them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelEnableIp(object cancel, bool value)
		{
			((SolteTro.LR.feydj.CancelAttack)cancel).EnableIP = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelIp(object cancel, bool value)
		{
			((SolteTro.LR.feydj.CancelAttack)cancel).CancelIP = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelEnableCid(object cancel, bool value)
		{
			((SolteTro.LR.feydj.CancelAttack)cancel).EnableCID = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCancelCid(object cancel, bool value)
		{
			((SolteTro.LR.feydj.CancelAttack)cancel).CancelCID = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB10()
		{
			return ResourcesB.Store.Item10();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceB11()
		{
			return ResourcesB.Store.Item11();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetCancelIp(object cancel)
		{
			return ((SolteTro.LR.feydj.CancelAttack)cancel).CancelIP;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool GetCancelCid(object cancel)
		{
			return ((SolteTro.LR.feydj.CancelAttack)cancel).CancelCID;
		}

		/// <summary>
		/// Casts to HtmlEdit2 and passes the text to InputText; a null text arrives as null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InputEditorText(object editor, object text)
		{
			((HtmlEdit2)editor).InputText((string)text);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceH01()
		{
			return ResourcesH.Store.Item01();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceF04()
		{
			return ResourcesF.Store.Item04();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceF05()
		{
			return ResourcesF.Store.Item05();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceD03()
		{
			return ResourcesD.Store.Item03();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceD04()
		{
			return ResourcesD.Store.Item04();
		}

		/// <summary>
		/// If param holds anything other than a CRM.ClientInFoParam, the cast throws before the API
		/// is reached.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowClientInfo(object param)
		{
			CRM.Common.API.ShowClientInFo((CRM.ClientInFoParam)param);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowClientInfoSelectQuick()
		{
			CRM.Common.API.ShowClientInFoSelectQuick();
		}

		/// <summary>
		/// Assigning a Properties.Settings property changes only the in-memory value; it reaches
		/// the user's settings file only when Save is called on that settings object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetChatlistFilterHideNoMsg(object settings, int value)
		{
			((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideNoMsg = value;
		}

		/// <summary>
		/// OpenSubKey returns null when the named subkey does not exist, so callers must check the
		/// result; writable true asks for write access and throws SecurityException when that is
		/// denied.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object OpenRegistrySubKey(object key, object name, bool writable)
		{
			return ((Microsoft.Win32.RegistryKey)key).OpenSubKey((string)name, writable);
		}

		/// <summary>
		/// GetValue returns null when the name is absent; otherwise the object's type follows the
		/// value kind, for example a string for REG_SZ and an int for REG_DWORD.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRegistryValue(object key, object name)
		{
			return ((Microsoft.Win32.RegistryKey)key).GetValue((string)name);
		}

		/// <summary>
		/// Unlike GetValue, GetValueKind throws IOException when the name does not exist, so
		/// testing with GetRegistryValue first avoids that exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Microsoft.Win32.RegistryValueKind GetRegistryValueKind(object key, object name)
		{
			return ((Microsoft.Win32.RegistryKey)key).GetValueKind((string)name);
		}

		/// <summary>
		/// Process.Start returns null when no new process was started, for example when an existing
		/// process was reused; otherwise it returns a Process object the caller can dispose.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName, object arguments)
		{
			return System.Diagnostics.Process.Start((string)fileName, (string)arguments);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceI01()
		{
			return ResourcesI.Store.Item01();
		}

		/// <summary>
		/// Same in-memory-only assignment as SetChatlistFilterHideNoMsg, for the ChatlistFilter
		/// setting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetChatlistFilter(object settings, int value)
		{
			((SolteTro.LR.Properties.Settings)settings).ChatlistFilter = value;
		}

		/// <summary>
		/// ShowDialog blocks until the form closes and returns its DialogResult; owner must
		/// implement IWin32Window or the cast throws, a null owner is accepted, and calling this on
		/// a form that is already visible throws InvalidOperationException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowFormDialog(object form, object owner)
		{
			return ((System.Windows.Forms.Form)form).ShowDialog((System.Windows.Forms.IWin32Window)owner);
		}

		/// <summary>
		/// Pairs an icon name with its text; as a struct it is copied on assignment, so changing a
		/// copy leaves the original unchanged, and default(IconInfo) has both fields null.
		/// </summary>
		protected struct IconInfo
		{
			public string IconName;

			public string IconText;
		}

		/// <summary>
		/// Copying this struct copies the Hashtable reference, so every copy shares one table; in
		/// default(NSendData) both fields are null, so smailpic has to be created before it is
		/// used.
		/// </summary>
		public struct NSendData
		{
			public string html;

			public Hashtable smailpic;
		}
	}
}
