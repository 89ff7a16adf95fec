// NPOIHelper's calls under the names the CRM client list's export uses them.
public partial class NPOIHelper
{
    public void AddSheet(string name) => CreateSheet(name);

    public void WriteCellValue(string sheet, int row, int col, string value) => WriteToCell(sheet, row, col, value);

    public void SetColumnWidth(string sheet, int width) => SetDefaultColumnWidth(sheet, width);
}
