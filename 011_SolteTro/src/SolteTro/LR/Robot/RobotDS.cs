// Typed dataset of the keyword robot's list (RobotDS), which stands in no file: written from KeyWordFrm. Table "KeyWord"
// (its binding source's DataMember; `Results`) holds the grid's bound columns, those the pieces read by name and
// those the keyword edit dialog (KeyWordEditFrm) writes.
using System;
using System.Data;

namespace SolteTro.LR.Robot
{
    [Serializable]
    public class RobotDS : DataSet
    {
        public RobotDS()
        {
            DataSetName = "RobotDS";
            DataTable table = Tables.Add("KeyWord");
            foreach (string name in new[] { "FKEYWORD", "FKEYWORDKIND", "FKEYWORDKINDNAME", "FSAMPLEFORMNO", "FSAMPLEFORMNAME", "FCOMMENT", "FDBID", "FOPERATIONTYPE", "WSID", "WSSIGNID", "WSM1", "WSSIGN", "YPVW", "YPMC", "BQMC", "MenuStr", "Code", "Str", "SortNo", "Lng", "KindID" })
                table.Columns.Add(name);
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("UpdateTime", typeof(DateTime));
            table.Columns.Add("ModifyTime", typeof(DateTime));
        }

        public DataTable Results => Tables["KeyWord"];
    }
}
