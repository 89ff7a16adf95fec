namespace SolteTro.LR.HistoryData {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LRLocalDS1 : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class visitorsDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void InitClass() {
                this.ddlocalSYSNO = new global::System.Data.DataColumn("localSYSNO", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.ddlocalSYSNO);
                this.dquotaNO = new global::System.Data.DataColumn("quotaNO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dquotaNO);
                this.dtitle = new global::System.Data.DataColumn("title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dtitle);
                this.dinformal = new global::System.Data.DataColumn("informal", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dinformal);
                this.dsurname = new global::System.Data.DataColumn("surname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dsurname);
                this.domitLabel = new global::System.Data.DataColumn("omitLabel", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.domitLabel);
                this.debd = new global::System.Data.DataColumn("ebd", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.debd);
                this.dfirstName = new global::System.Data.DataColumn("firstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dfirstName);
                this.dlabelLine = new global::System.Data.DataColumn("labelLine", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlabelLine);
                this.dlrNo = new global::System.Data.DataColumn("lrNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrNo);
                this.dbookingRef = new global::System.Data.DataColumn("bookingRef", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dbookingRef);
                this.dpartyNo = new global::System.Data.DataColumn("partyNo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dpartyNo);
                this.dqrCode = new global::System.Data.DataColumn("qrCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dqrCode);
                this.dlrName = new global::System.Data.DataColumn("lrName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrName);
                this.dstatus1 = new global::System.Data.DataColumn("status1", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus1);
                this.dlrDesignation = new global::System.Data.DataColumn("lrDesignation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrDesignation);
                this.dlrCreatedDateTime = new global::System.Data.DataColumn("lrCreatedDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrCreatedDateTime);
                this.dlrAmendedDateTime = new global::System.Data.DataColumn("lrAmendedDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrAmendedDateTime);
                this.dstatus2 = new global::System.Data.DataColumn("status2", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus2);
                this.dstatus3 = new global::System.Data.DataColumn("status3", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus3);
                this.dlrPhotoPath = new global::System.Data.DataColumn("lrPhotoPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dlrPhotoPath);
                this.dapName = new global::System.Data.DataColumn("apName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dapName);
                this.dapDesignation = new global::System.Data.DataColumn("apDesignation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dapDesignation);
                this.dapPhotoPath = new global::System.Data.DataColumn("apPhotoPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dapPhotoPath);
                this.dtimestamp1 = new global::System.Data.DataColumn("timestamp1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dtimestamp1);
                this.dstatus4 = new global::System.Data.DataColumn("status4", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus4);
                this.damendedCount = new global::System.Data.DataColumn("amendedCount", typeof(global::System.Int32), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.damendedCount);
                this.dstaffName = new global::System.Data.DataColumn("staffName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstaffName);
                this.dstaffRole = new global::System.Data.DataColumn("staffRole", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstaffRole);
                this.dstaffDesignation = new global::System.Data.DataColumn("staffDesignation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstaffDesignation);
                this.dstatus5 = new global::System.Data.DataColumn("status5", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus5);
                this.dtimestamp2 = new global::System.Data.DataColumn("timestamp2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dtimestamp2);
                this.dstaffPhotoPath = new global::System.Data.DataColumn("staffPhotoPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstaffPhotoPath);
                this.dname1 = new global::System.Data.DataColumn("name1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname1);
                this.dstatus6 = new global::System.Data.DataColumn("status6", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus6);
                this.dstatus7 = new global::System.Data.DataColumn("status7", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus7);
                this.dstatus8 = new global::System.Data.DataColumn("status8", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus8);
                this.dname2 = new global::System.Data.DataColumn("name2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname2);
                this.dname3 = new global::System.Data.DataColumn("name3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname3);
                this.dname4 = new global::System.Data.DataColumn("name4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname4);
                this.dstatus9 = new global::System.Data.DataColumn("status9", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus9);
                this.dstatus10 = new global::System.Data.DataColumn("status10", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus10);
                this.dname5 = new global::System.Data.DataColumn("name5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname5);
                this.dname6 = new global::System.Data.DataColumn("name6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname6);
                this.dtimestamp3 = new global::System.Data.DataColumn("timestamp3", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dtimestamp3);
                this.dstatus11 = new global::System.Data.DataColumn("status11", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dstatus11);
                this.dname7 = new global::System.Data.DataColumn("name7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.dname7);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.ddlocalSYSNO}, true));
                this.ddlocalSYSNO.AllowDBNull = false;
                this.ddlocalSYSNO.Unique = true;
                this.dsurname.MaxLength = 50;
                this.dfirstName.MaxLength = 50;
                this.dlabelLine.MaxLength = 50;
                this.dlrNo.MaxLength = 50;
                this.dbookingRef.MaxLength = 50;
                this.dpartyNo.MaxLength = 50;
                this.dqrCode.MaxLength = 50;
                this.dlrName.MaxLength = 50;
                this.dlrDesignation.MaxLength = 50;
                this.dlrPhotoPath.MaxLength = 50;
                this.dapName.MaxLength = 50;
                this.dapDesignation.MaxLength = 50;
                this.dapPhotoPath.MaxLength = 50;
                this.dstaffName.MaxLength = 50;
                this.dstaffRole.MaxLength = 50;
                this.dstaffDesignation.MaxLength = 50;
                this.dstaffPhotoPath.MaxLength = 50;
                this.dname1.MaxLength = 50;
                this.dname2.MaxLength = 50;
                this.dname3.MaxLength = 50;
                this.dname4.MaxLength = 50;
                this.dname5.MaxLength = 50;
                this.dname6.MaxLength = 50;
                this.dname7.MaxLength = 50;
            }
        }
    }
}
