/*
 * Extends DataSet with a typed dataset, ODS, whose static schema method lets XML serialization
 * describe the whole dataset as an xs:any wildcard in the dataset's namespace. That method also
 * registers the dataset's schema in the caller's XmlSchemaSet, skipping the add when a byte
 * comparison finds an equal-length copy already present. The nested ChattbDataTable holds
 * fifty-nine column references and four row-event delegates. The rest of the class is a long run
 * of internal static one-line helpers: each takes plain object arguments, casts them to a DataSet,
 * collection, schema, stream or enumerator type, and performs exactly one property access or call.
 */
namespace SolteTro.LR {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ODS : global::System.Data.DataSet {
        
        /// <summary>
        /// Builds the complex type that XML serialization uses for ODS: a sequence holding one
        /// xs:any element limited to the dataset's namespace. The dataset's own schema goes into xs
        /// as a side effect, unless a schema already registered under the same target namespace
        /// serializes to the same number of bytes and passes the byte loop below. In that case it
        /// is not added again. Both paths return the same wildcard type, so callers get one result
        /// whether or not xs changed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            // A throwaway instance is built here only so its Namespace and serializable schema can
            // be read; each call to this static method pays the cost of constructing a full
            // dataset.
            ODS ds = new ODS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            // Tying the wildcard to the dataset's namespace means the generated type accepts only
            // elements from that namespace in place of the dataset.
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            // GetSchemaSerializable is a protected DataSet member, reachable here because the call
            // goes through an ODS-typed reference.
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // Contains with a namespace string is true when xs already holds at least one schema
            // with that target namespace; only then is a content comparison needed.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                // s1 receives this dataset's schema once, and s2 is reused for every candidate
                // schema found in xs under the same namespace.
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    // Walks every schema xs has for the target namespace and stops at the first
                    // one that passes the length and byte checks.
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // Truncating s2 to zero also pulls its position back to the start, so each
                        // candidate is written from offset zero and no bytes from an earlier,
                        // longer candidate remain to spoil the length test.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Schemas whose serialized lengths differ are skipped without reading any
                        // bytes; for example, 1200 bytes against 1180 moves straight to the next
                        // candidate.
                        if ((s1.Length == s2.Length)) {
                            // Writing left both streams positioned at their ends, so they are
                            // rewound before the byte-by-byte read.
                            s1.Position = 0;
                            s2.Position = 0;
                            // Reads one byte from each stream per pass and stops either when s1
                            // reaches its end or when a pair of bytes differs; the loop body is
                            // empty because all the work happens in the condition.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Reaching the end of s1 counts as a match, and returning here leaves
                            // xs without a second schema for the namespace.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // The finally block closes both memory streams on every exit, including the
                    // early return on a match and any exception thrown by Write.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when xs had no schema for the namespace, or had some but none passed the
            // comparison; in the second case xs ends up with more than one schema under that
            // namespace.
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ChattbDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Fifty-nine DataColumn references, column01 through column59, one per column of the
            /// table. Like any reference field, each stays null until assigned. The class's
            /// XmlSchemaProvider attribute tells XmlSerializer to get the table's schema from a
            /// static method named GetTypedTableSchema rather than by reflection.
            /// </summary>
            private global::System.Data.DataColumn column01;
            
            private global::System.Data.DataColumn column02;
            
            private global::System.Data.DataColumn column03;
            
            private global::System.Data.DataColumn column04;
            
            private global::System.Data.DataColumn column05;
            
            private global::System.Data.DataColumn column06;
            
            private global::System.Data.DataColumn column07;
            
            private global::System.Data.DataColumn column08;
            
            private global::System.Data.DataColumn column09;
            
            private global::System.Data.DataColumn column10;
            
            private global::System.Data.DataColumn column11;
            
            private global::System.Data.DataColumn column12;
            
            private global::System.Data.DataColumn column13;
            
            private global::System.Data.DataColumn column14;
            
            private global::System.Data.DataColumn column15;
            
            private global::System.Data.DataColumn column16;
            
            private global::System.Data.DataColumn column17;
            
            private global::System.Data.DataColumn column18;
            
            private global::System.Data.DataColumn column19;
            
            private global::System.Data.DataColumn column20;
            
            private global::System.Data.DataColumn column21;
            
            private global::System.Data.DataColumn column22;
            
            private global::System.Data.DataColumn column23;
            
            private global::System.Data.DataColumn column24;
            
            private global::System.Data.DataColumn column25;
            
            private global::System.Data.DataColumn column26;
            
            private global::System.Data.DataColumn column27;
            
            private global::System.Data.DataColumn column28;
            
            private global::System.Data.DataColumn column29;
            
            private global::System.Data.DataColumn column30;
            
            private global::System.Data.DataColumn column31;
            
            private global::System.Data.DataColumn column32;
            
            private global::System.Data.DataColumn column33;
            
            private global::System.Data.DataColumn column34;
            
            private global::System.Data.DataColumn column35;
            
            private global::System.Data.DataColumn column36;
            
            private global::System.Data.DataColumn column37;
            
            private global::System.Data.DataColumn column38;
            
            private global::System.Data.DataColumn column39;
            
            private global::System.Data.DataColumn column40;
            
            private global::System.Data.DataColumn column41;
            
            private global::System.Data.DataColumn column42;
            
            private global::System.Data.DataColumn column43;
            
            private global::System.Data.DataColumn column44;
            
            private global::System.Data.DataColumn column45;
            
            private global::System.Data.DataColumn column46;
            
            private global::System.Data.DataColumn column47;
            
            private global::System.Data.DataColumn column48;
            
            private global::System.Data.DataColumn column49;
            
            private global::System.Data.DataColumn column50;
            
            private global::System.Data.DataColumn column51;
            
            private global::System.Data.DataColumn column52;
            
            private global::System.Data.DataColumn column53;
            
            private global::System.Data.DataColumn column54;
            
            private global::System.Data.DataColumn column55;
            
            private global::System.Data.DataColumn column56;
            
            private global::System.Data.DataColumn column57;
            
            private global::System.Data.DataColumn column58;
            
            private global::System.Data.DataColumn column59;
            
            /// <summary>
            /// Backing delegates for the table's row events, in the order changing, changed,
            /// deleting and deleted; each is null while no handler is attached.
            /// </summary>
            private ChattbRowChangeEventHandler chattbRowChangingEvent;
            
            private ChattbRowChangeEventHandler chattbRowChangedEvent;
            
            private ChattbRowChangeEventHandler chattbRowDeletingEvent;
            
            private ChattbRowChangeEventHandler chattbRowDeletedEvent;
        }
        
        /// <summary>
        /// Each helper below takes untyped object arguments and casts them. Any argument of the
        /// wrong runtime type throws InvalidCastException, and a null target throws
        /// NullReferenceException when its member is used. NoInlining keeps every helper a separate
        /// call that the JIT does not fold into its caller. BeginInit is meant to be paired with a
        /// later EndInitDataSet call on the same dataset.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitDataSet(object a) => ((global::System.Data.DataSet)a).BeginInit();
        /// <summary>
        /// Returns the DataTableCollection typed as object; GetTablesCollection further down
        /// returns the same collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object a) => ((global::System.Data.DataSet)a).Tables;
        /// <summary>
        /// The handler fires when tables are added to or removed from the collection; b must
        /// already be a CollectionChangeEventHandler, and a null b adds nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTablesChangedHandler(object a, object b) => ((global::System.Data.DataTableCollection)a).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetRelations(object a) => ((global::System.Data.DataSet)a).Relations;
        /// <summary>
        /// The relation collection counterpart of AddTablesChangedHandler, with the same
        /// requirement that b be a CollectionChangeEventHandler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRelationsChangedHandler(object a, object b) => ((global::System.Data.DataRelationCollection)a).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitDataSet(object a) => ((global::System.Data.DataSet)a).EndInit();
        /// <summary>
        /// IsBinarySerialized is protected on DataSet, so the cast targets ODS, not DataSet; C#
        /// allows protected access here only through a reference of the deriving type. The same
        /// reasoning applies to every helper below that casts to ODS.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDataSetBinarySerialized(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((ODS)a).IsBinarySerialized(((global::System.Runtime.Serialization.SerializationInfo)(b)), c);
        /// <summary>
        /// SerializationInfo.GetValue looks up b by name and converts the stored value to type c; a
        /// missing name raises SerializationException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSerializationValue(object a, object b, global::System.Type c) => ((global::System.Runtime.Serialization.SerializationInfo)a).GetValue(((string)b), c);
        /// <summary>
        /// Reads the schema serialization mode recorded in the serialization info, again through
        /// the protected DataSet member via an ODS cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineModeFromInfo(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((ODS)a).DetermineSchemaSerializationMode(((global::System.Runtime.Serialization.SerializationInfo)(b)), c);
        /// <summary>
        /// Loads only schema, meaning tables, columns and constraints, from the reader into the
        /// dataset; ReadSchemaFromXmlReader below makes the identical call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadSchemaFromReader(object a, object b) => ((global::System.Data.DataSet)a).ReadXmlSchema(((global::System.Xml.XmlReader)(b)));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTablesCollection(object a) => ((global::System.Data.DataSet)a).Tables;
        /// <summary>
        /// The string indexer on DataTableCollection returns null when no table has that name, so
        /// callers must handle a null result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object a, object b) => ((global::System.Data.DataTableCollection)a)[((string)b)];
        /// <summary>
        /// Adding a table that already belongs to a dataset, or whose name is already taken in this
        /// collection, makes DataTableCollection.Add throw.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTable(object a, object b) => ((global::System.Data.DataTableCollection)a).Add((global::System.Data.DataTable)b);
        /// <summary>
        /// Name, prefix and namespace accessors for the dataset's XML identity; a null string
        /// passes through the (string) cast unchanged and is handed to the setter as is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetName(object a) => ((global::System.Data.DataSet)a).DataSetName;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object a, object b) => ((global::System.Data.DataSet)a).DataSetName = ((string)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetPrefix(object a) => ((global::System.Data.DataSet)a).Prefix;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetPrefix(object a, object b) => ((global::System.Data.DataSet)a).Prefix = ((string)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetNamespace(object a) => ((global::System.Data.DataSet)a).Namespace;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetNamespace(object a, object b) => ((global::System.Data.DataSet)a).Namespace = ((string)b);
        /// <summary>
        /// Locale controls culture-sensitive comparison for the dataset's tables; b must be a
        /// CultureInfo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetLocale(object a) => ((global::System.Data.DataSet)a).Locale;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetLocale(object a, object b) => ((global::System.Data.DataSet)a).Locale = ((global::System.Globalization.CultureInfo)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetCaseSensitive(object a) => ((global::System.Data.DataSet)a).CaseSensitive;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCaseSensitive(object a, bool b) => ((global::System.Data.DataSet)a).CaseSensitive = b;
        /// <summary>
        /// Turning EnforceConstraints back on checks existing rows, and DataSet throws
        /// ConstraintException if any row breaks a constraint.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetEnforceConstraints(object a) => ((global::System.Data.DataSet)a).EnforceConstraints;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEnforceConstraints(object a, bool b) => ((global::System.Data.DataSet)a).EnforceConstraints = b;
        /// <summary>
        /// Merges dataset b into a; c is preserveChanges, and d decides what happens to tables or
        /// columns in b that a lacks.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MergeDataSet(object a, object b, bool c, global::System.Data.MissingSchemaAction d) => ((global::System.Data.DataSet)a).Merge(((global::System.Data.DataSet)(b)), c, d);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadSchemaFromXmlReader(object a, object b) => ((global::System.Data.DataSet)a).ReadXmlSchema(((global::System.Xml.XmlReader)(b)));
        /// <summary>
        /// GetSerializationData is the protected DataSet routine that fills the dataset from
        /// serialized data, so the cast is to ODS.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadSerializationData(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((ODS)a).GetSerializationData(((global::System.Runtime.Serialization.SerializationInfo)(b)), c);
        /// <summary>
        /// DataSet.Clone copies structure, meaning tables, relations and constraints, but no rows.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneDataSet(object a) => ((global::System.Data.DataSet)a).Clone();
        /// <summary>
        /// Forwards to LfjSqZmAtap on ODS; the cast is to ODS because that method is declared on
        /// ODS, not on DataSet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunInitializer(object a) => ((ODS)a).LfjSqZmAtap();
        /// <summary>
        /// Getter and setter pair for how the schema is written when the dataset is serialized.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode GetSerializationMode(object a) => ((global::System.Data.DataSet)a).SchemaSerializationMode;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSerializationMode(object a, global::System.Data.SchemaSerializationMode b) => ((global::System.Data.DataSet)a).SchemaSerializationMode = b;
        /// <summary>
        /// The XmlReader overload of the protected mode detection, used when the dataset is read
        /// back from XML and not from SerializationInfo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineModeFromReader(object a, object b) => ((ODS)a).DetermineSchemaSerializationMode(((global::System.Xml.XmlReader)(b)));
        /// <summary>
        /// Reset removes all tables, relations and constraints, returning the dataset to an empty
        /// state.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetDataSet(object a) => ((global::System.Data.DataSet)a).Reset();
        /// <summary>
        /// Both ReadXml helpers make the same call and return the XmlReadMode that ReadXml actually
        /// applied.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadXmlData(object a, object b) => ((global::System.Data.DataSet)a).ReadXml(((global::System.Xml.XmlReader)(b)));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadXmlFromReader(object a, object b) => ((global::System.Data.DataSet)a).ReadXml(((global::System.Xml.XmlReader)(b)));
        /// <summary>
        /// Writes only the dataset's schema, with no rows, to the supplied XmlWriter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteSchemaToWriter(object a, object b) => ((global::System.Data.DataSet)a).WriteXmlSchema(((global::System.Xml.XmlWriter)(b)));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object a, long b) => ((global::System.IO.Stream)a).Position = b;
        /// <summary>
        /// Parses a schema from the reader; with a null handler, XmlSchema.Read reports schema
        /// errors by throwing XmlSchemaException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadSchema(object a, object b) {
            return global::System.Xml.Schema.XmlSchema.Read(((global::System.Xml.XmlReader)(a)), ((global::System.Xml.Schema.ValidationEventHandler)(b)));
        }
        /// <summary>
        /// Forwards to EOwSqUZ5B88 on the nested ChattbDataTable; an object of any other type fails
        /// the cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunChattbTableInit(object a) => ((ODS.ChattbDataTable)a).EOwSqUZ5B88();
        /// <summary>
        /// Same pattern for the nested OperatortbDataTable, forwarding to IYQSSyEkcFj.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RunOperatortbTableInit(object a) => ((ODS.OperatortbDataTable)a).IYQSSyEkcFj();
        /// <summary>
        /// Reports whether a collection change event was an add, a remove or a refresh.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ComponentModel.CollectionChangeAction GetChangeAction(object a) => ((global::System.ComponentModel.CollectionChangeEventArgs)a).Action;
        /// <summary>
        /// From here to the end, each helper matches one step of GetTypedDataSetSchema in untyped
        /// form: setting the wildcard namespace, adding to the sequence items, setting the
        /// particle, fetching the schema and its namespace, and testing the set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAnyNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = ((string)(b));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroupItems(object a) => ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
        /// <summary>
        /// Returns the index at which the schema object was added to the collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddSchemaItem(object a, object b) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add(((global::System.Xml.Schema.XmlSchemaObject)(b)));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetParticle(object a, object b) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(b));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSerializableSchema(object a) => ((ODS)a).GetSchemaSerializable();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTargetNamespace(object a) => ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SchemaSetContains(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Contains(((string)(b)));
        /// <summary>
        /// Serializes the schema at the stream's current position, which is why the comparison
        /// above rewinds or truncates before reading.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteSchemaToStream(object a, object b) => ((global::System.Xml.Schema.XmlSchema)a).Write(((global::System.IO.Stream)(b)));
        /// <summary>
        /// Returns the collection of schemas registered under namespace b, to be walked with
        /// GetEnumeratorOf, MoveToNext and GetCurrentItem.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSchemasByNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas(((string)(b)));
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorOf(object a) => ((global::System.Collections.IEnumerable)a).GetEnumerator();
        /// <summary>
        /// Current is only valid after MoveToNext has returned true; the enumerator throws
        /// otherwise.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentItem(object a) => ((global::System.Collections.IEnumerator)a).Current;
        /// <summary>
        /// Length, position and single-byte read helpers used for the byte comparison; ReadByte
        /// returns -1 once the stream is at its end.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamLength(object a, long b) => ((global::System.IO.Stream)a).SetLength(b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object a) => ((global::System.IO.Stream)a).Length;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamPosition(object a) => ((global::System.IO.Stream)a).Position;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStreamByte(object a) => ((global::System.IO.Stream)a).ReadByte();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveToNext(object a) => ((global::System.Collections.IEnumerator)a).MoveNext();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a) => ((global::System.IO.Stream)a).Close();
        /// <summary>
        /// Registers schema b in set a and returns the schema object that XmlSchemaSet.Add hands
        /// back, typed as object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddSchemaToSet(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Add(((global::System.Xml.Schema.XmlSchema)(b)));
    }
}
#pragma warning restore 1591
