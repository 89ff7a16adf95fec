// Typed dataset of the alert prompts that MainFrm's code fills and reads and no file holds, written from its callers:
// table TB1 keyed by id.
using System.Data;

namespace SolteTro.LR.DS
{
    public class PromptDS : DataSet
    {
        public TB1DataTable TB1 { get; } = new TB1DataTable();

        public PromptDS() { Tables.Add(TB1); }

        public class TB1DataTable : DataTable
        {
            public TB1DataTable() : base("TB1")
            {
                Columns.Add("id", typeof(string));
                Columns.Add("content", typeof(string));
                Columns.Add("kind", typeof(int));
                Columns.Add("isrobot", typeof(int));
                PrimaryKey = new[] { Columns["id"] };
            }

            public DataRow FindByid(string id) => Rows.Find(id);

            public DataRow AddTB1Row(string id, string content, int kind, int isrobot) => Rows.Add(id, content, kind, isrobot);
        }
    }
}
