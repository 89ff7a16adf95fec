namespace SolteTro.LR.PriteTra {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEffect : global::System.Data.DataSet {  
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class dateeffectDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetDataSetNamespace(global::System.Object a0) {
                object tempRet0 = ((global::System.Data.DataSet)(a0)).Namespace;
                return (global::System.Object)(tempRet0);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataTable)(a0)).Namespace = (System.String)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetTablePrefix(global::System.Object a0) {
                object tempRet1 = ((global::System.Data.DataTable)(a0)).Prefix;
                return (global::System.Object)(tempRet1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataTable)(a0)).Prefix = (System.String)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int32 GetMinimumCapacity(global::System.Object a0) {
                int tempRet2 = ((global::System.Data.DataTable)(a0)).MinimumCapacity;
                return (global::System.Int32)(tempRet2);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(global::System.Object a0, global::System.Int32 a1) {
                ((global::System.Data.DataTable)(a0)).MinimumCapacity = (int)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetRows(global::System.Object a0) {
                object tempRet3 = ((global::System.Data.DataTable)(a0)).Rows;
                return (global::System.Object)(tempRet3);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int32 GetCollectionCount(global::System.Object a0) {
                int tempRet4 = ((global::System.Data.InternalDataCollectionBase)(a0)).Count;
                return (global::System.Int32)(tempRet4);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetRowAt(global::System.Object a0, global::System.Int32 a1) {
                object tempRet5 = ((global::System.Data.DataRowCollection)(a0))[(int)(a1)];
                return (global::System.Object)(tempRet5);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object CombineDelegates(global::System.Object a0, global::System.Object a1) {
                object tempRet6 = global::System.Delegate.Combine(((global::System.Delegate)(a0)), ((global::System.Delegate)(a1)));
                return (global::System.Object)(tempRet6);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object RemoveDelegate(global::System.Object a0, global::System.Object a1) {
                object tempRet7 = global::System.Delegate.Remove(((global::System.Delegate)(a0)), ((global::System.Delegate)(a1)));
                return (global::System.Object)(tempRet7);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRowToCollection(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataRowCollection)(a0)).Add(((global::System.Data.DataRow)(a1)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object CreateNewRow(global::System.Object a0) {
                object tempRet8 = ((global::System.Data.DataTable)(a0)).NewRow();
                return (global::System.Object)(tempRet8);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataRow)(a0)).ItemArray = (object[])(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object FindRow(global::System.Object a0, global::System.Object a1) {
                object tempRet9 = ((global::System.Data.DataRowCollection)(a0)).Find(((object[])(a1)));
                return (global::System.Object)(tempRet9);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetCollectionEnumerator(global::System.Object a0) {
                object tempRet10 = ((global::System.Data.InternalDataCollectionBase)(a0)).GetEnumerator();
                return (global::System.Object)(tempRet10);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object CloneTable(global::System.Object a0) {
                object tempRet11 = ((global::System.Data.DataTable)(a0)).Clone();
                return (global::System.Object)(tempRet11);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallInitClass(global::System.Object a0) {
                ((SolteTro.LR.PriteTra.DSEffect.dateeffectDataTable)(a0)).InitClass();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetColumns(global::System.Object a0) {
                object tempRet12 = ((global::System.Data.DataTable)(a0)).Columns;
                return (global::System.Object)(tempRet12);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetColumnByName(global::System.Object a0, global::System.Object a1) {
                object tempRet13 = ((global::System.Data.DataColumnCollection)(a0))[((System.String)(a1))];
                return (global::System.Object)(tempRet13);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type TypeFromHandle(global::System.RuntimeTypeHandle a0) {
                System.Type tempRet14 = global::System.Type.GetTypeFromHandle(a0);
                return (global::System.Type)(tempRet14);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataColumnCollection)(a0)).Add(((global::System.Data.DataColumn)(a1)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetConstraints(global::System.Object a0) {
                object tempRet15 = ((global::System.Data.DataTable)(a0)).Constraints;
                return (global::System.Object)(tempRet15);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.ConstraintCollection)(a0)).Add(((global::System.Data.Constraint)(a1)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(global::System.Object a0, global::System.Boolean a1) {
                ((global::System.Data.DataColumn)(a0)).AllowDBNull = (bool)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(global::System.Object a0, global::System.Boolean a1) {
                ((global::System.Data.DataColumn)(a0)).Unique = (bool)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetEventRow(global::System.Object a0) {
                object tempRet16 = ((global::System.Data.DataRowChangeEventArgs)(a0)).Row;
                return (global::System.Object)(tempRet16);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetEventAction(global::System.Object a0) {
                System.Data.DataRowAction tempRet17 = ((global::System.Data.DataRowChangeEventArgs)(a0)).Action;
                return (global::System.Data.DataRowAction)(tempRet17);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(global::System.Object a0, global::System.Object a1, global::System.Object a2) {
                ((SolteTro.LR.PriteTra.DSEffect.dateeffectRowChangeEventHandler)(a0)).Invoke(a1, ((SolteTro.LR.PriteTra.DSEffect.dateeffectRowChangeEvent)(a2)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(global::System.Object a0, global::System.Object a1) {
                ((global::System.Data.DataRowCollection)(a0)).Remove(((global::System.Data.DataRow)(a1)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(global::System.Object a0, global::System.Object a1) {
                ((global::System.Xml.Schema.XmlSchemaAny)(a0)).Namespace = (string)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(global::System.Object a0, global::System.Decimal a1) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a0)).MinOccurs = (decimal)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(global::System.Object a0, global::System.Decimal a1) {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a0)).MaxOccurs = (decimal)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(global::System.Object a0, global::System.Xml.Schema.XmlSchemaContentProcessing a1) {
                ((global::System.Xml.Schema.XmlSchemaAny)(a0)).ProcessContents = (System.Xml.Schema.XmlSchemaContentProcessing)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetGroupItems(global::System.Object a0) {
                object tempRet18 = ((global::System.Xml.Schema.XmlSchemaGroupBase)(a0)).Items;
                return (global::System.Object)(tempRet18);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int32 AddSchemaObject(global::System.Object a0, global::System.Object a1) {
                int tempRet19 = ((global::System.Xml.Schema.XmlSchemaObjectCollection)(a0)).Add(((global::System.Xml.Schema.XmlSchemaObject)(a1)));
                return (global::System.Int32)(tempRet19);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(global::System.Object a0, global::System.Object a1) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a0)).Name = (System.String)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(global::System.Object a0, global::System.Object a1) {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a0)).FixedValue = (System.String)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetComplexTypeAttributes(global::System.Object a0) {
                object tempRet20 = ((global::System.Xml.Schema.XmlSchemaComplexType)(a0)).Attributes;
                return (global::System.Object)(tempRet20);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(global::System.Object a0, global::System.Object a1) {
                ((global::System.Xml.Schema.XmlSchemaComplexType)(a0)).Particle = (System.Xml.Schema.XmlSchemaParticle)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetDataSetSchemaSerializable(global::System.Object a0) {
                object tempRet21 = ((SolteTro.LR.PriteTra.DSEffect)(a0)).GetSchemaSerializable();
                return (global::System.Object)(tempRet21);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetTargetNamespace(global::System.Object a0) {
                object tempRet22 = ((global::System.Xml.Schema.XmlSchema)(a0)).TargetNamespace;
                return (global::System.Object)(tempRet22);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Boolean SchemaSetContains(global::System.Object a0, global::System.Object a1) {
                bool tempRet23 = ((global::System.Xml.Schema.XmlSchemaSet)(a0)).Contains(((System.String)(a1)));
                return (global::System.Boolean)(tempRet23);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(global::System.Object a0, global::System.Object a1) {
                ((global::System.Xml.Schema.XmlSchema)(a0)).Write(((global::System.IO.Stream)(a1)));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetSchemas(global::System.Object a0, global::System.Object a1) {
                object tempRet24 = ((global::System.Xml.Schema.XmlSchemaSet)(a0)).Schemas(((System.String)(a1)));
                return (global::System.Object)(tempRet24);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetEnumeratorOf(global::System.Object a0) {
                object tempRet25 = ((global::System.Collections.IEnumerable)(a0)).GetEnumerator();
                return (global::System.Object)(tempRet25);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object GetCurrent(global::System.Object a0) {
                object tempRet26 = ((global::System.Collections.IEnumerator)(a0)).Current;
                return (global::System.Object)(tempRet26);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(global::System.Object a0, global::System.Int64 a1) {
                ((global::System.IO.Stream)(a0)).SetLength((long)(a1));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int64 GetStreamLength(global::System.Object a0) {
                long tempRet27 = ((global::System.IO.Stream)(a0)).Length;
                return (global::System.Int64)(tempRet27);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(global::System.Object a0, global::System.Int64 a1) {
                ((global::System.IO.Stream)(a0)).Position = (long)(a1);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int64 GetStreamPosition(global::System.Object a0) {
                long tempRet28 = ((global::System.IO.Stream)(a0)).Position;
                return (global::System.Int64)(tempRet28);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Int32 ReadStreamByte(global::System.Object a0) {
                int tempRet29 = ((global::System.IO.Stream)(a0)).ReadByte();
                return (global::System.Int32)(tempRet29);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Boolean MoveNext(global::System.Object a0) {
                bool tempRet30 = ((global::System.Collections.IEnumerator)(a0)).MoveNext();
                return (global::System.Boolean)(tempRet30);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(global::System.Object a0) {
                ((global::System.IO.Stream)(a0)).Close();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Object AddSchema(global::System.Object a0, global::System.Object a1) {
                object tempRet31 = ((global::System.Xml.Schema.XmlSchemaSet)(a0)).Add(((global::System.Xml.Schema.XmlSchema)(a1)));
                return (global::System.Object)(tempRet31);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class regioneffectDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            private global::System.Data.DataColumn columnregion;
            private global::System.Data.DataColumn columnsumuv;
            private global::System.Data.DataColumn columnsumpv;
            private global::System.Data.DataColumn columnrequest;
            private global::System.Data.DataColumn columninvite;
            private global::System.Data.DataColumn columnsuccess;
            private global::System.Data.DataColumn columnclickrate;
            private global::System.Data.DataColumn columnconnectrate;
            private global::System.Data.DataColumn columninviterate;
            private global::System.Data.DataColumn columnrequestrate;
            private global::System.Data.DataColumn columnconvertrate;

            private regioneffectRowChangeEventHandler regioneffectRowChangingEvent;

            private regioneffectRowChangeEventHandler regioneffectRowChangedEvent;

            private regioneffectRowChangeEventHandler regioneffectRowDeletingEvent;

            private regioneffectRowChangeEventHandler regioneffectRowDeletedEvent;

            /// <summary>
            ///Initializes a new instance of regioneffectDataTable class.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public regioneffectDataTable() {
                this.TableName = "regioneffect";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            ///Initialize a new instance of regioneffectDataTable class with the given table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal regioneffectDataTable(global::System.Data.DataTable table) {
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

            /// <summary>
            ///Initialize a new instance of regioneffectDataTable class with the given SerializationInfo and StreamingContext.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected regioneffectDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
            base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn regionColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnregion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn sumuvColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnsumuv;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn sumpvColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnsumpv;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn requestColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnrequest;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn inviteColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columninvite;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn successColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnsuccess;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn clickrateColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnclickrate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn connectrateColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnconnectrate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn inviterateColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columninviterate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn requestrateColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnrequestrate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn convertrateColumn {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.columnconvertrate;
                }
            }

            /// <summary>
            ///Gets the number of rows in the DataTable.
            ///</summary>
            [global::System.ComponentModel.Browsable(false)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int Count {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            ///Gets the regioneffectRow object at the specified index.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public regioneffectRow this[int index] {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return ((regioneffectRow)(this.Rows[index]));
                }
            }

            /// <summary>
            ///Occurs before a DataRow value changes.
            ///</summary>
            public event regioneffectRowChangeEventHandler regioneffectRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.regioneffectRowChangingEvent = ((regioneffectRowChangeEventHandler)(global::System.Delegate.Combine(this.regioneffectRowChangingEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.regioneffectRowChangingEvent = ((regioneffectRowChangeEventHandler)(global::System.Delegate.Remove(this.regioneffectRowChangingEvent, value)));
                }
            }
            
            /// <summary>
            ///Occurs after a DataRow value changes.
            ///</summary>
            public event regioneffectRowChangeEventHandler regioneffectRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.regioneffectRowChangedEvent = ((regioneffectRowChangeEventHandler)(global::System.Delegate.Combine(this.regioneffectRowChangedEvent, value)));
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.regioneffectRowChangedEvent = ((regioneffectRowChangeEventHandler)(global::System.Delegate.Remove(this.regioneffectRowChangedEvent, value)));
                }
            }
        }
    }
}
