namespace SolteTro.LR {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class OperatorsDS1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ServerkindDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b) {
                return global::System.Delegate.Remove(((global::System.Delegate)(a)), ((global::System.Delegate)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRowToCollection(object a, object b) {
                ((global::System.Data.DataRowCollection)(a)).Add(((global::System.Data.DataRow)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a) {
                return ((global::System.Data.DataTable)(a)).NewRow();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b) {
                ((global::System.Data.DataRow)(a)).ItemArray = ((object[])(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b) {
                return ((global::System.Data.DataRowCollection)(a)).Find(((object[])(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object a) {
                return ((global::System.Data.InternalDataCollectionBase)(a)).GetEnumerator();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a) {
                return ((global::System.Data.DataTable)(a)).Clone();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallInitClass(object a) {
                ((SolteTro.LR.OperatorsDS1.ServerkindDataTable)(a)).InitClass();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object a) {
                return ((global::System.Data.DataTable)(a)).Columns;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object a, object b) {
                return ((global::System.Data.DataColumnCollection)(a))[((string)(b))];
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) {
                return global::System.Type.GetTypeFromHandle(a);
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b) {
                ((global::System.Data.DataColumnCollection)(a)).Add(((global::System.Data.DataColumn)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object a) {
                return ((global::System.Data.DataTable)(a)).Constraints;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object a, object b) {
                ((global::System.Data.ConstraintCollection)(a)).Add(((global::System.Data.Constraint)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAutoIncrement(object a, bool b) {
                ((global::System.Data.DataColumn)(a)).AutoIncrement = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAutoIncrementSeed(object a, long b) {
                ((global::System.Data.DataColumn)(a)).AutoIncrementSeed = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object a, bool b) {
                ((global::System.Data.DataColumn)(a)).AllowDBNull = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object a, bool b) {
                ((global::System.Data.DataColumn)(a)).Unique = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxLength(object a, int b) {
                ((global::System.Data.DataColumn)(a)).MaxLength = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetDefaultValue(object a, object b) {
                ((global::System.Data.DataColumn)(a)).DefaultValue = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallOnRowChanged(object a, object b) {
                ((SolteTro.LR.OperatorsDS1.ServerkindDataTable)(a)).OnRowChanged(((global::System.Data.DataRowChangeEventArgs)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangedRow(object a) {
                return ((global::System.Data.DataRowChangeEventArgs)(a)).Row;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetRowAction(object a) {
                return ((global::System.Data.DataRowChangeEventArgs)(a)).Action;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c) {
                ((SolteTro.LR.OperatorsDS1.ServerkindRowChangeEventHandler)(a)).Invoke(b, ((SolteTro.LR.OperatorsDS1.ServerkindRowChangeEvent)(c)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallOnRowChanging(object a, object b) {
                ((SolteTro.LR.OperatorsDS1.ServerkindDataTable)(a)).OnRowChanging(((global::System.Data.DataRowChangeEventArgs)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallOnRowDeleted(object a, object b) {
                ((SolteTro.LR.OperatorsDS1.ServerkindDataTable)(a)).OnRowDeleted(((global::System.Data.DataRowChangeEventArgs)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallOnRowDeleting(object a, object b) {
                ((SolteTro.LR.OperatorsDS1.ServerkindDataTable)(a)).OnRowDeleting(((global::System.Data.DataRowChangeEventArgs)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(object a, object b) {
                ((global::System.Data.DataRowCollection)(a)).Remove(((global::System.Data.DataRow)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAny)(a)).Namespace = ((string)(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MinOccurs = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MaxOccurs = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) {
                ((global::System.Xml.Schema.XmlSchemaAny)(a)).ProcessContents = b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object a) {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase)(a)).Items;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection)(a)).Add(((global::System.Xml.Schema.XmlSchemaObject)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).Name = ((string)(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).FixedValue = ((string)(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object a) {
                return ((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Attributes;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchemaSerializable(object a) {
                return ((SolteTro.LR.OperatorsDS1)(a)).GetSchemaSerializable();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object a) {
                return ((global::System.Xml.Schema.XmlSchema)(a)).TargetNamespace;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Contains(((string)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object a, object b) {
                ((global::System.Xml.Schema.XmlSchema)(a)).Write(((global::System.IO.Stream)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasForNamespace(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Schemas(((string)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumerableEnumerator(object a) {
                return ((global::System.Collections.IEnumerable)(a)).GetEnumerator();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorCurrent(object a) {
                return ((global::System.Collections.IEnumerator)(a)).Current;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b) {
                ((global::System.IO.Stream)(a)).SetLength(((long)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object a) {
                return ((global::System.IO.Stream)(a)).Length;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object a, long b) {
                ((global::System.IO.Stream)(a)).Position = ((long)(b));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object a) {
                return ((global::System.IO.Stream)(a)).Position;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object a) {
                return ((global::System.IO.Stream)(a)).ReadByte();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveEnumeratorNext(object a) {
                return ((global::System.Collections.IEnumerator)(a)).MoveNext();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object a) {
                ((global::System.IO.Stream)(a)).Close();
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchemaToSet(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Add(((global::System.Xml.Schema.XmlSchema)(b)));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ServerkindRowChangeEvent : global::System.EventArgs {

            private System.Data.DataRowAction eventActionField;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ServerkindRowChangeEvent(OperatorsDS1.ServerkindRow row, System.Data.DataRowAction action) {
                InitializeBase(this);
                this.eventRowField = row;
                this.eventActionField = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OperatorsDS1.ServerkindRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((OperatorsDS1.ServerkindRow)(this.eventRowField));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((System.Data.DataRowAction)(this.eventActionField));
                }
            }
        }
        
        public delegate void ServerkindRowChangeEventHandler(object sender, ServerkindRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class OperatorsRowChangeEvent : global::System.EventArgs {
            
            private System.Data.DataRowAction eventActionField;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OperatorsRowChangeEvent(OperatorsDS1.OperatorsRow row, System.Data.DataRowAction action) {
                InitializeBase(this);
                this.eventRowField = row;
                this.eventActionField = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OperatorsDS1.OperatorsRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((OperatorsDS1.OperatorsRow)(this.eventRowField));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((System.Data.DataRowAction)(this.eventActionField));
                }
            }
        }
        
        public delegate void OperatorsRowChangeEventHandler(object sender, OperatorsRowChangeEvent e);
    }
}

#pragma warning restore 1591
