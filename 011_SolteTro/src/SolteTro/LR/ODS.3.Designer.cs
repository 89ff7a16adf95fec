namespace SolteTro.LR {
    
    public partial class ODS : global::System.Data.DataSet {
        
        public partial class OperatortbDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void UhILOVfuFOobr6o3A0ob(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAny) a).Namespace = (string) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void bNYEIKfuBw4iEOkmi1kx(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle) a).MinOccurs = (decimal) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void pwagqsfuaOS54FSl6RUm(object a, decimal b) {
                ((global::System.Xml.Schema.XmlSchemaParticle) a).MaxOccurs = (decimal) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void tk09r8fuHAj7K6uGlyuY(object a, global::System.Xml.Schema.XmlSchemaContentProcessing b) {
                ((global::System.Xml.Schema.XmlSchemaAny) a).ProcessContents = (global::System.Xml.Schema.XmlSchemaContentProcessing) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object llmXPSfutBo2rWplklQA(object a) {
                return ((global::System.Xml.Schema.XmlSchemaGroupBase) a).Items;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int NtBlCsfuQvHhEV1kABgf(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaObjectCollection) a).Add((global::System.Xml.Schema.XmlSchemaObject) b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void DqF4tHfuIebqHW76Y3Hu(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute) a).Name = (string) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void m54Oewfu6c1TErgRcAVu(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaAttribute) a).FixedValue = (string) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object KYx97Hfu5jV0UG7I1ZAc(object a) {
                return ((global::System.Xml.Schema.XmlSchemaComplexType) a).Attributes;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void Dr4NZjfu17jkyyQI2Dac(object a, object b) {
                ((global::System.Xml.Schema.XmlSchemaComplexType) a).Particle = (global::System.Xml.Schema.XmlSchemaParticle) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object LsX63Wfums0Pqy1akP9W(object a) {
                return ((ODS) a).GetSchemaSerializable();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object YUjpu0fuWcUK2rrqWOPS(object a) {
                return ((global::System.Xml.Schema.XmlSchema) a).TargetNamespace;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool KuoTM0fuUyMiUHdN3crD(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet) a).Contains((string) b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void wnxQxRfuzlCbKSuhednV(object a, object b) {
                ((global::System.Xml.Schema.XmlSchema) a).Write((global::System.IO.Stream) b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object W3rGn9fxwPETAraOkt0H(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet) a).Schemas((string) b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object EghRhlfxsx1CsdGeygy4(object a) {
                return ((global::System.Collections.IEnumerable) a).GetEnumerator();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object e792YXfxhfKrC1dpcALm(object a) {
                return ((global::System.Collections.IEnumerator) a).Current;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void R8FZc9fxLUW7xXAwR3yB(object a, long b) {
                ((global::System.IO.Stream) a).SetLength((long) b);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long LBLe1Lfxbp7Zbq6gmKrO(object a) {
                return ((global::System.IO.Stream) a).Length;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void CwgVvPfxTE9HAgSd3mxt(object a, long b) {
                ((global::System.IO.Stream) a).Position = (long) b;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static long WVaQ8BfxJBxyJRRBitMd(object a) {
                return ((global::System.IO.Stream) a).Position;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int rApZy3fxu10Ine5SSfOh(object a) {
                return ((global::System.IO.Stream) a).ReadByte();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ziBgJufxxb3shvbl6D3A(object a) {
                return ((global::System.Collections.IEnumerator) a).MoveNext();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ruKF3afxfKMXdKmW6feW(object a) {
                ((global::System.IO.Stream) a).Close();
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object h6GKpFfxO3OHU5Bc9Ye3(object a, object b) {
                return ((global::System.Xml.Schema.XmlSchemaSet) a).Add((global::System.Xml.Schema.XmlSchema) b);
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ChattbRowChangeEvent : global::System.EventArgs {
            
            private ChattbRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ChattbRowChangeEvent(ChattbRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ChattbRow Row {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class OperatortbRowChangeEvent : global::System.EventArgs {
            
            private OperatortbRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OperatortbRowChangeEvent(OperatortbRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public OperatortbRow Row {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the method that will handle the ChattbRowChanging, ChattbRowChanged, ChattbRowDeleting, and ChattbRowDeleted events.
        ///</summary>
        public delegate void ChattbRowChangeEventHandler(object sender, ChattbRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the OperatortbRowChanging, OperatortbRowChanged, OperatortbRowDeleting, and OperatortbRowDeleted events.
        ///</summary>
        public delegate void OperatortbRowChangeEventHandler(object sender, OperatortbRowChangeEvent e);
    }
}

#pragma warning restore 1591
