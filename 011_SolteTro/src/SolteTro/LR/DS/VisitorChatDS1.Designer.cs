namespace SolteTro.LR.DS {
    public partial class VisitorChatDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ChattbDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn sessionidColumnField;
            
            private global::System.Data.DataColumn stateColumnField;
            
            private global::System.Data.DataColumn lngColumnField;
            
            private global::System.Data.DataColumn serverKindColumnField;
            
            private global::System.Data.DataColumn operatorColumnField;
            
            private global::System.Data.DataColumn cnameColumnField;
            
            private global::System.Data.DataColumn adminnoteColumnField;
            
            private global::System.Data.DataColumn cidColumnField;
            
            private global::System.Data.DataColumn info0ColumnField;
            
            private global::System.Data.DataColumn info1ColumnField;
            
            private global::System.Data.DataColumn chatWordsColumnField;
            
            private global::System.Data.DataColumn tracksColumnField;
            
            private global::System.Data.DataColumn tcountsColumnField;
            
            private global::System.Data.DataColumn wcountsColumnField;
            
            private global::System.Data.DataColumn currentChatWcountsColumnField;
            
            private global::System.Data.DataColumn newtimeColumnField;
            
            private global::System.Data.DataColumn rowstateColumnField;
            
            private global::System.Data.DataColumn cookiesColumnField;
            
            private global::System.Data.DataColumn inputColumnField;
            
            private global::System.Data.DataColumn inputstateColumnField;
            
            private global::System.Data.DataColumn colorsColumnField;
            
            private global::System.Data.DataColumn fromlinkColumnField;
            
            private global::System.Data.DataColumn searchkeyColumnField;
            
            private global::System.Data.DataColumn lasttracktimeColumnField;
            
            private global::System.Data.DataColumn usernameColumnField;
            
            private global::System.Data.DataColumn usernoteColumnField;
            
            private global::System.Data.DataColumn operatorsColumnField;
            
            private global::System.Data.DataColumn colornamesColumnField;
            
            private global::System.Data.DataColumn lastonameColumnField;
            
            private global::System.Data.DataColumn robotstateColumnField;
            
            private global::System.Data.DataColumn opentimeColumnField;
            
            private global::System.Data.DataColumn firsttimeColumnField;
            
            private global::System.Data.DataColumn visitecountsColumnField;
            
            private global::System.Data.DataColumn invitedColumnField;
            
            private global::System.Data.DataColumn maliceVisitColumnField;
            
            private global::System.Data.DataColumn lasttrackColumnField;
            
            private global::System.Data.DataColumn postginfoColumnField;
            
            private global::System.Data.DataColumn typingtextColumnField;
            
            private global::System.Data.DataColumn yktColumnField;
            
            private global::System.Data.DataColumn yktOutColumnField;
            
            private global::System.Data.DataColumn lastrefusetimeColumnField;
            
            private global::System.Data.DataColumn visitendtimeColumnField;
            
            private global::System.Data.DataColumn weixinidColumnField;
            
            private global::System.Data.DataColumn sidkindColumnField;
            
            private global::System.Data.DataColumn ipfrom1ColumnField;
            
            private global::System.Data.DataColumn ipfrom2ColumnField;
            
            private global::System.Data.DataColumn info3ColumnField;
            
            private global::System.Data.DataColumn info4ColumnField;
            
            private global::System.Data.DataColumn unmappedColumn49Field;
            
            private global::System.Data.DataColumn unmappedColumn50Field;
            
            private global::System.Data.DataColumn unmappedColumn51Field;
            
            private global::System.Data.DataColumn unmappedColumn52Field;
            
            private global::System.Data.DataColumn unmappedColumn53Field;
            
            private global::System.Data.DataColumn unmappedColumn54Field;
            
            private global::System.Data.DataColumn unmappedColumn55Field;
            
            private global::System.Data.DataColumn unmappedColumn56Field;
            
            private global::System.Data.DataColumn unmappedColumn57Field;
            
            private global::System.Data.DataColumn unmappedColumn58Field;
            
            private global::System.Data.DataColumn unmappedColumn59Field;
            
            private global::System.Data.DataColumn unmappedColumn60Field;
            
            private global::System.Data.DataColumn unmappedColumn61Field;
            
            private global::System.Data.DataColumn unmappedColumn62Field;
            
            private global::System.Data.DataColumn unmappedColumn63Field;

            private global::System.Data.DataColumn unmappedColumn64Field;

            private global::System.Data.DataColumn unmappedColumn65Field;

            private global::System.Data.DataColumn unmappedColumn66Field;

            private global::System.Data.DataColumn unmappedColumn67Field;

            private global::System.Data.DataColumn unmappedColumn68Field;

            private global::System.Data.DataColumn unmappedColumn69Field;

            private global::System.Data.DataColumn unmappedColumn70Field;

            private global::System.Data.DataColumn unmappedColumn71Field;

            private global::System.Data.DataColumn unmappedColumn72Field;

            private global::System.Data.DataColumn unmappedColumn73Field;

            private global::System.Data.DataColumn unmappedColumn74Field;

            private global::System.Data.DataColumn unmappedColumn75Field;

            private global::System.Data.DataColumn unmappedColumn76Field;

            private global::System.Data.DataColumn unmappedColumn77Field;

            private global::System.Data.DataColumn unmappedColumn78Field;

            private global::System.Data.DataColumn unmappedColumn79Field;

            private global::System.Data.DataColumn unmappedColumn80Field;

            private global::System.Data.DataColumn unmappedColumn81Field;

            private global::System.Data.DataColumn unmappedColumn82Field;

            private global::System.Data.DataColumn unmappedColumn83Field;

            private global::System.Data.DataColumn unmappedColumn84Field;

            private global::System.Data.DataColumn unmappedColumn85Field;

            private global::System.Data.DataColumn unmappedColumn86Field;

            private global::System.Data.DataColumn unmappedColumn87Field;

            private global::System.Data.DataColumn unmappedColumn88Field;

            private global::System.Data.DataColumn unmappedColumn89Field;

            private global::System.Data.DataColumn unmappedColumn90Field;

            private global::System.Data.DataColumn unmappedColumn91Field;

            private global::System.Data.DataColumn unmappedColumn92Field;

            private global::System.Data.DataColumn unmappedColumn93Field;

            private global::System.Data.DataColumn unmappedColumn94Field;

            private global::System.Data.DataColumn unmappedColumn95Field;

            private global::System.Data.DataColumn unmappedColumn96Field;

            private global::System.Data.DataColumn unmappedColumn97Field;

            private global::System.Data.DataColumn unmappedColumn98Field;

            private global::System.Data.DataColumn unmappedColumn99Field;

            private global::System.Data.DataColumn unmappedColumn100Field;

            private global::System.Data.DataColumn unmappedColumn101Field;

            private global::System.Data.DataColumn unmappedColumn102Field;

            private global::System.Data.DataColumn unmappedColumn103Field;

            private global::System.Data.DataColumn unmappedColumn104Field;

            private global::System.Data.DataColumn unmappedColumn105Field;

            private global::System.Data.DataColumn unmappedColumn106Field;
            
            private global::System.Data.DataColumn unmappedColumn107Field;
            
            private global::System.Data.DataColumn unmappedColumn108Field;
            
            private global::System.Data.DataColumn unmappedColumn109Field;
            
            private global::System.Data.DataColumn unmappedColumn110Field;
            
            private global::System.Data.DataColumn unmappedColumn111Field;
            
            private global::System.Data.DataColumn unmappedColumn112Field;
            
            private global::System.Data.DataColumn unmappedColumn113Field;
            
            private global::System.Data.DataColumn unmappedColumn114Field;
            
            private global::System.Data.DataColumn unmappedColumn115Field;
            
            private global::System.Data.DataColumn unmappedColumn116Field;
            
            private global::System.Data.DataColumn unmappedColumn117Field;
            
            private global::System.Data.DataColumn unmappedColumn118Field;
            
            private global::System.Data.DataColumn unmappedColumn119Field;
            
            private global::System.Data.DataColumn unmappedColumn120Field;
            
            private global::System.Data.DataColumn unmappedColumn121Field;
            
            private global::System.Data.DataColumn unmappedColumn122Field;
            
            private global::System.Data.DataColumn unmappedColumn123Field;
            
            private global::System.Data.DataColumn unmappedColumn124Field;
            
            private global::System.Data.DataColumn unmappedColumn125Field;
            
            private global::System.Data.DataColumn unmappedColumn126Field;
            
            private global::System.Data.DataColumn unmappedColumn127Field;
            
            private global::System.Data.DataColumn unmappedColumn128Field;
            
            private global::System.Data.DataColumn unmappedColumn129Field;
            
            private global::System.Data.DataColumn unmappedColumn130Field;
            
            private global::System.Data.DataColumn unmappedColumn131Field;
            
            private global::System.Data.DataColumn unmappedColumn132Field;
            
            private global::System.Data.DataColumn unmappedColumn133Field;
            
            private global::System.Data.DataColumn unmappedColumn134Field;
            
            private global::System.Data.DataColumn unmappedColumn135Field;
            
            private global::System.Data.DataColumn unmappedColumn136Field;
            
            private global::System.Data.DataColumn unmappedColumn137Field;
            
            private global::System.Data.DataColumn unmappedColumn138Field;
            
            private global::System.Data.DataColumn unmappedColumn139Field;
            
            private global::System.Data.DataColumn unmappedColumn140Field;
            
            private global::System.Data.DataColumn unmappedColumn141Field;
            
            private global::System.Data.DataColumn unmappedColumn142Field;
            
            private global::System.Data.DataColumn unmappedColumn143Field;
            
            private global::System.Data.DataColumn unmappedColumn144Field;
            
            private global::System.Data.DataColumn unmappedColumn145Field;

            private ChattbRowChangeEventHandler chattbRowChangingHandlerField;

            private ChattbRowChangeEventHandler chattbRowChangedHandlerField;

            private ChattbRowChangeEventHandler chattbRowDeletingHandlerField;

            private ChattbRowChangeEventHandler chattbRowDeletedHandlerField;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ChattbDataTable() {
                this.TableName = "Chattb";
                this.BeginInit();
                this.InitColumns();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ChattbDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected ChattbDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitColumns2();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sessionidColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.sessionidColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.stateColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lngColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.lngColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ServerKindColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.serverKindColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OperatorColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.operatorColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn cnameColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.cnameColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn adminnoteColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.adminnoteColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn cidColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.cidColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Info0Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.info0ColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Info1Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.info1ColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ChatWordsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.chatWordsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TracksColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.tracksColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TcountsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.tcountsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WcountsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.wcountsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CurrentChatWcountsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.currentChatWcountsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn newtimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.newtimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn rowstateColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.rowstateColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn cookiesColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.cookiesColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn inputColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.inputColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn inputstateColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.inputstateColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn colorsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.colorsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn fromlinkColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.fromlinkColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn searchkeyColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.searchkeyColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lasttracktimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.lasttracktimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usernameColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.usernameColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usernoteColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.usernoteColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OperatorsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.operatorsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn colornamesColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.colornamesColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lastonameColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.lastonameColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn robotstateColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.robotstateColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn opentimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.opentimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn firsttimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.firsttimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn visitecountsColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.visitecountsColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn invitedColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.invitedColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaliceVisitColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.maliceVisitColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lasttrackColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.lasttrackColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn postginfoColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.postginfoColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typingtextColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.typingtextColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn yktColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.yktColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ykt_outColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.yktOutColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lastrefusetimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.lastrefusetimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn visitendtimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.visitendtimeColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn weixinidColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.weixinidColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sidkindColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.sidkindColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ipfrom1Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.ipfrom1ColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ipfrom2Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.ipfrom2ColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Info3Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.info3ColumnField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Info4Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.info4ColumnField;
                }
            }
        }
    }
}
#pragma warning restore 1591
