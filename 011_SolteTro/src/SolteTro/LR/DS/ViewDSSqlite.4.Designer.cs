#pragma warning disable 1591

namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ViewDSSqlite : global::System.Data.DataSet {
        public partial class Chat_ALLRow : global::System.Data.DataRow {
            internal static object GetConsumeLevelColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_consumeleveColumn;
            internal static object GetConscalmenexryColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_conscalmenexryColumn;
            internal static object GetHobbyColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_hobbyColumn;
            internal static object GetEducationColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_educationColumn;
            internal static object GetIntentionalityColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_intentionalityColumn;
            internal static object GetFollowContentColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_followcontentColumn;
            internal static object GetJobPositionColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_jobpositionColumn;
            internal static object GetSourceColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_sourceColumn;
            internal static object GetCol1Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).col1Column;
            internal static object GetCol2Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).col2Column;
            internal static object GetCol3Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).col3Column;
            internal static object GetCol4Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).col4Column;
            internal static object GetCol5Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).col5Column;
            internal static object GetIpv6Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).ipv6Column;
            internal static object GetKeywordIdColumn(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_keywordidColumn;
            internal static object GetExtendField1Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield1Column;
            internal static object GetExtendField2Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield2Column;
            internal static object GetExtendField3Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield3Column;
            internal static object GetExtendField4Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield4Column;
            internal static object GetExtendField5Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield5Column;
            internal static object GetExtendField6Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield6Column;
            internal static object GetExtendField7Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield7Column;
            internal static object GetExtendField8Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield8Column;
            internal static object GetExtendField9Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield9Column;
            internal static object GetExtendField10Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield10Column;
            internal static object GetExtendField11Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield11Column;
            internal static object GetExtendField12Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield12Column;
            internal static object GetExtendField13Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield13Column;
            internal static object GetExtendField14Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield14Column;
            internal static object GetExtendField15Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield15Column;
            internal static object GetXstExtendField1Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield1Column;
            internal static object GetXstExtendField2Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield2Column;
            internal static object GetXstExtendField3Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield3Column;
            internal static object GetXstExtendField4Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield4Column;
            internal static object GetXstExtendField5Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield5Column;
            internal static object GetXstExtendField6Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield6Column;
            internal static object GetXstExtendField7Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield7Column;
            internal static object GetXstExtendField8Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield8Column;
            internal static object GetXstExtendField9Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield9Column;
            internal static object GetXstExtendField10Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).xst_extendfield10Column;
            internal static object GetExtendField16Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield16Column;
            internal static object GetExtendField17Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield17Column;
            internal static object GetExtendField18Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield18Column;
            internal static object GetExtendField19Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield19Column;
            internal static object GetExtendField20Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield20Column;
            internal static object GetExtendField21Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield21Column;
            internal static object GetExtendField22Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield22Column;
            internal static object GetExtendField23Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield23Column;
            internal static object GetExtendField24Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield24Column;
            internal static object GetExtendField25Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield25Column;
            internal static object GetExtendField26Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield26Column;
            internal static object GetExtendField27Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield27Column;
            internal static object GetExtendField28Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield28Column;
            internal static object GetExtendField29Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield29Column;
            internal static object GetExtendField30Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield30Column;
            internal static object GetExtendField31Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield31Column;
            internal static object GetExtendField32Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield32Column;
            internal static object GetExtendField33Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield33Column;
            internal static object GetExtendField34Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield34Column;
            internal static object GetExtendField35Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield35Column;
            internal static object GetExtendField36Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield36Column;
            internal static object GetExtendField37Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield37Column;
            internal static object GetExtendField38Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield38Column;
            internal static object GetExtendField39Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield39Column;
            internal static object GetExtendField40Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield40Column;
            internal static object GetExtendField41Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield41Column;
            internal static object GetExtendField42Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield42Column;
            internal static object GetExtendField43Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield43Column;
            internal static object GetExtendField44Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield44Column;
            internal static object GetExtendField45Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield45Column;
            internal static object GetExtendField46Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield46Column;
            internal static object GetExtendField47Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield47Column;
            internal static object GetExtendField48Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield48Column;
            internal static object GetExtendField49Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield49Column;
            internal static object GetExtendField50Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield50Column;
            internal static object GetExtendField51Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield51Column;
            internal static object GetExtendField52Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield52Column;
            internal static object GetExtendField53Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield53Column;
            internal static object GetExtendField54Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield54Column;
            internal static object GetExtendField55Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield55Column;
            internal static object GetExtendField56Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield56Column;
            internal static object GetExtendField57Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield57Column;
            internal static object GetExtendField58Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield58Column;
            internal static object GetExtendField59Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield59Column;
            internal static object GetExtendField60Column(object table) => ((ViewDSSqlite.Chat_ALLDataTable)table).extendfield60Column;
            internal static bool IsColumnNull(object row, object column) => ((global::System.Data.DataRow)row).IsNull((global::System.Data.DataColumn)column);
        }
    }
}

#pragma warning restore 1591
