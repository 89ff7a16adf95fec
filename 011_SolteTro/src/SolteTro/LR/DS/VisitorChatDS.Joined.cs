// What VisitorChatDS's pieces use and no piece holds, written from those pieces: the Chattb table's columns (named
// and typed as its column properties and typed row properties give them, keyed by sessionid), the set's Chattb
// table, the row's link to its table and the helper that writes a column.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class VisitorChatDS
    {
        public ChattbDataTable Chattb { get; private set; }

        public VisitorChatDS()
        {
            DataSetName = "VisitorChatDS";
            Tables.Add(Chattb = new ChattbDataTable());
        }

        public partial class ChattbDataTable
        {
            private global::System.Data.DataColumn unmappedColumn49Field, unmappedColumn50Field, unmappedColumn51Field, unmappedColumn52Field, unmappedColumn53Field, unmappedColumn54Field, unmappedColumn55Field, unmappedColumn56Field, unmappedColumn57Field, unmappedColumn58Field, unmappedColumn59Field, unmappedColumn60Field, unmappedColumn61Field, unmappedColumn62Field, unmappedColumn63Field, unmappedColumn64Field, unmappedColumn65Field, unmappedColumn66Field, unmappedColumn67Field, unmappedColumn68Field, unmappedColumn69Field, unmappedColumn70Field, unmappedColumn71Field, unmappedColumn72Field, unmappedColumn73Field, unmappedColumn74Field, unmappedColumn75Field, unmappedColumn76Field, unmappedColumn77Field, unmappedColumn78Field, unmappedColumn79Field, unmappedColumn80Field, unmappedColumn81Field, unmappedColumn82Field, unmappedColumn83Field, unmappedColumn84Field, unmappedColumn85Field, unmappedColumn86Field, unmappedColumn87Field, unmappedColumn88Field, unmappedColumn89Field, unmappedColumn90Field, unmappedColumn91Field, unmappedColumn92Field, unmappedColumn93Field, unmappedColumn94Field, unmappedColumn95Field, unmappedColumn96Field, unmappedColumn97Field, unmappedColumn98Field, unmappedColumn99Field, unmappedColumn100Field, unmappedColumn101Field, unmappedColumn102Field, unmappedColumn103Field, unmappedColumn104Field, unmappedColumn105Field, unmappedColumn106Field, unmappedColumn107Field, unmappedColumn108Field, unmappedColumn109Field, unmappedColumn110Field, unmappedColumn111Field, unmappedColumn112Field, unmappedColumn113Field, unmappedColumn114Field, unmappedColumn115Field, unmappedColumn116Field, unmappedColumn117Field, unmappedColumn118Field, unmappedColumn119Field, unmappedColumn120Field, unmappedColumn121Field, unmappedColumn122Field, unmappedColumn123Field, unmappedColumn124Field, unmappedColumn125Field, unmappedColumn126Field, unmappedColumn127Field, unmappedColumn128Field, unmappedColumn129Field, unmappedColumn130Field, unmappedColumn131Field, unmappedColumn132Field, unmappedColumn133Field, unmappedColumn134Field, unmappedColumn135Field, unmappedColumn136Field, unmappedColumn137Field, unmappedColumn138Field, unmappedColumn139Field, unmappedColumn140Field, unmappedColumn141Field, unmappedColumn142Field, unmappedColumn143Field, columnChatWords, columnCurrentChatWcounts, columnInfo0, columnInfo1, columnInfo3, columnInfo4, columnMaliceVisit, columnOperator, columnOperators, columnServerKind, columnState, columnTcounts, columnTracks, columnWcounts, columnadminnote, columncid, columncname, columncolornames, columncolors, columncookies, columnfirsttime, columnfromlink, columninput, columninputstate, columninvited, columnipfrom1, columnipfrom2, columnlastoname, columnlastrefusetime, columnlasttrack, columnlasttracktime, columnlng, columnnewtime, columnopentime, columnpostginfo, columnqudaoaccountname, columnqudaoagentname, columnrobotstate, columnrowstate, columnsearchkey, columnsessionid, columnsidkind, columntypingtext, columnusername, columnusernote, columnvisitecounts, columnvisitendtime, columnweixinid, columnykt, columnykt_out;
            public global::System.Data.DataColumn ChatWordsColumn => columnChatWords;
            public global::System.Data.DataColumn CurrentChatWcountsColumn => columnCurrentChatWcounts;
            public global::System.Data.DataColumn Info0Column => columnInfo0;
            public global::System.Data.DataColumn Info1Column => columnInfo1;
            public global::System.Data.DataColumn Info3Column => columnInfo3;
            public global::System.Data.DataColumn Info4Column => columnInfo4;
            public global::System.Data.DataColumn MaliceVisitColumn => columnMaliceVisit;
            public global::System.Data.DataColumn OperatorColumn => columnOperator;
            public global::System.Data.DataColumn OperatorsColumn => columnOperators;
            public global::System.Data.DataColumn ServerKindColumn => columnServerKind;
            public global::System.Data.DataColumn StateColumn => columnState;
            public global::System.Data.DataColumn TcountsColumn => columnTcounts;
            public global::System.Data.DataColumn TracksColumn => columnTracks;
            public global::System.Data.DataColumn WcountsColumn => columnWcounts;
            public global::System.Data.DataColumn adminnoteColumn => columnadminnote;
            public global::System.Data.DataColumn cidColumn => columncid;
            public global::System.Data.DataColumn cnameColumn => columncname;
            public global::System.Data.DataColumn colornamesColumn => columncolornames;
            public global::System.Data.DataColumn colorsColumn => columncolors;
            public global::System.Data.DataColumn cookiesColumn => columncookies;
            public global::System.Data.DataColumn firsttimeColumn => columnfirsttime;
            public global::System.Data.DataColumn fromlinkColumn => columnfromlink;
            public global::System.Data.DataColumn inputColumn => columninput;
            public global::System.Data.DataColumn inputstateColumn => columninputstate;
            public global::System.Data.DataColumn invitedColumn => columninvited;
            public global::System.Data.DataColumn ipfrom1Column => columnipfrom1;
            public global::System.Data.DataColumn ipfrom2Column => columnipfrom2;
            public global::System.Data.DataColumn lastonameColumn => columnlastoname;
            public global::System.Data.DataColumn lastrefusetimeColumn => columnlastrefusetime;
            public global::System.Data.DataColumn lasttrackColumn => columnlasttrack;
            public global::System.Data.DataColumn lasttracktimeColumn => columnlasttracktime;
            public global::System.Data.DataColumn lngColumn => columnlng;
            public global::System.Data.DataColumn newtimeColumn => columnnewtime;
            public global::System.Data.DataColumn opentimeColumn => columnopentime;
            public global::System.Data.DataColumn postginfoColumn => columnpostginfo;
            public global::System.Data.DataColumn qudaoaccountnameColumn => columnqudaoaccountname;
            public global::System.Data.DataColumn qudaoagentnameColumn => columnqudaoagentname;
            public global::System.Data.DataColumn robotstateColumn => columnrobotstate;
            public global::System.Data.DataColumn rowstateColumn => columnrowstate;
            public global::System.Data.DataColumn searchkeyColumn => columnsearchkey;
            public global::System.Data.DataColumn sessionidColumn => columnsessionid;
            public global::System.Data.DataColumn sidkindColumn => columnsidkind;
            public global::System.Data.DataColumn typingtextColumn => columntypingtext;
            public global::System.Data.DataColumn usernameColumn => columnusername;
            public global::System.Data.DataColumn usernoteColumn => columnusernote;
            public global::System.Data.DataColumn visitecountsColumn => columnvisitecounts;
            public global::System.Data.DataColumn visitendtimeColumn => columnvisitendtime;
            public global::System.Data.DataColumn weixinidColumn => columnweixinid;
            public global::System.Data.DataColumn yktColumn => columnykt;
            public global::System.Data.DataColumn ykt_outColumn => columnykt_out;

            public ChattbDataTable()
            {
                TableName = "Chattb";
                Columns.Add(unmappedColumn49Field = new global::System.Data.DataColumn("vtime", typeof(string)));
                Columns.Add(unmappedColumn50Field = new global::System.Data.DataColumn("yiaitao", typeof(string)));
                Columns.Add(unmappedColumn51Field = new global::System.Data.DataColumn("jd", typeof(string)));
                Columns.Add(unmappedColumn52Field = new global::System.Data.DataColumn("wd", typeof(string)));
                Columns.Add(unmappedColumn53Field = new global::System.Data.DataColumn("ipfrom3", typeof(string)));
                Columns.Add(unmappedColumn54Field = new global::System.Data.DataColumn("wxtag", typeof(string)));
                Columns.Add(unmappedColumn55Field = new global::System.Data.DataColumn("fansinfo", typeof(string)));
                Columns.Add(unmappedColumn56Field = new global::System.Data.DataColumn("fansdetail", typeof(string)));
                Columns.Add(unmappedColumn57Field = new global::System.Data.DataColumn("vlastsendtime", typeof(string)));
                Columns.Add(unmappedColumn58Field = new global::System.Data.DataColumn("edittag", typeof(string)));
                Columns.Add(unmappedColumn59Field = new global::System.Data.DataColumn("firsturl", typeof(string)));
                Columns.Add(unmappedColumn60Field = new global::System.Data.DataColumn("olastsendtime", typeof(string)));
                Columns.Add(unmappedColumn61Field = new global::System.Data.DataColumn("ServiceURL", typeof(string)));
                Columns.Add(unmappedColumn62Field = new global::System.Data.DataColumn("weiboobjtext", typeof(string)));
                Columns.Add(unmappedColumn63Field = new global::System.Data.DataColumn("xst", typeof(string)));
                Columns.Add(unmappedColumn64Field = new global::System.Data.DataColumn("xstnotice", typeof(string)));
                Columns.Add(unmappedColumn65Field = new global::System.Data.DataColumn("maxMsgID", typeof(string)));
                Columns.Add(unmappedColumn66Field = new global::System.Data.DataColumn("wofang_tel", typeof(string)));
                Columns.Add(unmappedColumn67Field = new global::System.Data.DataColumn("ServiceStationID", typeof(string)));
                Columns.Add(unmappedColumn68Field = new global::System.Data.DataColumn("weibotype", typeof(string)));
                Columns.Add(unmappedColumn69Field = new global::System.Data.DataColumn("ReplyCommentData", typeof(string)));
                Columns.Add(unmappedColumn70Field = new global::System.Data.DataColumn("IsDealWBCSInfoFlag", typeof(int)));
                Columns.Add(unmappedColumn71Field = new global::System.Data.DataColumn("IsXSTOperatorCloseFlag", typeof(string)));
                Columns.Add(unmappedColumn72Field = new global::System.Data.DataColumn("xstAwakeFlag", typeof(string)));
                Columns.Add(unmappedColumn73Field = new global::System.Data.DataColumn("vlastmsgid", typeof(string)));
                Columns.Add(unmappedColumn74Field = new global::System.Data.DataColumn("vlastwordtime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn75Field = new global::System.Data.DataColumn("vlastwordtimereal", typeof(System.DateTime)));
                Columns.Add(unmappedColumn76Field = new global::System.Data.DataColumn("videoToText", typeof(string)));
                Columns.Add(unmappedColumn77Field = new global::System.Data.DataColumn("thirdnoticeforswt", typeof(string)));
                Columns.Add(unmappedColumn78Field = new global::System.Data.DataColumn("VisitorSource", typeof(int)));
                Columns.Add(unmappedColumn79Field = new global::System.Data.DataColumn("ChatWindow", typeof(int)));
                Columns.Add(unmappedColumn80Field = new global::System.Data.DataColumn("RobotReceive", typeof(string)));
                Columns.Add(unmappedColumn81Field = new global::System.Data.DataColumn("StopRobotAutoMsgFlag", typeof(string)));
                Columns.Add(unmappedColumn82Field = new global::System.Data.DataColumn("RobotReceiveInWaitAnswer", typeof(int)));
                Columns.Add(unmappedColumn83Field = new global::System.Data.DataColumn("RobotToCSFlag", typeof(int)));
                Columns.Add(unmappedColumn84Field = new global::System.Data.DataColumn("RobotToCSTime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn85Field = new global::System.Data.DataColumn("RobotToCSMsgCount", typeof(int)));
                Columns.Add(unmappedColumn86Field = new global::System.Data.DataColumn("lrqa_swt_connectID", typeof(string)));
                Columns.Add(unmappedColumn87Field = new global::System.Data.DataColumn("current_page_ismini", typeof(string)));
                Columns.Add(unmappedColumn88Field = new global::System.Data.DataColumn("baidu_uid", typeof(string)));
                Columns.Add(unmappedColumn89Field = new global::System.Data.DataColumn("baidutg_revisitinfo", typeof(string)));
                Columns.Add(unmappedColumn90Field = new global::System.Data.DataColumn("mrrHided", typeof(string)));
                Columns.Add(unmappedColumn91Field = new global::System.Data.DataColumn("mrrVisitingNoInvite", typeof(string)));
                Columns.Add(unmappedColumn92Field = new global::System.Data.DataColumn("lastautomsg", typeof(string)));
                Columns.Add(unmappedColumn93Field = new global::System.Data.DataColumn("ipv6", typeof(string)));
                Columns.Add(unmappedColumn94Field = new global::System.Data.DataColumn("lastInputMsg", typeof(string)));
                Columns.Add(unmappedColumn95Field = new global::System.Data.DataColumn("IsUseThirdKeyWordFlag", typeof(int)));
                Columns.Add(unmappedColumn96Field = new global::System.Data.DataColumn("xst_search_key", typeof(string)));
                Columns.Add(unmappedColumn97Field = new global::System.Data.DataColumn("xst_buy_key", typeof(string)));
                Columns.Add(unmappedColumn98Field = new global::System.Data.DataColumn("IsHasBaiduRecommendWord", typeof(string)));
                Columns.Add(unmappedColumn99Field = new global::System.Data.DataColumn("IsHasDealKeyWordAutoReply", typeof(string)));
                Columns.Add(unmappedColumn100Field = new global::System.Data.DataColumn("IsHasSWTSettingAutoMsgFlag", typeof(int)));
                Columns.Add(unmappedColumn101Field = new global::System.Data.DataColumn("qudaosid", typeof(string)));
                Columns.Add(unmappedColumn102Field = new global::System.Data.DataColumn("qudaouid", typeof(string)));
                Columns.Add(unmappedColumn103Field = new global::System.Data.DataColumn("qudaosidlist", typeof(string)));
                Columns.Add(unmappedColumn104Field = new global::System.Data.DataColumn("isSendKFInfoToQuDao", typeof(int)));
                Columns.Add(unmappedColumn105Field = new global::System.Data.DataColumn("IsTuoGuanRobot", typeof(bool)));
                Columns.Add(unmappedColumn106Field = new global::System.Data.DataColumn("TuoGuanRobotHangUpState", typeof(bool)));
                Columns.Add(unmappedColumn107Field = new global::System.Data.DataColumn("FenPeiChatTime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn108Field = new global::System.Data.DataColumn("LastMsgContent", typeof(string)));
                Columns.Add(unmappedColumn109Field = new global::System.Data.DataColumn("IsVisitorLeftContact", typeof(bool)));
                Columns.Add(unmappedColumn110Field = new global::System.Data.DataColumn("LeftContactType_Phone", typeof(string)));
                Columns.Add(unmappedColumn111Field = new global::System.Data.DataColumn("LeftContactType_Email", typeof(string)));
                Columns.Add(unmappedColumn112Field = new global::System.Data.DataColumn("IsChatStartWithVisitorMsg", typeof(bool)));
                Columns.Add(unmappedColumn113Field = new global::System.Data.DataColumn("LastRecvOperator", typeof(string)));
                Columns.Add(unmappedColumn114Field = new global::System.Data.DataColumn("vfirstmsgtime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn115Field = new global::System.Data.DataColumn("olastwordtime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn116Field = new global::System.Data.DataColumn("vfirstmsgtimeafterlastoword", typeof(System.DateTime)));
                Columns.Add(unmappedColumn117Field = new global::System.Data.DataColumn("visitorcontactinfofrommsg", typeof(string)));
                Columns.Add(unmappedColumn118Field = new global::System.Data.DataColumn("baidulingyincallbackurl", typeof(string)));
                Columns.Add(unmappedColumn119Field = new global::System.Data.DataColumn("qudaorobotinfo", typeof(string)));
                Columns.Add(unmappedColumn120Field = new global::System.Data.DataColumn("releasedqudaorobot", typeof(string)));
                Columns.Add(unmappedColumn121Field = new global::System.Data.DataColumn("qudaochatvmsginfo", typeof(string)));
                Columns.Add(unmappedColumn122Field = new global::System.Data.DataColumn("BusinessID", typeof(string)));
                Columns.Add(unmappedColumn123Field = new global::System.Data.DataColumn("lastsearchkey", typeof(string)));
                Columns.Add(unmappedColumn124Field = new global::System.Data.DataColumn("MsgListData", typeof(string)));
                Columns.Add(unmappedColumn125Field = new global::System.Data.DataColumn("shenmarobotinfo", typeof(string)));
                Columns.Add(unmappedColumn126Field = new global::System.Data.DataColumn("LeftContactSystemMsgCount", typeof(int)));
                Columns.Add(unmappedColumn127Field = new global::System.Data.DataColumn("FirstResponseTime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn128Field = new global::System.Data.DataColumn("PBTCustomadeArchiveTemp", typeof(string)));
                Columns.Add(unmappedColumn129Field = new global::System.Data.DataColumn("robotchat_fenpeikindtype", typeof(string)));
                Columns.Add(unmappedColumn130Field = new global::System.Data.DataColumn("JuLiangUserId", typeof(string)));
                Columns.Add(unmappedColumn131Field = new global::System.Data.DataColumn("JuLiangLocalId", typeof(string)));
                Columns.Add(unmappedColumn132Field = new global::System.Data.DataColumn("qudaoaccountid", typeof(string)));
                Columns.Add(unmappedColumn133Field = new global::System.Data.DataColumn("TecentLeadsEnabled", typeof(string)));
                Columns.Add(unmappedColumn134Field = new global::System.Data.DataColumn("TecentLeadInfo", typeof(string)));
                Columns.Add(unmappedColumn135Field = new global::System.Data.DataColumn("qudaoCookie", typeof(string)));
                Columns.Add(unmappedColumn136Field = new global::System.Data.DataColumn("InChatDelayDealTuoGuan", typeof(string)));
                Columns.Add(unmappedColumn137Field = new global::System.Data.DataColumn("VisitorFirstMsgTimeTick", typeof(long)));
                Columns.Add(unmappedColumn138Field = new global::System.Data.DataColumn("TimeForAutoTransfer", typeof(System.DateTime)));
                Columns.Add(unmappedColumn139Field = new global::System.Data.DataColumn("AutoTransferCount", typeof(int)));
                Columns.Add(unmappedColumn140Field = new global::System.Data.DataColumn("TracksList", typeof(string)));
                Columns.Add(unmappedColumn141Field = new global::System.Data.DataColumn("HuaShuState", typeof(int)));
                Columns.Add(unmappedColumn142Field = new global::System.Data.DataColumn("LastServerCleanDataTime", typeof(System.DateTime)));
                Columns.Add(unmappedColumn143Field = new global::System.Data.DataColumn("TuoGuanRobotType", typeof(int)));
                Columns.Add(columnChatWords = new global::System.Data.DataColumn("ChatWords", typeof(string)));
                Columns.Add(columnCurrentChatWcounts = new global::System.Data.DataColumn("CurrentChatWcounts", typeof(int)));
                Columns.Add(columnInfo0 = new global::System.Data.DataColumn("Info0", typeof(string)));
                Columns.Add(columnInfo1 = new global::System.Data.DataColumn("Info1", typeof(string)));
                Columns.Add(columnInfo3 = new global::System.Data.DataColumn("Info3", typeof(string)));
                Columns.Add(columnInfo4 = new global::System.Data.DataColumn("Info4", typeof(string)));
                Columns.Add(columnMaliceVisit = new global::System.Data.DataColumn("MaliceVisit", typeof(int)));
                Columns.Add(columnOperator = new global::System.Data.DataColumn("Operator", typeof(string)));
                Columns.Add(columnOperators = new global::System.Data.DataColumn("Operators", typeof(string)));
                Columns.Add(columnServerKind = new global::System.Data.DataColumn("ServerKind", typeof(int)));
                Columns.Add(columnState = new global::System.Data.DataColumn("State", typeof(int)));
                Columns.Add(columnTcounts = new global::System.Data.DataColumn("Tcounts", typeof(int)));
                Columns.Add(columnTracks = new global::System.Data.DataColumn("Tracks", typeof(string)));
                Columns.Add(columnWcounts = new global::System.Data.DataColumn("Wcounts", typeof(int)));
                Columns.Add(columnadminnote = new global::System.Data.DataColumn("adminnote", typeof(string)));
                Columns.Add(columncid = new global::System.Data.DataColumn("cid", typeof(int)));
                Columns.Add(columncname = new global::System.Data.DataColumn("cname", typeof(string)));
                Columns.Add(columncolornames = new global::System.Data.DataColumn("colornames", typeof(string)));
                Columns.Add(columncolors = new global::System.Data.DataColumn("colors", typeof(int)));
                Columns.Add(columncookies = new global::System.Data.DataColumn("cookies", typeof(string)));
                Columns.Add(columnfirsttime = new global::System.Data.DataColumn("firsttime", typeof(System.DateTime)));
                Columns.Add(columnfromlink = new global::System.Data.DataColumn("fromlink", typeof(string)));
                Columns.Add(columninput = new global::System.Data.DataColumn("input", typeof(string)));
                Columns.Add(columninputstate = new global::System.Data.DataColumn("inputstate", typeof(string)));
                Columns.Add(columninvited = new global::System.Data.DataColumn("invited", typeof(bool)));
                Columns.Add(columnipfrom1 = new global::System.Data.DataColumn("ipfrom1", typeof(string)));
                Columns.Add(columnipfrom2 = new global::System.Data.DataColumn("ipfrom2", typeof(string)));
                Columns.Add(columnlastoname = new global::System.Data.DataColumn("lastoname", typeof(string)));
                Columns.Add(columnlastrefusetime = new global::System.Data.DataColumn("lastrefusetime", typeof(string)));
                Columns.Add(columnlasttrack = new global::System.Data.DataColumn("lasttrack", typeof(string)));
                Columns.Add(columnlasttracktime = new global::System.Data.DataColumn("lasttracktime", typeof(System.DateTime)));
                Columns.Add(columnlng = new global::System.Data.DataColumn("lng", typeof(string)));
                Columns.Add(columnnewtime = new global::System.Data.DataColumn("newtime", typeof(System.DateTime)));
                Columns.Add(columnopentime = new global::System.Data.DataColumn("opentime", typeof(System.DateTime)));
                Columns.Add(columnpostginfo = new global::System.Data.DataColumn("postginfo", typeof(string)));
                Columns.Add(columnqudaoaccountname = new global::System.Data.DataColumn("qudaoaccountname", typeof(string)));
                Columns.Add(columnqudaoagentname = new global::System.Data.DataColumn("qudaoagentname", typeof(string)));
                Columns.Add(columnrobotstate = new global::System.Data.DataColumn("robotstate", typeof(int)));
                Columns.Add(columnrowstate = new global::System.Data.DataColumn("rowstate", typeof(int)));
                Columns.Add(columnsearchkey = new global::System.Data.DataColumn("searchkey", typeof(string)));
                Columns.Add(columnsessionid = new global::System.Data.DataColumn("sessionid", typeof(string)));
                Columns.Add(columnsidkind = new global::System.Data.DataColumn("sidkind", typeof(string)));
                Columns.Add(columntypingtext = new global::System.Data.DataColumn("typingtext", typeof(string)));
                Columns.Add(columnusername = new global::System.Data.DataColumn("username", typeof(string)));
                Columns.Add(columnusernote = new global::System.Data.DataColumn("usernote", typeof(string)));
                Columns.Add(columnvisitecounts = new global::System.Data.DataColumn("visitecounts", typeof(int)));
                Columns.Add(columnvisitendtime = new global::System.Data.DataColumn("visitendtime", typeof(string)));
                Columns.Add(columnweixinid = new global::System.Data.DataColumn("weixinid", typeof(string)));
                Columns.Add(columnykt = new global::System.Data.DataColumn("ykt", typeof(string)));
                Columns.Add(columnykt_out = new global::System.Data.DataColumn("ykt_out", typeof(string)));
                PrimaryKey = new[] { sessionidColumn };
            }

            public ChattbRow FindBysessionid(string sessionid) => (ChattbRow)Rows.Find(new object[] { sessionid });
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new ChattbDataTable();
            protected override Type GetRowType() => typeof(ChattbRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ChattbRow(builder);
        }

        public partial class ChattbRow
        {
            private readonly ChattbDataTable tableChattb;

            internal ChattbRow(DataRowBuilder builder) : base(builder) { tableChattb = (ChattbDataTable)Table; }

            static void SetColumnValue(DataRow row, object column, object value) => row[(DataColumn)column] = value;
        }
    }
}
