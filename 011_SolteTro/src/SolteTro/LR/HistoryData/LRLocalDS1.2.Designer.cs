namespace SolteTro.LR.HistoryData {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LRLocalDS1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TrackDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool GetDataSetCaseSensitive(object a) {
                return ((global::System.Data.DataSet)a).CaseSensitive;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableCaseSensitive(object a, bool b) {
                ((global::System.Data.DataTable)a).CaseSensitive = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableLocale(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Locale;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetLocale(object a) {
                unchecked {
                    return ((global::System.Data.DataSet)a).Locale;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object a, object b) {
                unchecked {
                    return (string)a != (string)b;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableLocale(object a, object b) {
                unchecked {
                    ((global::System.Data.DataTable)a).Locale = (global::System.Globalization.CultureInfo)b;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Namespace;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object a) {
                unchecked {
                    return ((global::System.Data.DataSet)a).Namespace;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object a, object b) {
                unchecked {
                    ((global::System.Data.DataTable)a).Namespace = (string)b;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTablePrefix(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Prefix;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(object a, object b) {
                unchecked {
                    ((global::System.Data.DataTable)a).Prefix = (string)b;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object a) {
                return ((global::System.Data.DataTable)a).MinimumCapacity;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object a, int b) {
                ((global::System.Data.DataTable)a).MinimumCapacity = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Rows;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object a) {
                return ((global::System.Data.InternalDataCollectionBase)a).Count;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object a, int b) {
                unchecked {
                    return ((global::System.Data.DataRowCollection)a)[b];
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object b) {
                unchecked {
                    return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b) {
                unchecked {
                    return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object a, object b) {
                ((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).NewRow();
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b) {
                unchecked {
                    ((global::System.Data.DataRow)a).ItemArray = (object[])b;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b) {
                unchecked {
                    return ((global::System.Data.DataRowCollection)a).Find((object[])b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object a) {
                unchecked {
                    return ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Clone();
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitTableVars(object a) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackDataTable)a).InitVars();
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Columns;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object a, object b) {
                unchecked {
                    return ((global::System.Data.DataColumnCollection)a)[(string)b];
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) {
                return global::System.Type.GetTypeFromHandle(a);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b) {
                unchecked {
                    ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object a) {
                unchecked {
                    return ((global::System.Data.DataTable)a).Constraints;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object a, object b) {
                ((global::System.Data.ConstraintCollection)a).Add((global::System.Data.Constraint)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object a, bool b) {
                ((global::System.Data.DataColumn)a).AllowDBNull = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object a, bool b) {
                ((global::System.Data.DataColumn)a).Unique = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanged(object a, object b) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackDataTable)a).OnRowChanged((global::System.Data.DataRowChangeEventArgs)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangedRow(object a) {
                unchecked {
                    return ((global::System.Data.DataRowChangeEventArgs)a).Row;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetRowAction(object a) {
                unchecked {
                    return ((global::System.Data.DataRowChangeEventArgs)a).Action;
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeTrackRowHandler(object a, object b, object c) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackRowChangeEventHandler)a).Invoke(b, (global::SolteTro.LR.HistoryData.LRLocalDS1.TrackRowChangeEvent)c);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowChanging(object a, object b) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackDataTable)a).OnRowChanging((global::System.Data.DataRowChangeEventArgs)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleted(object a, object b) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackDataTable)a).OnRowDeleted((global::System.Data.DataRowChangeEventArgs)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseBaseRowDeleting(object a, object b) {
                unchecked {
                    ((global::SolteTro.LR.HistoryData.LRLocalDS1.TrackDataTable)a).OnRowDeleting((global::System.Data.DataRowChangeEventArgs)b);
                }
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRow(object a, object b) {
                ((global::System.Data.DataRowCollection)a).Remove((global::System.Data.DataRow)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle)a).MinOccurs = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle)a).MaxOccurs = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) {
                ((global::System.Xml.Schema.XmlSchemaAny)a).ProcessContents = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object a) {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)a).Name = (string)b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)a).FixedValue = (string)b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object a) {
                return ((global::System.Xml.Schema.XmlSchemaComplexType)a).Attributes;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchema(object a) {
                return ((global::SolteTro.LR.HistoryData.LRLocalDS1)a).GetSchemaSerializable();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object a) {
                return ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object a, object b) {
                ((global::System.Xml.Schema.XmlSchema)a).Write((global::System.IO.Stream)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemas(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorOf(object a) {
                return ((global::System.Collections.IEnumerable)a).GetEnumerator();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrent(object a) {
                return ((global::System.Collections.IEnumerator)a).Current;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b) {
                ((global::System.IO.Stream)a).SetLength(b);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object a) {
                return ((global::System.IO.Stream)a).Length;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object a, long b) {
                ((global::System.IO.Stream)a).Position = b;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object a) {
                return ((global::System.IO.Stream)a).Position;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object a) {
                return ((global::System.IO.Stream)a).ReadByte();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveToNext(object a) {
                return ((global::System.Collections.IEnumerator)a).MoveNext();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object a) {
                ((global::System.IO.Stream)a).Close();
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchema(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Add((global::System.Xml.Schema.XmlSchema)b);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LastWriteTickDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnid;
            
            private global::System.Data.DataColumn columntick01;
            
            private global::System.Data.DataColumn columntick02;
            
            private global::System.Data.DataColumn columntick03;
            
            private global::System.Data.DataColumn columntick04;
            
            private global::System.Data.DataColumn columntick05;
            
            private global::System.Data.DataColumn columntick06;
            
            private global::System.Data.DataColumn columntick07;
            
            private global::System.Data.DataColumn columntick08;
            
            private global::System.Data.DataColumn columntick09;
            
            private global::System.Data.DataColumn columndatamonth;
            
            private LastWriteTickRowChangeEventHandler lastWriteTickRowChanging;
            
            private LastWriteTickRowChangeEventHandler lastWriteTickRowChanged;
            
            private LastWriteTickRowChangeEventHandler lastWriteTickRowDeleting;
            
            private LastWriteTickRowChangeEventHandler lastWriteTickRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn idColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick01Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick01;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick02Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick02;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick03Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick03;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick04Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick04;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick05Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick05;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick06Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick06;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick07Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick07;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick08Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick08;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn tick09Column {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columntick09;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn datamonthColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columndatamonth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public LastWriteTickRow this[int index] {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((LastWriteTickRow)(this.Rows[index]));
                }
            }
        }
    }
}
