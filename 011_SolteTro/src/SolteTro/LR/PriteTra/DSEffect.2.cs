using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SolteTro.LR.PriteTra
{
	public partial class DSEffect : DataSet
	{
		public partial class seeffectDataTable : DataTable, IEnumerable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetNamespace(object a, object b)
			{
				((DataTable)a).Namespace = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetPrefix(object a)
			{
				return ((DataTable)a).Prefix;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetPrefix(object a, object b)
			{
				((DataTable)a).Prefix = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetMinimumCapacity(object a)
			{
				return ((DataTable)a).MinimumCapacity;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMinimumCapacity(object a, int b)
			{
				((DataTable)a).MinimumCapacity = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetRows(object a)
			{
				return ((DataTable)a).Rows;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetCollectionCount(object a)
			{
				return ((InternalDataCollectionBase)a).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetRowAt(object a, int b)
			{
				return ((DataRowCollection)a)[b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CombineDelegates(object a, object b)
			{
				return Delegate.Combine((Delegate)a, (Delegate)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RemoveDelegate(object a, object b)
			{
				return Delegate.Remove((Delegate)a, (Delegate)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddRow(object a, object b)
			{
				((DataRowCollection)a).Add((DataRow)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CreateNewRow(object a)
			{
				return ((DataTable)a).NewRow();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetItemArray(object a, object b)
			{
				((DataRow)a).ItemArray = (object[])b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object FindRow(object a, object b)
			{
				return ((DataRowCollection)a).Find((object[])b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCollectionEnumerator(object a)
			{
				return ((InternalDataCollectionBase)a).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CloneTable(object a)
			{
				return ((DataTable)a).Clone();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CallInitVars(object a)
			{
				((seeffectDataTable)a).nPIECz521SA();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetColumns(object a)
			{
				return ((DataTable)a).Columns;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetColumnByName(object a, object b)
			{
				return ((DataColumnCollection)a)[(string)b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static RuntimeTypeHandle ResolveTypeHandle(int token)
			{
				return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(token);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
			{
				return Type.GetTypeFromHandle(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddColumn(object a, object b)
			{
				((DataColumnCollection)a).Add((DataColumn)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetConstraints(object a)
			{
				return ((DataTable)a).Constraints;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddConstraint(object a, object b)
			{
				((ConstraintCollection)a).Add((Constraint)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAllowDBNull(object a, bool b)
			{
				((DataColumn)a).AllowDBNull = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetUnique(object a, bool b)
			{
				((DataColumn)a).Unique = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetCaption(object a, object b)
			{
				((DataColumn)a).Caption = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowChanged(object a, object b)
			{
				((seeffectDataTable)a).OnRowChanged((DataRowChangeEventArgs)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetChangedRow(object a)
			{
				return ((DataRowChangeEventArgs)a).Row;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static DataRowAction GetRowAction(object a)
			{
				return ((DataRowChangeEventArgs)a).Action;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InvokeRowChangeHandler(object a, object b, object c)
			{
				((seeffectRowChangeEventHandler)a).Invoke(b, (seeffectRowChangeEvent)c);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowChanging(object a, object b)
			{
				((seeffectDataTable)a).OnRowChanging((DataRowChangeEventArgs)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowDeleted(object a, object b)
			{
				((seeffectDataTable)a).OnRowDeleted((DataRowChangeEventArgs)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RaiseRowDeleting(object a, object b)
			{
				((seeffectDataTable)a).OnRowDeleting((DataRowChangeEventArgs)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RemoveRow(object a, object b)
			{
				((DataRowCollection)a).Remove((DataRow)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAnyNamespace(object a, object b)
			{
				((XmlSchemaAny)a).Namespace = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMinOccurs(object a, decimal b)
			{
				((XmlSchemaParticle)a).MinOccurs = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetMaxOccurs(object a, decimal b)
			{
				((XmlSchemaParticle)a).MaxOccurs = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetProcessContents(object a, XmlSchemaContentProcessing b)
			{
				((XmlSchemaAny)a).ProcessContents = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetGroupItems(object a)
			{
				return ((XmlSchemaGroupBase)a).Items;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int AddSchemaObject(object a, object b)
			{
				return ((XmlSchemaObjectCollection)a).Add((XmlSchemaObject)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAttributeName(object a, object b)
			{
				((XmlSchemaAttribute)a).Name = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetAttributeFixedValue(object a, object b)
			{
				((XmlSchemaAttribute)a).FixedValue = (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetComplexTypeAttributes(object a)
			{
				return ((XmlSchemaComplexType)a).Attributes;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetComplexTypeParticle(object a, object b)
			{
				((XmlSchemaComplexType)a).Particle = (XmlSchemaParticle)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetSchemaSerializable(object a)
			{
				return ((DSEffect)a).GetSchemaSerializable();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTargetNamespace(object a)
			{
				return ((XmlSchema)a).TargetNamespace;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool SchemaSetContains(object a, object b)
			{
				return ((XmlSchemaSet)a).Contains((string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteSchema(object a, object b)
			{
				((XmlSchema)a).Write((Stream)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetSchemas(object a, object b)
			{
				return ((XmlSchemaSet)a).Schemas((string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEnumeratorOf(object a)
			{
				return ((IEnumerable)a).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetCurrent(object a)
			{
				return ((IEnumerator)a).Current;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetStreamLength(object a, long b)
			{
				((Stream)a).SetLength(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static long GetStreamLength(object a)
			{
				return ((Stream)a).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetStreamPosition(object a, long b)
			{
				((Stream)a).Position = b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static long GetStreamPosition(object a)
			{
				return ((Stream)a).Position;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ReadStreamByte(object a)
			{
				return ((Stream)a).ReadByte();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool MoveNextOf(object a)
			{
				return ((IEnumerator)a).MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseStream(object a)
			{
				((Stream)a).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AddSchema(object a, object b)
			{
				return ((XmlSchemaSet)a).Add((XmlSchema)b);
			}
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public partial class keywordeffectDataTable : DataTable, IEnumerable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			public keywordeffectDataTable()
			{
				N6g085GzfsnZpJXqluiA(this, SsWVEsGzxFdQgPNjLp32(490130));
				csdkcNGzOeNtvnTnGHvU(this);
				IKWED0guY06();
				SKvgUdGzCOXrcOyJfiE5(this);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			internal keywordeffectDataTable(DataTable table)
			{
				N6g085GzfsnZpJXqluiA(this, nXkXv5GzrHshOwrSLaZw(table));
				if (hnwxVgGzGUD2nF4OCopv(table) != xluKdqGzDuBdGurYovyi(r2ABoFGzMWhHQvvF0w5l(table)))
				{
					fZwtGBGziPBkPVrkW1nY(this, hnwxVgGzGUD2nF4OCopv(table));
				}
				if (WeyeACGzcq4amgsvC7Pn(MVGfr0Gz7A7msp1E5qGF(table).ToString(), Cd6KLAGzjcTkhfFnvFCA(r2ABoFGzMWhHQvvF0w5l(table)).ToString()))
				{
					E8LavLGzNWBZSS9n4ri5(this, MVGfr0Gz7A7msp1E5qGF(table));
				}
				if (WeyeACGzcq4amgsvC7Pn(xxG1COGznS6lDCi6yMOq(table), xRwGZcGz40yVratFEI7A(r2ABoFGzMWhHQvvF0w5l(table))))
				{
					eBHb9FGzEfJiLkkpii6q(this, xxG1COGznS6lDCi6yMOq(table));
				}
				K6JYhHGzKu0ZYuJFAJFO(this, Y2lwUKGzYJCvSvaeDOIc(table));
				OrdAf1GzkOlKDxhemLWZ(this, wauLt2Gzo6EeAQylibPl(table));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode]
			protected keywordeffectDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				LEiEDkt4kOD();
			}

			[DebuggerNonUserCode]
			public DataColumn keywordColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnkeyword;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn sumuvColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnsumuv;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn sumpvColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnsumpv;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn requestColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnrequest;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn inviteColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columninvite;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn successColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnsuccess;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn clickrateColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnclickrate;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn connectrateColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnconnectrate;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn inviterateColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columninviterate;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn requestrateColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnrequestrate;
				}
			}

			[DebuggerNonUserCode]
			public DataColumn convertrateColumn
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return columnconvertrate;
				}
			}

			[Browsable(false)]
			[DebuggerNonUserCode]
			public int Count
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return vvgEGxGzZN0Flbhf7WTJ(u1IcftGz2N5jQncITJow(this));
				}
			}

			[DebuggerNonUserCode]
			public keywordeffectRow this[int index]
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return (keywordeffectRow)hef09VGzvdSH88D284Ei(u1IcftGz2N5jQncITJow(this), index);
				}
			}

			public event keywordeffectRowChangeEventHandler keywordeffectRowChanging
			{
				[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
				add
				{
					rowChangingHandler = (keywordeffectRowChangeEventHandler)znmElWGzlM9C9arFn8NI(rowChangingHandler, value);
				}

				[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
				remove
				{
					rowChangingHandler = (keywordeffectRowChangeEventHandler)eo5KfAGzRQc9rHUk8EpI(rowChangingHandler, value);
				}
			}

			public event keywordeffectRowChangeEventHandler keywordeffectRowChanged
			{
				[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
				add
				{
					rowChangedHandler = (keywordeffectRowChangeEventHandler)znmElWGzlM9C9arFn8NI(rowChangedHandler, value);
				}

				[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
				remove
				{
					rowChangedHandler = (keywordeffectRowChangeEventHandler)eo5KfAGzRQc9rHUk8EpI(rowChangedHandler, value);
				}
			}

			private DataColumn columnkeyword;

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

			private keywordeffectRowChangeEventHandler rowChangingHandler;

			private keywordeffectRowChangeEventHandler rowChangedHandler;

			private keywordeffectRowChangeEventHandler rowDeletingHandler;

			private keywordeffectRowChangeEventHandler rowDeletedHandler;
		}
	}
}
