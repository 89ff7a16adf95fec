/*
 * Thin static forwarding helpers for MainFrm. Most take object-typed arguments, cast them to the
 * concrete type they expect, and then make one framework or application call, property read or
 * field write. Each carries NoInlining, so it stays a separate call frame rather than being merged
 * into its caller. The helpers hold no state; callers chain them, for example matching a pattern
 * and then reading the capture, or filling a send-request object one field per call. A wrong
 * runtime type throws InvalidCastException at the cast, while null passes through a reference cast
 * and fails only when something uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using C1.C1Zip;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Microsoft.VisualBasic;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Deletes the file at the path in a. File.Delete does not throw when the file is already
		/// absent, but it does throw for a null or malformed path and for a file that is locked or
		/// read-only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object a)
		{
			File.Delete((string)a);
		}

		/// <summary>
		/// Hands the CannDS in a and the string in b to PublicData.WriteCann; both casts happen
		/// before the call, so a wrong type fails here and not inside the writer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteCannData(object a, object b)
		{
			PublicData.WriteCann((CannDS)a, (string)b);
		}

		/// <summary>
		/// Returns the file's last write time in UTC. For a missing file the framework returns a
		/// fixed sentinel time rather than throwing, so callers comparing times should expect that
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetFileLastWriteTimeUtc(object a)
		{
			return File.GetLastWriteTimeUtc((string)a);
		}

		/// <summary>
		/// Stamps the file with the given UTC time; the file must exist, otherwise the framework
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileLastWriteTimeUtc(object a, DateTime b)
		{
			File.SetLastWriteTimeUtc((string)a, b);
		}

		/// <summary>
		/// Returns a Match object, never null; when the pattern finds nothing, Success is false. A
		/// malformed pattern throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MatchRegex(object a, object b)
		{
			return Regex.Match((string)a, (string)b);
		}

		/// <summary>
		/// Reads the matched text of a Match, Group or Capture; for an unsuccessful match this is
		/// the empty string, so emptiness alone cannot tell a failed match from an empty one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCaptureValue(object a)
		{
			return ((Capture)a).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CheckFaceUrl(object a)
		{
			return CheckData.CheckFaceUrl((string)a);
		}

		/// <summary>
		/// Reads outerText from an HtmlEdit2 control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHtmlOuterText(object a)
		{
			return ((HtmlEdit2)a).outerText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue1()
		{
			return DataServices.Service.TGMsg();
		}

		/// <summary>
		/// Returns the number of direct child tokens (properties of a JObject, items of a JArray),
		/// not a recursive count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetJsonContainerCount(object a)
		{
			return ((JContainer)a).Count;
		}

		/// <summary>
		/// Returns null when the form has no owner, which ShowMessageBox accepts as its first
		/// argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormOwner(object a)
		{
			return ((Form)a).Owner;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue2()
		{
			return DataServices.Service.RobotMsg();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue3()
		{
			return DataServices.Service.BackRobotMsg();
		}

		/// <summary>
		/// Shows a modal box owned by a; a null owner casts cleanly and the box then has no owner
		/// window. The chosen button comes back as the DialogResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e)
		{
			return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e);
		}

		/// <summary>
		/// Returns the named JProperty, or null when the object has no such property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJsonProperty(object a, object b)
		{
			return ((JObject)a).Property((string)b);
		}

		/// <summary>
		/// Indexes a token by an untyped key: a string for JObject, an int for JArray. On a plain
		/// value token Newtonsoft throws instead of returning null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJsonTokenByKey(object a, object b)
		{
			return ((JToken)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue4()
		{
			return DataServices.Service.GetQuickAppMsg();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceWeiboFace(object a)
		{
			return WeiboManage.ReplaceWBFace((string)a);
		}

		/// <summary>
		/// Forwards both the text and the length limit to WeiboManage.ReplaceHtmlTag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceHtmlTagWithLength(object a, int length)
		{
			return WeiboManage.ReplaceHtmlTag((string)a, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckWeiboDataLength(object a, object b)
		{
			return WeiboManage.CheckDataLength((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue5()
		{
			return DataServices.Service.SIXINMsg();
		}

		/// <summary>
		/// Despite the name, no JSON is parsed: the string is converted implicitly into a JValue
		/// holding it as a string, so text such as an object literal stays a single string value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ParseJsonToken(object a)
		{
			return (JToken)(string)a;
		}

		/// <summary>
		/// Assigning through the JObject indexer replaces an existing property of that name or adds
		/// a new one; the key is never duplicated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetJsonTokenByKey(object a, object b, object c)
		{
			((JObject)a)[(string)b] = (JToken)c;
		}

		/// <summary>
		/// Only the two string arguments are cast; the message type and recorded time pass through
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildTmpOperatorMessage(int msgtype, object a, object b, DateTime recoredtime)
		{
			return WeiboManage.BuildTmpOperatorMsg(msgtype, (string)a, (string)b, recoredtime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceHtmlTagExceptImages(object a)
		{
			return WeiboManage.ReplaceHtmlTagExceptImg((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ClearLrFace(object a)
		{
			return WeiboManage.ClearLRFace((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RestoreWeiboFace(object a)
		{
			return WeiboManage.RestoreWBFace((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue6()
		{
			return DataServices.Service.BackWXMsg();
		}

		/// <summary>
		/// These three chat-HTML helpers pass their four payload objects through uncast; only the
		/// popup variant casts its extra argument to string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakeWeiboChatHtml(int kind, object a, object b, object c, object d)
		{
			return CheckData.MakeChatHtml_Weibo(kind, a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakeGenericChatHtml(int kind, object a, object b, object c, object d)
		{
			return CheckData.MakeChatHtml(kind, a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakeChatHtmlWithPopup(int kind, object a, object b, object c, object d, object e)
		{
			return CheckData.MakeChatHtmlWithPopStyle(kind, a, b, c, d, (string)e);
		}

		/// <summary>
		/// Runs a precompiled Regex instance against the text; unlike MatchRegex, the pattern and
		/// options are fixed by the Regex object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRegexMatch(object a, object b)
		{
			return ((Regex)a).IsMatch((string)b);
		}

		/// <summary>
		/// Matches returns a MatchCollection that is evaluated lazily; GetMatchCount forces the
		/// full scan, and GetMatchAt then reads an entry by index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRegexMatches(object a, object b)
		{
			return ((Regex)a).Matches((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMatchCount(object a)
		{
			return ((MatchCollection)a).Count;
		}

		/// <summary>
		/// An index outside 0 to Count minus one throws ArgumentOutOfRangeException; with three
		/// matches the valid indexes are 0, 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMatchAt(object a, int b)
		{
			return ((MatchCollection)a)[b];
		}

		/// <summary>
		/// The QuickApp request is filled one field per call: sid, msg, source, msgtype and
		/// swtusername. This group has no msgid setter, unlike the Wkbtiny and bd groups below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQuickAppSid(object a, object b)
		{
			((QuickAppSendMsgRequest)a).sid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQuickAppMsg(object a, object b)
		{
			((QuickAppSendMsgRequest)a).msg = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQuickAppSource(object a, object b)
		{
			((QuickAppSendMsgRequest)a).source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQuickAppMsgType(object a, object b)
		{
			((QuickAppSendMsgRequest)a).msgtype = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQuickAppSwtUsername(object a, object b)
		{
			((QuickAppSendMsgRequest)a).swtusername = (string)b;
		}

		/// <summary>
		/// Wkbtiny request setters cover the same fields as QuickApp plus msgid, which callers can
		/// fill from CreateNewGuid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinySid(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).sid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinyMsg(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).msg = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinySource(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).source = (string)b;
		}

		/// <summary>
		/// Returns a new random Guid; callers that need a string id must format it themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid CreateNewGuid()
		{
			return Guid.NewGuid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinyMsgId(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).msgid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinyMsgType(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).msgtype = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWkbtinySwtUsername(object a, object b)
		{
			((WkbtinyAppSendMsgRequest)a).swtusername = (string)b;
		}

		/// <summary>
		/// The bd request setters mirror the Wkbtiny set field for field, including msgid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdSid(object a, object b)
		{
			((bdAppSendMsgRequest)a).sid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdMsg(object a, object b)
		{
			((bdAppSendMsgRequest)a).msg = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdSource(object a, object b)
		{
			((bdAppSendMsgRequest)a).source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdMsgId(object a, object b)
		{
			((bdAppSendMsgRequest)a).msgid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdMsgType(object a, object b)
		{
			((bdAppSendMsgRequest)a).msgtype = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBdSwtUsername(object a, object b)
		{
			((bdAppSendMsgRequest)a).swtusername = (string)b;
		}

		/// <summary>
		/// Calls ResetHtml on the HtmlEdit2 control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetHtmlEdit(object a)
		{
			((HtmlEdit2)a).ResetHtml();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue7()
		{
			return DataServices.Service.TXVNewChatPush();
		}

		/// <summary>
		/// Splits on any of several string separators. With RemoveEmptyEntries, "a,,b" split on ","
		/// yields two parts; with None it yields three, the middle one empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitStringByOptions(object a, object b, StringSplitOptions c)
		{
			return ((string)a).Split((string[])b, c);
		}

		/// <summary>
		/// Like MatchRegex, but with RegexOptions such as IgnoreCase or Singleline applied to the
		/// pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MatchRegexWithOptions(object a, object b, RegexOptions c)
		{
			return Regex.Match((string)a, (string)b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMatchGroups(object a)
		{
			return ((Match)a).Groups;
		}

		/// <summary>
		/// Group 0 is the whole match and explicit groups start at 1. An out-of-range number
		/// returns an unsuccessful group rather than throwing, so check IsGroupSuccess before
		/// reading its value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGroupAt(object a, int b)
		{
			return ((GroupCollection)a)[b];
		}

		/// <summary>
		/// Continues scanning after the end of the current match; after the last one it returns a
		/// Match whose Success is false, which ends a loop that calls this while Success holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNextMatch(object a)
		{
			return ((Match)a).NextMatch();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsGroupSuccess(object a)
		{
			return ((Group)a).Success;
		}

		/// <summary>
		/// Each of these six predicates hands a DataRow to one channel-specific check and returns
		/// that check's verdict unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsXstVisitorRow2(object a)
		{
			return XstManager.IsXSTVisitor_ZNZX_New((DataRow)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsByteDanceTgVisitorRow(object a)
		{
			return ByteDanceTGManage.IsByteDanceTGVisitor((DataRow)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSoGouTgVisitorRow(object a)
		{
			return SoGouTGManage.IsSoGouTGVisitorSoGouZNZX((DataRow)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsUctgVisitorRow(object a)
		{
			return UCTGManager.IsUCTGVisitorZNZX((DataRow)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTxAdvertVisitorRow(object a)
		{
			return TXAdvertTGManager.IsTXAdvertVisitor_ZNZX((DataRow)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool Is360TgVisitorRow(object a)
		{
			return TG360Manager.Is360TGVisitor_360Chat((DataRow)a);
		}

		/// <summary>
		/// Robot requests share sid, msg, source and msgtype with the app requests but add
		/// isrecvanswer and swtoname, and have no swtusername.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotSid(object a, object b)
		{
			((RobotManage.RobotMsgRequest)a).sid = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotMsg(object a, object b)
		{
			((RobotManage.RobotMsgRequest)a).msg = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotSource(object a, object b)
		{
			((RobotManage.RobotMsgRequest)a).source = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotMsgType(object a, object b)
		{
			((RobotManage.RobotMsgRequest)a).msgtype = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotIsRecvAnswer(object a, bool value)
		{
			((RobotManage.RobotMsgRequest)a).isrecvanswer = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRobotSwtoName(object a, object b)
		{
			((RobotManage.RobotMsgRequest)a).swtoname = (string)b;
		}

		/// <summary>
		/// Reads back the sid already set on a robot request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRobotSid(object a)
		{
			return ((RobotManage.RobotMsgRequest)a).sid;
		}

		/// <summary>
		/// Filters the table with a DataTable expression string; no hits give an empty array, not
		/// null, and a malformed expression throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectDataRows(object a, object b)
		{
			return ((DataTable)a).Select((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWeixinServer(object a)
		{
			return ((PublicData)a).weixinserver;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderValue8()
		{
			return DataServices.Service.WakebangMsg();
		}

		/// <summary>
		/// The enumerator yields DictionaryEntry items in no defined order; changing the Hashtable
		/// during enumeration invalidates it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object a)
		{
			return ((Hashtable)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object a)
		{
			return ((List<string>)a).Count;
		}

		/// <summary>
		/// Weibo private-message model setters. All except SetMsgData cast the value to string;
		/// MsgData takes the object as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFensiUid(object a, object b)
		{
			((WeiboSiXinMsgModel)a).FensiUID = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWeiboUid(object a, object b)
		{
			((WeiboSiXinMsgModel)a).WeiboUID = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCmdType(object a, object b)
		{
			((WeiboSiXinMsgModel)a).CMDType = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMsgType(object a, object b)
		{
			((WeiboSiXinMsgModel)a).MsgType = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMsgData(object a, object b)
		{
			((WeiboSiXinMsgModel)a).MsgData = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetServiceUrl(object a, object b)
		{
			((WeiboSiXinMsgModel)a).ServiceURL = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSendFace(object a)
		{
			return WeiboManage.IsSendFace((string)a);
		}

		/// <summary>
		/// Appends one formatted argument and returns the same StringBuilder so calls can be
		/// chained. With format "{0}," and argument 5 it appends "5,"; a format naming {1} throws
		/// FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendFormatted(object a, object b, object c)
		{
			return ((StringBuilder)a).AppendFormat((string)b, c);
		}

		/// <summary>
		/// Strips any of the given characters from the end. "a,b,," with ',' gives "a,b"; a null or
		/// empty array trims trailing white space instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimEndChars(object a, object b)
		{
			return ((string)a).TrimEnd((char[])b);
		}

		/// <summary>
		/// Count and field readers for MsgModelInfo lists, pairing with the Weibo model getters
		/// below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMsgModelInfoCount(object a)
		{
			return ((List<MsgModelInfo>)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMsgModelInfoType(object a)
		{
			return ((MsgModelInfo)a).MsgType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMsgModelInfoContent(object a)
		{
			return ((MsgModelInfo)a).MsgContent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetWeiboSiXinMsgCount(object a)
		{
			return ((List<WeiboSiXinMsgModel>)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCmdType(object a)
		{
			return ((WeiboSiXinMsgModel)a).CMDType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFensiUid(object a)
		{
			return ((WeiboSiXinMsgModel)a).FensiUID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWeiboUid(object a)
		{
			return ((WeiboSiXinMsgModel)a).WeiboUID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMsgType(object a)
		{
			return ((WeiboSiXinMsgModel)a).MsgType;
		}

		/// <summary>
		/// Returns MsgData as stored, uncast, so its type is whatever SetMsgData was given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMsgData(object a)
		{
			return ((WeiboSiXinMsgModel)a).MsgData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServiceUrl(object a)
		{
			return ((WeiboSiXinMsgModel)a).ServiceURL;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceWxFace(object a)
		{
			return CheckData.ReplaceWXFace((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CleanHtml(object a)
		{
			return CheckData.CleanHtml((string)a);
		}

		/// <summary>
		/// WeChat message setters: the user ids, name, MsgType and CreateTime live on the shared
		/// base type, while Content exists only on the text message, so that cast fails for other
		/// message kinds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToUserId(object a, object b)
		{
			((WeiXin.Models.ReceiveSendMessageBase)a).ToUserID = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFromUserId(object a, object b)
		{
			((WeiXin.Models.ReceiveSendMessageBase)a).FromUserID = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFromUserName(object a, object b)
		{
			((WeiXin.Models.ReceiveSendMessageBase)a).FromUserName = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTextContent(object a, object b)
		{
			((WeiXin.Models.ReceiveSendTextMessage)a).Content = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReceiveMsgType(object a, WeiXin.Models.MsgType value)
		{
			((WeiXin.Models.ReceiveSendMessageBase)a).MsgType = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCreateTime(object a, DateTime value)
		{
			((WeiXin.Models.ReceiveSendMessageBase)a).CreateTime = value;
		}

		/// <summary>
		/// Writes a.ToString() to the debug log; for an exception this includes the type, message
		/// and stack trace, and a null argument throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogException(object a)
		{
			DebugLogger.debug(a.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetArrayListCount(object a)
		{
			return ((ArrayList)a).Count;
		}

		/// <summary>
		/// ArrayList indexer; an out-of-range index throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayListItem(object a, int b)
		{
			return ((ArrayList)a)[b];
		}

		/// <summary>
		/// Returns the text from index b onward. For "abc", b = 3 gives the empty string and b = 4
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringFrom(object a, int b)
		{
			return ((string)a).Substring(b);
		}

		/// <summary>
		/// Exists reflects the state when the FileSystemInfo was created or last refreshed, not
		/// necessarily the disk at the time of the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFileSystemInfoExists(object a)
		{
			return ((FileSystemInfo)a).Exists;
		}

		/// <summary>
		/// The extension includes its leading dot, such as ".txt", and is empty when the name has
		/// none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileExtension(object a)
		{
			return ((FileSystemInfo)a).Extension;
		}
	}
}
