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
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsIsVisitorLeftContactNull() {
                return IsColumnNull(this, GetIsVisitorLeftContactColumn(tableChattb));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetIsVisitorLeftContactNull() {
                SetColumnValue(this, GetIsVisitorLeftContactColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLeftContactType_PhoneNull() {
                return IsColumnNull(this, GetLeftContactTypePhoneColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLeftContactType_PhoneNull() {
                SetColumnValue(this, GetLeftContactTypePhoneColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLeftContactType_EmailNull() {
                return IsColumnNull(this, GetLeftContactTypeEmailColumn(tableChattb));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLeftContactType_EmailNull() {
                SetColumnValue(this, GetLeftContactTypeEmailColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsIsChatStartWithVisitorMsgNull() {
                return IsColumnNull(this, GetIsChatStartWithVisitorMsgColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetIsChatStartWithVisitorMsgNull() {
                SetColumnValue(this, GetIsChatStartWithVisitorMsgColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLastRecvOperatorNull() {
                return IsColumnNull(this, GetLastRecvOperatorColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLastRecvOperatorNull() {
                SetColumnValue(this, GetLastRecvOperatorColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsvfirstmsgtimeNull() {
                return IsColumnNull(this, GetFirstMsgTimeColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetvfirstmsgtimeNull() {
                SetColumnValue(this, GetFirstMsgTimeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsolastwordtimeNull() {
                return IsColumnNull(this, GetLastWordTimeColumn(tableChattb));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetolastwordtimeNull() {
                SetColumnValue(this, GetLastWordTimeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsvfirstmsgtimeafterlastowordNull() {
                return IsColumnNull(this, GetFirstMsgTimeAfterLastWordColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetvfirstmsgtimeafterlastowordNull() {
                SetColumnValue(this, GetFirstMsgTimeAfterLastWordColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsvisitorcontactinfofrommsgNull() {
                return IsColumnNull(this, GetVisitorContactInfoFromMsgColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetvisitorcontactinfofrommsgNull() {
                SetColumnValue(this, GetVisitorContactInfoFromMsgColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsbaidulingyincallbackurlNull() {
                return IsColumnNull(this, GetBaiduLingyinCallbackUrlColumn(tableChattb));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetbaidulingyincallbackurlNull() {
                SetColumnValue(this, GetBaiduLingyinCallbackUrlColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaorobotinfoNull() {
                return IsColumnNull(this, GetChannelRobotInfoColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaorobotinfoNull() {
                SetColumnValue(this, GetChannelRobotInfoColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsreleasedqudaorobotNull() {
                return IsColumnNull(this, GetReleasedChannelRobotColumn(tableChattb));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetreleasedqudaorobotNull() {
                SetColumnValue(this, GetReleasedChannelRobotColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaochatvmsginfoNull() {
                return IsColumnNull(this, GetChannelChatVMsgInfoColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaochatvmsginfoNull() {
                SetColumnValue(this, GetChannelChatVMsgInfoColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsBusinessIDNull() {
                return IsColumnNull(this, GetBusinessIdColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetBusinessIDNull() {
                SetColumnValue(this, GetBusinessIdColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IslastsearchkeyNull() {
                return IsColumnNull(this, GetLastSearchKeyColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetlastsearchkeyNull() {
                SetColumnValue(this, GetLastSearchKeyColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMsgListDataNull() {
                return IsColumnNull(this, GetMsgListDataColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMsgListDataNull() {
                SetColumnValue(this, GetMsgListDataColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsshenmarobotinfoNull() {
                return IsColumnNull(this, GetShenmaRobotInfoColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetshenmarobotinfoNull() {
                SetColumnValue(this, GetShenmaRobotInfoColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLeftContactSystemMsgCountNull() {
                return IsColumnNull(this, GetLeftContactSystemMsgCountColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLeftContactSystemMsgCountNull() {
                SetColumnValue(this, GetLeftContactSystemMsgCountColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsFirstResponseTimeNull() {
                return IsColumnNull(this, GetFirstResponseTimeColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFirstResponseTimeNull() {
                SetColumnValue(this, GetFirstResponseTimeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsPBTCustomadeArchiveTempNull() {
                return IsColumnNull(this, GetPbtCustomArchiveTempColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetPBTCustomadeArchiveTempNull() {
                SetColumnValue(this, GetPbtCustomArchiveTempColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool Isrobotchat_fenpeikindtypeNull() {
                return IsColumnNull(this, GetRobotChatAssignKindTypeColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Setrobotchat_fenpeikindtypeNull() {
                SetColumnValue(this, GetRobotChatAssignKindTypeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsJuLiangUserIdNull() {
                return IsColumnNull(this, GetJuLiangUserIdColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetJuLiangUserIdNull() {
                SetColumnValue(this, GetJuLiangUserIdColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsJuLiangLocalIdNull() {
                return IsColumnNull(this, GetJuLiangLocalIdColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetJuLiangLocalIdNull() {
                SetColumnValue(this, GetJuLiangLocalIdColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaoaccountidNull() {
                return IsColumnNull(this, GetChannelAccountIdColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaoaccountidNull() {
                SetColumnValue(this, GetChannelAccountIdColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTecentLeadsEnabledNull() {
                return IsColumnNull(this, GetTecentLeadsEnabledColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTecentLeadsEnabledNull() {
                SetColumnValue(this, GetTecentLeadsEnabledColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTecentLeadInfoNull() {
                return IsColumnNull(this, GetTecentLeadInfoColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTecentLeadInfoNull() {
                SetColumnValue(this, GetTecentLeadInfoColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaoCookieNull() {
                return IsColumnNull(this, GetChannelCookieColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaoCookieNull() {
                SetColumnValue(this, GetChannelCookieColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsInChatDelayDealTuoGuanNull() {
                return IsColumnNull(this, GetInChatDelayDealTuoGuanColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetInChatDelayDealTuoGuanNull() {
                SetColumnValue(this, GetInChatDelayDealTuoGuanColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsVisitorFirstMsgTimeTickNull() {
                return IsColumnNull(this, GetVisitorFirstMsgTimeTickColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetVisitorFirstMsgTimeTickNull() {
                SetColumnValue(this, GetVisitorFirstMsgTimeTickColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTimeForAutoTransferNull() {
                return IsColumnNull(this, GetTimeForAutoTransferColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTimeForAutoTransferNull() {
                SetColumnValue(this, GetTimeForAutoTransferColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsAutoTransferCountNull() {
                return IsColumnNull(this, GetAutoTransferCountColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetAutoTransferCountNull() {
                SetColumnValue(this, GetAutoTransferCountColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTracksListNull() {
                return IsColumnNull(this, GetTracksListColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTracksListNull() {
                SetColumnValue(this, GetTracksListColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsHuaShuStateNull() {
                return IsColumnNull(this, GetHuaShuStateColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetHuaShuStateNull() {
                SetColumnValue(this, GetHuaShuStateColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLastServerCleanDataTimeNull() {
                return IsColumnNull(this, GetLastServerCleanDataTimeColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLastServerCleanDataTimeNull() {
                SetColumnValue(this, GetLastServerCleanDataTimeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTuoGuanRobotTypeNull() {
                return IsColumnNull(this, GetTuoGuanRobotTypeColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTuoGuanRobotTypeNull() {
                SetColumnValue(this, GetTuoGuanRobotTypeColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaoaccountnameNull() {
                return IsColumnNull(this, GetChannelAccountNameColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaoaccountnameNull() {
                SetColumnValue(this, GetChannelAccountNameColumn(tableChattb), global::System.Convert.DBNull);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsqudaoagentnameNull() {
                return IsColumnNull(this, GetChannelAgentNameColumn(tableChattb));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetqudaoagentnameNull() {
                SetColumnValue(this, GetChannelAgentNameColumn(tableChattb), global::System.Convert.DBNull);
            }
        }
    }
}
#pragma warning restore 1591
