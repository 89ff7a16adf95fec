using System;

namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class VisitorChatDS : global::System.Data.DataSet {
        #region Table Structures
        public partial class ChattbDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetColumnCaption(object a, object b)
            {
                ((global::System.Data.DataColumn)(a)).Caption = (string)b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeOnRowChanged(object a, object b)
            {
                ((ChattbDataTable)(a)).OnRowChanged(((global::System.Data.DataRowChangeEventArgs)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChangeEventRow(object a)
            {
                return ((object)(((global::System.Data.DataRowChangeEventArgs)(a)).Row));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static global::System.Data.DataRowAction GetChangeEventAction(object a)
            {
                return ((global::System.Data.DataRowChangeEventArgs)(a)).Action;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeRowChangeHandler(object a, object b, object c)
            {
                ((global::SolteTro.LR.DS.VisitorChatDS.ChattbRowChangeEventHandler)(a)).Invoke(b, ((global::SolteTro.LR.DS.VisitorChatDS.ChattbRowChangeEvent)(c)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeOnRowChanging(object a, object b)
            {
                ((ChattbDataTable)(a)).OnRowChanging(((global::System.Data.DataRowChangeEventArgs)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeOnRowDeleted(object a, object b)
            {
                ((ChattbDataTable)(a)).OnRowDeleted(((global::System.Data.DataRowChangeEventArgs)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InvokeOnRowDeleting(object a, object b)
            {
                ((ChattbDataTable)(a)).OnRowDeleting(((global::System.Data.DataRowChangeEventArgs)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void RemoveRowFromCollection(object a, object b)
            {
                ((global::System.Data.DataRowCollection)(a)).Remove(((global::System.Data.DataRow)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyNamespace(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAny)(a)).Namespace = (string)b;
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticleMinOccurs(object a, decimal b)
            {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MinOccurs = b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParticleMaxOccurs(object a, decimal b)
            {
                ((global::System.Xml.Schema.XmlSchemaParticle)(a)).MaxOccurs = b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAnyProcessContents(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b)
            {
                ((global::System.Xml.Schema.XmlSchemaAny)(a)).ProcessContents = b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetGroupItems(object a)
            {
                return ((object)(((global::System.Xml.Schema.XmlSchemaGroupBase)(a)).Items));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int AddSchemaObject(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection)(a)).Add(((global::System.Xml.Schema.XmlSchemaObject)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeName(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).Name = (string)b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetAttributeFixedValue(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaAttribute)(a)).FixedValue = (string)b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetComplexTypeAttributes(object a)
            {
                return ((object)(((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Attributes));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetComplexTypeParticle(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchemaComplexType)(a)).Particle = (global::System.Xml.Schema.XmlSchemaParticle)(b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDataSetSchemaSerializable(object a)
            {
                return ((object)(((VisitorChatDS)(a)).GetSchemaSerializable()));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemaTargetNamespace(object a)
            {
                return ((object)(((global::System.Xml.Schema.XmlSchema)(a)).TargetNamespace));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool SchemaSetContains(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Contains(((string)(b)));
            }

            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void WriteSchemaToStream(object a, object b)
            {
                ((global::System.Xml.Schema.XmlSchema)(a)).Write(((global::System.IO.Stream)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSchemasByNamespace(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Schemas(((string)(b)));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetRowEnumerator(object a)
            {
                return ((object)(((global::System.Collections.IEnumerable)(a)).GetEnumerator()));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCurrentItem(object a)
            {
                return ((object)(((global::System.Collections.IEnumerator)(a)).Current));
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamLength(object a, long b)
            {
                ((global::System.IO.Stream)(a)).SetLength(b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamLength(object a)
            {
                return ((global::System.IO.Stream)(a)).Length;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetStreamPosition(object a, long b)
            {
                ((global::System.IO.Stream)(a)).Position = b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long GetStreamPosition(object a)
            {
                return ((global::System.IO.Stream)(a)).Position;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int ReadStreamByte(object a)
            {
                return ((global::System.IO.Stream)(a)).ReadByte();
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool MoveToNextItem(object a)
            {
                return ((global::System.Collections.IEnumerator)(a)).MoveNext();
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CloseStream(object a)
            {
                ((global::System.IO.Stream)(a)).Close();
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddSchemaToSet(object a, object b)
            {
                return ((global::System.Xml.Schema.XmlSchemaSet)(a)).Add(((global::System.Xml.Schema.XmlSchema)(b)));
            }
        }
        #endregion
        
        #region Event Argument Classes
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ChattbRowChangeEvent : global::System.EventArgs {
            
            private VisitorChatDS.ChattbRow eventRow;
            
            private global::System.Data.DataRowAction rowAction;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ChattbRowChangeEvent(VisitorChatDS.ChattbRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public VisitorChatDS.ChattbRow Row {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.rowAction;
                }
            }
        }
        #endregion
        
        /// <summary>
        ///Represents the method that handles the RowChanged events.
        ///</summary>
        public delegate void ChattbRowChangeEventHandler(object sender, VisitorChatDS.ChattbRowChangeEvent e);
    }
}
