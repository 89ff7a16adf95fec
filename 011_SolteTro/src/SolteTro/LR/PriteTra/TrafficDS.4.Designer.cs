namespace SolteTro.LR.PriteTra {
    
    
    public partial class TrafficDS : global::System.Data.DataSet {
        
        public partial class interval_NewDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            internal static int GetCollectionCount(object a) {
            	return ((global::System.Data.InternalDataCollectionBase)a).Count;
            }

            internal static object GetRow(object a, int b) {
            	return ((global::System.Data.DataRowCollection)a)[b];
            }

            internal static object CombineHandlers(object a, object b) {
            	return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b);
            }

            internal static object RemoveHandler(object a, object b) {
            	return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b);
            }

            internal static void AddRow(object a, object b) {
            	((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            }

            internal static object CreateRow(object a) {
            	return ((global::System.Data.DataTable)a).NewRow();
            }

            internal static void SetItemArray(object a, object b) {
            	((global::System.Data.DataRow)a).ItemArray = (object[])b;
            }

            internal static object FindRow(object a, object b) {
            	return ((global::System.Data.DataRowCollection)a).Find((object[])b);
            }

            internal static object GetCollectionEnumerator(object a) {
            	return ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
            }

            internal static object CloneTable(object a) {
            	return ((global::System.Data.DataTable)a).Clone();
            }

            internal static void InitTableVars(object a) {
            	((global::SolteTro.LR.PriteTra.TrafficDS.interval_NewDataTable)a).InitVars();
            }

            internal static object GetColumns(object a) {
            	return ((global::System.Data.DataTable)a).Columns;
            }

            internal static object GetColumn(object a, object b) {
            	return ((global::System.Data.DataColumnCollection)a)[(string)b];
            }

            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) {
            	return global::System.Type.GetTypeFromHandle(a);
            }

            internal static void AddColumn(object a, object b) {
            	((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
            }

            internal static object GetConstraints(object a) {
            	return ((global::System.Data.DataTable)a).Constraints;
            }

            internal static void AddConstraint(object a, object b) {
            	((global::System.Data.ConstraintCollection)a).Add((global::System.Data.Constraint)b);
            }

            internal static void SetAllowDBNull(object a, bool b) {
            	((global::System.Data.DataColumn)a).AllowDBNull = b;
            }

            internal static void SetUnique(object a, bool b) {
            	((global::System.Data.DataColumn)a).Unique = b;
            }

            internal static void SetCaption(object a, object b) {
            	((global::System.Data.DataColumn)a).Caption = (string)b;
            }

            internal static object GetEventRow(object a) {
            	return ((global::System.Data.DataRowChangeEventArgs)a).Row;
            }

            internal static global::System.Data.DataRowAction GetEventAction(object a) {
            	return ((global::System.Data.DataRowChangeEventArgs)a).Action;
            }

            internal static void InvokeRowChangeHandler(object a, object b, object c) {
            	((global::SolteTro.LR.PriteTra.TrafficDS.interval_NewRowChangeEventHandler)a).Invoke(b, (global::SolteTro.LR.PriteTra.TrafficDS.interval_NewRowChangeEvent)c);
            }

            internal static void RemoveRow(object a, object b) {
            	((global::System.Data.DataRowCollection)a).Remove((global::System.Data.DataRow)b);
            }

            internal static void SetAnyNamespace(object a, object b) {
            	((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
            }

            internal static void SetMinOccurs(object a, decimal b) {
            	((global::System.Xml.Schema.XmlSchemaParticle)a).MinOccurs = b;
            }

            internal static void SetMaxOccurs(object a, decimal b) {
            	((global::System.Xml.Schema.XmlSchemaParticle)a).MaxOccurs = b;
            }

            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) {
            	((global::System.Xml.Schema.XmlSchemaAny)a).ProcessContents = b;
            }

            internal static object GetItems(object a) {
            	return ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
            }

            internal static int AddSchemaObject(object a, object b) {
            	return ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
            }

            internal static void SetAttributeName(object a, object b) {
            	((global::System.Xml.Schema.XmlSchemaAttribute)a).Name = (string)b;
            }

            internal static void SetAttributeFixedValue(object a, object b) {
            	((global::System.Xml.Schema.XmlSchemaAttribute)a).FixedValue = (string)b;
            }

            internal static object GetAttributes(object a) {
            	return ((global::System.Xml.Schema.XmlSchemaComplexType)a).Attributes;
            }

            internal static void SetParticle(object a, object b) {
            	((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
            }

            internal static object GetDataSetSchema(object a) {
            	return ((global::SolteTro.LR.PriteTra.TrafficDS)a).GetSchemaSerializable();
            }

            internal static object GetTargetNamespace(object a) {
            	return ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
            }

            internal static bool SchemaSetContains(object a, object b) {
            	return ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
            }

            internal static void WriteSchema(object a, object b) {
            	((global::System.Xml.Schema.XmlSchema)a).Write((global::System.IO.Stream)b);
            }

            internal static object GetSchemas(object a, object b) {
            	return ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
            }

            internal static object GetEnumeratorOf(object a) {
            	return ((global::System.Collections.IEnumerable)a).GetEnumerator();
            }

            internal static object GetCurrent(object a) {
            	return ((global::System.Collections.IEnumerator)a).Current;
            }

            internal static void SetStreamLength(object a, long b) {
            	((global::System.IO.Stream)a).SetLength(b);
            }

            internal static long GetStreamLength(object a) {
            	return ((global::System.IO.Stream)a).Length;
            }

            internal static void SetStreamPosition(object a, long b) {
            	((global::System.IO.Stream)a).Position = b;
            }

            internal static long GetStreamPosition(object a) {
            	return ((global::System.IO.Stream)a).Position;
            }

            internal static int ReadStreamByte(object a) {
            	return ((global::System.IO.Stream)a).ReadByte();
            }

            internal static bool MoveNextItem(object a) {
            	return ((global::System.Collections.IEnumerator)a).MoveNext();
            }

            internal static void CloseStream(object a) {
            	((global::System.IO.Stream)a).Close();
            }

            internal static object AddSchema(object a, object b) {
            	return ((global::System.Xml.Schema.XmlSchemaSet)a).Add((global::System.Xml.Schema.XmlSchema)b);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UVPI_NewDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnid;
            
            private global::System.Data.DataColumn columnvtime;
            
            private global::System.Data.DataColumn columncid;
            
            private global::System.Data.DataColumn columnip;
            
            private UVPI_NewRowChangeEventHandler UVPI_NewRowChangingEvent;
            
            private UVPI_NewRowChangeEventHandler UVPI_NewRowChangedEvent;
            
            private UVPI_NewRowChangeEventHandler UVPI_NewRowDeletingEvent;
            
            private UVPI_NewRowChangeEventHandler UVPI_NewRowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UVPI_NewDataTable() {
                this.TableName = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal UVPI_NewDataTable(global::System.Data.DataTable table) {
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
            protected UVPI_NewDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn vtimeColumn {
                get {
                    return this.columnvtime;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cidColumn {
                get {
                    return this.columncid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ipColumn {
                get {
                    return this.columnip;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UVPI_NewRow this[int index] {
                get {
                    return ((UVPI_NewRow)(this.Rows[index]));
                }
            }

            public event UVPI_NewRowChangeEventHandler UVPI_NewRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    UVPI_NewRowChangingEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Combine(UVPI_NewRowChangingEvent, value);
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    UVPI_NewRowChangingEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Remove(UVPI_NewRowChangingEvent, value);
                }
            }

            public event UVPI_NewRowChangeEventHandler UVPI_NewRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    UVPI_NewRowChangedEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Combine(UVPI_NewRowChangedEvent, value);
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    UVPI_NewRowChangedEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Remove(UVPI_NewRowChangedEvent, value);
                }
            }

            public event UVPI_NewRowChangeEventHandler UVPI_NewRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    UVPI_NewRowDeletingEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Combine(UVPI_NewRowDeletingEvent, value);
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    UVPI_NewRowDeletingEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Remove(UVPI_NewRowDeletingEvent, value);
                }
            }

            public event UVPI_NewRowChangeEventHandler UVPI_NewRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    UVPI_NewRowDeletedEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Combine(UVPI_NewRowDeletedEvent, value);
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    UVPI_NewRowDeletedEvent = (UVPI_NewRowChangeEventHandler)global::System.Delegate.Remove(UVPI_NewRowDeletedEvent, value);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddUVPI_NewRow(UVPI_NewRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UVPI_NewRow AddUVPI_NewRow(long id, System.DateTime vtime, string cid, string ip) {
                UVPI_NewRow rowUVPI_NewRow = ((UVPI_NewRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        id,
                        vtime,
                        cid,
                        ip};
                rowUVPI_NewRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowUVPI_NewRow);
                return rowUVPI_NewRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public UVPI_NewRow FindByid(long id) {
                return ((UVPI_NewRow)(this.Rows.Find(new object[] {
                            id})));
            }
        }
    }
}
