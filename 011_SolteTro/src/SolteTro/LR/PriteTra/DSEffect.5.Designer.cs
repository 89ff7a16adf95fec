namespace SolteTro.LR.PriteTra {
    

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEffect : global::System.Data.DataSet {
        
        public delegate void dateeffectRowChangeEventHandler(object sender, dateeffectRowChangeEvent e);
        
        public delegate void dateeffecttimeintervalRowChangeEventHandler(object sender, dateeffecttimeintervalRowChangeEvent e);
        
        public delegate void keywordbyselfRowChangeEventHandler(object sender, keywordbyselfRowChangeEvent e);
        
        public delegate void keywordeffectRowChangeEventHandler(object sender, keywordeffectRowChangeEvent e);
        
        public delegate void linkseffectRowChangeEventHandler(object sender, linkseffectRowChangeEvent e);
        
        public delegate void regioneffectRowChangeEventHandler(object sender, regioneffectRowChangeEvent e);
        
        public delegate void seeffectRowChangeEventHandler(object sender, seeffectRowChangeEvent e);
        
        public delegate void tracksRowChangeEventHandler(object sender, tracksRowChangeEvent e);
        
        public delegate void tracks1RowChangeEventHandler(object sender, tracks1RowChangeEvent e);
        
        public delegate void visitorRowChangeEventHandler(object sender, visitorRowChangeEvent e);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tracks1RowChangeEvent : global::System.EventArgs {
            
            private tracks1Row eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public tracks1RowChangeEvent(tracks1Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tracks1Row Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        public partial class dateeffecttimeintervalRowChangeEvent : global::System.EventArgs {
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class keywordbyselfRowChangeEvent : global::System.EventArgs {
            
            private keywordbyselfRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public keywordbyselfRowChangeEvent(keywordbyselfRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public keywordbyselfRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

namespace SolteTro.LR.feydjDSTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public class ChatTbTableAdapter {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChatTbTableAdapter() {
        }
    }
    
}
