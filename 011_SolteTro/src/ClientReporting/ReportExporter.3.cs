/*
 * Gives the rest of ReportExporter a set of static one-step forwarders: each takes its target as
 * object, casts it to a concrete type and performs a single member access or library call. They
 * cover driving and finishing a BackgroundWorker, posting through and reading from the HTTP
 * handler, building and querying JSON, parsing strings and numbers, and reading or writing
 * notification, hotkey, proxy and timing fields on a Settings object. None keeps state of its own;
 * every result comes straight from the object passed in or from a static member. A wrong argument
 * type fails with InvalidCastException at the cast, and a null target fails with
 * NullReferenceException when the member is used. The worker helpers assume the usual
 * BackgroundWorker order: check busy, start, read the argument and poll cancellation inside the
 * work, set the result, then inspect cancellation and error before reading the result.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Newtonsoft.Json.Linq;

namespace ClientReporting
{
	internal partial class ReportExporter
	{
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while a run is still in progress, so
        /// this check belongs before StartWorker or StartWorkerWithArgument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetWorkerIsBusy(object a) => ((BackgroundWorker)a).IsBusy;
        /// <summary>
        /// Starts the worker with no argument, so GetWorkerArgument reads null inside this run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object a) => ((BackgroundWorker)a).RunWorkerAsync();
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object a, int value) => ((Zoos_Http.HttpHandler)a).PostMode = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object a, bool value) => ((Zoos_Http.HttpHandler)a).KeepAlive = value;
        /// <summary>
        /// CancellationPending becomes true only after CancelAsync on a worker whose
        /// WorkerSupportsCancellation is set; the work code has to poll it and stop on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCancellationPending(object a) => ((BackgroundWorker)a).CancellationPending;
        /// <summary>
        /// Works on any CancelEventArgs, including DoWorkEventArgs; setting it true inside the work
        /// marks the run as cancelled in the completion event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelRequested(object a, bool b) => ((CancelEventArgs)a).Cancel = b;
        /// <summary>
        /// Key and value are both cast to string, so a non-string argument throws before the
        /// handler sees it, while a null passes through as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostKeyValue(object a, object b, object c) => ((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c);
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a) => ((Settings)a).loginname;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue()
		{
			return AppConfig.ResourceReleaser.JximcGi73og();
		}

        /// <summary>
        /// The handler reports a failed request through its Error and ErrorMsg members, which the
        /// next two helpers read from the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlStream2(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetHandlerError(object a) => ((Zoos_Http.HttpHandler)a).Error;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetErrorMessage(object a) => ((Zoos_Http.HttpHandler)a).ErrorMsg;
        /// <summary>
        /// The value stored here becomes RunWorkerCompletedEventArgs.Result when the worker
        /// finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaders(object a) => ((Zoos_Http.HttpHandler)a).Headers;
        /// <summary>
        /// The NameValueCollection indexer returns null for an absent name and joins several values
        /// under one name with commas, so values a and b come back as "a,b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionItem(object a, object b) => ((NameValueCollection)a)[(string)b];
        /// <summary>
        /// String == compares ordinally and tolerates null: two nulls are equal, but null and ""
        /// are not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object a, object b)
		{
			return ((string)a == (string)b);
		}

        /// <summary>
        /// The StreamReader and the noz flag go to jieya_Stream unchanged; the reader stays open
        /// here and is closed separately through CloseReader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadStreamBody(object a, object b, bool noz) => ((Zoos_Http.HttpHandler)a).jieya_Stream((StreamReader)b, noz);
        /// <summary>
        /// Length throws NotSupportedException for a stream that cannot seek.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a) => ((Stream)a).Length;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogDebugMessage(object a)
		{
			MyDeBug.debug((string)a);
		}

        /// <summary>
        /// When the reader is a StreamReader, closing it also closes the stream beneath it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a) => ((System.IO.TextReader)a).Close();
        /// <summary>
        /// Check IsCancelled and GetAsyncError before GetWorkerResult: reading Result on a
        /// cancelled run throws InvalidOperationException, and on a failed run throws
        /// TargetInvocationException that wraps Error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a) => ((RunWorkerCompletedEventArgs)a).Result;
        /// <summary>
        /// The returned handle can be passed to GetTypeFromHandle to obtain a Type object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return TokenResolver.LaOBLIahdHdjwTRTvfV.CnViFphMgcNfk(token);
		}

        /// <summary>
        /// Returns null when the handle is empty instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object a) => ((string)a).Length;
        /// <summary>
        /// Convert.ToDecimal reads the text with the current culture, so "1.5" and "1,5" parse
        /// differently between locales. A null string yields 0, and malformed or oversized text
        /// throws FormatException or OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal ParseDecimal(object a)
		{
			return Convert.ToDecimal((string)a);
		}

        /// <summary>
        /// A zero divisor throws DivideByZeroException; decimal has no infinity to return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal DivideDecimal(decimal a, decimal b)
		{
			return (a / b);
		}

        /// <summary>
        /// decimal.Round rounds halves to even, so 2.345 to two places gives 2.34 and 2.355 gives
        /// 2.36. b must lie between 0 and 28, or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static decimal RoundDecimal(decimal a, int b)
		{
			return decimal.Round(a, b);
		}

        /// <summary>
        /// ReadLine returns the line without its line break and returns null once the reader is
        /// exhausted, which is the signal a read loop stops on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadLineText(object a) => ((System.IO.TextReader)a).ReadLine();
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a) => ((Stream)a).Close();
        /// <summary>
        /// JObject.Parse throws JsonReaderException for malformed text and also when the top-level
        /// value is not an object, for example an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ParseJson(object a)
		{
			return JObject.Parse((string)a);
		}

        /// <summary>
        /// ArrayList.Remove drops only the first element equal to b by Equals and does nothing when
        /// none matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveFromList(object a, object b) => ((ArrayList)a).Remove(b);
        /// <summary>
        /// The value passed here is what GetWorkerArgument returns inside the work handler for this
        /// run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorkerWithArgument(object a, object b) => ((BackgroundWorker)a).RunWorkerAsync(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerArgument(object a) => ((DoWorkEventArgs)a).Argument;
        /// <summary>
        /// int.Parse uses the current culture and throws ArgumentNullException on null,
        /// FormatException on non-numeric text and OverflowException outside Int32 range, as with
        /// "2147483648".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ParseInt(object a)
		{
			return int.Parse((string)a);
		}

        /// <summary>
        /// A widening conversion: in a 64-bit process the value is sign-extended, so -1 stays -1
        /// and nothing can overflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr ToIntPtr(int a)
		{
			return (IntPtr)a;
		}

        /// <summary>
        /// Each call returns a new Process component that represents the running process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess()
		{
			return Process.GetCurrentProcess();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetProcessHandle(object a) => ((Process)a).Handle;
        /// <summary>
        /// The JObject indexer adds the property when it is missing and replaces its value when it
        /// is present, so a repeated key overwrites its value instead of adding a second entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetJsonToken(object a, object b, object c) => ((JObject)a)[(string)b] = (JToken)c;
        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian; GetBytes yields two bytes per char without a
        /// byte-order mark, so "AB" becomes four bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodedBytes(object a, object b) => ((Encoding)a).GetBytes((string)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewVisitorShowBalloon(object a) => ((Settings)a).newvisitor_ShowBalloon;
        /// <summary>
        /// Uses Json.NET's implicit conversion to produce a boolean JValue; ToJToken further down
        /// does the same for an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoolToJToken(bool a)
		{
			return (JToken)a;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewVisitorAutoOpen(object a) => ((Settings)a).newvisitor_AutoOpen;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewVisitorPlaySound(object a) => ((Settings)a).newvisitor_PlaySound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewVisitorSound(object a) => ((Settings)a).newvisitor_Sound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatShowBalloon(object a) => ((Settings)a).newchat_ShowBalloon;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatAutoOpen(object a) => ((Settings)a).newchat_AutoOpen;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatPlaySound(object a) => ((Settings)a).newchat_PlaySound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewChatSound(object a) => ((Settings)a).newchat_Sound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestMsgShowBalloon(object a) => ((Settings)a).guestmsg_ShowBalloon;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestMsgAutoOpen(object a) => ((Settings)a).guestmsg_AutoOpen;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestMsgPlaySound(object a) => ((Settings)a).guestmsg_PlaySound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGuestMsgSound(object a) => ((Settings)a).guestmsg_Sound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferShowBalloon(object a) => ((Settings)a).transfer_ShowBalloon;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferAutoOpen(object a) => ((Settings)a).transfer_AutoOpen;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferPlaySound(object a) => ((Settings)a).transfer_PlaySound;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTransferSound(object a) => ((Settings)a).transfer_Sound;
        /// <summary>
        /// Lookup on a JObject takes a string key and returns null when the property is absent,
        /// lookup on a JArray takes an int index, and lookup on a plain value throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetJTokenItem(object a, object b) => ((JToken)a)[b];
        /// <summary>
        /// bool.Parse accepts True or False in any letter case with surrounding whitespace;
        /// anything else throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ParseBool(object a)
		{
			return bool.Parse((string)a);
		}

        /// <summary>
        /// These setters mirror the getters above field for field: balloon, auto-open, play-sound
        /// and sound file for each of the newvisitor, newchat, guestmsg and transfer groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewVisitorShowBalloon(object a, bool value) => ((Settings)a).newvisitor_ShowBalloon = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewVisitorAutoOpen(object a, bool value) => ((Settings)a).newvisitor_AutoOpen = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewVisitorPlaySound(object a, bool value) => ((Settings)a).newvisitor_PlaySound = value;
        /// <summary>
        /// Sound values are cast to string, so only a string or null can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewVisitorSound(object a, object b) => ((Settings)a).newvisitor_Sound = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewChatShowBalloon(object a, bool value) => ((Settings)a).newchat_ShowBalloon = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewChatAutoOpen(object a, bool value) => ((Settings)a).newchat_AutoOpen = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewChatPlaySound(object a, bool value) => ((Settings)a).newchat_PlaySound = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNewChatSound(object a, object b) => ((Settings)a).newchat_Sound = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGuestMsgShowBalloon(object a, bool value) => ((Settings)a).guestmsg_ShowBalloon = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGuestMsgAutoOpen(object a, bool value) => ((Settings)a).guestmsg_AutoOpen = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGuestMsgPlaySound(object a, bool value) => ((Settings)a).guestmsg_PlaySound = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGuestMsgSound(object a, object b) => ((Settings)a).guestmsg_Sound = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransferShowBalloon(object a, bool value) => ((Settings)a).transfer_ShowBalloon = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransferAutoOpen(object a, bool value) => ((Settings)a).transfer_AutoOpen = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransferPlaySound(object a, bool value) => ((Settings)a).transfer_PlaySound = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTransferSound(object a, object b) => ((Settings)a).transfer_Sound = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSiteIdUserSets(object a)
		{
			PublicData.SaveSiteidUserSets((string)a);
		}

        /// <summary>
        /// StartsWith(string) compares using the current culture; an empty prefix always matches,
        /// and a null prefix throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b) => ((string)a).StartsWith((string)b);
        /// <summary>
        /// Application.StartupPath is the folder of the executable, returned without a trailing
        /// separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath()
		{
			return Application.StartupPath;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PlaySoundFile(object a)
		{
			PInvoke.PlaySoundFile((string)a);
		}

        /// <summary>
        /// Contains scans the list linearly using Equals, so its cost grows with the list length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsItem(object a, object b) => ((ArrayList)a).Contains(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetFastAccept(object a) => ((Settings)a).fast_accept;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoChatShowTip(object a) => ((Settings)a).auto_chat_showtip;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoCannShowTip(object a) => ((Settings)a).auto_cann_showtip;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultCannState()
		{
			return ReadUserSetting();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoLogin(object a) => ((Settings)a).auto_login;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAutoDelEndedChat(object a) => ((Settings)a).auto_del_endedchat;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTransferTimeout(object a) => ((Settings)a).Transfer_Timeout;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDoubleClickAction(object a) => ((Settings)a).double_click_act;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToJToken(int a)
		{
			return (JToken)a;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBlinkKind(object a) => ((Settings)a).Blinkkind;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseCaptureM(object a) => ((Settings)a).mousecapture_m;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseCaptureK(object a) => ((Settings)a).mousecapture_k;
        /// <summary>
        /// Takes an m and k pair such as mousecapture_m and mousecapture_k, or mousefchat_m and
        /// mousefchat_k, and returns the result of SetCannFrm.StringHotKey unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHotKeyString(int m, int k)
		{
			return SetCannFrm.StringHotKey(m, k);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseFChatM(object a) => ((Settings)a).mousefchat_m;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseFChatK(object a) => ((Settings)a).mousefchat_k;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetConnectionTimeout(object a) => ((Settings)a).ConnectionTimeout;
        /// <summary>
        /// The proxy getters return the raw fields; nothing here ties UseProxy to the address, port
        /// or credentials actually being set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetUseProxy(object a) => ((Settings)a).UseProxy;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProxyAddress(object a) => ((Settings)a).cProxyAddress;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProxyPort(object a) => ((Settings)a).cProxyPort;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProxyUsername(object a) => ((Settings)a).cProxyUsername;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProxyPassword(object a) => ((Settings)a).cProxyPassword;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProxyDomain(object a) => ((Settings)a).cProxyDomain;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetAutoDownHistory(object a) => ((Settings)a).autodownhistory;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetContainerRight(object a) => ((Settings)a).ContainerRight;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetScrollAll(object a) => ((Settings)a).scroll_all;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSeeInputting(object a) => ((Settings)a).see_inputting;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCheckLeave(object a) => ((Settings)a).CheckLeave;
        /// <summary>
        /// LeaveTime is returned as stored, and CheckLeave is read separately; GoPubPoolTime and
        /// CheckGoPubPool follow the same split, with no combining done here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLeaveTime(object a) => ((Settings)a).LeaveTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCheckGoPubPool(object a) => ((Settings)a).CheckGoPubPool;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetGoPubPoolTime(object a) => ((Settings)a).GoPubPoolTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetHideAutoMsg(object a) => ((Settings)a).hideautomsg;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetLeaveMsgRemind(object a) => ((Settings)a).leavemsg_remind;
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetChattingOrderKind(object a) => ((Settings)a).ChattingOrderKind;
	}
}
