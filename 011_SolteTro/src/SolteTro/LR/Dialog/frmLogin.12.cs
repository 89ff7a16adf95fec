/*
 * Thin static wrappers for the login dialog, each taking loosely typed object arguments, casting
 * them to a concrete type and making exactly one call or property access. They cover the steps of
 * a login round trip: configuring a wwHttp request and reading its result, splitting and
 * URL-decoding a text response into a Hashtable, pushing the parsed values into Settings and
 * PublicData, writing cached data and log text to disk, and showing or closing dialogs. Every
 * wrapper carries NoInlining, so each stays a distinct call. A wrong runtime type surfaces as an
 * InvalidCastException at the cast inside the wrapper rather than at the caller.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.IPManager;
using SolteTro.LR.MultiSite;
using SolteTro.LR.Properties;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class frmLogin : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshControl(object control)
		{
			((Control)control).Refresh();
		}

		/// <summary>
		/// Error is null when the asynchronous operation finished without an exception, so a null
		/// result here means success.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object args)
		{
			return ((AsyncCompletedEventArgs)args).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object args)
		{
			// Reading Result rethrows: if the worker set Error, the getter throws a
			// TargetInvocationException wrapping it, and if the work was cancelled it throws
			// InvalidOperationException, so callers check Error and Cancelled first.
			return ((RunWorkerCompletedEventArgs)args).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue1()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.fGeSt80qtft();
		}

		/// <summary>
		/// Contains and Remove compare with Equals, so a different string instance with the same
		/// text still matches; Remove does nothing when the item is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ComboItemsContain(object items, object item)
		{
			return ((ComboBox.ObjectCollection)items).Contains(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ComboItemsRemove(object items, object item)
		{
			((ComboBox.ObjectCollection)items).Remove(item);
		}

		/// <summary>
		/// The result is negative, zero or positive; with ignoreCase true and the current culture,
		/// "abc" against "ABC" gives 0, so callers test for zero rather than a specific sign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object first, object second, bool ignoreCase)
		{
			return string.Compare((string)first, (string)second, ignoreCase);
		}

		/// <summary>
		/// The login name, password flags and auto-login assignments only change the in-memory
		/// Settings object; nothing reaches storage until SaveSettings runs afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLoginName(object settings, object value)
		{
			((Settings)settings).loginname = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSavePassword(object settings, bool value)
		{
			((Settings)settings).save_pwd = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoLogin(object settings, bool value)
		{
			((Settings)settings).auto_login = value;
		}

		/// <summary>
		/// Casting to SettingsBase rather than Settings lets any settings object be persisted
		/// through the same wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSettings(object settings)
		{
			((SettingsBase)settings).Save();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue2()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.giPStNl8bS9();
		}

		/// <summary>
		/// GetCurrentThread and SetUICulture are used together; the new UI culture only affects
		/// resource lookups made on that thread after the assignment, so controls already built
		/// keep their text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveValue(object value)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUICulture(object thread, object culture)
		{
			((Thread)thread).CurrentUICulture = (CultureInfo)culture;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object http, int value)
		{
			((wwHttp)http).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object http, bool value)
		{
			((wwHttp)http).KeepAlive = value;
		}

		/// <summary>
		/// Pairs are added one at a time to the request body; the value passed in is expected to be
		/// already encoded where needed, see UrlEncode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostKey(object http, object key, object value)
		{
			((wwHttp)http).AddPostKey((string)key, (string)value);
		}

		/// <summary>
		/// Spaces become '+' and reserved characters become percent escapes in UTF-8, so "a
		/// b&amp;c" becomes "a+b%26c"; a null input yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncode(object text)
		{
			return HttpUtility.UrlEncode((string)text);
		}

		/// <summary>
		/// Returns -1 when value does not occur and 0 when value is empty; with
		/// StringComparison.OrdinalIgnoreCase a search for "ok" in "RESULT=OK" returns 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object text, object value, StringComparison comparison)
		{
			return ((string)text).IndexOf((string)value, comparison);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlStream(object http, object url)
		{
			return ((wwHttp)http).GetUrlStream((string)url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object http)
		{
			return ((wwHttp)http).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object http)
		{
			return ((wwHttp)http).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetUseProxy(object settings)
		{
			return ((Settings)settings).UseProxy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue3()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.QHxStdgI2JR();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue4()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.ukbSIvmblO3();
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when start plus length passes the end; "abcdef" with
		/// start 2 and length 3 gives "cde".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringText(object text, int start, int length)
		{
			return ((string)text).Substring(start, length);
		}

		/// <summary>
		/// ToUpper uses the current culture's casing rules, which can differ from invariant casing
		/// for some letters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object text)
		{
			return ((string)text).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebResponse(object http)
		{
			return ((wwHttp)http).WebResponse;
		}

		/// <summary>
		/// For HttpWebResponse the value is -1 when the server sent no Content-Length header, so a
		/// negative result means unknown length rather than empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetContentLength(object response)
		{
			return ((WebResponse)response).ContentLength;
		}

		/// <summary>
		/// Adjacent separators produce empty entries: "a=1&amp;&amp;b=2" split on '&amp;' gives
		/// three items with an empty middle one, which callers must skip before splitting on '='.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		/// <summary>
		/// Contains is a key lookup; a null key throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContains(object table, object key)
		{
			return ((Hashtable)table).Contains(key);
		}

		/// <summary>
		/// Reverses UrlEncode, turning '+' back into a space and percent escapes into characters,
		/// so "a+b%26c" gives "a b&amp;c".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecode(object text)
		{
			return HttpUtility.UrlDecode((string)text);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, which is why
		/// HashtableContains is checked first when a response may repeat a name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableAdd(object table, object key, object value)
		{
			((Hashtable)table).Add(key, value);
		}

		/// <summary>
		/// Returns null once the reader is exhausted; a loop that reads lines stops on null, not on
		/// an empty string, since a blank line returns "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadLine(object reader)
		{
			return ((TextReader)reader).ReadLine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int HashtableCount(object table)
		{
			return ((Hashtable)table).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		/// <summary>
		/// Unlike Add, the indexer returns null for a missing key instead of throwing, so callers
		/// handle a null value for absent fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HashtableGet(object table, object key)
		{
			return ((Hashtable)table)[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double ToDouble(object value)
		{
			return CheckData.Check_Double(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt(object value)
		{
			return CheckData.Check_Int(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long ToLong(object value)
		{
			return CheckData.Check_Long(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReloadChatKind(object data, object value)
		{
			((PublicData)data).ReloadChatKind((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWeixinServer(object data, object value)
		{
			((PublicData)data).weixinserver = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWeixinServer(object data)
		{
			return ((PublicData)data).weixinserver;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWxMode(object data, int value)
		{
			((PublicData)data).wxmode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetYdlCid(object data, object value)
		{
			((PublicData)data).ydlcid = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetYdlServer(object data, object value)
		{
			((PublicData)data).ydlserver = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartYdlCheck(object data)
		{
			((PublicData)data).StartYDLCheck();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNoticeSetting(object data, object value)
		{
			((PublicData)data).SetNoticeSetting((string)value);
		}

		/// <summary>
		/// SiteidList is static, so the assigned list is shared by everything that reads
		/// SiteMangeData, not tied to this form instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSiteIdList(object value)
		{
			SiteMangeData.SiteidList = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReloadCityRelocation(object data, object value)
		{
			((PublicData)data).ReloadCityRelocation((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildKeywordTable(object value)
		{
			return Frm_Consumekeywords.BuildKeywordTb0((string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatListNodeShow(object settings)
		{
			return ((Settings)settings).ChatlistNode_Show;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChatListNodeShow(object settings, object value)
		{
			((Settings)settings).ChatlistNode_Show = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool InvokeCheck(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4 check)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.hyKEjVWYPkH(check);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue5()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.ihlSVNvbLmg();
		}

		/// <summary>
		/// Only placeholder {0} is filled; "Site {0}" with 12 gives "Site 12", and a format
		/// containing {1} throws FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object arg)
		{
			return string.Format((string)format, arg);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckPurview(SetOperatorFrm.operatorkind kind)
		{
			return PublicData.CheckPurview(kind);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue6()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.JMbSVIfjeEF();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHistoryVersion(object settings)
		{
			return ((Settings)settings).HistoryVersion;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupRoutine()
		{
			mowUKZQyjPbjnchZmYT.lKTD6NQJ8tI6wEq5XJs.bC6SpprOuwt();
		}

		/// <summary>
		/// File.AppendText creates the file if it does not exist and appends otherwise; the
		/// returned writer holds the file open until CloseWriter runs, so the sequence is write,
		/// flush, then close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendTextFile(object path)
		{
			return File.AppendText((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object writer, object text)
		{
			((TextWriter)writer).Write((string)text);
		}

		/// <summary>
		/// Flushing pushes buffered text to disk before Close; Close also flushes, so this matters
		/// when the writer stays open between writes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object writer)
		{
			((TextWriter)writer).Flush();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object writer)
		{
			((TextWriter)writer).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCann(object dataSet)
		{
			return ((LR_CannDS)dataSet).Cann;
		}

		/// <summary>
		/// NewRow builds a row with the table's schema but does not attach it; the row joins the
		/// table only when AddRow is called on that table's Rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewTableRow(object table)
		{
			return ((DataTable)table).NewRow();
		}

		/// <summary>
		/// Indexing by column name throws ArgumentException when no column of that name exists in
		/// the row's table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object row, object column, object value)
		{
			((DataRow)row)[(string)column] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		/// <summary>
		/// Adding a row that already belongs to a table throws ArgumentException, so each row from
		/// NewTableRow is added once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRow(object rows, object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIPManageData()
		{
			return IPManageData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DownloadIPData(object manager)
		{
			((IPManageData)manager).DownLoadIPData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue7()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.mq5SVRJqClg();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object text, object value)
		{
			return ((string)text).StartsWith((string)value);
		}

		/// <summary>
		/// ShowDialog blocks until the dialog closes and returns the DialogResult it was closed
		/// with; the owner keeps the dialog above that window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowDialogWithOwner(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteCann(object dataSet, object path)
		{
			PublicData.WriteCann((LR_CannDS)dataSet, (string)path);
		}

		/// <summary>
		/// File.SetLastWriteTimeUtc takes a UTC time and throws FileNotFoundException when the path
		/// does not exist, so it runs after the file has been written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLastWriteTimeUtc(object path, DateTime time)
		{
			File.SetLastWriteTimeUtc((string)path, time);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadCann(object path)
		{
			return PublicData.ReadCann((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPassword(object settings, object value)
		{
			((Settings)settings).pwd = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetLoginCode(object settings, object value)
		{
			((Settings)settings).login_code = (string)value;
		}

		/// <summary>
		/// DateTime.Now is local time; converting it for SetLastWriteTimeUtc needs ToUniversalTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSiteIdUserSets(object siteId)
		{
			PublicData.SaveSiteidUserSets((string)siteId);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue1()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.JHeSrguNlme();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue2()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.gE2SvDbvY24();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckPasswordStrength(object password)
		{
			return PasswordStrength.PasswordCheck((string)password);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideControl(object control)
		{
			((Control)control).Hide();
		}

		/// <summary>
		/// On a form shown with ShowDialog, setting DialogResult to anything other than None closes
		/// the form and makes ShowDialog return that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogResult(object form, DialogResult result)
		{
			((Form)form).DialogResult = result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue8()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Jo7SQPadG38();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue9()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.OwLSQ1vAFwP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue10()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.coTSIoDP3KW();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue11()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.TsvStZHeCpw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue12()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.cngStPlwdA7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue13()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.S53SIWKQ7jD();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue3()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FnWSrYsMtLV();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue14()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.kWeSI16j0Nf();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue15()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.MMJSIw18Ckk();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue16()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.j1HSIRTNbY1();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue17()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.t6OSVdcqkPN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue18()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.wGNSIi4cp6T();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue19()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.K0DStKZW19J();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue20()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Cr6StV2G8ZC();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue21()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.t0jSt1YKnTr();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue22()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.eVNStFfmmfx();
		}

		/// <summary>
		/// WebsiteId and LoginName are set on the authorization form before it is shown; Logintoken
		/// and NickName are read back from it after it closes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAuthWebsiteId(object form, object value)
		{
			((frmWXLoginAuth)form).WebsiteId = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAuthLoginName(object form, object value)
		{
			((frmWXLoginAuth)form).LoginName = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowControl(object control)
		{
			((Control)control).Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAuthLoginToken(object form)
		{
			return ((frmWXLoginAuth)form).Logintoken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAuthNickName(object form)
		{
			return ((frmWXLoginAuth)form).NickName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProtectedValue23()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.vDJSVKo84FL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIdentifyCodeTip()
		{
			return frmIdentifyCodeTip.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FadeOutIdentifyCodeTip(object tip)
		{
			((frmIdentifyCodeTip)tip).Fadeout();
		}
	}
}
