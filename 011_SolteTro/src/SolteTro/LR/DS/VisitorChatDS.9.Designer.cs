#pragma warning disable 1591

namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class VisitorChatDS : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ChattbRow : global::System.Data.DataRow {

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAssignChatTimeColumn(object a) => ((ChattbDataTable)a).FenPeiChatTimeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastMsgContentColumn(object a) => ((ChattbDataTable)a).LastMsgContentColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetIsVisitorLeftContactColumn(object a) => ((ChattbDataTable)a).IsVisitorLeftContactColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLeftContactTypePhoneColumn(object a) => ((ChattbDataTable)a).LeftContactType_PhoneColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLeftContactTypeEmailColumn(object a) => ((ChattbDataTable)a).LeftContactType_EmailColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetIsChatStartWithVisitorMsgColumn(object a) => ((ChattbDataTable)a).IsChatStartWithVisitorMsgColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastRecvOperatorColumn(object a) => ((ChattbDataTable)a).LastRecvOperatorColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetFirstMsgTimeColumn(object a) => ((ChattbDataTable)a).vfirstmsgtimeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastWordTimeColumn(object a) => ((ChattbDataTable)a).olastwordtimeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetFirstMsgTimeAfterLastWordColumn(object a) => ((ChattbDataTable)a).vfirstmsgtimeafterlastowordColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetVisitorContactInfoFromMsgColumn(object a) => ((ChattbDataTable)a).visitorcontactinfofrommsgColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetBaiduLingyinCallbackUrlColumn(object a) => ((ChattbDataTable)a).baidulingyincallbackurlColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelRobotInfoColumn(object a) => ((ChattbDataTable)a).qudaorobotinfoColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetReleasedChannelRobotColumn(object a) => ((ChattbDataTable)a).releasedqudaorobotColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelChatVMsgInfoColumn(object a) => ((ChattbDataTable)a).qudaochatvmsginfoColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetBusinessIdColumn(object a) => ((ChattbDataTable)a).BusinessIDColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastSearchKeyColumn(object a) => ((ChattbDataTable)a).lastsearchkeyColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetMsgListDataColumn(object a) => ((ChattbDataTable)a).MsgListDataColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetShenmaRobotInfoColumn(object a) => ((ChattbDataTable)a).shenmarobotinfoColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLeftContactSystemMsgCountColumn(object a) => ((ChattbDataTable)a).LeftContactSystemMsgCountColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetFirstResponseTimeColumn(object a) => ((ChattbDataTable)a).FirstResponseTimeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPbtCustomArchiveTempColumn(object a) => ((ChattbDataTable)a).PBTCustomadeArchiveTempColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRobotChatAssignKindTypeColumn(object a) => ((ChattbDataTable)a).robotchat_fenpeikindtypeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetJuLiangUserIdColumn(object a) => ((ChattbDataTable)a).JuLiangUserIdColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetJuLiangLocalIdColumn(object a) => ((ChattbDataTable)a).JuLiangLocalIdColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelAccountIdColumn(object a) => ((ChattbDataTable)a).qudaoaccountidColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTecentLeadsEnabledColumn(object a) => ((ChattbDataTable)a).TecentLeadsEnabledColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTecentLeadInfoColumn(object a) => ((ChattbDataTable)a).TecentLeadInfoColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelCookieColumn(object a) => ((ChattbDataTable)a).qudaoCookieColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetInChatDelayDealTuoGuanColumn(object a) => ((ChattbDataTable)a).InChatDelayDealTuoGuanColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetVisitorFirstMsgTimeTickColumn(object a) => ((ChattbDataTable)a).VisitorFirstMsgTimeTickColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTimeForAutoTransferColumn(object a) => ((ChattbDataTable)a).TimeForAutoTransferColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAutoTransferCountColumn(object a) => ((ChattbDataTable)a).AutoTransferCountColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTracksListColumn(object a) => ((ChattbDataTable)a).TracksListColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetHuaShuStateColumn(object a) => ((ChattbDataTable)a).HuaShuStateColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastServerCleanDataTimeColumn(object a) => ((ChattbDataTable)a).LastServerCleanDataTimeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTuoGuanRobotTypeColumn(object a) => ((ChattbDataTable)a).TuoGuanRobotTypeColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelAccountNameColumn(object a) => ((ChattbDataTable)a).qudaoaccountnameColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChannelAgentNameColumn(object a) => ((ChattbDataTable)a).qudaoagentnameColumn;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsColumnNull(object a, object b) => ((global::System.Data.DataRow)a).IsNull((global::System.Data.DataColumn)b);
    }
    }
}
#pragma warning restore 1591
