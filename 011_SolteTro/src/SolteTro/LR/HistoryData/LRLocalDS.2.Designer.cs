namespace SolteTro.LR.HistoryData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LRLocalDS : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class visitorsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fSZ6zqmgew6 != null)) {
                    this.fSZ6zqmgew6(this, new visitorsRowChangeEvent(((visitorsRow)(e.Row)), e.Action));
                }
            }
            /// <summary>
            ///Removes a visitorsRow from the this table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovevisitorsRow(visitorsRow row) {
                this.Rows.Remove(row);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = default(global::System.Xml.Schema.XmlSchemaComplexType);
                global::System.Xml.Schema.XmlSchemaSequence sequence = default(global::System.Xml.Schema.XmlSchemaSequence);
                LRLocalDS ds = default(LRLocalDS);
                global::System.Xml.Schema.XmlSchemaAny any1 = default(global::System.Xml.Schema.XmlSchemaAny);
                global::System.Xml.Schema.XmlSchemaAny any2 = default(global::System.Xml.Schema.XmlSchemaAny);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = default(global::System.Xml.Schema.XmlSchemaAttribute);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = default(global::System.Xml.Schema.XmlSchemaAttribute);
                global::System.Xml.Schema.XmlSchema schemaSerializable = default(global::System.Xml.Schema.XmlSchema);
                global::System.IO.MemoryStream stream = default(global::System.IO.MemoryStream);
                global::System.IO.MemoryStream stream2 = default(global::System.IO.MemoryStream);
                global::System.Collections.IEnumerator enumerator = default(global::System.Collections.IEnumerator);
                type = new global::System.Xml.Schema.XmlSchemaComplexType();
                sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                ds = new LRLocalDS();
                any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = GetString(32592);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = GetString(32660);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = GetString(32746);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = GetString(32768);
                attribute2.FixedValue = GetString(106572);
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                schemaSerializable = ds.GetSchemaSerializable();
                if ((xs.Contains(schemaSerializable.TargetNamespace) == true)) {
                    stream = new global::System.IO.MemoryStream();
                    stream2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        schemaSerializable.Write(stream);
                        enumerator = xs.Schemas(schemaSerializable.TargetNamespace).GetEnumerator();
                        while (enumerator.MoveNext()) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(enumerator.Current));
                            stream2.SetLength(0);
                            schema.Write(stream2);
                            if ((stream.Length == stream2.Length)) {
                                stream.Position = 0;
                                stream2.Position = 0;
                                for (; ((stream.Position != stream.Length) 
                                            && (stream.ReadByte() == stream2.ReadByte())); ) {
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
                        if ((stream2 != null)) {
                            stream2.Close();
                        }
                    }
                }
                xs.Add(schemaSerializable);
                return type;
            }
            private static string GetString(int id) {
                return ((string)(TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id)));
            }
        }
    }
}
#pragma warning restore 1591
