namespace SolteTro.LR.CustomMade {
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class RENTEVAN_ViewDSSqlite : global::System.Data.DataSet {
		/// <summary>
		///Represents strongly named DataRow class.
		///</summary>
		public partial class Chat_ALLRow : global::System.Data.DataRow {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetServerKind (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).ServerKindColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetLastOperator (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).lastoperatorColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetEndTime (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).endtimeColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetNoteKind (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).notekindColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetM0 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).m0Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetM1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).m1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetP1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).p1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetR1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).r1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetDc (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).dcColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetSkey (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).skeyColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetSiteId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).siteidColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetFirstUrl (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).firstURlColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetScore (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).scoreColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetRemarks (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).remarksColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetOperators1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).Operators1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetWeldeliaSiteId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).yatsiteidColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetWeldeliaChatId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).yatchatidColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetVMobile (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).vmobileColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetSidKind (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).sidkindColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetTracks (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).tracksColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetYiaitao (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).yiaitaoColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetJdwd (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).jdwdColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetStayTime (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).staytimeColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetSessionId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).sessionidColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_idColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstBuyKey (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_buykeyColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstQueryKey (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_querykeyColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstRagin (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_raginColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstGender (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_genderColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstAge (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_ageColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstIndustry (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_industryColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstConsumeLevel (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_consumeleveColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstConscalmenexry (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_conscalmenexryColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstHobby (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_hobbyColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstEducation (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_educationColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstIntentionality (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_intentionalityColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstFollowContent (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_followcontentColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstJobPosition (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_jobpositionColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstSource (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_sourceColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetCol1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).col1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetCol2 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).col2Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetCol3 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).col3Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetCol4 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).col4Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetCol5 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).col5Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetIpv6 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).ipv6Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstKeywordId (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_keywordidColumn;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField2 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield2Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField3 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield3Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField4 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield4Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField5 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield5Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField6 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield6Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField7 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield7Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField8 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield8Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField9 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield9Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField10 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield10Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField11 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield11Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField12 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield12Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField13 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield13Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField14 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield14Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetExtendField15 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).extendfield15Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField1 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield1Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField2 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield2Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField3 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield3Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField4 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield4Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField5 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield5Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField6 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield6Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField7 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield7Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField8 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield8Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField9 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield9Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object GetXstExtendField10 (object a) {
				return 
		((RENTEVAN_ViewDSSqlite.Chat_ALLDataTable)a).xst_extendfield10Column;}
	

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static bool IsColumnNull (object a, object b) {
				return 
		((global::System.Data.DataRow)a).IsNull((global::System.Data.DataColumn)b);}
	}
}
#pragma warning restore 1591
}
