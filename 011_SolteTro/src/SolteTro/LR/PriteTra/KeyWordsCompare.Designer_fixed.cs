/*
 * Defines parts of a typed DataSet, KeyWordsCompare, whose nested table classes wrap System.Data
 * tables. Keywords2DataTable here holds only static, non-inlined helpers. Each one takes object
 * arguments, casts them to a System.Data, XML schema, stream, delegate or enumerator type, and
 * forwards exactly one member call, so callers can reach those members without naming the types.
 * Keywords3DataTable declares eleven DataColumn fields and four row-event handler fields, exposes
 * the columns through read-only properties, and offers a row count and a typed row indexer. Its
 * three constructors build a new table (name first, then schema setup between BeginInit and
 * EndInit), copy another table's settings, or restore from serialization and then call InitVars.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SolteTro.LR.PriteTra {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class KeyWordsCompare : DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Keywords2DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Every helper below is marked NoInlining, so each call stays a separate frame. An
            /// argument of the wrong runtime type throws InvalidCastException at the cast, and a
            /// null target throws NullReferenceException once an instance member is used on it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableCaseSensitive(object table, bool value) => ((global::System.Data.DataTable)table).CaseSensitive = value;
            /// <summary>
            /// The locale comes back as a CultureInfo typed as object; SetTableLocale casts it back
            /// to CultureInfo, so a value from here or from GetDataSetLocale can be passed straight
            /// to it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableLocale(object table) => ((global::System.Data.DataTable)table).Locale;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetLocale(object dataSet) => ((global::System.Data.DataSet)dataSet).Locale;
            /// <summary>
            /// Both arguments are cast to string, so other types throw. The != test compares by
            /// value, so two nulls count as equal, while null against a non-null string counts as
            /// different.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool StringsDiffer(object left, object right) => (string)left != (string)right;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableLocale(object table, object locale) => ((global::System.Data.DataTable)table).Locale = (global::System.Globalization.CultureInfo)locale;
            /// <summary>
            /// Namespace values travel as object; SetTableNamespace casts back to string, so only
            /// string or null can be passed to it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableNamespace(object table) => ((global::System.Data.DataTable)table).Namespace;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetNamespace(object dataSet) => ((global::System.Data.DataSet)dataSet).Namespace;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableNamespace(object table, object ns) => ((global::System.Data.DataTable)table).Namespace = (string)ns;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTablePrefix(object table) => ((global::System.Data.DataTable)table).Prefix;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTablePrefix(object table, object prefix) => ((global::System.Data.DataTable)table).Prefix = (string)prefix;
            /// <summary>
            /// MinimumCapacity is the row count the table reserves space for up front; the getter
            /// and setter pass it as a plain int.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetTableMinimumCapacity(object table) => ((global::System.Data.DataTable)table).MinimumCapacity;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetTableMinimumCapacity(object table, int value) => ((global::System.Data.DataTable)table).MinimumCapacity = value;
            /// <summary>
            /// Returns the table's DataRowCollection; GetRowAt, AddRow, FindRow and RemoveRow all
            /// expect this object as their rows argument.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableRows(object table) => ((global::System.Data.DataTable)table).Rows;
            /// <summary>
            /// InternalDataCollectionBase is the shared base of the row, column and constraint
            /// collections. This count therefore works on results from GetTableRows,
            /// GetTableColumns and GetTableConstraints alike.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCollectionCount(object collection) => ((global::System.Data.InternalDataCollectionBase)collection).Count;
            /// <summary>
            /// The rows indexer throws IndexOutOfRangeException when index is negative or not below
            /// the row count.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object rows, int index) => ((global::System.Data.DataRowCollection)rows)[index];
            /// <summary>
            /// Delegate.Combine returns the other argument when one is null, so a handler list can
            /// start empty. Combining delegates of different types throws ArgumentException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object first, object second) => global::System.Delegate.Combine((global::System.Delegate)first, (global::System.Delegate)second);
            /// <summary>
            /// Delegate.Remove returns null once the last subscriber is removed, and returns source
            /// unchanged when value is not in its invocation list.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object source, object value) => global::System.Delegate.Remove((global::System.Delegate)source, (global::System.Delegate)value);
            /// <summary>
            /// Adding a row that already belongs to a table throws ArgumentException, and a row
            /// that breaks a constraint throws from the add.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object rows, object row) => ((global::System.Data.DataRowCollection)rows).Add((global::System.Data.DataRow)row);
            /// <summary>
            /// NewRow builds a detached row with the table's schema and column defaults; it only
            /// joins Rows once it is passed to AddRow.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object table) => ((global::System.Data.DataTable)table).NewRow();
            /// <summary>
            /// ItemArray assigns values to columns in column order; an array longer than the column
            /// count throws ArgumentException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetRowItemArray(object row, object values) => ((global::System.Data.DataRow)row).ItemArray = (object[])values;
            /// <summary>
            /// Find matches the key values against the primary key columns in order. It returns
            /// null when no row matches and throws MissingPrimaryKeyException when the table has no
            /// primary key.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object rows, object keys) => ((global::System.Data.DataRowCollection)rows).Find((object[])keys);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCollectionEnumerator(object collection) => ((global::System.Data.InternalDataCollectionBase)collection).GetEnumerator();
            /// <summary>
            /// DataTable.Clone copies the schema (columns and constraints) but no rows.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object table) => ((global::System.Data.DataTable)table).Clone();
            /// <summary>
            /// The cast targets Keywords2DataTable because InitVars is declared on that typed
            /// table, not on DataTable.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitTableVars(object table) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2DataTable)table).InitVars();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableColumns(object table) => ((global::System.Data.DataTable)table).Columns;
            /// <summary>
            /// The DataColumnCollection string indexer returns null rather than throwing when no
            /// column has that name.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumnByName(object columns, object name) => ((global::System.Data.DataColumnCollection)columns)[(string)name];
            /// <summary>
            /// Passes the int token to Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI and
            /// returns its RuntimeTypeHandle; GetTypeFromHandle below turns such a handle into a
            /// Type.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) => Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) => global::System.Type.GetTypeFromHandle(handle);
            /// <summary>
            /// Adding a column whose name already exists in the collection throws
            /// DuplicateNameException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object columns, object column) => ((global::System.Data.DataColumnCollection)columns).Add((global::System.Data.DataColumn)column);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTableConstraints(object table) => ((global::System.Data.DataTable)table).Constraints;
            /// <summary>
            /// The constraint is checked against the rows already present, so adding it to a table
            /// whose rows violate it throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object constraints, object constraint) => ((global::System.Data.ConstraintCollection)constraints).Add((global::System.Data.Constraint)constraint);
            /// <summary>
            /// AllowDBNull false makes later row changes that leave this column DBNull throw.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnAllowDBNull(object column, bool value) => ((global::System.Data.DataColumn)column).AllowDBNull = value;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnDefaultValue(object column, object value) => ((global::System.Data.DataColumn)column).DefaultValue = value;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnAutoIncrement(object column, bool value) => ((global::System.Data.DataColumn)column).AutoIncrement = value;
            /// <summary>
            /// AutoIncrementSeed is a long, and it only affects values when AutoIncrement is set on
            /// the same column.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnAutoIncrementSeed(object column, long value) => ((global::System.Data.DataColumn)column).AutoIncrementSeed = value;
            /// <summary>
            /// Setting Unique to true adds a UniqueConstraint for the column to the table's
            /// constraint collection.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnUnique(object column, bool value) => ((global::System.Data.DataColumn)column).Unique = value;
            /// <summary>
            /// The cast is to Keywords2DataTable, not DataTable, because OnRowChanged is protected,
            /// and C# lets this class call it only through a reference of its own type. The three
            /// Raise helpers below rely on the same rule.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanged(object table, object e) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2DataTable)table).OnRowChanged((global::System.Data.DataRowChangeEventArgs)e);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEventRow(object e) => ((global::System.Data.DataRowChangeEventArgs)e).Row;
            /// <summary>
            /// The action says why the event fired, for example Add, Change or Delete, so one
            /// handler can tell the cases apart.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetEventAction(object e) => ((global::System.Data.DataRowChangeEventArgs)e).Action;
            /// <summary>
            /// Runs the handler synchronously with the typed event object. e must be a
            /// Keywords2RowChangeEvent, and a null handler throws NullReferenceException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object handler, object sender, object e) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2RowChangeEventHandler)handler).Invoke(sender, (global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2RowChangeEvent)e);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanging(object table, object e) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2DataTable)table).OnRowChanging((global::System.Data.DataRowChangeEventArgs)e);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleted(object table, object e) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2DataTable)table).OnRowDeleted((global::System.Data.DataRowChangeEventArgs)e);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleting(object table, object e) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords2DataTable)table).OnRowDeleting((global::System.Data.DataRowChangeEventArgs)e);
            /// <summary>
            /// DataRowCollection.Remove takes the row out of the collection at once instead of only
            /// marking it Deleted, so no pending deletion remains for a later update.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRow(object rows, object row) => ((global::System.Data.DataRowCollection)rows).Remove((global::System.Data.DataRow)row);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object any, object ns) => ((global::System.Xml.Schema.XmlSchemaAny)any).Namespace = (string)ns;
            /// <summary>
            /// Occurrence bounds are decimal in the schema object model; min and max are set
            /// through separate helpers.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticleMinOccurs(object particle, decimal value) => ((global::System.Xml.Schema.XmlSchemaParticle)particle).MinOccurs = value;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticleMaxOccurs(object particle, decimal value) => ((global::System.Xml.Schema.XmlSchemaParticle)particle).MaxOccurs = value;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyProcessContents(object any, global::System.Xml.Schema.XmlSchemaContentProcessing value) => ((global::System.Xml.Schema.XmlSchemaAny)any).ProcessContents = value;
            /// <summary>
            /// Returns the group's item collection; AddSchemaObject appends to it and returns the
            /// new item's index.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object group) => ((global::System.Xml.Schema.XmlSchemaGroupBase)group).Items;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object collection, object item) => ((global::System.Xml.Schema.XmlSchemaObjectCollection)collection).Add((global::System.Xml.Schema.XmlSchemaObject)item);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object attribute, object name) => ((global::System.Xml.Schema.XmlSchemaAttribute)attribute).Name = (string)name;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object attribute, object value) => ((global::System.Xml.Schema.XmlSchemaAttribute)attribute).FixedValue = (string)value;
            /// <summary>
            /// The attribute collection comes back as object; SetAttributeName and
            /// SetAttributeFixedValue configure attributes destined for it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object complexType) => ((global::System.Xml.Schema.XmlSchemaComplexType)complexType).Attributes;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(object complexType, object particle) => ((global::System.Xml.Schema.XmlSchemaComplexType)complexType).Particle = (global::System.Xml.Schema.XmlSchemaParticle)particle;
            /// <summary>
            /// GetSchemaSerializable is protected on DataSet. A nested type may call a protected
            /// member of its enclosing class only through an instance of that class, hence the cast
            /// to KeyWordsCompare.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchema(object dataSet) => ((global::SolteTro.LR.PriteTra.KeyWordsCompare)dataSet).GetSchemaSerializable();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemaTargetNamespace(object schema) => ((global::System.Xml.Schema.XmlSchema)schema).TargetNamespace;
            /// <summary>
            /// Contains checks the set by target namespace string, so it pairs with
            /// GetSchemaTargetNamespace.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object schemaSet, object ns) => ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Contains((string)ns);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object schema, object stream) => ((global::System.Xml.Schema.XmlSchema)schema).Write((global::System.IO.Stream)stream);
            /// <summary>
            /// Returns every schema in the set with that target namespace; walk it with
            /// GetEnumerableEnumerator, MoveEnumeratorNext and GetEnumeratorCurrent.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasByNamespace(object schemaSet, object ns) => ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Schemas((string)ns);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumerableEnumerator(object enumerable) => ((global::System.Collections.IEnumerable)enumerable).GetEnumerator();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorCurrent(object enumerator) => ((global::System.Collections.IEnumerator)enumerator).Current;
            /// <summary>
            /// SetLength truncates or extends the stream; the position is not reset by this helper,
            /// so it needs a separate SetStreamPosition call.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object stream, long value) => ((global::System.IO.Stream)stream).SetLength(value);
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object stream) => ((global::System.IO.Stream)stream).Length;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object stream, long value) => ((global::System.IO.Stream)stream).Position = value;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object stream) => ((global::System.IO.Stream)stream).Position;
            /// <summary>
            /// ReadByte returns the next byte as 0 to 255, or -1 at the end of the stream, so an
            /// int result must be checked before use as a byte.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object stream) => ((global::System.IO.Stream)stream).ReadByte();
            /// <summary>
            /// MoveNext returns false once the sequence is exhausted; GetEnumeratorCurrent is only
            /// meaningful after it has returned true.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveEnumeratorNext(object enumerator) => ((global::System.Collections.IEnumerator)enumerator).MoveNext();
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object stream) => ((global::System.IO.Stream)stream).Close();
            /// <summary>
            /// The schema is added under its own target namespace, so SchemaSetContains with that
            /// namespace reports true afterwards.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchemaToSet(object schemaSet, object schema) => ((global::System.Xml.Schema.XmlSchemaSet)schemaSet).Add((global::System.Xml.Schema.XmlSchema)schema);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Keywords3DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// One field per column; each ...Column property below returns its field directly and
            /// has no setter.
            /// </summary>
            private global::System.Data.DataColumn columnkeyword;
            private global::System.Data.DataColumn columnrememberNum;
            private global::System.Data.DataColumn columnconsume;
            private global::System.Data.DataColumn columndjrate;
            private global::System.Data.DataColumn columnlrnumber;
            private global::System.Data.DataColumn columncomparerate;
            private global::System.Data.DataColumn columntypes;
            private global::System.Data.DataColumn columnkeywordtype;
            private global::System.Data.DataColumn columnZXL;
            private global::System.Data.DataColumn columnQCZXL;
            private global::System.Data.DataColumn columnpjdijg;
            /// <summary>
            /// Four handler fields, one per row event kind: changing, changed, deleting and
            /// deleted. Each starts null until a subscriber is added.
            /// </summary>
            private global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords3RowChangeEventHandler keywords3RowChangingHandler;
            private global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords3RowChangeEventHandler keywords3RowChangedHandler;
            private global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords3RowChangeEventHandler keywords3RowDeletingHandler;
            private global::SolteTro.LR.PriteTra.KeyWordsCompare.Keywords3RowChangeEventHandler keywords3RowDeletedHandler;
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Keywords3DataTable() : base() {
                // The table name is the result of HkhPhXGd7VJUhs1kqM1G called with a fixed
                // argument, and it is set before the schema is built.
                this.TableName = HkhPhXGd7VJUhs1kqM1G(478834);
                // InitClass runs between BeginInit and EndInit, so the table is in its
                // initializing state while its schema is set up; EndInit must follow to leave that
                // state.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal Keywords3DataTable(global::System.Data.DataTable table) : base() {
                // Only table-level settings are copied here; no columns or rows are read from the
                // source table, and no InitClass call is made.
                this.TableName = table.TableName;
                // table.DataSet is dereferenced directly, so the source table must belong to a
                // DataSet or this throws NullReferenceException. The setting is copied only when
                // it differs from the DataSet's, leaving other values inherited.
                if (table.CaseSensitive != table.DataSet.CaseSensitive) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared through ToString, that is by culture name, so for example a
                // table in fr-FR inside an en-US DataSet keeps fr-FR here.
                if (table.Locale.ToString() != table.DataSet.Locale.ToString()) {
                    this.Locale = table.Locale;
                }
                // The namespace is copied only when it differs from the DataSet's namespace.
                if (table.Namespace != table.DataSet.Namespace) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally, since they are not
                // compared against the DataSet.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected Keywords3DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                // base(info, context) restores the table from info first, so InitVars runs on the
                // restored table rather than on an empty one.
                this.InitVars();
            }
            
            /// <summary>
            /// DebuggerNonUserCode makes the debugger step over these accessors. Callers get the
            /// same DataColumn object the table holds, so changes to it affect the table.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn keywordColumn => this.columnkeyword;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn rememberNumColumn => this.columnrememberNum;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn consumeColumn => this.columnconsume;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn djrateColumn => this.columndjrate;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn lrnumberColumn => this.columnlrnumber;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn comparerateColumn => this.columncomparerate;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn typesColumn => this.columntypes;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn keywordtypeColumn => this.columnkeywordtype;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ZXLColumn => this.columnZXL;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn QCZXLColumn => this.columnQCZXL;

            [System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn pjdijgColumn => this.columnpjdijg;

            /// <summary>
            /// Browsable(false) hides Count from property grids; the value is simply the current
            /// Rows.Count, for example 0 on a new table.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count => this.Rows.Count;

            /// <summary>
            /// The row is cast to Keywords3Row, so a row of another type throws
            /// InvalidCastException, and an index outside 0 to Count - 1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            public Keywords3Row this[int index] => ((Keywords3Row)this.Rows[index]);
        }
    }
}
#pragma warning restore 1591
