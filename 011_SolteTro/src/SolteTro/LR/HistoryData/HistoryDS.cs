/*
 * Describes one typed table of a strongly typed DataSet as an XML schema type, and supplies static
 * helpers that reach DataTable, DataRow, delegate, XML schema and stream members through
 * object-typed parameters. GetTypedTableSchema builds a complex type from two wildcard particles
 * and two fixed-value attributes. It then writes the DataSet's serializable schema to bytes and
 * compares them with each schema the supplied set already holds under the same target namespace,
 * to decide whether that schema still has to be passed on with the set. Most helpers cast their
 * arguments to a concrete type and perform one member access, so an argument of the wrong type
 * fails with InvalidCastException at the cast. The four private Call methods let static helpers
 * reach the protected base row-event methods of this table.
 */
namespace SolteTro.LR.HistoryData {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class HistoryDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Vid_cidDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            ///Gets the typed table's XML schema representation.
            ///</summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                // The returned complex type is fully built before the schema-set check, so the
                // early return and the final return hand back the same finished object.
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A fresh HistoryDS is created only to read its Namespace and its serializable
                // schema; no rows of it are used.
                global::SolteTro.LR.HistoryData.HistoryDS ds = new global::SolteTro.LR.HistoryData.HistoryDS();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // First wildcard particle: any element from the namespace returned by
                // GetString(32592). With Lax processing, an element is validated where a
                // declaration is available and skipped where none is.
                any1.Namespace = (string)GetString(32592);
                // MinOccurs 0 and MaxOccurs decimal.MaxValue make this wildcard optional and
                // unbounded, so zero, one or many such elements are accepted.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                // Second wildcard particle: MaxOccurs is left at its default of 1 and MinOccurs is
                // set to 1, so exactly one element from this namespace is required after the
                // optional ones.
                any2.Namespace = (string)GetString(32660);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = (string)GetString(32746);
                // The fixed value is the DataSet's own Namespace, so an instance document must
                // carry that exact value in this attribute.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = (string)GetString(32768);
                // The second attribute is fixed to another string from GetString; both the
                // attribute's name and its value come from that lookup.
                attribute2.FixedValue = (string)GetString(572138);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // Every candidate schema in the set is compared against this schema in its written
                // form.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A byte comparison is only needed when the set already has schemas under this
                // target namespace. Otherwise control goes straight to the final call with xs and
                // dsSchema.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    // stream1 holds dsSchema's written bytes, produced once. stream2 is reused for
                    // each candidate schema in turn.
                    global::System.IO.MemoryStream stream1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream stream2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(stream1);
                        // Each pass reads schemas.Current as the next candidate. Whether the loop
                        // continues depends on the result of tG2Eleihf0b4fRurpZkm(schemas).
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); tG2Eleihf0b4fRurpZkm(schemas); ) {
                            schema = (global::System.Xml.Schema.XmlSchema)schemas.Current;
                            // Truncating stream2 drops the previous candidate's bytes. Without it,
                            // lengths would accumulate across candidates and no later candidate
                            // could match.
                            stream2.SetLength(0L);
                            schema.Write(stream2);
                            // Unequal lengths rule out identical output, so the byte walk runs
                            // only for candidates whose written size equals dsSchema's.
                            if (stream1.Length == stream2.Length) {
                                // Writing left both positions at the end, so both streams are
                                // rewound before the walk.
                                stream1.Position = 0L;
                                stream2.Position = 0L;
                                // The loop body is empty. The loop stops either when stream1's
                                // position reaches its length, or when the two calls to
                                // DNRLvAihx13Tad06MtFI return different values.
                                for (; stream1.Position != stream1.Length && DNRLvAihx13Tad06MtFI(stream1) == DNRLvAihx13Tad06MtFI(stream2); ) {
                                }
                                // Example: both streams are 1200 bytes long. If the walk ends at
                                // position 1200, every compared value matched, so an identical
                                // schema is already in the set and type is returned without
                                // touching xs. If it ends at, say, position 37, the candidate
                                // differs and the next one is tried.
                                if (stream1.Position == stream1.Length) {
                                    return type;
                                }
                            }
                        }
                    } finally {
                        // The finally block runs on the early return inside the loop as well as on
                        // normal exit, so each stream is passed to TxBhFUihOKw98YbFwqf6 on both
                        // paths.
                        if (stream1 != null) TxBhFUihOKw98YbFwqf6(stream1);
                        if (stream2 != null) TxBhFUihOKw98YbFwqf6(stream2);
                    }
                }
                // This call is reached when the set has no schema under this namespace, or when no
                // candidate matched byte for byte. It receives the schema set and the DataSet's
                // schema.
                VMvfWQihCJhtyZ0TL5s4(xs, dsSchema);
                // Both exits return the same type; only whether the call with xs runs depends on
                // the comparison.
                return type;
            }
            /// <summary>
            /// This method and each following static helper carry NoInlining, so each stays a
            /// separate call at run time instead of being merged into its caller.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
                // The method takes no arguments and returns nothing; all of its work is the single
                // call on lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.
                lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetString(int a) {
                // The method returns an object keyed by an integer, and callers cast it to string.
                // Every schema name and namespace in GetTypedTableSchema above is obtained this
                // way.
                return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableName(object a, object b) => ((global::System.Data.DataTable)a).TableName = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BeginTableInit(object a) => ((global::System.Data.DataTable)a).BeginInit();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EndTableInit(object a) => ((global::System.Data.DataTable)a).EndInit();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue() => true;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse() => false;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableName(object a) => ((global::System.Data.DataTable)a).TableName;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetTableCaseSensitive(object a) => ((global::System.Data.DataTable)a).CaseSensitive;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetOwningDataSet(object a) => ((global::System.Data.DataTable)a).DataSet;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetDataSetCaseSensitive(object a) => ((global::System.Data.DataSet)a).CaseSensitive;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableCaseSensitive(object a, bool b) => ((global::System.Data.DataTable)a).CaseSensitive = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableLocale(object a) => ((global::System.Data.DataTable)a).Locale;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetLocale(object a) => ((global::System.Data.DataSet)a).Locale;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object a, object b) {
                // Both arguments are cast to string and compared with the string != operator,
                // which compares values ordinally. Two nulls give false, null against "" gives
                // true, and "A" against "a" gives true.
                return (string)a != (string)b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableLocale(object a, object b) => ((global::System.Data.DataTable)a).Locale = (global::System.Globalization.CultureInfo)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object a) => ((global::System.Data.DataTable)a).Namespace;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object a) => ((global::System.Data.DataSet)a).Namespace;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object a, object b) => ((global::System.Data.DataTable)a).Namespace = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTablePrefix(object a) => ((global::System.Data.DataTable)a).Prefix;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(object a, object b) => ((global::System.Data.DataTable)a).Prefix = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object a) => ((global::System.Data.DataTable)a).MinimumCapacity;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object a, int b) => ((global::System.Data.DataTable)a).MinimumCapacity = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowCollection(object a) => ((global::System.Data.DataTable)a).Rows;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object a) => ((global::System.Data.InternalDataCollectionBase)a).Count;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object a, int b) => ((global::System.Data.DataRowCollection)a)[b];
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object b) {
                // With Delegate.Combine, a null first argument returns b, and a null b returns a.
                // This lets an event field start at null and grow into a multicast delegate.
                return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b) {
                // Delegate.Remove takes out the last occurrence of b's invocation list. It returns
                // null when nothing is left, and returns a unchanged when b is not present.
                return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRowToCollection(object a, object b) => ((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a) => ((global::System.Data.DataTable)a).NewRow();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b) => ((global::System.Data.DataRow)a).ItemArray = (object[])b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b) => ((global::System.Data.DataRowCollection)a).Find((global::System.Object[])b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object a) => ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a) => ((global::System.Data.DataTable)a).Clone();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeTableSetup(object a) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidDataTable)a).A0wMeAPteui();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnCollection(object a) => ((global::System.Data.DataTable)a).Columns;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object a, object b) => ((global::System.Data.DataColumnCollection)a)[(string)b];
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle ResolveTypeHandle(global::System.Int32 token) {
                // The integer token is passed on to Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw; the
                // handle it returns is meant for TypeFromHandle below.
                return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type TypeFromHandle(global::System.RuntimeTypeHandle a) {
                // Type.GetTypeFromHandle turns the handle from ResolveTypeHandle into a Type, for
                // example a column's data type.
                return global::System.Type.GetTypeFromHandle(a);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b) => ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraintCollection(object a) => ((global::System.Data.DataTable)a).Constraints;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object a, object b) => ((global::System.Data.ConstraintCollection)a).Add((global::System.Data.Constraint)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object a, bool b) => ((global::System.Data.DataColumn)a).AllowDBNull = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object a, bool b) => ((global::System.Data.DataColumn)a).Unique = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanged(object a, object b) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidDataTable)a).CallBaseRowChanged((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangedRow(object a) => ((global::System.Data.DataRowChangeEventArgs)a).Row;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetChangeAction(object a) => ((global::System.Data.DataRowChangeEventArgs)a).Action;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidRowChangeEventHandler)a).Invoke(b, (global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidRowChangeEvent)c);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanging(object a, object b) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidDataTable)a).CallBaseRowChanging((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleted(object a, object b) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidDataTable)a).CallBaseRowDeleted((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleting(object a, object b) => ((global::SolteTro.LR.HistoryData.HistoryDS.Vid_cidDataTable)a).CallBaseRowDeleting((global::System.Data.DataRowChangeEventArgs)b);
            /// <summary>
            /// Calling base here reaches DataTable's implementation directly and skips any override
            /// in this class. An override that forwards to these methods therefore does not call
            /// itself again.
            /// </summary>
            private void CallBaseRowChanged(global::System.Data.DataRowChangeEventArgs e) => base.OnRowChanged(e);
            private void CallBaseRowChanging(global::System.Data.DataRowChangeEventArgs e) => base.OnRowChanging(e);
            private void CallBaseRowDeleted(global::System.Data.DataRowChangeEventArgs e) => base.OnRowDeleted(e);
            private void CallBaseRowDeleting(global::System.Data.DataRowChangeEventArgs e) => base.OnRowDeleting(e);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(object a, object b) => ((global::System.Data.DataRowCollection)a).Remove((global::System.Data.DataRow)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)a).MinOccurs = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)a).MaxOccurs = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) => ((global::System.Xml.Schema.XmlSchemaAny)a).ProcessContents = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object a) => ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)a).Name = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)a).FixedValue = (string)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object a) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Attributes;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticle(object a, object b) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSerializableSchema(object a) => ((global::SolteTro.LR.HistoryData.HistoryDS)a).GetSchemaSerializable();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object a) => ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object a, object b) => ((global::System.Xml.Schema.XmlSchema)a).Write((global::System.IO.Stream)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasByNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorOf(object a) => ((global::System.Collections.IEnumerable)a).GetEnumerator();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrentItem(object a) => ((global::System.Collections.IEnumerator)a).Current;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b) => ((global::System.IO.Stream)a).SetLength(b);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object a) => ((global::System.IO.Stream)a).Length;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object a, long b) => ((global::System.IO.Stream)a).Position = b;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object a) => ((global::System.IO.Stream)a).Position;
        }
    }
}
#pragma warning restore 1591
