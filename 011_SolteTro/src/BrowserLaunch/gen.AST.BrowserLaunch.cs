/*
 * Gathers a snapshot of user configuration values into one text block and passes it to a log
 * writer. WritePersonalParamLog fills a single StringBuilder in six sections. Each section is
 * enabled by its own flag on SolteTro.LR.PublicData and wrapped in its own try/catch, so a throw
 * inside one section cuts short only that section. Headings go through AppendFormatSingle and
 * value lines through AppendFormatPair, with format and label text fetched by ResolveString from
 * numeric keys. Once every section has run, the combined text is wrapped by FormatText and handed
 * to WriteLog.
 */
namespace BrowserLaunch {
    internal partial class AppHelper {
        /// <summary>
        /// The attribute tells the JIT never to inline this method, so it always keeps a stack
        /// frame of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool WritePersonalParamLog() {
            // Stays false until the last step, so every early exit that reaches the outer catch
            // returns false.
            bool result = false;
            // The outer try covers work that no section protects: creating the builder, calling
            // b.ToString, resolving the wrapper format, FormatText and WriteLog. Any exception
            // there is swallowed and the caller only sees the false result.
            try {
                // One builder collects the output of all six sections, so the order of the try
                // blocks below sets the order of the text in the log.
                System.Text.StringBuilder b = new System.Text.StringBuilder();
                // If a getter throws partway through, for example at GetRemindSetting10, the lines
                // appended before it stay in b. The rest of this section is skipped and control
                // moves on to the filter section.
                try {
                    // When this flag is false, the section adds nothing and the next section still
                    // runs.
                    if (SolteTro.LR.PublicData.IsOpenPersionalParamLog_Remind) {
                        // Heading lines use format key 362164 with one argument, the heading text.
                        // Two headings are written back to back before the first group of values.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362188));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362204));
                        // Value lines all share format key 49298 and take a label string plus the
                        // getter's result. GetSettings is called again for every value instead of
                        // being held in a local.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362224), GetRemindSetting01(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362272), GetRemindSetting02(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362314), GetRemindSetting03(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362358), GetRemindSetting04(GetSettings()));
                        // Each heading splits the remind values into groups of four or five. The
                        // numbered getters are read in ascending order across the groups.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362394));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362426), GetRemindSetting05(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362468), GetRemindSetting06(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362504), GetRemindSetting07(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362542), GetRemindSetting08(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362572), GetRemindSetting09(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362622));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362656), GetRemindSetting10(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362710), GetRemindSetting11(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362758), GetRemindSetting12(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362808), GetRemindSetting13(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362850));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362896), GetRemindSetting14(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362940), GetRemindSetting15(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(362978), GetRemindSetting16(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363018), GetRemindSetting17(GetSettings()));
                        // Uses the same heading key as the group above, so the same heading text
                        // appears again before the next four values.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(362850));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363050), GetRemindSetting18(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363106), GetRemindSetting19(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363156), GetRemindSetting20(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363208), GetRemindSetting21(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(363252));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363302), GetRemindSetting22(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363362), GetRemindSetting23(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363416), GetRemindSetting24(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363472), GetRemindSetting25(GetSettings()));
                        // Uses the same heading key as the group above, so that heading text is
                        // written twice in a row of groups here too.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(363252));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363520), GetRemindSetting26(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363592), GetRemindSetting27(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363658), GetRemindSetting28(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363726), GetRemindSetting29(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(363786));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363838), GetRemindSetting30(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363898), GetRemindSetting31(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(363956), GetRemindSetting32(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364018), GetRemindSetting33(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(364072));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364108), GetRemindSetting34(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364152), GetRemindSetting35(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364190), GetRemindSetting36(GetSettings()));
                        // The remind section ends with GetTransferSound rather than another
                        // numbered remind getter.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364230), GetTransferSound(GetSettings()));
                    }
                } catch {
                }
                // This filter section writes simple values first, then two lists joined into
                // strings, then a final kind value.
                try {
                    // Checked separately from the other flags, so the filter output can appear
                    // with or without the remind section.
                    if (SolteTro.LR.PublicData.IsOpenPersionalParamLog_Filter) {
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(364262));
                        // A second heading uses the same single-argument format, with key 49266 as
                        // its text.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(49266));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49360), GetChatlistFilter(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49392), GetChatlistFilterMinute(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49436), GetChatlistFilterHideNoMsg(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49486), GetChatlistFilterHideWeb(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49532), GetChatlistFilterHideWeChat(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49584), GetChatlistFilterHideWeiBo(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49634), GetChatlistFilterHideInvite(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49686), GetChatlistFilterShowOnlyVisit(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49744), GetLeaveChatlistFilterHideBaiduTGNotAwake(GetSettings()));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(49824));
                        // A null result passes the cast and is handled by the check below. Any
                        // other non-StringCollection result throws InvalidCastException. In that
                        // case the lines already appended above stay in b and everything after
                        // this point in the section is skipped.
                        System.Collections.Specialized.StringCollection infos = (System.Collections.Specialized.StringCollection)GetChatlistFilterInfos(GetSettings());
                        // A separate builder joins the items into one string, which is later
                        // passed as a single value to AppendFormatPair.
                        System.Text.StringBuilder infosText = new System.Text.StringBuilder();
                        // A null or empty collection leaves infosText empty, so its label is still
                        // written, followed by an empty string.
                        if (infos != null && GetStringCollectionCount(infos) > 0) {
                            // The count is fetched again through GetStringCollectionCount on every
                            // pass and in the last-item test, not cached.
                            for (int i = 0; i < GetStringCollectionCount(infos); i++) {
                                // Every item except the last is formatted with key 49868, and the
                                // last with key 49858. With three items a, b, c, the items a and b
                                // use the first format and c uses the second. A single item uses
                                // only the second format.
                                if (i != GetStringCollectionCount(infos) - 1) {
                                    AppendFormatSingle(infosText, ResolveString(49868), GetStringCollectionItem(infos, i));
                                } else {
                                    AppendFormatSingle(infosText, ResolveString(49858), GetStringCollectionItem(infos, i));
                                }
                            }
                        }
                        // Same joining steps as for infos, using a second collection and its own
                        // builder.
                        System.Collections.Specialized.StringCollection tracks = (System.Collections.Specialized.StringCollection)GetChatlistFilterTracks(GetSettings());
                        System.Text.StringBuilder tracksText = new System.Text.StringBuilder();
                        if (tracks != null && GetStringCollectionCount(tracks) > 0) {
                            for (int i = 0; i < GetStringCollectionCount(tracks); i++) {
                                if (i != GetStringCollectionCount(tracks) - 1) {
                                    AppendFormatSingle(tracksText, ResolveString(49868), GetStringCollectionItem(tracks, i));
                                } else {
                                    AppendFormatSingle(tracksText, ResolveString(49858), GetStringCollectionItem(tracks, i));
                                }
                            }
                        }
                        // Both joined strings are appended only after both lists are built. If
                        // building the tracks text throws, neither list line reaches b.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49880), infosText.ToString());
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49924), tracksText.ToString());
                        // The guest filter kind is the last value written in this section.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(49970), GetGuestFilterKind(GetSettings()));
                    }
                } catch {
                }
                // The personal-use section is the longest, and headings inside it split its values
                // into several groups.
                try {
                    if (SolteTro.LR.PublicData.IsOpenPersionalParamLog_PersionUse) {
                        // Two headings open this section before its first group of values.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(364278));
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(364294));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364322), GetPersonalUseSetting01(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364378), GetFastInvite(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364404), GetDoubleClickAct(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364440), GetFastAccept(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364466), GetAutoLogin(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364490), GetAutoDelEndedChat(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364530), GetAutoChatShowTip(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364568), GetAutoCannShowTip(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364606), GetQuickApplyExpandedState(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364656), GetQuickApplyExpandedNodeLevel(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364714), GetTransferTimeout(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364750), GetIsUseBlinkByDataKindOpenChat(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364812), GetIsUseBlinkByDataKindVisitorMsg(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364878), GetBlinkKind(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364900), GetMousecaptureM(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364932), GetMousecaptureK(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(364964), GetListColorStyle(GetSettings()));
                        // A one-value group follows this heading: GetListStyle alone.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(364996));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365032), GetListStyle(GetSettings()));
                        // This group covers the personal-use getters 02 to 07 and GetUseProxy.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(365054));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365086), GetPersonalUseSetting02(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365124), GetUseProxy(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365144), GetPersonalUseSetting03(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365174), GetPersonalUseSetting04(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365198), GetPersonalUseSetting05(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365230), GetPersonalUseSetting06(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365262), GetPersonalUseSetting07(GetSettings()));
                        // This group lists the GetNewchat and GetTuoguan switches and related
                        // wait-result settings in a fixed order.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(365290));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365324), GetNewchatIntoTuoguan(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365368), GetNewchatOpenIntoTuoguanSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365434), GetTuoguanrobotKnowledgeQuestionSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365510), GetTuoguanrobotKnowledgeQuestionMoreSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365594), GetTuoguanrobotCleanKnowledgeReplyQuestionMsgSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365696), GetTuoguanrobotHuashuWaitKnowledgeReplyThenSendSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365802), GetIsTuoGuanChatUseBlinkKind(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365856), GetIsChangeHuanJieHuaShuDataWaitResultForPoolTaoDian(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(365960), GetIsChangeHuanJieHuaShuDataWaitResultForReOpenHuaShu(GetSettings()));
                        // This group starts a run of per-source answer timeout values. It ends
                        // with a condition switch and a visitor message count.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(366066));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366098), GetLocalOpenCSAnswerTimeOutBaiduTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366174), GetLocalOpenCSAnswerTimeOutByteDanceTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366258), GetLocalOpenCSAnswerTimeOutSoGouTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366334), GetLocalOpenCSAnswerTimeOutShenMaTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366412), GetLocalOpenCSAnswerTimeOutTecentTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366490), GetLocalOpenCSAnswerTimeOutBiliBiliTGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366572), GetLocalOpenCSAnswerTimeOut360TGZNZX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366644), GetLocalOpenCSAnswerTimeOutWeiBo(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366708), GetLocalOpenCSAnswerTimeOutLiuKeBao(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366778), GetLocalOpenCSAnswerTimeOutWeiXinXCX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366850), GetLocalOpenCSAnswerTimeOutKS(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366908), GetLocalOpenCSAnswerTimeOutDY(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(366966), GetLocalOpenCSAnswerTimeOutXHS(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367026), GetLocalOpenCSAnswerTimeOutBaiduXCX(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367096), GetLocalOpenCSAnswerTimeOutSWTRobotNew(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367172), GetLocalOpenCSAnswerTimeOutSWTLandPage(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367248), GetLocalOpenCSAnswerTimeOutJuLiang(GetSettings()));
                        // These two values follow the per-source timeouts inside the same heading
                        // group.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367316), GetCSAnswerTimeOutConditionSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367380), GetCSAnswerTimeOutConditionVisitorMsgCount(GetSettings()));
                        // The last group of this section holds many unrelated display and
                        // behaviour values, all read through GetSettings like the rest.
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(367464));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367492), GetAutoDownHistory(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367526), GetContainerRight(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367558), GetScrollAll(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367582), GetSeeInputting(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367612), GetCheckLeave(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367636), GetLeaveTime(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367658), GetCheckGoPubPool(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367690), GetGoPubPoolTime(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367720), GetHideAutoMsg(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367746), GetChattingOrderKind(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367784), GetLeavemsgRemind(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367818), GetKYJNickNameAndRemarkName(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367872), GetKYJMenuMsg(GetSettings()));
                        // A switch and a sound value are logged side by side for the disconnection
                        // remind feature.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367896), GetAbnormalDisconnectionRemindSwitch(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(367966), GetDisconnectionRemindSound(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368018), GetIsAutoAccessInSiteTransferChat(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368082), GetIsShowLeftContactLogoBeforeVisitorName(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368162), GetIsOpenAutoShowVisitorNodeSwitchNewChat(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368244), GetIsOpenAutoShowVisitorNodeSwitchNewVisitorMsg(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368338), GetIsOpenDoubleClickSendQuickReplyMsg(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368410), GetIsShowQuDaoAgentRobotName(GetSettings()));
                    }
                } catch {
                }
                // This section reads two static fields on SolteTro.LR.RobotManage directly instead
                // of going through GetSettings.
                try {
                    // This section has a single heading followed by the two domain values.
                    if (SolteTro.LR.PublicData.IsOpenPersionalLog_RobotServerDomain) {
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(368464));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368482), SolteTro.LR.RobotManage.robotDomainHttp);
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368540), SolteTro.LR.RobotManage.robotDomainHttps);
                    }
                } catch {
                }
                // The history section covers history display settings plus one response-time
                // setting.
                try {
                    if (SolteTro.LR.PublicData.IsOpenPersionalParamLog_HistoryPersionUse) {
                        AppendFormatSingle(b, ResolveString(362164), ResolveString(150072));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(150096), GetIsShowHistoryDataRowIndex(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(150150), GetIsOpenHistoryBatchSettings(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(150206), GetIsShowHistoryTime(GetSettings()));
                        AppendFormatPair(b, ResolveString(49298), ResolveString(150244), GetIsShowHistoryLink(GetSettings()));
                        // The last history value is written after the four display flags.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(150282), GetIgnoreVisitorMsgWhenRobotResponseForAverageResponseTime(GetSettings()));
                    }
                } catch {
                }
                // This section's heading uses format key 368600 rather than the 362164 used by
                // every other heading, so its heading line can be shaped differently.
                try {
                    if (SolteTro.LR.PublicData.IsOpenPersionalLog_SWTServerInvokeInterfaceDomain) {
                        AppendFormatSingle(b, ResolveString(368600), ResolveString(368614));
                        // GetPublicData is called and cast to SolteTro.LR.PublicData once per
                        // value. A null result throws NullReferenceException on the field access,
                        // and a wrong type throws InvalidCastException. The section catch stops
                        // either one.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368626), ((SolteTro.LR.PublicData)GetPublicData()).serverurl);
                        // If reading serverurl1 throws, the serverurl line above it is still kept
                        // in b.
                        AppendFormatPair(b, ResolveString(49298), ResolveString(368688), ((SolteTro.LR.PublicData)GetPublicData()).serverurl1);
                    }
                } catch {
                }
                // The whole builder goes through FormatText with wrapper key 368752 and is then
                // written. When every flag is false, b is empty and a log entry is still written.
                WriteLog(FormatText(ResolveString(368752), b.ToString()));
                // Reached only when WriteLog returns normally, which is the single path that
                // yields true.
                result = true;
            } catch {
            }
            // The method returns false on any failure caught by the outer try and never lets an
            // exception reach the caller.
            return result;
        }
    }
}
