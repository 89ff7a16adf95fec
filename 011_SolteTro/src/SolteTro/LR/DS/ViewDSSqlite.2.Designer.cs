namespace SolteTro.LR.DS {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ViewDSSqlite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class Chat_ALLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitializeColumns2()
            {
                this.columnReg_Flag = new global::System.Data.DataColumn("Reg_Flag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_Flag);
                this.columnWork_Type = new global::System.Data.DataColumn("Work_Type", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWork_Type);
                this.columnRegno = new global::System.Data.DataColumn("Regno", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegno);
                this.columnVIP_Class = new global::System.Data.DataColumn("VIP_Class", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVIP_Class);
                this.columnISVIP = new global::System.Data.DataColumn("ISVIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISVIP);
                this.columnZLNo = new global::System.Data.DataColumn("ZLNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZLNo);
                this.columnXPanel = new global::System.Data.DataColumn("XPanel", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnXPanel);
                this.columnJZLSH = new global::System.Data.DataColumn("JZLSH", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJZLSH);
                this.columnYXBB = new global::System.Data.DataColumn("YXBB", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYXBB);
                this.columnch1 = new global::System.Data.DataColumn("ch1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnch1);
                this.columnABO_ZHUBAN = new global::System.Data.DataColumn("ABO_ZHUBAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnABO_ZHUBAN);
                this.columnABO_ZHONGXI = new global::System.Data.DataColumn("ABO_ZHONGXI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnABO_ZHONGXI);
                this.columnABO_DIBAN = new global::System.Data.DataColumn("ABO_DIBAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnABO_DIBAN);
                this.columnABO_BLOODBZH = new global::System.Data.DataColumn("ABO_BLOODBZH", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnABO_BLOODBZH);
                this.columnInHos_flag = new global::System.Data.DataColumn("InHos_flag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInHos_flag);
                this.columnWork = new global::System.Data.DataColumn("Work", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWork);
                this.columnBlDiv = new global::System.Data.DataColumn("BlDiv", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBlDiv);
                this.columnWork_Doc = new global::System.Data.DataColumn("Work_Doc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWork_Doc);
                this.columnFrom_Reg = new global::System.Data.DataColumn("From_Reg", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFrom_Reg);
                this.columnWork_Flag = new global::System.Data.DataColumn("Work_Flag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWork_Flag);
                this.columnTask_Doc = new global::System.Data.DataColumn("Task_Doc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTask_Doc);
                this.columnTask_To = new global::System.Data.DataColumn("Task_To", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTask_To);
                this.columnWork_Nurse = new global::System.Data.DataColumn("Work_Nurse", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWork_Nurse);
                this.columnJKBZSH = new global::System.Data.DataColumn("JKBZSH", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJKBZSH);
                this.columnDCBA_ZYH = new global::System.Data.DataColumn("DCBA_ZYH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDCBA_ZYH);
                this.columnDCBA_JLBH = new global::System.Data.DataColumn("DCBA_JLBH", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDCBA_JLBH);
                this.columnZYHFK = new global::System.Data.DataColumn("#ZYH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZYHFK);
                this.columnJLBHFK = new global::System.Data.DataColumn("#JLBH", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJLBHFK);
                this.columnQemr_Pid = new global::System.Data.DataColumn("Qemr_Pid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQemr_Pid);
                this.columngp_time = new global::System.Data.DataColumn("gp_time", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngp_time);
                this.columnHave_Doctor = new global::System.Data.DataColumn("Have_Doctor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHave_Doctor);
                this.columnSource_Key = new global::System.Data.DataColumn("Source_Key", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSource_Key);
                this.columnEMRPati_Flag = new global::System.Data.DataColumn("EMRPati_Flag", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEMRPati_Flag);
                this.columnUpdate_ID = new global::System.Data.DataColumn("Update_ID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdate_ID);
                this.columnHandleCount = new global::System.Data.DataColumn("HandleCount", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHandleCount);
                this.columnCreatedID = new global::System.Data.DataColumn("CreatedID", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedID);
                this.columnReg_BedNo = new global::System.Data.DataColumn("Reg_BedNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_BedNo);
                this.columnReg_DeptId = new global::System.Data.DataColumn("Reg_DeptId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_DeptId);
                this.columnReg_DeptName = new global::System.Data.DataColumn("Reg_DeptName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_DeptName);
                this.columnReg_InDate = new global::System.Data.DataColumn("Reg_InDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_InDate);
                this.columnReg_OutDate = new global::System.Data.DataColumn("Reg_OutDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_OutDate);
                this.columnPatient_Key = new global::System.Data.DataColumn("Patient_Key", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatient_Key);
                this.columnPatient_Id = new global::System.Data.DataColumn("Patient_Id", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatient_Id);
                this.columnPatientName = new global::System.Data.DataColumn("PatientName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientName);
                this.columnPatientSex = new global::System.Data.DataColumn("PatientSex", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientSex);
                this.columnPatientAge_Y = new global::System.Data.DataColumn("PatientAge_Y", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientAge_Y);
                this.columnPatientAge_M = new global::System.Data.DataColumn("PatientAge_M", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientAge_M);
                this.columnPatientType = new global::System.Data.DataColumn("PatientType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientType);
                this.columnPayWay = new global::System.Data.DataColumn("PayWay", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayWay);
                this.columnReg_DeptFullName = new global::System.Data.DataColumn("Reg_DeptFullName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_DeptFullName);
                this.columnSponsor_Name = new global::System.Data.DataColumn("Sponsor_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSponsor_Name);
                this.columnPatient_Id_Home = new global::System.Data.DataColumn("Patient_Id_Home", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatient_Id_Home);
                this.columnPatient_Id_Nation = new global::System.Data.DataColumn("Patient_Id_Nation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatient_Id_Nation);
                this.columnPatient_Id_Foreign = new global::System.Data.DataColumn("Patient_Id_Foreign", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatient_Id_Foreign);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDiagnose = new global::System.Data.DataColumn("Diagnose", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiagnose);
                this.columnSender_Name = new global::System.Data.DataColumn("Sender_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSender_Name);
                this.columnSend_Date = new global::System.Data.DataColumn("Send_Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSend_Date);
                this.columnDoctor_Advise = new global::System.Data.DataColumn("Doctor_Advise", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoctor_Advise);
                this.columnLx_Info = new global::System.Data.DataColumn("Lx_Info", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLx_Info);
                this.columnQita_Info = new global::System.Data.DataColumn("Qita_Info", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQita_Info);
                this.columnSchedule_StartTime = new global::System.Data.DataColumn("Schedule_StartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSchedule_StartTime);
                this.columnSchedule_EndTime = new global::System.Data.DataColumn("Schedule_EndTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSchedule_EndTime);
                this.columnRxcf_CD = new global::System.Data.DataColumn("Rxcf_CD", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRxcf_CD);
                this.columnRxcf_RJ = new global::System.Data.DataColumn("Rxcf_RJ", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRxcf_RJ);
                this.columnQemr_Sid = new global::System.Data.DataColumn("Qemr_Sid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQemr_Sid);
                this.columnSici_pi_flag = new global::System.Data.DataColumn("Sici_pi_flag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSici_pi_flag);
                this.columnSici_pi_issuccess = new global::System.Data.DataColumn("Sici_pi_issuccess", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSici_pi_issuccess);
                this.columnReg_NurseCell = new global::System.Data.DataColumn("Reg_NurseCell", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_NurseCell);
                this.columnReg_AdminDocName = new global::System.Data.DataColumn("Reg_AdminDocName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReg_AdminDocName);
            }
        }
    }
}

#pragma warning restore 1591
