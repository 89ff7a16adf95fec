/*
 * Builds an Excel workbook in memory from a delimited text payload and returns its bytes, or null
 * when the payload or the report shape is unusable. CreateXLS splits the payload into records and
 * fields, then picks a sheet title for the report type. It then lays out one of several headers: a
 * flat one-row header, grouped two-row headers for chat and operator reports, or a keyword layout
 * that drops each data row's first field. Every layout puts a merged banner at row 0 and sizes
 * columns from the GBK byte length of the widest text. Data rows follow the header, and the
 * serialized stream buffer is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Net.HtmlUI;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using ReportType = LRAnalysis.Code.ReportModel.ReportType;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// The payload is a list of records separated by character 27, and each record is split
        /// into fields by character 8. Record 0 describes the header and the remaining records are
        /// data. strTitle is put in front of the sheet title in the banner row. Returns null when
        /// the payload is blank, holds only separators, or the report type and header shape yield
        /// no title.
        /// </summary>
        private byte[] CreateXLS(ReportType ReportType1, string strParams, string strTitle)
        {
            byte[] filecontent = null;
            // Blank or whitespace-only payloads return null before any workbook is built.
            if (strParams == null || strParams.Trim().Length == 0)
            {
                return null;
            }

            // Both separators are single control characters built from one byte each. Bytes below
            // 128 decode in UTF-8 to the same code point, so fieldSeparator is U+0008 and
            // rowSeparator is U+001B.
            byte[] separatorBytes = new byte[1];
            separatorBytes[0] = 8;
            string fieldSeparator = Encoding.UTF8.GetString(separatorBytes);
            separatorBytes[0] = 27;
            string rowSeparator = Encoding.UTF8.GetString(separatorBytes);
            // RemoveEmptyEntries drops empty records, such as those made by two adjacent row
            // separators or a trailing one. The field splits below keep empty fields, so column
            // positions stay aligned.
            string[] paramslog = strParams.Split(rowSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // A payload made only of row separators ends up here with no records.
            if (paramslog.Length == 0)
            {
                return null;
            }

            string headTitle = "";
            // valueRows collects data rows while the flat and grouped layouts measure widths, and
            // is written out after the header is built.
            var valueRows = new List<List<string>>();
            string[] headTitleSDate;
            string[] headTitle1;
            string[] items;
            // Each report type maps to a sheet title. Types not listed leave headTitle empty,
            // which makes the method return null at the check after the switch.
            switch (ReportType1)
            {
                case ReportType.FluxDomain:
                    headTitle = DecryptString(2696);
                    break;
                case ReportType.FluxSource:
                    headTitle = DecryptString(2672);
                    break;
                case ReportType.IntegratedDomain:
                    headTitle = DecryptString(3000);
                    break;
                // For grouped-header reports, record 0 holds two fields: comma-separated group
                // titles, then comma-separated item titles. The title is set only when both lists
                // are long enough, so a short header produces a null result. Record 0 must contain
                // a field separator, because headTitleSDate[1] is read unconditionally.
                case ReportType.OperatorInNew:
                    // 导出的表头对应的数据
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    // Operator grouped reports need at least 4 group titles and 6 item titles. For
                    // example, "a,b,c,d" with "1,2,3,4,5,6" passes, while only five items leaves
                    // headTitle empty.
                    if (headTitle1.Length >= 4 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2950);
                    }
                    break;
                case ReportType.VoiceDomain:
                    headTitle = DecryptString(3302);
                    break;
                // Same two-field header check as OperatorInNew, with the same minimums of 4 group
                // titles and 6 items.
                case ReportType.OperatorTalkMark: //按话务员统计-通话标签统计
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 4 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2894);
                    }
                    break;
                case ReportType.OperatorTalkEvaluate: //按话务员统计-通话评价统计
                    headTitle = DecryptString(2868);
                    break;
                // Chat reports require at least 6 group titles, and the chat layout below reads
                // headTitle1[0] through headTitle1[5].
                case ReportType.ChatArea:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2768);
                    }
                    break;
                case ReportType.FluxDay:
                    headTitle = DecryptString(3086);
                    break;
                case ReportType.IntegratedDepartment:
                    headTitle = DecryptString(3024);
                    break;
                case ReportType.FluxArea:
                    headTitle = DecryptString(2720);
                    break;
                case ReportType.FluxTime:
                    headTitle = DecryptString(3110);
                    break;
                case ReportType.IntegratedDay:
                    headTitle = DecryptString(3182);
                    break;
                case ReportType.VoiceTime:
                    headTitle = DecryptString(3254);
                    break;
                case ReportType.ChatTime:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(3158);
                    }
                    break;
                case ReportType.ChatDay:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(3134);
                    }
                    break;
                case ReportType.VoiceSource:
                    headTitle = DecryptString(3278);
                    break;
                case ReportType.KeywordAnalysis: //敏感词分析
                    headTitle = DecryptString(3072);
                    break;
                case ReportType.IntegratedTime:
                    headTitle = DecryptString(3206);
                    break;
                case ReportType.VoiceDay:
                    headTitle = DecryptString(3230);
                    break;
                case ReportType.ChatSource:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2744);
                    }
                    break;
                // Same header check as OperatorInNew; OperatorFirstNew and OperatorInNew share one
                // layout below.
                case ReportType.OperatorFirstNew:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 4 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2924);
                    }
                    break;
                // ChatTalkPage and ChatDepartment pass the same DecryptString argument as
                // ChatArea, so these sheets share one title.
                case ReportType.ChatTalkPage:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2768);
                    }
                    break;
                case ReportType.OperatorQuality:
                    headTitle = DecryptString(2842);
                    break;
                case ReportType.IntegratedSource:
                    headTitle = DecryptString(2976);
                    break;
                case ReportType.ChatDepartment:
                    headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                    headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                    items = headTitleSDate[1].Split(new char[] { ',' });
                    if (headTitle1.Length >= 6 && items.Length >= 6)
                    {
                        headTitle = DecryptString(2768);
                    }
                    break;
                case ReportType.IntegratedArea:
                    headTitle = DecryptString(3048);
                    break;
            }

            // A whitespace-only title also counts as missing.
            if (headTitle.Trim().Length == 0)
            {
                return null;
            }
            // XSSFWorkbook writes the Office Open XML (.xlsx) format, and the sheet is named after
            // the selected title.
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(headTitle);

            // Code page 936 is GBK, where ASCII characters take one byte and Chinese characters
            // take two. The byte count therefore approximates display width in character units:
            // "总计" measures 4, while "Total" measures 5.
            Encoding gbk = Encoding.GetEncoding(936);
            // bMultiHead decides where data starts. Grouped layouts start data at row 3 (banner,
            // group row, item row), and the others start at row 2 (banner, header row).
            bool bMultiHead = false;
            // keywordCount is set only by the keyword branch, and is later used to check each
            // keyword data row's field count.
            int keywordCount = 0;

            if (ReportType1 == ReportType.FluxSource || ReportType1 == ReportType.FluxDomain || ReportType1 == ReportType.FluxArea
                || ReportType1 == ReportType.OperatorQuality || ReportType1 == ReportType.OperatorTalkEvaluate
                || ReportType1 == ReportType.IntegratedSource || ReportType1 == ReportType.IntegratedDomain
                || ReportType1 == ReportType.IntegratedDepartment || ReportType1 == ReportType.IntegratedArea
                || ReportType1 == ReportType.FluxDay || ReportType1 == ReportType.FluxTime
                || ReportType1 == ReportType.IntegratedDay || ReportType1 == ReportType.IntegratedTime
                || ReportType1 == ReportType.VoiceDay || ReportType1 == ReportType.VoiceTime
                || ReportType1 == ReportType.VoiceDomain || ReportType1 == ReportType.VoiceSource)
            {
                // Flat layout: record 0's fields are the column headers and each later record is
                // one row. Widths start at the header byte lengths and grow to the widest value in
                // any accepted row.
                List<string> titles = paramslog[0].Split(fieldSeparator.ToCharArray()).ToList();
                var columnWidths = new int[titles.Count];
                for (int j = 0; j < titles.Count; j++)
                {
                    columnWidths[j] = gbk.GetBytes(titles[j]).Length;
                }
                if (paramslog.Length > 1)
                {
                    for (int i = 1; i < paramslog.Length; i++)
                    {
                        List<string> StringItems = paramslog[i].Split(fieldSeparator.ToCharArray()).ToList();
                        // Rows whose field count differs from the header are skipped for both
                        // width and output. For example, with 5 headers, a 4-field row is dropped.
                        if (StringItems.Count != titles.Count)
                        {
                            continue;
                        }
                        for (int j = 0; j < StringItems.Count; j++)
                        {
                            int width = gbk.GetBytes(StringItems[j]).Length;
                            if (width > columnWidths[j])
                            {
                                columnWidths[j] = width;
                            }
                        }
                        valueRows.Add(StringItems);
                    }
                }

                // Row 0 is the banner: strTitle plus the sheet title, 25 points high, in a 16pt
                // bold centered font.
                var pvRow = sheet.CreateRow(0);
                pvRow.HeightInPoints = 25;
                pvRow.CreateCell(0).SetCellValue(strTitle + headTitle);
                var pvStyle = workbook.CreateCellStyle();
                pvStyle.Alignment = HorizontalAlignment.Center;
                pvStyle.VerticalAlignment = VerticalAlignment.Center;
                pvStyle.BorderTop = BorderStyle.Thin;
                pvStyle.BorderBottom = BorderStyle.Thin;
                pvStyle.BorderLeft = BorderStyle.Thin;
                pvStyle.BorderRight = BorderStyle.Thin;
                var pvFont = workbook.CreateFont();
                pvFont.FontHeightInPoints = 16;
                // 700 is the bold weight on the font weight scale, where 400 is normal.
                pvFont.Boldweight = 700;
                pvFont.FontName = DecryptString(5850);
                pvStyle.SetFont(pvFont);
                pvRow.GetCell(0).CellStyle = pvStyle;
                // The merge spans columns 0 through titles.Count - 1, so 5 headers merge A1:E1.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));

                // Row 1 holds one header cell per title and also sets each column's width.
                var headRow = sheet.CreateRow(1);
                var headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                var headFont = workbook.CreateFont();
                headFont.FontHeightInPoints = 10;
                headFont.Boldweight = 700;
                headFont.FontName = DecryptString(5850);
                headStyle.SetFont(headFont);
                for (int j = 0; j < titles.Count; j++)
                {
                    // Header text is passed through DecodeUnicode, while data values are later
                    // written as they are.
                    headRow.CreateCell(j).SetCellValue(DecodeUnicode(titles[j]));
                    headRow.GetCell(j).CellStyle = headStyle;
                    // Example: a header of 8 GBK bytes gives (8 + 1) * 256 = 2304, about nine
                    // characters wide, which includes one character of padding.
                    sheet.SetColumnWidth(j, (columnWidths[j] + 1) * 256);	//NPOI中字符的宽度是根据1/256个字符宽度计算的
                }
            }
            else if (ReportType1 == ReportType.ChatSource || ReportType1 == ReportType.ChatTalkPage
                || ReportType1 == ReportType.ChatArea || ReportType1 == ReportType.ChatDepartment
                || ReportType1 == ReportType.ChatDay || ReportType1 == ReportType.ChatTime)
            {
                // Chat layout: the four leading columns span rows 1-2. Item columns from column 4
                // onward are grouped under group titles in row 1, with the item titles in row 2.
                bMultiHead = true;
                // 导出的表头对应的数据
                headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                items = headTitleSDate[1].Split(new char[] { ',' });
                // The column count is the 4 leading columns plus one per item, so 9 items gives 13
                // columns, indices 0-12.
                var columnWidths = new int[items.Length + 4];
                for (int j = 0; j < items.Length + 4; j++)
                {
                    if (j < 4)
                    {
                        // Leading widths come from the first four group titles, and item widths
                        // are stored from column 4 onward.
                        columnWidths[j] = gbk.GetBytes(headTitle1[j]).Length;
                    }
                    else
                    {
                        columnWidths[j] = gbk.GetBytes(items[j - 4]).Length;
                    }
                }
                if (paramslog.Length > 1)
                {
                    for (int i = 1; i < paramslog.Length; i++)
                    {
                        // Chat data rows are not filtered by field count. Each row must have at
                        // most items.Length + 4 fields, because field j indexes columnWidths[j].
                        List<string> StringItems = paramslog[i].Split(fieldSeparator.ToCharArray()).ToList();
                        for (int j = 0; j < StringItems.Count; j++)
                        {
                            int width = gbk.GetBytes(StringItems[j]).Length;
                            if (width > columnWidths[j])
                            {
                                columnWidths[j] = width;
                            }
                        }
                        valueRows.Add(StringItems);
                    }
                }

                // The banner is built the same way as in the flat layout and merged across every
                // item column.
                var pvRow = sheet.CreateRow(0);
                pvRow.HeightInPoints = 25;
                pvRow.CreateCell(0).SetCellValue(strTitle + headTitle);
                var pvStyle = workbook.CreateCellStyle();
                pvStyle.Alignment = HorizontalAlignment.Center;
                pvStyle.VerticalAlignment = VerticalAlignment.Center;
                pvStyle.BorderTop = BorderStyle.Thin;
                pvStyle.BorderBottom = BorderStyle.Thin;
                pvStyle.BorderLeft = BorderStyle.Thin;
                pvStyle.BorderRight = BorderStyle.Thin;
                var pvFont = workbook.CreateFont();
                pvFont.FontHeightInPoints = 16;
                pvFont.Boldweight = 700;
                pvFont.FontName = DecryptString(5850);
                pvStyle.SetFont(pvFont);
                pvRow.GetCell(0).CellStyle = pvStyle;
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                // Columns 0-3 are merged vertically across rows 1-2, so the leading titles span
                // both header rows.
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                // The first two groups each cover three item columns: 4-6 under headTitle1[4], and
                // 7-9 under headTitle1[5].
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                // A seventh group title spans from column 10 to the last item column. With 9 items
                // that is 10 + (9 - 7) = 12, the last of columns 0-12.
                if (headTitle1.Length > 6)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (items.Length - 7)));
                }

                var headRow = sheet.CreateRow(1);
                var headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                var headFont = workbook.CreateFont();
                headFont.FontHeightInPoints = 10;
                headFont.Boldweight = 700;
                headFont.FontName = DecryptString(5850);
                headStyle.SetFont(headFont);
                // The leading titles go in row 1 only; the cells under them in row 2 are empty
                // placeholders covered by the vertical merges.
                for (int j = 0; j < 4; j++)
                {
                    headRow.CreateCell(j).SetCellValue(headTitle1[j]);
                    headRow.GetCell(j).CellStyle = headStyle;
                    sheet.SetColumnWidth(j, (columnWidths[j] + 1) * 256);
                }
                headRow.CreateCell(4).SetCellValue(headTitle1[4]);
                headRow.GetCell(4).CellStyle = headStyle;
                // Empty cells inside merged ranges still get the bordered style, so the border is
                // drawn across the whole merged area and not only its first cell.
                headRow.CreateCell(5);
                headRow.GetCell(5).CellStyle = headStyle;
                headRow.CreateCell(6);
                headRow.GetCell(6).CellStyle = headStyle;
                headRow.CreateCell(7).SetCellValue(headTitle1[5]);
                headRow.GetCell(7).CellStyle = headStyle;
                headRow.CreateCell(8);
                headRow.GetCell(8).CellStyle = headStyle;
                headRow.CreateCell(9);
                headRow.GetCell(9).CellStyle = headStyle;
                if (headTitle1.Length > 6)
                {
                    headRow.CreateCell(10).SetCellValue(headTitle1[6]);
                    headRow.GetCell(10).CellStyle = headStyle;
                    // The extra empty cells fill the rest of the seventh group's span. With 9
                    // items, cells 11 and 12 are created.
                    if (items.Length > 7)
                    {
                        for (int j = 0; j < items.Length - 7; j++)
                        {
                            headRow.CreateCell(11 + j);
                            headRow.GetCell(11 + j).CellStyle = headStyle;
                        }
                    }
                }

                // Row 2 carries the item titles, and its first four cells are empty styled cells
                // under the vertical merges.
                var itemRow = sheet.CreateRow(2);
                for (int j = 0; j < 4; j++)
                {
                    itemRow.CreateCell(j);
                    itemRow.GetCell(j).CellStyle = headStyle;
                }
                for (int j = 0; j < items.Length; j++)
                {
                    int column = j + 4;
                    itemRow.CreateCell(column).SetCellValue(items[j]);
                    itemRow.GetCell(column).CellStyle = headStyle;
                    // Only item columns get a width here; the leading columns were sized in the
                    // row 1 loop.
                    sheet.SetColumnWidth(column, (columnWidths[column] + 1) * 256);
                }
            }
            else if (ReportType1 == ReportType.OperatorTalkMark)
            {
                // Talk-mark layout: two leading columns span rows 1-2, and item columns start at
                // column 2.
                bMultiHead = true;
                headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                items = headTitleSDate[1].Split(new char[] { ',' });
                // For example, 9 items gives 11 columns, indices 0-10.
                var columnWidths = new int[items.Length + 2];
                for (int j = 0; j < items.Length + 2; j++)
                {
                    if (j < 2)
                    {
                        columnWidths[j] = gbk.GetBytes(headTitle1[j]).Length;
                    }
                    else
                    {
                        columnWidths[j] = gbk.GetBytes(items[j - 2]).Length;
                    }
                }
                if (paramslog.Length > 1)
                {
                    for (int i = 1; i < paramslog.Length; i++)
                    {
                        // As in the chat layout, rows are not length-checked, and a row may have
                        // at most items.Length + 2 fields.
                        List<string> StringItems = paramslog[i].Split(fieldSeparator.ToCharArray()).ToList();
                        for (int j = 0; j < StringItems.Count; j++)
                        {
                            int width = gbk.GetBytes(StringItems[j]).Length;
                            if (width > columnWidths[j])
                            {
                                columnWidths[j] = width;
                            }
                        }
                        valueRows.Add(StringItems);
                    }
                }

                var pvRow = sheet.CreateRow(0);
                pvRow.HeightInPoints = 25;
                pvRow.CreateCell(0).SetCellValue(strTitle + headTitle);
                var pvStyle = workbook.CreateCellStyle();
                pvStyle.Alignment = HorizontalAlignment.Center;
                pvStyle.BorderTop = BorderStyle.Thin;
                pvStyle.BorderBottom = BorderStyle.Thin;
                pvStyle.BorderLeft = BorderStyle.Thin;
                pvStyle.BorderRight = BorderStyle.Thin;
                var pvFont = workbook.CreateFont();
                pvFont.FontHeightInPoints = 16;
                pvFont.Boldweight = 700;
                pvFont.FontName = DecryptString(5850);
                pvStyle.SetFont(pvFont);
                pvRow.GetCell(0).CellStyle = pvStyle;
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                // The first two groups cover columns 2-4 under headTitle1[2] and 5-7 under
                // headTitle1[3], three items each.
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                // A fifth group title spans from column 8 to 8 + (items.Length - 7). With 9 items
                // that is column 10, which is items.Length + 1, the last item column.
                if (headTitle1.Length > 4)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (items.Length - 7)));
                }

                var headRow = sheet.CreateRow(1);
                var headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                var headFont = workbook.CreateFont();
                headFont.FontHeightInPoints = 10;
                headFont.Boldweight = 700;
                headFont.FontName = DecryptString(5850);
                headStyle.SetFont(headFont);
                // Only the two leading columns get widths in row 1; item columns are sized when
                // row 2 is written.
                headRow.CreateCell(0).SetCellValue(headTitle1[0]);
                headRow.GetCell(0).CellStyle = headStyle;
                sheet.SetColumnWidth(0, (columnWidths[0] + 1) * 256);
                headRow.CreateCell(1).SetCellValue(headTitle1[1]);
                headRow.GetCell(1).CellStyle = headStyle;
                sheet.SetColumnWidth(1, (columnWidths[1] + 1) * 256);
                headRow.CreateCell(2).SetCellValue(headTitle1[2]);
                headRow.GetCell(2).CellStyle = headStyle;
                headRow.CreateCell(3);
                headRow.GetCell(3).CellStyle = headStyle;
                headRow.CreateCell(4);
                headRow.GetCell(4).CellStyle = headStyle;
                headRow.CreateCell(5).SetCellValue(headTitle1[3]);
                headRow.GetCell(5).CellStyle = headStyle;
                headRow.CreateCell(6);
                headRow.GetCell(6).CellStyle = headStyle;
                headRow.CreateCell(7);
                headRow.GetCell(7).CellStyle = headStyle;
                if (headTitle1.Length > 4)
                {
                    headRow.CreateCell(8).SetCellValue(headTitle1[4]);
                    headRow.GetCell(8).CellStyle = headStyle;
                    if (items.Length > 7)
                    {
                        for (int j = 0; j < items.Length - 7; j++)
                        {
                            headRow.CreateCell(9 + j);
                            headRow.GetCell(9 + j).CellStyle = headStyle;
                        }
                    }
                }

                var itemRow = sheet.CreateRow(2);
                for (int j = 0; j < 4; j++)
                {
                    itemRow.CreateCell(j);
                    itemRow.GetCell(j).CellStyle = headStyle;
                }
                // Item titles start at column 2, so items[j] sits in column j + 2 and takes its
                // width from columnWidths[j + 2].
                for (int j = 0; j < items.Length; j++)
                {
                    int column = j + 2;
                    itemRow.CreateCell(column).SetCellValue(items[j]);
                    itemRow.GetCell(column).CellStyle = headStyle;
                    sheet.SetColumnWidth(column, (columnWidths[column] + 1) * 256);
                }
            }
            else if (ReportType1 == ReportType.OperatorFirstNew || ReportType1 == ReportType.OperatorInNew)
            {
                // Operator first/in layout: two leading columns span rows 1-2, followed by fixed
                // groups over columns 2-4, column 5 alone, and columns 6-9. The last merge reaches
                // column 9, which matches 8 items at 2 + 8 - 1.
                bMultiHead = true;
                headTitleSDate = paramslog[0].Split(fieldSeparator.ToCharArray());
                headTitle1 = headTitleSDate[0].Split(new char[] { ',' });
                items = headTitleSDate[1].Split(new char[] { ',' });
                // For example, 8 items gives 10 columns, indices 0-9.
                var columnWidths = new int[items.Length + 2];
                for (int j = 0; j < items.Length + 2; j++)
                {
                    if (j < 2)
                    {
                        columnWidths[j] = gbk.GetBytes(headTitle1[j]).Length;
                    }
                    else
                    {
                        columnWidths[j] = gbk.GetBytes(items[j - 2]).Length;
                    }
                }
                if (paramslog.Length > 1)
                {
                    for (int i = 1; i < paramslog.Length; i++)
                    {
                        // Rows are not length-checked; a row may have at most items.Length + 2
                        // fields.
                        List<string> StringItems = paramslog[i].Split(fieldSeparator.ToCharArray()).ToList();
                        for (int j = 0; j < StringItems.Count; j++)
                        {
                            int width = gbk.GetBytes(StringItems[j]).Length;
                            if (width > columnWidths[j])
                            {
                                columnWidths[j] = width;
                            }
                        }
                        valueRows.Add(StringItems);
                    }
                }

                var pvRow = sheet.CreateRow(0);
                pvRow.HeightInPoints = 25;
                pvRow.CreateCell(0).SetCellValue(strTitle + headTitle);
                var pvStyle = workbook.CreateCellStyle();
                pvStyle.Alignment = HorizontalAlignment.Center;
                pvStyle.VerticalAlignment = VerticalAlignment.Center;
                pvStyle.BorderTop = BorderStyle.Thin;
                pvStyle.BorderBottom = BorderStyle.Thin;
                pvStyle.BorderLeft = BorderStyle.Thin;
                pvStyle.BorderRight = BorderStyle.Thin;
                var pvFont = workbook.CreateFont();
                pvFont.FontHeightInPoints = 16;
                pvFont.Boldweight = 700;
                pvFont.FontName = DecryptString(5850);
                pvStyle.SetFont(pvFont);
                pvRow.GetCell(0).CellStyle = pvStyle;
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                sheet.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                var headRow = sheet.CreateRow(1);
                var headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                var headFont = workbook.CreateFont();
                headFont.FontHeightInPoints = 10;
                headFont.Boldweight = 700;
                headFont.FontName = DecryptString(5850);
                headStyle.SetFont(headFont);
                headRow.CreateCell(0).SetCellValue(headTitle1[0]);
                headRow.GetCell(0).CellStyle = headStyle;
                sheet.SetColumnWidth(0, (columnWidths[0] + 1) * 256);
                headRow.CreateCell(1).SetCellValue(headTitle1[1]);
                headRow.GetCell(1).CellStyle = headStyle;
                sheet.SetColumnWidth(1, (columnWidths[1] + 1) * 256);
                headRow.CreateCell(2).SetCellValue(headTitle1[2]);
                headRow.GetCell(2).CellStyle = headStyle;
                headRow.CreateCell(3);
                headRow.GetCell(3).CellStyle = headStyle;
                headRow.CreateCell(4);
                headRow.GetCell(4).CellStyle = headStyle;
                headRow.CreateCell(5).SetCellValue(headTitle1[3]);
                headRow.GetCell(5).CellStyle = headStyle;
                // headTitle1[4] labels the group over columns 6-9, and its cells 7-9 are empty
                // styled fillers.
                headRow.CreateCell(6).SetCellValue(headTitle1[4]);
                headRow.GetCell(6).CellStyle = headStyle;
                headRow.CreateCell(7);
                headRow.GetCell(7).CellStyle = headStyle;
                headRow.CreateCell(8);
                headRow.GetCell(8).CellStyle = headStyle;
                headRow.CreateCell(9);
                headRow.GetCell(9).CellStyle = headStyle;

                var itemRow = sheet.CreateRow(2);
                for (int j = 0; j < 4; j++)
                {
                    itemRow.CreateCell(j);
                    itemRow.GetCell(j).CellStyle = headStyle;
                }
                // Item titles start at column 2, just as the widths were stored.
                for (int j = 0; j < items.Length; j++)
                {
                    int column = j + 2;
                    itemRow.CreateCell(column).SetCellValue(items[j]);
                    itemRow.GetCell(column).CellStyle = headStyle;
                    sheet.SetColumnWidth(column, (columnWidths[column] + 1) * 256);
                }
            }
            else if (ReportType1 == ReportType.KeywordAnalysis)
            {
                // Keyword layout: record 0's fields are the column headers. Data rows are written
                // later straight from paramslog, not through valueRows.
                List<string> titles = paramslog[0].Split(fieldSeparator.ToCharArray()).ToList();
                var columnWidths = new int[titles.Count];
                for (int j = 0; j < titles.Count; j++)
                {
                    columnWidths[j] = gbk.GetBytes(titles[j]).Length;
                }
                // Each keyword data row must carry one more field than the header count; that
                // extra field is the leading one, which is not written.
                keywordCount = titles.Count;

                var pvRow = sheet.CreateRow(0);
                pvRow.HeightInPoints = 25;
                pvRow.CreateCell(0).SetCellValue(strTitle + headTitle);
                var pvStyle = workbook.CreateCellStyle();
                pvStyle.Alignment = HorizontalAlignment.Center;
                pvStyle.VerticalAlignment = VerticalAlignment.Center;
                pvStyle.BorderTop = BorderStyle.Thin;
                pvStyle.BorderBottom = BorderStyle.Thin;
                pvStyle.BorderLeft = BorderStyle.Thin;
                pvStyle.BorderRight = BorderStyle.Thin;
                var pvFont = workbook.CreateFont();
                pvFont.FontHeightInPoints = 16;
                pvFont.Boldweight = 700;
                pvFont.FontName = DecryptString(5850);
                pvStyle.SetFont(pvFont);
                pvRow.GetCell(0).CellStyle = pvStyle;
                // These filler cells give the merged banner its border, covering columns 1 through
                // Length - 2.
                for (int j = 1; j < columnWidths.Length - 1; j++)
                {
                    pvRow.CreateCell(j);
                    pvRow.GetCell(j).CellStyle = pvStyle;
                }
                // With 4 headers, the banner is merged over columns 0-3.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnWidths.Length - 1));

                var headRow = sheet.CreateRow(1);
                var headStyle = workbook.CreateCellStyle();
                headStyle.Alignment = HorizontalAlignment.Center;
                headStyle.BorderTop = BorderStyle.Thin;
                headStyle.BorderBottom = BorderStyle.Thin;
                headStyle.BorderLeft = BorderStyle.Thin;
                headStyle.BorderRight = BorderStyle.Thin;
                var headFont = workbook.CreateFont();
                headFont.FontHeightInPoints = 10;
                headFont.Boldweight = 700;
                headFont.FontName = DecryptString(5850);
                headStyle.SetFont(headFont);
                for (int j = 0; j < titles.Count; j++)
                {
                    // Headers pass through DecodeUnicode, as in the flat layout, and each column
                    // width comes from the header's byte length only.
                    headRow.CreateCell(j).SetCellValue(DecodeUnicode(titles[j]));
                    headRow.GetCell(j).CellStyle = headStyle;
                    sheet.SetColumnWidth(j, (columnWidths[j] + 1) * 256);
                }
            }

            // 统计数据
            var cellStyle = workbook.CreateCellStyle();
            // A single data style is shared by every data cell: thin borders and a 10pt regular
            // font.
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            var cellFont = workbook.CreateFont();
            cellFont.FontHeightInPoints = 10;
            cellFont.FontName = DecryptString(5850);
            cellStyle.SetFont(cellFont);
            if (ReportType1 == ReportType.KeywordAnalysis)
            {
                if (paramslog.Length > 1)
                {
                    // rowIndex counts only accepted rows, so skipped rows leave no gaps. Because
                    // bMultiHead stays false here, the first accepted row lands on row 2.
                    int rowIndex = 0;
                    for (int i = 1; i < paramslog.Length; i++)
                    {
                        List<string> StringItems = paramslog[i].Split(fieldSeparator.ToCharArray()).ToList();
                        // For example, with 3 headers a row needs 4 fields. Fields 1-3 fill
                        // columns 0-2, and field 0 is not written.
                        if (StringItems.Count != keywordCount + 1)
                        {
                            continue;
                        }
                        var row = sheet.CreateRow(rowIndex + (bMultiHead ? 3 : 2));
                        for (int j = 1; j < StringItems.Count; j++)
                        {
                            row.CreateCell(j - 1).SetCellValue(StringItems[j]);
                            row.GetCell(j - 1).CellStyle = cellStyle;
                        }
                        rowIndex++;
                    }
                }
            }
            else
            {
                // The other layouts write the rows collected while building the header. With only
                // the header record, valueRows is empty and the sheet has a header but no data.
                for (int i = 0; i < valueRows.Count; i++)
                {
                    // Data starts below the header: row 3 for grouped layouts and row 2 for the
                    // flat layout.
                    var row = sheet.CreateRow(i + (bMultiHead ? 3 : 2));
                    for (int j = 0; j < valueRows[i].Count; j++)
                    {
                        // Values are written as strings, so numbers in the payload become text
                        // cells.
                        row.CreateCell(j).SetCellValue(valueRows[i][j]);
                        row.GetCell(j).CellStyle = cellStyle;
                    }
                }
            }

            // The workbook is written into memory, and GetBuffer hands back the stream's own array
            // without copying it.
            using (var ms = new MemoryStream())
            {
                workbook.Write(ms);
                filecontent = ms.GetBuffer();
            }
            return filecontent;
        }
    }
}
