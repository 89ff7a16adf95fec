namespace LRSystemConfig {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OperatorsDS_Ext : global::System.Data.DataSet {
        
    /// <summary>
        /// Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ServerkindDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
            private global::System.Data.DataColumn columnid;
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columnnote;
            
            private global::System.Data.DataColumn columnlng;
            
            private global::System.Data.DataColumn columnmaxocount;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private ServerkindRowChangeEventHandler rowChangingHandler;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private ServerkindRowChangeEventHandler rowChangedHandler;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private ServerkindRowChangeEventHandler rowDeletingHandler;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private ServerkindRowChangeEventHandler rowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ServerkindDataTable() {
                this.TableName = "Serverkind";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal ServerkindDataTable(global::System.Data.DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected ServerkindDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn idColumn {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn noteColumn {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnnote;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn lngColumn {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnlng;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn maxocountColumn {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnmaxocount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ServerkindRow this[int index] {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((ServerkindRow)(this.Rows[index]));
                }
            }
            
            public event ServerkindRowChangeEventHandler ServerkindRowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ServerkindRowChangeEventHandler current = this.rowChangingHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler combined = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowChangingHandler, combined, previous);
                    } while (((object)(current) != (object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ServerkindRowChangeEventHandler current = this.rowChangingHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler reduced = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowChangingHandler, reduced, previous);
                    } while (((object)(current) != (object)(previous)));
                }
            }
            
            public event ServerkindRowChangeEventHandler ServerkindRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ServerkindRowChangeEventHandler current = this.rowChangedHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler combined = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowChangedHandler, combined, previous);
                    } while (((object)(current) != (object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ServerkindRowChangeEventHandler current = this.rowChangedHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler reduced = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowChangedHandler, reduced, previous);
                    } while (((object)(current) != (object)(previous)));
                }
            }
            
            public event ServerkindRowChangeEventHandler ServerkindRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ServerkindRowChangeEventHandler current = this.rowDeletingHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler combined = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowDeletingHandler, combined, previous);
                    } while (((object)(current) != (object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ServerkindRowChangeEventHandler current = this.rowDeletingHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler reduced = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowDeletingHandler, reduced, previous);
                    } while (((object)(current) != (object)(previous)));
                }
            }
            
            public event ServerkindRowChangeEventHandler ServerkindRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                add {
                    ServerkindRowChangeEventHandler current = this.rowDeletedHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler combined = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Combine(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowDeletedHandler, combined, previous);
                    } while (((object)(current) != (object)(previous)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                remove {
                    ServerkindRowChangeEventHandler current = this.rowDeletedHandler;
                    ServerkindRowChangeEventHandler previous;
                    do {
                        previous = current;
                        ServerkindRowChangeEventHandler reduced = ((ServerkindRowChangeEventHandler)(global::System.Delegate.Remove(previous, value)));
                        current = global::System.Threading.Interlocked.CompareExchange<ServerkindRowChangeEventHandler>(ref this.rowDeletedHandler, reduced, previous);
                    } while (((object)(current) != (object)(previous)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddServerkindRow(ServerkindRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ServerkindRow AddServerkindRow(string name, string note, string lng, int maxocount) {
                ServerkindRow rowServerkindRow = ((ServerkindRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        name,
                        note,
                        lng,
                        maxocount};
                rowServerkindRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowServerkindRow);
                return rowServerkindRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ServerkindRow FindByid(int id) {
                return ((ServerkindRow)(this.Rows.Find(new object[] {
                            id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override global::System.Data.DataTable Clone() {
                ServerkindDataTable cln = ((ServerkindDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
        }
        
        public partial class OperatorsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ContainsSchema(object schemaSet, object targetNamespace) { return ((global::System.Xml.Schema.XmlSchemaSet)(schemaSet)).Contains(((string)(targetNamespace))); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object schema, object stream) { ((global::System.Xml.Schema.XmlSchema)(schema)).Write(((global::System.IO.Stream)(stream))); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemas(object schemaSet, object targetNamespace) { return ((global::System.Xml.Schema.XmlSchemaSet)(schemaSet)).Schemas(((string)(targetNamespace))); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorObject(object enumerable) { return ((global::System.Collections.IEnumerable)(enumerable)).GetEnumerator(); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrentItem(object enumerator) { return ((global::System.Collections.IEnumerator)(enumerator)).Current; }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object stream, long length) { ((global::System.IO.Stream)(stream)).SetLength(length); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object stream) { return ((global::System.IO.Stream)(stream)).Length; }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object stream, long position) { ((global::System.IO.Stream)(stream)).Position = position; }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object stream) { return ((global::System.IO.Stream)(stream)).Position; }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object stream) { return ((global::System.IO.Stream)(stream)).ReadByte(); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveNextItem(object enumerator) { return ((global::System.Collections.IEnumerator)(enumerator)).MoveNext(); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object stream) { ((global::System.IO.Stream)(stream)).Close(); }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchema(object schemaSet, object schema) { return ((global::System.Xml.Schema.XmlSchemaSet)(schemaSet)).Add(((global::System.Xml.Schema.XmlSchema)(schema))); }
        }
    }
}

#pragma warning restore 1591
