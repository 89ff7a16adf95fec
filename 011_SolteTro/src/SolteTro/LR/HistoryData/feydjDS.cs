/*
 * Defines, within a partial DataSet subclass, the handler delegates and event-argument classes for
 * row-change notifications on two typed tables, ChatTb and TrackTb. Each argument object pairs the
 * affected typed row with the DataRowAction describing the change. Both values are set once in the
 * constructor and exposed through read-only properties, so handlers built on these delegates see a
 * fixed snapshot of which row changed and how.
 */
namespace SolteTro.LR.HistoryData {
    using System;
    
    
    public partial class feydjDS : global::System.Data.DataSet {
        
        /// <summary>
        /// Handler shape for TrackTb row changes: the sender plus a TrackTbRowChangeEvent carrying
        /// the row and its action.
        /// </summary>
        public delegate void TrackTbRowChangeEventHandler(object sender, TrackTbRowChangeEvent e);
        
        /// <summary>
        /// Handler shape for ChatTb row changes, mirroring the TrackTb delegate but typed to
        /// ChatTbRowChangeEvent.
        /// </summary>
        public delegate void ChatTbRowChangeEventHandler(object sender, ChatTbRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ChatTbRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row the change applies to; no setter exists, so it stays fixed after
            /// construction.
            /// </summary>
            private ChatTbRow eventRow;
            
            /// <summary>
            /// Kind of change reported, such as Add, Change or Delete, taken from
            /// System.Data.DataRowAction.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChatTbRowChangeEvent(ChatTbRow row, global::System.Data.DataRowAction action) {
                
                // The row is stored as given with no null check, so Row returns null if null was
                // passed.
                this.eventRow = row;
                
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChatTbRow Row {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TrackTbRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The TrackTb row that changed, held unchanged for the argument's lifetime.
            /// </summary>
            private TrackTbRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackTbRowChangeEvent(TrackTbRow row, global::System.Data.DataRowAction action) {
                
                // Stored without validation, like the ChatTb counterpart.
                this.eventRow = row;
                
                this.eventAction = action;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackTbRow Row {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
