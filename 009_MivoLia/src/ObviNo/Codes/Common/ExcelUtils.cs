/*
 * Writes tabular records into a new single-sheet xlsx file with NPOI: an optional merged title
 * row, an optional header row, then one row per record with every value stored as text. One
 * overload reads records from a JSON array and the other from a DataTable, and both build the rows
 * in the same order. Both call the private style helper once per cell, and it creates a new style
 * and font on each call. Each overload returns true only after the workbook has been written to
 * disk; any exception is logged and yields false.
 */
using System.IO;
using System.Data;
using System.Collections.Generic;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using MivoLia.Codes.Common;

namespace ObviNo.Codes.Common
{
    public class ExcelUtils
    {      

        /// <summary>
        /// 将数据集导出到Excel（xlsx格式）
        /// </summary>
        /// <param name="titleList">表头</param>
        /// <param name="ja">数据源</param>
        /// <param name="head">标题</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="filePath">保存路径</param>
        /// <returns>bool值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportToExcel(List<string> titleList,JArray ja, string head, string sheetName, string filePath)
        {
            // Stays false unless every step through the file write succeeds, so false covers both
            // bad input and I/O errors.
            bool rflag = false;
         
            try
            {
                IWorkbook workbook = new XSSFWorkbook();
                // A null or empty name falls back to "sheet1", because NPOI cannot create a sheet
                // without one.
                sheetName = string.IsNullOrEmpty(sheetName) ? "sheet1" : sheetName;
                ISheet sheet = workbook.CreateSheet(sheetName);

                // Tracks the next free row, so each of the title, header and data rows advances it
                // only when that row is actually written.
                int rowIndex = 0;
                if (MivoLia.Codes.Common.ConvertTo.IsNotEmpty(head))
                {
                    // The merged range spans columns 0 through ja.Count - 1 on row 0. For example,
                    // a 5-element array gives columns 0 to 4.
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, ja.Count - 1));//合并第一行（标题总行区域）                    
                    IRow row1 = sheet.CreateRow(rowIndex);
                    // NPOI row height is in twentieths of a point, so 16 * 25 = 400 gives a
                    // 20-point row.
                    row1.Height = 16 * 25;
                    ICell cell1 = row1.CreateCell(0);
                    cell1.CellStyle = Getcellstyle(workbook, "head");
                    cell1.SetCellValue(head);
                    rowIndex++;
                }

                //第二行标题
                if (titleList.Count>0)
                {                                     
                    IRow row1 = sheet.CreateRow(rowIndex);//表头总行，包含若干表头
                    row1.Height = 16 * 25;
                    // Header cells start at column 0 and line up by position with the data cells
                    // written below.
                    int titleIndex = 0;
                    foreach(string title in titleList)
                    {
                        //创建表头单元格，单元格中包含信息   
                        ICell cell1 = row1.CreateCell(titleIndex);//标题总行的第一个单元格，从0开始计数
                        cell1.CellStyle = Getcellstyle(workbook, "");
                        cell1.SetCellValue(title);
                        // Column width is in 1/256ths of a character, so 4024 is about 15.7
                        // characters. It is set only for columns that have a header.
                        sheet.SetColumnWidth(titleIndex, 4024);//设置每一列的宽度
                        titleIndex++;
                    }                              
                    rowIndex++;//总行自增，不影响前
                }

                //将数据逐步写入sheet窗体,每行写入一次
                foreach (JToken drItem in ja)//对于每一行中的列数进行遍历
                {
                    // Each token is turned into a string and parsed back into a JObject, so the
                    // properties can be walked in the order they appear in that record.
                    JObject jsonPerson = ConvertTo.ToJObject(ConvertTo.ExToObjectString(drItem), false);
                    IRow sheetrow = sheet.CreateRow(rowIndex);//创建每一行（不是总行）
                    int index = 0;
                    var properties = jsonPerson.Properties();
                    // Cells follow each record's own property order rather than the titles, so
                    // records with differing key orders or counts shift their columns.
                    foreach (JProperty item in properties)
                    {
                        ICell cell = sheetrow.CreateCell(index);
                        cell.CellStyle = Getcellstyle(workbook, "");
                        // Every value is converted to a string, so numbers and dates land in the
                        // sheet as text cells.
                        string txt = (object)item.Value == null ? "" : ConvertTo.ExToObjectString(item.Value);
                        cell.SetCellValue(txt);
                        index++;                       
                    }
                    rowIndex++;               
                }
                // File.Create overwrites any existing file at the path, and the using block closes
                // the stream once the write finishes.
                using (FileStream fileStream = System.IO.File.Create(filePath))
                {
                    workbook.Write(fileStream);
                }
                rflag = true;
            }
            catch (System.Exception ex)
            {
                // The exception is logged instead of rethrown, so callers learn of a failure only
                // through the false return.
                MivoLia.Codes.Common.ErrorLog.AddErrorLog(ex, "ExportToExcel");
            }
            return rflag;
        }

        /// <summary>
        /// 将数据集导出到Excel（xlsx格式）
        /// </summary>
        /// <param name="titleList">表头</param>
        /// <param name="dataTable">数据源</param>
        /// <param name="head">标题</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="filePath">保存路径</param>
        /// <returns>bool值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportToExcel(List<string> titleList, DataTable dataTable, string head, string sheetName, string filePath)
        {
            bool rflag = false;

            try
            {
                IWorkbook workbook = new XSSFWorkbook();
                sheetName = string.IsNullOrEmpty(sheetName) ? "sheet1" : sheetName;
                ISheet sheet = workbook.CreateSheet(sheetName);

                int rowIndex = 0;
                if (MivoLia.Codes.Common.ConvertTo.IsNotEmpty(head))
                {
                    // Here the title row is merged across every DataTable column. For example, 3
                    // columns merge cells 0 to 2 of row 0.
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, dataTable.Columns.Count - 1));//合并第一行（标题总行区域）                    
                    IRow row1 = sheet.CreateRow(rowIndex);
                    row1.Height = 16 * 25;
                    ICell cell1 = row1.CreateCell(0);
                    cell1.CellStyle = Getcellstyle(workbook, "head");
                    cell1.SetCellValue(head);
                    rowIndex++;
                }

                //第二行标题
                if (titleList.Count > 0)
                {
                    IRow row1 = sheet.CreateRow(rowIndex);//表头总行，包含若干表头
                    row1.Height = 16 * 25;
                    int titleIndex = 0;
                    foreach (string title in titleList)
                    {
                        //创建表头单元格，单元格中包含信息   
                        ICell cell1 = row1.CreateCell(titleIndex);//标题总行的第一个单元格，从0开始计数
                        cell1.CellStyle = Getcellstyle(workbook, "");
                        cell1.SetCellValue(title);
                        sheet.SetColumnWidth(titleIndex, 4024);//设置每一列的宽度
                        titleIndex++;
                    }
                    rowIndex++;//总行自增，不影响前
                }

                //将数据逐步写入sheet窗体,每行写入一次
                foreach (DataRow drItem in dataTable.Rows)//对于每一行中的列数进行遍历
                {

                    IRow sheetrow = sheet.CreateRow(rowIndex);//创建每一行（不是总行）
                    int index = 0;
                    // Cells follow the DataTable's column order, and are filled by reading each
                    // row by column name.
                    foreach (DataColumn item in dataTable.Columns)
                    {
                        ICell cell = sheetrow.CreateCell(index);
                        cell.CellStyle = Getcellstyle(workbook, "");
                        // The cell text comes from the same string conversion used for JSON
                        // values, so every column is written as text.
                        string txt = drItem[item.ColumnName] == null ? "" : ConvertTo.ExToObjectString(drItem[item.ColumnName]);
                        cell.SetCellValue(txt);
                        index++;
                    }
                    rowIndex++;
                }
                using (FileStream fileStream = System.IO.File.Create(filePath))
                {
                    workbook.Write(fileStream);
                }
                rflag = true;
            }
            catch (System.Exception ex)
            {
                MivoLia.Codes.Common.ErrorLog.AddErrorLog(ex, "ExportToExcel");
            }
            return rflag;
        }

        /// <summary>
        /// Builds a cell style whose look depends on type: "head" gives centred text, and any other
        /// value gives left-aligned text. Both use a 10-point font. A new style and font are added
        /// to the workbook on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ICellStyle Getcellstyle(object wb,object type)
        {
            ICellStyle result;

            // Both casts need an IWorkbook here and a string for type below; any other type throws
            // InvalidCastException.
            ICellStyle cellStyle = ((IWorkbook)wb).CreateCellStyle();
            IFont font = ((IWorkbook)wb).CreateFont();
            font.FontName = "微软雅黑";
            font.FontHeightInPoints = 10;
            cellStyle.Alignment = HorizontalAlignment.Left;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.WrapText = false;
            cellStyle.Indention = 0;

            // Only the exact string "head" selects the centred title style. The font is applied in
            // both branches.
            if ((string)type == "head")
            {
                cellStyle.SetFont(font);
                cellStyle.Alignment = HorizontalAlignment.Center;
            }
            else
            {
                cellStyle.SetFont(font);
            }          
            return result = cellStyle;
     
        }

    }
}
