/*
 * Builds the text of a SQL filter for chat-history searches from the static search state in
 * PeldetraManager and CurrentOtherApp, and returns it as a string of conditions that each start
 * with " and " or " or ". BuildStringSearchCondition runs in a fixed order: an optional lookup of
 * the chat's earliest send time, keyword matching on message content and resource names, a time
 * window, a sent-by-me filter, and finally one block of conditions per entry in
 * PeldetraManager.CurrentTopMostChatKind. The first entry's block joins with "and" and every later
 * entry's block with "or", so the database's operator precedence decides how the pieces group. The
 * one query the method runs itself is the NewWorkGroup lookup of the earliest send time.
 */
using Dapper;
using HistoryRecord.Common.Enums;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Web;

namespace HistoryRecord.Common
{
    public static partial class PublicClass
    {

        /// <summary>
        /// NoInlining tells the JIT never to inline this method, so it always runs as its own call
        /// with its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildStringSearchCondition()
        {
            //工作区的新群
            DateTime EarliestSendMsgTime = DateTime.Now;
            // In NewWorkGroup the stored earliest send time for the current chat is read through
            // the connection that DictDb holds for the current account. Dapper binds the anonymous
            // object's members to @ChatType and @ChatIDorRobotWXIDorDDUserID, so these two values
            // go in as parameters rather than as concatenated text. ChatType is passed as the
            // string from ChatType.ToString().
            if (PeldetraManager.WorkEnvironmentState == WorkEnvironment.NewWorkGroup)
            {
                List<dynamic> lstResult = DictDb[currentPeldetraAccount.Account].Query<dynamic>("select EarliestSendMsgTime from NewGroupInfo where ChatType = @ChatType and ChatIDorRobotWXIDorDDUserID = @ChatIDorRobotWXIDorDDUserID", new { ChatType = ChatType.ToString(), ChatIDorRobotWXIDorDDUserID }).ToList();
                // When several rows match, the first returned row wins. The query has no ORDER BY,
                // so SQL leaves the choice among several matching rows unspecified.
                if (lstResult.Count > 0)
                {
                    // The row is dynamic, so converting EarliestSendMsgTime to DateTime happens at
                    // runtime. The column must therefore yield a value that converts to DateTime,
                    // or the assignment throws.
                    EarliestSendMsgTime = lstResult[0].EarliestSendMsgTime;
                }
                else
                {
                    EarliestSendMsgTime = DateTime.Now;
                }
            }

            // BuildStringWhereIn turns a column name and a list of enum values into one condition.
            // The 图片/表情包 pair becomes strImgCondition and the 视频/影音 pair becomes
            // strVideoCondition. Both are used only in the name-matching stage, on the path where
            // the app is not Gif and IsSearchImageVideoResource is false.
            List<ImgResourceType> list = new List<ImgResourceType>();
            list.Add(ImgResourceType.图片);
            list.Add(ImgResourceType.表情包);
            string strImgCondition = BuildStringWhereIn("ImgResourceType", list);

            // A new list is assigned instead of clearing the old one, so the list already handed
            // to BuildStringWhereIn for the image condition is left as it was.
            list = new List<ImgResourceType>();
            list.Add(ImgResourceType.视频);
            list.Add(ImgResourceType.影音);
            string strVideoCondition = BuildStringWhereIn("ImgResourceType", list);

            // The accumulator for the whole result. Each stage appends through $"{sqlCondition}
            // ...", so the text comes out in exactly the order the stages run.
            string sqlCondition = string.Empty;
            // Any EmbedMsgSearchType other than SearchInputArea turns on content matching. Replace
            // doubles each single quote so the input stays inside the quoted LIKE literal: input
            // O'Neil becomes '%O''Neil%'. The characters % and _ are not altered, so inside the
            // input they keep their LIKE wildcard meaning.
            if (PeldetraManager.EmbedMsgSearchType != MsgSearchType.SearchInputArea)
            {
                sqlCondition = $"{sqlCondition} and ShowContent like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%'";
            }

            // Any ImageVideoSearchType other than SearchInputArea turns on resource-name matching.
            // temp matches the input against ResourceName or ImgResourceBinaryName, with the same
            // quote doubling, and is built once for use by all three branches below.
            if (PeldetraManager.ImageVideoSearchType != MsgSearchType.SearchInputArea)
            {
                string temp = $"(ResourceName like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%' or ImgResourceBinaryName like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%')";
                // For the Gif app type the name match is added with "and" and with no restriction
                // on ImgResourceType.
                if (CurrentOtherApp.OtherAppType == OtherAppType.Gif)
                {
                    sqlCondition = $"{sqlCondition} and {temp}";
                }
                else
                {
                    // When IsSearchImageVideoResource is false, the name match applies only to
                    // rows whose ImgResourceType is in the image pair or the video pair. Both arms
                    // carry the same temp, so the effect is one name match limited to those four
                    // resource types.
                    if (!PeldetraManager.IsSearchImageVideoResource)
                    {
                        sqlCondition = $"{sqlCondition} and (({strImgCondition} and {temp}) or ({strVideoCondition} and {temp}))";
                    }
                    else
                    {
                        // This piece joins with "or". Because AND binds tighter than OR, the text
                        // already built, together with whatever comes before it in the final
                        // expression, forms one alternative, and the name match forms the other.
                        sqlCondition = $"{sqlCondition} or {temp}";
                    }
                }
            }

            // For 时间段 the window is closed at both ends and widened by ChatRecordSearchSecondGap
            // seconds on each side before ToTimeStampInt64 converts it. For example, begin
            // 10:00:00, end 11:00:00 and a gap of 30 give bounds taken from 09:59:30 and 11:00:30.
            // The numbers go into the SQL as plain digits, without quotes.
            if (PeldetraManager.ChatRecordSearchType == ChatRecordSearchType.时间段 && PeldetraManager.ChatRecordSearchType != ChatRecordSearchType.全部历史)
            {
                // In NewWorkGroup the window also requires SendMsgTime to be on or after the
                // earliest send time from the lookup. That time is written as a quoted "yyyy-MM-dd
                // HH:mm:ss" string. The format is fixed-width and zero-padded, so text comparison
                // of values stored in the same format follows time order.
                if (PeldetraManager.WorkEnvironmentState == WorkEnvironment.NewWorkGroup)
                {
                    sqlCondition = $"{sqlCondition} and (WeiXinMsgSendMseTimestamp >= {PeldetraManager.ChatRecordSearchBeginTime.AddSeconds(-PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()} and WeiXinMsgSendMseTimestamp <= {PeldetraManager.ChatRecordSearchEndTime.AddSeconds(PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()}) and (SendMsgTime >= '{EarliestSendMsgTime.ToString("yyyy-MM-dd HH:mm:ss")}')";
                }
                else
                {
                    // Outside NewWorkGroup only the widened timestamp window applies.
                    // EarliestSendMsgTime is computed but not used on this path.
                    sqlCondition = $"{sqlCondition} and (WeiXinMsgSendMseTimestamp >= {PeldetraManager.ChatRecordSearchBeginTime.AddSeconds(-PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()} and WeiXinMsgSendMseTimestamp <= {PeldetraManager.ChatRecordSearchEndTime.AddSeconds(PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()})";
                }
            }
            else if (PeldetraManager.ChatRecordSearchType != ChatRecordSearchType.全部历史)
            {
                if (PeldetraManager.WorkEnvironmentState == WorkEnvironment.NewWorkGroup)
                {
                    // Same NewWorkGroup rule as in the window case: the lower timestamp bound plus
                    // the SendMsgTime floor from the earliest send time.
                    sqlCondition = $"{sqlCondition} and (WeiXinMsgSendMseTimestamp >= {PeldetraManager.ChatRecordSearchBeginTime.AddSeconds(-PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()}) and (SendMsgTime >= '{EarliestSendMsgTime.ToString("yyyy-MM-dd HH:mm:ss")}')";
                }
                else
                {
                    sqlCondition = $"{sqlCondition} and (WeiXinMsgSendMseTimestamp >= {PeldetraManager.ChatRecordSearchBeginTime.AddSeconds(-PeldetraManager.ChatRecordSearchSecondGap).ToTimeStampInt64().ToString()})";
                }
            }

            // Limits the results to sent messages (IfSendMsg = 1), but only when
            // IsOnlyOnlySearchMe and CurrentOtherApp.IsMltActiveUICtrl are both true. Either flag
            // alone adds nothing.
            if (PeldetraManager.IsOnlyOnlySearchMe && CurrentOtherApp.IsMltActiveUICtrl)
            {
                sqlCondition = $"{sqlCondition} and (IfSendMsg = 1)";
            }

            // Counts the entries visited so far. Only the entry at index 0 takes the "and" branch;
            // every later entry takes the "or" branch.
            int intCurrentTopMostIdx = 0;
            // An empty CurrentTopMostChatKind adds no type filter. Example: entries (IfSendMsg 1,
            // 文字) then (IfSendMsg 0, 语音文件), with input-area search and IsMltActiveUICtrl false,
            // give " and (IfSendMsg = 1) and ChatMessageType = 1 or (IfSendMsg = 0) or
            // (ChatMessageType = 34)". The later entry's sender test and type test are separate OR
            // alternatives.
            foreach (ChatKind item in PeldetraManager.CurrentTopMostChatKind)
            {
                if (intCurrentTopMostIdx == 0)
                {
                    // item.IfSendMsg is written into the SQL using its string form, with no quotes
                    // around it.
                    sqlCondition = $"{sqlCondition} and (IfSendMsg = {item.IfSendMsg})";
                    // For 全部, nothing is added when IsMltActiveUICtrl is true. Otherwise a fixed
                    // set of alternatives is added, built from literal ChatMessageType codes, the
                    // "wxid_" content pattern and the header_title pattern, exactly as written.
                    if (item.ChatMessageType == ChatMessageType.全部)
                    {
                        if (CurrentOtherApp.IsMltActiveUICtrl)
                        {
                            sqlCondition = $"{sqlCondition}";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 1 and ShowContent like '%wxid_%' and header_title like '%W%') or ChatMessageType in (1,3,34,42,43))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.文字)
                    {
                        // For 文字, when content search is on and IsMltActiveUICtrl is false, the
                        // ShowContent match from the earlier content stage is repeated, here tied
                        // to ChatMessageType = 1. When IsMltActiveUICtrl is true, only a space is
                        // appended.
                        if (PeldetraManager.EmbedMsgSearchType != MsgSearchType.SearchInputArea)
                        {
                            if (CurrentOtherApp.IsMltActiveUICtrl)
                            {
                                sqlCondition = $"{sqlCondition} ";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} and (ChatMessageType = 1 and ShowContent like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%')";
                            }
                        }
                        else
                        {
                            // When content search is off, 文字 means ChatMessageType = 1 alone,
                            // except under IsMltActiveUICtrl, where nothing but a space is added.
                            if (CurrentOtherApp.IsMltActiveUICtrl)
                            {
                                sqlCondition = $"{sqlCondition} ";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} and ChatMessageType = 1";
                            }
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.图片视频)
                    {
                        // Opens a parenthesis that the closing append after the optional name
                        // match ends. The two appends must stay paired, or the parentheses in the
                        // generated SQL will not balance.
                        sqlCondition = $"{sqlCondition} and (ChatMessageType = 3";
                        if (PeldetraManager.ImageVideoSearchType != MsgSearchType.SearchInputArea)
                        {
                            // When name search is on, image and video rows must also match the
                            // input in ResourceName or ImgResourceBinaryName. This happens inside
                            // the same parentheses as ChatMessageType = 3.
                            sqlCondition = $"{sqlCondition} and (ResourceName like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%' or ImgResourceBinaryName like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%')";
                        }
                        sqlCondition = $"{sqlCondition})";
                    }
                    else if (item.ChatMessageType == ChatMessageType.转账)
                    {
                        // Picks a MessageXml substring for transfers by app type. WinXin and PCQQ
                        // have their own values, and the final else serves every other app type,
                        // including DingTalk and Gif.
                        string messageXmlType;
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            messageXmlType = "2000";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            messageXmlType = "1";
                        }
                        else
                        {
                            messageXmlType = "AA==";
                        }

                        // With the UserDefine database type only the ChatMessageType list is
                        // checked. Every other database type also requires MessageXml to contain
                        // the chosen substring.
                        if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeTransfer)})";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeTransfer)}) and MessageXml like '%{messageXmlType}%'";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.语音通话)
                    {
                        // For WinXin a voice call is a type 10000 row whose MessageXml contains
                        // "<type>1</type>", or any type 50 row. App types other than WinXin,
                        // DingTalk and PCQQ add no condition for this entry.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinVoiceTel;
                            messageXmlTypeWinXinVoiceTel = "<type>1</type>";
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 10000 and MessageXml like '%{messageXmlTypeWinXinVoiceTel}%') or ChatMessageType = 50)";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            // For DingTalk one enum value, chosen by whether the database type is
                            // PGDB14, is cast to int and wrapped in a one-element list so that
                            // BuildStringTurnIntoStringCommaSeparated can produce the IN list.
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(new List<int>() { (int)chatMessageType })})";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            // For PCQQ only the MessageXml marker is tested, with no
                            // ChatMessageType restriction.
                            string messageXmlTypeQQAudioTel;
                            messageXmlTypeQQAudioTel = "QQWalletAudio";
                            sqlCondition = $"{sqlCondition} and ((MessageXml like '%{messageXmlTypeQQAudioTel}%'))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.视频通话)
                    {
                        // Same shape as the voice-call case, with the marker "<type>2</type>" for
                        // WinXin and "QQVideo" for PCQQ.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinVideoTel;
                            messageXmlTypeWinXinVideoTel = "<type>2</type>";
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 10000 and MessageXml like '%{messageXmlTypeWinXinVideoTel}%') or ChatMessageType = 50)";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(new List<int>() { (int)chatMessageType })})";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQVideoTel;
                            messageXmlTypeQQVideoTel = "QQVideo";
                            sqlCondition = $"{sqlCondition} and ((MessageXml like '%{messageXmlTypeQQVideoTel}%'))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.群语音通话)
                    {
                        // Group voice call: the WinXin marker is "<type>4</type>" and the PCQQ
                        // marker is "QQMultAudio". Type 50 rows match for WinXin whatever their
                        // MessageXml.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinGroupVoiceTel;
                            messageXmlTypeWinXinGroupVoiceTel = "<type>4</type>";
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 10000 and MessageXml like '%{messageXmlTypeWinXinGroupVoiceTel}%') or ChatMessageType = 50)";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(new List<int>() { (int)chatMessageType })})";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQMultAudioTel;
                            messageXmlTypeQQMultAudioTel = "QQMultAudio";
                            sqlCondition = $"{sqlCondition} and ((MessageXml like '%{messageXmlTypeQQMultAudioTel}%'))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.群视频通话)
                    {
                        // Group video call: the WinXin marker is "<type>5</type>" and the PCQQ
                        // marker is "QQMultVideo". The DingTalk branch selects the same single
                        // type as the other call kinds.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinGroupVideoTel;
                            messageXmlTypeWinXinGroupVideoTel = "<type>5</type>";
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 10000 and MessageXml like '%{messageXmlTypeWinXinGroupVideoTel}%') or ChatMessageType = 50)";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(new List<int>() { (int)chatMessageType })})";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQMultVideoTel;
                            messageXmlTypeQQMultVideoTel = "QQMultVideo";
                            sqlCondition = $"{sqlCondition} and ((MessageXml like '%{messageXmlTypeQQMultVideoTel}%'))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.通话)
                    {
                        // 通话 covers all four WinXin call markers. BuildStringMultLikeOr is given
                        // only the four marker strings and produces the OR of their matches, which
                        // is then ANDed with ChatMessageType = 10000. Type 50 rows match on their
                        // own.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinVideoTel;
                            messageXmlTypeWinXinVideoTel = "<type>2</type>";
                            string messageXmlTypeWinXinVoiceTel;
                            messageXmlTypeWinXinVoiceTel = "<type>1</type>";
                            string messageXmlTypeWinXinGroupVoiceTel;
                            messageXmlTypeWinXinGroupVoiceTel = "<type>4</type>";
                            string messageXmlTypeWinXinGroupVideoTel;
                            messageXmlTypeWinXinGroupVideoTel = "<type>5</type>";
                            List<string> listMessageXmlTypeWinXinTel = new List<string>() { messageXmlTypeWinXinVideoTel, messageXmlTypeWinXinVoiceTel, messageXmlTypeWinXinGroupVoiceTel, messageXmlTypeWinXinGroupVideoTel };
                            sqlCondition = $"{sqlCondition} and ((ChatMessageType = 10000 and {BuildStringMultLikeOr(listMessageXmlTypeWinXinTel)}) or (ChatMessageType = 50))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            // DingTalk does not tell call kinds apart here: every call kind,
                            // including this combined one, selects the same single
                            // ChatMessageType.
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                           
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(new List<int>() { (int)chatMessageType })})";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            // For PCQQ the four call markers are combined by BuildStringMultLikeOr
                            // with no ChatMessageType restriction.
                            string messageXmlTypeQQAudioTel;
                            messageXmlTypeQQAudioTel = "QQWalletAudio";
                            string messageXmlTypeQQVideoTel;
                            messageXmlTypeQQVideoTel = "QQVideo";
                            string messageXmlTypeQQMultAudioTel;
                            messageXmlTypeQQMultAudioTel = "QQMultAudio";
                            string messageXmlTypeQQMultVideoTel;
                            messageXmlTypeQQMultVideoTel = "QQMultVideo";
                            List<string> listMessageXmlTypeQQTel = new List<string>() { messageXmlTypeQQAudioTel, messageXmlTypeQQVideoTel, messageXmlTypeQQMultAudioTel, messageXmlTypeQQMultVideoTel };
                            sqlCondition = $"{sqlCondition} and ({BuildStringMultLikeOr(listMessageXmlTypeQQTel)})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.连续发送)
                    {
                        // For 连续发送 the condition on list1 is added only when IfTopMost连续发送 is set.
                        // Otherwise this entry adds only its IfSendMsg test.
                        if (PeldetraManager.IfTopMost连续发送)
                        {
                            sqlCondition = $"{sqlCondition} and ({BuildStringWhereIn("ChatMessageType", list1)})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.电子书)
                    {
                        // For 电子书 only a space is appended, so the entry filters on IfSendMsg
                        // alone.
                        sqlCondition = $"{sqlCondition} ";
                    }
                    else if (item.ChatMessageType == ChatMessageType.语音文件)
                    {
                        // Voice files are ChatMessageType = 34 for every app type.
                        sqlCondition = $"{sqlCondition} and ChatMessageType = 34";
                    }
                    else if (item.ChatMessageType == ChatMessageType.小程序)
                    {
                        string messageXmlTypeMiniApp ;
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            messageXmlTypeMiniApp = "<type>33</type>";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            messageXmlTypeMiniApp = "<brief>";
                        }
                        else
                        {
                            messageXmlTypeMiniApp = "<brief>";
                        }

                        // With UserDefine only list_chatMessageTypeMiniApp is checked. Otherwise
                        // the MessageXml marker must also appear.
                        if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeMiniApp)})";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeMiniApp)}) and MessageXml like '%{messageXmlTypeMiniApp}%'";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.公众号文章)
                    {
                        // The WinXin article marker is the same text as the group-video-call
                        // marker, "<type>5</type>". Here it is combined with
                        // listChatMessageTypeGzhArticle, so the two selections differ only through
                        // their type lists.
                        string messageXmlTypeGzhArticle=string.Empty;
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            messageXmlTypeGzhArticle = "<type>5</type>";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            messageXmlTypeGzhArticle = "url";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            messageXmlTypeGzhArticle = "url";
                        }

                        // UserDefine checks only listChatMessageTypeGzhArticle. Every other
                        // database type adds the MessageXml marker test.
                        if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeGzhArticle)})";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeGzhArticle)}) and MessageXml like '%{messageXmlTypeGzhArticle}%'";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.外链)
                    {
                        // External-link marker: WinXin uses "<type>1</type>", and PCQQ and
                        // DingTalk share "<source name=". Other app types keep the initial value.
                        string messageXmlTypeOuterChain=string.Empty;

                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            messageXmlTypeOuterChain = "<type>1</type>";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            messageXmlTypeOuterChain = "<source name=";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            messageXmlTypeOuterChain = "<source name=";
                        }

                        // Same UserDefine split as the other MessageXml-based kinds: type list
                        // only, or type list plus marker.
                        if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeOuterChain)})";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeOuterChain)}) and MessageXml like '%{messageXmlTypeOuterChain}%'";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.文件)
                    {
                        // File rows must contain both part strings in MessageXml. Part1 depends on
                        // the app type, and the DingTalk value is a long literal that is used as
                        // it stands. Part2 is never reassigned in this method.
                        string messageXmlTypeFilePart1 = string.Empty;
                        string messageXmlTypeFilePart2 = string.Empty;

                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            messageXmlTypeFilePart1 = "<type>6</type>";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            messageXmlTypeFilePart1 = "dbmc";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            messageXmlTypeFilePart1 = "eJytVE2P2jAQ/Su9BJVldyDAqnuIavfSgypVWq2lnAZj3Mge8jFhkcV/r8dQAqRLWnKIYs/M23kzicMtLzesRORghhP5dAJXEnh6ANZB6VbcQJ7Zsqy2N3gDvbK0C1flBDBbk9YI+PEB4i1xWaoY0VDdE2QXGErEC1QNqtUEdqqHWK2TIssky77jGYLcYQHToLVToxLDuFtNaZaacSZF+RVLQaZgwUp/9gNXaUSnjDNZCARLXZ0goL/Z1enGSERPhY6uI5YxE/ioCikqUssbUbqZk5VjKFTHsGDwgpxhnrnVZPiBqlBLX16q1KdAyjMqvKVcZSG/PARpbo+QxGFI3IeHQDZT/afhlPZ9sqOUuX02UoiLwVm+d+9sUj2qK1elyoiF+tnzsh3Z3WygoxJNEzM8b5WaphkPrQuCmMQHT1oBLGWqdyJqRwzEZNRpH4LCafqhnrynQDWtYnatcuZQSFEuy8z6Fk8IJD2jfDhloyGzppcomRWsOU7lsYZ0AiLSYnvC5q4d+RvvFhag/M4xynaiaztxK4NRol1jrar5aV83F/RbrKmREsG8aZKqoG/AsoK1xxPQon1XC4+MzE7wTKiS1ToC9XaMQuRmPtTVs56Mp+PAERgYMawsYS9+EWlBZDljb6KbSNUtI4/xVMPfAfVlswBpqvk2Oeph305nVVPdA/+3Z1iEqW7LMg7mDgaTOyYIgwNmECU76bVQTRx0GkX65Y//Zkdj4qK/7SHF1k+RqwHdRHLUw3OU02LSqN6EbPD3qPZ3GBGjDtTIIIv7ajn+OxgX+uBbE55pwG5bJ2uoO1vZ26/vqNVGYOAPTUx/XrDJGA9ldqxK1x+wEM4V7LHyxbjfEI9XWtg+h1GNgntjDSCS9Ibw6RpU3arfqDq0tK8WEKXEga8KkRt/byC8QJF1OEapLHHN5Nluxr4EuLquuqBYMbfGrvOU2XhS9ZksH+4I7Zrsqc/d8Wv/H6zBIAQ7BZSlu/WTLPkJHmFhL+ZnAgAlGhfBTkJlD6YefrPEpCXx55+QX1VLDEN5K6AA+hQPyuYpkwN8cuPqxOJ/nqpqH0TjtEgCgGhiYw0O/bvbq6gv6APFb06Dvs/KQFDwtMYCnaYcC3nK3zgKGqAbheGvAOSqsU0gWwnwlgfyg3JlRDyR458nf1VNu8fbH/iJ3yvlkQl+ABzV2ghcA96uz3m78PpsZ95+72q0wZmrLwRezfTlb35+rSvYZOMOdD+Hpi7RyP232GR4mMmowzZ7dPWlLjQ/0Qp6cfTw61BxFoxcvx/fU9IHx8/H4yU7q81Y/Plp5aR+fNyd0od/TpWcg3l3Whf6UezaKCf3VlzFKCb/SlzGKBb/CkzGaBb/E3UVDWLnklj8APYOzSQi6ZwwCQqEU/ID3wmnP9gxhrz/YkY9w/2JGPcP9iRj3D/YkY9w/2JGPcP9iRj3D/YkY9w/2JGPcP9iRj3D/YkY9w/2MEo/h6kKRT9hjYdAjB00FactCx3KwSz/+k6+DapZ55PbMAcgRthcVbCckYvd5f7WfFvULbm/2dO3Al2JQ3Ir7MDbqj3vjomYKMwKtdPtXX8DpBE0hFLZwbPfm+oX7kYNikTVV3ddbc+CJgsqxMRSFV1pz4E6LO9PBVARc1T9hV0cQJVa4QcTUM1GeiHtKgnqF4j5PgMqCcoaiUo2BwoKChZKSjYGCgoOFkpKNgYKCg4WSko2BgoKDhZKSjYGCgoOFkpKNgYKCg4WSko2BgoKDhZKSjYGCooN9lJINgYKCg4WSkojqkn2Uko2BgoKDhZKSjYGCgoOFkpKNgYKCg4WSko2BgoKDhZKSjYGCgoOFkpKNjIGCg4WSko2BgoKDhZKSjYKCg4WSkoCKhoOFkpKNi4GCg4WSkoKCgoWSko2AgYKDhZKSjYCBgoOFkpKCgYKFkpKMgYGCg4WSkouAgoOFkpKLgIKDhZKSi4GCg4ELhIKCkpKNuEQmjAPEUFLhCpLkCyayJE8+DADBpPCSB0oXCQx4gHdYXVB+C6ii4FCFpKSkI2HhIWCi4VDFpKSkomGh4KLhpKSkpIoABwEFCQNorYsCBQcEBAUHA6uNo4mCg5mBBYiCg5mBg4OCBYOCu4GCkISBhIaGAAGJfYmDgoOSgoCEBb+KCwCLgYKXhHyDgacCR48GqI2loZqBl5aFBpSRgoCMkY2DgoaAA4OWBaOFfpaIAI2KAJolxxoQngMOBgdCALAiDhMRCgYkSkoIBCkWBgADBGEAAxJYCQdkABYbABwEAAcVjgURDgYUChNOAwymFhINKg0mph4iAggCBVYBJUodCAkADR9EATQ4FQQFFQ0bHyEyCAEdDg8DDQyGAJQXUxkTAQAJAwMBCCuGggAZBQEIUEMifqcoEEcmS8XFHZgeAQEHDBUfjAAGQwF6ouE5qKBKAHJrjGPBjKATcWsGVIFlAlU8gEqCWBMFHRCwgg0DIhaQdIpsEISgA+SOd2cA5wEDFBCbalUKHwQhfIhHgK60F4GJkI2Da6hArBWAmJCfgpmHoHmAHg57h6JrmRSKhoaChrCNi4URBQuLnYuLjfJ6S5EBAhsJIQwkUjcmkXVLSg1LWx0PBAEFiWB7TA8yRSmQAOJxLgIMF4FFgvGqAHzYR5xliCizDnP5YoAA4X+AKJQSh0lHRAzsPQJEJBGvkukU1NILjsPuj1xa7/g1EyNr2b7QWUzWvkI/buYIQdSwDwZEqrYBchQQ5OEjSMHgh+oFo8OHHw4vUBEW+IBnUIEGmj/QfFS8tB4vRodsF5qbGx4jwhDzE+2h/Ei+H/mE+KzW5SXCy+ZTWCpgoOUaXpJvU91m/mcmKpooOsRAhAWQHTrUAdIB0g06ANcFqlWrqVKZqlSFhFDg/4BnEAGAGEDAgQZMgHSAdIB0gAz//////////////////////geIAMQGJGAypANkADpAOgAGvXr16tVUqkpCqE/gAMIOMAAcBfQAAgMRZAykAxQAOkA6QDdQVqt2gHSAdICGXHHFFf8/WB2wAyQDtAMkAzRII0g7QMZgcF999dVXP1gdsAMkA7QDJAM0SCNIO0DGYEhffeGFFz5YHbADJAM0SCNIO0A2UN9/KAGkA+QADZAO0A7QH7h69erVq1evqhD4AzCAjAIHAP0AAYARZAykA+QADEHqgB0gHSAdIBugHSAdoKEaodvAAQQdYAAIOEEIEGQMpAPkADpAOkA6QDpAh2GqhKwIHOAPwAAyChwANECDQWqALiCwMMBYEF8ADhAA4wAOAA5wAOMADjAOIAMgwyDDIMMgwyDLAMsAywDLAMtgy2DLYMtgy2DLYMtgy2DLYMtgy2DLYMtgy2DLYMugC4AugC4AuwC7ALsAuQC5ArkCuQK5ArkCuQK5BxkAGQcZBxkHGQcZBxkIXABcBlwGXAZcBlwGXAZcBlwGXAZcBlwGXAZcBlwBdAF0AXYBdgF2IPMgwyCzILMgsyCzILMgsyCzILMg4yDjIOMg4yALIAsgCyALIAsiCNIA0gDSANIAMgAyADIAMgAyADIAMgAyADIAMAGmBRYIGFwWWBZYFlgWWBZYFlgWWBZYFlgWWBZYFlgWWAJRiFqAIqgAWxREEPnIPGMQnoBLRiECkUFQWz4e1whEACKOEE4cCYIkJhYIlphYInphYAnTI+9Ij7UiP9SI/1I+MKGo9AVBQ1HAEAAMYAHWAANAIWCBhcFmgWWBZoFmgWWBZoFmgWWBZoFmgWWBZoFmgWWAJlgWWBZYFlgWWIQcZBBkEGQQZBBkEGQQZBBkEGQQZBBkEGQQZBBkCJIA0gDSANIAEwDTANMA0wDTANMA0wDTANMA0wDTANMA0wB9gH2AfYB9gIZABkAGQAZAXmMQVZBVkGWQZZBlkGWQZZBlkGWQZZBlkGWQZZBlkGR5aUWChxcFlwWWBZYFlgWWBZYFlgWWBZYFlgWWBZYFlgWGQTZBhkFmQSZAZkAmQAZAZkCGQEZAA==";
                        }

                        // UserDefine checks only list_chatMessageTypeFile. Otherwise both
                        // MessageXml substring tests are added.
                        if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeFile)})";
                        }
                        else
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeFile)}) and MessageXml like '%{messageXmlTypeFilePart1}%' and MessageXml like '%{messageXmlTypeFilePart2}%'";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.系统)
                    {
                        // For DingTalk, system messages are type 0 rows whose MessageXml contains
                        // any one of the listed literals. For WinXin the type depends on the
                        // database type. Other app types add nothing.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            sqlCondition = $"{sqlCondition} and ChatMessageType = 0 and (MessageXml like '%官方应用%' or MessageXml like '%记录%' or MessageXml like '%976670538619420%' or MessageXml like '%974287744834200%' or MessageXml like '%315838277128670%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            // This test reads CurrentOtherApp.OtherAppDatabaseType, while the
                            // other kinds read PeldetraManager.DatabaseType. Both UserDefine and
                            // WinXinNT select type 7, and every other database type selects 10000.
                            if (CurrentOtherApp.OtherAppDatabaseType == DatabaseType.UserDefine||CurrentOtherApp.OtherAppDatabaseType == DatabaseType.WinXinNT)
                            {
                                sqlCondition = $"{sqlCondition} and ChatMessageType = 7";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} and ChatMessageType = 10000";
                            }
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.红包)
                    {
                        // WinXin red packets are type 49. Outside UserDefine, MessageXml must also
                        // contain both marker strings, in either order since they are two separate
                        // LIKE tests.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string redpacketXmlType1 = "<modal><UsedForbidRedEnvelope>";
                            string redpacketXmlType2 = "<adxml></adxml></modal>";
                            if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                            {
                                sqlCondition = $"{sqlCondition} and ChatMessageType = 49";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} and ChatMessageType = 49 and MessageXml like '%{redpacketXmlType2}%' and MessageXml like '%{redpacketXmlType1}%'";
                            }
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            // For PCQQ only the "QQWalletRedEnvelope" marker is tested.
                            string messageXmlTypeRedpacket = "QQWalletRedEnvelope";
                            sqlCondition = $"{sqlCondition} and (MessageXml like '%{messageXmlTypeRedpacket}%')";
                        }
                    }
                }
                else
                {
                    // Later entries start with "or". The entry's own type tests below also join
                    // with "or" (or sit inside their own parentheses), so they become separate
                    // alternatives, not conditions on this sender test.
                    sqlCondition = $"{sqlCondition} or (IfSendMsg = {item.IfSendMsg})";
                    if (item.ChatMessageType == ChatMessageType.全部)
                    {
                        // For 全部 under IsMltActiveUICtrl, an always-true alternative is added.
                        // Because it is joined by "or", the OR-joined expression it belongs to
                        // becomes true for every row.
                        if (CurrentOtherApp.IsMltActiveUICtrl)
                        {
                            sqlCondition = $"{sqlCondition} or (1 = 1)";
                        }
                        else
                        {
                            // Without IsMltActiveUICtrl the same fixed 全部 alternatives as in the
                            // first-entry branch are added, here as one "or" alternative.
                            sqlCondition = $"{sqlCondition} or ((ChatMessageType = 1 and ShowContent like '%wxid_%' and header_title like '%W%') or ChatMessageType in (1,3,34,42,43))";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.文字)
                    {
                        // The 文字 rules for later entries mirror the first entry's, except that
                        // each piece is an "or" alternative and IsMltActiveUICtrl produces "or (1
                        // = 1)" instead of a bare space.
                        if (PeldetraManager.EmbedMsgSearchType != MsgSearchType.SearchInputArea)
                        {
                            if (CurrentOtherApp.IsMltActiveUICtrl)
                            {
                                sqlCondition = $"{sqlCondition} or (1 = 1)";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} or (ChatMessageType = 1 and ShowContent like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%')";
                            }
                        }
                        else
                        {
                            if (CurrentOtherApp.IsMltActiveUICtrl)
                            {
                                sqlCondition = $"{sqlCondition} or (1 = 1)";
                            }
                            else
                            {
                                // Without parentheses this alternative is just ChatMessageType =
                                // 1. Because AND binds tighter, it still forms its own alternative
                                // in the chain.
                                sqlCondition = $"{sqlCondition} or ChatMessageType = 1";
                            }
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.图片视频)
                    {
                        // Unlike the first-entry branch, the optional name match here tests
                        // ResourceName only, not ImgResourceBinaryName. The paired parentheses
                        // again enclose the type test and the name test.
                        sqlCondition = $"{sqlCondition} or (ChatMessageType = 3";
                        if (PeldetraManager.ImageVideoSearchType != MsgSearchType.SearchInputArea)
                        {
                            sqlCondition = $"{sqlCondition} and ResourceName like '%{PeldetraManager.InputSearchMsgContent.Replace("'", "''")}%'";
                        }
                        sqlCondition = $"{sqlCondition})";
                    }
                    else if (item.ChatMessageType == ChatMessageType.转账)
                    {
                        // For later entries the transfer MessageXml test is always added. There is
                        // no UserDefine branch here, unlike the first-entry transfer case.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinTransfer = "2000";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeTransfer)}) and MessageXml like '%{messageXmlTypeWinXinTransfer}%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQTransfer = "1";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeTransfer)}) and MessageXml like '%{messageXmlTypeQQTransfer}%')";
                        }
                        else
                        {
                            string messageXmlTypeDingTalkTransfer = "AA==";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeTransfer)}) and MessageXml like '%{messageXmlTypeDingTalkTransfer}%')";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.语音通话)
                    {
                        // For later entries the call kinds split into WinXin, PCQQ and an else
                        // that catches every other app type, not only DingTalk. The else adds a
                        // single ChatMessageType equality instead of an IN list.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            sqlCondition = $"{sqlCondition} or (((ChatMessageType = 10000 and MessageXml like '%<type>1</type>%') or ChatMessageType = 50))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%QQWalletAudio%')";
                        }
                        else
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = {(int)chatMessageType})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.视频通话)
                    {
                        // Video call for later entries: "<type>2</type>" with type 10000 or any
                        // type 50 row for WinXin, and "QQVideo" for PCQQ.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            sqlCondition = $"{sqlCondition} or (((ChatMessageType = 10000 and MessageXml like '%<type>2</type>%') or ChatMessageType = 50))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%QQVideo%')";
                        }
                        else
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                           
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = {(int)chatMessageType})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.群语音通话)
                    {
                        // Group voice call for later entries uses the same markers as the
                        // first-entry branch, "<type>4</type>" and "QQMultAudio".
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            sqlCondition = $"{sqlCondition} or (((ChatMessageType = 10000 and MessageXml like '%<type>4</type>%') or ChatMessageType = 50))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%QQMultAudio%')";
                        }
                        else
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                           
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = {(int)chatMessageType})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.群视频通话)
                    {
                        // Group video call for later entries uses the same markers as the
                        // first-entry branch, "<type>5</type>" and "QQMultVideo".
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            sqlCondition = $"{sqlCondition} or (((ChatMessageType = 10000 and MessageXml like '%<type>5</type>%') or ChatMessageType = 50))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%QQMultVideo%')";
                        }
                        else
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = {(int)chatMessageType})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.通话)
                    {
                        // The combined WinXin call alternative is written out inline instead of
                        // through BuildStringMultLikeOr, and it includes an extra type 50 clause
                        // with the literal pattern exactly as written.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            sqlCondition = $"{sqlCondition} or (((ChatMessageType = 10000 and (MessageXml like '%<type>1</type>%' or MessageXml like '%<type>2</type>%' or MessageXml like '%<type>4</type>%' or MessageXml like '%<type>5</type>%')) or ChatMessageType = 50 or (ChatMessageType = 50 and MessageXml like '%#示例用户%'))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            // For PCQQ the four call markers are ORed inline, with no type
                            // restriction.
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%QQWalletAudio%' or MessageXml like '%QQVideo%' or MessageXml like '%QQMultAudio%' or MessageXml like '%QQMultVideo%')";
                        }
                        else
                        {
                            ChatMessageType chatMessageType;
                            if (PeldetraManager.DatabaseType == DatabaseType.PGDB14)
                            {
                                chatMessageType = ChatMessageType.CommonImgVideo;
                            }
                            else
                            {
                                chatMessageType = ChatMessageType.DingTalkRecord_语音通话_视频通话_Or_WinXinGif;
                            }
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = {(int)chatMessageType})";
                            
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.连续发送)
                    {
                        // As in the first-entry branch, 连续发送 adds the list1 condition only when
                        // IfTopMost连续发送 is set.
                        if (PeldetraManager.IfTopMost连续发送)
                        {
                            sqlCondition = $"{sqlCondition} or ({BuildStringWhereIn("ChatMessageType", list1)})";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.电子书)
                    {
                        // 电子书 again adds only a space, so the entry adds only its "or (IfSendMsg =
                        // ...)" alternative.
                        sqlCondition = $"{sqlCondition} ";
                    }
                    else if (item.ChatMessageType == ChatMessageType.语音文件)
                    {
                        // Voice files: type 34 as a parenthesised "or" alternative.
                        sqlCondition = $"{sqlCondition} or (ChatMessageType = 34)";
                    }
                    else if (item.ChatMessageType == ChatMessageType.小程序)
                    {
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinMiniApp = "<type>33</type>";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeMiniApp)}) and MessageXml like '%{messageXmlTypeWinXinMiniApp}%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypePCQQMiniApp = "<brief>";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeMiniApp)}) and MessageXml like '%{messageXmlTypePCQQMiniApp}%')";
                        }
                        else
                        {
                            string messageXmlTypeDingTalkMiniApp = "<brief>";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeMiniApp)}) and MessageXml like '%{messageXmlTypeDingTalkMiniApp}%')";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.公众号文章)
                    {
                        // Articles for later entries: WinXin, PCQQ and DingTalk each get a
                        // type-list-plus-marker alternative. Other app types add nothing.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinGzhArticle = "<type>5</type>";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeGzhArticle)}) and MessageXml like '%{messageXmlTypeWinXinGzhArticle}%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQGzhArticle = "url";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeGzhArticle)}) and MessageXml like '%{messageXmlTypeQQGzhArticle}%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            string messageXmlTypeDingTalkGzhArticle = "url";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeGzhArticle)}) and MessageXml like '%{messageXmlTypeDingTalkGzhArticle}%')";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.外链)
                    {
                        // For later entries only WinXin gets an external-link alternative. PCQQ
                        // and DingTalk add nothing, unlike the first-entry branch.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinOuterChain = "<type>1</type>";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(listChatMessageTypeOuterChain)}) and MessageXml like '%{messageXmlTypeWinXinOuterChain}%')";
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.文件)
                    {
                        // For later entries only WinXin and PCQQ get a file alternative, each with
                        // a single marker. DingTalk adds nothing here.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string messageXmlTypeWinXinFilePart1 = "<type>6</type>";
                           


                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeFile)}) and MessageXml like '%{messageXmlTypeWinXinFilePart1}%')";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            string messageXmlTypeQQFilePart1 = "dbmc";
                            sqlCondition = $"{sqlCondition} or (ChatMessageType in ({BuildStringTurnIntoStringCommaSeparated(list_chatMessageTypeFile)}) and MessageXml like '%{messageXmlTypeQQFilePart1}%')";
                        }
                       
                    }
                    else if (item.ChatMessageType == ChatMessageType.系统)
                    {
                        // System messages for later entries follow the first-entry rules, wrapped
                        // as one "or" alternative for DingTalk.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.DingTalk)
                        {
                            sqlCondition = $"{sqlCondition} or (ChatMessageType = 0 and (MessageXml like '%官方应用%' or MessageXml like '%记录%' or MessageXml like '%976670538619420%' or MessageXml like '%974287744834200%' or MessageXml like '%315838277128670%'))";
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            // As in the first-entry branch, this reads
                            // CurrentOtherApp.OtherAppDatabaseType: UserDefine or WinXinNT gives
                            // 7, and anything else gives 10000.
                            if (CurrentOtherApp.OtherAppDatabaseType == DatabaseType.UserDefine || CurrentOtherApp.OtherAppDatabaseType == DatabaseType.WinXinNT)
                            {
                                sqlCondition = $"{sqlCondition} or ChatMessageType = 7";
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} or ChatMessageType = 10000";
                            }
                        }
                    }
                    else if (item.ChatMessageType == ChatMessageType.红包)
                    {
                        // WinXin red packets for later entries keep the UserDefine split: type 49
                        // alone, or type 49 plus both markers inside one parenthesised
                        // alternative.
                        if (CurrentOtherApp.OtherAppType == OtherAppType.WinXin)
                        {
                            string redpacketXmlType1 = "<modal><UsedForbidRedEnvelope>";
                            string redpacketXmlType2 = "<adxml></adxml></modal>";
                            if (PeldetraManager.DatabaseType == DatabaseType.UserDefine)
                            {
                                sqlCondition = $"{sqlCondition} or ChatMessageType = 49"; 
                            }
                            else
                            {
                                sqlCondition = $"{sqlCondition} or (ChatMessageType = 49 and MessageXml like '%{redpacketXmlType2}%' and MessageXml like '%{redpacketXmlType1}%')";
                            }
                        }
                        else if (CurrentOtherApp.OtherAppType == OtherAppType.PCQQ)
                        {
                            // For PCQQ, red packets for later entries test only the
                            // "QQWalletRedEnvelope" marker.
                            string messageXmlTypeRedpacket = "QQWalletRedEnvelope";
                            sqlCondition = $"{sqlCondition} or (MessageXml like '%{messageXmlTypeRedpacket}%')";
                        }
                    }
                }

                // Advances the counter after every entry, so from the second entry on every block
                // uses the "or" branch.
                intCurrentTopMostIdx++;
            }
            // Returns the accumulated text, which is empty when no stage appended anything.
            return sqlCondition;
        }
    }
}
