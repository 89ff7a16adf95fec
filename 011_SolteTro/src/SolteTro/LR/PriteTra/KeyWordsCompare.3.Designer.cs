#pragma warning disable 1591

namespace SolteTro.LR.PriteTra {
    
    
    public partial class KeyWordsCompare : global::System.Data.DataSet {
        public partial class Keyword_Sougou_multipleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            public int Count {
                get {
                    return ((int)(GetCollectionCount(((global::System.Data.InternalDataCollectionBase)(GetRows(this))))));
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                KeyWordsCompare ds = new KeyWordsCompare();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = ((string)(GetString(32592)));
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = new decimal(-1, -1, -1, false, ((byte)(0)));
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = ((string)(GetString(32660)));
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = ((string)(GetString(32746)));
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = ((string)(GetString(32768)));
                attribute2.FixedValue = ((string)(GetString(479980)));
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
                lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetString(int id) {
                return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableName(object table, object name) {
                ((global::System.Data.DataTable)(table)).TableName = ((string)(name));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BeginTableInit(object table) {
                ((global::System.Data.DataTable)(table)).BeginInit();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EndTableInit(object table) {
                ((global::System.Data.DataTable)(table)).EndInit();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysTrue() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool AlwaysFalse() {
                return false;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableName(object table) {
                return ((global::System.Data.DataTable)(table)).TableName;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetTableCaseSensitive(object table) {
                return ((global::System.Data.DataTable)(table)).CaseSensitive;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableDataSet(object table) {
                return ((global::System.Data.DataTable)(table)).DataSet;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetDataSetCaseSensitive(object dataSet) {
                return ((global::System.Data.DataSet)(dataSet)).CaseSensitive;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableCaseSensitive(object table, bool value) {
                ((global::System.Data.DataTable)(table)).CaseSensitive = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableLocale(object table) {
                return ((global::System.Data.DataTable)(table)).Locale;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetLocale(object dataSet) {
                return ((global::System.Data.DataSet)(dataSet)).Locale;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object left, object right) {
                return ((string)(left) != (string)(right));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableLocale(object table, object locale) {
                ((global::System.Data.DataTable)(table)).Locale = ((global::System.Globalization.CultureInfo)(locale));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object table) {
                return ((global::System.Data.DataTable)(table)).Namespace;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object dataSet) {
                return ((global::System.Data.DataSet)(dataSet)).Namespace;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object table, object value) {
                ((global::System.Data.DataTable)(table)).Namespace = ((string)(value));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTablePrefix(object table) {
                return ((global::System.Data.DataTable)(table)).Prefix;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(object table, object value) {
                ((global::System.Data.DataTable)(table)).Prefix = ((string)(value));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object table) {
                return ((global::System.Data.DataTable)(table)).MinimumCapacity;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object table, int value) {
                ((global::System.Data.DataTable)(table)).MinimumCapacity = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object table) {
                return ((global::System.Data.DataTable)(table)).Rows;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object collection) {
                return ((global::System.Data.InternalDataCollectionBase)(collection)).Count;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object rows, int index) {
                return ((global::System.Data.DataRowCollection)(rows))[index];
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object first, object second) {
                return global::System.Delegate.Combine(((global::System.Delegate)(first)), ((global::System.Delegate)(second)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object source, object value) {
                return global::System.Delegate.Remove(((global::System.Delegate)(source)), ((global::System.Delegate)(value)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object rows, object row) {
                ((global::System.Data.DataRowCollection)(rows)).Add(((global::System.Data.DataRow)(row)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object table) {
                return ((global::System.Data.DataTable)(table)).NewRow();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object row, object values) {
                ((global::System.Data.DataRow)(row)).ItemArray = ((object[])(values));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object rows, object keys) {
                return ((global::System.Data.DataRowCollection)(rows)).Find(((object[])(keys)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object collection) {
                return ((global::System.Data.InternalDataCollectionBase)(collection)).GetEnumerator();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object table) {
                return ((global::System.Data.DataTable)(table)).Clone();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitVariables(object table) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleDataTable)(table)).ATIEbA6jQC9();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object table) {
                return ((global::System.Data.DataTable)(table)).Columns;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object columns, object name) {
                return ((global::System.Data.DataColumnCollection)(columns))[((string)(name))];
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) {
                return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) {
                return global::System.Type.GetTypeFromHandle(handle);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object columns, object column) {
                ((global::System.Data.DataColumnCollection)(columns)).Add(((global::System.Data.DataColumn)(column)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object table) {
                return ((global::System.Data.DataTable)(table)).Constraints;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object constraints, object constraint) {
                ((global::System.Data.ConstraintCollection)(constraints)).Add(((global::System.Data.Constraint)(constraint)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object column, bool value) {
                ((global::System.Data.DataColumn)(column)).AllowDBNull = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object column, bool value) {
                ((global::System.Data.DataColumn)(column)).Unique = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanged(object table, object e) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleDataTable)(table)).OnRowChanged(((global::System.Data.DataRowChangeEventArgs)(e)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventRow(object e) {
                return ((global::System.Data.DataRowChangeEventArgs)(e)).Row;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetEventAction(object e) {
                return ((global::System.Data.DataRowChangeEventArgs)(e)).Action;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object handler, object sender, object e) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleRowChangeEventHandler)(handler)).Invoke(sender, ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleRowChangeEvent)(e)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanging(object table, object e) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleDataTable)(table)).OnRowChanging(((global::System.Data.DataRowChangeEventArgs)(e)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleted(object table, object e) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleDataTable)(table)).OnRowDeleted(((global::System.Data.DataRowChangeEventArgs)(e)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleting(object table, object e) {
                ((SolteTro.LR.PriteTra.KeyWordsCompare.Keyword_Sougou_multipleDataTable)(table)).OnRowDeleting(((global::System.Data.DataRowChangeEventArgs)(e)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRow(object rows, object row) {
                ((global::System.Data.DataRowCollection)(rows)).Remove(((global::System.Data.DataRow)(row)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object any, object value) {
                ((global::System.Xml.Schema.XmlSchemaAny)(any)).Namespace = ((string)(value));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object particle, decimal value) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(particle)).MinOccurs = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object particle, decimal value) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(particle)).MaxOccurs = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object any, global::System.Xml.Schema.XmlSchemaContentProcessing value) {
                ((global::System.Xml.Schema.XmlSchemaAny)(any)).ProcessContents = value;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object group) {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase)(group)).Items;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object collection, object item) {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection)(collection)).Add(((global::System.Xml.Schema.XmlSchemaObject)(item)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object attribute, object name) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(attribute)).Name = ((string)(name));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object attribute, object value) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(attribute)).FixedValue = ((string)(value));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTypeAttributes(object type) {
                return ((global::System.Xml.Schema.XmlSchemaComplexType)(type)).Attributes;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticle(object type, object particle) {
                ((global::System.Xml.Schema.XmlSchemaComplexType)(type)).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(particle));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchema(object dataSet) {
                return ((SolteTro.LR.PriteTra.KeyWordsCompare)(dataSet)).GetSchemaSerializable();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object schema) {
                return ((global::System.Xml.Schema.XmlSchema)(schema)).TargetNamespace;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object schemaSet, object targetNamespace) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(schemaSet)).Contains(((string)(targetNamespace)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object schema, object stream) {
                ((global::System.Xml.Schema.XmlSchema)(schema)).Write(((global::System.IO.Stream)(stream)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemas(object schemaSet, object targetNamespace) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(schemaSet)).Schemas(((string)(targetNamespace)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorOf(object enumerable) {
                return ((global::System.Collections.IEnumerable)(enumerable)).GetEnumerator();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrent(object enumerator) {
                return ((global::System.Collections.IEnumerator)(enumerator)).Current;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object stream, long value) {
                ((global::System.IO.Stream)(stream)).SetLength(value);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object stream) {
                return ((global::System.IO.Stream)(stream)).Length;
            }
        }
    }
}

#pragma warning restore 1591
