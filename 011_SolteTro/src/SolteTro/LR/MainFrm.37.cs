/*
 * Turns a visitor DataRow and a message into HttpRequestPM tasks and appends them to the shared
 * TaskList, unless ArrayListContains already reports a matching task. Each method first checks the
 * row with a visitor predicate. Some methods also check that the row's column matches the current
 * login name and run a count-and-time gate. The two Handle methods go through SendAutoReplyMessage
 * and differ only in the message kind they pass. Each method catches exceptions: the first four
 * log them, and the two Handle methods drop them silently.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainFrm : Form
    {
		/// <summary>
		/// Queues a request only when the row's column matches the current login name and a second
		/// column equals a fixed lookup value; otherwise nothing is queued.
		/// </summary>
		private void EnqueueRequest(DataRow dr, string msg)
		{
			try
			{
                if (IsXstVisitorRow2(dr))
                {
                    if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr, LookupById(16166)))) && StringEquals(CheckStringValue(GetRowValue(dr, LookupById(17804))), LookupById(6962)))
                    {
                        // A null or empty msg is replaced by a lookup default, so the payload
                        // always carries some message text.
                        if (string.IsNullOrEmpty(msg))
                        {
                            msg = (string)LookupById(10860);
                        }
                        HttpRequestPM httpRequestPM = new HttpRequestPM();
                        httpRequestPM.cmd = (string)LookupById(1078608);
                        httpRequestPM.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                        httpRequestPM.otherdata = ConcatText(CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A', msg);
                        if (!ArrayListContains(TaskList, httpRequestPM))
                        {
                            AddToArrayList(TaskList, httpRequestPM);
                        }
                    }
                }
            }
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103368), GetExceptionMessage(ex)));
			}
		}

		private void SendOnlineStatusRequest(DataRow dr, int number)
		{
			try
			{
				// A row whose integer column reads exactly 1 is skipped before any other check.
				if (IsXstVisitor2(dr) && CheckInt(GetRowValue(dr, LookupById(18576))) != 1)
				{
					// A negative number always stops here; -1 and below never queue anything.
					if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr, LookupById(16166)))) && number > -1)
					{
						DateTime lastTime = ToDateTime(GetRowValue(dr, LookupById(16334)));
						// Both tests must pass: for example, number 5 against a stored 3 passes,
						// but 3 against 3 does not, and a last time earlier than
						// PublicData.OnlineTime blocks the request.
						if (number > ConvertToInt(GetRowValue(dr, LookupById(17312))) && IsDateAfterOrEqual(lastTime, PublicData.OnlineTime))
						{
							HttpRequestPM httpRequestPM = new HttpRequestPM();
							httpRequestPM.cmd = (string)LookupById(1078814);
							httpRequestPM.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
							httpRequestPM.otherdata = ConcatText(CheckStringValue(GetRowValue(dr, LookupById(16372))), '\u001A', CheckStringValue(GetRowValue(dr, LookupById(20290))));
							if (!ArrayListContains(TaskList, httpRequestPM))
							{
								AddToArrayList(TaskList, httpRequestPM);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103456), GetExceptionMessage(ex)));
			}
		}

		private void BuildRequestPayload(DataRow dr, string msg)
		{
			try
			{
				if (IsSoGouTgVisitorSwtChat(dr))
				{
					bool matched = false;
					// msg must equal one of four lookup strings; any other text, including an
					// empty one, queues nothing.
					if (StringEquals(msg, LookupById(1081134)) || StringEquals(msg, LookupById(1081176)) || StringEquals(msg, LookupById(1091278)) || StringEquals(msg, LookupById(1097048)))
					{
						matched = true;
					}
					if (matched)
					{
						HttpRequestPM httpRequestPM = new HttpRequestPM();
						// The empty string is only a first value; the JObject built below replaces
						// it before the task is queued.
						httpRequestPM.otherdata = string.Empty;
						httpRequestPM.cmd = (string)LookupById(1079266);
						httpRequestPM.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
						JObject data = new JObject();
						AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr, LookupById(16372)))));
						AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr, LookupById(16096)))));
						AddJsonProperty(data, LookupById(540148), ParseJsonToken(msg));
						httpRequestPM.otherdata = data;
						if (!ArrayListContains(TaskList, httpRequestPM))
						{
							AddToArrayList(TaskList, httpRequestPM);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103534), GetExceptionMessage(ex)));
			}
		}

		private void SendAutoReplyMessage(DataRow dr, string msg, SoGouCommonEnum.SoGouMsgKindEnum msgKind)
		{
			try
			{
                if (IsSoGouTgVisitorSwtChat(dr) && !string.IsNullOrEmpty(msg))
                {
                    string wxID = "";
                    string wxHeadImg = "";
                    string wxNickName = "";

                    // The column is URL-decoded once as a whole, and then each selected field is
                    // decoded again after the split on '|'.
                    string userinfo = (string)CheckStringValue(GetRowValue(dr, LookupById(17684)));
                    userinfo = (string)UrlDecodeText(userinfo);
                    if (!string.IsNullOrEmpty(userinfo))
                    {
                        string[] split_list = (string[])SplitByChars(userinfo, new char[] { '|' });
                        if (split_list != null && split_list.Length > 0)
                        {
                            // Fields at positions 9, 10 and 11 are read only if the split yields
                            // enough parts. With 10 parts, for example, only wxID is filled, and
                            // the head image and nickname stay empty strings.
                            if (split_list.Length > 9)
                                wxID = (string)UrlDecodeText(split_list[9]);
                            if (split_list.Length > 10)
                                wxHeadImg = (string)UrlDecodeText(split_list[10]);
                            if (split_list.Length > 11)
                                wxNickName = (string)UrlDecodeText(split_list[11]);
                        }
                    }

                    HttpRequestPM httpRequestPM = new HttpRequestPM();
                    httpRequestPM.cmd = (string)LookupById(1079234);
                    httpRequestPM.sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));

                    JObject data = new JObject();
                    AddJsonProperty(data, LookupById(103624), ParseJsonToken(CheckStringValue(GetRowValue(dr, LookupById(16372)))));
                    AddJsonProperty(data, LookupById(16096), ParseJsonToken(CheckStringValue(GetRowValue(dr, LookupById(16096)))));
                    AddJsonProperty(data, LookupById(278978), ParseJsonToken(msg));
                    // The first added integer is fixed at 0, while the second carries the numeric
                    // value of msgKind, so callers choose the kind and the first integer never
                    // changes.
                    AddJsonProperty(data, LookupById(278444), WrapAsJToken(0));
                    AddJsonProperty(data, LookupById(278996), WrapAsJToken((int)msgKind));

                    AddJsonProperty(data, LookupById(539920), ParseJsonToken(wxID));
                    AddJsonProperty(data, LookupById(539932), ParseJsonToken(wxHeadImg));
                    AddJsonProperty(data, LookupById(539948), ParseJsonToken(wxNickName));

                    httpRequestPM.otherdata = data;
                    if (!ArrayListContains(TaskList, httpRequestPM))
                    {
                        AddToArrayList(TaskList, httpRequestPM);
                    }
                }
            }
			catch (Exception ex)
			{
				LogDebug(ConcatStrings(LookupById(1103604), GetExceptionMessage(ex)));
			}
		}

		/// <summary>
		/// This uses the same login, count and time gate as SendOnlineStatusRequest, but it also
		/// needs a non-empty msg and does not test the integer column. It sends with the
		/// SystemAutoReplyMsg kind.
		/// </summary>
		private void HandleAutoReply(DataRow dr, string msg, int number)
		{
			try
			{
				if (IsSoGouTgVisitorSwtChat(dr) && !string.IsNullOrEmpty(msg))
				{
					if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr, LookupById(16166)))) && number > -1)
					{
						DateTime lastTime = ToDateTime(GetRowValue(dr, LookupById(16334)));
						if (number > ConvertToInt(GetRowValue(dr, LookupById(17312))) && IsDateAfterOrEqual(lastTime, PublicData.OnlineTime))
						{
							SendAutoReplyMessage(dr, msg, SoGouCommonEnum.SoGouMsgKindEnum.SystemAutoReplyMsg);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This is identical to HandleAutoReply except that it passes SystemAutoAnswerMsg, so a
		/// change to one gate should be made in both.
		/// </summary>
		private void HandleAutoAnswer(DataRow dr, string msg, int number)
		{
			try
			{
				if (IsSoGouTgVisitorSwtChat(dr) && !string.IsNullOrEmpty(msg))
				{
					if (StringEquals(GetLoginName(GetSettingsDefault()), CheckStringValue(GetRowValue(dr, LookupById(16166)))) && number > -1)
					{
						DateTime lastTime = ToDateTime(GetRowValue(dr, LookupById(16334)));
						if (number > ConvertToInt(GetRowValue(dr, LookupById(17312))) && IsDateAfterOrEqual(lastTime, PublicData.OnlineTime))
						{
							SendAutoReplyMessage(dr, msg, SoGouCommonEnum.SoGouMsgKindEnum.SystemAutoAnswerMsg);
						}
					}
				}
			}
			catch
			{
			}
		}
    }
}
