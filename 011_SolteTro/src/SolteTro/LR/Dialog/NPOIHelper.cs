// The program's spreadsheet helper, which the dialogs' xls export and import call and no file holds, written from its
// callers on NPOI: cells are written into named sheets of a workbook saved to SaveFile (.xlsx when the name ends so,
// else .xls); Import reads a file's first sheet into a table whose columns are named by its first row.
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

public partial class NPOIHelper
{
    private IWorkbook workbook;

    /// <summary>The file SaveAsFile writes.</summary>
    public string SaveFile;

    public NPOIHelper() { }

    public NPOIHelper(string saveFile) { SaveFile = saveFile; }

    private static bool IsXlsx(string path) => path != null && path.EndsWith(".xlsx", System.StringComparison.OrdinalIgnoreCase);

    private ISheet Sheet(string name)
    {
        if (workbook == null) workbook = IsXlsx(SaveFile) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
        return workbook.GetSheet(name) ?? workbook.CreateSheet(name);
    }

    public void WriteToCell(string sheet, int row, int col, string value)
    {
        ISheet s = Sheet(sheet);
        (s.GetRow(row) ?? s.CreateRow(row)).CreateCell(col).SetCellValue(value);
    }

    public void SaveAsFile()
    {
        Sheet("Sheet1");
        using (FileStream fs = File.Create(SaveFile)) workbook.Write(fs);
    }

    public static DataTable Import(string path)
    {
        IWorkbook book;
        using (FileStream fs = File.OpenRead(path)) book = WorkbookFactory.Create(fs);
        ISheet sheet = book.GetSheetAt(0);
        DataTable table = new DataTable();
        IRow header = sheet.GetRow(sheet.FirstRowNum);
        if (header == null) return table;
        for (int c = 0; c < header.LastCellNum; c++) table.Columns.Add(header.GetCell(c)?.ToString() ?? "");
        for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
        {
            IRow row = sheet.GetRow(r);
            if (row == null) continue;
            DataRow dr = table.NewRow();
            for (int c = 0; c < table.Columns.Count; c++) dr[c] = row.GetCell(c)?.ToString() ?? "";
            table.Rows.Add(dr);
        }
        return table;
    }
}
