using System.Runtime.CompilerServices;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolteTro.LR.PriteTra {
	public partial class DSEffect : DataSet {
		[Serializable, XmlSchemaProvider("GetTypedTableSchema"),
		 GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public partial class dateeffecttimeintervalDataTable : DataTable, IEnumerable {
			private DataColumn columntimeinterval;

			private DataColumn columnsumuv;

			private DataColumn columnsumpv;

			private DataColumn columnrequest;

			private DataColumn columninvite;

			private DataColumn columnsuccess;

			private DataColumn columnclickrate;

			private DataColumn columnconnectrate;

			private DataColumn columninviterate;

			private DataColumn columnrequestrate;

			private DataColumn columnconvertrate;

			[DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
			public dateeffecttimeintervalDataTable() {
				TableName = pJmsHRMsyZYKqoDyxRqW(490186);
				BeginInit();
				InitClass();
				EndInit();
			}

			[DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
			internal dateeffecttimeintervalDataTable(DataTable table) {
				TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive) {
					CaseSensitive = table.CaseSensitive;
				}

				if (table.Locale.ToString() != table.DataSet.Locale.ToString()) {
					Locale = table.Locale;
				}

				if (table.Namespace != table.DataSet.Namespace) {
					Namespace = table.Namespace;
				}

				Prefix = table.Prefix;
				MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode, MethodImpl(MethodImplOptions.NoInlining)]
			protected dateeffecttimeintervalDataTable(SerializationInfo info, StreamingContext context)
				: base(info, context) {
				InitVars();
			}

			[DebuggerNonUserCode]
			public DataColumn timeintervalColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columntimeinterval; }
			}

			[DebuggerNonUserCode]
			public DataColumn sumuvColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnsumuv; }
			}

			[DebuggerNonUserCode]
			public DataColumn sumpvColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnsumpv; }
			}

			[DebuggerNonUserCode]
			public DataColumn requestColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnrequest; }
			}

			[DebuggerNonUserCode]
			public DataColumn inviteColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columninvite; }
			}

			[DebuggerNonUserCode]
			public DataColumn successColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnsuccess; }
			}

			[DebuggerNonUserCode]
			public DataColumn clickrateColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnclickrate; }
			}

			[DebuggerNonUserCode]
			public DataColumn connectrateColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnconnectrate; }
			}

			[DebuggerNonUserCode]
			public DataColumn inviterateColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columninviterate; }
			}

			[DebuggerNonUserCode]
			public DataColumn requestrateColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnrequestrate; }
			}

			[DebuggerNonUserCode]
			public DataColumn convertrateColumn {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return columnconvertrate; }
			}

			[DebuggerNonUserCode, Browsable(false)]
			public int Count {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return Rows.Count; }
			}

			[DebuggerNonUserCode]
			public dateeffecttimeintervalRow this[int index] {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return (dateeffecttimeintervalRow) Rows[index]; }
			}

			public event dateeffecttimeintervalRowChangeEventHandler dateeffecttimeintervalRowChanging;

			public event dateeffecttimeintervalRowChangeEventHandler dateeffecttimeintervalRowChanged;
		}

		public partial class linkseffectDataTable : DataTable, IEnumerable {
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetTableNamespace(object a, object b) {
				((DataTable) a).Namespace = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTablePrefix(object a) {
				return ((DataTable) a).Prefix;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetTablePrefix(object a, object b) {
				((DataTable) a).Prefix = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetTableMinimumCapacity(object a) {
				return ((DataTable) a).MinimumCapacity;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetTableMinimumCapacity(object a, int b) {
				((DataTable) a).MinimumCapacity = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTableRows(object a) {
				return ((DataTable) a).Rows;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetCollectionCount(object a) {
				return ((InternalDataCollectionBase) a).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetRowAt(object a, int b) {
				return ((DataRowCollection) a)[b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CombineDelegates(object a, object b) {
				return Delegate.Combine((Delegate) a, (Delegate) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RemoveDelegate(object a, object b) {
				return Delegate.Remove((Delegate) a, (Delegate) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddRowToCollection(object a, object b) {
				((DataRowCollection) a).Add((DataRow) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CreateNewRow(object a) {
				return ((DataTable) a).NewRow();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetRowItemArray(object a, object b) {
				((DataRow) a).ItemArray = (object[]) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object FindRow(object a, object b) {
				return ((DataRowCollection) a).Find((object[]) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCollectionEnumerator(object a) {
				return ((InternalDataCollectionBase) a).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CloneTable(object a) {
				return ((DataTable) a).Clone();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CallInitVars(object a) {
				((linkseffectDataTable) a).InitVars();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTableColumns(object a) {
				return ((DataTable) a).Columns;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetColumnByName(object a, object b) {
				return ((DataColumnCollection) a)[(string) b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
				return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Type TypeFromHandle(RuntimeTypeHandle a) {
				return Type.GetTypeFromHandle(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddColumn(object a, object b) {
				((DataColumnCollection) a).Add((DataColumn) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTableConstraints(object a) {
				return ((DataTable) a).Constraints;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddConstraint(object a, object b) {
				((ConstraintCollection) a).Add((Constraint) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetColumnAllowDBNull(object a, bool b) {
				((DataColumn) a).AllowDBNull = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetColumnUnique(object a, bool b) {
				((DataColumn) a).Unique = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetColumnCaption(object a, object b) {
				((DataColumn) a).Caption = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowChanged(object a, object b) {
				((linkseffectDataTable) a).OnRowChanged((DataRowChangeEventArgs) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEventRow(object a) {
				return ((DataRowChangeEventArgs) a).Row;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static DataRowAction GetEventAction(object a) {
				return ((DataRowChangeEventArgs) a).Action;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeRowChangeHandler(object a, object b, object c) {
				((linkseffectRowChangeEventHandler) a).Invoke(b, (linkseffectRowChangeEvent) c);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowChanging(object a, object b) {
				((linkseffectDataTable) a).OnRowChanging((DataRowChangeEventArgs) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowDeleted(object a, object b) {
				((linkseffectDataTable) a).OnRowDeleted((DataRowChangeEventArgs) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowDeleting(object a, object b) {
				((linkseffectDataTable) a).OnRowDeleting((DataRowChangeEventArgs) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RemoveRowFromCollection(object a, object b) {
				((DataRowCollection) a).Remove((DataRow) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAnyNamespace(object a, object b) {
				((XmlSchemaAny) a).Namespace = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMinOccurs(object a, decimal b) {
				((XmlSchemaParticle) a).MinOccurs = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMaxOccurs(object a, decimal b) {
				((XmlSchemaParticle) a).MaxOccurs = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetProcessContents(object a, XmlSchemaContentProcessing b) {
				((XmlSchemaAny) a).ProcessContents = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetGroupItems(object a) {
				return ((XmlSchemaGroupBase) a).Items;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int AddSchemaObject(object a, object b) {
				return ((XmlSchemaObjectCollection) a).Add((XmlSchemaObject) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAttributeName(object a, object b) {
				((XmlSchemaAttribute) a).Name = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAttributeFixedValue(object a, object b) {
				((XmlSchemaAttribute) a).FixedValue = (string) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetComplexTypeAttributes(object a) {
				return ((XmlSchemaComplexType) a).Attributes;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetComplexTypeParticle(object a, object b) {
				((XmlSchemaComplexType) a).Particle = (XmlSchemaParticle) b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetDataSetSchema(object a) {
				return ((DSEffect) a).GetSchemaSerializable();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTargetNamespace(object a) {
				return ((XmlSchema) a).TargetNamespace;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool SchemaSetContains(object a, object b) {
				return ((XmlSchemaSet) a).Contains((string) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteSchema(object a, object b) {
				((XmlSchema) a).Write((Stream) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetSchemas(object a, object b) {
				return ((XmlSchemaSet) a).Schemas((string) b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEnumerableEnumerator(object a) {
				return ((IEnumerable) a).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEnumeratorCurrent(object a) {
				return ((IEnumerator) a).Current;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetStreamLength(object a, long b) {
				((Stream) a).SetLength(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static long GetStreamLength(object a) {
				return ((Stream) a).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetStreamPosition(object a, long b) {
				((Stream) a).Position = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static long GetStreamPosition(object a) {
				return ((Stream) a).Position;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ReadStreamByte(object a) {
				return ((Stream) a).ReadByte();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool MoveEnumeratorNext(object a) {
				return ((IEnumerator) a).MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseStream(object a) {
				((Stream) a).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AddSchemaToSet(object a, object b) {
				return ((XmlSchemaSet) a).Add((XmlSchema) b);
			}
		}
	}
}
