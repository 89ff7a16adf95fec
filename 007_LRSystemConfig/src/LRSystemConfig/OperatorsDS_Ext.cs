// The rest of the typed DataSet OperatorsDS_Ext (its Designer file holds only part of it), written from its
// callers: tables Serverkind (departments) and Operators, filled by ReadXml from the server's operator list.
using System;
using System.Data;

namespace LRSystemConfig
{
    public partial class OperatorsDS_Ext
    {
        public OperatorsDS_Ext()
        {
            DataSetName = "OperatorsDS_Ext";
            Tables.Add(Serverkind = new ServerkindDataTable());
            Tables.Add(Operators = new OperatorsDataTable());
        }

        public ServerkindDataTable Serverkind { get; }
        public OperatorsDataTable Operators { get; }

        public delegate void ServerkindRowChangeEventHandler(object sender, DataRowChangeEventArgs e);

        public partial class ServerkindDataTable
        {
            private void InitClass()
            {
                columnid = new DataColumn("id", typeof(int)) { AutoIncrement = true };
                Columns.Add(columnid);
                Columns.Add(columnname = new DataColumn("name", typeof(string)));
                Columns.Add(columnnote = new DataColumn("note", typeof(string)));
                Columns.Add(columnlng = new DataColumn("lng", typeof(string)));
                Columns.Add(columnmaxocount = new DataColumn("maxocount", typeof(int)));
                PrimaryKey = new[] { columnid };
            }

            private void InitVars()
            {
                columnid = Columns["id"]; columnname = Columns["name"]; columnnote = Columns["note"];
                columnlng = Columns["lng"]; columnmaxocount = Columns["maxocount"];
            }

            protected override DataTable CreateInstance() => new ServerkindDataTable();
            protected override Type GetRowType() => typeof(ServerkindRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ServerkindRow(builder);
        }

        public class ServerkindRow : DataRow
        {
            internal ServerkindRow(DataRowBuilder rb) : base(rb) { }
            public int id => (int)this["id"];
            public string name { get => this["name"] as string; set => this["name"] = value; }
        }

        public partial class OperatorsDataTable
        {
            public OperatorsDataTable()
            {
                TableName = "Operators";
                foreach (string c in new[] { "name", "password", "purview", "friends", "friendname", "lng", "maxline", "maxcustomer",
                    "iplist", "maclist", "role", "roleid", "status", "isrobot", "chatnum", "deskuserid", "telid", "duanxinid",
                    "noteduanxin", "notetick", "smstick", "uploadsize", "urlkey", "areakey", "whisker", "quanzhong", "order" })
                    Columns.Add(c, typeof(string));
                Columns.Add("Serverkind", typeof(int));
                PrimaryKey = new[] { Columns["name"] };
            }

            public int Count => Rows.Count;
            public OperatorsRow this[int index] => (OperatorsRow)Rows[index];
            public OperatorsRow FindByname(string name) => (OperatorsRow)Rows.Find(name);
            public System.Collections.IEnumerator GetEnumerator() => Rows.GetEnumerator();
            protected override DataTable CreateInstance() => new OperatorsDataTable();
            protected override Type GetRowType() => typeof(OperatorsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OperatorsRow(builder);
        }

        public class OperatorsRow : DataRow
        {
            internal OperatorsRow(DataRowBuilder rb) : base(rb) { }
            public string name { get => this["name"] as string; set => this["name"] = value; }
            public int Serverkind { get => this["Serverkind"] is int k ? k : 0; set => this["Serverkind"] = value; }
        }
    }
}
