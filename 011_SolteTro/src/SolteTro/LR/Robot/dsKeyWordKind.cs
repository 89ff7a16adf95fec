// Typed dataset of the keyword robot's kinds (dsKeyWordKind), which stands in no file: written from Frm_KeyWordsEdit,
// which fills DataTable1 by position from '|'-separated records and filters/binds it by Lng, Sort, KindName and ID.
using System;
using System.Data;

namespace SolteTro.LR.Robot
{
    [Serializable]
    public class dsKeyWordKind : DataSet
    {
        public dsKeyWordKind()
        {
            DataSetName = "dsKeyWordKind";
            DataTable table = Tables.Add("DataTable1");
            foreach (string name in new[] { "ID", "KindName", "Lng", "Sort" })
                table.Columns.Add(name);
            table.Columns["Sort"].DataType = typeof(int);
        }

        public DataTable DataTable1 => Tables["DataTable1"];
        // The names KeyWordFrm reads the same table under.
        public DataTable KeyWordKind => DataTable1;
        public DataTable WllPEiCJs2aXk => DataTable1;
    }
}
