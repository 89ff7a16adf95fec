/*
 * Writes tabular data to an .xlsx workbook at a given path, with one overload taking a JSON array
 * of objects and another a DataTable. Each overload stacks rows top-down with a shared row
 * counter: an optional merged heading row, an optional title row, then one row per record, before
 * writing the workbook to the file. Cells are styled through Getcellstyle, which builds a fresh
 * style and font on every call. Both overloads return true only when the file was written, and log
 * any exception and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using VellaRex;
using ObviNo.Codes.Common;
using VellaRex.Codes.Common;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace ObviNo.Codes.Common
{
    public class ExcelUtils
    {
        /// <summary>
        /// Each element of ja becomes one row, and its properties fill cells left to right in their
        /// own order, so they line up with titleList only if the objects list their properties in
        /// that order; pForm is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportToExcel(List<string> titleList, JArray ja, string head, string sheetName,
            string filePath, frmMain pForm)
        {
            var result = false;
            try
            {
                IWorkbook wb = new XSSFWorkbook();
                // A null or empty sheet name falls back to "sheet1".
                sheetName = string.IsNullOrEmpty(sheetName) ? "sheet1" : sheetName;
                var st = wb.CreateSheet(sheetName);
                var i = 0;
                // With no heading, i stays 0, so the title row takes row 0 and data starts at row
                // 1, or at row 0 when titleList is also empty.
                if (ConvertTo.IsNotEmpty(head))
                {
                    st.AddMergedRegion(new CellRangeAddress(0, 0, 0, ja.Count - 1));
                    var row1 = st.CreateRow(i);
                    // NPOI row height is in twentieths of a point, so 400 gives a 20-point row.
                    row1.Height = 400;
                    var cell = row1.CreateCell(0);
                    cell.CellStyle = Getcellstyle(wb, "head");
                    cell.SetCellValue(head);
                    i++;
                }

                if (titleList.Count > 0)
                {
                    var row = st.CreateRow(i);
                    row.Height = 400;
                    var a = 0;
                    foreach (var t in titleList)
                    {
                        var cell = row.CreateCell(a);
                        cell.CellStyle = Getcellstyle(wb, "");
                        cell.SetCellValue(t);
                        // Column width is in 1/256ths of a character, so 4024 is about 15.7
                        // characters; only columns that have a title get this width.
                        st.SetColumnWidth(a, 4024);
                        a++;
                    }
                    i++;
                }

                foreach (var j in ja)
                {
                    // Each element is turned back into a JObject through its string form so its
                    // properties can be enumerated as cells.
                    var jj = ConvertTo.ToJObject(ConvertTo.ExToObjectString(j), false);
                    var row = st.CreateRow(i);
                    int a = 0;
                    var p = jj.Properties();
                    foreach (var x in p)
                    {
                        var cell = row.CreateCell(a);
                        cell.CellStyle = Getcellstyle(wb, "");
                        // Every value is written as text, so numbers and dates land in the sheet
                        // as strings.
                        string val = x.Value == null ? "" : ConvertTo.ExToObjectString(x.Value);
                        cell.SetCellValue(val);
                        a++;
                    }
                    i++;
                }
                // File.Create replaces any existing file at filePath.
                using (FileStream fs = File.Create(filePath))
                {
                    wb.Write(fs);
                }
                result = true;
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "ExportToExcel");
            }
            return result;
        }

        /// <summary>
        /// Rows come from dataTable.Rows and cells from dataTable.Columns in column order; unlike
        /// the JSON overload, the merged heading spans exactly the table's column count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExportToExcel(List<string> titleList, DataTable dataTable, string head, string sheetName,
            string filePath)
        {
            var result = false;
            try
            {
                IWorkbook wb = new XSSFWorkbook();
                sheetName = string.IsNullOrEmpty(sheetName) ? "sheet1" : sheetName;
                var st = wb.CreateSheet(sheetName);
                var i = 0;
                if (ConvertTo.IsNotEmpty(head))
                {
                    st.AddMergedRegion(new CellRangeAddress(0, 0, 0, dataTable.Columns.Count - 1));
                    var row1 = st.CreateRow(i);
                    row1.Height = 400;
                    var cell = row1.CreateCell(0);
                    cell.CellStyle = Getcellstyle(wb, "head");
                    cell.SetCellValue(head);
                    i++;
                }

                if (titleList.Count > 0)
                {
                    var row = st.CreateRow(i);
                    row.Height = 400;
                    var a = 0;
                    foreach (var t in titleList)
                    {
                        var cell = row.CreateCell(a);
                        cell.CellStyle = Getcellstyle(wb, "");
                        cell.SetCellValue(t);
                        st.SetColumnWidth(a, 4024);
                        a++;
                    }
                    i++;
                }

                foreach (DataRow dr in dataTable.Rows)
                {
                    var row = st.CreateRow(i);
                    int a = 0;
                    foreach (DataColumn c in dataTable.Columns)
                    {
                        var cell = row.CreateCell(a);
                        cell.CellStyle = Getcellstyle(wb, "");
                        // Values are looked up by column name and written as text through
                        // ExToObjectString.
                        string val = dr[c.ColumnName] == null ? "" : ConvertTo.ExToObjectString(dr[c.ColumnName]);
                        cell.SetCellValue(val);
                        a++;
                    }
                    i++;
                }
                using (FileStream fs = File.Create(filePath))
                {
                    wb.Write(fs);
                }
                result = true;
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "ExportToExcel");
            }
            return result;
        }

        /// <summary>
        /// Returns a new style on each call: "head" centres the text, while any other type aligns
        /// left; both use the same 10-point font, vertical centring, no wrapping and no indent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ICellStyle Getcellstyle(object wb, object type)
        {
            var cell2=((IWorkbook)wb).CreateCellStyle();
            var font = ((IWorkbook)wb).CreateFont();
            // The cast assumes type is a string, so passing a non-string object throws here.
            if ((string)type == "head")
            {
                font.FontName = "微软雅黑";
                font.FontHeightInPoints = 10;
                cell2.Alignment = HorizontalAlignment.Center;
            }
            else
            {
                font.FontName = "微软雅黑";
                font.FontHeightInPoints = 10;
                cell2.Alignment = HorizontalAlignment.Left;
            }

            cell2.SetFont(font);
            cell2.VerticalAlignment = VerticalAlignment.Center;
            cell2.WrapText = false;
            cell2.Indention = 0;
            return cell2;
        }
    }
}
