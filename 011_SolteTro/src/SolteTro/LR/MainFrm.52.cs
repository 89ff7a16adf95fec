/*
 * Gives the main form a set of static helpers that each make exactly one call. Arguments and
 * results are mostly plain object values; each helper casts them to a concrete type and forwards
 * to one member. The targets include form controls, the shared-state and cache holders, typed data
 * sets, the settings object, string and JSON APIs, the thread pool, and the promotion, robot and
 * message helpers. No helper keeps state of its own; shared state lives in what they reach, such
 * as PublicData.Instance, IPManageData.Instance and DataServices.SharedState. Every method is
 * marked NoInlining, so each stays a separate call frame. A wrong runtime type fails with
 * InvalidCastException at the cast, and a null target fails when its member is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Media;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using CRM.Common;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.IPManager;
using SolteTro.LR.Properties;
using mshtml;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SHDocVw;
using System.Web.Services.Protocols;
using WMPLib;
using System.Web;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Returns whatever DataServices.SharedState reports, typed only as object, so the caller
		/// must cast it to the type it expects; the other Read helpers below follow the same
		/// pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBridgeStatus()
		{
			return DataServices.SharedState.GetBridgeStatus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBridgeCounter()
		{
			return DataServices.SharedState.GetBridgeCounter();
		}

		/// <summary>
		/// Unwraps the ToolStripProgressBar to the ProgressBar control it hosts, for code that
		/// needs members only the plain control has.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProgressBarInner(object progressItem)
		{
			return ((ToolStripProgressBar)progressItem).ProgressBar;
		}

		/// <summary>
		/// Value must lie between the item's Minimum and Maximum, which are 0 and 100 unless
		/// changed; for example, 150 on the default range throws ArgumentOutOfRangeException, so
		/// clamp first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressBarValue(object progressItem, int value)
		{
			((ToolStripProgressBar)progressItem).Value = value;
		}

		/// <summary>
		/// Reads the icon the tray item currently shows; the result is null if no icon was ever
		/// assigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrayIcon(object notifyIcon)
		{
			return ((NotifyIcon)notifyIcon).Icon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadSessionFlag()
		{
			return DataServices.SharedState.GetSessionFlag();
		}

		/// <summary>
		/// text is cast to string, so null passes through while any non-string value throws before
		/// the tooltip changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripTooltip(object item, object text)
		{
			((ToolStripItem)item).ToolTipText = (string)text;
		}

		/// <summary>
		/// Teardown forwarders: this and the next two each make one static call and catch nothing,
		/// so any exception from the stopped component reaches the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StopCrmApi()
		{
			API.StopAsyn();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StopWeiXinSync()
		{
			WeiXin.Common.WeiXinAPI.StopSync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeKyjManager()
		{
			KYJManage.Dispose();
		}

		/// <summary>
		/// Replaces the process-wide PublicData.Instance, so every later reader of that static sees
		/// the new object; anything other than a PublicData or null throws at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPublicDataInstance(object instance)
		{
			PublicData.Instance = (PublicData)instance;
		}

		/// <summary>
		/// Forms a get/set pair with SetIpManageDataInstance around the static
		/// IPManageData.Instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetIpManageDataInstance()
		{
			return IPManageData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIpManageDataInstance(object instance)
		{
			IPManageData.Instance = (IPManageData)instance;
		}

		/// <summary>
		/// The enumerator is non-generic, so Current is typed object and must be cast to TabPage by
		/// the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTabPageEnumerator(object pages)
		{
			return ((TabControl.TabPageCollection)pages).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadChatStateSnapshot()
		{
			return CatalogHost.CatalogSource.GetChatStateSnapshot();
		}

		/// <summary>
		/// On .NET Framework, Encoding.Default is the machine's ANSI code page, so bytes made with
		/// it can differ between machines with different system locales.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultEncoding()
		{
			return Encoding.Default;
		}

		/// <summary>
		/// The byte count depends on the encoding: "é" gives two bytes under UTF-8 but one under a
		/// single-byte code page; a null text throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeTextToBytes(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		/// <summary>
		/// Converting int to IntPtr only widens, so it never overflows; for example, 5 stays 5 and
		/// -1 keeps all bits set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr ToIntPtr(int value)
		{
			return (IntPtr)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadRobotSettingsSnapshot()
		{
			return DataServices.SharedState.GetRobotSettingsSnapshot();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadPromptSnapshot()
		{
			return DataServices.SharedState.GetPromptSnapshot();
		}

		/// <summary>
		/// Guest messages and new chats each have balloon, sound and auto-open switches in a robot
		/// and a non-robot variant. Each getter reads exactly one of them, so the caller must pick
		/// the getter that matches both the event and whether a robot sent it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestRobotShowBalloon(object settings)
		{
			return ((Settings)settings).guestmsg_robot_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestRobotPlaySound(object settings)
		{
			return ((Settings)settings).guestmsg_robot_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestRobotAutoOpen(object settings)
		{
			return ((Settings)settings).guestmsg_robot_AutoOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestShowBalloon(object settings)
		{
			return ((Settings)settings).guestmsg_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestPlaySound(object settings)
		{
			return ((Settings)settings).guestmsg_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetGuestAutoOpen(object settings)
		{
			return ((Settings)settings).guestmsg_AutoOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatRobotShowBalloon(object settings)
		{
			return ((Settings)settings).newchat_robot_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatRobotPlaySound(object settings)
		{
			return ((Settings)settings).newchat_robot_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatRobotAutoOpen(object settings)
		{
			return ((Settings)settings).newchat_robot_AutoOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatShowBalloon(object settings)
		{
			return ((Settings)settings).newchat_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatPlaySound(object settings)
		{
			return ((Settings)settings).newchat_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatAutoOpen(object settings)
		{
			return ((Settings)settings).newchat_AutoOpen;
		}

		/// <summary>
		/// Math.Abs(-2.5) gives 2.5, and NaN stays NaN.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static double GetAbsoluteValue(double value)
		{
			return Math.Abs(value);
		}

		/// <summary>
		/// Transfers have the same three switches, while new visitors are read here only for
		/// balloon and sound.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferShowBalloon(object settings)
		{
			return ((Settings)settings).transfer_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferPlaySound(object settings)
		{
			return ((Settings)settings).transfer_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTransferAutoOpen(object settings)
		{
			return ((Settings)settings).transfer_AutoOpen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewVisitorShowBalloon(object settings)
		{
			return ((Settings)settings).newvisitor_ShowBalloon;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewVisitorPlaySound(object settings)
		{
			return ((Settings)settings).newvisitor_PlaySound;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPromptTb1Table(object promptData)
		{
			return ((PromptDS)promptData).TB1;
		}

		/// <summary>
		/// The generated FindByid returns null when no row has that id, so check the result before
		/// using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindTb1RowById(object table, object id)
		{
			return ((PromptDS.TB1DataTable)table).FindByid((string)id);
		}

		/// <summary>
		/// Remove equals Delete followed by AcceptChanges for that row, so it leaves no pending
		/// change and a later HasChanges will not report it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveDataRow(object rows, object row)
		{
			((DataRowCollection)rows).Remove((DataRow)row);
		}

		/// <summary>
		/// Builds a row from id, content, kind and isrobot, appends it and returns it. Because
		/// FindByid exists, id is the table's key, and adding an id already present throws
		/// ConstraintException. To replace a prompt, find it with FindTb1RowById, remove it, then
		/// add the new one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddTb1Row(object table, object id, object content, int kind, int isrobot)
		{
			return ((PromptDS.TB1DataTable)table).AddTB1Row((string)id, (string)content, kind, isrobot);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatwordsTable(object data)
		{
			return ((TMPODS)data).Chatwords;
		}

		/// <summary>
		/// Non-generic enumerator; each Current is a row of the Chatwords table typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChatwordsEnumerator(object table)
		{
			return ((TMPODS.ChatwordsDataTable)table).GetEnumerator();
		}

		/// <summary>
		/// Evaluates an aggregate expression over the rows the filter selects; for example, Count
		/// over a table where two of three rows match gives 2. Sum over no matching rows gives
		/// DBNull, so check before converting, and a malformed expression or filter throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeDataTableExpression(object table, object expression, object filter)
		{
			return ((DataTable)table).Compute((string)expression, (string)filter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorTable(object operatorData)
		{
			return ((OperatorDS)operatorData).Operatortb;
		}

		/// <summary>
		/// Passes both strings, in this order, to PublicData.SetOperatorName on the given instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetOperatorName2(object publicData, object first, object second)
		{
			((PublicData)publicData).SetOperatorName((string)first, (string)second);
		}

		/// <summary>
		/// Static call; it needs no PublicData instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildClientDiskId()
		{
			return PublicData.BuildClientDISKID();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadCachedConfig()
		{
			return DataServices.SharedState.GetCachedConfig();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadCachedList()
		{
			return DataServices.SharedState.GetCachedList();
		}

		/// <summary>
		/// Commits every pending insert, edit and delete in all tables of the set; rows marked
		/// Deleted are dropped for good, and HasChanges returns false until the next edit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).AcceptChanges();
		}

		/// <summary>
		/// True if any table in the set has an added, modified or deleted row not yet accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DataSetHasChanges(object dataSet)
		{
			return ((DataSet)dataSet).HasChanges();
		}

		/// <summary>
		/// Keeps everything before startIndex: "abcdef" with 3 gives "abc"; a negative start or one
		/// past the end throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveStringFrom(object text, int startIndex)
		{
			return ((string)text).Remove(startIndex);
		}

		/// <summary>
		/// Cuts count characters starting at startIndex: "abcdef" with 1 and 2 gives "adef"; a
		/// range running past the end throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveStringRange(object text, int startIndex, int count)
		{
			return ((string)text).Remove(startIndex, count);
		}

		/// <summary>
		/// Values fill columns by position and the new row is returned. More values than columns
		/// throws ArgumentException; columns with no value get their defaults.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddDataRowValues(object rows, object values)
		{
			return ((DataRowCollection)rows).Add((object[])values);
		}

		/// <summary>
		/// JObject.Add throws ArgumentException if the name already exists, so overwriting needs
		/// the indexer instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddJsonProperty(object json, object name, object value)
		{
			((JObject)json).Add((string)name, (JToken)value);
		}

		/// <summary>
		/// The implicit conversion yields a JValue of type Date, which Json.NET writes in ISO 8601
		/// form by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertDateToJToken(DateTime value)
		{
			return (JToken)value;
		}

		/// <summary>
		/// Returns true once the work is queued. The callback runs later on a pool thread with
		/// state as its argument, so it must not touch form controls without marshalling back to
		/// the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool QueueThreadPoolWork(object callback, object state)
		{
			return ThreadPool.QueueUserWorkItem((WaitCallback)callback, state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool NeedsSoGouKeywordHandling(object info)
		{
			return SoGouTGManage.CheckIsNeedDealKeyWordBySoGouInfo((string)info);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSearchKeyValue(object url)
		{
			return CheckData.GetSearchKey((string)url);
		}

		/// <summary>
		/// The seven strings and both flags go through in the same order; only the strings are
		/// cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExplainSoGouVisitorInfo(bool encodeType, object first, object second, object third, object fourth, object fifth, object sixth, object seventh, bool isLandingPage)
		{
			return SoGouTGManage.SoGouVisitorExplanInfoForShiShiChat(encodeType, (string)first, (string)second, (string)third, (string)fourth, (string)fifth, (string)sixth, (string)seventh, isLandingPage);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadVisitorInfoSnapshot()
		{
			return ApiFacade.SessionProvider.GetVisitorInfoSnapshot();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExtractHrefFromALabel(object html)
		{
			return SoGouTGManage.GetHrefValueFromALabel((string)html);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlParameter(object url, object name)
		{
			return CheckData.GetUrlParam((string)url, (string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMd5Hash(object text)
		{
			return SoGouTGManage.GetMd5Value((string)text);
		}

		/// <summary>
		/// The cast requires exactly a Dictionary&lt;string, string&gt;; any other dictionary type
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDictionaryCount(object dictionary)
		{
			return ((Dictionary<string, string>)dictionary).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsKeyWordAutoReplyUsed()
		{
			return PublicData.CheckIsUseKeyWordAutoReply();
		}

		/// <summary>
		/// Reads one cached parameter by its integer key from the given LRSettingsCache.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedParameter(object cache, int key)
		{
			return ((LRSettingsCache)cache).GetPara(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetHideAutoMsg(object settings)
		{
			return ((Settings)settings).hideautomsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadConfigBlockA()
		{
			return DataServices.SharedState.GetConfigBlockA();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadConfigBlockB()
		{
			return DataServices.SharedState.GetConfigBlockB();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadConfigBlockC()
		{
			return DataServices.SharedState.GetConfigBlockC();
		}

		/// <summary>
		/// Joining {"a","b","c"} with "," gives "a,b,c". Null elements become empty, an empty array
		/// gives "", and a null array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinStrings(object separator, object values)
		{
			return string.Join((string)separator, (string[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadConfigBlockD()
		{
			return DataServices.SharedState.GetConfigBlockD();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakePopNoticeHtml(object title, object content)
		{
			return CheckData.MakePopStyleSystemNoticeHtmlForChatMain((string)title, (string)content);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool NeedsTencentKeywordHandling(object info)
		{
			return TXAdvertTGManager.CheckIsNeedDealKeyWordByTencentInfo((string)info);
		}

		/// <summary>
		/// This setter and the next three write one field each on the caller's ModByteDanceTGInfo,
		/// so every holder of that same object sees the change.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAwakeFlag(object info, int value)
		{
			((ModByteDanceTGInfo)info).AwakeFlag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetReVisitIntervalTime(object info, int value)
		{
			((ModByteDanceTGInfo)info).ReVisitIntervalTime = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAwakeExpiration(object info, DateTime value)
		{
			((ModByteDanceTGInfo)info).AwakeExpiration = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIsHasSendAwakeMsg(object info, int value)
		{
			((ModByteDanceTGInfo)info).IsHasSendAwakeMsg = value;
		}

		/// <summary>
		/// Uses Json.NET's default settings; a null value serializes to the text "null".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SerializeToJson(object value)
		{
			return JsonConvert.SerializeObject(value);
		}

		/// <summary>
		/// Forwards the flag unchanged to the robot's own check and returns its answer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckTuoGuanTaskExecution(object robot, bool isCheckInitConfigState)
		{
			return ((TuoGuanRobot)robot).CheckIsNeedExecuteTuoGuanRobotTask(isCheckInitConfigState);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckTuoGuanSwitchExecution(object robot)
		{
			return ((TuoGuanRobot)robot).CheckCurrentClientIsNeedExecuteTuoGuanRobotSwitch();
		}

		/// <summary>
		/// Looks up a robot setting by enum key in CacheRobotSetting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRobotSettingByKey(CommonEnum.RobotSettingParamKeyEnum key)
		{
			return CacheRobotSetting.GetValue(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTuoGuanHuaShuByKey(object key)
		{
			return TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_GetDataByKey((string)key);
		}

		/// <summary>
		/// Reads the SID of a visitor script item; IsCanAutoTuoGuan below reads another field of
		/// the same item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetVisitorHuaShuSid(object item)
		{
			return ((ModVisitorRobotHuaShuItem)item).SID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCanAutoTuoGuan(object item)
		{
			return ((ModVisitorRobotHuaShuItem)item).IsCanAutoTuoGuanRobot;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetNewChatOpenIntoTuoGuan(object settings)
		{
			return ((Settings)settings).newchat_open_into_tuoguanswitch;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckReplyFlag(object value)
		{
			return Access.BrowserStartupHelper.IsValidEntry(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadReplySnapshot()
		{
			return Access.BrowserStartupHelper.GetDefaultText();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetXstData(object value)
		{
			return XstManager.GetXstData(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetByteDanceData(object value)
		{
			return ByteDanceTGManage.GetByteDanceData(value);
		}

		/// <summary>
		/// Passes input, pattern and replacement untouched, still typed as object, to
		/// ApiRequestHelper.ReplaceRegexMatches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallMessageService(object input, object pattern, object replacement)
		{
			return WebDataClient.ApiRequestHelper.ReplaceRegexMatches(input, pattern, replacement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataClientId(object publicData)
		{
			return ((PublicData)publicData).ClientId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataServer(object publicData)
		{
			return ((PublicData)publicData).ydlserver;
		}

		/// <summary>
		/// Returns what KeywordServiceClient.ResourceText11988 gives, typed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadKeywordSnapshot()
		{
			return KeywordServices.KeywordServiceClient.ResourceText11988();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplacePhoneNumberText(object text, object replacement)
		{
			return CheckData.ReplacePhoneNumber((string)text, (string)replacement);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateBaiduRecommendInfo()
		{
			return XstManager.CreateBaiduRecommendWordsShowInfo();
		}

		/// <summary>
		/// The first three and the last argument are cast to string; the audio type and time pass
		/// through as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MakeVisitorAudioHtml(object first, object second, object third, CommonEnum.AudioType audioType, DateTime time, object fourth)
		{
			return CheckData.MakeVisitorAudioHtml((string)first, (string)second, (string)third, audioType, time, (string)fourth);
		}

		/// <summary>
		/// This setter and the next two write one public field each (msgid, url, type) on a
		/// DownAndConvertToText object and do nothing else.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDownMsgId(object task, int value)
		{
			((DownAndConvertToText)task).msgid = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDownUrl(object task, object url)
		{
			((DownAndConvertToText)task).url = (string)url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDownType(object task, int value)
		{
			((DownAndConvertToText)task).type = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateBaiduVisitorMsgInfo(int visitorMsgID, object text)
		{
			return XstManager.CreateBaiduVisitorMsgIDShowInfo(visitorMsgID, (string)text);
		}

		/// <summary>
		/// Forwards the string to CheckData.CheckIsVoiceMsg; IsVideoMessage below does the same
		/// with CheckIsVideoMsg.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsVoiceMessage(object message)
		{
			return CheckData.CheckIsVoiceMsg((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsVideoMessage(object message)
		{
			return CheckData.CheckIsVideoMsg((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CleanMsgHtmlContent(object message)
		{
			return CheckData.CleanMsgHtmlOnlyLeftContent((string)message);
		}

		/// <summary>
		/// These three setters fill MsgKind, MsgID and MsgSource on a caller-owned ModChatMsgItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChatMsgKind(object item, int value)
		{
			((ModChatMsgItem)item).MsgKind = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChatMsgId(object item, object id)
		{
			((ModChatMsgItem)item).MsgID = (string)id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChatMsgSource(object item, CommonEnum.EnumMsgSource value)
		{
			((ModChatMsgItem)item).MsgSource = value;
		}
	}
}
