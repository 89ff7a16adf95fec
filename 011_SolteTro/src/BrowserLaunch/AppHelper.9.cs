/*
 * Builds display text describing where a message came from, and stores chat messages into a row.
 * BuildSourceLabel merges a numeric type code and a '|'-separated text into four source flags.
 * From those flags it builds a label, which it returns, and a detail text, which it writes to the
 * ref parameter. IsVisibleToModerator checks a message and appends it to a JSON list kept in a
 * field of the content row. Both methods swallow every exception and return whatever result they
 * had reached at that point.
 */
using System;
using System.Collections.Generic;
using SolteTro.LR;
using Newtonsoft.Json;

namespace BrowserLaunch
{
    internal partial class AppHelper
    {
		/// <summary>
		/// Returns the combined label, or an empty string when neither input marks anything, and
		/// writes the comma-joined detail text into info. info is cleared first, so a caller never
		/// sees its previous value, even on an early return.
		/// </summary>
		public static string BuildSourceLabel(int MsgItemType, object oMsgItem, ref string info)
		{
			string sMsg = string.Empty;
			info = string.Empty;
			try
			{
				bool isMarked = false;
				string sTypeLabel = string.Empty;
				string sSourceLabel = string.Empty;
				bool isTrueReceptionMsgItem = false;
				bool isLeaveMsg = false;
				bool isLeaveTelephone = false;
				bool isExtraSource = false;

				// Any nonzero code sets isMarked, even one no case matches (such as 2 or 7); such
				// a code gets past the early return but adds no flags and no type label. Codes 1,
				// 3 and 5 each set one flag and format one shared template with the code, while 4,
				// 6, 8 and 9 set two or three flags and use a fixed label.
				if (MsgItemType != 0)
				{
					isMarked = true;
					switch (MsgItemType)
					{
						case 1:
							{
								isTrueReceptionMsgItem = true;
								sTypeLabel = (string)FormatText(ResolveString(359978), MsgItemType);
								break;
							}
						case 3:
							{
								isLeaveMsg = true;
								sTypeLabel = (string)FormatText(ResolveString(359978), MsgItemType);
								break;
							}
						case 5:
							{
								isLeaveTelephone = true;
								sTypeLabel = (string)FormatText(ResolveString(359978), MsgItemType);
								break;
							}
						case 4:
							{
								isTrueReceptionMsgItem = true;
								isLeaveMsg = true;
								sTypeLabel = (string)ResolveString(360016);
								break;
							}
						case 6:
							{
								isTrueReceptionMsgItem = true;
								isLeaveTelephone = true;
								sTypeLabel = (string)ResolveString(360118);
								break;
							}
						case 8:
							{
								isLeaveMsg = true;
								isLeaveTelephone = true;
								sTypeLabel = (string)ResolveString(360220);
								break;
							}
						case 9:
							{
								isTrueReceptionMsgItem = true;
								isLeaveMsg = true;
								isLeaveTelephone = true;
								sTypeLabel = (string)ResolveString(360322);
								break;
							}
					}
				}

				try
				{
					if (!IsTextEmpty(oMsgItem))
					{
						// Empty segments are dropped, so "a||b" yields two items. Each item sets
						// at most one flag, tested in the order shown, so an item that matches
						// several markers counts only for the first one.
						string[] oMsgItemList = (string[])SplitText(oMsgItem, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
						if (oMsgItemList != null && oMsgItemList.Length > 0)
						{
							isMarked = true;
							for (int i = 0; i < oMsgItemList.Length; i++)
							{
								string sItem = oMsgItemList[i];
								if (IsTextEmpty(sItem))
								{
									continue;
								}
								if (TextContains(sItem, ToText(1004)))
								{
									isTrueReceptionMsgItem = true;
								}
								else if (TextContains(sItem, ToText(1002)))
								{
									isLeaveMsg = true;
								}
								else if (TextContains(sItem, ToText(1003)))
								{
									isLeaveTelephone = true;
								}
								else if (TextContains(sItem, ToText(1001)))
								{
									isExtraSource = true;
								}
							}
						}
					}
				}
				catch
				{
				}

				// Reached unmarked only when the code is 0 and the text gave no segments; the
				// empty label and empty info are then returned.
				if (!isMarked)
				{
					return sMsg;
				}

				try
				{
					// Pieces are appended in a fixed flag order, whatever order the input used.
					// The separator argument is empty only while the label is still empty, so the
					// first piece has no leading separator.
					if (isTrueReceptionMsgItem)
					{
						sSourceLabel = (string)ConcatTwo(sSourceLabel, FormatPair(ResolveString(360560), IsTextEmpty(sSourceLabel) ? string.Empty : ResolveString(360628), ToText(1001)));
					}
					if (isLeaveMsg)
					{
						sSourceLabel = (string)ConcatTwo(sSourceLabel, FormatPair(ResolveString(360560), IsTextEmpty(sSourceLabel) ? string.Empty : ResolveString(360628), ToText(1002)));
					}
					if (isLeaveTelephone)
					{
						sSourceLabel = (string)ConcatTwo(sSourceLabel, FormatPair(ResolveString(360560), IsTextEmpty(sSourceLabel) ? string.Empty : ResolveString(360628), ToText(1003)));
					}
					if (isExtraSource)
					{
						sSourceLabel = (string)ConcatTwo(sSourceLabel, FormatPair(ResolveString(360560), IsTextEmpty(sSourceLabel) ? string.Empty : ResolveString(360628), ToText(1004)));
					}

					// The two replacements normalise separators. The trims then cut exactly 4
					// characters from each end that holds the marker: a 10-character label
					// starting with it becomes 6 characters, and a label of 4 or fewer characters
					// is cleared.
					if (!IsTextEmpty(sSourceLabel))
					{
						sSourceLabel = (string)ReplaceText(sSourceLabel, ResolveString(57538), ResolveString(57532));
					}
					if (!IsTextEmpty(sSourceLabel))
					{
						sSourceLabel = (string)ReplaceText(sSourceLabel, ResolveString(360638), ResolveString(136798));
					}
					if (!IsTextEmpty(sSourceLabel) && StartsWithText(sSourceLabel, ResolveString(136798)))
					{
						if (GetTextLength(sSourceLabel) <= 4)
						{
							sSourceLabel = string.Empty;
						}
						else
						{
							sSourceLabel = (string)RemoveLeading(sSourceLabel, 4);
						}
					}
					if (!IsTextEmpty(sSourceLabel) && EndsWithText(sSourceLabel, ResolveString(136798)))
					{
						if (GetTextLength(sSourceLabel) <= 4)
						{
							sSourceLabel = string.Empty;
						}
						else
						{
							sSourceLabel = (string)SubstringOf(sSourceLabel, 0, GetTextLength(sSourceLabel) - 4);
						}
					}
				}
				catch
				{
				}

				// When both parts are non-empty they are joined through a template; otherwise the
				// one non-empty part is used alone. When both are empty, sMsg stays empty.
				if (!IsTextEmpty(sTypeLabel) && !IsTextEmpty(sSourceLabel))
				{
					sMsg = (string)FormatPair(ResolveString(360678), sTypeLabel, sSourceLabel);
				}
				if (!IsTextEmpty(sTypeLabel) && IsTextEmpty(sSourceLabel))
				{
					sMsg = sTypeLabel;
				}
				if (IsTextEmpty(sTypeLabel) && !IsTextEmpty(sSourceLabel))
				{
					sMsg = sSourceLabel;
				}

				// The same normalisation runs again on the joined result, because the type label
				// and the joining template did not pass through the first round.
				if (!IsTextEmpty(sMsg))
				{
					sMsg = (string)ReplaceText(sMsg, ResolveString(57538), ResolveString(57532));
				}
				if (!IsTextEmpty(sMsg))
				{
					sMsg = (string)ReplaceText(sMsg, ResolveString(360638), ResolveString(136798));
				}
				if (!IsTextEmpty(sMsg) && StartsWithText(sMsg, ResolveString(136798)))
				{
					if (GetTextLength(sMsg) <= 4)
					{
						sMsg = string.Empty;
					}
					else
					{
						sMsg = (string)RemoveLeading(sMsg, 4);
					}
				}
				if (!IsTextEmpty(sMsg) && EndsWithText(sMsg, ResolveString(136798)))
				{
					if (GetTextLength(sMsg) <= 4)
					{
						sMsg = string.Empty;
					}
					else
					{
						sMsg = (string)SubstringOf(sMsg, 0, GetTextLength(sMsg) - 4);
					}
				}

				// With all four flags set, info gets one fixed text instead of four separate
				// pieces.
				if (isTrueReceptionMsgItem && isLeaveMsg && isLeaveTelephone && isExtraSource)
				{
					info = (string)GetAllSourcesText();
				}
				else
				{
					if (isTrueReceptionMsgItem)
					{
						info = (string)ConcatTwo(info, FormatText(ResolveString(49868), GetReceptionText()));
					}
					if (isLeaveMsg)
					{
						info = (string)ConcatTwo(info, FormatText(ResolveString(49868), GetLeaveMsgText()));
					}
					if (isLeaveTelephone)
					{
						info = (string)ConcatTwo(info, FormatText(ResolveString(49868), GetLeaveTelephoneText()));
					}
					if (isExtraSource)
					{
						info = (string)ConcatTwo(info, FormatText(ResolveString(49868), GetExtraSourceText()));
					}
					// Each piece is formatted through the same template, and trailing commas are
					// trimmed from the finished string.
					if (!IsTextEmpty(info))
					{
						info = (string)TrimEndText(info, new char[] { ',' });
					}
				}
			}
			catch
			{
			}
			return sMsg;
		}

		/// <summary>
		/// Returns true only after the message has been appended to the row's stored list. Every
		/// failed check, and every exception, returns false.
		/// </summary>
		public static bool IsVisibleToModerator(object oMsgContent, object oMsg)
        {
			bool statisReceptionMsgItem = false;

			try
			{
				if (oMsgContent == null || oMsg == null)
				{
					return statisReceptionMsgItem;
				}

				if (IsTextEmpty(GetMsgIdentity(oMsg)) || IsTextEmpty(GetMsgContent(oMsg)))
				{
					return statisReceptionMsgItem;
				}

				if (GetMsgType(oMsg) == CommonEnum.EnumMsgType.None)
				{
					return statisReceptionMsgItem;
				}

				// Only these four sources go on; a message from any other source is rejected.
				if (GetMsgSource(oMsg) != CommonEnum.EnumMsgSource.Visitor
					&& GetMsgSource(oMsg) != CommonEnum.EnumMsgSource.Operator
					&& GetMsgSource(oMsg) != CommonEnum.EnumMsgSource.LeaveTelephone
					&& GetMsgSource(oMsg) != CommonEnum.EnumMsgSource.LeaveMsg)
				{
					return statisReceptionMsgItem;
				}

				// Only text messages are filtered. An empty filter result keeps the original
				// content instead of blanking it.
				if (GetMsgType(oMsg) == CommonEnum.EnumMsgType.Text)
				{
					string sChatStatis = (string)FilterContent(GetMsgContent(oMsg));
					if (!IsTextEmpty(sChatStatis))
					{
						SetMsgContent(oMsg, sChatStatis);
					}
				}

				if (!IsTextEmpty(GetMsgContent(oMsg)))
				{
					List<ModChatMsgItem> oMsgTextMsgItems1 = null;
					// The row field holds a JSON array of items. A missing or empty value starts a
					// new list, and the message is added after the existing items before the whole
					// list is written back.
					string oMsgJsonString = (string)ToText(GetRowValue(oMsgContent, ResolveString(360702)));
					if (!IsTextEmpty(oMsgJsonString))
					{
						oMsgTextMsgItems1 = JsonConvert.DeserializeObject<List<ModChatMsgItem>>(oMsgJsonString);
					}
					if (oMsgTextMsgItems1 == null)
					{
						oMsgTextMsgItems1 = new List<ModChatMsgItem>();
					}
					// The cast needs oMsg to be a ModChatMsgItem. Otherwise it throws, the row is
					// not written, and false is returned.
					oMsgTextMsgItems1.Add((ModChatMsgItem)oMsg);
					SetRowValue(oMsgContent, ResolveString(360702), ToJson(oMsgTextMsgItems1));
					statisReceptionMsgItem = true;
				}
			}
			catch
			{
			}
			return statisReceptionMsgItem;
        }
    }
}
