namespace SolteTro.LR.DS {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ViewSqliteDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Chat_ALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.chatColumn01 = ((global::System.Data.DataColumn)(this.Columns["id"]));
                this.chatColumn02 = ((global::System.Data.DataColumn)(this.Columns["MsgUID"]));
                this.chatColumn03 = ((global::System.Data.DataColumn)(this.Columns["TxtFileUID"]));
                this.chatColumn04 = ((global::System.Data.DataColumn)(this.Columns["SenderDiverInfoUID"]));
                this.chatColumn05 = ((global::System.Data.DataColumn)(this.Columns["AccpGrpUID"]));
                this.chatColumn06 = ((global::System.Data.DataColumn)(this.Columns["AccpUID"]));
                this.chatColumn07 = ((global::System.Data.DataColumn)(this.Columns["ForDiverUID"]));
                this.chatColumn08 = ((global::System.Data.DataColumn)(this.Columns["PrtlUID"]));
                this.chatColumn09 = ((global::System.Data.DataColumn)(this.Columns["ReceiverUID"]));
                this.chatColumn10 = ((global::System.Data.DataColumn)(this.Columns["RnMsgUID"]));
                this.chatColumn11 = ((global::System.Data.DataColumn)(this.Columns["SenderUID"]));
                this.chatColumn12 = ((global::System.Data.DataColumn)(this.Columns["StationUID"]));
                this.chatColumn13 = ((global::System.Data.DataColumn)(this.Columns["AccpGrpName"]));
                this.chatColumn14 = ((global::System.Data.DataColumn)(this.Columns["AccpName"]));
                this.chatColumn15 = ((global::System.Data.DataColumn)(this.Columns["AccpType"]));
                this.chatColumn16 = ((global::System.Data.DataColumn)(this.Columns["DetailMsg"]));
                this.chatColumn17 = ((global::System.Data.DataColumn)(this.Columns["ForDiverName"]));
                this.chatColumn18 = ((global::System.Data.DataColumn)(this.Columns["ForDiverType"]));
                this.chatColumn19 = ((global::System.Data.DataColumn)(this.Columns["MsgGanre"]));
                this.chatColumn20 = ((global::System.Data.DataColumn)(this.Columns["Msg"]));
                this.chatColumn21 = ((global::System.Data.DataColumn)(this.Columns["MsgTime"]));
                this.chatColumn22 = ((global::System.Data.DataColumn)(this.Columns["PrtlName"]));
                this.chatColumn23 = ((global::System.Data.DataColumn)(this.Columns["QuoteMsg"]));
                this.chatColumn24 = ((global::System.Data.DataColumn)(this.Columns["ReceiverName"]));
                this.chatColumn25 = ((global::System.Data.DataColumn)(this.Columns["ReceiverType"]));
                this.chatColumn26 = ((global::System.Data.DataColumn)(this.Columns["RnMsg"]));
                this.chatColumn27 = ((global::System.Data.DataColumn)(this.Columns["Sender"]));
                this.chatColumn28 = ((global::System.Data.DataColumn)(this.Columns["SenderType"]));
                this.chatColumn29 = ((global::System.Data.DataColumn)(this.Columns["StationType"]));
                this.chatColumn30 = ((global::System.Data.DataColumn)(this.Columns["TxtFileExit"]));
                this.chatColumn31 = ((global::System.Data.DataColumn)(this.Columns["TxtFileIncorruption"]));
                this.wWN39IoonPq = ((global::System.Data.DataColumn)(this.Columns["TxtFileIsExpire"]));
                this.chatColumn33 = ((global::System.Data.DataColumn)(this.Columns["TxtFileName"]));
                this.chatColumn34 = ((global::System.Data.DataColumn)(this.Columns["TxtFilePath"]));
                this.chatColumn35 = ((global::System.Data.DataColumn)(this.Columns["TxtFileQlty"]));
                this.chatColumn36 = ((global::System.Data.DataColumn)(this.Columns["TxtFileSize"]));
                this.chatColumn37 = ((global::System.Data.DataColumn)(this.Columns["UserId"]));
                this.chatColumn38 = ((global::System.Data.DataColumn)(this.Columns["UserName"]));
                this.chatColumn39 = ((global::System.Data.DataColumn)(this.Columns["IsSnd"]));
                this.chatColumn40 = ((global::System.Data.DataColumn)(this.Columns["MsgState"]));
                this.chatColumn41 = ((global::System.Data.DataColumn)(this.Columns["SenderDiverInfo"]));
                this.chatColumn42 = ((global::System.Data.DataColumn)(this.Columns["TxtFile"]));
                this.chatColumn43 = ((global::System.Data.DataColumn)(this.Columns["Version"]));
                this.chatColumn44 = ((global::System.Data.DataColumn)(this.Columns["MsgStatus"]));
                this.chatColumn45 = ((global::System.Data.DataColumn)(this.Columns["ShareMsg"]));
                this.chatColumn46 = ((global::System.Data.DataColumn)(this.Columns["VideoEvnt"]));
                this.chatColumn47 = ((global::System.Data.DataColumn)(this.Columns["ReportState"]));
                this.chatColumn48 = ((global::System.Data.DataColumn)(this.Columns["Download"]));
                this.chatColumn49 = ((global::System.Data.DataColumn)(this.Columns["IsLandingFinish"]));
                this.chatColumn50 = ((global::System.Data.DataColumn)(this.Columns["HandOverType"]));
                this.chatColumn51 = ((global::System.Data.DataColumn)(this.Columns["StationList"]));
                this.chatColumn52 = ((global::System.Data.DataColumn)(this.Columns["ShareMsgUID"]));
                this.chatColumn53 = ((global::System.Data.DataColumn)(this.Columns["TimeStamp"]));
                this.chatColumn54 = ((global::System.Data.DataColumn)(this.Columns["MsgType"]));
                this.chatColumn55 = ((global::System.Data.DataColumn)(this.Columns["SocketId"]));
                this.nDw39ZySOSO = ((global::System.Data.DataColumn)(this.Columns["PlsUpdateMsgUID"]));
                this.chatColumn57 = ((global::System.Data.DataColumn)(this.Columns["TxtFileDate"]));
                this.chatColumn58 = ((global::System.Data.DataColumn)(this.Columns["OriginMsgUID"]));
                this.chatColumn59 = ((global::System.Data.DataColumn)(this.Columns["OriginSender"]));
                this.chatColumn60 = ((global::System.Data.DataColumn)(this.Columns["OriginSenderType"]));
                this.chatColumn61 = ((global::System.Data.DataColumn)(this.Columns["MsgId"]));
                this.chatColumn62 = ((global::System.Data.DataColumn)(this.Columns["MsgAttatchment"]));
                this.chatColumn63 = ((global::System.Data.DataColumn)(this.Columns["QuoteMsgUID"]));
                this.chatColumn64 = ((global::System.Data.DataColumn)(this.Columns["tag"]));
                this.chatColumn65 = ((global::System.Data.DataColumn)(this.Columns[64]));
                this.chatColumn66 = ((global::System.Data.DataColumn)(this.Columns[65]));
                this.chatColumn67 = ((global::System.Data.DataColumn)(this.Columns[66]));
                this.chatColumn68 = ((global::System.Data.DataColumn)(this.Columns[67]));
                this.chatColumn69 = ((global::System.Data.DataColumn)(this.Columns[68]));
                this.chatColumn70 = ((global::System.Data.DataColumn)(this.Columns[69]));
                this.chatColumn71 = ((global::System.Data.DataColumn)(this.Columns[70]));
                this.chatColumn72 = ((global::System.Data.DataColumn)(this.Columns[71]));
                this.chatColumn73 = ((global::System.Data.DataColumn)(this.Columns[72]));
                this.chatColumn74 = ((global::System.Data.DataColumn)(this.Columns[73]));
                this.Mac3ma2bCOw = ((global::System.Data.DataColumn)(this.Columns[74]));
                this.chatColumn76 = ((global::System.Data.DataColumn)(this.Columns[75]));
                this.chatColumn77 = ((global::System.Data.DataColumn)(this.Columns[76]));
                this.chatColumn78 = ((global::System.Data.DataColumn)(this.Columns[77]));
                this.chatColumn79 = ((global::System.Data.DataColumn)(this.Columns[78]));
            }
        }
    }
}
#pragma warning restore 1591
