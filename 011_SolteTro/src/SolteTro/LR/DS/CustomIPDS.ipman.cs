// The IP manager's typed dataset, which no file holds, written from its callers (IPManagerFrm, IPManageData, the sign-in
// IP download): one table, dtIP, of the site's own IP ranges (start, end, the two location texts, language) with the
// record id the server gives, its state, change ticks and the operator who made the change.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public partial class CustomIPDS : DataSet
    {
        public dtIPDataTable dtIP { get; private set; }

        public CustomIPDS()
        {
            DataSetName = "CustomIPDS";
            Tables.Add(dtIP = new dtIPDataTable());
        }

        public class dtIPDataTable : DataTable
        {
            public dtIPDataTable() : base("dtIP")
            {
                DataColumn id = Columns.Add("id", typeof(int));
                Columns.Add("ipstart", typeof(string));
                Columns.Add("ipend", typeof(string));
                Columns.Add("from1", typeof(string));
                Columns.Add("from2", typeof(string));
                Columns.Add("lng", typeof(string));
                Columns.Add("state", typeof(int));
                Columns.Add("tick", typeof(long));
                Columns.Add("operator", typeof(string));
                PrimaryKey = new[] { id };
            }

            protected override DataTable CreateInstance() => new dtIPDataTable();

            public DataRow FindByid(int id) => Rows.Find(id);
        }
    }
}
