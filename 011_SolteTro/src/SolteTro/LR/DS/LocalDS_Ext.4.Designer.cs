#pragma warning disable 1591

namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("LocalDS_Ext")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class LocalDS_Ext : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class visitorsRow : global::System.Data.DataRow {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastVisitColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).lastvisitColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetVisitCountColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).visitcountColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPvCountColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).pvcountColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTimezoneColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).timezoneColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetReferColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).referColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetSearchKeyColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).searchkeyColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUserAgentColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).useragentColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetVtimeColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).vtimeColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCpvColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).cpvColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetDelColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).delColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetExplainColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).explainColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUsernameColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).usernameColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUsernoteColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).usernoteColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetNotekindColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).notekindColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEndtimeColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).endtimeColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetOperatorColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).OperatorColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetOperatorsColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).OperatorsColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTimespanColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).timespanColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetWordscountColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).wordscountColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetOwordscountColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).owordscountColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPageurlColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).pageurlColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetWordsColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).wordsColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetReviewColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).pingjiaColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetStartkindColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).startkindColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetEndkindColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).endkindColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetInfoColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).infoColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetTrackColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).trackColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetChattimeColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).chattimeColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetServerKindColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).ServerKindColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetLastoperatorColumn(object a) {
                return ((LocalDS_Ext.visitorsDataTable)a).lastoperatorColumn;
            }
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool IsColumnNull(object a, object b) {
                return ((global::System.Data.DataRow)a).IsNull(((global::System.Data.DataColumn)b));
            }
        }
    }
}

#pragma warning restore 1591
