// The typed dataset OperatorsDS_Ext (SolteTro.LR.DS), which SetDistributeFrm, the sync worker and AppHelper name and
// no file holds; written from its callers: the operator table (keyed by name) and the distribution tables the
// distribution dialog reads and edits, each with the columns its callers name. The server's reply fills it
// (ReadXml) and the dialog sends it back as a DiffGram.
using System.Data;

namespace SolteTro.LR.DS
{
    public class OperatorsDS_Ext : DataSet
    {
        public OperatorsDataTable Operators { get; } = new OperatorsDataTable();
        public DataTable V_DistObject { get; } = Keyed("V_DistObject", "OpeName", "PoliceNote", "DateInfo", "DetainGoAway", "DetainPoliceNote", "DetainReceiveMsg", "DetainTelCount", "DetainVehicleCheck");
        public DataTable sauA { get; } = Keyed("sauA", "OpeName", "SortNo", "task_state");
        public DataTable tblVite { get; } = Keyed("tblVite", "ProvinceVite_ID", "viteName", "viteSpeciesName", "limitMsgLength", "remark", "sendConfirmResult", "sendCount", "smsSetting");
        public DataTable Operators_ServerKind { get; } = Keyed("Operators_ServerKind", "KEY_COLUMN", "SERVERKINDID", "MESSAGECLASS");
        // SetOperatorFrm's pieces name the operator and server-kind tables so too.
        public OperatorsDataTable Operator => Operators;
        public OperatorsDataTable tbl_Operators => Operators;
        public DataTable Serverkind => Operators_ServerKind;

        public OperatorsDS_Ext()
        {
            DataSetName = "OperatorsDS_Ext";
            Tables.AddRange(new[] { Operators, V_DistObject, sauA, tblVite, Operators_ServerKind });
            Operators_ServerKind.Columns["KEY_COLUMN"].AutoIncrement = true;
        }

        static DataTable Keyed(string name, string key, params string[] columns)
        {
            var table = new DataTable(name);
            table.PrimaryKey = new[] { table.Columns.Add(key, typeof(string)) };
            foreach (string column in columns) table.Columns.Add(column, column == "SortNo" ? typeof(int) : typeof(string));
            return table;
        }

        public class OperatorsDataTable : DataTable
        {
            public OperatorsDataTable() : base("Operators")
            {
                PrimaryKey = new[] { Columns.Add("name", typeof(string)) };
                // The columns the operator manager (SetOperatorFrm) and its rights dialog (PermissionFrm) read and write.
                foreach (string column in new[] { "UID", "STATUS", "flag", "ServerKind", "DOMAIN", "SETTINGS", "fsLoginPassword",
                    "ROLEID", "OPS_ID", "OPVT_ID", "SCOPES", "SCOPES_PERM", "CHANGEPASSWORD", "CONFIRMPASSWORD", "COPER", "CBID",
                    "CCPR", "CZYMM", "CZHM", "OKIND", "NROperWGno", "NROperNamecn", "sqlSelect", "sqlInsert", "sqlUpdate", "sqlDelete" })
                    Columns.Add(column, typeof(string));
            }
            protected override DataTable CreateInstance() => new OperatorsDataTable();
            protected override System.Type GetRowType() => typeof(OperatorsRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new OperatorsRow(builder);
            public OperatorsRow FindByname(string name) => (OperatorsRow)Rows.Find(name);
            public OperatorsRow FindByOperIDAlias(string name) => FindByname(name);
        }

        public class OperatorsRow : DataRow
        {
            internal OperatorsRow(DataRowBuilder builder) : base(builder) { }
            public string name { get => this["name"] as string; set => this["name"] = value; }
        }
    }
}
