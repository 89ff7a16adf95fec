namespace SolteTro.LR.PriteTra {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEffect : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class dateeffecttimeintervalDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSEffect ds = new DSEffect();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = (string)GetString(32592);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = (string)GetString(32660);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = (string)GetString(32746);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = (string)GetString(32768);
                attribute2.FixedValue = (string)GetString(490872);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema schemaSerializable = ds.GetSchemaSerializable();
                if (xs.Contains(schemaSerializable.TargetNamespace)) {
                    global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream stream1 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema s = null;
                        schemaSerializable.Write(stream);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            s = (global::System.Xml.Schema.XmlSchema)schemas.Current;
                            stream1.SetLength(0);
                            s.Write(stream1);
                            if (stream.Length == stream1.Length) {
                                stream.Position = 0;
                                stream1.Position = 0;
                                for (; (stream.Position != stream.Length) && (stream.ReadByte() == stream1.ReadByte()); ) {
                                }
                                if (stream.Position == stream.Length) {
                                    return type;
                                }
                            }
                        }
                    } finally {
                        if (stream != null) {
                            stream.Close();
                        }
                        if (stream1 != null) {
                            stream1.Close();
                        }
                    }
                }
                xs.Add(schemaSerializable);
                return type;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() { lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l(); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetString(int a) { return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableName(object a, object b) => ((global::System.Data.DataTable)a).TableName = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BeginTableInit(object a) => ((global::System.Data.DataTable)a).BeginInit();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EndTableInit(object a) => ((global::System.Data.DataTable)a).EndInit();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableName(object a) => ((global::System.Data.DataTable)a).TableName;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetTableCaseSensitive(object a) => ((global::System.Data.DataTable)a).CaseSensitive;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSet(object a) => ((global::System.Data.DataTable)a).DataSet;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetDataSetCaseSensitive(object a) => ((global::System.Data.DataSet)a).CaseSensitive;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableCaseSensitive(object a, bool b) => ((global::System.Data.DataTable)a).CaseSensitive = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableLocale(object a) => ((global::System.Data.DataTable)a).Locale;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetLocale(object a) => ((global::System.Data.DataSet)a).Locale;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object a, object b) { return (string)a != (string)b; }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableLocale(object a, object b) => ((global::System.Data.DataTable)a).Locale = (global::System.Globalization.CultureInfo)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object a) => ((global::System.Data.DataTable)a).Namespace;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object a) => ((global::System.Data.DataSet)a).Namespace;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object a, object b) => ((global::System.Data.DataTable)a).Namespace = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTablePrefix(object a) => ((global::System.Data.DataTable)a).Prefix;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(object a, object b) => ((global::System.Data.DataTable)a).Prefix = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object a) => ((global::System.Data.DataTable)a).MinimumCapacity;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object a, int b) => ((global::System.Data.DataTable)a).MinimumCapacity = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object a) => ((global::System.Data.DataTable)a).Rows;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object a) => ((global::System.Data.InternalDataCollectionBase)a).Count;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object a, int b) => ((global::System.Data.DataRowCollection)a)[b];
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object b) { return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b) { return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRowToCollection(object a, object b) => ((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a) => ((global::System.Data.DataTable)a).NewRow();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b) => ((global::System.Data.DataRow)a).ItemArray = (object[])b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b) => ((global::System.Data.DataRowCollection)a).Find((object[])b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object a) => ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a) => ((global::System.Data.DataTable)a).Clone();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallInitVars(object a) => ((DSEffect.dateeffecttimeintervalDataTable)a).rb8EDOf1VnO();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object a) => ((global::System.Data.DataTable)a).Columns;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object a, object b) => ((global::System.Data.DataColumnCollection)a)[(string)b];
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) { return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) { return global::System.Type.GetTypeFromHandle(a); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b) => ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object a) => ((global::System.Data.DataTable)a).Constraints;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object a, object b) => ((global::System.Data.ConstraintCollection)a).Add((global::System.Data.Constraint)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object a, bool b) => ((global::System.Data.DataColumn)a).AllowDBNull = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object a, bool b) => ((global::System.Data.DataColumn)a).Unique = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetCaption(object a, object b) => ((global::System.Data.DataColumn)a).Caption = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BaseOnRowChanged(object a, object b) => ((dateeffecttimeintervalDataTable)a).OnRowChanged((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventRow(object a) => ((global::System.Data.DataRowChangeEventArgs)a).Row;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetEventAction(object a) => ((global::System.Data.DataRowChangeEventArgs)a).Action;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c) => ((DSEffect.dateeffecttimeintervalRowChangeEventHandler)a).Invoke(b, (DSEffect.dateeffecttimeintervalRowChangeEvent)c);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BaseOnRowChanging(object a, object b) => ((dateeffecttimeintervalDataTable)a).OnRowChanging((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BaseOnRowDeleted(object a, object b) => ((dateeffecttimeintervalDataTable)a).OnRowDeleted((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BaseOnRowDeleting(object a, object b) => ((dateeffecttimeintervalDataTable)a).OnRowDeleting((global::System.Data.DataRowChangeEventArgs)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(object a, object b) => ((global::System.Data.DataRowCollection)a).Remove((global::System.Data.DataRow)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)a).MinOccurs = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)a).MaxOccurs = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) => ((global::System.Xml.Schema.XmlSchemaAny)a).ProcessContents = b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object a) => ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)a).Name = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)a).FixedValue = (string)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTypeAttributes(object a) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Attributes;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTypeParticle(object a, object b) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemaSerializableOf(object a) => ((DSEffect)a).GetSchemaSerializable();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object a) => ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object a, object b) => ((global::System.Xml.Schema.XmlSchema)a).Write((global::System.IO.Stream)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasByNamespace(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorOf(object a) => ((global::System.Collections.IEnumerable)a).GetEnumerator();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrent(object a) => ((global::System.Collections.IEnumerator)a).Current;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b) => ((global::System.IO.Stream)a).SetLength(b);
        }
    }
}

#pragma warning restore 1591
