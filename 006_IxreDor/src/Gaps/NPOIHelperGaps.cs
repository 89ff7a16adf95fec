// NPOIHelper members the chat-record exports (GetChatBLL.SetExcelMessageServer / SetExcelGaoMessageServer) call,
// written from their callers over the helper's own workbook and cell writer.
using NPOI.SS.Util;

namespace IxreDor
{
    public enum NpoiExcelWorkbookType { HSSF, XSSF }

    partial class NPOIHelper
    {
        /// <summary>新建工作表，标题写在 row 行并合并 cols 列</summary>
        public void CreateSheet(string sheetName, int row, int cols, string title)
        {
            WriteToCell(sheetName, row, 0, title);
            NPOIExcel.GetSheet(sheetName).AddMergedRegion(new CellRangeAddress(row, row, 0, cols - 1));
        }

        public void SetCellValue(string sheetName, int row, int col, string value, object style, object font) => WriteToCell(sheetName, row, col, value);
        public void Set(string sheetName, int row, int col, string value) => WriteToCell(sheetName, row, col, value);

        /// <summary>以 2003 格式（HSSF）保存到 file</summary>
        public void SaveAs(string file, NpoiExcelWorkbookType type, string sheetName)
        {
            SaveFile = file;
            SaveAsFile();
        }

        public void Create(string file) => SaveFile = file;
        public void Save() => SaveAsFile();
    }
}
