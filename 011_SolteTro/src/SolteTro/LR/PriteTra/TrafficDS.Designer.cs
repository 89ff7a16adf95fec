namespace SolteTro.LR.PriteTra {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TrafficDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class UVPIDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnvtime;

            private global::System.Data.DataColumn columncid;

            private TrafficDS.UVPIRowChangeEventHandler uvpiRowChanging;

            private TrafficDS.UVPIRowChangeEventHandler uvpiRowChanged;

            private TrafficDS.UVPIRowChangeEventHandler uvpiRowDeleting;

            private TrafficDS.UVPIRowChangeEventHandler uvpiRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UVPIDataTable() {
                this.TableName = "UVPI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            ///Initializes a new instance of UVPIDataTable class from the settings of the specified table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UVPIDataTable(global::System.Data.DataTable table) {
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

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected UVPIDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn idColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn vtimeColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnvtime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cidColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columncid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return GetCollectionCount(GetRows(this));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TrafficDS.UVPIRow this[int index] {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((TrafficDS.UVPIRow)(GetRowAt(GetRows(this), index)));
                }
            }

            public event TrafficDS.UVPIRowChangeEventHandler UVPIRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    uvpiRowChanging = ((TrafficDS.UVPIRowChangeEventHandler)(CombineDelegates(uvpiRowChanging, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    uvpiRowChanging = ((TrafficDS.UVPIRowChangeEventHandler)(RemoveDelegate(uvpiRowChanging, value)));
                }
            }

            public event TrafficDS.UVPIRowChangeEventHandler UVPIRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    uvpiRowChanged = ((TrafficDS.UVPIRowChangeEventHandler)(CombineDelegates(uvpiRowChanged, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    uvpiRowChanged = ((TrafficDS.UVPIRowChangeEventHandler)(RemoveDelegate(uvpiRowChanged, value)));
                }
            }

            public event TrafficDS.UVPIRowChangeEventHandler UVPIRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    uvpiRowDeleting = ((TrafficDS.UVPIRowChangeEventHandler)(CombineDelegates(uvpiRowDeleting, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    uvpiRowDeleting = ((TrafficDS.UVPIRowChangeEventHandler)(RemoveDelegate(uvpiRowDeleting, value)));
                }
            }

            public event TrafficDS.UVPIRowChangeEventHandler UVPIRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    uvpiRowDeleted = ((TrafficDS.UVPIRowChangeEventHandler)(CombineDelegates(uvpiRowDeleted, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized | global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    uvpiRowDeleted = ((TrafficDS.UVPIRowChangeEventHandler)(RemoveDelegate(uvpiRowDeleted, value)));
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddUVPIRow(TrafficDS.UVPIRow row) {
                AddRowToCollection(GetRows(this), row);
            }
        }

        public partial class intervalDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object x, object y) {
                return ((string)(x)) != ((string)(y));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetLocale(object target, object value) {
                ((global::System.Data.DataTable)(target)).Locale = ((global::System.Globalization.CultureInfo)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object target) {
                return ((global::System.Data.DataTable)(target)).Namespace;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object target) {
                return ((global::System.Data.DataSet)(target)).Namespace;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object target, object value) {
                ((global::System.Data.DataTable)(target)).Namespace = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPrefix(object target) {
                return ((global::System.Data.DataTable)(target)).Prefix;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetPrefix(object target, object value) {
                ((global::System.Data.DataTable)(target)).Prefix = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object target) {
                return ((global::System.Data.DataTable)(target)).MinimumCapacity;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object target, int value) {
                ((global::System.Data.DataTable)(target)).MinimumCapacity = ((int)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object target) {
                return ((global::System.Data.DataTable)(target)).Rows;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object target) {
                return ((global::System.Data.InternalDataCollectionBase)(target)).Count;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object target, int index) {
                return ((global::System.Data.DataRowCollection)(target))[index];
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object d1, object d2) {
                return global::System.Delegate.Combine(((global::System.Delegate)(d1)), ((global::System.Delegate)(d2)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object source, object value) {
                return global::System.Delegate.Remove(((global::System.Delegate)(source)), ((global::System.Delegate)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRowToCollection(object target, object value) {
                ((global::System.Data.DataRowCollection)(target)).Add(((global::System.Data.DataRow)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object target) {
                return ((global::System.Data.DataTable)(target)).NewRow();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object target, object value) {
                ((global::System.Data.DataRow)(target)).ItemArray = ((object[])(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object target, object keys) {
                return ((global::System.Data.DataRowCollection)(target)).Find(((object[])(keys)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object target) {
                return ((global::System.Data.InternalDataCollectionBase)(target)).GetEnumerator();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object target) {
                return ((global::System.Data.DataTable)(target)).Clone();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallInitVars(object target) {
                ((TrafficDS.intervalDataTable)(target)).InitVars();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object target) {
                return ((global::System.Data.DataTable)(target)).Columns;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object target, object name) {
                return ((global::System.Data.DataColumnCollection)(target))[((string)(name))];
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) {
                return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
                return global::System.Type.GetTypeFromHandle(handle);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object target, object value) {
                ((global::System.Data.DataColumnCollection)(target)).Add(((global::System.Data.DataColumn)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object target) {
                return ((global::System.Data.DataTable)(target)).Constraints;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object target, object value) {
                ((global::System.Data.ConstraintCollection)(target)).Add(((global::System.Data.Constraint)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object target, bool value) {
                ((global::System.Data.DataColumn)(target)).AllowDBNull = ((bool)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object target, bool value) {
                ((global::System.Data.DataColumn)(target)).Unique = ((bool)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetCaption(object target, object value) {
                ((global::System.Data.DataColumn)(target)).Caption = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanged(object target, object e) {
                ((TrafficDS.intervalDataTable)(target)).CallBaseOnRowChanged(((global::System.Data.DataRowChangeEventArgs)(e)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventRow(object target) {
                return ((global::System.Data.DataRowChangeEventArgs)(target)).Row;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static System.Data.DataRowAction GetEventAction(object target) {
                return ((global::System.Data.DataRowChangeEventArgs)(target)).Action;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object target, object sender, object e) {
                ((TrafficDS.intervalRowChangeEventHandler)(target)).Invoke(sender, ((TrafficDS.intervalRowChangeEvent)(e)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanging(object target, object e) {
                ((TrafficDS.intervalDataTable)(target)).CallBaseOnRowChanging(((global::System.Data.DataRowChangeEventArgs)(e)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleted(object target, object e) {
                ((TrafficDS.intervalDataTable)(target)).CallBaseOnRowDeleted(((global::System.Data.DataRowChangeEventArgs)(e)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleting(object target, object e) {
                ((TrafficDS.intervalDataTable)(target)).CallBaseOnRowDeleting(((global::System.Data.DataRowChangeEventArgs)(e)));
            }

            private void CallBaseOnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
            }

            private void CallBaseOnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
            }

            private void CallBaseOnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
            }

            private void CallBaseOnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(object target, object value) {
                ((global::System.Data.DataRowCollection)(target)).Remove(((global::System.Data.DataRow)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object target, object value) {
                ((global::System.Xml.Schema.XmlSchemaAny)(target)).Namespace = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object target, decimal value) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(target)).MinOccurs = value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object target, decimal value) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(target)).MaxOccurs = value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object target, System.Xml.Schema.XmlSchemaContentProcessing value) {
                ((global::System.Xml.Schema.XmlSchemaAny)(target)).ProcessContents = value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object target) {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase)(target)).Items;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object target, object item) {
                return ((int)(((global::System.Xml.Schema.XmlSchemaObjectCollection)(target)).Add(((global::System.Xml.Schema.XmlSchemaObject)(item)))));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object target, object value) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(target)).Name = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object target, object value) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(target)).FixedValue = ((string)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object target) {
                return ((global::System.Xml.Schema.XmlSchemaComplexType)(target)).Attributes;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(object target, object value) {
                ((global::System.Xml.Schema.XmlSchemaComplexType)(target)).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchema(object this_dataset) {
                return ((TrafficDS)(this_dataset)).GetSchemaSerializable();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object target) {
                return ((global::System.Xml.Schema.XmlSchema)(target)).TargetNamespace;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object target, object targetNamespace) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(target)).Contains(((string)(targetNamespace)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object target, object value) {
                ((global::System.Xml.Schema.XmlSchema)(target)).Write(((global::System.IO.Stream)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasByNamespace(object target, object index) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(target)).Schemas(((string)(index)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumerator(object target) {
                return ((global::System.Collections.IEnumerable)(target)).GetEnumerator();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrent(object target) {
                return ((global::System.Collections.IEnumerator)(target)).Current;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object target, long value) {
                ((global::System.IO.Stream)(target)).SetLength(((long)(value)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object target) {
                return ((global::System.IO.Stream)(target)).Length;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object target, long value) {
                ((global::System.IO.Stream)(target)).Position = ((long)(value));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object target) {
                return ((global::System.IO.Stream)(target)).Position;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object target) {
                return ((global::System.IO.Stream)(target)).ReadByte();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveNext(object target) {
                return ((global::System.Collections.IEnumerator)(target)).MoveNext();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object target) {
                ((global::System.IO.Stream)(target)).Close();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchemaToSet(object target, object value) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(target)).Add(((global::System.Xml.Schema.XmlSchema)(value)));
            }

        }
    }
}
