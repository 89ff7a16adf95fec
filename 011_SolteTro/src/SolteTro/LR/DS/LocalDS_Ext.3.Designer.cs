namespace SolteTro.LR.DS
{
    
    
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
    public partial class LocalDS_Ext : global::System.Data.DataSet
    {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class visitorsRow : global::System.Data.DataRow
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastVisitColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).lastvisitColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitCountColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).visitcountColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPvCountColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).pvcountColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTimezoneColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).timezoneColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReferColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).referColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSearchKeyColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).searchkeyColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserAgentColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).useragentColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetVisitTimeColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).vtimeColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCpvColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).cpvColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDelColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).delColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExplainColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).explainColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserNameColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).usernameColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUserNoteColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).usernoteColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNoteKindColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).notekindColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEndTimeColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).endtimeColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOperatorColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).OperatorColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOperatorsColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).OperatorsColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTimeSpanColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).timespanColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWordsCountColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).wordscountColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOWordsCountColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).owordscountColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPageUrlColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).pageurlColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWordsColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).wordsColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEvaluationColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).pingjiaColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStartKindColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).startkindColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEndKindColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).endkindColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInfoColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).infoColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTrackColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).trackColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChatTimeColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).chattimeColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetServerKindColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).ServerKindColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLastOperatorColumn(object table) {
            return ((global::SolteTro.LR.DS.LocalDS_Ext.visitorsDataTable)(table)).lastoperatorColumn;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsColumnNull(object row, object column) {
            return ((global::System.Data.DataRow)(row)).IsNull(((global::System.Data.DataColumn)(column)));
        }
    }
    }
}
#pragma warning restore 1591
