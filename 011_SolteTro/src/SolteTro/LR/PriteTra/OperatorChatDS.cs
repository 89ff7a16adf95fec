/*
 * A typed DataSet with four tables: OperatorTB, countmonth, counttimeinterval and countinvite.
 * InitClass builds the tables, adds them to the base Tables collection and keeps a reference to
 * each in a field. InitVars later re-reads those fields from the collection by name, and
 * SchemaChanged calls InitVars again when a table is removed. The static GetTypedDataSetSchema
 * adds this set's XML schema to a caller's XmlSchemaSet unless an identical one is already there.
 * It returns a complex type that accepts any element in the set's namespace.
 */
namespace SolteTro.LR.PriteTra {
    using System;
    using System.Data;
    using System.Xml.Schema;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OperatorChatDS : DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
            // Each field is re-read by table name, so a field becomes null when its table is
            // absent from the collection, and the cast throws if a table with that name has a
            // different type.
            this.K8Hq2ELqZNS = ((OperatorTBDataTable)(base.Tables["OperatorTB"]));
            // Only with initTable set is each table that was found also told to run its own
            // InitVars; a null field is skipped rather than dereferenced.
            if (initTable) {
                if ((this.K8Hq2ELqZNS != null)) {
                    this.K8Hq2ELqZNS.InitVars();
                }
            }
            this.Ju5q2Mr3kn0 = ((countmonthDataTable)(base.Tables["countmonth"]));
            if (initTable) {
                if ((this.Ju5q2Mr3kn0 != null)) {
                    this.Ju5q2Mr3kn0.InitVars();
                }
            }
            this.Q0Jq2ckX9D8 = ((counttimeintervalDataTable)(base.Tables["counttimeinterval"]));
            if (initTable) {
                if ((this.Q0Jq2ckX9D8 != null)) {
                    this.Q0Jq2ckX9D8.InitVars();
                }
            }
            this.nRkq28jyRCv = ((countinviteDataTable)(base.Tables["countinvite"]));
            if (initTable) {
                if ((this.nRkq28jyRCv != null)) {
                    this.nRkq28jyRCv.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            // The set's name, prefix and namespace are set before the tables are created, so the
            // schema the set produces reflects them.
            this.DataSetName = "OperatorChatDS";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/OperatorChatDS.xsd";
            // With constraints enforced, rows that break a table constraint are rejected when
            // added rather than later.
            this.EnforceConstraints = true;
            // IncludeSchema makes the full schema travel with serialized data.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table is created and added in turn, and its field is set first, so the fields
            // and base.Tables always refer to the same four objects.
            this.K8Hq2ELqZNS = new OperatorTBDataTable();
            base.Tables.Add(this.K8Hq2ELqZNS);
            this.Ju5q2Mr3kn0 = new countmonthDataTable();
            base.Tables.Add(this.Ju5q2Mr3kn0);
            this.Q0Jq2ckX9D8 = new counttimeintervalDataTable();
            base.Tables.Add(this.Q0Jq2ckX9D8);
            this.nRkq28jyRCv = new countinviteDataTable();
            base.Tables.Add(this.nRkq28jyRCv);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeOperatorTB() {
            // By the ShouldSerialize naming convention, returning false tells designer
            // serialization not to persist this table property; the three methods below do the
            // same for the other tables.
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializecountmonth() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializecounttimeinterval() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializecountinvite() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            // Only removals trigger a refresh, so a field is not left pointing at a removed table;
            // additions and other actions are ignored.
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            OperatorChatDS ds = new OperatorChatDS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            // The any particle accepts any element from this set's namespace, so callers can embed
            // the full set inside another schema.
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema ownSchema = ds.GetSchemaSerializable();
            // A schema for the same target namespace may already be in the set, so each such
            // schema is compared with this one before anything is added.
            if (xs.Contains(ownSchema.TargetNamespace)) {
                global::System.IO.MemoryStream ownStream = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream otherStream = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema candidate = null;
                    ownSchema.Write(ownStream);
                    global::System.Collections.IEnumerator schemas = xs.Schemas(ownSchema.TargetNamespace).GetEnumerator();
                    while (schemas.MoveNext()) {
                        candidate = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        otherStream.SetLength(0);
                        candidate.Write(otherStream);
                        // The length check is cheap and skips candidates that cannot match before
                        // the byte-by-byte pass. For example, a 900-byte candidate against an
                        // 850-byte own schema is skipped at once.
                        if ((ownStream.Length != otherStream.Length)) {
                            continue;
                        }
                        ownStream.Position = 0;
                        otherStream.Position = 0;
                        // The loop reads one byte from each stream per step and stops at the end
                        // of ownStream or when a byte pair differs.
                        while (((ownStream.Position != ownStream.Length)
                                    && (ownStream.ReadByte() == otherStream.ReadByte()))) {
                        }
                        // Reaching the end of ownStream is taken as a match, and the type is
                        // returned without adding a second copy of the schema.
                        if ((ownStream.Position == ownStream.Length)) {
                            return type;
                        }
                    }
                }
                finally {
                    // The finally block closes both streams on every path out, including the early
                    // return above.
                    if ((ownStream != null)) {
                        ownStream.Close();
                    }
                    if ((otherStream != null)) {
                        otherStream.Close();
                    }
                }
            }
            // This is reached when the namespace is absent or no candidate matched, so the schema
            // is added exactly once per call on this path.
            xs.Add(ownSchema);
            return type;
        }
    }
}
#pragma warning restore 1591
