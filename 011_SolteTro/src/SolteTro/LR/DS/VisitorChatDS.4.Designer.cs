namespace SolteTro.LR.DS {
    /// <summary> 
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class VisitorChatDS : global::System.Data.DataSet {
        
        public partial class ChattbRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsDealWBCSInfoFlag {
                get {
                    try {
                        return ((int)(this[this.tableChattb.IsDealWBCSInfoFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsDealWBCSInfoFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsDealWBCSInfoFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IsXSTOperatorCloseFlag {
                get {
                    try {
                        return ((string)(this[this.tableChattb.IsXSTOperatorCloseFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsXSTOperatorCloseFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsXSTOperatorCloseFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string xstAwakeFlag {
                get {
                    try {
                        return ((string)(this[this.tableChattb.xstAwakeFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.xstAwakeFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.xstAwakeFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vlastmsgid {
                get {
                    try {
                        return ((string)(this[this.tableChattb.vlastmsgidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.vlastmsgid\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.vlastmsgidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime vlastwordtime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChattb.vlastwordtimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.vlastwordtime\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.vlastwordtimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime vlastwordtimereal {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChattb.vlastwordtimerealColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.vlastwordtimereal\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.vlastwordtimerealColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string videoToText {
                get {
                    try {
                        return ((string)(this[this.tableChattb.videoToTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.videoToText\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.videoToTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string thirdnoticeforswt {
                get {
                    try {
                        return ((string)(this[this.tableChattb.thirdnoticeforswtColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.thirdnoticeforswt\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.thirdnoticeforswtColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VisitorSource {
                get {
                    try {
                        return ((int)(this[this.tableChattb.VisitorSourceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.VisitorSource\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.VisitorSourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ChatWindow {
                get {
                    try {
                        return ((int)(this[this.tableChattb.ChatWindowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.ChatWindow\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.ChatWindowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RobotReceive {
                get {
                    try {
                        return ((string)(this[this.tableChattb.RobotReceiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.RobotReceive\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.RobotReceiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StopRobotAutoMsgFlag {
                get {
                    try {
                        return ((string)(this[this.tableChattb.StopRobotAutoMsgFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.StopRobotAutoMsgFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.StopRobotAutoMsgFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RobotReceiveInWaitAnswer {
                get {
                    try {
                        return ((int)(this[this.tableChattb.RobotReceiveInWaitAnswerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.RobotReceiveInWaitAnswer\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.RobotReceiveInWaitAnswerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RobotToCSFlag {
                get {
                    try {
                        return ((int)(this[this.tableChattb.RobotToCSFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.RobotToCSFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.RobotToCSFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime RobotToCSTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChattb.RobotToCSTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.RobotToCSTime\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.RobotToCSTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RobotToCSMsgCount {
                get {
                    try {
                        return ((int)(this[this.tableChattb.RobotToCSMsgCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.RobotToCSMsgCount\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.RobotToCSMsgCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lrqa_swt_connectID {
                get {
                    try {
                        return ((string)(this[this.tableChattb.lrqa_swt_connectIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.lrqa_swt_connectID\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.lrqa_swt_connectIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string current_page_ismini {
                get {
                    try {
                        return ((string)(this[this.tableChattb.current_page_isminiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.current_page_ismini\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.current_page_isminiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string baidu_uid {
                get {
                    try {
                        return ((string)(this[this.tableChattb.baidu_uidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.baidu_uid\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.baidu_uidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string baidutg_revisitinfo {
                get {
                    try {
                        return ((string)(this[this.tableChattb.baidutg_revisitinfoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.baidutg_revisitinfo\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.baidutg_revisitinfoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string mrrHided {
                get {
                    try {
                        return ((string)(this[this.tableChattb.mrrHidedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.mrrHided\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.mrrHidedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string mrrVisitingNoInvite {
                get {
                    try {
                        return ((string)(this[this.tableChattb.mrrVisitingNoInviteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.mrrVisitingNoInvite\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.mrrVisitingNoInviteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lastautomsg {
                get {
                    try {
                        return ((string)(this[this.tableChattb.lastautomsgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.lastautomsg\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.lastautomsgColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ipv6 {
                get {
                    try {
                        return ((string)(this[this.tableChattb.ipv6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.ipv6\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.ipv6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string lastInputMsg {
                get {
                    try {
                        return ((string)(this[this.tableChattb.lastInputMsgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.lastInputMsg\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.lastInputMsgColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsUseThirdKeyWordFlag {
                get {
                    try {
                        return ((int)(this[this.tableChattb.IsUseThirdKeyWordFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsUseThirdKeyWordFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsUseThirdKeyWordFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string xst_search_key {
                get {
                    try {
                        return ((string)(this[this.tableChattb.xst_search_keyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.xst_search_key\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.xst_search_keyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string xst_buy_key {
                get {
                    try {
                        return ((string)(this[this.tableChattb.xst_buy_keyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.xst_buy_key\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.xst_buy_keyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IsHasBaiduRecommendWord {
                get {
                    try {
                        return ((string)(this[this.tableChattb.IsHasBaiduRecommendWordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsHasBaiduRecommendWord\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsHasBaiduRecommendWordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IsHasDealKeyWordAutoReply {
                get {
                    try {
                        return ((string)(this[this.tableChattb.IsHasDealKeyWordAutoReplyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsHasDealKeyWordAutoReply\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsHasDealKeyWordAutoReplyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsHasSWTSettingAutoMsgFlag {
                get {
                    try {
                        return ((int)(this[this.tableChattb.IsHasSWTSettingAutoMsgFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.IsHasSWTSettingAutoMsgFlag\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.IsHasSWTSettingAutoMsgFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string qudaosid {
                get {
                    try {
                        return ((string)(this[this.tableChattb.qudaosidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.qudaosid\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.qudaosidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string qudaouid {
                get {
                    try {
                        return ((string)(this[this.tableChattb.qudaouidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.qudaouid\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.qudaouidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string qudaosidlist {
                get {
                    try {
                        return ((string)(this[this.tableChattb.qudaosidlistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("\'Chattb.qudaosidlist\' 列中的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableChattb.qudaosidlistColumn] = value;
                }
            }
        }
    }
}
