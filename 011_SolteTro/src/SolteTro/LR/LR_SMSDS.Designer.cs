namespace SolteTro.LR {
    using System;
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LR_SMSDS : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InitVars(bool initTable) {
            this.sf9S5JmJ0Ka = ((tb_accountDataTable)(base.Tables[((string)(GetString(388776)))]));
            if (initTable) {
                if ((this.sf9S5JmJ0Ka != null)) {
                    this.sf9S5JmJ0Ka.InitVars();
                }
            }
            this.DQdS5H8VXtK = ((tb_recordDataTable)(base.Tables[((string)(GetString(320164)))]));
            if (initTable) {
                if ((this.DQdS5H8VXtK != null)) {
                    this.DQdS5H8VXtK.InitVars();
                }
            }
            this.UsQS54ovJ9S = ((tb_textsDataTable)(base.Tables[((string)(GetString(192168)))]));
            if (initTable) {
                if ((this.UsQS54ovJ9S != null)) {
                    this.UsQS54ovJ9S.InitVars();
                }
            }
            this.KcjS5h3tbHq = ((tb_sendDataTable)(base.Tables[((string)(GetString(388800)))]));
            if (initTable) {
                if ((this.KcjS5h3tbHq != null)) {
                    this.KcjS5h3tbHq.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitClass() {
            this.DataSetName = ((string)(GetString(192188)));
            this.Prefix = "";
            this.Namespace = ((string)(GetString(388818)));
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.sf9S5JmJ0Ka = new tb_accountDataTable();
            base.Tables.Add(this.sf9S5JmJ0Ka);
            this.DQdS5H8VXtK = new tb_recordDataTable();
            base.Tables.Add(this.DQdS5H8VXtK);
            this.UsQS54ovJ9S = new tb_textsDataTable();
            base.Tables.Add(this.UsQS54ovJ9S);
            this.KcjS5h3tbHq = new tb_sendDataTable();
            base.Tables.Add(this.KcjS5h3tbHq);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializetb_account() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializetb_record() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializetb_texts() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ShouldSerializetb_send() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            LR_SMSDS ds = new LR_SMSDS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream fixupStream = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(stream);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        fixupStream.SetLength(0);
                        schema.Write(fixupStream);
                        if ((stream.Length == fixupStream.Length)) {
                            stream.Position = 0;
                            fixupStream.Position = 0;
                            for (; ((stream.Position != stream.Length) 
                                        && (stream.ReadByte() == fixupStream.ReadByte())); ) {
                                ;
                            }
                            if ((stream.Position == stream.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((stream != null)) {
                        stream.Close();
                    }
                    if ((fixupStream != null)) {
                        fixupStream.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetString(int id) {
            return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }
    }
}
#pragma warning restore 1591
