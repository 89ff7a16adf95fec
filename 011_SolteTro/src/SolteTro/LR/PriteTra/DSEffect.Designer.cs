#pragma warning disable 1591

namespace SolteTro.LR.PriteTra {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEffect : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializevisitor() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeseeffect() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializekeywordeffect() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializelinkseffect() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializedateeffecttimeinterval() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializetracks1() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializekeywordbyself() {
		    return false;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DSEffect ds = new DSEffect();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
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
        internal static void BeginInit(object @this) => ((global::System.Data.DataSet)(@this)).BeginInit();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Tables(object @this) => ((global::System.Data.DataSet)(@this)).Tables;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void add_CollectionChanged(object @this, object value) => ((global::System.Data.DataTableCollection)(@this)).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Relations(object @this) => ((global::System.Data.DataSet)(@this)).Relations;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void add_RelationsCollectionChanged(object @this, object value) => ((global::System.Data.DataRelationCollection)(@this)).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndInit(object @this) => ((global::System.Data.DataSet)(@this)).EndInit();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Always_true() => true;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Always_false() => false;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBinarySerialized(object @this, object info, global::System.Runtime.Serialization.StreamingContext context) => ((DSEffect)(@this)).IsBinarySerialized((global::System.Runtime.Serialization.SerializationInfo)(info), context);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) => global::System.Type.GetTypeFromHandle(handle);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValue(object @this, object operand, global::System.Type type) => ((global::System.Runtime.Serialization.SerializationInfo)(@this)).GetValue((string)(operand), type);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineSchemaSerializationMode(object @this, object info, global::System.Runtime.Serialization.StreamingContext context) => ((DSEffect)(@this)).DetermineSchemaSerializationMode((global::System.Runtime.Serialization.SerializationInfo)(info), context);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadXmlSchema(object @this, object reader) => ((global::System.Data.DataSet)(@this)).ReadXmlSchema((global::System.Xml.XmlReader)(reader));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_TablesCollection(object @this) => ((global::System.Data.DataSet)(@this)).Tables;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Item(object @this, object index) => ((global::System.Data.DataTableCollection)(@this))[(string)(index)];
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Add(object @this, object table) => ((global::System.Data.DataTableCollection)(@this)).Add((global::System.Data.DataTable)(table));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_DataSetName(object @this) => ((global::System.Data.DataSet)(@this)).DataSetName;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_DataSetName(object @this, object value) => ((global::System.Data.DataSet)(@this)).DataSetName = (string)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Prefix(object @this) => ((global::System.Data.DataSet)(@this)).Prefix;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Prefix(object @this, object value) => ((global::System.Data.DataSet)(@this)).Prefix = (string)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Namespace(object @this) => ((global::System.Data.DataSet)(@this)).Namespace;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Namespace(object @this, object value) => ((global::System.Data.DataSet)(@this)).Namespace = (string)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Locale(object @this) => ((global::System.Data.DataSet)(@this)).Locale;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Locale(object @this, object value) => ((global::System.Data.DataSet)(@this)).Locale = (global::System.Globalization.CultureInfo)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool get_CaseSensitive(object @this) => ((global::System.Data.DataSet)(@this)).CaseSensitive;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_CaseSensitive(object @this, bool value) => ((global::System.Data.DataSet)(@this)).CaseSensitive = (bool)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool get_EnforceConstraints(object @this) => ((global::System.Data.DataSet)(@this)).EnforceConstraints;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_EnforceConstraints(object @this, bool value) => ((global::System.Data.DataSet)(@this)).EnforceConstraints = (bool)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Merge(object @this, object dataSet, bool preserveChanges, global::System.Data.MissingSchemaAction missingSchemaAction) => ((global::System.Data.DataSet)(@this)).Merge((global::System.Data.DataSet)(dataSet), preserveChanges, missingSchemaAction);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReadSchema(object @this, object reader) => ((global::System.Data.DataSet)(@this)).ReadXmlSchema((global::System.Xml.XmlReader)(reader));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GetSerializationData(object @this, object info, global::System.Runtime.Serialization.StreamingContext context) => ((DSEffect)(@this)).GetSerializationData((global::System.Runtime.Serialization.SerializationInfo)(info), context);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Clone(object @this) => ((global::System.Data.DataSet)(@this)).Clone();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVars(object @this) => ((DSEffect)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode get_SchemaSerializationMode(object @this) => ((global::System.Data.DataSet)(@this)).SchemaSerializationMode;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_SchemaSerializationMode(object @this, global::System.Data.SchemaSerializationMode value) => ((global::System.Data.DataSet)(@this)).SchemaSerializationMode = (global::System.Data.SchemaSerializationMode)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode DetermineSchemaSerializationModeFromReader(object @this, object reader) => ((DSEffect)(@this)).DetermineSchemaSerializationMode((global::System.Xml.XmlReader)(reader));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Reset(object @this) => ((global::System.Data.DataSet)(@this)).Reset();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadXml(object @this, object reader) => ((global::System.Data.DataSet)(@this)).ReadXml((global::System.Xml.XmlReader)(reader));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode ReadXmlData(object @this, object reader) => ((global::System.Data.DataSet)(@this)).ReadXml((global::System.Xml.XmlReader)(reader));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteXmlSchema(object @this, object writer) => ((global::System.Data.DataSet)(@this)).WriteXmlSchema((global::System.Xml.XmlWriter)(writer));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Position(object @this, long value) => ((global::System.IO.Stream)(@this)).Position = (long)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Read(object reader, object validationEventHandler) => global::System.Xml.Schema.XmlSchema.Read((global::System.Xml.XmlReader)(reader), (global::System.Xml.Schema.ValidationEventHandler)(validationEventHandler));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsDateeffect(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.dateeffectDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsRegioneffect(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.regioneffectDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsTracks(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.tracksDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsVisitor(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.visitorDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsSeeffect(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.seeffectDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsKeywordeffect(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.keywordeffectDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsLinkseffect(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.linkseffectDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsDateeffecttimeinterval(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.dateeffecttimeintervalDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsTracks1(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.tracks1DataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitVarsKeywordbyself(object @this) => ((global::SolteTro.LR.PriteTra.DSEffect.keywordbyselfDataTable)(@this)).InitVars();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ComponentModel.CollectionChangeAction get_Action(object @this) => ((global::System.ComponentModel.CollectionChangeEventArgs)(@this)).Action;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_AnyNamespace(object @this, object value) => ((global::System.Xml.Schema.XmlSchemaAny)(@this)).Namespace = (string)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Items(object @this) => ((global::System.Xml.Schema.XmlSchemaGroupBase)(@this)).Items;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int AddItem(object @this, object item) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)(@this)).Add((global::System.Xml.Schema.XmlSchemaObject)(item));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Particle(object @this, object value) => ((global::System.Xml.Schema.XmlSchemaComplexType)(@this)).Particle = (global::System.Xml.Schema.XmlSchemaParticle)(value);
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSchemaSerializable(object @this) => ((DSEffect)(@this)).GetSchemaSerializable();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_TargetNamespace(object @this) => ((global::System.Xml.Schema.XmlSchema)(@this)).TargetNamespace;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Contains(object @this, object targetNamespace) => ((global::System.Xml.Schema.XmlSchemaSet)(@this)).Contains((string)(targetNamespace));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Write(object @this, object stream) => ((global::System.Xml.Schema.XmlSchema)(@this)).Write((global::System.IO.Stream)(stream));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Schemas(object @this, object targetNamespace) => ((global::System.Xml.Schema.XmlSchemaSet)(@this)).Schemas((string)(targetNamespace));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEnumerator(object @this) => ((global::System.Collections.IEnumerable)(@this)).GetEnumerator();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object get_Current(object @this) => ((global::System.Collections.IEnumerator)(@this)).Current;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLength(object @this, long value) => ((global::System.IO.Stream)(@this)).SetLength((long)(value));
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long get_Length(object @this) => ((global::System.IO.Stream)(@this)).Length;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long get_Position(object @this) => ((global::System.IO.Stream)(@this)).Position;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadByte(object @this) => ((global::System.IO.Stream)(@this)).ReadByte();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object @this) => ((global::System.Collections.IEnumerator)(@this)).MoveNext();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Close(object @this) => ((global::System.IO.Stream)(@this)).Close();
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddSchema(object @this, object schema) => ((global::System.Xml.Schema.XmlSchemaSet)(@this)).Add((global::System.Xml.Schema.XmlSchema)(schema));
    }
}

#pragma warning restore 1591
