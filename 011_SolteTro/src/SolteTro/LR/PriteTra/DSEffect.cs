/*
 * A typed DataSet of ten tables that rebuilds itself from XML and describes its own schema.
 * InitClass creates the tables, and each is held in a field. Both XML reading paths end in
 * InitVars, which sets those fields again from the Tables collection by table name. The typed
 * table classes this code uses must therefore keep the same table names that the lookups here use.
 * Three ShouldSerialize methods return false, so by the component-model convention the matching
 * properties are left out of designer serialization.
 */
namespace SolteTro.LR.PriteTra {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEffect : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // The mode comes from the incoming XML. Only when it carries an inline schema does the
            // method rebuild the table set; otherwise it reads into the tables that already exist.
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset drops the current tables and rows, so the typed tables added below take
                // their place rather than clashing by name with the ones InitClass created.
                this.Reset();
                // The XML is first read into a plain DataSet so that each known table can be found
                // by name and wrapped in its typed class before any rows arrive.
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                // Any of the ten names absent from the XML is simply skipped, and its field
                // becomes null in InitVars.
                if ((ds.Tables["dateeffect"] != null)) { 
                    this.Tables.Add(new dateeffectDataTable(ds.Tables["dateeffect"]));
                }
                if ((ds.Tables["regioneffect"] != null)) { 
                    this.Tables.Add(new regioneffectDataTable(ds.Tables["regioneffect"]));
                }
                if ((ds.Tables["tracks"] != null)) { 
                    this.Tables.Add(new tracksDataTable(ds.Tables["tracks"]));
                }
                if ((ds.Tables["visitor"] != null)) { 
                    this.Tables.Add(new visitorDataTable(ds.Tables["visitor"]));
                }
                // The XML table name and the class name differ here: a table named "SEengine"
                // becomes a seeffectDataTable, and "keywords" below becomes a
                // keywordeffectDataTable.
                if ((ds.Tables["SEengine"] != null)) { 
                    this.Tables.Add(new seeffectDataTable(ds.Tables["SEengine"]));
                }
                if ((ds.Tables["keywords"] != null)) { 
                    this.Tables.Add(new keywordeffectDataTable(ds.Tables["keywords"]));
                }
                if ((ds.Tables["linkseffect"] != null)) { 
                    this.Tables.Add(new linkseffectDataTable(ds.Tables["linkseffect"]));
                }
                if ((ds.Tables["dateeffecttimeinterval"] != null)) { 
                    this.Tables.Add(new dateeffecttimeintervalDataTable(ds.Tables["dateeffecttimeinterval"]));
                }
                if ((ds.Tables["tracks1"] != null)) { 
                    this.Tables.Add(new tracks1DataTable(ds.Tables["tracks1"]));
                }
                if ((ds.Tables["keywordsbyself"] != null)) { 
                    this.Tables.Add(new keywordbyselfDataTable(ds.Tables["keywordsbyself"]));
                }
                // These settings are copied before Merge, so the merged rows are checked under the
                // incoming locale, case sensitivity and constraint setting.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge brings the rows into the typed tables with matching names. With
                // preserveChanges false, incoming values are not held back in favour of existing
                // ones. MissingSchemaAction.Add also adds any table or column that the typed
                // schema lacks instead of failing.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // This rebinds the table fields to the new table objects; without it they would
                // still point at the tables that Reset removed.
                this.InitVars();
            }
            else {
                // Without an inline schema, the rows load into the existing typed tables. InitVars
                // then runs in case ReadXml changed the table set.
                this.ReadXml(reader);
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // The schema goes through an in-memory stream because XmlSchema.Read needs a reader,
            // and WriteXmlSchema produces text.
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // The stream is rewound after writing; otherwise the reader would start at the end and
            // find no schema.
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars() {
            // With the default of true, each table's own InitVars also runs, not just the field
            // assignment.
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
            // The lookup is by table name, so a table missing from Tables leaves this field null
            // rather than failing. The nine blocks below follow the same pattern.
            this.xXmEAoDHNHA = ((dateeffectDataTable)(this.Tables["dateeffect"]));
            // Passing false rebinds only the DataSet-level fields and skips each table's InitVars.
            if ((initTable == true)) {
                if ((this.xXmEAoDHNHA != null)) {
                    this.xXmEAoDHNHA.InitVars();
                }
            }
            this.cTWEApMQ6Rj = ((regioneffectDataTable)(this.Tables["regioneffect"]));
            if ((initTable == true)) {
                if ((this.cTWEApMQ6Rj != null)) {
                    this.cTWEApMQ6Rj.InitVars();
                }
            }
            this.vBgEAz0APPK = ((tracksDataTable)(this.Tables["tracks"]));
            if ((initTable == true)) {
                if ((this.vBgEAz0APPK != null)) {
                    this.vBgEAz0APPK.InitVars();
                }
            }
            this.Ry1EC9WhSJR = ((visitorDataTable)(this.Tables["visitor"]));
            if ((initTable == true)) {
                if ((this.Ry1EC9WhSJR != null)) {
                    this.Ry1EC9WhSJR.InitVars();
                }
            }
            // The table name "SEengine" is looked up here, matching the name used when reading
            // XML.
            this.Yd2EC6P59Kt = ((seeffectDataTable)(this.Tables["SEengine"]));
            if ((initTable == true)) {
                if ((this.Yd2EC6P59Kt != null)) {
                    this.Yd2EC6P59Kt.InitVars();
                }
            }
            this.Ma1ECqItkZE = ((keywordeffectDataTable)(this.Tables["keywords"]));
            if ((initTable == true)) {
                if ((this.Ma1ECqItkZE != null)) {
                    this.Ma1ECqItkZE.InitVars();
                }
            }
            this.J8YECSA4waI = ((linkseffectDataTable)(this.Tables["linkseffect"]));
            if ((initTable == true)) {
                if ((this.J8YECSA4waI != null)) {
                    this.J8YECSA4waI.InitVars();
                }
            }
            this.Cu7ECEuOWKb = ((dateeffecttimeintervalDataTable)(this.Tables["dateeffecttimeinterval"]));
            if ((initTable == true)) {
                if ((this.Cu7ECEuOWKb != null)) {
                    this.Cu7ECEuOWKb.InitVars();
                }
            }
            this.FWnECM3V6ht = ((tracks1DataTable)(this.Tables["tracks1"]));
            if ((initTable == true)) {
                if ((this.FWnECM3V6ht != null)) {
                    this.FWnECM3V6ht.InitVars();
                }
            }
            this.Y53ECcsqTjl = ((keywordbyselfDataTable)(this.Tables["keywordsbyself"]));
            if ((initTable == true)) {
                if ((this.Y53ECcsqTjl != null)) {
                    this.Y53ECcsqTjl.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            // These defaults define a fresh instance; ReadXmlSerializable overwrites them from the
            // incoming XML when that XML includes a schema.
            this.DataSetName = "DSEffect";
            this.Prefix = "";
            this.Namespace = "";
            this.EnforceConstraints = true;
            // IncludeSchema makes serialization embed the schema, which sends the reading side
            // into the rebuild branch of ReadXmlSerializable.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each table is stored in its field and added through base.Tables. The same ten
            // tables, in the same order, are looked up by name in InitVars and
            // ReadXmlSerializable.
            this.xXmEAoDHNHA = new dateeffectDataTable();
            base.Tables.Add(this.xXmEAoDHNHA);
            this.cTWEApMQ6Rj = new regioneffectDataTable();
            base.Tables.Add(this.cTWEApMQ6Rj);
            this.vBgEAz0APPK = new tracksDataTable();
            base.Tables.Add(this.vBgEAz0APPK);
            this.Ry1EC9WhSJR = new visitorDataTable();
            base.Tables.Add(this.Ry1EC9WhSJR);
            this.Yd2EC6P59Kt = new seeffectDataTable();
            base.Tables.Add(this.Yd2EC6P59Kt);
            this.Ma1ECqItkZE = new keywordeffectDataTable();
            base.Tables.Add(this.Ma1ECqItkZE);
            this.J8YECSA4waI = new linkseffectDataTable();
            base.Tables.Add(this.J8YECSA4waI);
            this.Cu7ECEuOWKb = new dateeffecttimeintervalDataTable();
            base.Tables.Add(this.Cu7ECEuOWKb);
            this.FWnECM3V6ht = new tracks1DataTable();
            base.Tables.Add(this.FWnECM3V6ht);
            this.Y53ECcsqTjl = new keywordbyselfDataTable();
            base.Tables.Add(this.Y53ECcsqTjl);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializedateeffect() {
            // Returning false tells the serializer to skip this table property; the two methods
            // below do the same for their tables.
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializeregioneffect() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializevisitor() {
            return false;
        }
    }
}
