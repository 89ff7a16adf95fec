/*
 * Builds and reads legacy binary .xls workbooks through NPOI's HSSFWorkbook, held in one instance
 * field for the life of each helper. A helper starts either from a template file loaded into
 * memory or from an empty workbook, and is then filled cell by cell or from whole DataTables, one
 * sheet per table. DataSetToExcelFile needs SaveFile to be set beforehand, while
 * DataSetToExcelStream returns the bytes in memory instead. The cell-writing methods create
 * missing sheets, but the width and height setters return silently for an unknown sheet name, so
 * cells must be written before sizing their sheet. The static Import methods read only the first
 * sheet of a file into a DataTable of strings.
 */
namespace ObviNor.Common
{
    #region

    using System;
    using System.Data;
    using System.IO;

    using NPOI.HPSF;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;

    #endregion

    /// <summary>
    /// NPOI帮助类
    /// </summary>
    public class NPOIHelper
    {
        #region Fields

        /// <summary>
        /// Set only by the template constructor, so it stays null for a helper built from an empty
        /// workbook.
        /// </summary>
        private string templetFile;

        private string saveFile;

        private string company;

        private string subject;

        private HSSFWorkbook workbook;

        /// <summary>
        /// Holds the sheet most recently looked up by the cell and size methods; each of them
        /// overwrites it before use, so no value carries over between calls.
        /// </summary>
        private ISheet sheet;

        #endregion

        #region Properties

        /// <summary>
        /// 模板文件地址
        /// </summary>
        public string TempletFile => this.templetFile;

        /// <summary>
        /// 保存文件地址
        /// </summary>
        public string SaveFile
        {
            get => this.saveFile;

            set => this.saveFile = value;
        }

        /// <summary>
        /// 公司
        /// </summary>
        public string Company
        {
            get => this.company;

            set => this.company = value;
        }

        /// <summary>
        /// 附件的主题
        /// </summary>
        public string Subject
        {
            get => this.subject;

            set => this.subject = value;
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// 用模板创建文件
        /// </summary>
        /// <param name="templetFile">
        /// 模板文件地址
        /// </param>
        public NPOIHelper(string templetFile)
        {
            this.company = string.Empty;
            this.subject = string.Empty;
            this.workbook = null;
            this.sheet = null;
            // A null path also ends here: string.Equals(null, string.Empty) is false, but
            // File.Exists(null) returns false, so the exception is thrown.
            if (string.Equals(templetFile, string.Empty) || !File.Exists(templetFile))
            {
                throw new Exception("模板文件地址无效");
            }

            // The workbook is read fully into memory and the stream is closed at once, so saving
            // later never writes back to the template; output goes to SaveFile.
            using (var fileStream = new FileStream(templetFile, FileMode.Open, FileAccess.Read))
            {
                this.workbook = new HSSFWorkbook(fileStream);
            }

            this.templetFile = templetFile;
        }

        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        public NPOIHelper()
        {
            this.company = string.Empty;
            this.subject = string.Empty;
            this.workbook = null;
            this.sheet = null;
            this.workbook = new HSSFWorkbook();
            // Company is still the empty string at this point, so the metadata gets an empty
            // company name.
            this.SetWorkbookInfo();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// DataSet 转Excel 文件
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        public void DataSetToExcelFile(DataSet ds)
        {
            // A DataSet with no tables still gets three blank sheets before saving.
            if (ds.Tables.Count != 0)
            {
                foreach (DataTable table in ds.Tables)
                {
                    this.WriteDataTable(table);
                }
            }
            else
            {
                this.CreateDefaultSheets();
            }

            this.SaveAsFile();
        }

        /// <summary>
        /// 数据集到Excel流
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <returns>
        /// The <see cref="MemoryStream"/>.
        /// </returns>
        public MemoryStream DataSetToExcelStream(DataSet ds)
        {
            if (ds.Tables.Count != 0)
            {
                foreach (DataTable table in ds.Tables)
                {
                    this.WriteDataTable(table);
                }
            }
            else
            {
                this.CreateDefaultSheets();
            }

            // Nothing is written to disk here, so SaveFile does not need to be set for this path.
            var ms = new MemoryStream();
            this.workbook.Write(ms);

            return ms;
        }

        /// <summary>
        /// 向单元格添加数据
        /// </summary>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="col">
        /// The col.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void WriteToCell(string sheetName, int row, int col, string value)
        {
            // Creates the sheet when it is missing, so a first write such as ("Report", 0, 0,
            // "Title") yields a new sheet named Report with A1 filled.
            this.sheet = this.workbook.GetSheet(sheetName);

            if (this.sheet == null)
            {
                this.sheet = this.workbook.CreateSheet(sheetName);
            }

            var rowPart = this.sheet.GetRow(row);
            if (rowPart == null)
            {
                rowPart = this.sheet.CreateRow(row);
            }

            // A new cell is built at col on every call rather than looking up an existing one, and
            // the value is stored as text.
            rowPart.CreateCell(col).SetCellValue(value);
        }

        /// <summary>
        /// 向单元格添加数据
        /// </summary>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <param name="col">
        /// The col.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void WriteToCellN(string sheetName, int row, int col, string value)
        {
            this.sheet = this.workbook.GetSheet(sheetName);

            if (this.sheet == null)
            {
                this.sheet = this.workbook.CreateSheet(sheetName);
            }

            var rowPart = this.sheet.GetRow(row);
            if (rowPart == null)
            {
                rowPart = this.sheet.CreateRow(row);
            }

            // Concatenating with an empty string turns a null value into an empty string before it
            // reaches SetCellValue.
            rowPart.CreateCell(col).SetCellValue("" + value);
        }

        /// <summary>
        /// 设置某列的宽度
        /// </summary>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        /// <param name="col">
        /// The col.
        /// </param>
        public void SetColumnWidth(string sheetName, int width, int col)
        {
            this.sheet = this.workbook.GetSheet(sheetName);
            if (this.sheet == null)
            {
                return;
            }

            // NPOI column widths are in 1/256ths of a character, so 20 characters wide is 20 * 256
            // = 5120.
            this.sheet.SetColumnWidth(col, width);
        }

        /// <summary>
        /// 设置这个sheet中列的默认宽度
        /// </summary>
        /// <param name="sheetName">
        /// Name of the sheet.
        /// </param>
        /// <param name="width">
        /// The width.
        /// </param>
        public void SetDefaultColumnWidth(string sheetName, int width)
        {
            this.sheet = this.workbook.GetSheet(sheetName);
            if (this.sheet == null)
            {
                return;
            }

            // Unlike SetColumnWidth, this width is counted in whole characters.
            this.sheet.DefaultColumnWidth = width;
        }

        /// <summary>
        /// 设置这个sheet中行的默认高度
        /// </summary>
        /// <param name="sheetName">
        /// Name of the sheet.
        /// </param>
        /// <param name="height">
        /// The height.
        /// </param>
        public void SetDefaultRowHeight(string sheetName, short height)
        {
            this.sheet = this.workbook.GetSheet(sheetName);
            if (this.sheet == null)
            {
                return;
            }

            // Row heights are in twips (1/20 of a point), so 300 gives 15-point rows.
            this.sheet.DefaultRowHeight = height;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public void SaveAsFile()
        {
            bool hasPath;
            if (this.SaveFile != null)
            {
                hasPath = !string.Equals(this.saveFile, string.Empty);
            }
            else
            {
                hasPath = false;
            }

            // A null or empty SaveFile both land here.
            if (!hasPath)
            {
                throw new Exception("模板文件地址无效");
            }

            // FileMode.Create overwrites any existing file at that path.
            var fileStream = new FileStream(this.SaveFile, FileMode.Create);
            this.workbook.Write(fileStream);
            fileStream.Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// 把数据表写入同名的新工作表（已存在同名工作表时不处理）
        /// </summary>
        /// <param name="table">
        /// The table.
        /// </param>
        private void WriteDataTable(DataTable table)
        {
            var sheetName = table.TableName;
            // A sheet with the table's name that already exists, for example one from the
            // template, is left untouched and the table is not written at all.
            if (this.workbook.Workbook.GetSheetIndex(sheetName) != -1)
            {
                return;
            }

            var newSheet = this.workbook.CreateSheet(sheetName);
            var columnCount = table.Columns.Count;
            var rowCount = table.Rows.Count;

            // Row 0 holds the column names, so table row i lands on sheet row i + 1; a table with
            // 3 rows fills sheet rows 1 to 3.
            var headerRow = newSheet.CreateRow(0);
            for (var col = 0; col < columnCount; col++)
            {
                headerRow.CreateCell(col).SetCellValue(table.Columns[col].ColumnName.ToString());
            }

            for (var rowIndex = 1; rowIndex <= rowCount; rowIndex++)
            {
                var dataRow = newSheet.CreateRow(rowIndex);
                for (var col = 0; col < columnCount; col++)
                {
                    // Every value is written as text through ToString, so numbers become text
                    // cells and DBNull becomes an empty string.
                    dataRow.CreateCell(col).SetCellValue(table.Rows[rowIndex - 1][col].ToString());
                }
            }
        }

        /// <summary>
        /// 设置信息
        /// </summary>
        private void SetWorkbookInfo()
        {
            // Runs only from the parameterless constructor; a template workbook keeps whatever
            // metadata its file already has.
            DocumentSummaryInformation documentSummaryInformation = PropertySetFactory.CreateDocumentSummaryInformation();
            documentSummaryInformation.Company = this.Company;

            this.workbook.DocumentSummaryInformation = documentSummaryInformation;
            var summaryInformation = PropertySetFactory.CreateSummaryInformation();
            // The summary set is left empty, so Subject is not written into it.
            this.workbook.SummaryInformation = summaryInformation;
        }

        /// <summary>
        /// 创建默认工作表
        /// </summary>
        private void CreateDefaultSheets()
        {
            this.workbook.CreateSheet("Sheet 1");
            this.workbook.CreateSheet("Sheet 2");
            this.workbook.CreateSheet("Sheet 3");
        }

        /// <summary>
        /// The import.
        /// </summary>
        /// <param name="strFileName">
        /// The str file name.
        /// </param>
        /// <exception cref="Exception">
        /// </exception>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        public static DataTable Import(string strFileName)
        {
            try
            {
                var dataTable = new DataTable();
                HSSFWorkbook hssfWorkbook;
                using (var fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    hssfWorkbook = new HSSFWorkbook(fileStream);
                }

                // Row 0 of the first sheet is taken as the header regardless of FirstRowNum; a
                // missing row 0 makes hssfRow null.
                var hssfSheet = hssfWorkbook.GetSheetAt(0);
                var hssfRow = hssfSheet.GetRow(0);
                // LastCellNum is one past the last cell index, so a header filling A to C gives 3
                // columns.
                var cells = hssfRow.LastCellNum;
                for (var index0 = 0; index0 < cells; ++index0)
                {
                    var cell = hssfRow.GetCell(index0);
                    // A gap in the header makes cell null and ToString throws; a repeated header
                    // name makes Columns.Add throw a duplicate-name error.
                    dataTable.Columns.Add(cell.ToString());
                }

                // Starting at FirstRowNum + 1 skips the header when it sits in row 0.
                for (var rowIndex = hssfSheet.FirstRowNum + 1; rowIndex <= hssfSheet.LastRowNum; ++rowIndex)
                {
                    var row = hssfSheet.GetRow(rowIndex);
                    var row1 = dataTable.NewRow();
                    // Rows missing from the sheet produce no DataRow, so blank lines in the file
                    // do not appear in the table.
                    if (row != null)
                    {
                        // Cells to the right of the last header column are ignored, and empty
                        // cells leave the DataRow field at its default.
                        for (var index = row.FirstCellNum; index < cells; ++index)
                        {
                            if (row.GetCell(index) != null)
                            {
                                row1[index] = row.GetCell(index).ToString().Trim();
                            }
                        }

                        dataTable.Rows.Add(row1);
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the message, whatever type the
                // original failure had.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The import new.
        /// </summary>
        /// <param name="strFileName">
        /// The str file name.
        /// </param>
        /// <exception cref="Exception">
        /// </exception>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        public static DataTable ImportNew(string strFileName)
        {
            try
            {
                var dataTable = new DataTable();
                HSSFWorkbook hssfWorkbook;
                using (var fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    hssfWorkbook = new HSSFWorkbook(fileStream);
                }

                var hssfSheet = hssfWorkbook.GetSheetAt(0);
                var hssfRow = hssfSheet.GetRow(0);
                var cells = hssfRow.LastCellNum;
                for (var j = 0; j < cells; ++j)
                {
                    var cell = hssfRow.GetCell(j);
                    // Convert.ToString returns an empty string for a missing header cell, and
                    // Columns.Add then assigns a default name such as Column1 instead of throwing.
                    dataTable.Columns.Add(Convert.ToString(cell));
                }

                // Starting at FirstRowNum rather than FirstRowNum + 1 means a header in row 0 is
                // also added as the first DataRow; headers Name and Age yield a first row holding
                // "Name" and "Age".
                for (var rowIndex = hssfSheet.FirstRowNum; rowIndex <= hssfSheet.LastRowNum; ++rowIndex)
                {
                    var row = hssfSheet.GetRow(rowIndex);
                    var row1 = dataTable.NewRow();
                    if (row != null)
                    {
                        for (var index = row.FirstCellNum; index < cells; ++index)
                        {
                            if (row.GetCell(index) != null)
                            {
                                row1[index] = row.GetCell(index).ToString().Trim();
                            }
                        }

                        dataTable.Rows.Add(row1);
                    }
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                // As in Import, the original exception type is replaced by a plain Exception with
                // the same message.
                throw new Exception(ex.Message);
            }
        }

        #endregion
    }
}
