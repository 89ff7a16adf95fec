// What MyContactsDS's pieces and its callers (Frm_MyContacts, Frm_MyContactsServiceType) use and no piece holds:
// the tables, DataTable1's columns (those its pieces name, plus the id the contacts are found by), the contact
// categories (DataTable2) and service types (DataTable3) keyed by categoryid, and the row-change handler type.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class MyContactsDS
    {
        public DataTable1DataTable DataTable1 { get; private set; }
        public DataTable2DataTable DataTable2 { get; private set; }
        public DataTable3DataTable DataTable3 { get; private set; }

        public MyContactsDS()
        {
            DataSetName = "MyContactsDS";
            Tables.Add(DataTable1 = new DataTable1DataTable());
            Tables.Add(DataTable2 = new DataTable2DataTable());
            Tables.Add(DataTable3 = new DataTable3DataTable());
        }

        internal void InitVars() => DataTable1?.InitVars();

        public delegate void DataTable1RowChangeEventHandler(object sender, DataRowChangeEventArgs e);

        public partial class DataTable1DataTable
        {
            public DataTable1DataTable()
            {
                TableName = "DataTable1";
                PrimaryKey = new[] { Columns.Add("id", typeof(int)) };
                Columns.Add("UID", typeof(string));
                Columns.Add("FirstName", typeof(string));
                Columns.Add("MiddleName", typeof(string));
                Columns.Add("LastName", typeof(string));
                Columns.Add("PreferredName", typeof(string));
                Columns.Add("OtherName", typeof(string));
                Columns.Add("Title", typeof(string));
                Columns.Add("GivenName", typeof(string));
                Columns.Add("Company", typeof(string));
                Columns.Add("OfficeTitle", typeof(string));
                Columns.Add("JobTitle", typeof(string));
                Columns.Add("Department", typeof(string));
                Columns.Add("Gender", typeof(string));
                Columns.Add("HomeAddress", typeof(string));
                Columns.Add("WorkAddress", typeof(string));
                Columns.Add("OtherAddress", typeof(string));
                Columns.Add("OfficeLocation", typeof(string));
                Columns.Add("Notes", typeof(string));
                Columns.Add("ExternalID", typeof(string));
                Columns.Add("Sequence", typeof(string));
                Columns.Add("StartDate", typeof(string));
                Columns.Add("MigID", typeof(string));
                Columns.Add("DOB", typeof(string));
                Columns.Add("PreferredEmail", typeof(string));
                Columns.Add("FirstListed", typeof(string));
                Columns.Add("LastUpdate", typeof(string));
                Columns.Add("synched", typeof(string));
                Columns.Add("verified", typeof(string));
                Columns.Add("hUri", typeof(string));
                Columns.Add("HomePhone", typeof(string));
                Columns.Add("WorkPhone", typeof(string));
                Columns.Add("MobilePhone", typeof(string));
                Columns.Add("TelMobile", typeof(string));
                Columns.Add("TelWork", typeof(string));
                Columns.Add("TelHome", typeof(string));
                Columns.Add("EmailWork", typeof(string));
                Columns.Add("HomeEmail", typeof(string));
                Columns.Add("CompanyName", typeof(string));
                Columns.Add("Category", typeof(string));
                Columns.Add("StateFile", typeof(string));
                Columns.Add("ImageSrcFront", typeof(string));
                Columns.Add("ImageSrcSettings", typeof(string));
                Columns.Add("ImageSrcBack", typeof(string));
                Columns.Add("ImageSrcWhole", typeof(string));
                Columns.Add("ImageSrcLocalSettings", typeof(string));
                Columns.Add("ImageSrcOther1", typeof(string));
                Columns.Add("ImageSrcOther2", typeof(string));
                Columns.Add("ImageSrcOther3", typeof(string));
                Columns.Add("UserID", typeof(string));
                Columns.Add("UserIDOwner", typeof(string));
                Columns.Add("Comment", typeof(string));
                Columns.Add("WebSite", typeof(string));
                Columns.Add("SecOne", typeof(string));
                Columns.Add("SecTwo", typeof(string));
                Columns.Add("SecThree", typeof(string));
                Columns.Add("SecFour", typeof(string));
                Columns.Add("ws_id", typeof(string));
                Columns.Add("ws_ID_old", typeof(string));
                Columns.Add("Time", typeof(string));
                InitVars();
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable1DataTable();
            protected override Type GetRowType() => typeof(tMyContactsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tMyContactsRow(builder);
            public tMyContactsRow FindByid(int id) => (tMyContactsRow)Rows.Find(id);
        }

        public class tMyContactsRow : DataRow
        {
            internal tMyContactsRow(DataRowBuilder builder) : base(builder) { }
        }

        public class CategoryTable : DataTable
        {
            public CategoryTable(string name) : base(name)
            {
                PrimaryKey = new[] { Columns.Add("categoryid", typeof(int)) };
                Columns.Add("categoryname", typeof(string));
            }
            public DataRow FindBycategoryid(int categoryid) => Rows.Find(categoryid);
            internal void InitVars() { }
        }

        public class DataTable2DataTable : CategoryTable
        {
            public DataTable2DataTable() : base("DataTable2") { }
            protected override DataTable CreateInstance() => new DataTable2DataTable();
        }

        public class DataTable3DataTable : CategoryTable
        {
            public DataTable3DataTable() : base("DataTable3") { }
            protected override DataTable CreateInstance() => new DataTable3DataTable();
        }
    }
}
