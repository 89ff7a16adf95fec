/*
 * Declares, inside the typed DataSet KeyWordsCompare, an EventArgs type that pairs a
 * Keyword_ShenMa_multiple row with the DataRowAction applied to it, along with one handler
 * delegate for each table's row-change event. Each delegate takes the sender and its table's
 * row-change argument type, so a subscriber gets the affected row and the action together. A
 * second namespace holds a separate class also named KeyWordsCompare, whose constructor does
 * nothing.
 */
namespace SolteTro.LR.PriteTra {
    public partial class KeyWordsCompare : global::System.Data.DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class Keyword_ShenMa_multipleRowChangeEvent : global::System.EventArgs {
            private Keyword_ShenMa_multipleRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Keyword_ShenMa_multipleRowChangeEvent(Keyword_ShenMa_multipleRow row, global::System.Data.DataRowAction action) {
                this.eventAction = action;
                this.eventRow = row;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Keyword_ShenMa_multipleRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        /// These delegates share one shape and differ only in the event argument class, which names
        /// the table whose rows changed.
        /// </summary>
        public delegate void Keyword_360_multipleRowChangeEventHandler(object sender, Keyword_360_multipleRowChangeEvent e);

        public delegate void Keyword_360_singleRowChangeEventHandler(object sender, Keyword_360_singleRowChangeEvent e);

        public delegate void Keyword_ShenMa_multipleRowChangeEventHandler(object sender, Keyword_ShenMa_multipleRowChangeEvent e);

        public delegate void Keyword_ShenMa_singleRowChangeEventHandler(object sender, Keyword_ShenMa_singleRowChangeEvent e);

        public delegate void Keyword_Sougou_multipleRowChangeEventHandler(object sender, Keyword_Sougou_multipleRowChangeEvent e);

        public delegate void Keyword_Sougou_singleRowChangeEventHandler(object sender, Keyword_Sougou_singleRowChangeEvent e);

        public delegate void Keywords1RowChangeEventHandler(object sender, Keywords1RowChangeEvent e);

        public delegate void Keywords2RowChangeEventHandler(object sender, Keywords2RowChangeEvent e);

        public delegate void Keywords3RowChangeEventHandler(object sender, Keywords3RowChangeEvent e);

        public delegate void KeywordsRowChangeEventHandler(object sender, KeywordsRowChangeEvent e);

        public delegate void SearchWordsRowChangeEventHandler(object sender, SearchWordsRowChangeEvent e);
    }
}

namespace SolteTro.LR.PriteTra.KeyWordsCompareTableAdapters {
    /// <summary>
    /// This type is distinct from the DataSet above despite the shared name, because it lives in
    /// the TableAdapters namespace.
    /// </summary>
    public class KeyWordsCompare {
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor, so it stays a separate call
        /// frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyWordsCompare() {
        }
    }
}
