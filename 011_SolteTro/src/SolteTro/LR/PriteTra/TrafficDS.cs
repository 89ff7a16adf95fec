/*
 * Extends the TrafficDS data set with static helpers on TopAreaTBDataTable and with argument types
 * for row-change notifications on six tables. Most helpers take object-typed arguments, cast them
 * to one concrete type from System.Data, System.Xml.Schema, System.IO, or the delegate and
 * enumerator types, and perform one member access. A wrong runtime type therefore throws
 * InvalidCastException inside the helper. Results come back as object and feed the next helper:
 * GetRows leads to GetCount and GetRowAt, and GetSchemas leads to GetObjectEnumerator,
 * MoveNextItem and GetCurrent. NoInlining keeps each helper a separate call. The event types keep
 * a DataRowAction, and those with constructors set it with the row and expose both read-only.
 */
namespace SolteTro.LR.PriteTra {
    public partial class TrafficDS : global::System.Data.DataSet {
        
        public partial class TopAreaTBDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Casts the first argument to DataTable and assigns the second, cast to string, as the
            /// table's XML namespace prefix. A non-string second argument throws
            /// InvalidCastException before anything is assigned.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetPrefix(object a, object b)
            {
                ((global::System.Data.DataTable)a).Prefix = (string)b;
            }

            /// <summary>
            /// Reads MinimumCapacity, the number of rows the table reserves storage for up front,
            /// and returns it unchanged.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetMinimumCapacity(object a)
            {
                return ((global::System.Data.DataTable)a).MinimumCapacity;
            }

            /// <summary>
            /// Assigns MinimumCapacity. This only changes how much storage is reserved ahead of
            /// time and does not add or remove rows.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinimumCapacity(object a, int b)
            {
                ((global::System.Data.DataTable)a).MinimumCapacity = b;
            }

            /// <summary>
            /// Returns the table's live DataRowCollection typed as object. GetCount, GetRowAt,
            /// AddRow, FindRow, RemoveRow and GetRowsEnumerator take that collection back as their
            /// first argument.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRows(object a)
            {
                return ((global::System.Data.DataTable)a).Rows;
            }

            /// <summary>
            /// Casts to InternalDataCollectionBase, the shared base of the row, column and
            /// constraint collections, so this one helper can count any of them. An empty table
            /// gives 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetCount(object a)
            {
                return ((global::System.Data.InternalDataCollectionBase)a).Count;
            }

            /// <summary>
            /// Indexes the row collection by position. Valid indexes run from 0 to GetCount minus
            /// one, and any other index throws rather than returning null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object a, int b)
            {
                return ((global::System.Data.DataRowCollection)a)[b];
            }

            /// <summary>
            /// Merges two delegates into one invocation list through Delegate.Combine. If either
            /// argument is null the other comes back unchanged, so combining null with handler H
            /// yields H. Delegates of different types throw ArgumentException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CombineDelegates(object a, object b)
            {
                return global::System.Delegate.Combine((global::System.Delegate)a, (global::System.Delegate)b);
            }

            /// <summary>
            /// Removes the last occurrence of the second delegate's list from the first. When
            /// nothing is left the result is null, and when the second is not present the first is
            /// returned as it was.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object RemoveDelegate(object a, object b)
            {
                return global::System.Delegate.Remove((global::System.Delegate)a, (global::System.Delegate)b);
            }

            /// <summary>
            /// Appends a row to the collection. DataRowCollection.Add throws if the row belongs to
            /// another table, is already in this one, or breaks a constraint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddRow(object a, object b)
            {
                ((global::System.Data.DataRowCollection)a).Add((global::System.Data.DataRow)b);
            }

            /// <summary>
            /// Builds a detached row carrying the table's current columns and default values. The
            /// row is not in Rows until it is passed to AddRow, so columns must exist before this
            /// is called.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CreateNewRow(object a)
            {
                return ((global::System.Data.DataTable)a).NewRow();
            }

            /// <summary>
            /// Writes every column value at once from an object array, in column order. An array
            /// with more entries than the table has columns throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetItemArray(object a, object b)
            {
                ((global::System.Data.DataRow)a).ItemArray = (object[])b;
            }

            /// <summary>
            /// Looks up a row by primary-key values passed as an object array, one value per key
            /// column. It returns null when no row matches and throws when the table has no primary
            /// key.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FindRow(object a, object b)
            {
                return ((global::System.Data.DataRowCollection)a).Find((object[])b);
            }

            /// <summary>
            /// Gets a non-generic enumerator over the collection. MoveNextItem must return true
            /// before GetCurrent gives a valid item.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowsEnumerator(object a)
            {
                return ((global::System.Data.InternalDataCollectionBase)a).GetEnumerator();
            }

            /// <summary>
            /// Copies the table's structure, including columns and constraints, into a new
            /// DataTable returned as object. The copy contains no rows.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object CloneTable(object a)
            {
                return ((global::System.Data.DataTable)a).Clone();
            }

            /// <summary>
            /// Runs InitVars on the given instance. The cast requires a TopAreaTBDataTable, so
            /// passing a plain DataTable throws InvalidCastException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CallInitVars(object a)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBDataTable)a).InitVars();
            }

            /// <summary>
            /// Returns the live DataColumnCollection, which is the first argument GetColumn and
            /// AddColumn expect.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object a)
            {
                return ((global::System.Data.DataTable)a).Columns;
            }

            /// <summary>
            /// Looks up a column by name. DataColumnCollection returns null instead of throwing
            /// when no column matches, so the result can be null.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumn(object a, object b)
            {
                return ((global::System.Data.DataColumnCollection)a)[(string)b];
            }

            /// <summary>
            /// Turns a runtime type handle, such as one produced by typeof, into its Type object.
            /// It is the only helper here whose parameter is not typed as object.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle a)
            {
                return global::System.Type.GetTypeFromHandle(a);
            }

            /// <summary>
            /// Adds a column to the collection. A duplicate column name, or a column already owned
            /// by another table, throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddColumn(object a, object b)
            {
                ((global::System.Data.DataColumnCollection)a).Add((global::System.Data.DataColumn)b);
            }

            /// <summary>
            /// Returns the table's ConstraintCollection for AddConstraint. GetCount can also count
            /// it, because it derives from InternalDataCollectionBase.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetConstraints(object a)
            {
                return ((global::System.Data.DataTable)a).Constraints;
            }

            /// <summary>
            /// Adds a constraint, which fails if existing rows already break it. For example, a
            /// unique constraint over a column that holds two equal values throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddConstraint(object a, object b)
            {
                ((global::System.Data.ConstraintCollection)a).Add((global::System.Data.Constraint)b);
            }

            /// <summary>
            /// Sets whether the column may hold DBNull. Turning this off while some row already
            /// holds null throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAllowDBNull(object a, bool b)
            {
                ((global::System.Data.DataColumn)a).AllowDBNull = b;
            }

            /// <summary>
            /// Marks a column unique, which creates a unique constraint when set to true. It
            /// therefore throws if current rows hold duplicate values in that column.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetUnique(object a, bool b)
            {
                ((global::System.Data.DataColumn)a).Unique = b;
            }

            /// <summary>
            /// Sets the column's display caption. ColumnName stays the same, so GetColumn still
            /// finds the column by its original name.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetCaption(object a, object b)
            {
                ((global::System.Data.DataColumn)a).Caption = (string)b;
            }

            /// <summary>
            /// Sets the value that new rows receive for this column. The argument is object, so it
            /// must convert to the column's DataType or the setter throws.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetDefaultValue(object a, object b)
            {
                ((global::System.Data.DataColumn)a).DefaultValue = b;
            }

            /// <summary>
            /// Passes the change arguments to this table's protected OnRowChanged, so an
            /// object-typed caller can reach it. The first argument must be a TopAreaTBDataTable.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanged(object a, object b)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBDataTable)a).OnRowChanged((global::System.Data.DataRowChangeEventArgs)b);
            }

            /// <summary>
            /// Reads the row carried by the change arguments, returned as a plain DataRow typed as
            /// object.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangedRow(object a)
            {
                return ((global::System.Data.DataRowChangeEventArgs)a).Row;
            }

            /// <summary>
            /// Reads which DataRowAction, such as Add, Change or Delete, the change arguments
            /// report, so a caller can branch on it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetChangeAction(object a)
            {
                return ((global::System.Data.DataRowChangeEventArgs)a).Action;
            }

            /// <summary>
            /// Calls the typed row-change handler with the sender and a TopAreaTBRowChangeEvent. A
            /// null handler fails with NullReferenceException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBRowChangeEventHandler)a).Invoke(b, (global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBRowChangeEvent)c);
            }

            /// <summary>
            /// Passes the arguments to OnRowChanging, which applies before the change takes effect;
            /// RaiseRowChanged is the counterpart for after the change.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowChanging(object a, object b)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBDataTable)a).OnRowChanging((global::System.Data.DataRowChangeEventArgs)b);
            }

            /// <summary>
            /// Passes the arguments to OnRowDeleted, which covers the point after a row has been
            /// marked deleted.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleted(object a, object b)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBDataTable)a).OnRowDeleted((global::System.Data.DataRowChangeEventArgs)b);
            }

            /// <summary>
            /// Passes the arguments to OnRowDeleting, which covers the point before the deletion
            /// takes effect.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RaiseRowDeleting(object a, object b)
            {
                ((global::SolteTro.LR.PriteTra.TrafficDS.TopAreaTBDataTable)a).OnRowDeleting((global::System.Data.DataRowChangeEventArgs)b);
            }

            /// <summary>
            /// Takes the row out of the collection outright, which leaves it detached, unlike
            /// DataRow.Delete, which only marks it as deleted.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRow(object a, object b)
            {
                ((global::System.Data.DataRowCollection)a).Remove((global::System.Data.DataRow)b);
            }

            /// <summary>
            /// Sets which namespaces an XmlSchemaAny wildcard accepts, given as a namespace string
            /// or a token such as ##any or ##other.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAny)a).Namespace = (string)b;
            }

            /// <summary>
            /// Sets MinOccurs on a schema particle; a value of 0 makes the item optional. The type
            /// is decimal, so counts may exceed the int range.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMinOccurs(object a, decimal b)
            {
                ((global::System.Xml.Schema.XmlSchemaParticle)a).MinOccurs = b;
            }

            /// <summary>
            /// Sets MaxOccurs on a schema particle. The schema classes use decimal.MaxValue to mean
            /// unbounded.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetMaxOccurs(object a, decimal b)
            {
                ((global::System.Xml.Schema.XmlSchemaParticle)a).MaxOccurs = b;
            }

            /// <summary>
            /// Sets how a validator treats content matched by the wildcard: strictly, laxly, or by
            /// skipping it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b)
            {
                ((global::System.Xml.Schema.XmlSchemaAny)a).ProcessContents = b;
            }

            /// <summary>
            /// Returns the Items collection of a sequence, choice or all group, which
            /// AddSchemaObject then fills.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetItems(object a)
            {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase)a).Items;
            }

            /// <summary>
            /// Appends a schema object to the collection and returns its zero-based index. For
            /// example, the first add into an empty collection returns 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection)a).Add((global::System.Xml.Schema.XmlSchemaObject)b);
            }

            /// <summary>
            /// Sets the local name of an XML schema attribute.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAttribute)a).Name = (string)b;
            }

            /// <summary>
            /// Gives the attribute a fixed value, so a valid instance document must carry exactly
            /// that string.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAttribute)a).FixedValue = (string)b;
            }

            /// <summary>
            /// Returns the complex type's attribute collection, which AddSchemaObject fills.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetAttributes(object a)
            {
                return ((global::System.Xml.Schema.XmlSchemaComplexType)a).Attributes;
            }

            /// <summary>
            /// Sets the content-model particle of a complex type, such as a group whose Items were
            /// built with AddSchemaObject.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticle(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaComplexType)a).Particle = (global::System.Xml.Schema.XmlSchemaParticle)b;
            }

            /// <summary>
            /// Calls GetSchemaSerializable on a TrafficDS and returns the result as object. The
            /// cast rejects a DataTable, so the data set itself must be passed.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchema(object a)
            {
                return ((global::SolteTro.LR.PriteTra.TrafficDS)a).GetSchemaSerializable();
            }

            /// <summary>
            /// Reads an XmlSchema's target namespace, which is null when the schema declares none.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTargetNamespace(object a)
            {
                return ((global::System.Xml.Schema.XmlSchema)a).TargetNamespace;
            }

            /// <summary>
            /// Asks the schema set whether it holds a schema for the given target namespace.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Contains((string)b);
            }

            /// <summary>
            /// Writes the schema as XML into the stream starting at its current position. The
            /// stream is neither rewound nor closed here, which is left to SetStreamPosition and
            /// CloseStream.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchema(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchema)a).Write((global::System.IO.Stream)b);
            }

            /// <summary>
            /// Returns the schemas in the set for the given target namespace. The result feeds
            /// GetObjectEnumerator, MoveNextItem and GetCurrent, which walk through them.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemas(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Schemas((string)b);
            }

            /// <summary>
            /// Gets an enumerator from any IEnumerable, such as the collection returned by
            /// GetSchemas.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetObjectEnumerator(object a)
            {
                return ((global::System.Collections.IEnumerable)a).GetEnumerator();
            }

            /// <summary>
            /// Reads the enumerator's current item, which is valid only after MoveNextItem has
            /// returned true.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrent(object a)
            {
                return ((global::System.Collections.IEnumerator)a).Current;
            }

            /// <summary>
            /// Resizes the stream, dropping bytes past the new length when it shrinks. A stream
            /// that cannot both write and seek throws NotSupportedException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b)
            {
                ((global::System.IO.Stream)a).SetLength(b);
            }

            /// <summary>
            /// Reads the stream's length in bytes. A stream that cannot seek throws
            /// NotSupportedException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object a)
            {
                return ((global::System.IO.Stream)a).Length;
            }

            /// <summary>
            /// Moves the stream's position, for example to 0 to read back what WriteSchema wrote.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object a, long b)
            {
                ((global::System.IO.Stream)a).Position = b;
            }

            /// <summary>
            /// Reads the current position. Subtracting it from GetStreamLength gives the bytes
            /// left; for example, length 10 at position 4 leaves 6.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object a)
            {
                return ((global::System.IO.Stream)a).Position;
            }

            /// <summary>
            /// Reads one byte as an int from 0 to 255, or -1 at end of stream. A read loop must
            /// therefore stop on -1, not on 0, since 0 is a valid byte.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object a)
            {
                return ((global::System.IO.Stream)a).ReadByte();
            }

            /// <summary>
            /// Advances the enumerator and returns false once it has passed the last item. After
            /// that, GetCurrent must not be used.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveNextItem(object a)
            {
                return ((global::System.Collections.IEnumerator)a).MoveNext();
            }

            /// <summary>
            /// Closes the stream. Later reads, writes or position changes on it throw
            /// ObjectDisposedException.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object a)
            {
                ((global::System.IO.Stream)a).Close();
            }

            /// <summary>
            /// Adds a schema to the set and returns an XmlSchema, typed as object, from the set's
            /// Add call.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchema(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)a).Add((global::System.Xml.Schema.XmlSchema)b);
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class MonthTBRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Holds the action applied to the row. It is set once in the constructor and read
            /// through Action.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the changed MonthTB row and its action. Initialize runs on the new instance
            /// before either field is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public MonthTBRowChangeEvent(TrafficDS.MonthTBRow row, global::System.Data.DataRowAction action) {
                Initialize(this);
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Returns the row given to the constructor; a null passed in comes back as null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrafficDS.MonthTBRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Reports what happened to the row, for example Add when a new row entered the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DayTbRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Keeps the DataRowAction for a DayTb row change, assigned only by the constructor
            /// shown here.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Calls Initialize first, then records the DayTb row and the action that produced this
            /// event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public DayTbRowChangeEvent(TrafficDS.DayTbRow row, global::System.Data.DataRowAction action) {
                Initialize(this);
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Gives the DayTb row exactly as the constructor received it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrafficDS.DayTbRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Gives the action passed to the constructor, such as Change or Delete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class IPFromTBRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Holds the action recorded for an IPFromTB row change.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Runs Initialize, then stores the IPFromTB row and its action so the two read-only
            /// properties can report them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IPFromTBRowChangeEvent(TrafficDS.IPFromTBRow row, global::System.Data.DataRowAction action) {
                Initialize(this);
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Returns the IPFromTB row handed to the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrafficDS.IPFromTBRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Returns the action handed to the constructor, which lets a handler tell additions
            /// from deletions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SearchLinkTBRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Stores the action for a SearchLinkTB row change.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Calls Initialize before storing the SearchLinkTB row and action, so both fields are
            /// assigned after that call returns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SearchLinkTBRowChangeEvent(TrafficDS.SearchLinkTBRow row, global::System.Data.DataRowAction action) {
                Initialize(this);
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Exposes the stored SearchLinkTB row read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrafficDS.SearchLinkTBRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Exposes the stored action read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SearchKeyTBRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Stores the action for a SearchKeyTB row change.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Calls Initialize, then stores the SearchKeyTB row and action that describe this
            /// notification.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SearchKeyTBRowChangeEvent(TrafficDS.SearchKeyTBRow row, global::System.Data.DataRowAction action) {
                Initialize(this);
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Yields the SearchKeyTB row kept from construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrafficDS.SearchKeyTBRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Yields the action kept from construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FriendLinkTBRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Holds the DataRowAction for a FriendLinkTB row change, in the same way the matching
            /// field does in the other event types.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
        }
    }
}
