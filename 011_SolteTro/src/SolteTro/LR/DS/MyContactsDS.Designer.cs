#pragma warning disable 1591

namespace SolteTro.LR.DS {
    
    
    public partial class MyContactsDS : global::System.Data.DataSet
    {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            global::SolteTro.LR.DS.MyContactsDS ds = new global::SolteTro.LR.DS.MyContactsDS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if ((xs.Contains(dsSchema.TargetNamespace) == true)) {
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
        internal static void BeginDataSetInit(object dataSet)
        {
            ((global::System.Data.DataSet)dataSet).BeginInit();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetTables(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Tables;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTablesChangedHandler(object tables, object handler)
        {
            ((global::System.Data.DataTableCollection)(tables)).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)(handler);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetRelations(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Relations;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRelationsChangedHandler(object relations, object handler)
        {
            ((global::System.Data.DataRelationCollection)(relations)).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)(handler);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndDataSetInit(object dataSet)
        {
            ((global::System.Data.DataSet)dataSet).EndInit();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsDataSetBinarySerialized(
    object dataSet, 
    object info, 
    global::System.Runtime.Serialization.StreamingContext context)
        {
            return ((global::SolteTro.LR.DS.MyContactsDS)dataSet).IsBinarySerialized((global::System.Runtime.Serialization.SerializationInfo)info, context);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle)
        {
            return global::System.Type.GetTypeFromHandle(handle);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSerializationValue(
    object info, 
    object name, 
    global::System.Type type)
        {
            return ((global::System.Runtime.Serialization.SerializationInfo)info).GetValue((string)name, type);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineSerializationModeFromInfo(
    object dataSet, 
    object info, 
    global::System.Runtime.Serialization.StreamingContext context)
        {
            return ((global::SolteTro.LR.DS.MyContactsDS)dataSet).DetermineSchemaSerializationMode((global::System.Runtime.Serialization.SerializationInfo)info, context);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadDataSetXmlSchema(object dataSet, object reader)
        {
            ((global::System.Data.DataSet)dataSet).ReadXmlSchema((global::System.Xml.XmlReader)reader);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableCollection(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Tables;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name)
        {
            return ((global::System.Data.DataTableCollection)tables)[(string)name];
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTable(object tables, object table)
        {
            ((global::System.Data.DataTableCollection)tables).Add((global::System.Data.DataTable)table);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetName(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).DataSetName;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object dataSet, object value)
        {
            ((global::System.Data.DataSet)dataSet).DataSetName = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetPrefix(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Prefix;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetPrefix(object dataSet, object value)
        {
            ((global::System.Data.DataSet)dataSet).Prefix = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetNamespace(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Namespace;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetNamespace(object dataSet, object value)
        {
            ((global::System.Data.DataSet)dataSet).Namespace = (string)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetLocale(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Locale;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetLocale(object dataSet, object value)
        {
            ((global::System.Data.DataSet)dataSet).Locale = (global::System.Globalization.CultureInfo)value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDataSetCaseSensitive(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).CaseSensitive;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetCaseSensitive(object dataSet, bool value)
        {
            ((global::System.Data.DataSet)dataSet).CaseSensitive = value;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetDataSetEnforceConstraints(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).EnforceConstraints;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetEnforceConstraints(object dataSet, bool value)
        {
            ((global::System.Data.DataSet)dataSet).EnforceConstraints = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void MergeDataSet(object dataSet, object source, bool preserveChanges, global::System.Data.MissingSchemaAction missingSchemaAction)
        {
            ((global::System.Data.DataSet)dataSet).Merge((global::System.Data.DataSet)source, preserveChanges, missingSchemaAction);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadXmlSchemaFromReader(object dataSet, object reader)
        {
            ((global::System.Data.DataSet)dataSet).ReadXmlSchema((global::System.Xml.XmlReader)reader);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetDataSetSerializationData(object dataSet, object info, global::System.Runtime.Serialization.StreamingContext context)
        {
            ((global::SolteTro.LR.DS.MyContactsDS)dataSet).GetSerializationData((global::System.Runtime.Serialization.SerializationInfo)info, context);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CloneDataSet(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).Clone();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitDataSetVars(object dataSet)
        {
            ((global::SolteTro.LR.DS.MyContactsDS)(dataSet)).InitVars();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode GetDataSetSchemaSerializationMode(object dataSet)
        {
            return ((global::System.Data.DataSet)dataSet).SchemaSerializationMode;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetSchemaSerializationMode(object dataSet, global::System.Data.SchemaSerializationMode value)
        {
            ((global::System.Data.DataSet)dataSet).SchemaSerializationMode = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineSerializationModeFromReader(object dataSet, object reader)
        {
            return ((global::SolteTro.LR.DS.MyContactsDS)dataSet).DetermineSchemaSerializationMode((global::System.Xml.XmlReader)reader);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetDataSet(object dataSet)
        {
            ((global::System.Data.DataSet)dataSet).Reset();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadDataSetXml(object dataSet, object reader)
        {
            return ((global::System.Data.DataSet)dataSet).ReadXml((global::System.Xml.XmlReader)reader);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadXmlFromReader(object dataSet, object reader)
        {
            return ((global::System.Data.DataSet)dataSet).ReadXml((global::System.Xml.XmlReader)reader);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteDataSetXmlSchema(object dataSet, object writer)
        {
            ((global::System.Data.DataSet)dataSet).WriteXmlSchema((global::System.Xml.XmlWriter)writer);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object stream, long value)
        {
            ((global::System.IO.Stream)stream).Position = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadSchema(
    object reader, 
    object validationEventHandler)
        {
            return global::System.Xml.Schema.XmlSchema.Read((global::System.Xml.XmlReader)reader, (global::System.Xml.Schema.ValidationEventHandler)validationEventHandler);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitDataTable1Vars(object table)
        {
            ((global::SolteTro.LR.DS.MyContactsDS.DataTable1DataTable)(table)).InitVars();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitDataTable2Vars(object table)
        {
            ((global::SolteTro.LR.DS.MyContactsDS.DataTable2DataTable)(table)).InitVars();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitDataTable3Vars(object table)
        {
            ((global::SolteTro.LR.DS.MyContactsDS.DataTable3DataTable)(table)).InitVars();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ComponentModel.CollectionChangeAction GetChangeAction(object e)
        {
            return ((global::System.ComponentModel.CollectionChangeEventArgs)e).Action;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAnyNamespace(object any, object value)
        {
            ((global::System.Xml.Schema.XmlSchemaAny)(any)).Namespace = ((string)(value));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGroupItems(object group)
        {
            return ((global::System.Xml.Schema.XmlSchemaGroupBase)group).Items;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddSchemaObject(object collection, object schemaObject)
        {
            return ((global::System.Xml.Schema.XmlSchemaObjectCollection)collection).Add((global::System.Xml.Schema.XmlSchemaObject)(schemaObject));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTypeParticle(object type, object value)
        {
            ((global::System.Xml.Schema.XmlSchemaComplexType)(type)).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(value));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetSchemaSerializable(object dataSet)
        {
            return ((global::SolteTro.LR.DS.MyContactsDS)dataSet).GetSchemaSerializable();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTargetNamespace(object schema)
        {
            return ((global::System.Xml.Schema.XmlSchema)schema).TargetNamespace;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool SchemaSetContains(object schemaSet, object targetNamespace)
        {
            return ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Contains((string)targetNamespace);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteSchema(object schema, object stream)
        {
            ((global::System.Xml.Schema.XmlSchema)(schema)).Write((global::System.IO.Stream)(stream));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSchemas(object schemaSet, object targetNamespace)
        {
            return ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Schemas((string)targetNamespace);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorOf(object enumerable)
        {
            return ((global::System.Collections.IEnumerable)enumerable).GetEnumerator();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((global::System.Collections.IEnumerator)enumerator).Current;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamLength(object stream, long value)
        {
            ((global::System.IO.Stream)stream).SetLength(value);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream)
        {
            return ((global::System.IO.Stream)stream).Length;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamPosition(object stream)
        {
            return ((global::System.IO.Stream)stream).Position;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStreamByte(object stream)
        {
            return ((global::System.IO.Stream)stream).ReadByte();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextOf(object enumerator)
        {
            return ((global::System.Collections.IEnumerator)enumerator).MoveNext();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((global::System.IO.Stream)stream).Close();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddSchema(object schemaSet, object schema)
        {
            return ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Add((global::System.Xml.Schema.XmlSchema)(schema));
        }
        
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DataTable1DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnTelMobile;
            
            private global::System.Data.DataColumn columnTelWork;
            
            private global::System.Data.DataColumn columnTelHome;
            
            private global::System.Data.DataColumn columnEmailWork;
            
            private global::System.Data.DataColumn columnHomeEmail;
            
            
            private global::System.Data.DataColumn columnCompanyName;
            
            
            
            private global::System.Data.DataColumn columnCategory;
            
            private global::System.Data.DataColumn columnStateFile;
            
            private global::System.Data.DataColumn columnImageSrcFront;
            
            private global::System.Data.DataColumn columnImageSrcSettings;

            private global::System.Data.DataColumn columnImageSrcBack;
            
            private global::System.Data.DataColumn columnImageSrcWhole;
            
            private global::System.Data.DataColumn columnImageSrcLocalSettings;
            
            private global::System.Data.DataColumn columnImageSrcOther1;
            
            private global::System.Data.DataColumn columnImageSrcOther2;
            
            private global::System.Data.DataColumn columnImageSrcOther3;
            
            private global::System.Data.DataColumn columnUserID;
            
            private global::System.Data.DataColumn columnUserIDOwner;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnWebSite;
            
            private global::System.Data.DataColumn columnSecOne;
            
            private global::System.Data.DataColumn columnSecTwo;
            
            private global::System.Data.DataColumn columnSecThree;
            
            private global::System.Data.DataColumn columnSecFour;
            
            private global::System.Data.DataColumn columnws_id;
            
            private global::System.Data.DataColumn columnws_ID_old;
            
            private global::System.Data.DataColumn columnTime;
            
            

            private DataTable1RowChangeEventHandler DataTable1RowChanging;
            
            private DataTable1RowChangeEventHandler DataTable1RowChanged;
            
            private DataTable1RowChangeEventHandler DataTable1RowDeleting;
            
            private DataTable1RowChangeEventHandler DataTable1RowDeleted;
        }
    }
}

#pragma warning restore 1591
