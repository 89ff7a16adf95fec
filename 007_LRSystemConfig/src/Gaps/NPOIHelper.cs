// NPOIHelper and ZipClass are used from 008_HistoryRecord by reference; this adds the members only this part's
// callers use (file dialogs, the Save/SetValue names, the search-engine rule export).
global using ZipClass = HistoryRecord.Common.ZipClass;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
    public class NPOIHelper : HistoryRecord.Common.NPOIHelper
    {
        /// <summary>Whether the last file dialog was cancelled.</summary>
        public static bool isCancel;

        public static string OpenFile(string fileName = "")
        {
            using (var dlg = new OpenFileDialog { FileName = fileName, Filter = "Excel|*.xls;*.xlsx" })
                return Dialog(dlg);
        }

        public static string SaveAs(string fileName)
        {
            using (var dlg = new SaveFileDialog { FileName = fileName, Filter = "Excel|*.xls" })
                return Dialog(dlg);
        }

        private static string Dialog(FileDialog dlg)
        {
            isCancel = dlg.ShowDialog() != DialogResult.OK;
            return isCancel ? "" : dlg.FileName;
        }

        public void NewExcel(string path) => SaveFile = path;
        public void Export(string path) => SaveFile = path;
        public void SetCellValue(string sheetName, int row, int col, string value) => WriteToCell(sheetName, row, col, value);
        public void SetValue(string sheetName, int row, int col, string value) => WriteToCell(sheetName, row, col, value);
        public void AutoWith(string sheetName, int width) => SetDefaultColumnWidth(sheetName, width);
        public void Save() => SaveAsFile();

        /// <summary>Asks where to save, then writes the rows of ja (one column per key of the first row, then the
        /// shown note fields of phonefield) to sheet1.</summary>
        public void Export(JArray ja, bool showAll, JObject phonefield)
        {
            SaveFile = SaveAs("");
            if (isCancel) return;
            var cols = ja.Count > 0 ? ((JObject)ja[0]).Properties().Select(p => p.Name).ToList() : new System.Collections.Generic.List<string>();
            var notes = ((JArray)phonefield["note"]).Select(n => n["text"].ToString()).ToList();
            for (int j = 0; j < cols.Count; j++) WriteToCell("sheet1", 0, j, cols[j]);
            for (int j = 0; j < notes.Count; j++) WriteToCell("sheet1", 0, cols.Count + j, notes[j]);
            for (int i = 0; i < ja.Count; i++)
                for (int j = 0; j < cols.Count; j++) WriteToCell("sheet1", i + 1, j, ja[i][cols[j]]?.ToString() ?? "");
            SaveAsFile();
        }
    }
}
