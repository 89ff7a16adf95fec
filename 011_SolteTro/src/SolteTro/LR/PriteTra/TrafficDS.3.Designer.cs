namespace SolteTro.LR.PriteTra {
    
    
    public partial class TrafficDS : global::System.Data.DataSet {
        public partial class PVDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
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
                return ((global::System.Data.DataTable)a).Rows;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object a) {
                return ((global::System.Data.InternalDataCollectionBase)a).Count;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object a, int b) {
                return ((global::System.Data.DataRowCollection)a)[b];
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object b) {
                return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b) {
                return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object a, object b) {
                ((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a) {
                return ((global::System.Data.DataTable)a).NewRow();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b) {
                ((global::System.Data.DataRow)a).ItemArray = (object[])b;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b) {
                return ((global::System.Data.DataRowCollection)a).Find((object[])b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object a) {
                return ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a) {
                return ((global::System.Data.DataTable)a).Clone();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitTable(object a) {
                ((TrafficDS.PVDataTable)a).rg7PCZS6Lo();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object a) {
                return ((global::System.Data.DataTable)a).Columns;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object a, object b) {
                return ((global::System.Data.DataColumnCollection)a)[(string)b];
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) {
                return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a) {
                return global::System.Type.GetTypeFromHandle(a);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b) {
                ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object a) {
                return ((global::System.Data.DataTable)a).Constraints;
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
            internal static void SetCaption(object a, object b) {
                ((global::System.Data.DataColumn)a).Caption = (string)b;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangedRow(object a) {
                return ((global::System.Data.DataRowChangeEventArgs)a).Row;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetChangeAction(object a) {
                return ((global::System.Data.DataRowChangeEventArgs)a).Action;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c) {
                ((TrafficDS.PVRowChangeEventHandler)a).Invoke(b, (TrafficDS.PVRowChangeEvent)c);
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
            internal static object GetSerializableSchema(object a) {
                return ((TrafficDS)a).GetSchemaSerializable();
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
            internal static bool MoveNext(object a) {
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
        public partial class MonthTB_NewDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnmonth;
            
            private global::System.Data.DataColumn columnuv;
            
            private global::System.Data.DataColumn columnpv;
            
            private global::System.Data.DataColumn columnd_cid;
            
            private global::System.Data.DataColumn columnd_ip;
            
            private global::System.Data.DataColumn columnrsq;
            
            private global::System.Data.DataColumn columnav;
            
            private MonthTB_NewRowChangeEventHandler MonthTB_NewRowChangingEvent;
            
            private MonthTB_NewRowChangeEventHandler MonthTB_NewRowChangedEvent;
            
            private MonthTB_NewRowChangeEventHandler MonthTB_NewRowDeletingEvent;
            
            private MonthTB_NewRowChangeEventHandler MonthTB_NewRowDeletedEvent;
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn monthColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnmonth;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn uvColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnuv;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn pvColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnpv;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn d_cidColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnd_cid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn d_ipColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnd_ip;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn rsqColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnrsq;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn avColumn {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnav;
                }
            }
            
            /// <summary>
            ///Occurs when a <see cref="MonthTB_NewRow"/> is changing.
            ///</summary>
            public event MonthTB_NewRowChangeEventHandler MonthTB_NewRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.MonthTB_NewRowChangingEvent = ((MonthTB_NewRowChangeEventHandler)(yh0vYxAEBretiaN60iG(this.MonthTB_NewRowChangingEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.MonthTB_NewRowChangingEvent = ((MonthTB_NewRowChangeEventHandler)(c1s1lZAYp9VSpF2ehSQ(this.MonthTB_NewRowChangingEvent, value)));
                }
            }
            
            /// <summary>
            ///Occurs when a <see cref="MonthTB_NewRow"/> has been changed.
            ///</summary>
            public event MonthTB_NewRowChangeEventHandler MonthTB_NewRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.MonthTB_NewRowChangedEvent = ((MonthTB_NewRowChangeEventHandler)(yh0vYxAEBretiaN60iG(this.MonthTB_NewRowChangedEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.MonthTB_NewRowChangedEvent = ((MonthTB_NewRowChangeEventHandler)(c1s1lZAYp9VSpF2ehSQ(this.MonthTB_NewRowChangedEvent, value)));
                }
            }
            
            /// <summary>
            ///Occurs when a <see cref="MonthTB_NewRow"/> is deleting.
            ///</summary>
            public event MonthTB_NewRowChangeEventHandler MonthTB_NewRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.MonthTB_NewRowDeletingEvent = ((MonthTB_NewRowChangeEventHandler)(yh0vYxAEBretiaN60iG(this.MonthTB_NewRowDeletingEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.MonthTB_NewRowDeletingEvent = ((MonthTB_NewRowChangeEventHandler)(c1s1lZAYp9VSpF2ehSQ(this.MonthTB_NewRowDeletingEvent, value)));
                }
            }
            
            /// <summary>
            ///Occurs when a <see cref="MonthTB_NewRow"/> has been deleted.
            ///</summary>
            public event MonthTB_NewRowChangeEventHandler MonthTB_NewRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.MonthTB_NewRowDeletedEvent = ((MonthTB_NewRowChangeEventHandler)(yh0vYxAEBretiaN60iG(this.MonthTB_NewRowDeletedEvent, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.MonthTB_NewRowDeletedEvent = ((MonthTB_NewRowChangeEventHandler)(c1s1lZAYp9VSpF2ehSQ(this.MonthTB_NewRowDeletedEvent, value)));
                }
            }
            
            /// <summary>
            ///Gets the number of rows in the <see cref="MonthTB_NewDataTable"/>.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return FW5n4dAnjcLQsY9rJbF(Mdrq5tANU9IV1KBdYve(this));
                }
            }
            
            /// <summary>
            ///Gets the <see cref="MonthTB_NewRow"/> by index.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MonthTB_NewRow this[int index] {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((MonthTB_NewRow)(plrBdJA41P3osYMGbZf(Mdrq5tANU9IV1KBdYve(this), index)));
                }
            }
            
            /// <summary>
            ///Adds a <see cref="MonthTB_NewRow"/> to the <see cref="MonthTB_NewDataTable"/>.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AddMonthTB_NewRow(MonthTB_NewRow row) {
                nN0iv0AKSoDwBvA5H4m(Mdrq5tANU9IV1KBdYve(this), row);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MonthTB_NewDataTable() {
                hDR4SGyW4F0FOp3X0vd();
                EQneqVyUbQw9pk3Z5pH(this);
                jtFuiYAw4g4WNGWus3S(this, X05bMGyzIn7R948KZZU(32328));
                IIMw3tAsbuorwlWqTEr(this);
                UvjPfo4EFb();
                DmH8KoAhknkJ8ZvJUUX(this);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal MonthTB_NewDataTable(global::System.Data.DataTable table) {
                hDR4SGyW4F0FOp3X0vd();
                EQneqVyUbQw9pk3Z5pH(this);
                jtFuiYAw4g4WNGWus3S(this, UmDEbuAL8TIooCJFUrZ(table));
                if ((sFdJV0AbnTuM1IZ6EEN(table) != uytcOSAJHh99rCMqEML(Wjt2dAAT0DFc3bchKf6(table)))) {
                    c6IWu8AuBpDuktqy64S(this, sFdJV0AbnTuM1IZ6EEN(table));
                }
                if (qs04hFAOUfMavh4oTPU(RJMpJdAxbnLBRv7HgvQ(table).ToString(), wahfwQAf2HlKDRdFT8l(Wjt2dAAT0DFc3bchKf6(table)).ToString())) {
                    WRd1RvACPifkFxJKTvc(this, RJMpJdAxbnLBRv7HgvQ(table));
                }
                if (qs04hFAOUfMavh4oTPU(MvZle9Ar3hP71ObtTAI(table), Abla2FAGhDigA1sQ3Qg(Wjt2dAAT0DFc3bchKf6(table)))) {
                    UVDPyRAM4SLR8LQtu7Z(this, MvZle9Ar3hP71ObtTAI(table));
                }
                OYCJidAiTnrq4P6yaOl(this, RavEOkADEtqnHAeWVmh(table));
                OkAuy8AjI2bs24KQuoA(this, CVJcIxA7X9CEsb6dbOH(table));
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected MonthTB_NewDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
                hDR4SGyW4F0FOp3X0vd();
                rotDkZAchXgSOB21KgU(this, info, context);
                u3aPi8aPwZ();
            }
        }
    }
}
