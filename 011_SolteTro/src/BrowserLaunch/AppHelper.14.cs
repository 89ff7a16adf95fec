/*
 * Wraps single reads of stored settings, and a few framework or application calls, in one static
 * method per value, so code that holds these objects typed only as object can use them through
 * named calls. Most methods cast their argument to the application's Settings class and return one
 * property. The rest work on a StringCollection, an OperatorDS data set, a ComboBox or other
 * control, a Graphics object or two DateTime values, or forward to other static methods. The
 * methods here keep no state of their own, so they can be called in any order. Some outputs are
 * exactly the types other methods cast their inputs to, which lets calls be chained.
 */
using System;

using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace BrowserLaunch
{
    partial class AppHelper
    {

        /// <summary>
        /// Every helper here carries NoInlining so it stays a separate call frame and shows up by
        /// name in stack traces. Each one takes the settings as object and casts it to
        /// SolteTro.LR.Properties.Settings. Passing any other type throws InvalidCastException.
        /// Passing null gets through the cast but throws NullReferenceException on the property
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTransferSound(object settings)
        {
            // The value comes back typed as object, so a caller must cast it before use. Nothing
            // here checks it for null or emptiness.
            return ((SolteTro.LR.Properties.Settings)settings).transfer_Sound;
        }

        /// <summary>
        /// The chat-list filter getters that follow return int with no range check or clamping, so
        /// zero, negative or unexpected codes reach the caller exactly as stored. For example, a
        /// stored ChatlistFilterMinute of -5 comes back as -5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilter(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilter;
        }

        /// <summary>
        /// Each call reads the property again from the instance passed in, and nothing is cached
        /// here. If the value on that instance changes between two calls, the second call sees the
        /// new value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterMinute(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterMinute;
        }


        /// <summary>
        /// ChatlistFilterHideNoMsg and the other Hide getters below return int, not bool. A caller
        /// that treats them as switches must compare the number itself, because C# has no implicit
        /// conversion from int to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideNoMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideNoMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideWeb(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideWeb;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideWeChat(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideWeChat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideWeiBo(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideWeiBo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterHideInvite(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterHideInvite;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChatlistFilterShowOnlyVisit(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilterShowOnlyVisit;
        }

        /// <summary>
        /// This has the same shape as the filter getters above: one cast and one int property read.
        /// The Leave prefix is taken as it stands from the property name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLeaveChatlistFilterHideBaiduTGNotAwake(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LeaveChatlistFilterHideBaiduTGNotAwake;
        }

        /// <summary>
        /// The property is returned as object. If its runtime type is StringCollection, it can be
        /// passed to GetStringCollectionCount and GetStringCollectionItem below; any other type
        /// makes their casts throw InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChatlistFilterInfos(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilter_infos;
        }

        /// <summary>
        /// This takes a collection rather than the settings. The count is read at call time, so a
        /// loop pairs it with GetStringCollectionItem for indices 0 through Count - 1. An empty
        /// collection gives 0, and then no index is valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringCollectionCount(object collection)
        {
            return ((System.Collections.Specialized.StringCollection)collection).Count;
        }

        /// <summary>
        /// StringCollection's indexer throws ArgumentOutOfRangeException when index is negative or
        /// not less than Count. With three entries, indices 0, 1 and 2 succeed and 3 throws. A null
        /// entry comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStringCollectionItem(object collection, int index)
        {
            return ((System.Collections.Specialized.StringCollection)collection)[index];
        }

        /// <summary>
        /// This returns object in the same way as GetChatlistFilterInfos. Whether its value also
        /// suits the StringCollection helpers depends only on the property's runtime type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChatlistFilterTracks(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChatlistFilter_tracks;
        }

        /// <summary>
        /// Each getter's return type mirrors its property. If a property changes to a type that
        /// does not implicitly convert to the declared return type, this file stops compiling
        /// rather than failing at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGuestFilterKind(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).GuestFilter_kind;
        }

        /// <summary>
        /// A bool setting is returned as is. The caller sees only true or false and cannot tell a
        /// default false from one that was set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetFastInvite(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).fast_invite;
        }

        /// <summary>
        /// The raw int code is returned with no mapping, so what each value means is decided
        /// entirely by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetDoubleClickAct(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).double_click_act;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetFastAccept(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).fast_accept;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoLogin(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).auto_login;
        }

        /// <summary>
        /// Unlike the bool auto_ flags around it, auto_del_endedchat is read as int, so it can
        /// carry more than two states, and zero or negative values pass through.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetAutoDelEndedChat(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).auto_del_endedchat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoChatShowTip(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).auto_chat_showtip;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoCannShowTip(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).auto_cann_showtip;
        }

        /// <summary>
        /// QuickApplyExpandedState and QuickApplyExpandedNodeLevel come from two separate calls. If
        /// the settings change between the calls, a caller can get a state and a level from
        /// different moments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetQuickApplyExpandedState(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).QuickApplyExpandedState;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetQuickApplyExpandedNodeLevel(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).QuickApplyExpandedNodeLevel;
        }


        /// <summary>
        /// Transfer_Timeout is returned without unit conversion or validation. Whatever unit the
        /// stored number uses reaches the caller unchanged, including 0 or negative values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTransferTimeout(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).Transfer_Timeout;
        }

        /// <summary>
        /// The two IsUseBlinkByDataKind flags and Blinkkind are independent reads. No getter here
        /// checks one against another, so any combination the settings hold is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsUseBlinkByDataKindOpenChat(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsUseBlinkByDataKind_OpenChat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsUseBlinkByDataKindVisitorMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsUseBlinkByDataKind_VisitorMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetBlinkKind(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).Blinkkind;
        }

        /// <summary>
        /// mousecapture_m and mousecapture_k are read by separate calls, each with its own cast. A
        /// caller needing both makes two calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMousecaptureM(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).mousecapture_m;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetMousecaptureK(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).mousecapture_k;
        }

        /// <summary>
        /// ListColorStyle comes back as int, while ListStyle below comes back as object. The two
        /// look alike by name but need different handling by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetListColorStyle(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ListColorStyle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListStyle(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ListStyle;
        }

        /// <summary>
        /// ConnectionTimeout, like Transfer_Timeout, is returned raw. GetUseProxy below is read
        /// independently, so the timeout is returned whether or not the proxy flag is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetConnectionTimeout(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ConnectionTimeout;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetUseProxy(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).UseProxy;
        }


        /// <summary>
        /// The bool switches from here through GetIsTuoGuanChatUseBlinkKind each read one flag.
        /// None of them depends on another, so a caller combining them must read every flag it
        /// needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetNewchatIntoTuoguan(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).newchat_into_tuoguan;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetNewchatOpenIntoTuoguanSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).newchat_open_into_tuoguanswitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTuoguanrobotKnowledgeQuestionSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).tuoguanrobot_knowledgequestionswitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTuoguanrobotKnowledgeQuestionMoreSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).tuoguanrobot_knowledgequestionmoreswitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTuoguanrobotCleanKnowledgeReplyQuestionMsgSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).tuoguanrobot_cleanknowledgereplyquestionmsgswitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetTuoguanrobotHuashuWaitKnowledgeReplyThenSendSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).tuoguanrobot_huashuwaitknowledgereplythensendswitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsTuoGuanChatUseBlinkKind(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsTuoGuanChatUseBlinkKind;
        }


        /// <summary>
        /// The two IsChangeHuanJieHuaShuDataWaitResult getters differ only in the property suffix
        /// after the underscore. Each returns its own stored flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsChangeHuanJieHuaShuDataWaitResultForPoolTaoDian(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsChangeHuanJieHuaShuDataWaitResult_ForPoolTaoDian;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsChangeHuanJieHuaShuDataWaitResultForReOpenHuaShu(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsChangeHuanJieHuaShuDataWaitResult_ForReOpenHuaShu;
        }

        /// <summary>
        /// From here, each LocalOpenCSAnswerTimeOut getter reads exactly one per-source flag.
        /// Supporting one more suffix means adding both a property and a getter of this same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutBaiduTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutByteDanceTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutSoGouTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SoGouTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutShenMaTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_ShenMaTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutTecentTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_TecentTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutBiliBiliTGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BiliBiliTGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOut360TGZNZX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_360TGZNZX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutWeiBo(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiBo;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutLiuKeBao(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_LiuKeBao;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutWeiXinXCX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_WeiXinXCX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutKS(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_KS;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutDY(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_DY;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutXHS(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_XHS;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutBaiduXCX(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_BaiduXCX;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutSWTRobotNew(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTRobotNew;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutSWTLandPage(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_SWTLandPage;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLocalOpenCSAnswerTimeOutJuLiang(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LocalOpenCSAnswerTimeOut_JuLiang;
        }

        /// <summary>
        /// CSAnswerTimeOutConditionSwitch is an int, not a bool, and is returned raw.
        /// GetCSAnswerTimeOutConditionVisitorMsgCount below returns its count whatever this switch
        /// holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCSAnswerTimeOutConditionSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).CSAnswerTimeOutConditionSwitch;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCSAnswerTimeOutConditionVisitorMsgCount(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).CSAnswerTimeOutCondition_VisitorMsgCount;
        }

        /// <summary>
        /// autodownhistory and the layout flags that follow are plain bool reads, each independent
        /// of the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAutoDownHistory(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).autodownhistory;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetContainerRight(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ContainerRight;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetScrollAll(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).scroll_all;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetSeeInputting(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).see_inputting;
        }

        /// <summary>
        /// GetLeaveTime below does not consult CheckLeave. It returns the stored time whether or
        /// not that flag is on, so callers must check both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCheckLeave(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).CheckLeave;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLeaveTime(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).LeaveTime;
        }


        /// <summary>
        /// As with CheckLeave and LeaveTime, GoPubPoolTime is returned regardless of
        /// CheckGoPubPool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCheckGoPubPool(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).CheckGoPubPool;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetGoPubPoolTime(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).GoPubPoolTime;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetHideAutoMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).hideautomsg;
        }

        /// <summary>
        /// ChattingOrderKind is returned as a raw int code with no mapping here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetChattingOrderKind(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).ChattingOrderKind;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetLeavemsgRemind(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).leavemsg_remind;
        }

        /// <summary>
        /// KYJ_NickNameAndRemarkName comes back as object and must be cast by the caller.
        /// KYJMenuMsg below is an int read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetKYJNickNameAndRemarkName(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).KYJ_NickNameAndRemarkName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetKYJMenuMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).KYJMenuMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetAbnormalDisconnectionRemindSwitch(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).AbnormalDisconnectionRemindSwitch;
        }

        /// <summary>
        /// DisconnectionRemindSound is returned as object whatever
        /// AbnormalDisconnectionRemindSwitch holds, because this getter does not read the switch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDisconnectionRemindSound(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).DisconnectionRemindSound;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoAccessInSiteTransferChat(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsAutoAccessInSiteTransferChat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsShowLeftContactLogoBeforeVisitorName(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsShowLeftContactLogoBeforeVisitorName;
        }

        /// <summary>
        /// The two IsOpenAutoShowVisitorNodeSwitch getters read separate flags, one per suffix, and
        /// they can differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsOpenAutoShowVisitorNodeSwitchNewChat(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsOpenAutoShowVisitorNodeSwitch_NewChat;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsOpenAutoShowVisitorNodeSwitchNewVisitorMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsOpenAutoShowVisitorNodeSwitch_NewVisitorMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsOpenDoubleClickSendQuickReplyMsg(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsOpenDoubleClickSendQuickReplyMsg;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsShowQuDaoAgentRobotName(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsShowQuDaoAgentRobotName;
        }

        /// <summary>
        /// The four history display getters here are independent bool reads. Changing one setting
        /// does not affect what the others return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHistoryDataRowIndex(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsShowHistoryDataRowIndex;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsOpenHistoryBatchSettings(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsOpenHistoryBatchSettings;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHistoryTime(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsShowHistoryTime;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHistoryLink(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IsShowHistoryLink;
        }

        /// <summary>
        /// This returns the stored flag with the long property name unchanged. No averaging or
        /// timing happens here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetIgnoreVisitorMsgWhenRobotResponseForAverageResponseTime(object settings)
        {
            return ((SolteTro.LR.Properties.Settings)settings).IgnoreVisitorMsgWhenRobotResponseForAverageResponseTime;
        }

        /// <summary>
        /// The cast to string lets null through as null, so the cleaner's own handling decides what
        /// null yields. A non-string argument, such as a boxed int, throws InvalidCastException
        /// before the cleaner runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CleanForFlexGrid(object text)
        {
            return SolteTro.LR.C1FlexGridStringCleaner.CleanForC1FlexGrid((string)text);
        }


        /// <summary>
        /// This takes a data set rather than the settings. The argument must be an OperatorDS, and
        /// the Operatortb property is returned as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOperatorTb(object dataSet)
        {
            return ((SolteTro.LR.DS.OperatorDS)dataSet).Operatortb;
        }

        /// <summary>
        /// The argument is handed unchanged to QueryDataTableWithRetry and that method's result is
        /// returned unchanged. What is done with the value is decided there, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PassThroughValue(object value)
        {
            return QueryDataTableWithRetry(value);
        }

        /// <summary>
        /// Both arguments are cast to string, so nulls get through but other types throw. They are
        /// passed in order: first to the first parameter and second to the second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitorCacheCopy(object first, object second)
        {
            return SolteTro.LR.VisitorInfoCacheManage.GetVisitorCacheDataCopyData((string)first, (string)second);
        }

        /// <summary>
        /// The object is passed unchanged to Check_DateTime, so the conversion rules and the
        /// handling of null or unparseable input belong to that method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime ToDateTimeChecked(object value)
        {
            return SolteTro.CheckData.Check_DateTime(value);
        }

        /// <summary>
        /// DateTime comparison uses only Ticks and ignores Kind. With left at 100 ticks and right
        /// at 50, IsAfter is true, IsBefore is false and IsNotEqual is true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAfter(DateTime left, DateTime right)
        {
            return left > right;
        }

        /// <summary>
        /// Because Kind is ignored, a Utc value and a Local value with the same Ticks compare
        /// equal, and this returns false even though they name different instants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsNotEqual(DateTime left, DateTime right)
        {
            return left != right;
        }

        /// <summary>
        /// IsBefore(a, b) always equals IsAfter(b, a). For equal values, both return false and
        /// IsNotEqual also returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBefore(DateTime left, DateTime right)
        {
            return left < right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProviderInstance()
        {
            // This calls the no-argument static method on LocalizedText.DialogMessages and returns
            // its result as object. No input is passed.
            return LocalizedText.DialogMessages.dD4xxwae9NN();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProviderCollection()
        {
            // This works the same way as GetProviderInstance, forwarding to a different
            // no-argument method on the same class.
            return LocalizedText.DialogMessages.mvuxxdIo7Kq();
        }

        /// <summary>
        /// Items is the combo box's own collection, so later changes to the combo's items show
        /// through the returned object. Its runtime type is what GetComboItemCount and
        /// GetComboItemsEnumerator cast to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object comboBox)
        {
            return ((System.Windows.Forms.ComboBox)comboBox).Items;
        }

        /// <summary>
        /// An empty combo box gives 0. The count is read when called, so it can change if items are
        /// added or removed afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object items)
        {
            return ((System.Windows.Forms.ComboBox.ObjectCollection)items).Count;
        }

        /// <summary>
        /// Width is the control's outer width in pixels. It can be compared with text widths
        /// measured through a Graphics created for the same control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetControlWidth(object control)
        {
            return ((System.Windows.Forms.Control)control).Width;
        }

        /// <summary>
        /// Each call creates a new Graphics object that the caller owns and should dispose after
        /// use; the control's window handle is created if it does not exist yet. The result is what
        /// MeasureTextSize casts its first argument to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateControlGraphics(object control)
        {
            return ((System.Windows.Forms.Control)control).CreateGraphics();
        }

        /// <summary>
        /// The enumerator is returned as object, so the caller must cast it to IEnumerator. It
        /// visits items in index order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComboItemsEnumerator(object items)
        {
            return ((System.Windows.Forms.ComboBox.ObjectCollection)items).GetEnumerator();
        }

        /// <summary>
        /// GetItemText applies the list control's DisplayMember and formatting settings to the
        /// item. The returned string is what MeasureTextSize casts its text argument to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetListItemText(object listControl, object item)
        {
            return ((System.Windows.Forms.ListControl)listControl).GetItemText(item);
        }

        /// <summary>
        /// Font is an ambient property: if the control has no font of its own, the parent's font is
        /// returned. It matches MeasureTextSize's font argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControlFont(object control)
        {
            return ((System.Windows.Forms.Control)control).Font;
        }

        /// <summary>
        /// The size is in the Graphics object's page units, which are pixels by default for a
        /// Graphics created from a control. Widths can be fractional, such as 83.2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static SizeF MeasureTextSize(object graphics, object text, object font)
        {
            return ((System.Drawing.Graphics)graphics).MeasureString((string)text, (System.Drawing.Font)font);
        }

        /// <summary>
        /// Math.Ceiling rounds toward positive infinity, so 83.2 becomes 84, 84.0 stays 84 and -1.5
        /// becomes -1. NaN stays NaN.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double RoundUpValue(double value)
        {
            return System.Math.Ceiling(value);
        }

        /// <summary>
        /// When IntegralHeight is true, the combo box sizes its drop-down so that it shows only
        /// whole items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetComboIntegralHeight(object comboBox)
        {
            return ((System.Windows.Forms.ComboBox)comboBox).IntegralHeight;
        }

        /// <summary>
        /// MaxDropDownItems is the most items the drop-down shows at once. ComboBox only accepts
        /// values from 1 through 100, so the result lies in that range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetComboMaxDropDownItems(object comboBox)
        {
            return ((System.Windows.Forms.ComboBox)comboBox).MaxDropDownItems;
        }
    }
}
