namespace SolteTro.LR.CustomMade {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("RENTEVAN_ViewDSSqlite")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class RENTEVAN_ViewDSSqlite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Chat_ALLRow : global::System.Data.DataRow {
            
            internal Chat_ALLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
            
            internal static object GetAdminnoteColumn(object table) {
                return ((Chat_ALLDataTable)(table)).adminnoteColumn;
            }
            
            internal static object GetChatkindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).chatkindColumn;
            }
            
            internal static object GetIpColumn(object table) {
                return ((Chat_ALLDataTable)(table)).ipColumn;
            }
            
            internal static object GetLngColumn(object table) {
                return ((Chat_ALLDataTable)(table)).lngColumn;
            }
            
            internal static object GetColorsColumn(object table) {
                return ((Chat_ALLDataTable)(table)).colorsColumn;
            }
            
            internal static object GetColornamesColumn(object table) {
                return ((Chat_ALLDataTable)(table)).colornamesColumn;
            }
            
            internal static object GetOsColumn(object table) {
                return ((Chat_ALLDataTable)(table)).osColumn;
            }
            
            internal static object GetResolutionColumn(object table) {
                return ((Chat_ALLDataTable)(table)).resolutionColumn;
            }
            
            internal static object GetMonitorColumn(object table) {
                return ((Chat_ALLDataTable)(table)).monitorColumn;
            }
            
            internal static object GetBrowserColumn(object table) {
                return ((Chat_ALLDataTable)(table)).browserColumn;
            }
            
            internal static object GetFirstvisitColumn(object table) {
                return ((Chat_ALLDataTable)(table)).firstvisitColumn;
            }
            
            internal static object GetLastvisitColumn(object table) {
                return ((Chat_ALLDataTable)(table)).lastvisitColumn;
            }
            
            internal static object GetVisitcountColumn(object table) {
                return ((Chat_ALLDataTable)(table)).visitcountColumn;
            }
            
            internal static object GetPvcountColumn(object table) {
                return ((Chat_ALLDataTable)(table)).pvcountColumn;
            }
            
            internal static object GetOperatorColumn(object table) {
                return ((Chat_ALLDataTable)(table)).OperatorColumn;
            }
            
            internal static object GetOperatorsColumn(object table) {
                return ((Chat_ALLDataTable)(table)).OperatorsColumn;
            }
            
            internal static object GetTimespanColumn(object table) {
                return ((Chat_ALLDataTable)(table)).timespanColumn;
            }
            
            internal static object GetWordscountColumn(object table) {
                return ((Chat_ALLDataTable)(table)).wordscountColumn;
            }
            
            internal static object GetOwordscountColumn(object table) {
                return ((Chat_ALLDataTable)(table)).owordscountColumn;
            }
            
            internal static object GetPageurlColumn(object table) {
                return ((Chat_ALLDataTable)(table)).pageurlColumn;
            }
            
            internal static object GetPingjiaColumn(object table) {
                return ((Chat_ALLDataTable)(table)).pingjiaColumn;
            }
            
            internal static object GetStartkindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).startkindColumn;
            }
            
            internal static object GetEndkindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).endkindColumn;
            }
            
            internal static object GetTimezoneColumn(object table) {
                return ((Chat_ALLDataTable)(table)).timezoneColumn;
            }
            
            internal static object GetReferColumn(object table) {
                return ((Chat_ALLDataTable)(table)).referColumn;
            }
            
            internal static object GetSearchkeyColumn(object table) {
                return ((Chat_ALLDataTable)(table)).searchkeyColumn;
            }
            
            internal static object GetVtimeColumn(object table) {
                return ((Chat_ALLDataTable)(table)).vtimeColumn;
            }
            
            internal static object GetUseragentColumn(object table) {
                return ((Chat_ALLDataTable)(table)).useragentColumn;
            }
            
            internal static object GetIpfromColumn(object table) {
                return ((Chat_ALLDataTable)(table)).ipfromColumn;
            }
            
            internal static object GetIpfrom1Column(object table) {
                return ((Chat_ALLDataTable)(table)).ipfrom1Column;
            }
            
            internal static object GetCpvColumn(object table) {
                return ((Chat_ALLDataTable)(table)).cpvColumn;
            }
            
            internal static object GetExplainColumn(object table) {
                return ((Chat_ALLDataTable)(table)).explainColumn;
            }
            
            internal static object GetChattimeColumn(object table) {
                return ((Chat_ALLDataTable)(table)).chattimeColumn;
            }
            
            internal static object GetUsernameColumn(object table) {
                return ((Chat_ALLDataTable)(table)).usernameColumn;
            }
            
            internal static object GetUsernoteColumn(object table) {
                return ((Chat_ALLDataTable)(table)).usernoteColumn;
            }
            
            internal static object GetServerKindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).ServerKindColumn;
            }
            
            internal static object GetLastoperatorColumn(object table) {
                return ((Chat_ALLDataTable)(table)).lastoperatorColumn;
            }
            
            internal static object GetEndtimeColumn(object table) {
                return ((Chat_ALLDataTable)(table)).endtimeColumn;
            }
            
            internal static object GetNotekindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).notekindColumn;
            }
            
            internal static object GetM0Column(object table) {
                return ((Chat_ALLDataTable)(table)).m0Column;
            }
            
            internal static object GetM1Column(object table) {
                return ((Chat_ALLDataTable)(table)).m1Column;
            }
            
            internal static object GetP1Column(object table) {
                return ((Chat_ALLDataTable)(table)).p1Column;
            }
            
            internal static object GetR1Column(object table) {
                return ((Chat_ALLDataTable)(table)).r1Column;
            }
            
            internal static object GetDcColumn(object table) {
                return ((Chat_ALLDataTable)(table)).dcColumn;
            }
            
            internal static object GetSkeyColumn(object table) {
                return ((Chat_ALLDataTable)(table)).skeyColumn;
            }
            
            internal static object GetSiteidColumn(object table) {
                return ((Chat_ALLDataTable)(table)).siteidColumn;
            }
            
            internal static object GetFirstUrlColumn(object table) {
                return ((Chat_ALLDataTable)(table)).firstURlColumn;
            }
            
            internal static object GetScoreColumn(object table) {
                return ((Chat_ALLDataTable)(table)).scoreColumn;
            }
            
            internal static object GetRemarksColumn(object table) {
                return ((Chat_ALLDataTable)(table)).remarksColumn;
            }
            
            internal static object GetOperators1Column(object table) {
                return ((Chat_ALLDataTable)(table)).Operators1Column;
            }
            
            internal static object GetYatsiteidColumn(object table) {
                return ((Chat_ALLDataTable)(table)).yatsiteidColumn;
            }
            
            internal static object GetYatchatidColumn(object table) {
                return ((Chat_ALLDataTable)(table)).yatchatidColumn;
            }
            
            internal static object GetVmobileColumn(object table) {
                return ((Chat_ALLDataTable)(table)).vmobileColumn;
            }
            
            internal static object GetSidkindColumn(object table) {
                return ((Chat_ALLDataTable)(table)).sidkindColumn;
            }
            
            internal static object GetTracksColumn(object table) {
                return ((Chat_ALLDataTable)(table)).tracksColumn;
            }
            
            internal static object GetYiaitaoColumn(object table) {
                return ((Chat_ALLDataTable)(table)).yiaitaoColumn;
            }
            
            internal static object GetJdwdColumn(object table) {
                return ((Chat_ALLDataTable)(table)).jdwdColumn;
            }
            
            internal static object GetStaytimeColumn(object table) {
                return ((Chat_ALLDataTable)(table)).staytimeColumn;
            }
            
            internal static object GetSessionidColumn(object table) {
                return ((Chat_ALLDataTable)(table)).sessionidColumn;
            }
            
            internal static object GetXstIdColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_idColumn;
            }
            
            internal static object GetXstBuykeyColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_buykeyColumn;
            }
            
            internal static object GetXstQuerykeyColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_querykeyColumn;
            }
            
            internal static object GetXstRaginColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_raginColumn;
            }
            
            internal static object GetXstGenderColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_genderColumn;
            }
            
            internal static object GetXstAgeColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_ageColumn;
            }
            
            internal static object GetXstIndustryColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_industryColumn;
            }
            
            internal static object GetXstConsumeLevelColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_consumeleveColumn;
            }
            
            internal static object GetXstConscalmenexryColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_conscalmenexryColumn;
            }
            
            internal static object GetXstHobbyColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_hobbyColumn;
            }
            
            internal static object GetXstEducationColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_educationColumn;
            }
            
            internal static object GetXstIntentionalityColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_intentionalityColumn;
            }
            
            internal static object GetXstFollowcontentColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_followcontentColumn;
            }
            
            internal static object GetXstJobpositionColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_jobpositionColumn;
            }
            
            internal static object GetXstSourceColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_sourceColumn;
            }
            
            internal static object GetCol1Column(object table) {
                return ((Chat_ALLDataTable)(table)).col1Column;
            }
            
            internal static object GetCol2Column(object table) {
                return ((Chat_ALLDataTable)(table)).col2Column;
            }
            
            internal static object GetCol3Column(object table) {
                return ((Chat_ALLDataTable)(table)).col3Column;
            }
            
            internal static object GetCol4Column(object table) {
                return ((Chat_ALLDataTable)(table)).col4Column;
            }
            
            internal static object GetCol5Column(object table) {
                return ((Chat_ALLDataTable)(table)).col5Column;
            }
            
            internal static object GetIpv6Column(object table) {
                return ((Chat_ALLDataTable)(table)).ipv6Column;
            }
            
            internal static object GetXstKeywordidColumn(object table) {
                return ((Chat_ALLDataTable)(table)).xst_keywordidColumn;
            }
            
            internal static object GetExtendfield1Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield1Column;
            }
            
            internal static object GetExtendfield2Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield2Column;
            }
            
            internal static object GetExtendfield3Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield3Column;
            }
            
            internal static object GetExtendfield4Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield4Column;
            }
            
            internal static object GetExtendfield5Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield5Column;
            }
            
            internal static object GetExtendfield6Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield6Column;
            }
            
            internal static object GetExtendfield7Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield7Column;
            }
            
            internal static object GetExtendfield8Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield8Column;
            }
            
            internal static object GetExtendfield9Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield9Column;
            }
            
            internal static object GetExtendfield10Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield10Column;
            }
            
            internal static object GetExtendfield11Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield11Column;
            }
            
            internal static object GetExtendfield12Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield12Column;
            }
            
            internal static object GetExtendfield13Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield13Column;
            }
            
            internal static object GetExtendfield14Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield14Column;
            }
            
            internal static object GetExtendfield15Column(object table) {
                return ((Chat_ALLDataTable)(table)).extendfield15Column;
            }
            
            internal static object GetXstExtendfield1Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield1Column;
            }
            
            internal static object GetXstExtendfield2Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield2Column;
            }
            
            internal static object GetXstExtendfield3Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield3Column;
            }
            
            internal static object GetXstExtendfield4Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield4Column;
            }
            
            internal static object GetXstExtendfield5Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield5Column;
            }
            
            internal static object GetXstExtendfield6Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield6Column;
            }
            
            internal static object GetXstExtendfield7Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield7Column;
            }
            
            internal static object GetXstExtendfield8Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield8Column;
            }
            
            internal static object GetXstExtendfield9Column(object table) {
                return ((Chat_ALLDataTable)(table)).xst_extendfield9Column;
            }
        }
    }
}

#pragma warning restore 1591
