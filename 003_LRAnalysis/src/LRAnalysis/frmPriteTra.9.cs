/*
 * Builds an Excel workbook in memory from a quality-detail query and returns its bytes. The
 * separator-packed strData is split into seven filter values and strTime into a start and end
 * time; both go to BaiduQuality.GetBaiduQualityDetail. Each result row becomes a list of 22
 * strings, and the widest GBK byte length per column is tracked along the way. The sheet is then
 * written top-down: a merged title row, a header row, and the data rows, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Net.HtmlUI;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using LRAnalysis.Code.ReportData;
using Newtonsoft.Json.Linq;
using LRAnalysis.Code;
using NPOI.SS.Util;
using LRAnalysis.Code.DB;

namespace LRAnalysis
{
    public class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetBaiduQualityDetailExcelByte(string strData, string strTime)
        {
            // The one-character string built from this single byte is the separator that splits
            // strData.
            byte[] imageBytes = new byte[1] { 27 };

            string meeting = Encoding.ASCII.GetString(imageBytes);
            #region 创建excel文件
            string PCategoryName = "";
            string PSubCategoryName = "";
            string CategoryName = "";
            string SubCategoryName = "";
            string TagName = "";
            string PTagName = "";
            string strPTitle = "";
            Func<string, string> hide = UIBase.gUIHelper.replaceXml;
            // Text passes through hide before splitting, so the separator is found in the
            // converted string, not the raw one.
            string[] uPara = hide(strData).Split(meeting.ToCharArray());
            // At least seven parts are needed; with fewer, every filter stays an empty string and
            // the query still runs. Parts beyond the seventh are ignored.
            if (uPara.Length > 6)
            {
                PCategoryName = uPara[0];
                PSubCategoryName = uPara[1];
                CategoryName = uPara[2];
                SubCategoryName = uPara[3];
                TagName = uPara[4];
                PTagName = uPara[5];
                strPTitle = uPara[6];
            }
            DateTime sTime;
            DateTime eTime;
            // Each tilde is replaced with 到 before the range is split. The unchanged strTime is
            // still used later in the title text.
            PublicClass.SplitDateRange(strTime.Replace("~", "到"), out sTime, out eTime);
            BaiduQuality BQ = new BaiduQuality();
            DataTable QualityData = BQ.GetBaiduQualityDetail(sTime, eTime, PCategoryName, PSubCategoryName, CategoryName, SubCategoryName, TagName, PTagName, strPTitle);
            string gTemplateName = "百度百科质量检测";

            List<List<string>> rows = new List<List<string>>();

            // GetSheet by name returns the sheet just created, so sheet and dataSheet refer to the
            // same sheet.
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(gTemplateName);
            ISheet dataSheet = workbook.GetSheet(gTemplateName);

            #region 设置列头
            // The header count must match the 22 cells built per data row, because the width array
            // is sized from this list and indexed by cell position.
            List<string> ExcelHead = new List<string>() { "列01", "列02", "列03", "列04", "列05", "列06", "列07", "列08", "列09", "列10", "列11",
                "列12", "列13", "列14", "列15", "列16", "列17", "列18", "列19", "列20", "列21", "列22" };
            #endregion

            #region 设置Sheet的列宽
            // Widths are measured in code page 936 bytes, so each Chinese character counts as two
            // and each ASCII character as one.
            Encoding gbk = Encoding.GetEncoding(936);
            int[] length = new int[ExcelHead.Count];
            for (int i = 0; i < ExcelHead.Count; i++)
            { length[i] = gbk.GetBytes(ExcelHead[i]).Length; }
            #endregion

            #region 创建row数据
            DataTable dataTableExcel = QualityData;
            if (dataTableExcel != null)
            {
                for (int rowIndex = 0; rowIndex < dataTableExcel.Rows.Count; rowIndex++)
                {
                    DataRow dataRow = dataTableExcel.Rows[rowIndex];
                    List<string> cells = new List<string>();
                    // The first column is a running serial number from 1, not a database field.
                    cells.Add((rowIndex + 1).ToString());
                    cells.Add(dataRow["Field02"].ToString());
                    cells.Add(dataRow["Field03"].ToString());
                    cells.Add(dataRow["Field04"].ToString());
                    cells.Add(dataRow["Field05"].ToString());
                    cells.Add(dataRow["Field06"].ToString());
                    // DBNull is not null, but its text is empty, so TryParse fails and leaves
                    // MinValue. That value is written as an empty cell, as is any unparsable text.
                    DateTime importTime = DateTime.MinValue;
                    if (dataRow["Field07"] != null)
                    {
                        DateTime.TryParse(dataRow["Field07"].ToString(), out importTime);
                    }
                    cells.Add(importTime == DateTime.MinValue ? "" : importTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    cells.Add(dataRow["Field08"].ToString());
                    cells.Add(dataRow["Field09"].ToString());
                    cells.Add(dataRow["Field10"].ToString());
                    cells.Add(dataRow["Field11"].ToString());
                    cells.Add(dataRow["Field12"].ToString());
                    cells.Add(dataRow["Field13"].ToString());
                    cells.Add(dataRow["Field14"].ToString());
                    cells.Add(dataRow["Field15"].ToString());
                    cells.Add(dataRow["Field16"].ToString());
                    cells.Add(dataRow["Field17"].ToString());
                    cells.Add(dataRow["Field18"].ToString());
                    cells.Add(dataRow["Field19"].ToString());
                    cells.Add(dataRow["Field20"].ToString());
                    cells.Add(dataRow["Field21"].ToString());
                    cells.Add(dataRow["Field22"].ToString());
                    // Keeps the per-column maximum. For example, a header "列01" is 4 bytes, and a
                    // cell "abc中文" is 7 bytes, so that column's length becomes 7.
                    for (int i = 0; i < cells.Count; i++)
                    {
                        int cellLength = gbk.GetBytes(cells[i]).Length;
                        if (cellLength > length[i])
                        { length[i] = cellLength; }
                    }
                    rows.Add(cells);
                }
            }
            #endregion

            #region 创建title头
            // Row 0 holds the title: the raw time text followed by the template name.
            IRow head = dataSheet.CreateRow(0);
            head.HeightInPoints = 25f;
            head.CreateCell(0).SetCellValue(strTime + gTemplateName);

            ICellStyle titleCellStyle = workbook.CreateCellStyle();
            titleCellStyle.Alignment = HorizontalAlignment.Center;
            titleCellStyle.VerticalAlignment = VerticalAlignment.Center;
            titleCellStyle.BorderBottom = BorderStyle.Thin;
            titleCellStyle.BorderTop = BorderStyle.Thin;
            titleCellStyle.BorderLeft = BorderStyle.Thin;
            titleCellStyle.BorderRight = BorderStyle.Thin;
            IFont titleFont = workbook.CreateFont();
            titleFont.FontHeightInPoints = 16;
            titleFont.Boldweight = 700;
            titleFont.FontName = "微软雅黑";
            titleCellStyle.SetFont(titleFont);
            head.GetCell(0).CellStyle = titleCellStyle;
            // Merges the title across all 22 columns of row 0.
            CellRangeAddress ra = new CellRangeAddress(0, 0, 0, length.Length - 1);
            dataSheet.AddMergedRegion(ra);
            #endregion

            #region 创建第二行数据
            // Row 1 carries the headers. The width loop runs here, once every data row has updated
            // the length array.
            IRow sheetRow = sheet.CreateRow(1);

            ICellStyle cellStyle;//创建格式
            IFont font;
            cellStyle = workbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            font = workbook.CreateFont();
            font.FontHeightInPoints = 10;
            font.Boldweight = 700;
            font.FontName = "微软雅黑";
            cellStyle.SetFont(font);

            for (int i = 0; i < ExcelHead.Count; i++)
            {
                sheetRow.CreateCell(i).SetCellValue(ExcelHead[i]);
                sheetRow.GetCell(i).CellStyle = cellStyle;
                // Widths are in 1/256 of a character. A column whose longest text is 7 bytes gets
                // (7 + 1) * 256 = 2048.
                dataSheet.SetColumnWidth(i, (length[i] + 1) * 256);
            }
            #endregion

            // Each style is created once and shared by every cell of its kind, rather than created
            // per cell.
            ICellStyle rowStyle;//创建格式
            IFont rowStyleFont;
            rowStyle = workbook.CreateCellStyle();
            rowStyle.BorderBottom = BorderStyle.Thin;
            rowStyle.BorderTop = BorderStyle.Thin;
            rowStyle.BorderLeft = BorderStyle.Thin;
            rowStyle.BorderRight = BorderStyle.Thin;
            rowStyleFont = workbook.CreateFont();
            rowStyleFont.FontHeightInPoints = 10;
            rowStyleFont.FontName = "微软雅黑";
            rowStyle.SetFont(rowStyleFont);

            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                // Data starts at row 2, below the title and header rows. With a null or empty
                // table, the sheet has only those two rows.
                IRow row = dataSheet.CreateRow(rowIndex + 2);
                for (int i = 0; i < rows[rowIndex].Count; i++)
                {
                    row.CreateCell(i).SetCellValue(rows[rowIndex][i]);
                    row.GetCell(i).CellStyle = rowStyle;
                }
            }

            byte[] excelBytes;
            using (MemoryStream memStream = new MemoryStream())
            {
                // An XSSFWorkbook writes the .xlsx format, and the stream's whole contents are
                // returned.
                workbook.Write(memStream);
                excelBytes = memStream.ToArray();
            }
            #endregion

            return excelBytes;
        }
    }
}
