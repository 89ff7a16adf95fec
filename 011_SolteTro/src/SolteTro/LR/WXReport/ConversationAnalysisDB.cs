/*
 * Defines a typed DataSet whose four typed tables are each kept both in the base Tables collection
 * and in their own field, plus XML schema export and a group of static forwarding helpers.
 * InitClass builds the set from scratch: it sets the name, namespace, constraint and
 * schema-serialization settings, then creates the four tables and adds them to Tables. InitVars
 * re-reads those fields from Tables by name, so the fields point at whatever instances the
 * collection holds now, and with initTable true it also runs a setup call on each table found.
 * GetTypedDataSetSchema publishes the set's schema into a caller's XmlSchemaSet. Each static
 * helper at the end casts its object arguments and performs exactly one member access or call.
 */
namespace SolteTro.LR.WXReport {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ConversationAnalysisDB : global::System.Data.DataSet {
        /// <summary>
        /// Re-binds the four table fields to the tables currently in base.Tables, looked up by the
        /// names LookupString returns for ids 230, 278, 334 and 386. It must run whenever Tables
        /// may hold different instances than the fields, or the fields would point at detached
        /// tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            // The DataTableCollection string indexer yields null when no table has that name,
            // which the null checks below tolerate; a table with that name but another type makes
            // the cast throw InvalidCastException.
            this.TwmHd0jJvc = ((InitialCustomerServiceDataTable)(base.Tables[LookupString(230)]));
            // With initTable false the fields are only rebound and no table setup runs.
            if ((initTable == true)) {
                if ((this.TwmHd0jJvc != null)) {
                    // This table's setup is called on the instance directly, while the other three
                    // go through static helpers that receive the table as an argument.
                    this.TwmHd0jJvc.QOcHeCgClE();
                }
            }
            this.CR1HU2NEZn = ((MonthlyStatisticalDialogueDataTable)(base.Tables[LookupString(278)]));
            if ((initTable == true)) {
                if ((this.CR1HU2NEZn != null)) {
                    RYWXoWsHLgkMrfl3hJkF(this.CR1HU2NEZn);
                }
            }
            this.alGHKmDMLK = ((DailyStatisticalDialogueDataTable)(base.Tables[LookupString(334)]));
            if ((initTable == true)) {
                if ((this.alGHKmDMLK != null)) {
                    bEIFRpsHbGH21DuHHaoa(this.alGHKmDMLK);
                }
            }
            this.sKsHYomIWe = ((TimeStatisticalDialogueDataTable)(base.Tables[LookupString(386)]));
            if ((initTable == true)) {
                if ((this.sKsHYomIWe != null)) {
                    vSu3xBsHTNuPl3Esefc3(this.sKsHYomIWe);
                }
            }
        }
        /// <summary>
        /// Builds a fresh set, so it assumes Tables is still empty; if it already holds a table
        /// under the same name, Tables.Add throws DuplicateNameException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = LookupString(80894);
            this.Prefix = "";
            // Namespace also becomes the target namespace of the schema that GetTypedDataSetSchema
            // compares and adds.
            this.Namespace = LookupString(79318);
            // With constraints enforced, row changes that break a table's unique or foreign-key
            // constraints throw instead of being accepted.
            this.EnforceConstraints = true;
            // IncludeSchema makes serialization carry the full schema alongside the data, so a
            // reader can rebuild the tables without knowing this class.
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // Each field is assigned before its Add call, so the field and the collection end up
            // sharing one instance, which InitVars relies on when it looks the tables up by name.
            this.TwmHd0jJvc = new InitialCustomerServiceDataTable();
            base.Tables.Add(this.TwmHd0jJvc);
            this.CR1HU2NEZn = new MonthlyStatisticalDialogueDataTable();
            base.Tables.Add(this.CR1HU2NEZn);
            this.alGHKmDMLK = new DailyStatisticalDialogueDataTable();
            base.Tables.Add(this.alGHKmDMLK);
            this.sKsHYomIWe = new TimeStatisticalDialogueDataTable();
            base.Tables.Add(this.sKsHYomIWe);
        }
        /// <summary>
        /// Under the component model's ShouldSerialize naming pattern, returning false tells
        /// designers and serializers not to persist the matching property on its own; the same
        /// holds for the three methods below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeInitialCustomerService() {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeMonthlyStatisticalDialogue() {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeDailyStatisticalDialogue() {
            return false;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTimeStatisticalDialogue() {
            return false;
        }
        /// <summary>
        /// Matches the CollectionChangeEventHandler signature, so it can be attached to the Tables
        /// or Relations CollectionChanged events through the subscription helpers below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            // Only removals trigger the call; Add and Refresh actions pass through with no effect.
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.RnAHZY8S3T();
            }
        }
        /// <summary>
        /// Returns a complex type whose content is a single any-element wildcard in this set's
        /// namespace, and makes sure xs holds the set's schema, adding it only when no
        /// byte-identical schema for that namespace is already present.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            // A throwaway instance is built only to read its Namespace and generated schema; its
            // tables are never used.
            ConversationAnalysisDB ds = new ConversationAnalysisDB();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            // The wildcard admits any element from the set's namespace, so the returned type
            // defers the real structure to the schema placed in xs.
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            // When xs has nothing for this namespace the comparison is skipped and the schema is
            // added straight away.
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    // The set's own schema is written once into s1 and reused as the reference for
                    // every candidate.
                    dsSchema.Write(s1);
                    // xs can hold several schemas for one target namespace, so each one is
                    // serialized and tested in turn.
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        // Truncating s2 lets one stream be reused for each candidate without stale
                        // bytes from the previous one.
                        s2.SetLength(0);
                        schema.Write(s2);
                        // Unequal lengths rule a candidate out at once; for example, 1200 written
                        // bytes against 1180 skips the byte loop and moves to the next schema.
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            // Reads both streams in step with an empty body, stopping at the first
                            // unequal pair or when s1 is exhausted; since the lengths are equal,
                            // s1's end marks the end of s2 too.
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            // Having reached the end of s1 is taken as a match, so the existing
                            // schema is kept and dsSchema is not added a second time.
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    // The streams are closed on every path, including the early return from inside
                    // the loop.
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            // Reached when no candidate matched, including when candidates exist for the namespace
            // but all differ, in which case xs ends up holding one more schema for it.
            xs.Add(dsSchema);
            return type;
        }
        /// <summary>
        /// Returns the result of an external lookup keyed by a numeric id, cast to string; the cast
        /// throws InvalidCastException if that result is a non-string object.
        /// </summary>
        internal static string LookupString(int id) {
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }
        /// <summary>
        /// NoInlining keeps each helper below a real call rather than letting the JIT fold it into
        /// its caller; each takes object arguments, casts them to the expected type and performs
        /// one call, property access or event subscription.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Y5YNkQsansh6jhSQaK9E(object a) => ((global::System.Data.DataSet)a).BeginInit();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object D5Zsfhsa4NiIGZD30BGE(object a) => ((global::System.Data.DataSet)a).Tables;
        /// <summary>
        /// Attaches handler b to the Tables collection's CollectionChanged event; casting b throws
        /// InvalidCastException unless it is a CollectionChangeEventHandler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PJRTS7saE5GK5ut42CXY(object a, object b) => ((global::System.Data.DataTableCollection)a).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object JOYw6ZsaY7gnhVmC6cWZ(object a) => ((global::System.Data.DataSet)a).Relations;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void tL7Ve1saKgpKfsrWLpkV(object a, object b) => ((global::System.Data.DataRelationCollection)a).CollectionChanged += (global::System.ComponentModel.CollectionChangeEventHandler)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EgAWKysao2I8BLTEfV7F(object a) => ((global::System.Data.DataSet)a).EndInit();
        /// <summary>
        /// Forwards to the set's IsBinarySerialized with the given SerializationInfo and context.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool oofcdXsagFvLs9ErMRy9(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB)a).IsBinarySerialized((global::System.Runtime.Serialization.SerializationInfo)b, c);
        /// <summary>
        /// Reads a named value of type c from the SerializationInfo; b must be the entry name as a
        /// string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object W1LS0Osal5KRJ2DcGrXS(object a, object b, global::System.Type c) => ((global::System.Runtime.Serialization.SerializationInfo)a).GetValue((string)b, c);
        /// <summary>
        /// Forwards to DetermineSchemaSerializationMode on the set, using the SerializationInfo
        /// overload.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode XcYYXfsaR007PeCJWy8n(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB)a).DetermineSchemaSerializationMode((global::System.Runtime.Serialization.SerializationInfo)b, c);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ysBxqdsa92sTZejuGd0q(object a, object b) => ((global::System.Data.DataSet)a).ReadXmlSchema((global::System.Xml.XmlReader)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object zJ5wgBsa0fhKwZMSw6Rm(object a) => ((global::System.Data.DataSet)a).Tables;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object w3BDb7saSZ79u83fODxK(object a, object b) => ((global::System.Data.DataTableCollection)a)[(string)b];
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void s0Uu7ssa3b1O5rnCiKDp(object a, object b) => ((global::System.Data.DataTableCollection)a).Add((global::System.Data.DataTable)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object vCmZIqsaeLoCSkk9scsm(object a) => ((global::System.Data.DataSet)a).DataSetName;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void hX4mWksaXvbQ3gsLymIr(object a, object b) => ((global::System.Data.DataSet)a).DataSetName = (string)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object sJZ1gwsadMxutyg66N0m(object a) => ((global::System.Data.DataSet)a).Prefix;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void fiosXLsa8UpctX2BYebg(object a, object b) => ((global::System.Data.DataSet)a).Prefix = (string)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object x4HOHbsapeRxmbMfoui2(object a) => ((global::System.Data.DataSet)a).Namespace;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void gI8xUBsaVJbH6pfUWdNh(object a, object b) => ((global::System.Data.DataSet)a).Namespace = (string)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CWBwYksayF9e625DA9DD(object a) => ((global::System.Data.DataSet)a).Locale;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HGwCC7saAtqo71bM4faM(object a, object b) => ((global::System.Data.DataSet)a).Locale = (global::System.Globalization.CultureInfo)b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool VP5TdnsaqMBYCemBwwpY(object a) => ((global::System.Data.DataSet)a).CaseSensitive;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void eHPOuFsaP14Gtp1VtsTa(object a, bool b) => ((global::System.Data.DataSet)a).CaseSensitive = b;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool JtNq1jsaFdFNfTiyI8Jy(object a) => ((global::System.Data.DataSet)a).EnforceConstraints;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShUkvKsaBY9m3Zof7AGH(object a, bool b) => ((global::System.Data.DataSet)a).EnforceConstraints = b;
        /// <summary>
        /// Merges set b into a; c is the preserve-changes flag and d tells Merge how to treat
        /// tables or columns a does not already have.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WAfhHZsaaqMuFe7lb4vW(object a, object b, bool c, global::System.Data.MissingSchemaAction d) => ((global::System.Data.DataSet)a).Merge((global::System.Data.DataSet)b, c, d);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void s93EIZsaHxjABwYIv7Cw(object a, object b) => ((global::System.Data.DataSet)a).ReadXmlSchema((global::System.Xml.XmlReader)b);
        /// <summary>
        /// Forwards to GetSerializationData, which loads data from the SerializationInfo into the
        /// set a.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void HfSWMxsatjtXZVLqGIAQ(object a, object b, global::System.Runtime.Serialization.StreamingContext c) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB)a).GetSerializationData((global::System.Runtime.Serialization.SerializationInfo)b, c);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object xWCdidsaQIux4IjYr0ep(object a) => ((global::System.Data.DataSet)a).Clone();
        /// <summary>
        /// Lets code outside the instance trigger the same call SchemaChanged makes after a
        /// removal.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EPNhsksaIGMOHul6ZyIX(object a) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB)a).RnAHZY8S3T();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode zJP29vsa6wKT7oqCjXeT(object a) => ((global::System.Data.DataSet)a).SchemaSerializationMode;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Me3xfdsa5o1EtmsNj2ao(object a, global::System.Data.SchemaSerializationMode b) => ((global::System.Data.DataSet)a).SchemaSerializationMode = b;
        /// <summary>
        /// Uses the XmlReader overload of DetermineSchemaSerializationMode, as opposed to the
        /// SerializationInfo one above.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.SchemaSerializationMode QOTUJmsa12EYQ1AYPqnR(object a, object b) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB)a).DetermineSchemaSerializationMode((global::System.Xml.XmlReader)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void dbxj2msamJCHVyqFugG4(object a) => ((global::System.Data.DataSet)a).Reset();
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode UoJqStsaWQJiQogjbyg0(object a, object b) => ((global::System.Data.DataSet)a).ReadXml((global::System.Xml.XmlReader)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Data.XmlReadMode pbnOmRsaUI6VoKkIWL8w(object a, object b) => ((global::System.Data.DataSet)a).ReadXml((global::System.Xml.XmlReader)b);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void VsdhxfsazNaRQ5p8EoFI(object a, object b) => ((global::System.Data.DataSet)a).WriteXmlSchema((global::System.Xml.XmlWriter)b);
        /// <summary>
        /// Moves a stream's position, for example back to 0 so the same stream can be read again
        /// from the start.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RuALLhsHwJpII4duhkwR(object a, long b) => ((global::System.IO.Stream)a).Position = b;
        /// <summary>
        /// Parses an XmlSchema from reader a, passing b as the handler that receives validation
        /// events during the read.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object pbiQyisHsavXMW33mlJb(object a, object b) {
            return global::System.Xml.Schema.XmlSchema.Read((global::System.Xml.XmlReader)a, (global::System.Xml.Schema.ValidationEventHandler)b);
        }
        /// <summary>
        /// Runs the same table setup that InitVars calls directly on the
        /// InitialCustomerServiceDataTable field, here for any instance passed in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void IEDcWfsHhtbEwSTtb1nu(object a) => ((global::SolteTro.LR.WXReport.ConversationAnalysisDB.InitialCustomerServiceDataTable)a).QOcHeCgClE();
    }
}
