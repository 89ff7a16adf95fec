/*
 * Builds legacy .xls workbooks with NPOI and reads them back into DataTables. An instance either
 * loads a template workbook from disk or starts empty, and then gets content in one of two ways:
 * whole DataSets, one sheet per table, or single cells addressed by sheet name, row and column.
 * The result goes to SaveFile or to a MemoryStream. All writers share the one NPOIExcel workbook,
 * so calls build on each other until it is written out. The static Import methods are independent:
 * each opens a file, reads only its first sheet and returns every value as trimmed text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
namespace HistoryRecord.Common
{
    public class NPOIHelper
    {
        /// <summary>
        /// Set only by the template constructor; it stays null for workbooks created empty.
        /// </summary>
        private string _TempletFile;
        private string _SaveFile;
        private string _Company = "";
        private string _Subject = "";
        private HSSFWorkbook NPOIExcel;//工作薄
        /// <summary>
        /// Holds the last sheet looked up by a cell or size method; each call overwrites it, so it
        /// carries nothing from one call to the next.
        /// </summary>
        private HSSFSheet _CurrentSheet = null;

        public string TempletFile { get { return _TempletFile; } }
        public string SaveFile
        {
            get { return _SaveFile; }
            set { _SaveFile = value; }
        }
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

        /// <summary>
        /// 从已有excel文件导入
        /// </summary>
        /// <param name="templetFile"></param>
        public NPOIHelper(string templetFile)
        {
            // A null or missing path throws a plain Exception rather than a file-specific one.
            if (templetFile != null && File.Exists(templetFile))
            {

                // The whole workbook is parsed into memory, so the file is closed as soon as the
                // using block ends and is never written back to.
                using (FileStream fs = new FileStream(templetFile, FileMode.Open, FileAccess.Read))
                {
                    NPOIExcel = new HSSFWorkbook(fs);
                }
                _TempletFile = templetFile;
            }
            else
            {
                throw new Exception("不支持该文件");
            }
        }

        public NPOIHelper()
        {
            // Only this empty-workbook path sets document properties, so a template keeps its own.
            NPOIExcel = new HSSFWorkbook();
            // Company is read once here, while it still holds its initial value, so assigning
            // Company later does not reach the workbook properties.
            SetDocumentProperty();
        }

        /// <summary>
        /// 写入DataSet
        /// 一张表对应一个sheet
        /// </summary>
        /// <param name="ds"></param>
        public void DataSetToExcelFile(DataSet ds)
        {
            // An empty DataSet still yields a file, containing three blank sheets instead of none.
            bool bo = ds.Tables.Count == 0;

            if (bo)
            {
                CreateNewExcel();
            }
            else
            {
                //遍历DataSet内的所有DataTable
                foreach (DataTable dt in ds.Tables)
                {
                    WriteDataTableToSheet(dt);
                }
            }

            // Throws if SaveFile was not set beforehand, after the sheets have already been added
            // to the workbook.
            SaveAsFile();
        }

        public MemoryStream DataSetToExcelStream(DataSet ds)
        {
            MemoryStream stream;

            bool bo = ds.Tables.Count == 0;
            if (bo)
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
            // After writing, the stream's position is at its end, so a caller must rewind it
            // before reading; the caller also owns disposal.
            NPOIExcel.Write(stream);

            return stream;
        }

        /// <summary>
        /// 将给定的dt写入sheet
        /// </summary>
        /// <param name="dt"></param>
        private void WriteDataTableToSheet(DataTable dt)
        {
            string headTitle = dt.TableName;
            HSSFSheet sheet;

            int colSum = dt.Columns.Count;
            int rowSum = dt.Rows.Count;
            // A table whose name matches an existing sheet, from the template or an earlier table,
            // is skipped entirely, not merged or overwritten.
            bool bo = NPOIExcel.Workbook.GetSheetIndex(headTitle) == -1;

            if (bo)
            {
                sheet = (HSSFSheet)NPOIExcel.CreateSheet(headTitle);

                //写入表头
                HSSFRow rowOne = (HSSFRow)sheet.CreateRow(0);
                for (int k = 0; k < colSum; k++)
                {
                    rowOne.CreateCell(k).SetCellValue(dt.Columns[k].ColumnName.ToString());
                }

                //写入内容
                for (int i = 1; i <= rowSum; i++)
                {
                    HSSFRow row = (HSSFRow)sheet.CreateRow(i);
                    for (int j = 0; j < colSum; j++)
                    {
                        // Every value, numbers and dates included, is stored as its ToString text,
                        // and a DBNull becomes an empty string.
                        row.CreateCell(j).SetCellValue(dt.Rows[i - 1][j].ToString());
                    }
                }
            }
        }
        #region 输出文件相关
        /// <summary>
        /// 写入数据到指定sheet
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        public void WriteToCell(string sheetName, int row, int col, string value)
        {
            // The sheet and row are created on demand, so any coordinate can be written without
            // preparing the sheet first.
            _CurrentSheet = (HSSFSheet)NPOIExcel.GetSheet(sheetName);

            if (_CurrentSheet == null)
            {
                _CurrentSheet = (HSSFSheet)NPOIExcel.CreateSheet(sheetName);
            }

            HSSFRow targetRow = (HSSFRow)_CurrentSheet.GetRow(row);
            if (targetRow == null)
            {
                targetRow = (HSSFRow)_CurrentSheet.CreateRow(row);
            }
            targetRow.CreateCell(col).SetCellValue(value);
        }

        public void WriteToCellN(string sheetName, int row, int col, string value)
        {
            _CurrentSheet = (HSSFSheet)NPOIExcel.GetSheet(sheetName);
            if (_CurrentSheet == null)
            {
                _CurrentSheet = (HSSFSheet)NPOIExcel.CreateSheet(sheetName);
            }

            HSSFRow targetRou = (HSSFRow)_CurrentSheet.GetRow(row);
            
            if (targetRou == null) targetRou = (HSSFRow)_CurrentSheet.CreateRow(row);
            
            // Same as WriteToCell except that the stored text begins with a newline character.
            targetRou.CreateCell(col).SetCellValue("\n" + value);
        }

        /// <summary>
        /// 设置给定sheet里某一列的列宽
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="width"></param>
        /// <param name="col"></param>
        public void SetColumnWidth(string sheetName, int width, int col)
        {
            _CurrentSheet = (HSSFSheet)NPOIExcel.GetSheet(sheetName);

            // NPOI takes width in 1/256ths of a character width, so 20 characters is 5120; an
            // unknown sheet name is silently ignored.
            if (_CurrentSheet != null) _CurrentSheet.SetColumnWidth(col, width);
        }

        /// <summary>
        /// 设置给定sheet的所有列的列宽
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="width"></param>
        public void SetDefaultColumnWidth(string sheetName, int width)
        {
            _CurrentSheet = (HSSFSheet)NPOIExcel.GetSheet(sheetName);

            // Unlike SetColumnWidth, this width is counted in whole characters.
            if (_CurrentSheet != null) _CurrentSheet.DefaultColumnWidth = width;
        }

        /// <summary>
        /// 设置默认行高
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="height"></param>
        public void SetDefaultRowHeight(string sheetName, short height)
        {
            _CurrentSheet = (HSSFSheet)NPOIExcel.GetSheet(sheetName);
            // NPOI measures row height in twips, one twentieth of a point, so 300 gives 15 points.
            if (_CurrentSheet != null) _CurrentSheet.DefaultRowHeight = height;
        }

        /// <summary>
        /// 将EXCEL输出到磁盘上给定位置
        /// </summary>
        public void SaveAsFile()
        {
            // An empty path is rejected the same way as a null one.
            if (_SaveFile == null || string.Equals(_SaveFile, ""))
            {
                throw new Exception("指定的存储路径不存在");
            }
            else
            {
                // FileMode.Create replaces any existing file at the path.
                using (FileStream fixedstream = new FileStream(_SaveFile, FileMode.Create))
                {
                    NPOIExcel.Write(fixedstream);
                    fixedstream.Close();
                }
            }
        }

        /// <summary>
        /// 设置工作簿的公司名称属性
        /// </summary>
        private void SetDocumentProperty()
        {
            //为NPOI.HSSF.UserModel.HSSFWorkbook对象的DocumentSummaryInformation属性赋值

            {
                NPOI.HPSF.DocumentSummaryInformation dsi;
                // Fresh property sets are attached so the saved file carries document and summary
                // information; only Company is filled in.
                dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                dsi.Company = Company;
                NPOIExcel.DocumentSummaryInformation = dsi;
            }
            {
                NPOI.HPSF.SummaryInformation si;
                si = PropertySetFactory.CreateSummaryInformation();
                NPOIExcel.SummaryInformation = si;
            }
        }

        /// <summary>
        /// 创建一个空的工作簿
        /// </summary>
        private void CreateNewExcel()
        {
            NPOIExcel.CreateSheet("Shett1");
            NPOIExcel.CreateSheet("Shett2");
            NPOIExcel.CreateSheet("Shett3");
        }
        #endregion
        #region 导入相关

        /// <summary>
        /// 将Excel文件中的数据导入DataTable中
        /// </summary>
        /// <param name="strFileName">Excel文件物理路径</param>
        /// <returns>DataTable</returns>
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

                //默认操作的是第一个sheet
                HSSFSheet hssfSheet = (HSSFSheet)hssfworkbook.GetSheetAt(0);

                //经常会出现，假定字段是20个，可是到18行就为空了。这样取得Cell就为空了
                System.Collections.IEnumerator rows = hssfSheet.GetRowEnumerator();

                //添加表头
                HSSFRow headerRow = (HSSFRow)hssfSheet.GetRow(0);
                // LastCellNum is one past the index of the last header cell.
                int cellCount = headerRow.LastCellNum-1;

                // Header reading stops at the first empty header cell, so columns after a gap are
                // not created.
                for (int j = 0; j < cellCount; j++)
                {
                    HSSFCell cell = (HSSFCell)headerRow.GetCell(j);
                    if (cell != null)
                    {
                        dt.Columns.Add(cell.ToString());
                    }
                    else
                        break;
                }

                //添加内容
                for (int i = (hssfSheet.FirstRowNum + 1); i <= hssfSheet.LastRowNum; i++)
                {
                    HSSFRow row = (HSSFRow)hssfSheet.GetRow(i);
                    DataRow dataRow = dt.NewRow();

                    if (row == null)
                        continue;

                    for (int j = row.FirstCellNum; j < cellCount; j++)
                    {
                        // Missing cells leave the column as DBNull; present cells are stored as
                        // trimmed text.
                        if (row.GetCell(j) != null)
                            dataRow[j] = row.GetCell(j).ToString().Trim();
                    }
                    dt.Rows.Add(dataRow);
                }
                return dt;

            }
            catch (Exception ex)
            {
                // Any failure, including a sheet with no row 0, which leaves headerRow null, is
                // rethrown as a new Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 将Excel文件中的数据导入DataTable中
        /// </summary>
        /// <param name="strFileName">Excel文件物理路径</param>
        /// <returns>DataTable</returns>
        public static DataTable Import_Ext(string strFileName)
        {
            try
            {
                DataTable dt = new DataTable();
                HSSFWorkbook hssfworkbook;
                using (FileStream file = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    hssfworkbook = new HSSFWorkbook(file);
                }
                //默认操作的是第一个sheet
                HSSFSheet hssfSheet = (HSSFSheet)hssfworkbook.GetSheetAt(0);

                //经常会出现，假定字段是20个，可是到18行就为空了。这样取得Cell就为空了
                System.Collections.IEnumerator rows = hssfSheet.GetRowEnumerator();

                //添加表头
                HSSFRow headerRow = (HSSFRow)hssfSheet.GetRow(0);
                // LastCellNum is one past the last header cell's index, so a header in cells 0 to
                // 4 gives LastCellNum 5, cellCount 4 and, with the inclusive loop below, five
                // columns.
                int cellCount = headerRow.LastCellNum - 1;

                // The header loop stops at the first empty header cell, leaving later headers
                // unread.
                for (int j = 0; j <= cellCount; j++)
                {
                    HSSFCell cell = (HSSFCell)headerRow.GetCell(j);
                    if (cell != null)
                    {
                        dt.Columns.Add(cell.ToString());
                    }
                    else
                        break;
                }

                //添加内容
                for (int i = (hssfSheet.FirstRowNum + 1); i <= hssfSheet.LastRowNum; i++)
                {
                    HSSFRow row = (HSSFRow)hssfSheet.GetRow(i);
                    DataRow dataRow = dt.NewRow();

                    if (row == null)
                        continue;

                    // Cells are read from the row's own first cell through the same inclusive
                    // bound as the header.
                    for (int j = row.FirstCellNum; j <= cellCount; j++)
                    {
                        // Values are trimmed strings, and empty cells stay DBNull.
                        if (row.GetCell(j) != null)
                            dataRow[j] = row.GetCell(j).ToString().Trim();
                    }
                    dt.Rows.Add(dataRow);
                }
                return dt;

            }
            catch (Exception ex)
            {
                // The new Exception keeps only the message, dropping the original type and stack
                // trace.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
