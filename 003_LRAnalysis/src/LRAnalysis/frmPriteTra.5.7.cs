/*
 * Builds an .xlsx workbook in memory from one delimited report string and returns its bytes, with
 * ReportType choosing which layout is drawn. The input is split on the character with code 0x12
 * into records. Each layout branch reads the first four records, splits them on commas and then
 * follows the same order: page footer, a merged title row, header rows, one sheet row per data
 * entry, a bottom row taken from the first record, and column widths taken from the longest text
 * seen. The flux branch also fills a second sheet before the first; a type that matches no branch
 * returns a workbook with one empty sheet. Nothing is kept between calls, so each call starts from
 * its arguments alone.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.Helpers;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportModel.Response;
using LRAnalysis.reportquery.QualityInspection;
using Net.HtmlUI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LRAnalysis
{
    /// <summary>
    /// frmPriteTra derives from HtmlUIForm. Here it holds only the private GetExcelByte routine,
    /// which reads no fields and changes no form state.
    /// </summary>
    public class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller. That keeps
        /// MethodInfo.GetCurrentMethod() in each footer below returning GetExcelByte itself, so the
        /// left footer always ends with that name. type picks the layout branch, strData carries
        /// every record, and strTime is prefixed to the title and to the left footer. On a normal
        /// return the result is never null, because every path ends in the stream write at the
        /// bottom.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private byte[] GetExcelByte(ReportType type, string strData, string strTime)
        {
            // Assigned only once, from the memory stream at the end. Every branch, and the case
            // where no branch matches, falls through to that write.
            byte[] result = null;

            // Records inside strData are separated by the single character with code 0x12, while
            // items inside a record are separated by commas. RemoveEmptyEntries drops empty
            // records, so two adjacent separators do not shift the indexes that follow. Every
            // branch reads arrRecord[0] to arrRecord[3], so strData must yield at least four
            // non-empty records for those types, or an IndexOutOfRangeException is thrown. A null
            // strData throws here for every type.
            string separator = Convert.ToChar(0x12).ToString();
            string[] arrRecord = strData.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);

            // XSSFWorkbook writes the OOXML .xlsx format. The first sheet is created before any
            // type check, so a type that no branch handles (VoiceSource and VoiceDomain, for
            // example, which set the flag below) still returns a valid workbook holding this one
            // empty sheet.
            IWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("报表一");
            // Stays null unless the flux branch creates it, and no other branch touches it.
            ISheet sheet2 = null;
            // Turns on an extra ratio column at index 1 + arr2.Length in the flux, chat and
            // integrated layouts. Only the eight listed types set it. For example, FluxSource and
            // ChatArea get the column, while FluxTime, ChatDay and IntegratedTime do not. The
            // OperatorQuality and KeywordAnalysis branches never read it.
            bool IsHasQarterSum = false;
            if (type == ReportType.ChatSource || type == ReportType.ChatArea || type == ReportType.FluxSource ||
                type == ReportType.FluxArea || type == ReportType.IntegratedSource || type == ReportType.IntegratedArea ||
                type == ReportType.VoiceSource || type == ReportType.VoiceDomain)
            {
                IsHasQarterSum = true;
            }


            //进站渠道
            if (type == ReportType.FluxSource || type == ReportType.FluxTime || type == ReportType.FluxDomain || type == ReportType.FluxArea || type == ReportType.FluxDay)
            {
                // Flux types (FluxSource, FluxTime, FluxDomain, FluxArea, FluxDay). arr1 fills the
                // bottom row, arr2 gives the sheet-1 column headers, and arr3 gives one entry per
                // data row. arr4 supplies the title suffix at index 0, the sheet-2 sub-header
                // values, and, through its length, how many sheet-2 quality columns there are.
                string[] arr1 = arrRecord[0].Split(new char[] { ',' });
                string[] arr2 = arrRecord[1].Split(new char[] { ',' });
                string[] arr3 = arrRecord[2].Split(new char[] { ',' });
                string[] arr4 = arrRecord[3].Split(new char[] { ',' });


                // The right footer shows a fixed label followed by the current local time,
                // formatted with DateUtilSimple.DATE_FORMAT. The left footer shows strTime
                // followed by this method's name. Every branch repeats this footer setup on the
                // first sheet only; sheet 2 gets no footer.
                IHeaderFooter footer = sheet.Footer;
                footer.Right = "生成时间:" + DateTime.Now.ToString(DateUtilSimple.DATE_FORMAT);
                footer.Left = strTime + System.Reflection.MethodInfo.GetCurrentMethod().Name;

                // Four slots longer than arr1, so the closing width loop of this branch covers the
                // arr1 columns plus four more. Its length also sets how far both title merges
                // reach. Example: arr1 with 5 items gives 9 slots, titles merged across columns
                // 0–8, and widths set on columns 0–8.
                int[] arrMaxLength = new int[arr1.Length + 4];
                // FluxDay builds only sheet 1. The other four flux types also get a second sheet,
                // which is filled first. It still sits second in the workbook, because CreateSheet
                // appends in creation order.
                if (type != ReportType.FluxDay)
                {
                    sheet2 = workbook.CreateSheet("报表二");
                    // At least 4 slots, so the fixed sub-header writes to slots 1–3 stay in range.
                    // Beyond that it is arr4.Length + 1, one more than the highest column the
                    // sheet-2 width loop reaches (8 + arr4.Length − 7 − 1 = arr4.Length). Example:
                    // arr4 with 10 items gives 11 slots and widths on columns 0–10.
                    int[] arrMaxLength2 = new int[Math.Max(4, arr4.Length + 1)];

                    #region sheet2
                    // The sheet-2 title spans arrMaxLength.Length columns, which is arr1.Length +
                    // 4 and comes from the sheet-1 sizing, not from the sheet-2 column count.
                    CellRangeAddress region21 = new CellRangeAddress(0, 0, 0, arrMaxLength.Length - 1);
                    sheet2.AddMergedRegion(region21);

                    // Row 0 is the title: 25 points tall, with one 16pt bold cell holding strTime
                    // followed by arr4[0]. Only the top-left cell of the merge carries the text.
                    IRow rowSTitle1 = sheet2.CreateRow(0);
                    rowSTitle1.HeightInPoints = 25;
                    ICell cellSTitle1 = rowSTitle1.CreateCell(0);
                    cellSTitle1.SetCellValue(strTime + arr4[0]);
                    ICellStyle styleCellSTitle1 = workbook.CreateCellStyle();
                    IFont fontSTitle1 = workbook.CreateFont();
                    fontSTitle1.FontHeightInPoints = 16;
                    fontSTitle1.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellSTitle1.SetFont(fontSTitle1);
                    cellSTitle1.CellStyle = styleCellSTitle1;

                    // Column 0 is merged down rows 1–2 so its header spans both header rows. The
                    // later column groups use row 1 for a group label and row 2 for sub-headers.
                    CellRangeAddress region22 = new CellRangeAddress(1, 2, 0, 0);
                    sheet2.AddMergedRegion(region22);

                    IRow rowSTitle21 = sheet2.CreateRow(1);
                    IRow rowSTitle22 = sheet2.CreateRow(2);
                    ICell cellSTitle21 = rowSTitle21.CreateCell(0);
                    cellSTitle21.SetCellValue("渠道名称");
                    ICellStyle styleCellSTitle2 = workbook.CreateCellStyle();
                    styleCellSTitle2.VerticalAlignment = VerticalAlignment.Center;
                    styleCellSTitle2.BorderLeft = BorderStyle.Thin;
                    styleCellSTitle2.BorderRight = BorderStyle.Thin;
                    styleCellSTitle2.BorderTop = BorderStyle.Thin;
                    styleCellSTitle2.BorderBottom = BorderStyle.Thin;
                    IFont fontSTitle2 = workbook.CreateFont();
                    fontSTitle2.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellSTitle2.SetFont(fontSTitle2);
                    cellSTitle21.CellStyle = styleCellSTitle2;

                    // Column 1 gets the same two-row merge as column 0, with its own bordered bold
                    // style.
                    CellRangeAddress region23 = new CellRangeAddress(1, 2, 1, 1);
                    sheet2.AddMergedRegion(region23);

                    ICell cellSTitle22 = rowSTitle21.CreateCell(1);
                    cellSTitle22.SetCellValue("咨询量汇总");
                    ICellStyle styleCellSTitle3 = workbook.CreateCellStyle();

                    styleCellSTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellSTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellSTitle3.BorderRight = BorderStyle.Thin;
                    styleCellSTitle3.BorderTop = BorderStyle.Thin;
                    styleCellSTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontSTitle3 = workbook.CreateFont();
                    fontSTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellSTitle3.SetFont(fontSTitle3);
                    cellSTitle22.CellStyle = styleCellSTitle3;

                    // Columns 2–4 form one group header in row 1. A merged range shows only its
                    // top-left value, but Excel draws borders from each covered cell. That is why
                    // cells 3 and 4 are created with the same style: it keeps the group's outline
                    // closed.
                    CellRangeAddress region24 = new CellRangeAddress(1, 1, 2, 4);
                    sheet2.AddMergedRegion(region24);

                    ICell cellSTitle23 = rowSTitle21.CreateCell(2);
                    cellSTitle23.SetCellValue("访问量");
                    ICellStyle styleCellSTitle4 = workbook.CreateCellStyle();
                    styleCellSTitle4.Alignment = HorizontalAlignment.Center;
                    styleCellSTitle4.BorderLeft = BorderStyle.Thin;
                    styleCellSTitle4.BorderRight = BorderStyle.Thin;
                    styleCellSTitle4.BorderTop = BorderStyle.Thin;
                    styleCellSTitle4.BorderBottom = BorderStyle.Thin;
                    IFont fontSTitle4 = workbook.CreateFont();
                    fontSTitle4.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellSTitle4.SetFont(fontSTitle4);
                    cellSTitle23.CellStyle = styleCellSTitle4;

                    ICell cellSTitle233 = rowSTitle21.CreateCell(3);
                    cellSTitle233.CellStyle = styleCellSTitle4;

                    ICell cellSTitle234 = rowSTitle21.CreateCell(4);
                    cellSTitle234.CellStyle = styleCellSTitle4;

                    // The second three-column group, columns 5–7, is handled the same way. Its
                    // style reuses fontSTitle3 from the column-1 header instead of creating
                    // another font.
                    CellRangeAddress region25 = new CellRangeAddress(1, 1, 5, 7);
                    sheet2.AddMergedRegion(region25);

                    ICell cellSTitle24 = rowSTitle21.CreateCell(5);
                    cellSTitle24.SetCellValue("询问量");
                    ICellStyle styleCellSTitle5 = workbook.CreateCellStyle();
                    styleCellSTitle5.Alignment = HorizontalAlignment.Center;
                    styleCellSTitle5.BorderLeft = BorderStyle.Thin;
                    styleCellSTitle5.BorderRight = BorderStyle.Thin;
                    styleCellSTitle5.BorderTop = BorderStyle.Thin;
                    styleCellSTitle5.BorderBottom = BorderStyle.Thin;
                    styleCellSTitle5.SetFont(fontSTitle3);
                    cellSTitle24.CellStyle = styleCellSTitle5;

                    ICell cellSTitle235 = rowSTitle21.CreateCell(6);
                    cellSTitle235.CellStyle = styleCellSTitle5;

                    ICell cellSTitle25 = rowSTitle21.CreateCell(7);
                    cellSTitle25.CellStyle = styleCellSTitle5;

                    // The last group starts at column 8, and its end follows arr4: 8 + arr4.Length
                    // − 7. For example, arr4 with 10 items merges columns 8–11. arr4 needs at
                    // least 7 items for the end column not to fall before the start column.
                    CellRangeAddress region26 = new CellRangeAddress(1, 1, 8, 8 + (arr4.Length - 7));
                    sheet2.AddMergedRegion(region26);

                    ICell cellSTitle26 = rowSTitle21.CreateCell(8);
                    cellSTitle26.SetCellValue("质检量");
                    ICellStyle styleCellSTitle6 = workbook.CreateCellStyle();
                    styleCellSTitle6.Alignment = HorizontalAlignment.Center;
                    styleCellSTitle6.BorderLeft = BorderStyle.Thin;
                    styleCellSTitle6.BorderRight = BorderStyle.Thin;
                    styleCellSTitle6.BorderTop = BorderStyle.Thin;
                    styleCellSTitle6.BorderBottom = BorderStyle.Thin;
                    styleCellSTitle6.SetFont(fontSTitle4);
                    cellSTitle26.CellStyle = styleCellSTitle6;

                    // Adds bordered cells after column 8 for the group header. With 10 arr4 items,
                    // i runs through 9 and 10.
                    for (int i = 8 + 1; i < 8 + (arr4.Length - 7); i++)
                    {
                        ICell cellSTitle2n = rowSTitle21.CreateCell(i);
                        cellSTitle2n.CellStyle = styleCellSTitle6;
                    }

                    // The row-2 sub-headers take arr4[1], arr4[4] and arr4[5] in columns 1–3, so
                    // arr4 must have at least 6 items. arr4[2] and arr4[3] are not written. The
                    // text lengths seed the width slots for those three columns before any data
                    // row is measured.
                    ICell cell21 = rowSTitle22.CreateCell(1);
                    cell21.SetCellValue(arr4[1]);
                    arrMaxLength2[1] = cell21.StringCellValue.Length;

                    ICell cell22 = rowSTitle22.CreateCell(2);
                    cell22.SetCellValue(arr4[4]);
                    arrMaxLength2[2] = cell22.StringCellValue.Length;

                    ICell cell23 = rowSTitle22.CreateCell(3);
                    cell23.SetCellValue(arr4[5]);
                    arrMaxLength2[3] = cell23.StringCellValue.Length;

                    // One right-aligned, thin-bordered style shared by every sheet-2 data cell.
                    // Because it is created once outside the loop, the workbook's style count does
                    // not grow with the number of rows.
                    ICellStyle styleCell21 = workbook.CreateCellStyle();
                    styleCell21.Alignment = HorizontalAlignment.Right;
                    styleCell21.BorderLeft = BorderStyle.Thin;
                    styleCell21.BorderRight = BorderStyle.Thin;
                    styleCell21.BorderTop = BorderStyle.Thin;
                    styleCell21.BorderBottom = BorderStyle.Thin;
                    // One sheet-2 row per arr3 entry, starting at row 3, directly under the two
                    // header rows. Each entry is split on commas again, and the cells are filled
                    // by fixed indexes into the resulting str array.
                    for (int i = 0; i < arr3.Length; i++)
                    {
                        IRow row = sheet2.CreateRow(3 + i);
                        string[] str = arr3[i].Split(new char[] { ',' });

                        // Column mapping for each row: 0←str[0], 1←str[1], 2–4←str[4..6],
                        // 5–7←str[7..9]. str[2] and str[3] are not placed in any column. An entry
                        // therefore needs at least 10 values.
                        ICell cell = row.CreateCell(0);
                        cell.SetCellValue(str[0]);
                        cell.CellStyle = styleCell21;
                        arrMaxLength2[0] = cell.StringCellValue.Length;

                        ICell cell211 = row.CreateCell(1);
                        cell211.SetCellValue(str[1]);
                        cell211.CellStyle = styleCell21;

                        ICell cell212 = row.CreateCell(2);
                        cell212.SetCellValue(str[4]);
                        cell212.CellStyle = styleCell21;

                        ICell cell213 = row.CreateCell(3);
                        cell213.SetCellValue(str[5]);
                        cell213.CellStyle = styleCell21;

                        ICell cell214 = row.CreateCell(4);
                        cell214.SetCellValue(str[6]);
                        cell214.CellStyle = styleCell21;

                        ICell cell215 = row.CreateCell(5);
                        cell215.SetCellValue(str[7]);
                        cell215.CellStyle = styleCell21;

                        ICell cell216 = row.CreateCell(6);
                        cell216.SetCellValue(str[8]);
                        cell216.CellStyle = styleCell21;

                        ICell cell217 = row.CreateCell(7);
                        cell217.SetCellValue(str[9]);
                        cell217.CellStyle = styleCell21;

                        // From column 8 on, the index 7 + (j − 7) reduces to j, so column j shows
                        // str[j]. With 10 arr4 items this writes str[8], str[9] and str[10] into
                        // columns 8–10, so the entry must reach index arr4.Length.
                        for (int j = 8 + 0; j < 8 + (arr4.Length - 7); j++)
                        {
                            ICell cellSTitle2n = row.CreateCell(j);
                            cellSTitle2n.SetCellValue(str[7 + (j - 7)]);
                            cellSTitle2n.CellStyle = styleCell21;
                        }

                        // Raises each slot to the length of str at the same raw index j, for j
                        // from 0 to arr4.Length. The slot therefore follows the index into str
                        // rather than the column the value landed in.
                        for (int j = 0; j < 8 + (arr4.Length - 7); j++)
                        {
                            arrMaxLength2[j] = str[j].Length > arrMaxLength2[j] ? str[j].Length : arrMaxLength2[j];
                        }
                    }
                    // Column width is measured in 1/256 of a character width. (length + 1) * 256
                    // adds room for one extra character: a longest text of 6 characters gives 1792
                    // units, about 7 characters wide. Slots never raised stay 0 and give 256
                    // units.
                    for (int i = 0; i < 8 + (arr4.Length - 7); i++)
                    {
                        sheet2.SetColumnWidth(i, (arrMaxLength2[i] + 1) * 256);
                    }
                    #endregion
                }

                #region sheet1

                // The sheet-1 title is merged from column 0 to arr1.Length + 3, matching the width
                // of the sheet-2 title.
                CellRangeAddress region11 = new CellRangeAddress(0, 0, 0, arrMaxLength.Length - 1);
                sheet.AddMergedRegion(region11);

                // Same title treatment as sheet 2: 25-point row and a 16pt bold cell holding
                // strTime plus arr4[0].
                IRow rowTitle1 = sheet.CreateRow(0);
                rowTitle1.HeightInPoints = 25;
                ICell cellTitle1 = rowTitle1.CreateCell(0);
                cellTitle1.SetCellValue(strTime + arr4[0]);
                ICellStyle styleCellTitle1 = workbook.CreateCellStyle();
                IFont fontTitle1 = workbook.CreateFont();
                fontTitle1.FontHeightInPoints = 16;
                fontTitle1.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle1.SetFont(fontTitle1);
                cellTitle1.CellStyle = styleCellTitle1;

                // The column-0 header spans rows 1–2. Row 3 is never created, so data starts at
                // row 4 with an empty row between the header and the data.
                CellRangeAddress region12 = new CellRangeAddress(1, 2, 0, 0);
                sheet.AddMergedRegion(region12);

                IRow rowTitle11 = sheet.CreateRow(1);
                IRow rowTitle12 = sheet.CreateRow(2);
                ICell cellTitle11 = rowTitle11.CreateCell(0);
                cellTitle11.SetCellValue("渠道名称");
                ICellStyle styleCellTitle2 = workbook.CreateCellStyle();
                styleCellTitle2.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle2.BorderLeft = BorderStyle.Thin;
                styleCellTitle2.BorderRight = BorderStyle.Thin;
                styleCellTitle2.BorderTop = BorderStyle.Thin;
                styleCellTitle2.BorderBottom = BorderStyle.Thin;
                IFont fontTitle2 = workbook.CreateFont();
                fontTitle2.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle2.SetFont(fontTitle2);
                cellTitle11.CellStyle = styleCellTitle2;

                // One header per arr2 item, at column 1 + i, each merged down rows 1–2 and centred
                // both ways. A new style and a new font are created per column, so each header
                // adds two objects to the workbook.
                for (int i = 0; i < arr2.Length; i++)
                {
                    CellRangeAddress region13 = new CellRangeAddress(1, 2, 1 + i, 1 + i);
                    sheet.AddMergedRegion(region13);

                    ICell cell112 = rowTitle11.CreateCell(1 + i);
                    cell112.SetCellValue(arr2[i]);
                    ICellStyle styleCellTitle3 = workbook.CreateCellStyle();
                    styleCellTitle3.Alignment = HorizontalAlignment.Center;
                    styleCellTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellTitle3.BorderRight = BorderStyle.Thin;
                    styleCellTitle3.BorderTop = BorderStyle.Thin;
                    styleCellTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle3 = workbook.CreateFont();
                    fontTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle3.SetFont(fontTitle3);
                    cell112.CellStyle = styleCellTitle3;
                }

                // The ratio column sits right after the last header column and is merged down rows
                // 1–2 under a fixed label. Row 2 also gets a styled cell so the merged area's
                // lower border is drawn.
                if (IsHasQarterSum)
                {
                    CellRangeAddress region14 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                    sheet.AddMergedRegion(region14);

                    ICellStyle styleCellTitle30 = workbook.CreateCellStyle();
                    styleCellTitle30.Alignment = HorizontalAlignment.Center;
                    styleCellTitle30.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle30.BorderLeft = BorderStyle.Thin;
                    styleCellTitle30.BorderRight = BorderStyle.Thin;
                    styleCellTitle30.BorderTop = BorderStyle.Thin;
                    styleCellTitle30.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle30 = workbook.CreateFont();
                    fontTitle30.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle30.SetFont(fontTitle30);

                    ICell cell11 = rowTitle11.CreateCell(1 + arr2.Length);
                    cell11.SetCellValue("占比");
                    cell11.CellStyle = styleCellTitle30;

                    ICell cell12 = rowTitle12.CreateCell(1 + arr2.Length);
                    cell12.CellStyle = styleCellTitle30;
                }

                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        CellRangeAddress region15 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                        sheet.AddMergedRegion(region15);
                    }
                }
                if (IsHasQarterSum)
                {
                    for (int i = 0; i < arr3.Length; i++)
                    {
                        string[] str = arr3[i].Split(new char[] { ',' });
                        {
                            CellRangeAddress region17 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                            sheet.AddMergedRegion(region17);
                        }
                    }
                }

                ICellStyle styleCellTitle4 = workbook.CreateCellStyle();
                styleCellTitle4.Alignment = HorizontalAlignment.Center;
                styleCellTitle4.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle4.BorderLeft = BorderStyle.Thin;
                styleCellTitle4.BorderRight = BorderStyle.Thin;
                styleCellTitle4.BorderTop = BorderStyle.Thin;
                styleCellTitle4.BorderBottom = BorderStyle.Thin;
                IFont fontTitle4 = workbook.CreateFont();
                fontTitle4.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle4.SetFont(fontTitle4);

                // Right-aligned, vertically centred, bordered style used for every sheet-1 data
                // cell, created once for all rows.
                ICellStyle styleCellTitle5 = workbook.CreateCellStyle();
                styleCellTitle5.Alignment = HorizontalAlignment.Right;
                styleCellTitle5.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle5.BorderLeft = BorderStyle.Thin;
                styleCellTitle5.BorderRight = BorderStyle.Thin;
                styleCellTitle5.BorderTop = BorderStyle.Thin;
                styleCellTitle5.BorderBottom = BorderStyle.Thin;

                // One row per arr3 entry at row 4 + i. Column 0 takes str[0] and column 1 + j
                // takes str[1 + j], so each entry must split into at least arr2.Length + 1 values,
                // or arr2.Length + 2 when the ratio column is on.
                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    IRow row = sheet.CreateRow(4 + i);

                    ICell cell = row.CreateCell(0);
                    cell.SetCellValue(str[0]);
                    cell.CellStyle = styleCellTitle5;
                    arrMaxLength[0] = cell.StringCellValue.Length;
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        ICell cell1 = row.CreateCell(1 + j);
                        cell1.SetCellValue(str[1 + j]);
                        cell1.CellStyle = styleCellTitle5;
                        arrMaxLength[1 + j] = str[1 + j].Length;
                    }
                    if (IsHasQarterSum)
                    {
                        // The ratio cell takes the value one past the last header column,
                        // str[arr2.Length + 1], and stores it as text like the other cells.
                        ICell cell2 = row.CreateCell(1 + arr2.Length);
                        cell2.SetCellValue(string.Format("{0:0.00%}", str[arr2.Length + 1]));
                        cell2.CellStyle = styleCellTitle5;
                        arrMaxLength[arr2.Length + 1] = str[arr2.Length + 1].Length;
                    }
                    // After a row is written, its lengths for column 0, each header column and the
                    // ratio column are compared against the width slots.
                    arrMaxLength[0] = str[0].Length > arrMaxLength[0] ? str[0].Length : arrMaxLength[0];
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        arrMaxLength[1 + j] = str[1 + j].Length > arrMaxLength[1 + j] ? str[1 + j].Length : arrMaxLength[1 + j];
                    }
                    if (IsHasQarterSum)
                    {
                        arrMaxLength[1 + arr2.Length] = str[1 + arr2.Length].Length > arrMaxLength[1 + arr2.Length] ? str[1 + arr2.Length].Length : arrMaxLength[1 + arr2.Length];
                    }
                }

                // The bottom row sits at 4 + arr3.Length, right after the last data row, with arr1
                // item i in column i. Example: 3 data entries put data in rows 4–6 and the bottom
                // row at 7. Its lengths also raise the width slots, and since the slots are four
                // longer than arr1, this loop stays in range.
                ICellStyle styleCellTitle6 = workbook.CreateCellStyle();
                styleCellTitle6.Alignment = HorizontalAlignment.Right;
                styleCellTitle6.BorderLeft = BorderStyle.Thin;
                styleCellTitle6.BorderRight = BorderStyle.Thin;
                styleCellTitle6.BorderTop = BorderStyle.Thin;
                styleCellTitle6.BorderBottom = BorderStyle.Thin;
                IRow rowTitleSum = sheet.CreateRow(4 + arr3.Length);
                for (int i = 0; i < arr1.Length; i++)
                {
                    ICell cell = rowTitleSum.CreateCell(i);
                    cell.SetCellValue(arr1[i]);
                    cell.CellStyle = styleCellTitle6;
                    arrMaxLength[i] = arr1[i].Length > arrMaxLength[i] ? arr1[i].Length : arrMaxLength[i];
                }
                // The ratio column gets a bordered cell in the bottom row so the table's outline
                // continues under it.
                if (IsHasQarterSum)
                {
                    ICell cell = rowTitleSum.CreateCell(1 + arr2.Length);
                    cell.CellStyle = styleCellTitle6;
                }


                // Sets widths on all arr1.Length + 4 columns, so trailing columns past the data
                // also receive a width.
                for (int i = 0; i < arrMaxLength.Length; i++)
                {
                    sheet.SetColumnWidth(i, (arrMaxLength[i] + 1) * 256);
                }

                #endregion
            }
            else if (type == ReportType.ChatArea || type == ReportType.ChatDay || type == ReportType.ChatSource
                || type == ReportType.ChatTime || type == ReportType.ChatDepartment || type == ReportType.ChatTalkPage)
            {
                // Chat types (ChatArea, ChatDay, ChatSource, ChatTime, ChatDepartment,
                // ChatTalkPage). Records have the same roles as in the flux branch, but there is
                // one sheet only, a different column-0 header label, and width slots sized by arr1
                // itself.
                string[] arr1 = arrRecord[0].Split(new char[] { ',' });
                string[] arr2 = arrRecord[1].Split(new char[] { ',' });
                string[] arr3 = arrRecord[2].Split(new char[] { ',' });
                string[] arr4 = arrRecord[3].Split(new char[] { ',' });


                IHeaderFooter footer = sheet.Footer;
                footer.Right = "生成时间:" + DateTime.Now.ToString(DateUtilSimple.DATE_FORMAT);
                footer.Left = strTime + System.Reflection.MethodInfo.GetCurrentMethod().Name;

                #region sheet1

                // The title merge spans exactly arr1.Length columns, 0 to arr1.Length − 1, with no
                // extra columns as in the flux layout.
                CellRangeAddress region11 = new CellRangeAddress(0, 0, 0, arr1.Length - 1);
                sheet.AddMergedRegion(region11);

                IRow rowTitle1 = sheet.CreateRow(0);
                rowTitle1.HeightInPoints = 25;
                ICell cellTitle1 = rowTitle1.CreateCell(0);
                cellTitle1.SetCellValue(strTime + arr4[0]);
                ICellStyle styleCellTitle1 = workbook.CreateCellStyle();
                IFont fontTitle1 = workbook.CreateFont();
                fontTitle1.FontHeightInPoints = 16;
                fontTitle1.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle1.SetFont(fontTitle1);
                cellTitle1.CellStyle = styleCellTitle1;

                CellRangeAddress region12 = new CellRangeAddress(1, 2, 0, 0);
                sheet.AddMergedRegion(region12);

                IRow rowTitle11 = sheet.CreateRow(1);
                IRow rowTitle12 = sheet.CreateRow(2);
                ICell cellTitle11 = rowTitle11.CreateCell(0);
                // Column 0's header label differs from the flux layout. The cell is still merged
                // down rows 1–2 with the same bordered bold style.
                cellTitle11.SetCellValue("时间");
                ICellStyle styleCellTitle2 = workbook.CreateCellStyle();
                styleCellTitle2.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle2.BorderLeft = BorderStyle.Thin;
                styleCellTitle2.BorderRight = BorderStyle.Thin;
                styleCellTitle2.BorderTop = BorderStyle.Thin;
                styleCellTitle2.BorderBottom = BorderStyle.Thin;
                IFont fontTitle2 = workbook.CreateFont();
                fontTitle2.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle2.SetFont(fontTitle2);
                cellTitle11.CellStyle = styleCellTitle2;

                for (int i = 0; i < arr2.Length; i++)
                {
                    CellRangeAddress region13 = new CellRangeAddress(1, 2, 1 + i, 1 + i);
                    sheet.AddMergedRegion(region13);

                    ICell cell112 = rowTitle11.CreateCell(1 + i);
                    cell112.SetCellValue(arr2[i]);
                    ICellStyle styleCellTitle3 = workbook.CreateCellStyle();
                    styleCellTitle3.Alignment = HorizontalAlignment.Center;
                    styleCellTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellTitle3.BorderRight = BorderStyle.Thin;
                    styleCellTitle3.BorderTop = BorderStyle.Thin;
                    styleCellTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle3 = workbook.CreateFont();
                    fontTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle3.SetFont(fontTitle3);
                    cell112.CellStyle = styleCellTitle3;
                }

                // Within this branch only ChatArea and ChatSource reach this block, because the
                // flag is set for no other chat type.
                if (IsHasQarterSum)
                {
                    CellRangeAddress region14 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                    sheet.AddMergedRegion(region14);

                    ICellStyle styleCellTitle30 = workbook.CreateCellStyle();
                    styleCellTitle30.Alignment = HorizontalAlignment.Center;
                    styleCellTitle30.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle30.BorderLeft = BorderStyle.Thin;
                    styleCellTitle30.BorderRight = BorderStyle.Thin;
                    styleCellTitle30.BorderTop = BorderStyle.Thin;
                    styleCellTitle30.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle30 = workbook.CreateFont();
                    fontTitle30.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle30.SetFont(fontTitle30);

                    ICell cell11 = rowTitle11.CreateCell(1 + arr2.Length);
                    cell11.SetCellValue("占比");
                    cell11.CellStyle = styleCellTitle30;

                    ICell cell12 = rowTitle12.CreateCell(1 + arr2.Length);
                    cell12.CellStyle = styleCellTitle30;
                }

                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        CellRangeAddress region15 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                        sheet.AddMergedRegion(region15);
                    }
                }

                if (IsHasQarterSum)
                {
                    for (int i = 0; i < arr3.Length; i++)
                    {
                        string[] str = arr3[i].Split(new char[] { ',' });
                        {
                            CellRangeAddress region17 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                            sheet.AddMergedRegion(region17);
                        }
                    }
                }

                ICellStyle styleCellTitle4 = workbook.CreateCellStyle();
                styleCellTitle4.Alignment = HorizontalAlignment.Center;
                styleCellTitle4.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle4.BorderLeft = BorderStyle.Thin;
                styleCellTitle4.BorderRight = BorderStyle.Thin;
                styleCellTitle4.BorderTop = BorderStyle.Thin;
                styleCellTitle4.BorderBottom = BorderStyle.Thin;
                IFont fontTitle4 = workbook.CreateFont();
                fontTitle4.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle4.SetFont(fontTitle4);

                ICellStyle styleCellTitle5 = workbook.CreateCellStyle();
                styleCellTitle5.Alignment = HorizontalAlignment.Right;
                styleCellTitle5.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle5.BorderLeft = BorderStyle.Thin;
                styleCellTitle5.BorderRight = BorderStyle.Thin;
                styleCellTitle5.BorderTop = BorderStyle.Thin;
                styleCellTitle5.BorderBottom = BorderStyle.Thin;

                // Sized to arr1.Length, unlike the flux branch. Every slot index written below,
                // including the ratio slot 1 + arr2.Length, must be under arr1.Length. So arr1
                // needs at least arr2.Length + 2 items with the ratio column and arr2.Length + 1
                // without. Example: 3 headers plus ratio require 5 arr1 items.
                int[] arrMaxLength = new int[arr1.Length];
                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    // Data rows start at row 4 and row 3 stays empty, the same placement as sheet
                    // 1 of the flux layout.
                    IRow row = sheet.CreateRow(4 + i);

                    ICell cell = row.CreateCell(0);
                    cell.SetCellValue(str[0]);
                    cell.CellStyle = styleCellTitle5;
                    arrMaxLength[0] = cell.StringCellValue.Length;
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        ICell cell1 = row.CreateCell(1 + j);
                        cell1.SetCellValue(str[1 + j]);
                        cell1.CellStyle = styleCellTitle5;
                        arrMaxLength[1 + j] = str[1 + j].Length;
                    }

                    if (IsHasQarterSum)
                    {
                        ICell cell2 = row.CreateCell(1 + arr2.Length);
                        cell2.SetCellValue(string.Format("{0:0.00%}", str[arr2.Length + 1]));
                        cell2.CellStyle = styleCellTitle5;
                        arrMaxLength[arr2.Length + 1] = str[arr2.Length + 1].Length;
                    }

                    arrMaxLength[0] = str[0].Length > arrMaxLength[0] ? str[0].Length : arrMaxLength[0];
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        arrMaxLength[1 + j] = str[1 + j].Length > arrMaxLength[1 + j] ? str[1 + j].Length : arrMaxLength[1 + j];
                    }
                    if (IsHasQarterSum)
                    {
                        arrMaxLength[1 + arr2.Length] = str[1 + arr2.Length].Length > arrMaxLength[1 + arr2.Length] ? str[1 + arr2.Length].Length : arrMaxLength[1 + arr2.Length];
                    }
                }

                ICellStyle styleCellTitle6 = workbook.CreateCellStyle();
                styleCellTitle6.Alignment = HorizontalAlignment.Right;
                styleCellTitle6.BorderLeft = BorderStyle.Thin;
                styleCellTitle6.BorderRight = BorderStyle.Thin;
                styleCellTitle6.BorderTop = BorderStyle.Thin;
                styleCellTitle6.BorderBottom = BorderStyle.Thin;
                // The bottom row follows the last data row at 4 + arr3.Length and holds arr1 item
                // i in column i.
                IRow rowTitleSum = sheet.CreateRow(4 + arr3.Length);
                for (int i = 0; i < arr1.Length; i++)
                {
                    ICell cell = rowTitleSum.CreateCell(i);
                    cell.SetCellValue(arr1[i]);
                    cell.CellStyle = styleCellTitle6;
                    arrMaxLength[i] = arr1[i].Length > arrMaxLength[i] ? arr1[i].Length : arrMaxLength[i];
                }
                if (IsHasQarterSum)
                {
                    ICell cell = rowTitleSum.CreateCell(1 + arr2.Length);
                    cell.CellStyle = styleCellTitle6;
                }


                // Widths cover only the arr1.Length columns, so the ratio column gets a computed
                // width only when it falls inside that range, which the sizing rule above already
                // requires.
                for (int i = 0; i < arr1.Length; i++)
                {
                    sheet.SetColumnWidth(i, (arrMaxLength[i] + 1) * 256);
                }

                #endregion
            }
            else if (type == ReportType.IntegratedArea || type == ReportType.IntegratedDay || type == ReportType.IntegratedDepartment
                || type == ReportType.IntegratedDomain || type == ReportType.IntegratedSource || type == ReportType.IntegratedTime)
            {
                // Integrated types (IntegratedArea, IntegratedDay, IntegratedDepartment,
                // IntegratedDomain, IntegratedSource, IntegratedTime) use the same single-sheet
                // layout as the chat branch. Only IntegratedArea and IntegratedSource get the
                // ratio column.
                string[] arr1 = arrRecord[0].Split(new char[] { ',' });
                string[] arr2 = arrRecord[1].Split(new char[] { ',' });
                string[] arr3 = arrRecord[2].Split(new char[] { ',' });
                string[] arr4 = arrRecord[3].Split(new char[] { ',' });


                IHeaderFooter footer = sheet.Footer;
                footer.Right = "生成时间:" + DateTime.Now.ToString(DateUtilSimple.DATE_FORMAT);
                footer.Left = strTime + System.Reflection.MethodInfo.GetCurrentMethod().Name;

                #region sheet1

                // The title spans arr1.Length columns, as in the chat layout.
                CellRangeAddress region11 = new CellRangeAddress(0, 0, 0, arr1.Length - 1);
                sheet.AddMergedRegion(region11);

                IRow rowTitle1 = sheet.CreateRow(0);
                rowTitle1.HeightInPoints = 25;
                ICell cellTitle1 = rowTitle1.CreateCell(0);
                cellTitle1.SetCellValue(strTime + arr4[0]);
                ICellStyle styleCellTitle1 = workbook.CreateCellStyle();
                IFont fontTitle1 = workbook.CreateFont();
                fontTitle1.FontHeightInPoints = 16;
                fontTitle1.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle1.SetFont(fontTitle1);
                cellTitle1.CellStyle = styleCellTitle1;

                CellRangeAddress region12 = new CellRangeAddress(1, 2, 0, 0);
                sheet.AddMergedRegion(region12);

                IRow rowTitle11 = sheet.CreateRow(1);
                IRow rowTitle12 = sheet.CreateRow(2);
                ICell cellTitle11 = rowTitle11.CreateCell(0);
                cellTitle11.SetCellValue("时间");
                ICellStyle styleCellTitle2 = workbook.CreateCellStyle();
                styleCellTitle2.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle2.BorderLeft = BorderStyle.Thin;
                styleCellTitle2.BorderRight = BorderStyle.Thin;
                styleCellTitle2.BorderTop = BorderStyle.Thin;
                styleCellTitle2.BorderBottom = BorderStyle.Thin;
                IFont fontTitle2 = workbook.CreateFont();
                fontTitle2.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle2.SetFont(fontTitle2);
                cellTitle11.CellStyle = styleCellTitle2;

                for (int i = 0; i < arr2.Length; i++)
                {
                    CellRangeAddress region13 = new CellRangeAddress(1, 2, 1 + i, 1 + i);
                    sheet.AddMergedRegion(region13);

                    ICell cell112 = rowTitle11.CreateCell(1 + i);
                    cell112.SetCellValue(arr2[i]);
                    ICellStyle styleCellTitle3 = workbook.CreateCellStyle();
                    styleCellTitle3.Alignment = HorizontalAlignment.Center;
                    styleCellTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellTitle3.BorderRight = BorderStyle.Thin;
                    styleCellTitle3.BorderTop = BorderStyle.Thin;
                    styleCellTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle3 = workbook.CreateFont();
                    fontTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle3.SetFont(fontTitle3);
                    cell112.CellStyle = styleCellTitle3;
                }

                if (IsHasQarterSum)
                {
                    CellRangeAddress region14 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                    sheet.AddMergedRegion(region14);

                    ICellStyle styleCellTitle30 = workbook.CreateCellStyle();
                    styleCellTitle30.Alignment = HorizontalAlignment.Center;
                    styleCellTitle30.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle30.BorderLeft = BorderStyle.Thin;
                    styleCellTitle30.BorderRight = BorderStyle.Thin;
                    styleCellTitle30.BorderTop = BorderStyle.Thin;
                    styleCellTitle30.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle30 = workbook.CreateFont();
                    fontTitle30.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle30.SetFont(fontTitle30);

                    ICell cell11 = rowTitle11.CreateCell(1 + arr2.Length);
                    cell11.SetCellValue("占比");
                    cell11.CellStyle = styleCellTitle30;

                    ICell cell12 = rowTitle12.CreateCell(1 + arr2.Length);
                    cell12.CellStyle = styleCellTitle30;
                }

                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        CellRangeAddress region15 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                        sheet.AddMergedRegion(region15);
                    }
                }

                if (IsHasQarterSum)
                {
                    for (int i = 0; i < arr3.Length; i++)
                    {
                        string[] str = arr3[i].Split(new char[] { ',' });
                        {
                            CellRangeAddress region17 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                            sheet.AddMergedRegion(region17);
                        }
                    }
                }

                ICellStyle styleCellTitle4 = workbook.CreateCellStyle();
                styleCellTitle4.Alignment = HorizontalAlignment.Center;
                styleCellTitle4.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle4.BorderLeft = BorderStyle.Thin;
                styleCellTitle4.BorderRight = BorderStyle.Thin;
                styleCellTitle4.BorderTop = BorderStyle.Thin;
                styleCellTitle4.BorderBottom = BorderStyle.Thin;
                IFont fontTitle4 = workbook.CreateFont();
                fontTitle4.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle4.SetFont(fontTitle4);

                ICellStyle styleCellTitle5 = workbook.CreateCellStyle();
                styleCellTitle5.Alignment = HorizontalAlignment.Right;
                styleCellTitle5.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle5.BorderLeft = BorderStyle.Thin;
                styleCellTitle5.BorderRight = BorderStyle.Thin;
                styleCellTitle5.BorderTop = BorderStyle.Thin;
                styleCellTitle5.BorderBottom = BorderStyle.Thin;

                // Same sizing rule as the chat branch: arr1 must be longer than every column index
                // written, including 1 + arr2.Length when the ratio column is on.
                int[] arrMaxLength = new int[arr1.Length];
                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    IRow row = sheet.CreateRow(4 + i);

                    ICell cell = row.CreateCell(0);
                    cell.SetCellValue(str[0]);
                    cell.CellStyle = styleCellTitle5;
                    arrMaxLength[0] = cell.StringCellValue.Length;
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        ICell cell1 = row.CreateCell(1 + j);
                        cell1.SetCellValue(str[1 + j]);
                        cell1.CellStyle = styleCellTitle5;
                        arrMaxLength[1 + j] = str[1 + j].Length;
                    }

                    if (IsHasQarterSum)
                    {
                        ICell cell2 = row.CreateCell(1 + arr2.Length);
                        cell2.SetCellValue(string.Format("{0:0.00%}", str[arr2.Length + 1]));
                        cell2.CellStyle = styleCellTitle5;
                        arrMaxLength[arr2.Length + 1] = str[arr2.Length + 1].Length;
                    }

                    arrMaxLength[0] = str[0].Length > arrMaxLength[0] ? str[0].Length : arrMaxLength[0];
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        arrMaxLength[1 + j] = str[1 + j].Length > arrMaxLength[1 + j] ? str[1 + j].Length : arrMaxLength[1 + j];
                    }
                    if (IsHasQarterSum)
                    {
                        arrMaxLength[1 + arr2.Length] = str[1 + arr2.Length].Length > arrMaxLength[1 + arr2.Length] ? str[1 + arr2.Length].Length : arrMaxLength[1 + arr2.Length];
                    }
                }

                ICellStyle styleCellTitle6 = workbook.CreateCellStyle();
                styleCellTitle6.Alignment = HorizontalAlignment.Right;
                styleCellTitle6.BorderLeft = BorderStyle.Thin;
                styleCellTitle6.BorderRight = BorderStyle.Thin;
                styleCellTitle6.BorderTop = BorderStyle.Thin;
                styleCellTitle6.BorderBottom = BorderStyle.Thin;
                // The bottom row follows the data rows directly and carries arr1 values left to
                // right.
                IRow rowTitleSum = sheet.CreateRow(4 + arr3.Length);
                for (int i = 0; i < arr1.Length; i++)
                {
                    ICell cell = rowTitleSum.CreateCell(i);
                    cell.SetCellValue(arr1[i]);
                    cell.CellStyle = styleCellTitle6;
                    arrMaxLength[i] = arr1[i].Length > arrMaxLength[i] ? arr1[i].Length : arrMaxLength[i];
                }
                if (IsHasQarterSum)
                {
                    ICell cell = rowTitleSum.CreateCell(1 + arr2.Length);
                    cell.CellStyle = styleCellTitle6;
                }


                for (int i = 0; i < arr1.Length; i++)
                {
                    sheet.SetColumnWidth(i, (arrMaxLength[i] + 1) * 256);
                }

                #endregion
            }
            else if (type == ReportType.KeywordAnalysis)
            {
                // KeywordAnalysis has one header row and no merged header rows, no bottom row and
                // no ratio column. The column count comes from arr2.Length, and data starts right
                // under the header.
                string[] arr1 = arrRecord[0].Split(new char[] { ',' });
                string[] arr2 = arrRecord[1].Split(new char[] { ',' });
                string[] arr3 = arrRecord[2].Split(new char[] { ',' });
                string[] arr4 = arrRecord[3].Split(new char[] { ',' });

                #region sheet1

                IHeaderFooter footer = sheet.Footer;
                footer.Right = "生成时间:" + DateTime.Now.ToString(DateUtilSimple.DATE_FORMAT);
                footer.Left = strTime + System.Reflection.MethodInfo.GetCurrentMethod().Name;


                // The title is merged across arr2.Length columns, 0 to arr2.Length − 1.
                CellRangeAddress region11 = new CellRangeAddress(0, 0, 0, arr2.Length - 1);
                sheet.AddMergedRegion(region11);

                IRow rowTitle1 = sheet.CreateRow(0);
                rowTitle1.HeightInPoints = 25;
                ICell cellTitle1 = rowTitle1.CreateCell(0);
                cellTitle1.SetCellValue(strTime + arr4[0]);
                ICellStyle styleCellTitle1 = workbook.CreateCellStyle();
                IFont fontTitle1 = workbook.CreateFont();
                fontTitle1.FontHeightInPoints = 16;
                fontTitle1.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle1.SetFont(fontTitle1);
                cellTitle1.CellStyle = styleCellTitle1;

                // The header cells are built across row 0, the same row that holds the title, each
                // with a bordered style and a new bold font.
                for (int i = 0; i < arr2.Length; i++)
                {
                    ICell cell112 = rowTitle1.CreateCell(i);
                    ICellStyle styleCellTitle3 = workbook.CreateCellStyle();
                    styleCellTitle3.Alignment = HorizontalAlignment.Center;
                    styleCellTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellTitle3.BorderRight = BorderStyle.Thin;
                    styleCellTitle3.BorderTop = BorderStyle.Thin;
                    styleCellTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle3 = workbook.CreateFont();
                    fontTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle3.SetFont(fontTitle3);
                    cell112.CellStyle = styleCellTitle3;

                    if (i == 0)
                    {
                        cell112.SetCellValue("");
                    }
                    else
                    {
                        // Header text is rich text split at its first space. Characters from index
                        // 1 up to the space get the bold header font, and characters after the
                        // space get the 16pt title font. Example: for "ab cd" the space is at 2,
                        // so range [1,2) is bold and [3,5) uses the 16pt font.
                        IRichTextString rts = new NPOI.XSSF.UserModel.XSSFRichTextString(arr2[i]);
                        rts.ApplyFont(1, arr2[i].IndexOf(" "), fontTitle3);
                        rts.ApplyFont(arr2[i].IndexOf(" ") + 1, arr2[i].Length, fontTitle1);

                        cell112.SetCellValue(rts);
                    }
                }

                ICellStyle styleCellTitle5 = workbook.CreateCellStyle();
                styleCellTitle5.Alignment = HorizontalAlignment.Right;
                styleCellTitle5.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle5.BorderLeft = BorderStyle.Thin;
                styleCellTitle5.BorderRight = BorderStyle.Thin;
                styleCellTitle5.BorderTop = BorderStyle.Thin;
                styleCellTitle5.BorderBottom = BorderStyle.Thin;

                // One width slot per header column, filled from the data rows only.
                int[] arrMaxLength = new int[arr2.Length];
                for (int i = 0; i < arr3.Length; i++)
                {
                    // Entries containing a newline are skipped. The row index stays 1 + i, so each
                    // skipped entry leaves an empty row where it would have been. Every other
                    // entry must split into at least arr2.Length values.
                    if (arr3[i].Contains('\n'))
                    {
                        continue;
                    }
                    string[] str = arr3[i].Split(new char[] { ',' });
                    IRow row = sheet.CreateRow(1 + i);

                    for (int j = 0; j < arr2.Length; j++)
                    {
                        ICell cell1 = row.CreateCell(j);
                        cell1.SetCellValue(str[j]);
                        cell1.CellStyle = styleCellTitle5;
                        arrMaxLength[j] = str[j].Length;
                    }

                    for (int j = 0; j < arr2.Length; j++)
                    {
                        arrMaxLength[j] = str[j].Length > arrMaxLength[j] ? str[j].Length : arrMaxLength[j];
                    }
                }

                // Widths cover the arr2.Length header columns using the same (length + 1) * 256
                // rule.
                for (int i = 0; i < arr2.Length; i++)
                {
                    sheet.SetColumnWidth(i, (arrMaxLength[i] + 1) * 256);
                }

                #endregion
            }
            else if (ReportType.OperatorQuality == type)
            {
                // OperatorQuality follows the chat layout, but with its own column-0 header label
                // and never a ratio column, whatever the flag says.
                string[] arr1 = arrRecord[0].Split(new char[] { ',' });
                string[] arr2 = arrRecord[1].Split(new char[] { ',' });
                string[] arr3 = arrRecord[2].Split(new char[] { ',' });
                string[] arr4 = arrRecord[3].Split(new char[] { ',' });


                IHeaderFooter footer = sheet.Footer;
                footer.Right = "生成时间:" + DateTime.Now.ToString(DateUtilSimple.DATE_FORMAT);
                footer.Left = strTime + System.Reflection.MethodInfo.GetCurrentMethod().Name;

                #region sheet1

                // The title spans arr1.Length columns, 0 to arr1.Length − 1.
                CellRangeAddress region11 = new CellRangeAddress(0, 0, 0, arr1.Length - 1);
                sheet.AddMergedRegion(region11);

                IRow rowTitle1 = sheet.CreateRow(0);
                rowTitle1.HeightInPoints = 25;
                ICell cellTitle1 = rowTitle1.CreateCell(0);
                cellTitle1.SetCellValue(strTime + arr4[0]);
                ICellStyle styleCellTitle1 = workbook.CreateCellStyle();
                IFont fontTitle1 = workbook.CreateFont();
                fontTitle1.FontHeightInPoints = 16;
                fontTitle1.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle1.SetFont(fontTitle1);
                cellTitle1.CellStyle = styleCellTitle1;

                CellRangeAddress region12 = new CellRangeAddress(1, 2, 0, 0);
                sheet.AddMergedRegion(region12);

                IRow rowTitle11 = sheet.CreateRow(1);
                IRow rowTitle12 = sheet.CreateRow(2);
                ICell cellTitle11 = rowTitle11.CreateCell(0);
                cellTitle11.SetCellValue("操作答案");
                ICellStyle styleCellTitle2 = workbook.CreateCellStyle();
                styleCellTitle2.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle2.BorderLeft = BorderStyle.Thin;
                styleCellTitle2.BorderRight = BorderStyle.Thin;
                styleCellTitle2.BorderTop = BorderStyle.Thin;
                styleCellTitle2.BorderBottom = BorderStyle.Thin;
                IFont fontTitle2 = workbook.CreateFont();
                fontTitle2.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle2.SetFont(fontTitle2);
                cellTitle11.CellStyle = styleCellTitle2;

                for (int i = 0; i < arr2.Length; i++)
                {
                    CellRangeAddress region13 = new CellRangeAddress(1, 2, 1 + i, 1 + i);
                    sheet.AddMergedRegion(region13);

                    ICell cell112 = rowTitle11.CreateCell(1 + i);
                    cell112.SetCellValue(arr2[i]);
                    ICellStyle styleCellTitle3 = workbook.CreateCellStyle();
                    styleCellTitle3.Alignment = HorizontalAlignment.Center;
                    styleCellTitle3.VerticalAlignment = VerticalAlignment.Center;
                    styleCellTitle3.BorderLeft = BorderStyle.Thin;
                    styleCellTitle3.BorderRight = BorderStyle.Thin;
                    styleCellTitle3.BorderTop = BorderStyle.Thin;
                    styleCellTitle3.BorderBottom = BorderStyle.Thin;
                    IFont fontTitle3 = workbook.CreateFont();
                    fontTitle3.Boldweight = (short)FontBoldWeight.Bold;
                    styleCellTitle3.SetFont(fontTitle3);
                    cell112.CellStyle = styleCellTitle3;
                }

                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        CellRangeAddress region15 = new CellRangeAddress(1, 2, 1 + arr2.Length, 1 + arr2.Length);
                        sheet.AddMergedRegion(region15);
                    }
                }

                ICellStyle styleCellTitle4 = workbook.CreateCellStyle();
                styleCellTitle4.Alignment = HorizontalAlignment.Center;
                styleCellTitle4.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle4.BorderLeft = BorderStyle.Thin;
                styleCellTitle4.BorderRight = BorderStyle.Thin;
                styleCellTitle4.BorderTop = BorderStyle.Thin;
                styleCellTitle4.BorderBottom = BorderStyle.Thin;
                IFont fontTitle4 = workbook.CreateFont();
                fontTitle4.Boldweight = (short)FontBoldWeight.Bold;
                styleCellTitle4.SetFont(fontTitle4);

                ICellStyle styleCellTitle5 = workbook.CreateCellStyle();
                styleCellTitle5.Alignment = HorizontalAlignment.Right;
                styleCellTitle5.VerticalAlignment = VerticalAlignment.Center;
                styleCellTitle5.BorderLeft = BorderStyle.Thin;
                styleCellTitle5.BorderRight = BorderStyle.Thin;
                styleCellTitle5.BorderTop = BorderStyle.Thin;
                styleCellTitle5.BorderBottom = BorderStyle.Thin;

                // Sized by arr1. Data columns reach index arr2.Length, so arr1 needs at least
                // arr2.Length + 1 items for the slot writes to stay in range.
                int[] arrMaxLength = new int[arr1.Length];
                for (int i = 0; i < arr3.Length; i++)
                {
                    string[] str = arr3[i].Split(new char[] { ',' });
                    IRow row = sheet.CreateRow(4 + i);

                    ICell cell = row.CreateCell(0);
                    cell.SetCellValue(str[0]);
                    cell.CellStyle = styleCellTitle5;
                    arrMaxLength[0] = cell.StringCellValue.Length;
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        ICell cell1 = row.CreateCell(1 + j);
                        cell1.SetCellValue(str[1 + j]);
                        cell1.CellStyle = styleCellTitle5;
                        arrMaxLength[1 + j] = str[1 + j].Length;
                    }

                    arrMaxLength[0] = str[0].Length > arrMaxLength[0] ? str[0].Length : arrMaxLength[0];
                    for (int j = 0; j < arr2.Length; j++)
                    {
                        arrMaxLength[1 + j] = str[1 + j].Length > arrMaxLength[1 + j] ? str[1 + j].Length : arrMaxLength[1 + j];
                    }
                }

                ICellStyle styleCellTitle6 = workbook.CreateCellStyle();
                styleCellTitle6.Alignment = HorizontalAlignment.Right;
                styleCellTitle6.BorderLeft = BorderStyle.Thin;
                styleCellTitle6.BorderRight = BorderStyle.Thin;
                styleCellTitle6.BorderTop = BorderStyle.Thin;
                styleCellTitle6.BorderBottom = BorderStyle.Thin;
                // The bottom row sits at 4 + arr3.Length, directly after the data rows.
                IRow rowTitleSum = sheet.CreateRow(4 + arr3.Length);
                for (int i = 0; i < arr1.Length; i++)
                {
                    ICell cell = rowTitleSum.CreateCell(i);
                    cell.SetCellValue(arr1[i]);
                    cell.CellStyle = styleCellTitle6;
                    arrMaxLength[i] = arr1[i].Length > arrMaxLength[i] ? arr1[i].Length : arrMaxLength[i];
                }


                // Widths for each of the arr1.Length slots, with unraised slots giving one
                // character width.
                for (int i = 0; i < arrMaxLength.Length; i++)
                {
                    sheet.SetColumnWidth(i, (arrMaxLength[i] + 1) * 256);
                }

                #endregion
            }


            // The cast holds because workbook was created as an XSSFWorkbook above. Write
            // serialises every sheet, including sheet 2 when the flux branch made one, into the
            // stream, and ToArray copies exactly the bytes written.
            NPOI.XSSF.UserModel.XSSFWorkbook hssfworkbook = (NPOI.XSSF.UserModel.XSSFWorkbook)workbook;
            MemoryStream ms = new MemoryStream();
            hssfworkbook.Write(ms);
            result = ms.ToArray();


            return result;
        }
    }
}
