/*
 * Sends an automatic reply in open chats where a visitor's latest message has waited longer than a
 * per-site timeout without an answer from service staff. Each run reads the synced site settings
 * and the global reply setting. It builds a filter of the chat channels that are switched on and
 * picks the chats that match. For each chat past its timeout, it sends the site's configured reply
 * text through DaoGuestsWaitTimeoutAutoReplyServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using EllaTec.Codes.Dal;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
namespace EllaTec.Codes.Common
{
	public partial class CommonTask
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void GuestsWaitTimeoutAutoReplyTask(object a)
		{
			try
			{
				List<ModSwtPoolSyncItem> list = AsApplication.SwtTaskList.GetList();
				// Without any synced site there is no timeout or reply text to apply, so the run
				// stops here.
				if (list == null || list.Count == 0)
				{
					return;
				}
				if (string.IsNullOrEmpty(AsApplication.SystemSettingInfo.SystemParaSetting_GuestsWaitTimeoutAutoReply))
				{
					return;
				}
				// The JSON setting is parsed once into the in-memory copy. The run that does the
				// parsing returns without replying, so replies start on the next run.
				bool flag = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply == null;
				if (flag)
				{
					AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply = JsonConvert.DeserializeObject<GuestsWaitTimeoutAutoReplySetting>(AsApplication.SystemSettingInfo.SystemParaSetting_GuestsWaitTimeoutAutoReply);
					return;
				}
				else
				{
					// If every channel flag checked here is off, there is nothing to reply to, and
					// the run ends before any chat is queried.
					bool flag2 = !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.BaiDuTG_ZNZX && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.BDMA && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.ByteDanceTG && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.KSTG_ZNZX && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.LKB && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.QuanJing && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.Robot && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.ShenMaTG_ZNZX && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.SouGouTG_ZNZX && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.WeiBo && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.WKB && !AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply._360TG_ZNZX;
					if (flag2)
					{
						return;
					}
				}
				// One entry per site holds its timeout in seconds and its reply text. Distinct on
				// the anonymous type compares all three values, so sites with identical settings
				// collapse to one entry.
				var list2 = (from x in list
				select new
				{
					SiteId = x.SiteId,
					WaitingTimes = x.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.AutoAnswer3_Time).ToInt(),
					AnswerMsg = x.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.AutoAnswer3)
				}).Distinct().ToList();
				// Status 5 and 8 are the chat states eligible for a reply, and the chat must
				// belong to the current user.
				Expression<Func<ModChatItem, bool>> expression = (ModChatItem chat) => ((int)chat.Status == 5 || (int)chat.Status == 8) && chat.IsChatWithMe() == true;
				// The channel filter starts as always-false and each enabled flag ORs in a
				// condition. A chat therefore matches only when at least one enabled channel
				// accepts it.
				Expression<Func<ModChatItem, bool>> expression2 = (ModChatItem chat) => false;
				bool baiDuTG_ZNZX = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.BaiDuTG_ZNZX;
				if (baiDuTG_ZNZX)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.BaiDuTG_ZNZX && ((int)chat.BaiduTuiGuangInfo.SourceType == 2 || (int)chat.BaiduTuiGuangInfo.SourceType == 1));
				}
				bool byteDanceTG = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.ByteDanceTG;
				if (byteDanceTG)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.ByteDanceTG);
				}
				bool souGouTG_ZNZX = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.SouGouTG_ZNZX;
				if (souGouTG_ZNZX)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.SouGouTG_ZNZX && (int)chat.SoGouTGInfo.SourceType == 1);
				}
				bool shenMaTG_ZNZX = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.ShenMaTG_ZNZX;
				if (shenMaTG_ZNZX)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.ShenMaTG_ZNZX && (int)chat.ShenMaTGInfo.SourceType == 1);
				}
				bool quanJing = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.QuanJing;
				if (quanJing)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.QuanJing && (int)chat.TencentTGInfo.SourceType == 1);
				}
				bool _360TG_ZNZX = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply._360TG_ZNZX;
				if (_360TG_ZNZX)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.TG360 && (int)chat.TG360Info.SourceType == 1);
				}
				bool weiBo = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.WeiBo;
				if (weiBo)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.WeiBo);
				}
				bool lkb = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.LKB;
				if (lkb)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.LKB);
				}
				bool wkb = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.WKB;
				if (wkb)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.WKB);
				}
				bool bDMA = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.BDMA;
				if (bDMA)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.AppType == EnumAppType.BDMA);
				}
				bool robot = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.Robot;
				if (robot)
				{
					expression2 = expression2.Or((ModChatItem chat) => chat.RobotReceive == 1);
				}
				bool landingPage = AsApplication.SystemSettingInfo.Memory_GuestsWaitTimeoutAutoReply.LandingPage;
				if (landingPage)
				{
					expression2 = expression2.Or((ModChatItem chat) => LandPageManage.IsLandPageVisitor(chat) == true);
				}
				// The combined predicate is status-and-ownership AND any enabled channel.
				expression = expression.And(expression2);
				List<ModChatItem> list3 = AsApplication.ChatList.GetListByWhere(expression).ToList<ModChatItem>();
				bool flag4 = list3 != null;
				if (flag4)
				{
					using (List<ModChatItem>.Enumerator enumerator = list3.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ModChatItem chatItem = enumerator.Current;
							// The first sync item and the first settings entry with the chat's
							// SiteId supply the send context and the reply rule.
							ModSwtPoolSyncItem modSwtPoolSyncItem = list.FirstOrDefault((ModSwtPoolSyncItem x) => x.SiteId == chatItem.SiteId);
							var autoReply = list2.FirstOrDefault(f => f.SiteId == chatItem.SiteId);
							// A timeout of zero or less, or an empty reply text, turns the reply
							// off for that site.
							bool flag5 = autoReply != null && autoReply.WaitingTimes > 0 && string.IsNullOrEmpty(autoReply.AnswerMsg) == false;
							if (flag5)
							{
								// Takes the newest message whose source is not 0, 3 or 4, so those
								// message kinds do not count as the last word in the conversation.
								ModChatMsgItem modChatMsgItem = chatItem.MsgList.GetLastOrDefaultItem((ModChatMsgItem msg) => (int)msg.MsgSource != 0 && (int)msg.MsgSource != 3 && (int)msg.MsgSource != 4);
								bool flag6 = false;
								bool flag7 = modChatMsgItem.MsgSource == EnumMsgSource.Visitor || modChatMsgItem.MsgSource == EnumMsgSource.LeaveTelephone;
								if (flag7)
								{
									// Example: with a timeout of 30, a visitor message stamped
									// 10:00:00 qualifies from 10:00:30 on. It must also be newer
									// than the service's last send time and must not be the
									// service's last sent message.
									bool flag8 = modChatMsgItem.ClientSideTime.AddSeconds(autoReply.WaitingTimes) <= DateTime.Now && modChatMsgItem.ClientSideTime > chatItem.ServiceLastSendTime && modChatMsgItem.MsgID != chatItem.ServiceLastSendMsgId;
									flag6 = flag8;
								}
								else
								{
									flag6 = false;
								}
								bool flag9 = flag6;
								if (flag9)
								{
									string strAppType = chatItem.AppType.ToString();
									// A reply text with "|||" holds two variants. The first part
									// is for chats without a search key, and the second part is
									// for chats with one.
									bool flag10 = autoReply.AnswerMsg.Contains("|||");
									if (flag10)
									{
										string searchKey = chatItem.GetSearchKey();
										string[] array = autoReply.AnswerMsg.Split(new string[]
										{
											"|||"
										}, StringSplitOptions.RemoveEmptyEntries);
										bool flag11 = string.IsNullOrEmpty(searchKey) == false;
										if (flag11)
										{
											// "$strword$" is replaced by the visitor's search key.
											// For example, "Hello|||You searched $strword$" with
											// key "shoes" sends "You searched shoes".
											DaoGuestsWaitTimeoutAutoReplyServer.SendAutoReply(modSwtPoolSyncItem, chatItem, array[1].Replace("$strword$", searchKey), strAppType);
										}
										else
										{
											DaoGuestsWaitTimeoutAutoReplyServer.SendAutoReply(modSwtPoolSyncItem, chatItem, array[0], strAppType);
										}
									}
									else
									{
										DaoGuestsWaitTimeoutAutoReplyServer.SendAutoReply(modSwtPoolSyncItem, chatItem, autoReply.AnswerMsg, strAppType);
									}
									// Records which visitor message triggered the reply on the
									// chat item.
									chatItem.LastGuestsWaitTimeoutAutoReply_VisitorMsgId = modChatMsgItem.MsgID;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure during the run, including one raised while sending, is logged under
				// this label and ends the run. The next scheduled call starts over.
				ErrorLog.AddErrorLog(ex, "GuestsWaitTimeoutAutoReplyServer->ExecTask");
			}
		}
	}
}
