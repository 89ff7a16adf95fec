/*
 * Extends a typed DataSet with an XML schema hook for XmlSerializer, a handler that reacts to
 * schema collection changes, and a long run of static one-line wrappers. GetTypedDataSetSchema is
 * the method named by XmlSchemaProviderAttribute. It describes the type as a sequence with one
 * xs:any in the DataSet's namespace, and it adds the DataSet's own schema to the caller's
 * XmlSchemaSet unless a byte-identical copy is already there. SchemaChanged ignores every change
 * except a removal. Each wrapper takes object arguments, casts them to one framework or nested
 * table type and forwards to exactly one member. A wrong argument type therefore fails with
 * InvalidCastException inside the wrapper, not at the call site. The wrappers keep no state of
 * their own. Wrappers that need protected DataSet members cast to TrafficDS, because only code
 * inside a derived class may call those members.
 */
namespace SolteTro.LR.PriteTra {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("TrafficDS")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class TrafficDS : global::System.Data.DataSet {
        /// <summary>
        /// Matches the CollectionChangeEventHandler signature, so it can be attached to the
        /// CollectionChanged event of the Tables or Relations collection. Only a Remove action
        /// reaches M1nZKVvE7p; Add and Refresh changes pass through with no effect.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.M1nZKVvE7p();
            }
        }
        
        /// <summary>
        /// XmlSerializer finds this method through XmlSchemaProviderAttribute and passes in the
        /// schema set it is building. The returned complex type contains no element definitions,
        /// only an xs:any wildcard in the DataSet's namespace, so the real table layout lives in
        /// the schema that GetSchemaSerializable produces. That schema is added to xs at most once
        /// per identical copy, which keeps repeated calls for the same set from registering the
        /// same namespace twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            // A throwaway instance is created only to read its Namespace and its serializable
            // schema; no data is loaded into it.
            TrafficDS ds = new TrafficDS();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            // If the set has nothing under this target namespace, the comparison block is skipped
            // and the schema is added straight away.
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    // The DataSet's schema is serialized once into s1 and serves as the reference
                    // for every candidate already in the set.
                    dsSchema.Write(s1);
                    // Walks every schema in xs that shares the target namespace. The first one
                    // that matches byte for byte ends the method early, leaving xs unchanged.
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // Truncating s2 before each write keeps bytes left over from an earlier,
                        // longer candidate from being mixed into the comparison.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Candidates whose serialized length differs are rejected without reading
                        // a byte. For example, 1200 bytes against 1180 goes straight to the next
                        // schema, while 1200 against 1200 goes on to the byte loop.
                        if ((s1.Length == s2.Length)) {
                            // Write leaves both streams positioned at their end, so both are
                            // rewound before reading.
                            s1.Position = 0;
                            s2.Position = 0;
                            // The loop body is empty; the condition itself reads one byte from
                            // each stream per step and stops at the first unequal pair or when s1
                            // is exhausted.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Reaching the end of s1 is taken as a match. With two equal 1200-byte
                            // streams the loop stops at position 1200, so the type is returned and
                            // the duplicate schema is not added.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // Runs on both the early return and the fall-through path, so both memory
                    // streams are released whichever way the comparison ends.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when no schema exists for the namespace or none of the existing ones
            // matched. The DataSet's schema is registered here, before the wildcard type is
            // returned.
            xs.Add(dsSchema);
            return type;
        }
        
        /// <summary>
        /// Takes no arguments and only forwards to a static member of another class, returning
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ajKMoNgDG7olRE25xK3() {
            lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
        }
        
        /// <summary>
        /// The wrappers here cover the initialization steps a typed DataSet uses: BeginInit, the
        /// Tables and Relations collections, subscribing a handler to each collection's
        /// CollectionChanged, and EndInit. BeginInit and EndInit bracket batch setup on the
        /// DataSet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void mA1L1fg78YJIueSHkW7(object a) => ((System.Data.DataSet)a).BeginInit();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object J4o5ncgjqJi2F7CK6Rs(object a) => ((System.Data.DataSet)a).Tables;
        
        /// <summary>
        /// The second argument must be a CollectionChangeEventHandler delegate. It is appended to
        /// the existing subscribers rather than replacing them, so calling this twice with the same
        /// handler makes it run twice per change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void cpg8XygcK9SXXeLSCTu(object a, object b) => ((System.Data.DataTableCollection)a).CollectionChanged += (System.ComponentModel.CollectionChangeEventHandler)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object wq8tdbgNbl3AmrEItSr(object a) => ((System.Data.DataSet)a).Relations;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AwmOUVgn98CXR4GoUWJ(object a, object b) => ((System.Data.DataRelationCollection)a).CollectionChanged += (System.ComponentModel.CollectionChangeEventHandler)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void U1EgCFg4PjBU2Eprl5c(object a) => ((System.Data.DataSet)a).EndInit();
        
        /// <summary>
        /// Always returns true and ignores all state, as does its counterpart below, which always
        /// returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool bbfSNEgGo6VB5Ve5WBm() => true;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool Ifrx8JgMPXlfcy99DES() => false;
        
        /// <summary>
        /// IsBinarySerialized is protected on DataSet, which is why this wrapper casts to
        /// TrafficDS. It reports whether the SerializationInfo carries the binary remoting format,
        /// using the given StreamingContext.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool kSk7F8gYowih5xA1TpU(object a, object b, System.Runtime.Serialization.StreamingContext c) => ((TrafficDS)a).IsBinarySerialized((System.Runtime.Serialization.SerializationInfo)b, c);
        
        /// <summary>
        /// Passes the integer on to a static member of another class and returns its result as an
        /// object, unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object XLyjSfgKHLMcjUFvtRv(int a) => TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);

        /// <summary>
        /// Turns an integer token into a RuntimeTypeHandle by way of another class. The next
        /// wrapper turns such a handle into a Type, and that Type is the form the SerializationInfo
        /// wrapper after it expects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle qWSEHBgoju7JgpjX0Ms(int token) => Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type kcCuZXgk9F3XBJ1Vi7e(System.RuntimeTypeHandle a) => System.Type.GetTypeFromHandle(a);
        
        /// <summary>
        /// Reads one named entry from SerializationInfo, converted to the given Type. The name must
        /// be a string, and a missing entry makes GetValue throw rather than return null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EXQyBoggjjxSZ7AmZaR(object a, object b, System.Type c) => ((System.Runtime.Serialization.SerializationInfo)a).GetValue((string)b, (System.Type)c);
        
        /// <summary>
        /// The protected overload that works from SerializationInfo. It is used while deserializing
        /// to decide whether the schema in the stream is included or excluded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Data.SchemaSerializationMode CYB4Q9g2NPUm9wIaIfw(object a, object b, System.Runtime.Serialization.StreamingContext c) => ((TrafficDS)a).DetermineSchemaSerializationMode((System.Runtime.Serialization.SerializationInfo)b, c);
        
        /// <summary>
        /// Loads table and relation definitions from an XmlReader into the DataSet. The wrapper two
        /// groups below does the same thing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rU07e7gZM0rmvO0925f(object a, object b) => ((System.Data.DataSet)a).ReadXmlSchema((System.Xml.XmlReader)b);
        
        /// <summary>
        /// Returns the same Tables collection as the earlier wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object hno0VsgvmCkFC0igs0A(object a) => ((System.Data.DataSet)a).Tables;
        
        /// <summary>
        /// Looks up a table by name in the collection. The DataTableCollection string indexer
        /// returns null when no table has that name, so callers must check the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PXB6x1glLBEwKh3T7Tm(object a, object b) => ((System.Data.DataTableCollection)a)[((string)(b))];
        
        /// <summary>
        /// Adds a table to the collection. DataTableCollection.Add throws if a table with the same
        /// name and namespace is already present, or if the table belongs to another DataSet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void dvhqpPgRPmP8wpliKI0(object a, object b) => ((System.Data.DataTableCollection)a).Add((System.Data.DataTable)b);
        
        /// <summary>
        /// Property wrappers for DataSetName, Prefix, Namespace, Locale, CaseSensitive and
        /// EnforceConstraints follow, each as a getter and setter pair. The string setters accept
        /// null through the cast but throw on any other non-string object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object rKLEydg9wW844jYepSn(object a) => ((System.Data.DataSet)a).DataSetName;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Ft2oneg0gcg4QICtLrx(object a, object b) => ((System.Data.DataSet)a).DataSetName = (string)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object v2c28pgSe3GPGWKJlv9(object a) => ((System.Data.DataSet)a).Prefix;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void dQwPj6g30k6Xm8FeORr(object a, object b) => ((System.Data.DataSet)a).Prefix = (string)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object H48nZdgek53iHCyNQNV(object a) => ((System.Data.DataSet)a).Namespace;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Nfttg4gXko4DYmjyhp0(object a, object b) => ((System.Data.DataSet)a).Namespace = (string)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object U3kK56gddGm5evPClRr(object a) => ((System.Data.DataSet)a).Locale;
        
        /// <summary>
        /// Locale must be a CultureInfo. Changing it also affects how the DataSet compares and
        /// sorts strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void iwiZbcg8D7eukroYbp7(object a, object b) => ((System.Data.DataSet)a).Locale = (global::System.Globalization.CultureInfo)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IR8Quagp5sxKYB5E519(object a) => ((System.Data.DataSet)a).CaseSensitive;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void IKhTxBgVUy1Q7LaLgni(object a, bool b) => ((System.Data.DataSet)a).CaseSensitive = (bool)b;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool fJgfO0gyW77W6sXFKdh(object a) => ((System.Data.DataSet)a).EnforceConstraints;
        
        /// <summary>
        /// Setting EnforceConstraints to true makes the DataSet check existing rows against their
        /// constraints, so it can throw if the current data breaks one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void yJ8KDngAc7kh9We4n2A(object a, bool b) => ((System.Data.DataSet)a).EnforceConstraints = (bool)b;
        
        /// <summary>
        /// Merges another DataSet into this one. The boolean says whether local changes are
        /// preserved, and the MissingSchemaAction decides what happens to tables or columns that
        /// only the source has.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void v9YEjOgqmjBEWvOl4Fn(object a, object b, bool c, global::System.Data.MissingSchemaAction d) => ((System.Data.DataSet)a).Merge((System.Data.DataSet)b, (bool)c, (System.Data.MissingSchemaAction)d);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EhV7n4gPAtNUuwMElJ7(object a, object b) => ((System.Data.DataSet)a).ReadXmlSchema((System.Xml.XmlReader)b);
        
        /// <summary>
        /// Calls the protected GetSerializationData, which fills the DataSet's data from a
        /// SerializationInfo during deserialization.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void n9seajgF59txr50JXAp(object a, object b, System.Runtime.Serialization.StreamingContext c) => ((TrafficDS)a).GetSerializationData((System.Runtime.Serialization.SerializationInfo)b, (System.Runtime.Serialization.StreamingContext)c);
        
        /// <summary>
        /// DataSet.Clone copies structure such as tables, columns, relations and constraints, but
        /// no rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object eeoFN2gBnKdOBNq5ur1(object a) => ((System.Data.DataSet)a).Clone();
        
        /// <summary>
        /// Calls the instance member M1nZKVvE7p, the same one SchemaChanged invokes on a removal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void H0TE4mgatxOvfp5qqTf(object a) => ((TrafficDS)a).M1nZKVvE7p();

        /// <summary>
        /// Reads and writes SchemaSerializationMode, which decides whether schema information is
        /// included when the DataSet is serialized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Data.SchemaSerializationMode ChJIxSgH8sitrYjk0cL(object a) => ((System.Data.DataSet)a).SchemaSerializationMode;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OXnvfRgtnUsa5jvBfVD(object a, System.Data.SchemaSerializationMode b) => ((System.Data.DataSet)a).SchemaSerializationMode = (System.Data.SchemaSerializationMode)b;
        
        /// <summary>
        /// The protected overload that works from an XmlReader, used when a DataSet is read back
        /// from XML rather than from SerializationInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Data.SchemaSerializationMode cCgYPKgQ4qt56oWaGD4(object a, object b) => ((TrafficDS)a).DetermineSchemaSerializationMode((System.Xml.XmlReader)b);
        
        /// <summary>
        /// Reset clears the DataSet's tables and relations, returning it to its initial state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void qTO5DNgIF2piIl8BPJ7(object a) => ((System.Data.DataSet)a).Reset();
        
        /// <summary>
        /// Both ReadXml wrappers are identical. Each returns the XmlReadMode that DataSet.ReadXml
        /// reports using for the reader's content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode UHcXcSg6pUc5BGxSgZT(object a, object b) => ((System.Data.DataSet)a).ReadXml((System.Xml.XmlReader)b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode HFEpCJg5JJ3uEl9JIFe(object a, object b) => ((System.Data.DataSet)a).ReadXml((System.Xml.XmlReader)b);
        
        /// <summary>
        /// Writes the DataSet's schema to an XmlWriter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void O2I5oHg1YmKHI6T0oEM(object a, object b) => ((System.Data.DataSet)a).WriteXmlSchema((System.Xml.XmlWriter)b);
        
        /// <summary>
        /// Sets the position of any Stream. This is the step that rewinds a stream after it has
        /// been written, before it is read again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void G5h5B4gma4ildniLndt(object a, long b) => ((System.IO.Stream)a).Position = (long)b;
        
        /// <summary>
        /// Parses an XmlSchema from a reader. When the validation handler passed is null, schema
        /// errors are raised as exceptions instead of being reported to a callback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object IlDTAHgWbaH49a7Vidr(object a, object b) => global::System.Xml.Schema.XmlSchema.Read((System.Xml.XmlReader)a, (System.Xml.Schema.ValidationEventHandler)b);
        
        /// <summary>
        /// Each wrapper from here to the end of the nested-table group casts to one nested
        /// DataTable type and calls one parameterless member on it. Passing a table of a different
        /// type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void IMW8BlgUnbVjn28TL7Z(object a) => ((TrafficDS.MonthTBDataTable)a).EqVZpRhXY2();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SCADZugzff6ffre0mwn(object a) => ((TrafficDS.DayTbDataTable)a).Owhx88UrVN();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BMgoGI2wcMBnax2pRjU(object a) => ((TrafficDS.IPFromTBDataTable)a).LeJxK17wy2();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void UYnrnW2sXusA6qPAy3S(object a) => ((TrafficDS.SearchLinkTBDataTable)a).t6axnraZ2x();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Ie6XFN2hyrCAopFxPIa(object a) => ((TrafficDS.SearchKeyTBDataTable)a).zQBxGeS1JN();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void vpdLne2LMndMHoqEeTn(object a) => ((TrafficDS.FriendLinkTBDataTable)a).qgPxAlc9cc();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PgxBbc2bl9VGlH9qJfO(object a) => ((TrafficDS.TopWebPageTBDataTable)a).RCax3LoPNg();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SuXIF92T9hoUg49ZW2m(object a) => ((TrafficDS.TimeIntervalDataTable)a).eXvP9vNt2s();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void C1rBOw2JtdMdJWgNOXU(object a) => ((TrafficDS.dailyDataTable)a).GE7PTjlQDV();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void rpbdyN2uS3dTGCqW7yU(object a) => ((TrafficDS.intervalDataTable)a).NZqPJneSBB();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ww0FQo2xmMEjBK2m4sR(object a) => ((TrafficDS.UVPIDataTable)a).SpRPG3FcYD();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void iOs6t72f9KrTD1via4K(object a) => ((TrafficDS.PVDataTable)a).rg7PCZS6Lo();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void mdG7ou2ORfZqs1sp0BS(object a) => ((TrafficDS.MonthTB_NewDataTable)a).u3aPi8aPwZ();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void iv06qV2C77lOY0YPUgN(object a) => ((TrafficDS.daily_NewDataTable)a).xikTcc694E();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void i17iRo2rfOtA6GoOXb8(object a) => ((TrafficDS.interval_NewDataTable)a).WmUTdPNJpm();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void NE95Wh2Gb3BMU6esY9H(object a) => ((TrafficDS.UVPI_NewDataTable)a).QkpTtLo139();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void nDMYlC2MogtgUVMwNh1(object a) => ((TrafficDS.TopAreaTBDataTable)a).TGhTLloEMU();
        
        /// <summary>
        /// These wrappers map one to one onto the operations used in GetTypedDataSetSchema and
        /// SchemaChanged: reading the change Action, building the wildcard type, querying and
        /// extending the schema set, and writing and comparing streams.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.ComponentModel.CollectionChangeAction KjYVKS2Dox8IOAqLFYC(object a) => ((global::System.ComponentModel.CollectionChangeEventArgs)a).Action;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GN7qej2irtoH5ub9Qsp(object a, object b) => ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
        
        /// <summary>
        /// Items belongs to XmlSchemaGroupBase, the shared base of sequence, choice and all, so any
        /// of those may be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object oAxFVG27gpc9qX86sn5(object a) => ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
        
        /// <summary>
        /// Returns the index at which the schema object was added to the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CJKRna2jICGRZnafJFf(object a, object b) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void KeeayE2cterIpnen9o7(object a, object b) => ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
        
        /// <summary>
        /// GetSchemaSerializable is protected on DataSet, hence the cast to TrafficDS. It supplies
        /// the schema that GetTypedDataSetSchema registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object t7VwBo2NjnOQ2QJ9RKE(object a) => ((TrafficDS)a).GetSchemaSerializable();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object MpabZy2nqjW4shEbS12(object a) => ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool f85kjK248mBm1bgQV88(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void k6GiQC2ENLXpdX7eiw2(object a, object b) => ((global::System.Xml.Schema.XmlSchema)a).Write((System.IO.Stream)b);
        
        /// <summary>
        /// Returns the collection of schemas in the set that share the given target namespace. When
        /// none do, the collection is empty and enumerating it yields nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Jcmss82YtiBVtnIf7wF(object a, object b) => ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object cpkZrd2Kp05cMJefKv7(object a) => ((System.Collections.IEnumerable)a).GetEnumerator();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Wg53MC2ogAAns0QTxMR(object a) => ((System.Collections.IEnumerator)a).Current;
        
        /// <summary>
        /// Truncates a stream. Used with a length of zero to reuse one buffer for each candidate
        /// schema.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SS3kXD2kfHT2RB8Uv4T(object a, long b) => ((System.IO.Stream)a).SetLength((long)b);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long JWeloh2gQm7waNSQUEG(object a) => ((System.IO.Stream)a).Length;
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long oNocJL22PwSIJgbadwE(object a) => ((System.IO.Stream)a).Position;
        
        /// <summary>
        /// Returns the next byte as an int from 0 to 255, or -1 at the end of the stream, and
        /// advances the position by one whenever a byte is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int j69fTK2ZkNFoZQvNexD(object a) => ((System.IO.Stream)a).ReadByte();
        
        /// <summary>
        /// Advances the enumerator. Current is only valid after this has returned true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool dD73Pd2v4S4AInMMG5u(object a) => ((System.Collections.IEnumerator)a).MoveNext();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void oknWt92lrw8PJqcZTE4(object a) => ((System.IO.Stream)a).Close();
        
        /// <summary>
        /// Adds a schema to an XmlSchemaSet and returns the result as an object. This is the final
        /// registration step when no identical schema was found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UWN9BN2RwUEps2jEEdH(object a, object b) => ((System.Xml.Schema.XmlSchemaSet)a).Add((System.Xml.Schema.XmlSchema)b);
    }
}
#pragma warning restore 1591
