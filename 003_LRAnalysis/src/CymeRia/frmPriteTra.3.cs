/*
 * Converts a delimited text report into an Excel (xlsx) workbook in memory with NPOI and returns
 * the file bytes. GetExcelByte splits the input into rows and fields and picks a sheet title from
 * the report type. It then builds a title row, one or two header rows and body rows through local
 * helpers that share the workbook, sheet, GBK encoding and collected rows. Chat and operator
 * reports get a grouped two-row header with merged cells, keyword analysis drops the first field
 * of each data row, and other types use a flat header. Each column's width follows the longest GBK
 * byte length seen in that column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Net.HtmlUI;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using ReportType = CymeRia.Code.ReportModel.ReportType;

namespace CymeRia
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Font name set on every style that CreateStyle builds, for the title, the headers and the
        /// body cells.
        /// </summary>
        private const string ExcelFontName = "Arial";

        #region  导出EXCEL的方法
        /// <summary>
        /// The JIT is told never to inline this method, so it always keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetExcelByte(ReportType type, string strData, string strTime)
        {
            // Holds the finished xlsx bytes; it stays null until the workbook has been written out
            // at the end.
            byte[] @do = null;
            // Null, empty or whitespace-only input returns null rather than an empty workbook.
            if (strData == null || strData.Trim().Length == 0)
            {
                return null;
            }

            // This report type is built by a separate method and skips all the parsing below.
            if (type == ReportType.BaiduQualityDetail)
            {
                return GetBaiduQualityDetailExcelByte(strData, strTime);
            }

            //行分隔符与字段分隔符
            string zyche = "\u001b";
            // Rows are separated by the ESC character and fields by backspace. Empty rows are
            // dropped, so doubled row separators never produce blank rows.
            char[] strSplit = "\b".ToCharArray();
            string[] varDataRow = strData.Split(zyche.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Input made only of row separators leaves no rows, so there is nothing to export.
            if (varDataRow.Length == 0)
            {
                return null;
            }

            //表头前两组字段的项数是否足够
            bool HeadFits(int firstMin, int secondMin)
            {
                // Row 0 is the header row. Its first field is a comma list of top-level group
                // labels and its second field is a comma list of sub-column labels. This helper
                // checks both counts before the grouped layouts below index into them.
                string[] heads = varDataRow[0].Split(strSplit);
                string[] first = heads[0].Split(',');
                string[] second = heads[1].Split(',');
                return first.Length >= firstMin && second.Length >= secondMin;
            }

            // The title stays empty for any type not matched below, or when a grouped report's
            // header is too short, and that leads to a null return.
            string strTitle = "";
            switch (type)
            {
                case ReportType.FluxSource:
                    strTitle = "流量报表导出-访问来源";
                    break;
                case ReportType.FluxDomain:
                    strTitle = "流量报表导出-访问域名";
                    break;
                case ReportType.FluxArea:
                    strTitle = "流量报表导出-地域";
                    break;
                case ReportType.ChatSource:
                    // Chat layouts read headTop[0..5] and headSub, so they need at least six top
                    // labels and six sub labels.
                    if (HeadFits(6, 6))
                    {
                        strTitle = "在线报表导出-访问来源";
                    }
                    break;
                case ReportType.ChatTalkPage:
                case ReportType.ChatArea:
                case ReportType.ChatDepartment:
                    if (HeadFits(6, 6))
                    {
                        strTitle = "在线报表导出";
                    }
                    break;
                case ReportType.OperatorQuality:
                    strTitle = "客服帐户质检报表导出";
                    break;
                case ReportType.OperatorTalkEvaluate:
                    strTitle = "客服帐户接待评价报表导出";
                    break;
                case ReportType.OperatorTalkMark:
                    // The operator layouts need four top labels but still require six sub labels,
                    // which fill the two three-column groups.
                    if (HeadFits(4, 6))
                    {
                        strTitle = "客服帐户接待账号分析";
                    }
                    break;
                case ReportType.OperatorFirstNew:
                    if (HeadFits(4, 6))
                    {
                        strTitle = "客服帐户首次应答率报表导出";
                    }
                    break;
                case ReportType.OperatorInNew:
                    if (HeadFits(4, 6))
                    {
                        strTitle = "客服帐户进线率报表导出";
                    }
                    break;
                case ReportType.IntegratedSource:
                    strTitle = "综合报表导出-访问来源";
                    break;
                case ReportType.IntegratedDomain:
                    strTitle = "综合报表导出-访问域名";
                    break;
                case ReportType.IntegratedDepartment:
                    strTitle = "综合报表导出-接待组";
                    break;
                case ReportType.IntegratedArea:
                    strTitle = "综合报表导出-地域";
                    break;
                case ReportType.KeywordAnalysis:
                    strTitle = "热词分析导出";
                    break;
                case ReportType.FluxDay:
                    strTitle = "流量报表导出-天汇总";
                    break;
                case ReportType.FluxTime:
                    strTitle = "流量报表导出-时间段";
                    break;
                case ReportType.ChatDay:
                    if (HeadFits(6, 6))
                    {
                        strTitle = "在线报表导出-天汇总";
                    }
                    break;
                case ReportType.ChatTime:
                    if (HeadFits(6, 6))
                    {
                        strTitle = "在线报表导出-时间段";
                    }
                    break;
                case ReportType.IntegratedDay:
                    strTitle = "综合报表导出-天汇总";
                    break;
                case ReportType.IntegratedTime:
                    strTitle = "报表导出-时间段";
                    break;
                case ReportType.VoiceTime:
                    strTitle = "质检报表导出-时间段";
                    break;
                case ReportType.VoiceDay:
                    strTitle = "质检报表导出-天汇总";
                    break;
                case ReportType.VoiceSource:
                    strTitle = "质检报表导出-访问来源";
                    break;
                case ReportType.VoiceDomain:
                    strTitle = "质检报表导出-访问域名";
                    break;
                case ReportType.BaiduQualityDay:
                    strTitle = "客服质量考核日数据导出";
                    break;
                case ReportType.BaiduQualityAccount:
                    strTitle = "客服质量考核客服帐户报表导出";
                    break;
                case ReportType.BaiduQualityArea:
                    strTitle = "客服质量考核地域导出";
                    break;
                case ReportType.BaiduQualityOperatorFirst:
                    strTitle = "客服质量考核首次应答率报表导出";
                    break;
                case ReportType.BaiduQualityAllOperator:
                    strTitle = "客服质量考核所有客服接待量及评价人数报表导出";
                    break;
            }

            // An empty title is the signal for an unsupported type or a malformed header, so no
            // workbook is made.
            if (strTitle.Trim().Length == 0)
            {
                return null;
            }

            //声明EXECL对象类型
            IWorkbook wk = new XSSFWorkbook();
            // The sheet is named after the report title.
            ISheet hs = wk.CreateSheet(strTitle);
            // Code page 936 is GBK, where a Chinese character counts 2 bytes and an ASCII
            // character counts 1. Byte counts therefore serve as display widths: "访问来源" gives 8
            // while "abcd" gives 4.
            Encoding gbk = Encoding.GetEncoding(936);
            // Filled by ReadRows and written after the headers; the keyword branch does not use it
            // and reads its rows in its own loop.
            List<List<string>> lRows = new List<List<string>>();
            // Set by the grouped layouts, which use rows 1 and 2 for headers, so their data starts
            // one row lower.
            bool twoHeadRows = false;
            // Number of keyword header columns; data rows must carry exactly one more field than
            // this.
            int keywordCount = 0;

            // Every call makes a new style and a new font. Bold styles are also centered
            // horizontally, and every style gets thin borders on all four sides.
            ICellStyle CreateStyle(short fontHeight, bool bold)
            {
                ICellStyle style = wk.CreateCellStyle();
                if (bold)
                {
                    style.Alignment = HorizontalAlignment.Center;    //居中
                }

                style.BorderTop = BorderStyle.Thin;    //细实线
                style.BorderBottom = BorderStyle.Thin;
                style.BorderLeft = BorderStyle.Thin;
                style.BorderRight = BorderStyle.Thin;
                IFont font = wk.CreateFont();
                font.FontHeightInPoints = fontHeight;
                if (bold)
                {
                    font.Boldweight = (short)FontBoldWeight.Bold;
                }

                font.FontName = ExcelFontName;
                style.SetFont(font);
                return style;
            }

            void SetWidth(int column, int byteLength)
            {
                // NPOI widths are in 1/256ths of a character, and one character of padding is
                // added. A byte length of 10 gives (10 + 1) * 256 = 2816.
                hs.SetColumnWidth(column, (byteLength + 1) * 256);
            }

            //第一行为数据日期和标题
            ICellStyle WriteTitle(int columnCount)
            {
                // Row 0 holds the time prefix followed by the title, merged across every column so
                // it spans the table.
                IRow titleRow = hs.CreateRow(0);
                titleRow.HeightInPoints = 25f;
                ICell titleCell = titleRow.CreateCell(0);
                titleCell.SetCellValue(strTime + strTitle);
                ICellStyle titleStyle = CreateStyle(16, true);
                titleStyle.VerticalAlignment = VerticalAlignment.Center;
                titleCell.CellStyle = titleStyle;
                hs.AddMergedRegion(new CellRangeAddress(0, 0, 0, columnCount - 1));
                return titleStyle;
            }

            //读取数据行并计算列宽
            void ReadRows(int[] widths, int requiredCount)
            {
                // Starts at 1 to skip the header row. A requiredCount of -1 keeps every row; any
                // other value drops rows whose field count differs. Each kept field can widen its
                // column.
                for (int j = 1; j < varDataRow.Length; j++)
                {
                    List<string> row = varDataRow[j].Split(strSplit).ToList();
                    if (requiredCount >= 0 && row.Count != requiredCount)
                    {
                        continue;
                    }

                    for (int k = 0; k < row.Count; k++)
                    {
                        widths[k] = Math.Max(widths[k], gbk.GetByteCount(row[k]));
                    }

                    lRows.Add(row);
                }
            }

            // Header labels always go in row 1. Null entries become styled empty cells under a
            // merged range, so the merged block's borders are drawn across them.
            IRow WriteHead(string[] values, ICellStyle style)
            {
                IRow headRow = hs.CreateRow(1);
                for (int j = 0; j < values.Length; j++)
                {
                    ICell cell = headRow.CreateCell(j);
                    if (values[j] != null)
                    {
                        cell.SetCellValue(values[j]);
                    }

                    cell.CellStyle = style;
                }

                return headRow;
            }

            // Row 2 holds the sub-labels. Its first four cells get only the style, so header cells
            // merged down from row 1 keep their borders. Sub-labels start at offset, and each one
            // sets its own column width.
            void WriteSubHead(string[] headSub, int offset, ICellStyle style, int[] widths)
            {
                IRow subRow = hs.CreateRow(2);
                for (int j = 0; j < 4; j++)
                {
                    subRow.CreateCell(j).CellStyle = style;
                }

                for (int j = 0; j < headSub.Length; j++)
                {
                    ICell cell = subRow.CreateCell(j + offset);
                    cell.SetCellValue(headSub[j]);
                    cell.CellStyle = style;
                    SetWidth(j + offset, widths[j + offset]);
                }
            }

            // The six chat types share one grouped layout.
            bool isChat = type == ReportType.ChatSource || type == ReportType.ChatTalkPage || type == ReportType.ChatArea
                || type == ReportType.ChatDepartment || type == ReportType.ChatDay || type == ReportType.ChatTime;

            if (isChat)
            {
                string[] heads = varDataRow[0].Split(strSplit);
                string[] headTop = heads[0].Split(',');
                string[] headSub = heads[1].Split(',');
                // The first four columns are measured from headTop and the rest from headSub. With
                // seven top labels and nine sub labels there are 13 columns, numbered 0 to 12.
                int[] widths = new int[headSub.Length + 4];
                for (int j = 0; j < widths.Length; j++)
                {
                    widths[j] = gbk.GetByteCount(j < 4 ? headTop[j] : headSub[j - 4]);
                }

                ReadRows(widths, -1);
                twoHeadRows = true;
                WriteTitle(widths.Length);

                //合并单元格
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 2, 2));
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 3, 3));
                // Columns 0 to 3 span both header rows. Columns 4 to 6 and 7 to 9 are three-column
                // groups in row 1 only.
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 4, 6));
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 7, 9));
                if (headTop.Length > 6)
                {
                    // An optional third group runs from column 10 to the last column. With nine
                    // sub labels it covers 10 to 10 + 2 = 12, which is widths.Length - 1.
                    hs.AddMergedRegion(new CellRangeAddress(1, 1, 10, 10 + (headSub.Length - 7)));
                }

                ICellStyle headStyle = CreateStyle(10, true);
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                // Positions in this array match the merges above: labels sit at the first cell of
                // each range, and null marks the cells covered by a merge.
                IRow headRow = WriteHead(new string[] { headTop[0], headTop[1], headTop[2], headTop[3], headTop[4], null, null, headTop[5], null, null }, headStyle);
                for (int j = 0; j < 4; j++)
                {
                    // Only the four leading columns are sized here; WriteSubHead sizes the
                    // sub-label columns.
                    SetWidth(j, widths[j]);
                }

                if (headTop.Length > 6)
                {
                    // The seventh top label heads the optional group at column 10, and the cells
                    // after it are styled so the merged block has borders.
                    ICell cell = headRow.CreateCell(10);
                    cell.SetCellValue(headTop[6]);
                    cell.CellStyle = headStyle;
                    for (int j = 0; j < headSub.Length - 7; j++)
                    {
                        headRow.CreateCell(11 + j).CellStyle = headStyle;
                    }
                }

                WriteSubHead(headSub, 4, headStyle, widths);
            }
            else if (type == ReportType.OperatorTalkMark)
            {
                string[] heads = varDataRow[0].Split(strSplit);
                string[] headTop = heads[0].Split(',');
                string[] headSub = heads[1].Split(',');
                // Two leading columns come from headTop, then the sub labels. The groups are
                // columns 2 to 4 and 5 to 7, plus an optional group from 8; with nine sub labels
                // that group covers 8 to 10.
                int[] widths = new int[headSub.Length + 2];
                for (int j = 0; j < widths.Length; j++)
                {
                    widths[j] = gbk.GetByteCount(j < 2 ? headTop[j] : headSub[j - 2]);
                }

                ReadRows(widths, -1);
                twoHeadRows = true;
                WriteTitle(widths.Length);

                //合并单元格
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 5, 7));
                if (headTop.Length > 4)
                {
                    hs.AddMergedRegion(new CellRangeAddress(1, 1, 8, 8 + (headSub.Length - 7)));
                }

                ICellStyle headStyle = CreateStyle(10, true);
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                IRow headRow = WriteHead(new string[] { headTop[0], headTop[1], headTop[2], null, null, headTop[3], null, null }, headStyle);
                SetWidth(0, widths[0]);
                SetWidth(1, widths[1]);
                if (headTop.Length > 4)
                {
                    ICell cell = headRow.CreateCell(8);
                    cell.SetCellValue(headTop[4]);
                    cell.CellStyle = headStyle;
                    for (int j = 0; j < headSub.Length - 7; j++)
                    {
                        headRow.CreateCell(9 + j).CellStyle = headStyle;
                    }
                }

                WriteSubHead(headSub, 2, headStyle, widths);
            }
            else if (type == ReportType.OperatorFirstNew || type == ReportType.OperatorInNew)
            {
                string[] heads = varDataRow[0].Split(strSplit);
                string[] headTop = heads[0].Split(',');
                string[] headSub = heads[1].Split(',');
                // Same two leading columns, but the groups are fixed: 2 to 4, column 5 alone, and
                // 6 to 9.
                int[] widths = new int[headSub.Length + 2];
                for (int j = 0; j < widths.Length; j++)
                {
                    widths[j] = gbk.GetByteCount(j < 2 ? headTop[j] : headSub[j - 2]);
                }

                ReadRows(widths, -1);
                twoHeadRows = true;
                WriteTitle(widths.Length);

                //合并单元格
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 0, 0));
                hs.AddMergedRegion(new CellRangeAddress(1, 2, 1, 1));
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 2, 4));
                // A single-cell merge keeps column 5 as its own labelled group in row 1.
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 5, 5));
                hs.AddMergedRegion(new CellRangeAddress(1, 1, 6, 9));

                ICellStyle headStyle = CreateStyle(10, true);
                headStyle.VerticalAlignment = VerticalAlignment.Center;
                WriteHead(new string[] { headTop[0], headTop[1], headTop[2], null, null, headTop[3], headTop[4], null, null, null }, headStyle);
                SetWidth(0, widths[0]);
                SetWidth(1, widths[1]);
                WriteSubHead(headSub, 2, headStyle, widths);
            }
            else if (type == ReportType.KeywordAnalysis)
            {
                // The keyword header is a flat list of labels with no groups.
                List<string> columns = varDataRow[0].Split(strSplit).ToList();
                int[] widths = new int[columns.Count];
                for (int j = 0; j < columns.Count; j++)
                {
                    widths[j] = gbk.GetByteCount(columns[j]);
                }

                // Kept for the body loop, which accepts only rows with keywordCount + 1 fields.
                keywordCount = columns.Count;
                ICellStyle titleStyle = WriteTitle(widths.Length);
                IRow titleRow = hs.GetRow(0);
                // Fills cells in the title row with the title style so the merged title shows its
                // borders.
                for (int j = 1; j < widths.Length - 1; j++)
                {
                    titleRow.CreateCell(j).CellStyle = titleStyle;
                }

                IRow headRow = hs.CreateRow(1);
                ICellStyle headStyle = CreateStyle(10, true);
                for (int j = 0; j < columns.Count; j++)
                {
                    ICell cell = headRow.CreateCell(j);
                    cell.SetCellValue(columns[j].Trim());
                    cell.CellStyle = headStyle;
                    SetWidth(j, widths[j]);
                }
            }
            else
            {
                //取字段名称
                List<string> columns = varDataRow[0].Split(strSplit).ToList();
                int[] widths = new int[columns.Count];
                for (int j = 0; j < columns.Count; j++)
                {
                    widths[j] = gbk.GetByteCount(columns[j]);
                }

                // Only data rows whose field count equals the header count are kept and written.
                ReadRows(widths, columns.Count);
                WriteTitle(widths.Length);

                IRow headRow = hs.CreateRow(1);
                ICellStyle headStyle = CreateStyle(10, true);
                for (int j = 0; j < columns.Count; j++)
                {
                    ICell cell = headRow.CreateCell(j);
                    cell.SetCellValue(columns[j].Trim());
                    cell.CellStyle = headStyle;
                    SetWidth(j, widths[j]);
                }
            }

            //数据行
            ICellStyle bodyStyle = CreateStyle(10, false);
            // Data starts below the last header row: row 3 after a two-row header, row 2
            // otherwise.
            int firstRow = twoHeadRows ? 3 : 2;
            if (type == ReportType.KeywordAnalysis)
            {
                // Counts only accepted rows, so skipped rows leave no gaps in the sheet.
                int nRow = 0;
                for (int j = 1; j < varDataRow.Length; j++)
                {
                    List<string> row = varDataRow[j].Split(strSplit).ToList();
                    // The first field of each row is dropped and the others shift left. With three
                    // header columns, a row needs four fields, and fields 1 to 3 go to columns 0
                    // to 2.
                    if (row.Count != keywordCount + 1)
                    {
                        continue;
                    }

                    IRow dataRow = hs.CreateRow(nRow + firstRow);
                    for (int k = 1; k < row.Count; k++)
                    {
                        ICell cell = dataRow.CreateCell(k - 1);
                        cell.SetCellValue(row[k]);
                        cell.CellStyle = bodyStyle;
                    }

                    nRow++;
                }
            }
            else
            {
                // Every value is written as a text cell; none is converted to a number.
                for (int j = 0; j < lRows.Count; j++)
                {
                    IRow dataRow = hs.CreateRow(j + firstRow);
                    for (int k = 0; k < lRows[j].Count; k++)
                    {
                        ICell cell = dataRow.CreateCell(k);
                        cell.SetCellValue(lRows[j][k]);
                        cell.CellStyle = bodyStyle;
                    }
                }
            }

            //生成Excel
            using (MemoryStream ms = new MemoryStream())
            {
                // Serializes the workbook into the memory stream, and ToArray copies the bytes out
                // before the stream is disposed.
                wk.Write(ms);
                //读取文件的字节流
                @do = ms.ToArray();
            }

            return @do;
        }
        #endregion

    }

}
