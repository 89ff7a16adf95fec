/*
 * Wraps the rows of a chat-visitor table in a typed DataSet, so callers read and write each column
 * through a named, typed property instead of the untyped DataRow indexer. Every property on
 * ChattbRow finds its column through the table reference tableChattb and then goes through
 * DataRow's indexer, so the row's state tracking, change events and column constraints still
 * apply. Each getter casts the stored object to the declared type. A DBNull cell makes that cast
 * throw InvalidCastException, which is rethrown as StrongTypingException with the column name and
 * the first exception kept inside. Setters assign without checks and leave conversion and null
 * rules to the DataColumn.
 */
namespace SolteTro.LR.DS {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("VisitorChatDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class VisitorChatDS : DataSet {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ChattbRow : DataRow {
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over these accessors. The string getter
            /// returns the cell exactly as stored, so an empty string comes back as an empty
            /// string; only a DBNull cell fails.
            /// </summary>
            [DebuggerNonUserCode]
            public string lasttrack {
                // NoInlining keeps each accessor as its own stack frame, so a
                // StrongTypingException's stack trace points at the property that read the empty
                // cell.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        // The indexer returns DBNull.Value, not null, for an empty cell. Casting
                        // DBNull to string throws InvalidCastException, and the catch below
                        // depends on that.
                        return ((string)(this[this.tableChattb.lasttrackColumn]));
                    } catch (InvalidCastException e) {
                        // The message names the column, not the property. The first exception is
                        // kept as InnerException, so its stack trace is not lost.
                        throw new StrongTypingException("列“lasttrack”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    // The setter has no null or type check; the DataColumn accepts or rejects the
                    // value. Assigning raises the row's column-change events and updates its
                    // RowState.
                    this[this.tableChattb.lasttrackColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter gives no default for a missing value, so callers that allow an empty
            /// postginfo must test the cell for DBNull before they read it.
            /// </summary>
            [DebuggerNonUserCode]
            public string postginfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.postginfoColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“postginfo”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.postginfoColumn] = value;
                }
            }
            
            /// <summary>
            /// This setter only takes a string. To set typingtext back to DBNull, assign
            /// DBNull.Value through the row indexer.
            /// </summary>
            [DebuggerNonUserCode]
            public string typingtext {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.typingtextColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“typingtext”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.typingtextColumn] = value;
                }
            }
            
            /// <summary>
            /// The property name YktCode differs from its column ykt. Any lookup by column name
            /// must use ykt, and the exception text also says ykt, not YktCode.
            /// </summary>
            [DebuggerNonUserCode]
            public string YktCode {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.yktColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ykt”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.yktColumn] = value;
                }
            }
            
            /// <summary>
            /// bool is a value type, so the getter unboxes the cell. A DBNull cell fails that
            /// unbox, so this property can only report an unset value by throwing.
            /// </summary>
            [DebuggerNonUserCode]
            public bool ykt_out {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((bool)(this[this.tableChattb.ykt_outColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ykt_out”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    // The bool is boxed into the row. The DataColumn converts or rejects it
                    // according to its own DataType.
                    this[this.tableChattb.ykt_outColumn] = value;
                }
            }
            
            /// <summary>
            /// DateTime cannot be null, so a missing time throws instead of returning
            /// DateTime.MinValue. Callers must check the cell for DBNull first.
            /// </summary>
            [DebuggerNonUserCode]
            public System.DateTime lastrefusetime {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((System.DateTime)(this[this.tableChattb.lastrefusetimeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“lastrefusetime”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.lastrefusetimeColumn] = value;
                }
            }
            
            /// <summary>
            /// The same unboxing rule applies as for lastrefusetime. The DateTime comes back as the
            /// column stored it, and its Kind is not converted here.
            /// </summary>
            [DebuggerNonUserCode]
            public System.DateTime visitendtime {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((System.DateTime)(this[this.tableChattb.visitendtimeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“visitendtime”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.visitendtimeColumn] = value;
                }
            }
            
            /// <summary>
            /// The cast neither trims nor validates, so any text the column accepted is returned as
            /// it is.
            /// </summary>
            [DebuggerNonUserCode]
            public string weixinid {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.weixinidColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“weixinid”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.weixinidColumn] = value;
                }
            }
            
            /// <summary>
            /// The indexer without a DataRowVersion reads the row's default version. That is the
            /// proposed value while an edit is open through BeginEdit, and the current value
            /// otherwise.
            /// </summary>
            [DebuggerNonUserCode]
            public string sidkind {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.sidkindColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“sidkind”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.sidkindColumn] = value;
                }
            }
            
            /// <summary>
            /// IpFromPrimary reads column ipfrom1. Renaming the property leaves the column name and
            /// the exception text as ipfrom1.
            /// </summary>
            [DebuggerNonUserCode]
            public string IpFromPrimary {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ipfrom1Column]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ipfrom1”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ipfrom1Column] = value;
                }
            }
            
            /// <summary>
            /// IpFromSecondary maps to ipfrom2, the second of the three ipfrom columns. Lookups by
            /// name and the error message use ipfrom2.
            /// </summary>
            [DebuggerNonUserCode]
            public string IpFromSecondary {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ipfrom2Column]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ipfrom2”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ipfrom2Column] = value;
                }
            }
            
            /// <summary>
            /// Here the property and column share the name Info3, so the exception text matches the
            /// property a caller used.
            /// </summary>
            [DebuggerNonUserCode]
            public string Info3 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.Info3Column]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“Info3”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.Info3Column] = value;
                }
            }
            
            /// <summary>
            /// Info4 follows the same read-and-cast pattern as Info3. It has its own column, so
            /// writing one never changes the other.
            /// </summary>
            [DebuggerNonUserCode]
            public string Info4 {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.Info4Column]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“Info4”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.Info4Column] = value;
                }
            }
            
            /// <summary>
            /// The setter stores the whole DateTime, including its Kind, and does no rounding.
            /// </summary>
            [DebuggerNonUserCode]
            public System.DateTime vtime {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((System.DateTime)(this[this.tableChattb.vtimeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“vtime”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.vtimeColumn] = value;
                }
            }
            
            /// <summary>
            /// PartnerName is backed by column yiaitao. Lookups by name and the exception message
            /// use yiaitao, not PartnerName.
            /// </summary>
            [DebuggerNonUserCode]
            public string PartnerName {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.yiaitaoColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“yiaitao”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.yiaitaoColumn] = value;
                }
            }
            
            /// <summary>
            /// JdLink reads and writes column jd. A DBNull cell produces a message that names jd.
            /// </summary>
            [DebuggerNonUserCode]
            public string JdLink {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.jdColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“jd”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.jdColumn] = value;
                }
            }
            
            /// <summary>
            /// WebDomain maps to column wd. The property name and the column name are independent,
            /// so renaming one does not rename the other.
            /// </summary>
            [DebuggerNonUserCode]
            public string WebDomain {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.wdColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“wd”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.wdColumn] = value;
                }
            }
            
            /// <summary>
            /// IpFromTertiary maps to ipfrom3. The three IpFrom properties map to ipfrom1, ipfrom2
            /// and ipfrom3 in that order.
            /// </summary>
            [DebuggerNonUserCode]
            public string IpFromTertiary {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ipfrom3Column]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ipfrom3”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ipfrom3Column] = value;
                }
            }
            
            /// <summary>
            /// The int cast unboxes an exact Int32. If the cell held another numeric type, such as
            /// a boxed long 5, that unbox also throws InvalidCastException and gets the same DBNull
            /// message.
            /// </summary>
            [DebuggerNonUserCode]
            public int wxtag {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.tableChattb.wxtagColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“wxtag”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.wxtagColumn] = value;
                }
            }
            
            /// <summary>
            /// fansinfo is read as one string. Nothing here parses or limits its contents.
            /// </summary>
            [DebuggerNonUserCode]
            public string fansinfo {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.fansinfoColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“fansinfo”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.fansinfoColumn] = value;
                }
            }
            
            /// <summary>
            /// fansdetail is a separate column from fansinfo. Each has its own DBNull check, so one
            /// can be set while the other is empty.
            /// </summary>
            [DebuggerNonUserCode]
            public string fansdetail {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.fansdetailColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“fansdetail”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.fansdetailColumn] = value;
                }
            }
            
            /// <summary>
            /// This DateTime is unboxed like the others. A row where vlastsendtime was never set
            /// throws on read.
            /// </summary>
            [DebuggerNonUserCode]
            public System.DateTime vlastsendtime {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((System.DateTime)(this[this.tableChattb.vlastsendtimeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“vlastsendtime”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.vlastsendtimeColumn] = value;
                }
            }
            
            /// <summary>
            /// edittag uses the same exact-Int32 unbox as wxtag. A DBNull cell throws, while a
            /// stored 0 is returned as 0.
            /// </summary>
            [DebuggerNonUserCode]
            public int edittag {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.tableChattb.edittagColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“edittag”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.edittagColumn] = value;
                }
            }
            
            /// <summary>
            /// firsturl is returned as stored text. The getter does not check that it is a
            /// well-formed address.
            /// </summary>
            [DebuggerNonUserCode]
            public string firsturl {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.firsturlColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“firsturl”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.firsturlColumn] = value;
                }
            }
            
            /// <summary>
            /// olastsendtime is a separate DateTime column from vlastsendtime. Setting one leaves
            /// the other unchanged, possibly still DBNull.
            /// </summary>
            [DebuggerNonUserCode]
            public System.DateTime olastsendtime {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((System.DateTime)(this[this.tableChattb.olastsendtimeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“olastsendtime”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.olastsendtimeColumn] = value;
                }
            }
            
            /// <summary>
            /// ServiceURL is a plain string column. The setter takes any string the column accepts.
            /// </summary>
            [DebuggerNonUserCode]
            public string ServiceURL {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ServiceURLColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ServiceURL”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ServiceURLColumn] = value;
                }
            }
            
            /// <summary>
            /// weiboobjtext is returned unchanged. Any encoding or markup inside the text passes
            /// through this property untouched.
            /// </summary>
            [DebuggerNonUserCode]
            public string weiboobjtext {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.weiboobjtextColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“weiboobjtext”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.weiboobjtextColumn] = value;
                }
            }
            
            /// <summary>
            /// XstMessage is backed by column xst. The error message and lookups by name say xst.
            /// </summary>
            [DebuggerNonUserCode]
            public string XstMessage {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.xstColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“xst”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.xstColumn] = value;
                }
            }
            
            /// <summary>
            /// xstnotice has its own column, which is distinct from the xst column behind
            /// XstMessage despite the shared prefix.
            /// </summary>
            [DebuggerNonUserCode]
            public string xstnotice {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.xstnoticeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“xstnotice”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.xstnoticeColumn] = value;
                }
            }
            
            /// <summary>
            /// The setter writes maxMsgID as given. Nothing here stops the value from decreasing or
            /// checks it against other rows.
            /// </summary>
            [DebuggerNonUserCode]
            public int maxMsgID {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((int)(this[this.tableChattb.maxMsgIDColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“maxMsgID”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.maxMsgIDColumn] = value;
                }
            }
            
            /// <summary>
            /// wofang_tel is kept as a string, so leading zeros and separators survive a round trip
            /// through this property.
            /// </summary>
            [DebuggerNonUserCode]
            public string wofang_tel {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.wofang_telColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“wofang_tel”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.wofang_telColumn] = value;
                }
            }
            
            /// <summary>
            /// ServiceStationID is a string column despite its name, so values compare as text. For
            /// example, "10" and "010" are different values.
            /// </summary>
            [DebuggerNonUserCode]
            public string ServiceStationID {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ServiceStationIDColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ServiceStationID”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ServiceStationIDColumn] = value;
                }
            }
            
            /// <summary>
            /// weibotype is read as text. Any set of allowed values would be enforced only by the
            /// DataColumn, not here.
            /// </summary>
            [DebuggerNonUserCode]
            public string weibotype {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.weibotypeColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“weibotype”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.weibotypeColumn] = value;
                }
            }
            
            /// <summary>
            /// ReplyCommentData is stored as a single string. This property does not parse or
            /// validate any structure inside it, and a DBNull cell throws like every other getter.
            /// </summary>
            [DebuggerNonUserCode]
            public string ReplyCommentData {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    try {
                        return ((string)(this[this.tableChattb.ReplyCommentDataColumn]));
                    } catch (InvalidCastException e) {
                        throw new StrongTypingException("列“ReplyCommentData”中的值为 DBNull。", e);
                    }
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    this[this.tableChattb.ReplyCommentDataColumn] = value;
                }
            }
        }
    }
}
