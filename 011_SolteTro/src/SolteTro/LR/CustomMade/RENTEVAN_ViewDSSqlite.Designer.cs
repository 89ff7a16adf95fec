namespace SolteTro.LR.CustomMade
{
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class RENTEVAN_ViewDSSqlite : global::System.Data.DataSet {
        /// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.Serializable()]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public partial class Chat_ALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void InitializeColumns() {
				this.columnChatConnectionID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatConnectionIDColumnName]));
				this.columnChatPatientSSID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatPatientSSIDColumnName]));
				this.columnChatReceptionistID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatReceptionistIDColumnName]));
				this.columnChatClinicID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatClinicIDColumnName]));
				this.columnChatLineToken = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatLineTokenColumnName]));
				this.columnPatientTitle = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientTitleColumnName]));
				this.columnPatientNameEN = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientNameENColumnName]));
				this.columnPatientLastnameEN = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientLastnameENColumnName]));
				this.columnPatientNameLC = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientNameLCColumnName]));
				this.columnPatientLastnameLC = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientLastnameLCColumnName]));
				this.columnPatientDoB = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientDoBColumnName]));
				this.columnPatientPID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.PatientPIDColumnName]));
				this.columnChatPatientID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatPatientIDColumnName]));
				this.columnQueueReferenceID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.QueueReferenceIDColumnName]));
				this.columnChatText = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatTextColumnName]));
				this.columnChatUrgent = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatUrgentColumnName]));
				this.columnChatIntend = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatIntendColumnName]));
				this.columnChatSendDate = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatSendDateColumnName]));
				this.columnSubType = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.SubTypeColumnName]));
				this.columnSubTypeName = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.SubTypeNameColumnName]));
				this.columnChatQSentDate = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatQSentDateColumnName]));
				this.columnChatQSentTime = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatQSentTimeColumnName]));
				this.columnChatQBackDate = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatQBackDateColumnName]));
				this.columnChatQBackTime = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatQBackTimeColumnName]));
				this.columnSymptom = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.SymptomColumnName]));
				this.columnBlockNotify = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.BlockNotifyColumnName]));
				this.columnMobileNo = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.MobileNoColumnName]));
				this.columnDataCompensateNo = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.DataCompensateNoColumnName]));
				this.columnRENTEVAN4DoctorCode = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.RENTEVAN4DoctorCodeColumnName]));
				this.columnLineUserID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.LineUserIDColumnName]));
				this.columnLinePictureUrl = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.LinePictureUrlColumnName]));
				this.columnLineStatusMessage = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.LineStatusMessageColumnName]));
				this.columnRENTEVAN4Start = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.RENTEVAN4StartColumnName]));
				this.columnChatPatientRef = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatPatientRefColumnName]));
				this.columnChatPatientQNo = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatPatientQNoColumnName]));
				this.columnNameEN = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.NameENColumnName]));
				this.columnLastnameEN = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.LastnameENColumnName]));
				this.columnNameLC = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.NameLCColumnName]));
				this.columnLastnameLC = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.LastnameLCColumnName]));
				this.columnGroupID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.GroupIDColumnName]));
				this.columnGroupName = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.GroupNameColumnName]));
				this.columnDID = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.DIDColumnName]));
				this.columnReceptionChannel = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ReceptionChannelColumnName]));
				this.columnChatDTicketLine = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatDTicketLineColumnName]));
				this.columnChatDTicketMobile = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatDTicketMobileColumnName]));
				this.columnChatDTicketKiosk = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatDTicketKioskColumnName]));
				this.columnChatDTicketAPI = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatDTicketAPIColumnName]));
				this.columnChatDTicketHHC = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatDTicketHHCColumnName]));
          this.columnID = ((global::System.Data.DataColumn)(this.Columns["ID"]));
				this.columnChatMemo = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatMemoColumnName]));
				this.columnChatStatus = ((global::System.Data.DataColumn)(this.Columns[global::SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite.Chat_ALLDataTable.ChatStatusColumnName]));
                this.columnPatientMobileNo = ((global::System.Data.DataColumn)(this.Columns["PatientMobileNo"]));
                this.columnPatientTel = ((global::System.Data.DataColumn)(this.Columns["PatientTel"]));
                this.columnPatientCreateDate = ((global::System.Data.DataColumn)(this.Columns["PatientCreateDate"]));
                this.columnPatientCreateTime = ((global::System.Data.DataColumn)(this.Columns["PatientCreateTime"]));
                this.columnReserveDate = ((global::System.Data.DataColumn)(this.Columns["ReserveDate"]));
                this.columnReserveTime = ((global::System.Data.DataColumn)(this.Columns["ReserveTime"]));
                this.columnReserveResourceID = ((global::System.Data.DataColumn)(this.Columns["ReserveResourceID"]));
                this.columnDoctorNameEN = ((global::System.Data.DataColumn)(this.Columns["DoctorNameEN"]));
                this.columnDoctorNameLC = ((global::System.Data.DataColumn)(this.Columns["DoctorNameLC"]));
                this.columnReserveGroupID = ((global::System.Data.DataColumn)(this.Columns["ReserveGroupID"]));
                this.columnQueueDate = ((global::System.Data.DataColumn)(this.Columns["QueueDate"]));
                this.columnQueueTime = ((global::System.Data.DataColumn)(this.Columns["QueueTime"]));
                this.columnQueueResourceID = ((global::System.Data.DataColumn)(this.Columns["QueueResourceID"]));
			}
		}
	}
}

#pragma warning restore 1591
