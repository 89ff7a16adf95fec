/*
 * Builds legacy binary .xls workbooks with NPOI, and reads the first sheet of one back into a
 * DataTable. A helper instance holds one HSSFWorkbook, either loaded from a template file or
 * created blank with document properties. Callers then fill it in one of two ways: through DataSet
 * exports, which add one sheet per table, or through cell-by-cell writes and sizing calls on named
 * sheets. They finish with SaveAsFile, which needs SaveFile set first, or take the stream result
 * instead. The static Import methods are separate and use their own workbook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ObviNor.Common
{
    public class NPOIHelper
    {
        /// <summary>
        /// Path of the template the workbook was loaded from; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private string _TempletFile;

        public string TempletFile
        {
            get { return _TempletFile; }
        }

        private string _SaveFile;

        /// <summary>
        /// Overwritten by every sheet-level call, so it only ever holds the sheet most recently
        /// looked up or created.
        /// </summary>
        private ISheet _CurrentSheet;

        /// <summary>
        /// 模板文件
        /// </summary>
        /// <param name="templetFile">模板文件路径</param>
        public NPOIHelper(string templetFile)
        {
            _Company = "";

            _Subject = "";

            NPOIExcel = null;
            _CurrentSheet = null;

            //判断是否存在文件
            if (templetFile == "" || !File.Exists(templetFile))
            {
                // An empty path and a path that does not exist both end here, before any workbook
                // is created.
                throw new Exception("no file!");
            }

            // The stream is only needed while HSSFWorkbook parses it, so it is closed right after.
            // Later writes change the in-memory copy, never the template on disk.
            using (FileStream file = new FileStream(templetFile, FileMode.Open, FileAccess.Read))
            {
                NPOIExcel = new HSSFWorkbook(file);
            }

            _TempletFile = templetFile;
        }

        /// <summary>
        /// 提供要导出结果集，可以指定每列名称
        /// </summary>
        /// <param name="ds">结果集</param>
        public void DataSetToExcelFile(DataSet ds)
        {
            // With no tables, three empty sheets are added so the saved workbook still has sheets.
            if (ds.Tables.Count == 0)
            {
                CreateNewExcel();
            }
            else
            {
                foreach (DataTable dt in ds.Tables)
                {
                    WriteDataTableToSheet(dt);
                }
            }

            // Throws unless SaveFile was assigned before this call.
            SaveAsFile();
        }

        /// <summary>
        /// 结果集转出为excel到数据流
        /// </summary>
        /// <param name="ds">结果集</param>
        public MemoryStream DataSetToExcelStream(DataSet ds)
        {
            MemoryStream stream;

            if (ds.Tables.Count == 0)
            {
                CreateNewExcel();
            }
            else
            {
                foreach (DataTable dt in ds.Tables)
                {
                    WriteDataTableToSheet(dt);
                }
            }

            stream = new MemoryStream();
            // After Write the stream position sits at the end of the written bytes, so a reader
            // must reset Position or use ToArray.
            NPOIExcel.Write(stream);

            return stream;
        }

        /// <summary>
        /// 每个表生成一个sheet
        /// </summary>
        /// <param name="dt"></param>
        private void WriteDataTableToSheet(DataTable dt)
        {
            string sheetName = dt.TableName;

            ISheet sheet;

            // A table whose name already matches a sheet, for example one from the template, is
            // skipped entirely rather than merged.
            if (NPOIExcel.Workbook.GetSheetIndex(sheetName) != -1)
            {
                return;
            }

            sheet = NPOIExcel.CreateSheet(sheetName);

            int cols = dt.Columns.Count;
            int rows;

            rows = dt.Rows.Count;

            //写数据
            IRow headerRow = sheet.CreateRow(0);

            for (int j = 0; j < cols; j++)
            {
                // Row 0 holds the column names. For a table with 3 columns and 2 rows, sheet rows
                // 0 to 2 are created.
                headerRow.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
            }

            for (int i = 1; i < rows + 1; i++)
            {
                IRow row = sheet.CreateRow(i);

                for (int j = 0; j < cols; j++)
                {
                    // Sheet row i maps to table row i - 1, so data starts one row below the
                    // header. Every value is stored as text via ToString, and DBNull becomes an
                    // empty string.
                    row.CreateCell(j).SetCellValue(dt.Rows[i - 1][j].ToString());
                }
            }
        }

        /// <summary>
        /// 写入文本内容到单元格
        /// </summary>
        /// <param name="sheetName">表名</param>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="value">值</param>
        public void WriteToCell(string sheetName, int row, int col, string value)
        {
            // Looks up the sheet by name and creates it when missing, so callers can write to
            // sheets that do not exist yet.
            _CurrentSheet = NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet == null)
            {
                _CurrentSheet = NPOIExcel.CreateSheet(sheetName);
            }

            IRow _row = _CurrentSheet.GetRow(row);

            if (_row == null)
            {
                _row = _CurrentSheet.CreateRow(row);
            }

            // CreateCell replaces any cell already at this column, so the last write to a position
            // wins.
            _row.CreateCell(col).SetCellValue(value);
        }

        /// <summary>
        /// 处理长度过长截取的问题(写入前先加入一个“'”符号)
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        public void WriteToCellN(string sheetName, int row, int col, string value)
        {
            _CurrentSheet = NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet == null)
            {
                _CurrentSheet = NPOIExcel.CreateSheet(sheetName);
            }

            IRow _row = _CurrentSheet.GetRow(row);

            if (_row == null)
            {
                _row = _CurrentSheet.CreateRow(row);
            }

            // The value is stored as text with a leading apostrophe character prepended to it.
            _row.CreateCell(col).SetCellValue("'"+value);
        }

        /// <summary>
        /// 设置列宽
        /// </summary>
        /// <param name="sheetName">表名</param>
        /// <param name="width">宽度</param>
        /// <param name="col">列</param>
        public void SetColumnWidth(string sheetName, int width, int col)
        {
            _CurrentSheet = NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet != null)
            {
                // NPOI takes this width in 1/256ths of a character. A missing sheet is silently
                // ignored, unlike the cell writers, which create it.
                _CurrentSheet.SetColumnWidth(col, width);
            }
        }

        /// <summary>
        /// 设置默认列宽
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="width">宽度，字符数</param>
        public void SetDefaultColumnWidth(string sheetName, int width)
        {
            _CurrentSheet = NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet != null)
            {
                // Here width is a count of characters, not 1/256 units.
                _CurrentSheet.DefaultColumnWidth = width;
            }
        }

        /// <summary>
        /// 设置默认行高
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="height"></param>
        public void SetDefaultRowHeight(string sheetName, short height)
        {
            _CurrentSheet = NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet != null)
            {
                // NPOI measures this height in twips, 1/20 of a point.
                _CurrentSheet.DefaultRowHeight = height;
            }
        }

        public string SaveFile
        {
            get { return _SaveFile; }
            set { _SaveFile = value; }
        }

        /// <summary>
        /// 保存文件时要特别注意绝对路径
        /// </summary>
        public void SaveAsFile()
        {
            if (_SaveFile == "" || _SaveFile == null)
            {
                throw new Exception("no file!");
            }
            else
            {
                // FileMode.Create overwrites an existing file at that path. The path is used
                // exactly as given, so a relative one resolves against the process working
                // directory.
                FileStream file = new FileStream(SaveFile, FileMode.Create);
                NPOIExcel.Write(file);
                file.Close();
            }
        }

        /// <summary>
        /// 创建新excel的默认设置
        /// </summary>
        private void CreateNewExcel()
        {
            NPOIExcel.CreateSheet("Sheet1");
            NPOIExcel.CreateSheet("Sheet2");
            NPOIExcel.CreateSheet("Sheet3");
        }

        private string _Company;
        private string _Subject;

        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        private void SetDocumentProperty()
        {
            // Runs once from the parameterless constructor, when Company is still empty. Assigning
            // Company afterwards does not reach this property set.
            DocumentSummaryInformation documentsummaryinformation = PropertySetFactory.CreateDocumentSummaryInformation();
            documentsummaryinformation.Company = Company;
            NPOIExcel.DocumentSummaryInformation = documentsummaryinformation;

            SummaryInformation summaryinformation = PropertySetFactory.CreateSummaryInformation();
            NPOIExcel.SummaryInformation = summaryinformation;
        }

        private NPOI.HSSF.UserModel.HSSFWorkbook NPOIExcel;

        public NPOIHelper()
        {
            _Company = "";

            _Subject = "";

            NPOIExcel = null;

            _CurrentSheet = null;

            // A blank workbook has no sheets until a write or export creates them.
            NPOIExcel = new HSSFWorkbook();

            SetDocumentProperty();

        }

        #region 导入Excel

        /// <summary>
        /// 导入Excel数据(读取时的单元格类型必需是文本类型的)，第一行记录为列名称
        /// </summary>
        /// <param name="strFileName">文件路径(或物理路径)</param>
        public static DataTable Import(string strFileName)
        {
            try
            {
                DataTable dt = new DataTable();

                HSSFWorkbook hssfworkbook;

                using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }

                // Only the first sheet is read. Row 0 supplies the column names, and an empty
                // header cell makes cell.ToString throw. Duplicate header texts also fail, because
                // DataTable rejects duplicate column names.
                ISheet sheet = hssfworkbook.GetSheetAt(0);

                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                IRow headerRow = sheet.GetRow(0);   // 取得第一行
                // LastCellNum is one past the last cell index, so it works directly as the column
                // count.
                int cellCount = headerRow.LastCellNum;//取cell数不要取Index，因为有可能首行顶已被删出成为非首行

                ICell cell = null;
                for (int j = 0; j < cellCount; j++)
                {
                    cell = headerRow.GetCell(j);
                    dt.Columns.Add(cell.ToString());
                }

                // Data starts one row after FirstRowNum. Missing rows are skipped, so blank sheet
                // rows leave no gap in the table.
                for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);

                    if (row == null) continue;

                    DataRow dr = dt.NewRow();

                    // Cells past the header's column count are ignored. Missing cells leave the
                    // DataRow value at its default.
                    for (int j = row.FirstCellNum; j < cellCount; ++j)
                    {
                        if (row.GetCell(j) != null)
                            dr[j] = row.GetCell(j).ToString().Trim();
                    }

                    dt.Rows.Add(dr);
                }

                return dt;

            }
            catch (Exception e)
            {
                // Only the message survives. Callers always receive a plain Exception, whatever
                // the original type was.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 导入Excel数据(读取时的单元格类型必需是文本类型的)。
        /// 第一行记录为列名称。因为Excel表头可能会有空白行
        /// </summary>
        /// <param name="strFileName">文件路径(或物理路径)</param>
        public static DataTable ImportNew(string strFileName)
        {
            try
            {
                DataTable dt = new DataTable();

                HSSFWorkbook hssfworkbook;

                using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }

                ISheet sheet = hssfworkbook.GetSheetAt(0);

                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                IRow headerRow = sheet.GetRow(0);   // 取得第一行
                int cellCount = headerRow.LastCellNum;//取cell数不要取Index，因为有可能首行顶已被删出成为非首行

                ICell cell = null;
                for (int j = 0; j < cellCount; j++)
                {
                    cell = headerRow.GetCell(j);

                    // Convert.ToString turns a missing header cell into an empty name, and
                    // DataTable then assigns a default ColumnN name instead of throwing.
                    dt.Columns.Add(Convert.ToString(cell));
                }

                // Unlike Import, reading starts at FirstRowNum itself. When the header is the
                // first row, the column names are therefore also added as the first data row.
                for (int i = (sheet.FirstRowNum); i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);

                    if (row == null) continue;

                    DataRow dr = dt.NewRow();

                    for (int j = row.FirstCellNum; j < cellCount; ++j)
                    {
                        if (row.GetCell(j) != null)
                            dr[j] = row.GetCell(j).ToString().Trim();
                    }

                    dt.Rows.Add(dr);
                }

                return dt;

            }
            catch (Exception e)
            {
                // As in Import, only the original message is kept.
                throw new Exception(e.Message);
            }
        }
        #endregion
    }

}
