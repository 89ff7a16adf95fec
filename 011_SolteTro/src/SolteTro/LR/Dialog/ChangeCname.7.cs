/*
 * Static pass-through helpers for the ChangeCname form: nearly every method takes its arguments as
 * object, casts them to the concrete type the call needs, performs one property access or method
 * call, and returns the result. None of them touch fields of the class or share state, so they can
 * be called in any order. The only ordering comes from the wrapped APIs, such as a
 * BackgroundWorker carrying the RunWorkerAsync argument into DoWork and the DoWork result into the
 * completion event. Every method carries NoInlining, so each stays a separate call frame. A wrong
 * argument type fails at the cast with InvalidCastException before the wrapped member runs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using SolteTro.Public;
using DrameVik;

namespace SolteTro.LR.Dialog
{
	public partial class ChangeCname : Form
	{
		/// <summary>
		/// Passing an object that is not a Settings instance throws InvalidCastException, and null
		/// throws NullReferenceException when the property is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLanguage(object a)
		{
			return ((global::SolteTro.LR.Properties.Settings)a).lng;
		}

		/// <summary>
		/// Forwards its argument untouched and returns whatever the called method produces; no cast
		/// happens here, so any type checking is left to the callee.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveCulture(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);
		}

		/// <summary>
		/// Assigning CurrentUICulture changes which satellite resources ResourceManager lookups
		/// pick, for that thread only; b must already be a CultureInfo, so a culture name string
		/// fails at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentUICulture(object a, object b)
		{
			((Thread)a).CurrentUICulture = (CultureInfo)b;
		}

		/// <summary>
		/// Uses the string == operator, which compares characters ordinally, treats two nulls as
		/// equal and null versus "" as unequal; a non-string argument throws at the cast instead of
		/// being compared by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			return (string)a == (string)b;
		}

		/// <summary>
		/// GetWorkArgument, SetWorkResult and GetCompletedResult form the BackgroundWorker
		/// hand-off: the value given to RunWorkerAsync shows up here inside DoWork, and what
		/// SetWorkResult stores surfaces in the completion event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a)
		{
			return ((DoWorkEventArgs)a).Argument;
		}

		/// <summary>
		/// The stored value is what RunWorkerCompletedEventArgs.Result later returns, unless DoWork
		/// threw or was cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b)
		{
			((DoWorkEventArgs)a).Result = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncode(object a)
		{
			return HttpUtility.UrlEncode((string)a);
		}

		/// <summary>
		/// The object[] overload of string.Concat turns each element into text with ToString and
		/// treats null as empty, so ("id=", 42, null) gives "id=42".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a, object b, object c)
		{
			return string.Concat(new object[] { a, b, c });
		}

		/// <summary>
		/// Writes b followed by the writer's NewLine; without WriterFlush afterwards the text may
		/// stay in the writer's buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriterWriteLine(object a, object b)
		{
			((TextWriter)a).WriteLine((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriterFlush(object a)
		{
			((TextWriter)a).Flush();
		}

		/// <summary>
		/// Both arguments are cast to Stream and ZipClass's bool answer is returned unchanged;
		/// which stream is read and which is written follows ZipClass's parameter order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompressStream(object a, object b)
		{
			return ZipClass.CompressStream((Stream)a, (Stream)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object a, int value)
		{
			((wwHttp)a).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object a, bool value)
		{
			((wwHttp)a).KeepAlive = value;
		}

		/// <summary>
		/// b is passed as the string name and c as the Stream, and the bool from AddPostZipFile is
		/// returned as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AddPostZipFile(object a, object b, object c)
		{
			return ((wwHttp)a).AddPostZipFile((string)b, (Stream)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostKey(object a, object b, object c)
		{
			((wwHttp)a).AddPostKey((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuntimeValue()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();
		}

		/// <summary>
		/// Unlike ConcatObjects this binds the three-string overload, so every argument must be a
		/// string or null; null parts add nothing, e.g. ("a", null, "b") gives "ab".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrl(object a, object b)
		{
			return ((wwHttp)a).GetUrl((string)b);
		}

		/// <summary>
		/// CancellationPending becomes true only after CancelAsync on the worker; DoWork code polls
		/// it and then calls SetCancel to report the stop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a)
		{
			return ((BackgroundWorker)a).CancellationPending;
		}

		/// <summary>
		/// Setting Cancel on a DoWorkEventArgs makes the completion event report Cancelled, which
		/// IsCancelled reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		/// <summary>
		/// HasHttpError and GetHttpErrorMessage read the Error flag and ErrorMsg text of the same
		/// wwHttp instance they are given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object a)
		{
			return ((wwHttp)a).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object a)
		{
			return ((wwHttp)a).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object a)
		{
			return ((wwHttp)a).Headers;
		}

		/// <summary>
		/// NameValueCollection returns null for an absent key and joins several values stored under
		/// one key with commas, so callers must handle null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object a, object b)
		{
			return ((NameValueCollection)a)[(string)b];
		}

		/// <summary>
		/// Accepts any object without casting and returns CheckData.Check_Int's int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a)
		{
			return CheckData.Check_Int(a);
		}

		/// <summary>
		/// Casts 24 object arguments to string and passes them, together with id, categoryid and
		/// category1id, to ContactsFrm.AddContactToLocalDB in the same positional order; any
		/// non-string, non-null value throws InvalidCastException before that call starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddContactToLocalDB(int id, object a, object b, object c, object d, object e, object f, object g, object i, object k, object m, object o, object p, object r, object s, object t, object v, object x, int categoryid, object y, object @as, int category1id, object at, object av, object bm, object by, object cx)
		{
			ContactsFrm.AddContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)f, (string)g, (string)i, (string)k, (string)m, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, (string)x, categoryid, (string)y, (string)@as, category1id, (string)at, (string)av, (string)bm, (string)by, (string)cx);
		}

		/// <summary>
		/// Same shape as AddContactToLocalDB but with 23 strings, ending at by; the parameter order
		/// must stay aligned with UpdteContactToLocalDB because every string is matched by
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateContactInLocalDB(int id, object a, object b, object c, object d, object e, object f, object g, object i, object k, object m, object o, object p, object r, object s, object t, object v, object x, int categoryid, object y, object @as, int category1id, object at, object av, object bm, object by)
		{
			ContactsFrm.UpdteContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)f, (string)g, (string)i, (string)k, (string)m, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, (string)x, categoryid, (string)y, (string)@as, category1id, (string)at, (string)av, (string)bm, (string)by);
		}

		/// <summary>
		/// Returns whatever SetWorkResult stored, or null if nothing has been stored yet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkResult(object a)
		{
			return ((DoWorkEventArgs)a).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteContactFromLocalDB(int id)
		{
			ContactsFrm.DeleteContactToLocalDB(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlStream(object a, object b)
		{
			return ((wwHttp)a).GetUrlStream((string)b);
		}

		/// <summary>
		/// b must be a StreamReader; a plain Stream fails the cast before jieya_Stream is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecompressStream(object a, object b, bool noz)
		{
			return ((wwHttp)a).jieya_Stream((StreamReader)b, noz);
		}

		/// <summary>
		/// Stream.Length throws NotSupportedException on streams that cannot seek.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SaveDatesToLocalDB(object a)
		{
			return ContactsFrm.SaveDatesToLocalDB((Stream)a);
		}

		/// <summary>
		/// long.Parse uses the current culture and throws FormatException for text like "12a",
		/// OverflowException past 9223372036854775807 and ArgumentNullException for null; "1234"
		/// gives 1234.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long ParseLong(object a)
		{
			return long.Parse((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UpdateLoadTick(long updatetimetick)
		{
			return ContactsFrm.UpdateLoadTick(updatetimetick);
		}

		/// <summary>
		/// Forwards the two strings to jiami.Encrypt in the order given and returns its result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Encrypt(object a, object b)
		{
			return jiami.Encrypt((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLoginName(object a)
		{
			return ((global::SolteTro.LR.Properties.Settings)a).loginname;
		}

		/// <summary>
		/// Any IDisposable is accepted; null throws NullReferenceException rather than being
		/// skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a)
		{
			((IDisposable)a).Dispose();
		}

		/// <summary>
		/// The object[] overload turns null into empty text and other values into ToString output,
		/// so ("n", 5) yields "n5".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object a, object b)
		{
			return string.Concat(new object[] { a, b });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebug(object a)
		{
			MyDeBug.debug((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		/// <summary>
		/// Closing a StreamReader also closes the stream underneath it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}

		/// <summary>
		/// Check this flag and GetCompletedError before calling GetCompletedResult, because reading
		/// Result on a cancelled or failed run throws instead of returning a value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a)
		{
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedError(object a)
		{
			return ((AsyncCompletedEventArgs)a).Error;
		}

		/// <summary>
		/// The box is shown without an owner window; ShowOwnedMessage passes one explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedResult(object a)
		{
			return ((RunWorkerCompletedEventArgs)a).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText1()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText2()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.ohVSJusObKo();
		}

		/// <summary>
		/// The string overload of StartsWith compares using current-culture rules rather than
		/// ordinally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWith(object a, object b)
		{
			return ((string)a).StartsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText3()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.UswSJT4w6Ag();
		}

		/// <summary>
		/// With RemoveEmptyEntries, empty pieces are dropped: "a,,b" split on ',' gives {"a","b"},
		/// while None gives {"a","","b"}.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByChars(object a, object b, StringSplitOptions c)
		{
			return ((string)a).Split((char[])b, c);
		}

		/// <summary>
		/// Each call returns a fresh random version 4 Guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// b is a regular-expression pattern and c a replacement in which $1 or ${name} insert
		/// captured groups, so a literal dollar sign in c must be written $$.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplace(object a, object b, object c)
		{
			return Regex.Replace((string)a, (string)b, (string)c);
		}

		/// <summary>
		/// Follows the same empty-entry rule as SplitByChars but splits on whole-string separators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitByStrings(object a, object b, StringSplitOptions c)
		{
			return ((string)a).Split((string[])b, c);
		}

		/// <summary>
		/// Returns the same StringBuilder instance, so calls can be chained; a null string appends
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendText(object a, object b)
		{
			return ((StringBuilder)a).Append((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOwner(object a)
		{
			return ((Form)a).Owner;
		}

		/// <summary>
		/// Keys are matched by Equals and GetHashCode; a null key throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContains(object a, object b)
		{
			return ((Hashtable)a).Contains(b);
		}

		/// <summary>
		/// The indexer overwrites an existing entry, whereas HashtableAdd throws ArgumentException
		/// when the key is already present; both throw for a null key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableSet(object a, object b, object c)
		{
			((Hashtable)a)[b] = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableAdd(object a, object b, object c)
		{
			((Hashtable)a).Add(b, c);
		}

		/// <summary>
		/// Returns -1 when b is absent and 0 when b is empty; c decides case and culture handling,
		/// e.g. OrdinalIgnoreCase finds "AB" in "xab" at index 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfString(object a, object b, StringComparison c)
		{
			return ((string)a).IndexOf((string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText4()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.x8MSH9fZ1dp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText5()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.Q2RSJJ4VCOx();
		}

		/// <summary>
		/// Disabling a container also disables every child control inside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}

		/// <summary>
		/// UseWaitCursor set on a control applies to its child controls as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText1()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.RndEHbNYXx7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText2()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.GqTEJGGNOak();
		}

		/// <summary>
		/// a is the owner window, so the box is modal to that window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowOwnedMessage(object a, object b)
		{
			return MessageBox.Show((IWin32Window)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText3()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.sTMEJutS2ni();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText4()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.on0EJQ3rYLa();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText5()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.QvQEHOPeoso();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText6()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.EBCEHDp88rD();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPatternText1()
		{
			return RQXtOMQTorbGT8c4ulU.HiC0w2QsBwybyhhbvDt.hmaS9fQxCZI();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPatternText2()
		{
			return RQXtOMQTorbGT8c4ulU.HiC0w2QsBwybyhhbvDt.wAZS6qwsrvF();
		}

		/// <summary>
		/// Focus returns false when the control cannot take focus, for example when it is hidden or
		/// disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object a)
		{
			return ((Control)a).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfChar(object a, char b)
		{
			return ((string)a).IndexOf(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPatternText3()
		{
			return RQXtOMQTorbGT8c4ulU.HiC0w2QsBwybyhhbvDt.LoFS9ru7uwG();
		}

		/// <summary>
		/// Throws IndexOutOfRangeException when b is negative or not below the string's length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char CharAt(object a, int b)
		{
			return ((string)a)[b];
		}

		/// <summary>
		/// Replaces every occurrence; an empty b throws ArgumentException, and a null c removes the
		/// matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPatternText4()
		{
			return RQXtOMQTorbGT8c4ulU.HiC0w2QsBwybyhhbvDt.i73S9p5YuA0();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPatternText5()
		{
			return RQXtOMQTorbGT8c4ulU.HiC0w2QsBwybyhhbvDt.BaGS695Ub3J();
		}

		/// <summary>
		/// On a form shown with ShowDialog, setting DialogResult closes it and makes ShowDialog
		/// return that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogResult(object a, DialogResult b)
		{
			((Form)a).DialogResult = b;
		}

		/// <summary>
		/// For Ctrl+Shift+S, GetModifiers gives Control | Shift and GetKeyCode gives S, so a
		/// shortcut check needs both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetModifiers(object a)
		{
			return ((KeyEventArgs)a).Modifiers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Keys GetKeyCode(object a)
		{
			return ((KeyEventArgs)a).KeyCode;
		}

		/// <summary>
		/// Accepts any TextBoxBase, so TextBox and RichTextBox both work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SelectAllText(object a)
		{
			((TextBoxBase)a).SelectAll();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText7()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.VXJEJnOGdUV();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetContactInfoById(object a)
		{
			return ContactsFrm.ContactInfoid1((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetContactInfoByCid(object a)
		{
			return ContactsFrm.ContactInfocid((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckPurview(SetOperatorFrm.operatorkind k)
		{
			return PublicData.CheckPurview(k);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
		}

		/// <summary>
		/// The handle returned by ResolveTypeHandle can be turned into a Type here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLength(object a)
		{
			return ((string)a).Length;
		}

		/// <summary>
		/// b is the start index and c the count: ("abcdef", 2, 3) gives "cde", and b + c past the
		/// length throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Substring(object a, int b, int c)
		{
			return ((string)a).Substring(b, c);
		}

		/// <summary>
		/// A missing key returns null instead of throwing, so a null result looks the same as a
		/// stored null value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HashtableGet(object a, object b)
		{
			return ((Hashtable)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIndexedText(int a)
		{
			return tTdUxLQWZi6OJ7BYYqf.QFksVPQPYM1rNq6qdtX.nIDEkKSHuJt(a);
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still running, which
		/// IsWorkerBusy lets callers check first; b becomes the DoWork argument that
		/// GetWorkArgument reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerAsync(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowOfView(object a)
		{
			return ((DataRowView)a).Row;
		}

		/// <summary>
		/// The column-name indexer throws ArgumentException for an unknown column and returns
		/// DBNull.Value, not null, for an empty field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowField(object a, object b)
		{
			return ((DataRow)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatTable(object a)
		{
			return ((ODS)a).Chattb;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindChatBySession(object a, object b)
		{
			return ((ODS.ChattbDataTable)a).FindBysessionid((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecode(object a)
		{
			return HttpUtility.UrlDecode((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMessageText8()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.mJJEJAOXGS2();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedItem(object a, object b)
		{
			((ComboBox)a).SelectedItem = b;
		}

		/// <summary>
		/// Blocks until the form closes and returns the DialogResult it was closed with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogOf(object a)
		{
			return ((Form)a).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a)
		{
			return ((BackgroundWorker)a).IsBusy;
		}

		/// <summary>
		/// Works for any ListControl, such as ComboBox or ListBox; -1 means nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object a)
		{
			return ((ListControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object a)
		{
			return ((ComboBox)a).SelectedItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCategoryTable()
		{
			return ContactsFrm.CategoryTb;
		}
	}
}
