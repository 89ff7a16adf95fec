// Typed dataset of the contacts list, written from its callers: DataTable1 (contacts, keyed by id; its Designer piece maps its columns), DataTable2/DataTable3 (categories keyed by categoryid).
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class ContactsDS : DataSet
    {
        public DataTable1DataTable DataTable1 { get; private set; }
        public DataTable2DataTable DataTable2 { get; private set; }
        public DataTable3DataTable DataTable3 { get; private set; }
        public ContactsDataTable Contacts { get; private set; }

        public ContactsDS()
        {
            DataSetName = "ContactsDS";
            Tables.Add(DataTable1 = new DataTable1DataTable());
            Tables.Add(DataTable2 = new DataTable2DataTable());
            Tables.Add(DataTable3 = new DataTable3DataTable());
            Tables.Add(Contacts = new ContactsDataTable());
        }

        public partial class DataTable1DataTable : DataTable, System.Collections.IEnumerable
        {
            private DataColumn Q2f3wCNpvfM, q533wnXc5iv, rB83wbtFQGS, WY93wMYYeOd, Yie3wtJkLZg, qoV3wYwCAW2, aPq3whp12e6, qVX3wobUQcM, EkR3w03Ym9T, CXY3wO5qmxT, Ks13wZK1kmy, BQG3wxPSPtk, IlQ3w9B0UB1, DQ93wmmD5gF, xye3wHoqFiD, Ye03wjohuUb, sRb3wLc2BdA, jdl3wze7pTS, uKr3WUwvWLS, Qwg3WQMCPnv, NTY3WFZ81yd, fHP3Wc6oykl, lF63W3Gk2Dc, eDR3WyAYUFh, GUh3Ww5oDdt, ubI3WWd1G1I, AkK3Wf5XLtb, mso3WuU7LAf, jI13Wsdakw2, HZV3WaggwSk, Muq3WVFD79C, sm53WrxD1mR;
            // Stand-in for the hidden-string lookup of the column names: a marker made from the id (decodes nothing).
            static string dUmdF5k0wtsZjpCcnIS7(int id) => "[str:" + id + "]";
            public DataTable1DataTable()
            {
                TableName = "DataTable1";
                InitColumns();
                Columns.Add("id", typeof(int));
                PrimaryKey = new[] { Columns["id"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable1DataTable();
            protected override Type GetRowType() => typeof(DataTable1Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable1Row(builder);
            public DataTable1Row this[int index] => (DataTable1Row)Rows[index];
            public DataTable1Row NewDataTable1Row() => (DataTable1Row)NewRow();
            public void AddDataTable1Row(DataTable1Row row) => Rows.Add(row);
            public DataTable1Row FindByid(int id) => (DataTable1Row)Rows.Find(new object[] { id });
        }

        public partial class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder builder) : base(builder) { }
            public int id { get => (int)this["id"]; set => this["id"] = value; }
        }

        public partial class DataTable2DataTable : DataTable, System.Collections.IEnumerable
        {
            public DataTable2DataTable()
            {
                TableName = "DataTable2";
                Columns.Add("categoryid", typeof(int));
                Columns.Add("categoryname", typeof(string));
                PrimaryKey = new[] { Columns["categoryid"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable2DataTable();
            protected override Type GetRowType() => typeof(DataTable2Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable2Row(builder);
            public DataTable2Row this[int index] => (DataTable2Row)Rows[index];
            public DataTable2Row NewDataTable2Row() => (DataTable2Row)NewRow();
            public void AddDataTable2Row(DataTable2Row row) => Rows.Add(row);
            public DataTable2Row FindBycategoryid(int categoryid) => (DataTable2Row)Rows.Find(new object[] { categoryid });
        }

        public partial class DataTable2Row : DataRow
        {
            internal DataTable2Row(DataRowBuilder builder) : base(builder) { }
            public int categoryid { get => (int)this["categoryid"]; set => this["categoryid"] = value; }
            public string categoryname { get => this["categoryname"] as string; set => this["categoryname"] = value; }
        }

        public partial class DataTable3DataTable : DataTable, System.Collections.IEnumerable
        {
            public DataTable3DataTable()
            {
                TableName = "DataTable3";
                Columns.Add("categoryid", typeof(int));
                Columns.Add("categoryname", typeof(string));
                PrimaryKey = new[] { Columns["categoryid"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new DataTable3DataTable();
            protected override Type GetRowType() => typeof(DataTable3Row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new DataTable3Row(builder);
            public DataTable3Row this[int index] => (DataTable3Row)Rows[index];
            public DataTable3Row NewDataTable3Row() => (DataTable3Row)NewRow();
            public void AddDataTable3Row(DataTable3Row row) => Rows.Add(row);
            public DataTable3Row FindBycategoryid(int categoryid) => (DataTable3Row)Rows.Find(new object[] { categoryid });
        }

        public partial class DataTable3Row : DataRow
        {
            internal DataTable3Row(DataRowBuilder builder) : base(builder) { }
            public int categoryid { get => (int)this["categoryid"]; set => this["categoryid"] = value; }
            public string categoryname { get => this["categoryname"] as string; set => this["categoryname"] = value; }
        }

        public partial class ContactsDataTable : DataTable, System.Collections.IEnumerable
        {
            public ContactsDataTable()
            {
                TableName = "Contacts";
                Columns.Add("ContactsCode", typeof(int));
                PrimaryKey = new[] { Columns["ContactsCode"] };
            }
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new ContactsDataTable();
            protected override Type GetRowType() => typeof(ContactsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ContactsRow(builder);
            public ContactsRow this[int index] => (ContactsRow)Rows[index];
            public ContactsRow NewContactsRow() => (ContactsRow)NewRow();
            public void AddContactsRow(ContactsRow row) => Rows.Add(row);
            public ContactsRow FindByContactsCode(int ContactsCode) => (ContactsRow)Rows.Find(new object[] { ContactsCode });
        }

        public partial class ContactsRow : DataRow
        {
            internal ContactsRow(DataRowBuilder builder) : base(builder) { }
            public int ContactsCode { get => (int)this["ContactsCode"]; set => this["ContactsCode"] = value; }
        }
    }
}
