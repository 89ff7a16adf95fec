namespace SolteTro.LR.HistoryData {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LRLocalDS1 : global::System.Data.DataSet {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RuntimeInit() {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BeginInitDataSet(object dataSet) => ((global::System.Data.DataSet)dataSet).BeginInit();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTables(object dataSet) => ((global::System.Data.DataSet)dataSet).Tables;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTablesChangedHandler(object tables, object handler) => ((global::System.Data.DataTableCollection)tables).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)handler;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRelations(object dataSet) => ((global::System.Data.DataSet)dataSet).Relations;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddRelationsChangedHandler(object relations, object handler) => ((global::System.Data.DataRelationCollection)relations).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)handler;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInitDataSet(object dataSet) => ((global::System.Data.DataSet)dataSet).EndInit();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckBinarySerialized(object dataSet, object info, global::System.Runtime.Serialization.StreamingContext context) => ((LRLocalDS1)dataSet).IsBinarySerialized((System.Runtime.Serialization.SerializationInfo)info, context);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int id)
        {
            return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSerializationValue(object info, object name, global::System.Type type) => ((global::System.Runtime.Serialization.SerializationInfo)info).GetValue((string)name, type);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode GetSchemaSerializationMode(object dataSet, object info, global::System.Runtime.Serialization.StreamingContext context) => ((LRLocalDS1)dataSet).DetermineSchemaSerializationMode((System.Runtime.Serialization.SerializationInfo)info, context);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadSchema(object dataSet, object reader) => ((System.Data.DataSet)dataSet).ReadXmlSchema((System.Xml.XmlReader)reader);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableCollection(object dataSet) => ((System.Data.DataSet)dataSet).Tables;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableByName(object tables, object name) => ((System.Data.DataTableCollection)tables)[(string)name];

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddTable(object tables, object table) => ((System.Data.DataTableCollection)tables).Add((System.Data.DataTable)table);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataSetName(object dataSet) => ((global::System.Data.DataSet)dataSet).DataSetName;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object dataSet, object name) => ((global::System.Data.DataSet)dataSet).DataSetName = (string)name;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPrefix(object dataSet) => ((global::System.Data.DataSet)dataSet).Prefix;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPrefix(object dataSet, object prefix) => ((global::System.Data.DataSet)dataSet).Prefix = (string)prefix;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNamespace(object dataSet) => ((global::System.Data.DataSet)dataSet).Namespace;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            JZeI9AhrlVKiJO5m2Fyh(this, new global::System.Xml.XmlTextWriter((System.IO.Stream)stream, null));
            I6lrkFhrR0ueO5a170wY(stream, (long)0);
            return (global::System.Xml.Schema.XmlSchema)WSbBEwhr9DguSbdEwG71(new global::System.Xml.XmlTextReader((System.IO.Stream)stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
            R4HLfPHSKq = ((TrackDataTable)(GetTableByName(GetTables(this), GetString(105570))));
            if (initTable) {
                if (R4HLfPHSKq != null) {
                    gsIKjHhr0B6jWdN7eK3j(R4HLfPHSKq);
                }
            }
            SynLvJerlF = ((LastWriteTickDataTable)(GetTableByName(GetTables(this), GetString(105584))));
            if (initTable) {
                if (SynLvJerlF != null) {
                    se90HFhrSVoDrrSyOEmp(SynLvJerlF);
                }
            }
            r76LrdcvF7 = ((ActListDataTable)(GetTableByName(GetTables(this), GetString(105614))));
            if (initTable) {
                if (r76LrdcvF7 != null) {
                    aNvVSPhr3lfCJQH89Bcw(r76LrdcvF7);
                }
            }
            Yt6LowlTru = ((ChatDataTable)(GetTableByName(GetTables(this), GetString(38544))));
            if (initTable) {
                if (Yt6LowlTru != null) {
                    GImMYLhreksU8jd72qaS(Yt6LowlTru);
                }
            }
            MovLpiZcA5 = ((ChatWordsDataTable)(GetTableByName(GetTables(this), GetString(74932))));
            if (initTable) {
                if (MovLpiZcA5 != null) {
                    Yl8SdahrX4UjVJ65nSUH(MovLpiZcA5);
                }
            }
            LkfLz0wWZ3 = ((CountTBDataTable)(GetTableByName(GetTables(this), GetString(105632))));
            if (initTable) {
                if (LkfLz0wWZ3 != null) {
                    u6j53lhrd3jXBTZho7Gn(LkfLz0wWZ3);
                }
            }
            l47s9K8RiI = ((visitorsDataTable)(GetTableByName(GetTables(this), GetString(105650))));
            if (initTable) {
                if (l47s9K8RiI != null) {
                    OIP86chr8uyKitb3xGkE(l47s9K8RiI);
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            SetDataSetName(this, GetString(105670));
            SetPrefix(this, "");
            jT2rbdhrMUThQwm1Vesv(this, GetString(105694));
            IQa19OhrNSrImME1vYIT(this, true);
            tVXcR2hrkwKySJWFdojk(this, global::System.Data.SchemaSerializationMode.IncludeSchema);
            R4HLfPHSKq = new TrackDataTable();
            AddTable(GetTables(this), R4HLfPHSKq);
            SynLvJerlF = new LastWriteTickDataTable();
            AddTable(GetTables(this), SynLvJerlF);
            r76LrdcvF7 = new ActListDataTable();
            AddTable(GetTables(this), r76LrdcvF7);
            Yt6LowlTru = new ChatDataTable();
            AddTable(GetTables(this), Yt6LowlTru);
            MovLpiZcA5 = new ChatWordsDataTable();
            AddTable(GetTables(this), MovLpiZcA5);
            LkfLz0wWZ3 = new CountTBDataTable();
            AddTable(GetTables(this), LkfLz0wWZ3);
            l47s9K8RiI = new visitorsDataTable();
            AddTable(GetTables(this), l47s9K8RiI);
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeTrack() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeLastWriteTick() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeActList() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeChat() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeChatWords() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeCountTB() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializevisitors() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if (L2DZmmhrp0OtUPSLZac1(e) == global::System.ComponentModel.CollectionChangeAction.Remove) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            LRLocalDS1 ds = new LRLocalDS1();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            dycWBchrVAjiiPlufTUo(any, GetNamespace(ds));
            aryB04hrAcAEdSxn8dj3(bfYBnVhryYyPKA6jTvmM(sequence), any);
            Qi0c5Phrqiqd4CA99aIx(type, sequence);
            global::System.Xml.Schema.XmlSchema dsSchema = ((global::System.Xml.Schema.XmlSchema)(mXvDUOhrPHZBxDIXi1UF(ds)));
            if (vA8JqohrBfKFCmBDfMGY(xs, t0491VhrF08Ig4xVLrbp(dsSchema))) {
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                System.IO.MemoryStream stream2 = new System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    ceQHUchraMJVR8Swdp7m(dsSchema, stream);
                    System.Collections.IEnumerator schemas = ((System.Collections.IEnumerator)(uKdSdfhrtPvsNWgJapSd(dS7DsshrHsZfBULZdrGC(xs, t0491VhrF08Ig4xVLrbp(dsSchema)))));
                    while (STojJJhrmOssJyWq3Kjq(schemas)) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(kTcbcbhrQEoQ3yNYE01P(schemas)));
                        Q2kvbJhrI2F4HwYKZnJl(stream2, (long)0);
                        ceQHUchraMJVR8Swdp7m(schema, stream2);
                        if (LeR3crhr68gI6YLr77lu(stream) == LeR3crhr68gI6YLr77lu(stream2)) {
                            I6lrkFhrR0ueO5a170wY(stream, (long)0);
                            I6lrkFhrR0ueO5a170wY(stream2, (long)0);
                            while (jQxGQvhr5e8OHgKuCGXu(stream) != LeR3crhr68gI6YLr77lu(stream)
                                        && Y7qlVdhr14S50agxI4Nq(stream) == Y7qlVdhr14S50agxI4Nq(stream2)) {
                            }
                            if (jQxGQvhr5e8OHgKuCGXu(stream) == LeR3crhr68gI6YLr77lu(stream)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if (stream != null) {
                        cgj4pKhrWxE7kHHgpqY6(stream);
                    }
                    if (stream2 != null) {
                        cgj4pKhrWxE7kHHgpqY6(stream2);
                    }
                }
            }
            E8kyMUhrUOAfb4rHmCm0(xs, dsSchema);
            return type;
        }
    }
}
