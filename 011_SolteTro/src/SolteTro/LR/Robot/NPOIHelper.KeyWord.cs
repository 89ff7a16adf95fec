// NPOIHelper's members the keyword export calls (KeyWordFrm): one sheet named after the file, cells by row/column.
using System.IO;

public partial class NPOIHelper
{
    private string sheetName;

    public void CreateSheet(string name) { sheetName = Path.GetFileNameWithoutExtension(name); Sheet(sheetName); }

    public void SetStringCell(int sheet, int row, int col, string value) => WriteToCell(sheetName, row, col, value);

    public void Save() => SaveAsFile();
}
