// TextDS's table, which its designer part leaves out, written from its callers: texts, named links (name, hotdegree)
// keyed by name. CannUrlFrm binds the second column as hotdegree, CannUrlFrm_Ext as value and RecordsColumnFrm filters
// it as websiteid: value and websiteid read hotdegree.
using System;
using System.Data;
using System.Runtime.Serialization;

namespace SolteTro.LR.Dialog
{
    public partial class TextDS
    {
        public textsDataTable texts => (textsDataTable)Tables["texts"];

        public TextDS() { DataSetName = "TextDS"; Tables.Add(new textsDataTable()); }

        protected TextDS(SerializationInfo info, StreamingContext context) : this() { GetSerializationData(info, context); }

        public class textsDataTable : DataTable
        {
            public textsDataTable() : base("texts")
            {
                Columns.Add("name", typeof(string));
                Columns.Add("hotdegree", typeof(string));
                Columns.Add("value", typeof(string), "hotdegree");
                Columns.Add("websiteid", typeof(string), "hotdegree");
                PrimaryKey = new[] { Columns["name"] };
            }

            public DataRow FindByname(string name) => Rows.Find(name);
            public DataRow AddtextsRow(string name, string hotdegree) => Rows.Add(name, hotdegree);
            protected override DataTable CreateInstance() => new textsDataTable();
        }
    }
}
