#pragma warning disable 1591

namespace SolteTro.LR.DS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class LocalDS_Ext : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class visitorsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitializeColumns2() {
                this.Ywsl1eaLL8 = new global::System.Data.DataColumn("AutoID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Ywsl1eaLL8);
                this.RGmlXg6mSg = new global::System.Data.DataColumn("EmployeeID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.RGmlXg6mSg);
                this.oi0llTa6L1 = new global::System.Data.DataColumn("LocalReferenceContactPerson", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.oi0llTa6L1);
                this.wZZlDjttbc = new global::System.Data.DataColumn("EmployeeType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.wZZlDjttbc);
                this.cpLl8KPrny = new global::System.Data.DataColumn("_01", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.cpLl8KPrny);
                this.GtelTZo6rt = new global::System.Data.DataColumn("_ownerid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.GtelTZo6rt);
                this.Sk4l6pAUVa = new global::System.Data.DataColumn("_ownercompany", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Sk4l6pAUVa);
                this.UyQlgggYrV = new global::System.Data.DataColumn("CardNO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.UyQlgggYrV);
                this.UVdlSKf4sO = new global::System.Data.DataColumn("ERT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.UVdlSKf4sO);
                this.Uuclinimml = new global::System.Data.DataColumn("VisitorID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Uuclinimml);
                this.KJslkeGd78 = new global::System.Data.DataColumn("LocalFirstName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.KJslkeGd78);
                this.WRglvY0r82 = new global::System.Data.DataColumn("SectionID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.WRglvY0r82);
                this.PqvlCPeDEC = new global::System.Data.DataColumn("Phone_Work", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.PqvlCPeDEC);
                this.gVclnU2XXD = new global::System.Data.DataColumn("LocalPhone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.gVclnU2XXD);
                this.SlElbYAraN = new global::System.Data.DataColumn("SectionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.SlElbYAraN);
                this.LTFlMEkHgI = new global::System.Data.DataColumn("LocalZip", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LTFlMEkHgI);
                this.Op3ltJFLKM = new global::System.Data.DataColumn("LocalStreet", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Op3ltJFLKM);
                this.cXjlYNdVUw = new global::System.Data.DataColumn("OfficialDepartmentName", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.cXjlYNdVUw);
                this.LYxlh9mfOb = new global::System.Data.DataColumn("ReligionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.LYxlh9mfOb);
                this.bEdlomZT40 = new global::System.Data.DataColumn("ExtraDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.bEdlomZT40);
                this.RXTl0MriMQ = new global::System.Data.DataColumn("EmployeeEmail", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.RXTl0MriMQ);
                this.pXolO4R1dd = new global::System.Data.DataColumn("EmployeeJobStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.pXolO4R1dd);
                this.VLAlZs3VUq = new global::System.Data.DataColumn("EmployeeCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.VLAlZs3VUq);
                this.Gd3lxIUiei = new global::System.Data.DataColumn("LocalCityName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Gd3lxIUiei);
                this.HDKl9ul4mv = new global::System.Data.DataColumn("LocalAddressID", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.HDKl9ul4mv);
                this.KaAlm0JBkZ = new global::System.Data.DataColumn("EmployeeEndDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.KaAlm0JBkZ);
                this.i17lHRpvcX = new global::System.Data.DataColumn("_mam_count", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.i17lHRpvcX);
                this.PgRljY4Oar = new global::System.Data.DataColumn("_00", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.PgRljY4Oar);
                this.mdFlLtJt7l = new global::System.Data.DataColumn("EmployeeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.mdFlLtJt7l);
                this.pfSlzwqBfj = new global::System.Data.DataColumn("EmployeeStatus", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.pfSlzwqBfj);
                this.VIjDULnEwg = new global::System.Data.DataColumn("EmployeeProfileImage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.VIjDULnEwg);
                this.Lc8DQjrsdb = new global::System.Data.DataColumn("Phone_Home", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.Lc8DQjrsdb);
                this.yPxDFSHY8X = new global::System.Data.DataColumn("ClassName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.yPxDFSHY8X);
                this.P1JDcf6oZb = new global::System.Data.DataColumn("CompanyID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.P1JDcf6oZb);
                this.zWED3PkVDS = new global::System.Data.DataColumn("NickEngName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.zWED3PkVDS);
                this.TVvDyyteV5 = new global::System.Data.DataColumn("Gender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.TVvDyyteV5);
                this.J1eDwIMOxn = new global::System.Data.DataColumn("Ext1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.J1eDwIMOxn);
                this.V1jDWuBSRj = new global::System.Data.DataColumn("pNextCardDate", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.V1jDWuBSRj);
                this.lKcDf2TWyv = new global::System.Data.DataColumn("Phone_Other", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.lKcDf2TWyv);
                this.XKlDun8txR = new global::System.Data.DataColumn("ExtraName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.XKlDun8txR);
                this.U4oDsXsZ3q = new global::System.Data.DataColumn("pConType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.U4oDsXsZ3q);
                this.kssDak8HCI = new global::System.Data.DataColumn("Office_ExtraID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.kssDak8HCI);
                this.YtxDVIKJHb = new global::System.Data.DataColumn("Fax", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.YtxDVIKJHb);
                this.iXoDr8o1CZ = new global::System.Data.DataColumn("DepartmentName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.iXoDr8o1CZ);
                this.jBqDNNIN9V = new global::System.Data.DataColumn("_ownername", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.jBqDNNIN9V);
                this.VvDDGem2wC = new global::System.Data.DataColumn("ERP_PRK_NO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.VvDDGem2wC);
                this.KwfD4YvbYW = new global::System.Data.DataColumn("Ext3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.KwfD4YvbYW);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("MyPrimaryKey", new global::System.Data.DataColumn[] {
                                this.Ywsl1eaLL8}, true));
                this.Ywsl1eaLL8.AllowDBNull = false;
                this.Ywsl1eaLL8.Unique = true;
                this.cpLl8KPrny.MaxLength = 50;
                this.UyQlgggYrV.MaxLength = 50;
                this.UVdlSKf4sO.MaxLength = 50;
                this.Uuclinimml.MaxLength = 50;
                this.KJslkeGd78.MaxLength = 50;
                this.WRglvY0r82.MaxLength = 50;
                this.PqvlCPeDEC.MaxLength = 50;
                this.gVclnU2XXD.MaxLength = 50;
                this.LTFlMEkHgI.MaxLength = 50;
                this.RXTl0MriMQ.MaxLength = 50;
                this.pXolO4R1dd.MaxLength = 50;
                this.VLAlZs3VUq.MaxLength = 50;
                this.Gd3lxIUiei.MaxLength = 50;
                this.PgRljY4Oar.MaxLength = 50;
                this.mdFlLtJt7l.MaxLength = 50;
                this.pfSlzwqBfj.MaxLength = 50;
                this.yPxDFSHY8X.MaxLength = 50;
                this.P1JDcf6oZb.MaxLength = 50;
                this.V1jDWuBSRj.MaxLength = 50;
                this.lKcDf2TWyv.MaxLength = 50;
                this.XKlDun8txR.MaxLength = 50;
                this.YtxDVIKJHb.MaxLength = 50;
                this.iXoDr8o1CZ.MaxLength = 50;
                this.KwfD4YvbYW.MaxLength = 50;
            }
        }
    }
}
