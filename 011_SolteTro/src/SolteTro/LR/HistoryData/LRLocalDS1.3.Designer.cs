#pragma warning disable 1591

namespace SolteTro.LR.HistoryData {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LRLocalDS1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ChatDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                LRLocalDS1 ds = new LRLocalDS1();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = ((string)(BD232yhi6TvxosZKaDJE(32592)));
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = ((string)(BD232yhi6TvxosZKaDJE(32660)));
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = ((string)(BD232yhi6TvxosZKaDJE(32746)));
                attribute1.FixedValue = ds.Namespace;
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = ((string)(BD232yhi6TvxosZKaDJE(32768)));
                attribute2.FixedValue = ((string)(BD232yhi6TvxosZKaDJE(106098)));
                type.Attributes.Add(attribute1);
                type.Attributes.Add(attribute2);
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
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void tupUv1hiQS5JGYVVEMaW() {
                lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BD232yhi6TvxosZKaDJE(int a) {
                return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void T82YvNhi5iwTgntUQv81(object a, object b) => ((global::System.Data.DataTable)(a)).TableName = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void MJmbQFhi1WcO9t093KA2(object a) => ((global::System.Data.DataTable)(a)).BeginInit();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void Jt90XUhimLPk4NZNT1qO(object a) => ((global::System.Data.DataTable)(a)).EndInit();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool D7otp7hiHEHAwhdiHgxL() => true;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool Xv7vABhityL4qdrN13p5() => false;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object xUCYOThiW8G2VPVhFPsH(object a) => ((global::System.Data.DataTable)(a)).TableName;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool w2B4XAhiUFm6NfIbLb7b(object a) => ((global::System.Data.DataTable)(a)).CaseSensitive;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object UrZoBfhizeSPvQAM9TQx(object a) => ((global::System.Data.DataTable)(a)).DataSet;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool rKcTauh7wyolbvJoS4nh(object a) => ((global::System.Data.DataSet)(a)).CaseSensitive;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void amcCBch7sfevmF4jUtIQ(object a, bool b) => ((global::System.Data.DataTable)(a)).CaseSensitive = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object kOjPCnh7hDMIOAvsIdsE(object a) => ((global::System.Data.DataTable)(a)).Locale;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object u3aQnnh7LjFIat8GwUrL(object a) => ((global::System.Data.DataSet)(a)).Locale;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool sXiwkNh7bksmQrhSNnIa(object a, object b) {
                return ((string)(a) != ((string)(b)));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void VvpSCOh7TFiSU1JSkVDa(object a, object b) => ((global::System.Data.DataTable)(a)).Locale = ((global::System.Globalization.CultureInfo)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object EhZT3Xh7J9JNCShBa2NG(object a) => ((global::System.Data.DataTable)(a)).Namespace;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object xxw9Tch7uNoHWS6O0sP9(object a) => ((global::System.Data.DataSet)(a)).Namespace;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void vmumn5h7x5v7AdQZR7sA(object a, object b) => ((global::System.Data.DataTable)(a)).Namespace = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object idTTjKh7fCOiQ4e0E20a(object a) => ((global::System.Data.DataTable)(a)).Prefix;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void nmLu7fh7O3Bm5pp06vXF(object a, object b) => ((global::System.Data.DataTable)(a)).Prefix = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AEsHIdh7Ckgb6Ksu6KrR(object a) => ((global::System.Data.DataTable)(a)).MinimumCapacity;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void tdYaLJh7r226ZGdvVsfc(object a, int b) => ((global::System.Data.DataTable)(a)).MinimumCapacity = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object BKwoK8h7MVrAA62M7ERv(object a) => ((global::System.Data.DataTable)(a)).Rows;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int FRuKHYh7D7Wm26rDpLgB(object a) => ((global::System.Data.InternalDataCollectionBase)(a)).Count;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object Dgcmfkh7iNKCxW5f1oCc(object a, int b) => ((global::System.Data.DataRowCollection)(a))[b];
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object XdugAmh77PlbjR69BDUj(object a, object b) {
                return global::System.Delegate.Combine(((global::System.Delegate)(a)), ((global::System.Delegate)(b)));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object EEecnOh7jZ2ZiOGRkAHk(object a, object b) {
                return global::System.Delegate.Remove(((global::System.Delegate)(a)), ((global::System.Delegate)(b)));
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void yuWS0Eh7cyeunAUOs8mB(object a, object b) => ((global::System.Data.DataRowCollection)(a)).Add(((global::System.Data.DataRow)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object tudb7qh7NENjB5KGmqDW(object a) => ((global::System.Data.DataTable)(a)).NewRow();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void O8kGNJh7nZBcvJptR3Mp(object a, object b) => ((global::System.Data.DataRow)(a)).ItemArray = ((object[])(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object r9U5Lwh74VlRTCu8vgXe(object a, object b) => ((global::System.Data.DataRowCollection)(a)).Find(((object[])(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object mYAejTh7EFUtZ1UmI1d1(object a) => ((global::System.Data.InternalDataCollectionBase)(a)).GetEnumerator();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object Y0SgBeh7Y4CBLqgAclVk(object a) => ((global::System.Data.DataTable)(a)).Clone();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void Ivn23ih7KnMHqQWGdHhj(object a) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatDataTable)(a)).XoZs217DsL();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object mfD9Byh7oUDMRDTQexfq(object a) => ((global::System.Data.DataTable)(a)).Columns;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object nlMrk6h7kVDHUamDJKCL(object a, object b) => ((global::System.Data.DataColumnCollection)(a))[((string)(b))];
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle xUUvBCh7gulBkhefWi9n(int token) {
                return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type meTn61h72NCwmh5YCLeS(global::System.RuntimeTypeHandle a) {
                return global::System.Type.GetTypeFromHandle(a);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ts7saPh7ZUMi4746yPU9(object a, object b) => ((global::System.Data.DataColumnCollection)(a)).Add(((global::System.Data.DataColumn)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object bvOOHGh7vfd2cN9SO6Gv(object a) => ((global::System.Data.DataTable)(a)).Constraints;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void eDTL4Ih7lGdnCAhpr26H(object a, object b) => ((global::System.Data.ConstraintCollection)(a)).Add(((global::System.Data.Constraint)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void gn4WZrh7RkPaTFNU5KVK(object a, bool b) => ((global::System.Data.DataColumn)(a)).AllowDBNull = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void KfheTMh79IVPhPkoZ6U3(object a, bool b) => ((global::System.Data.DataColumn)(a)).Unique = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void B2Xpp5h70QsDgoGrwWyI(object a, object b) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatDataTable)(a)).OnRowChanged(((global::System.Data.DataRowChangeEventArgs)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object twhlrDh7STwh5PT7I9i5(object a) => ((global::System.Data.DataRowChangeEventArgs)(a)).Row;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction vLMpW7h73i5aOr9vOZh6(object a) => ((global::System.Data.DataRowChangeEventArgs)(a)).Action;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void d6JSHxh7evnjKkZG8dlb(object a, object b, object c) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatRowChangeEventHandler)(a)).Invoke(b, ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatRowChangeEvent)(c)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void aq9LEIh7Xym26k0KxhsK(object a, object b) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatDataTable)(a)).OnRowChanging(((global::System.Data.DataRowChangeEventArgs)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void TEqhkAh7de7bCYd8B7m3(object a, object b) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatDataTable)(a)).OnRowDeleted(((global::System.Data.DataRowChangeEventArgs)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void EmkKADh78moJ9Moocd7J(object a, object b) => ((global::SolteTro.LR.HistoryData.LRLocalDS1.ChatDataTable)(a)).OnRowDeleting(((global::System.Data.DataRowChangeEventArgs)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void oSTN8Ch7pSV36kJeJmHV(object a, object b) => ((global::System.Data.DataRowCollection)(a)).Remove(((global::System.Data.DataRow)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AZZaS2h7V3MKqyAcSNou(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAny)(a)).Namespace = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void BcMmbQh7yy2No7DybWnL(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MinOccurs = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void lAdgjsh7ASMe3sAEbdVB(object a, decimal b) => ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MaxOccurs = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void NE8nSnh7q4EPrD7JgXeF(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) => ((global::System.Xml.Schema.XmlSchemaAny)(a)).ProcessContents = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object nNnnVyh7PSGNF1vrlHY5(object a) => ((global::System.Xml.Schema.XmlSchemaGroupBase)(a)).Items;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int Omq567h7FOebPJQIFBv6(object a, object b) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)(a)).Add(((global::System.Xml.Schema.XmlSchemaObject)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void FUXWBCh7Bb2YdZxXj3qT(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).Name = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void kIQ7h5h7akPto2ZhQOdS(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).FixedValue = ((string)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object DrZ72bh7H5VSmfuPCDNu(object a) => ((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Attributes;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void gKWNn9h7tNUQ2MC8qbDb(object a, object b) => ((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Particle = ((global::System.Xml.Schema.XmlSchemaParticle)(b));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object grGw3nh7Q1ofJk7dkMtQ(object a) => ((global::SolteTro.LR.HistoryData.LRLocalDS1)(a)).GetSchemaSerializable();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object dTitmXh7IfaUEhbY43S4(object a) => ((global::System.Xml.Schema.XmlSchema)(a)).TargetNamespace;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool K2ZcyCh76URNugaTImh5(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)(a)).Contains(((string)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void of5ed7h75oQBXpFZBrew(object a, object b) => ((global::System.Xml.Schema.XmlSchema)(a)).Write(((global::System.IO.Stream)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object y95XNNh71aWbeV3odL7O(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)(a)).Schemas(((string)(b)));
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object iiPGYmh7mkWfwY63878Y(object a) => ((global::System.Collections.IEnumerable)(a)).GetEnumerator();
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object rK6f95h7WsjhfPu4X16r(object a) => ((global::System.Collections.IEnumerator)(a)).Current;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void Kil14Lh7UxyUuqiQ0LUc(object a, long b) => ((global::System.IO.Stream)(a)).SetLength(b);
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long HfJ6Suh7zL2cp3qyDA1u(object a) => ((global::System.IO.Stream)(a)).Length;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void H5EJTKhjw4ZaTgQ5mD6L(object a, long b) => ((global::System.IO.Stream)(a)).Position = b;
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long iIJacFhjs5oaFMkRvOvH(object a) => ((global::System.IO.Stream)(a)).Position;
        }
    }
}

#pragma warning restore 1591
