/*
 * Builds outgoing request records from a visitor's DataRow and queues them on TaskList instead of
 * sending them directly. Each builder checks a visitor test on the row, creates an HttpRequestPM
 * whose cmd comes from LookupById and whose sid comes from a row column, and fills a JObject with
 * row values and caller arguments as otherdata. SendAutoReply and SendAutoAnswer only apply timing
 * and ownership gates and then hand off to SendSystemMessage. Failures in most builders are logged
 * through LogDebug; the two auto senders drop exceptions silently.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
	{
		/// <summary>
		/// Queues a mark record for a row that passes IsSoGouTgVisitorSwtChat rather than
		/// IsSoGouTgVisitorRow, so rows rejected by SendMarkRecord's check can still be handled
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSwtChatMarkRecord(DataRow DR, string sqrqxid, string content, SoGouCommonEnum.SoGouMarkKindEnum markkind)
		{
			try
			{
				if (!IsSoGouTgVisitorSwtChat(DR))
				{
					return;
				}
				HttpRequestPM T2 = new HttpRequestPM();
				T2.cmd = (string)LookupById(1079304);
				T2.sid = (string)CheckStringValue(GetRowValue(DR, LookupById(16096)));
				// Compared with SendMarkRecord, this payload leaves out the two row columns read
				// through keys 103932 and 103946 and carries only the mark data plus the
				// identifying columns.
				Newtonsoft.Json.Linq.JObject OtherData = new Newtonsoft.Json.Linq.JObject();
				AddJsonProperty(OtherData, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16372)))));
				AddJsonProperty(OtherData, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16096)))));
				AddJsonProperty(OtherData, LookupById(103646), ParseJsonToken(sqrqxid));
				AddJsonProperty(OtherData, LookupById(103662), ParseJsonToken(content));
				// The enum is stored as its integer value, so reordering SoGouMarkKindEnum members
				// changes what gets queued.
				AddJsonProperty(OtherData, LookupById(103682), WrapAsJToken((int)markkind));
				AddJsonProperty(OtherData, LookupById(20290), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(20290)))));
				AddJsonProperty(OtherData, LookupById(45458), ParseJsonToken(string.Empty));
				T2.otherdata = OtherData;
				// The request is queued only when ArrayListContains reports that TaskList does not
				// already hold it.
				if (!ArrayListContains(TaskList, T2))
				{
					AddToArrayList(TaskList, T2);
				}
			}
			catch (Exception ex)
			{
				// Any failure while reading the row or building the JSON is logged with the
				// exception message, and nothing is queued.
				LogDebug(ConcatStrings(LookupById(1103690), GetExceptionMessage(ex)));
			}
		}

		/// <summary>
		/// Queues a system message. It returns early for rows that fail IsSoGouTgVisitorRow and for
		/// empty content, so neither case produces a request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendSystemMessage(DataRow DR, string content, SoGouCommonEnum.SoGouMsgKindEnum msgkind)
		{
			try
			{
				if (!IsSoGouTgVisitorRow(DR) || IsEmptyText(content))
				{
					return;
				}
				HttpRequestPM T2 = new HttpRequestPM();
				T2.cmd = (string)LookupById(1079336);
				T2.sid = (string)CheckStringValue(GetRowValue(DR, LookupById(16096)));
				Newtonsoft.Json.Linq.JObject OtherData = new Newtonsoft.Json.Linq.JObject();
				AddJsonProperty(OtherData, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16372)))));
				AddJsonProperty(OtherData, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16096)))));
				AddJsonProperty(OtherData, LookupById(103946), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(18536)))));
				// Unlike the message kind below, this field is always the constant 1 and is not
				// supplied by the caller.
				AddJsonProperty(OtherData, LookupById(278444), WrapAsJToken(1));
				AddJsonProperty(OtherData, LookupById(278996), WrapAsJToken((int)msgkind));
				AddJsonProperty(OtherData, LookupById(540318), ParseJsonToken(string.Empty));
				AddJsonProperty(OtherData, LookupById(278978), ParseJsonToken(content));
				T2.otherdata = OtherData;
				if (!ArrayListContains(TaskList, T2))
				{
					AddToArrayList(TaskList, T2);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103778), GetExceptionMessage(ex)));
			}
		}

		/// <summary>
		/// Queues reqname as a SystemAutoReplyMsg only after every gate below passes; a failing
		/// gate or any exception ends the call silently.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendAutoReply(DataRow DR, string reqname, int intervaltime)
		{
			try
			{
				if (!IsSoGouTgVisitorRow(DR) || IsEmptyText(reqname))
				{
					return;
				}
				// Only the instance whose configured login name matches the row's owner column
				// sends the reply.
				if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(DR, LookupById(16166)))))
				{
					return;
				}
				// A negative interval of -1 or lower disables automatic replies for this call.
				if (intervaltime <= -1)
				{
					return;
				}
				DateTime ResponseTime = ToDateTime(GetRowValue(DR, LookupById(16334)));
				// The reply goes out only when intervaltime is strictly greater than the row's
				// integer column. For example, 30 against 10 passes, but 10 against 10 returns.
				if (intervaltime <= ConvertToInt(GetRowValue(DR, LookupById(17312))))
				{
					return;
				}
				// Rows whose response time falls before PublicData.OnlineTime are skipped, so
				// activity from before the current online time triggers nothing.
				if (!IsDateAfterOrEqual(ResponseTime, PublicData.OnlineTime))
				{
					return;
				}
				SendSystemMessage(DR, reqname, SoGouCommonEnum.SoGouMsgKindEnum.SystemAutoReplyMsg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Uses the same gates as SendAutoReply but sends the text as a SystemAutoAnswerMsg, so a
		/// change to one gate sequence usually needs the same change in the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendAutoAnswer(DataRow DR, string reqname, int intervaltime)
		{
			try
			{
				if (!IsSoGouTgVisitorRow(DR) || IsEmptyText(reqname))
				{
					return;
				}
				if (!StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(DR, LookupById(16166)))))
				{
					return;
				}
				if (intervaltime <= -1)
				{
					return;
				}
				DateTime ResponseTime = ToDateTime(GetRowValue(DR, LookupById(16334)));
				if (intervaltime <= ConvertToInt(GetRowValue(DR, LookupById(17312))))
				{
					return;
				}
				if (!IsDateAfterOrEqual(ResponseTime, PublicData.OnlineTime))
				{
					return;
				}
				SendSystemMessage(DR, reqname, SoGouCommonEnum.SoGouMsgKindEnum.SystemAutoAnswerMsg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Queues a task request only when reqname equals one of four lookup strings. Any other
		/// name, or a row failing the visitor test, is ignored without logging.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddTaskRequest(DataRow DR, string reqname)
		{
			try
			{
				if (!IsSoGouTgVisitorRow(DR))
				{
					return;
				}
				bool isTaskKind = StringEquals(reqname, LookupById(1081134))
					|| StringEquals(reqname, LookupById(1081176))
					|| StringEquals(reqname, LookupById(1091278))
					|| StringEquals(reqname, LookupById(1097048));
				if (!isTaskKind)
				{
					return;
				}
				HttpRequestPM T2 = new HttpRequestPM();
				T2.cmd = (string)LookupById(1079382);
				T2.sid = (string)CheckStringValue(GetRowValue(DR, LookupById(16096)));
				Newtonsoft.Json.Linq.JObject OtherData = new Newtonsoft.Json.Linq.JObject();
				AddJsonProperty(OtherData, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16372)))));
				AddJsonProperty(OtherData, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16096)))));
				AddJsonProperty(OtherData, LookupById(103946), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(18536)))));
				// The matched request name itself is sent as a field, so the receiver can tell
				// which of the four kinds was requested.
				AddJsonProperty(OtherData, LookupById(540148), ParseJsonToken(reqname));
				T2.otherdata = OtherData;
				if (!ArrayListContains(TaskList, T2))
				{
					AddToArrayList(TaskList, T2);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103866), GetExceptionMessage(ex)));
			}
		}

		/// <summary>
		/// Queues a mark record for a row that passes IsSoGouTgVisitorRow. Besides the mark kind,
		/// id and content, it copies more row columns than SendSwtChatMarkRecord does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendMarkRecord(DataRow DR, string sqrqxid, string content, SoGouCommonEnum.SoGouMarkKindEnum markkind)
		{
			try
			{
				if (!IsSoGouTgVisitorRow(DR))
				{
					return;
				}
				HttpRequestPM T2 = new HttpRequestPM();
				T2.cmd = (string)LookupById(1079434);
				T2.sid = (string)CheckStringValue(GetRowValue(DR, LookupById(16096)));
				Newtonsoft.Json.Linq.JObject OtherData = new Newtonsoft.Json.Linq.JObject();
				AddJsonProperty(OtherData, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16372)))));
				AddJsonProperty(OtherData, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(16096)))));
				AddJsonProperty(OtherData, LookupById(103932), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(18556)))));
				AddJsonProperty(OtherData, LookupById(103946), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(18536)))));
				AddJsonProperty(OtherData, LookupById(103682), WrapAsJToken((int)markkind));
				AddJsonProperty(OtherData, LookupById(103646), ParseJsonToken(sqrqxid));
				AddJsonProperty(OtherData, LookupById(103662), ParseJsonToken(content));
				AddJsonProperty(OtherData, LookupById(20290), ParseJsonToken(CheckStringValue(GetRowValue(DR, LookupById(20290)))));
				AddJsonProperty(OtherData, LookupById(45458), ParseJsonToken(string.Empty));
				// The JObject is attached only after all fields are added, so an exception partway
				// through leaves nothing in TaskList.
				T2.otherdata = OtherData;
				if (!ArrayListContains(TaskList, T2))
				{
					AddToArrayList(TaskList, T2);
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103938), GetExceptionMessage(ex)));
			}
		}
	}
}
