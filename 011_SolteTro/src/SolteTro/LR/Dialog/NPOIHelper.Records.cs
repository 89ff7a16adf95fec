// NPOIHelper's numeric cell write, which the history records' xls export (RecordsSqliteFrm, RENTEVAN_RecordsSqlite)
// calls for count and duration columns: a value that reads as a number is stored as one, any other as text.
using NPOI.SS.UserModel;

public partial class NPOIHelper
{
    public void WriteToCellN(string sheet, int row, int col, string value)
    {
        double number;
        if (!double.TryParse(value, out number)) { WriteToCell(sheet, row, col, value); return; }
        ISheet s = Sheet(sheet);
        (s.GetRow(row) ?? s.CreateRow(row)).CreateCell(col).SetCellValue(number);
    }
}
