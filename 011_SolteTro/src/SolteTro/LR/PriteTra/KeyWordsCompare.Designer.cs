#pragma warning disable 1591

namespace SolteTro.LR.PriteTra {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KeyWordsCompare : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Keywords"] != null)) {
                    base.Tables.Add(new KeywordsDataTable(ds.Tables["Keywords"]));
                }
                if ((ds.Tables["Keywords1"] != null)) {
                    base.Tables.Add(new Keywords1DataTable(ds.Tables["Keywords1"]));
                }
                if ((ds.Tables["Keywords2"] != null)) {
                    base.Tables.Add(new Keywords2DataTable(ds.Tables["Keywords2"]));
                }
                if ((ds.Tables["Keywords3"] != null)) {
                    base.Tables.Add(new Keywords3DataTable(ds.Tables["Keywords3"]));
                }
                if ((ds.Tables["SearchWords"] != null)) {
                    base.Tables.Add(new SearchWordsDataTable(ds.Tables["SearchWords"]));
                }
                if ((ds.Tables["Keyword_Sougou_single"] != null)) {
                    base.Tables.Add(new Keyword_Sougou_singleDataTable(ds.Tables["Keyword_Sougou_single"]));
                }
                if ((ds.Tables["Keyword_Sougou_multiple"] != null)) {
                    base.Tables.Add(new Keyword_Sougou_multipleDataTable(ds.Tables["Keyword_Sougou_multiple"]));
                }
                if ((ds.Tables["Keyword_360_single"] != null)) {
                    base.Tables.Add(new Keyword_360_singleDataTable(ds.Tables["Keyword_360_single"]));
                }
                if ((ds.Tables["Keyword_360_multiple"] != null)) {
                    base.Tables.Add(new Keyword_360_multipleDataTable(ds.Tables["Keyword_360_multiple"]));
                }
                if ((ds.Tables["Keyword_ShenMa_single"] != null)) {
                    base.Tables.Add(new Keyword_ShenMa_singleDataTable(ds.Tables["Keyword_ShenMa_single"]));
                }
                if ((ds.Tables["Keyword_ShenMa_multiple"] != null)) {
                    base.Tables.Add(new Keyword_ShenMa_multipleDataTable(ds.Tables["Keyword_ShenMa_multiple"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars(bool initTable) {
            this.TTbELzEJQsf = ((KeywordsDataTable)(base.Tables["Keywords"]));
            if ((initTable == true)) {
                if ((this.TTbELzEJQsf != null)) {
                    this.TTbELzEJQsf.InitVars();
                }
            }
            this.oIoEs99vgFw = ((Keywords1DataTable)(base.Tables["Keywords1"]));
            if ((initTable == true)) {
                if ((this.oIoEs99vgFw != null)) {
                    this.oIoEs99vgFw.InitVars();
                }
            }
            this.EG2Es6TFXLT = ((Keywords2DataTable)(base.Tables["Keywords2"]));
            if ((initTable == true)) {
                if ((this.EG2Es6TFXLT != null)) {
                    this.EG2Es6TFXLT.InitVars();
                }
            }
            this.jROEsq0DVLJ = ((Keywords3DataTable)(base.Tables["Keywords3"]));
            if ((initTable == true)) {
                if ((this.jROEsq0DVLJ != null)) {
                    this.jROEsq0DVLJ.InitVars();
                }
            }
            this.XrgEsSDEp8X = ((SearchWordsDataTable)(base.Tables["SearchWords"]));
            if ((initTable == true)) {
                if ((this.XrgEsSDEp8X != null)) {
                    this.XrgEsSDEp8X.InitVars();
                }
            }
            this.B3yEsEFWGiN = ((Keyword_Sougou_singleDataTable)(base.Tables["Keyword_Sougou_single"]));
            if ((initTable == true)) {
                if ((this.B3yEsEFWGiN != null)) {
                    this.B3yEsEFWGiN.InitVars();
                }
            }
            this.LJmEsMUndl6 = ((Keyword_Sougou_multipleDataTable)(base.Tables["Keyword_Sougou_multiple"]));
            if ((initTable == true)) {
                if ((this.LJmEsMUndl6 != null)) {
                    this.LJmEsMUndl6.InitVars();
                }
            }
            this.dJ4EscYxIMt = ((Keyword_360_singleDataTable)(base.Tables["Keyword_360_single"]));
            if ((initTable == true)) {
                if ((this.dJ4EscYxIMt != null)) {
                    this.dJ4EscYxIMt.InitVars();
                }
            }
            this.OvSEs8SN7IR = ((Keyword_360_multipleDataTable)(base.Tables["Keyword_360_multiple"]));
            if ((initTable == true)) {
                if ((this.OvSEs8SN7IR != null)) {
                    this.OvSEs8SN7IR.InitVars();
                }
            }
            this.efkEsgZbfXq = ((Keyword_ShenMa_singleDataTable)(base.Tables["Keyword_ShenMa_single"]));
            if ((initTable == true)) {
                if ((this.efkEsgZbfXq != null)) {
                    this.efkEsgZbfXq.InitVars();
                }
            }
            this.bR1EsN8W23a = ((Keyword_ShenMa_multipleDataTable)(base.Tables["Keyword_ShenMa_multiple"]));
            if ((initTable == true)) {
                if ((this.bR1EsN8W23a != null)) {
                    this.bR1EsN8W23a.InitVars();
                }
            }
        }
    }
}
#pragma warning restore 1591
