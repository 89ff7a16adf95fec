/*
 * Builds and reads legacy binary Excel workbooks through NPOI's HSSFWorkbook. An instance holds
 * one workbook, either loaded from a template file or created empty with property sets attached,
 * and its instance methods add sheets from DataTables or write single cells into that workbook.
 * SaveAsFile or DataSetToExcelStream then serialize the same workbook. Each sheet-addressed method
 * looks the sheet up by name on every call and stores it in _CurrentSheet, so that field only
 * reflects the latest call. The static Import and ImportNew open a file on their own and turn its
 * first sheet into a DataTable of strings.
 */
using System;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using System.IO;
using System.Data;

namespace IxreDor
{
    public partial class NPOIHelper
    {
      private string _TempletFile;
      private string _SaveFile;
      private string _Company;
      private string _Subject;
      /// <summary>
      /// The single workbook that every instance method reads and writes; it is assigned only by a
      /// constructor.
      /// </summary>
      private HSSFWorkbook NPOIExcel;
      /// <summary>
      /// Scratch reference overwritten by each sheet-addressed method; no method relies on its
      /// value from an earlier call.
      /// </summary>
      private ISheet _CurrentSheet;


      public string TempletFile
      {
          get { return _TempletFile; }
      }
      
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
      /// The template is parsed into memory and its stream is closed right after, so later writes
      /// never touch the template file. An empty path or a missing file throws before any workbook
      /// exists. SaveFile stays unset here, so it must be assigned before SaveAsFile.
      /// </summary>
      public NPOIHelper(string templetFile)
      {
          NPOIExcel = null;
          _CurrentSheet = null;
          _Company = "";
          _Subject = "";
          if (templetFile == "")
              throw new Exception("输入的文件不存在！");
          else
          {
              if (File.Exists(templetFile))
              {
                  using (FileStream fs = new FileStream(templetFile, FileMode.Open, FileAccess.Read))
                  {
                      NPOIExcel = new HSSFWorkbook(fs);
                  }
              }
              else
                  throw new Exception("输入的文件不存在！");
          }
          _TempletFile = templetFile;
      }
      /// <summary>
      /// Starts from an empty workbook and attaches fresh document and summary property sets while
      /// Company is still empty.
      /// </summary>
      public NPOIHelper()
      {
          NPOIExcel = new HSSFWorkbook();
          _CurrentSheet = null;
          _Company = "";
          _Subject = "";
          SetDocumentProperty();
      }
      

      /// <summary>
      /// An empty DataSet yields three blank sheets rather than none; otherwise each table becomes
      /// one sheet. SaveFile must be set beforehand, because SaveAsFile throws otherwise.
      /// </summary>
      public void DataSetToExcelFile(DataSet ds)
      {
          if (ds.Tables.Count == 0)
              CreateNewExcel();
          else
          {
              foreach (DataTable dt in ds.Tables)
              {
                  WriteDataTableToSheet(dt);
              }
          }

          SaveAsFile();
      }
     
      /// <summary>
      /// Builds sheets the same way as DataSetToExcelFile but serializes into memory; after
      /// writing, the stream's position sits past the written bytes, so a reader must rewind it
      /// first.
      /// </summary>
      public MemoryStream DataSetToExcelStream(DataSet ds)
      {
          if (ds.Tables.Count == 0)
              CreateNewExcel();
          else
          {
              foreach (DataTable dt in ds.Tables)
              {
                  WriteDataTableToSheet(dt);
              }
          }
          MemoryStream ms = new MemoryStream();

          NPOIExcel.Write(ms);
          return ms;
      }
      private void WriteDataTableToSheet(DataTable dt)
      {
          string sheetName = dt.TableName;
          // A table whose name already exists as a sheet is skipped entirely, so passing the same
          // DataSet twice adds nothing the second time.
          if (NPOIExcel.Workbook.GetSheetIndex(sheetName) != -1)
              return;
          ISheet sheet = NPOIExcel.CreateSheet(sheetName);
          //创建标题行
          int colCount = dt.Columns.Count;
          int rowCount = dt.Rows.Count;
          // Row 0 holds the column names and data row i goes to sheet row i + 1; for example, a
          // 2-row table fills sheet rows 1 and 2.
          IRow headerCow = sheet.CreateRow(0);

          for (int i = 0; i < colCount; i++)
          {
              headerCow.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
          }
          for (int i = 0; i < rowCount; i++)
          {
              IRow record = sheet.CreateRow(i + 1);
              for (int j = 0; j < colCount; j++)
              {
                  // Every value is stored as text via ToString, so numbers and dates become string
                  // cells, and DBNull becomes an empty string.
                  record.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
              }
          }          
      }

      /// <summary>
      /// Creates the sheet when the name is unknown and the row when it does not exist yet, then
      /// creates a new cell at col holding the text.
      /// </summary>
      public void WriteToCell(string sheetName, int row, int col, string value)
      {
          _CurrentSheet = NPOIExcel.GetSheet(sheetName);
          IRow rowObj;
          if (_CurrentSheet != null)
            rowObj = _CurrentSheet.GetRow(row);
          else
          {  
              _CurrentSheet = NPOIExcel.CreateSheet(sheetName);
              rowObj = _CurrentSheet.CreateRow(row);
          }
          if (rowObj == null)
              rowObj = _CurrentSheet.CreateRow(row);
          rowObj.CreateCell(col).SetCellValue(value);          
      }
      /// <summary>
      /// Follows the same lookup-or-create path as WriteToCell, but the stored text is the value
      /// with "@" put in front of it.
      /// </summary>
      public void WriteToCellN(string sheetName, int row, int col, string value)
      {
          _CurrentSheet = NPOIExcel.GetSheet(sheetName);
          IRow rowObj=null;
          if (_CurrentSheet != null)
              rowObj = _CurrentSheet.GetRow(row);
          else
          {
              _CurrentSheet = NPOIExcel.CreateSheet(sheetName);
              rowObj = _CurrentSheet.CreateRow(row);
          }
          if (rowObj == null)
              rowObj = _CurrentSheet.CreateRow(row);
          rowObj.CreateCell(col).SetCellValue("@" + value);            
      }
      
      //col 是列编码以0为基准
      public void SetColumnWidth(string sheetName,int width,int col)
      {
          // width goes straight to ISheet.SetColumnWidth, which counts in 1/256 of a character
          // width; unknown sheet names are ignored.
          _CurrentSheet = NPOIExcel.GetSheet(sheetName);
          if (_CurrentSheet != null)
              _CurrentSheet.SetColumnWidth(col, width);
      }
      //设置默认列的宽度，width以数字为单位
      public void SetDefaultColumnWidth(string sheetName, int width)
      {
          // Unlike SetColumnWidth, this width is in whole characters, as ISheet.DefaultColumnWidth
          // expects.
          _CurrentSheet = NPOIExcel.GetSheet(sheetName);
          if(_CurrentSheet!=null)
            _CurrentSheet.DefaultColumnWidth = width;
      }
      public void SetDefaultRowHeight(string sheetName, short height)
      {
          // height goes to DefaultRowHeight, which NPOI measures in twips (1/20 point); unknown
          // sheet names do nothing.
          _CurrentSheet = NPOIExcel.GetSheet(sheetName);
          if (_CurrentSheet != null)
                _CurrentSheet.DefaultRowHeight =height;
      }

      public void SaveAsFile()
      {
        // Throws when SaveFile is null or empty. FileMode.Create overwrites an existing file, and
        // the workbook stays in memory, so it can be saved again.
        if ((_SaveFile == null) || (_SaveFile == ""))
            throw new Exception("输入的文件不存在！");
        else
        {
            FileStream fs = new FileStream(SaveFile, FileMode.Create);
            NPOIExcel.Write(fs);
            fs.Close();
        }
      }

      


      /// <summary>
      /// Reads Company at the moment it runs; the summary information is created empty.
      /// </summary>
      private void SetDocumentProperty()
      {
          DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
          dsi.Company = Company;
          NPOIExcel.DocumentSummaryInformation = dsi;

          SummaryInformation summary = PropertySetFactory.CreateSummaryInformation();
          NPOIExcel.SummaryInformation = summary;
      }
      /// <summary>
      /// Used only when a DataSet has no tables, so the output still contains three default sheets.
      /// </summary>
      private void CreateNewExcel()
      {
          NPOIExcel.CreateSheet("Sheet1");
          NPOIExcel.CreateSheet("Sheet2");
          NPOIExcel.CreateSheet("Sheet3");
      }
      /// <summary>
      /// 从EXCEL文件中导出数据到表,只读取第一个sheet
      /// </summary>
      /// <param name="strFileName">EXCEL文件路径</param>
      public static DataTable Import(string strFileName)
      {
          // Takes column names from row 0 of the first sheet, with LastCellNum as the column
          // count; for example, headers in A to C give 3 columns. Data starts one row below
          // FirstRowNum, missing rows are skipped, and each non-null cell is stored as trimmed
          // text. Any failure is rethrown as a plain Exception that carries only the original
          // message.
          try
          {
              DataTable dt = new DataTable();
              
              using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
              {
                  HSSFWorkbook hssfworkbook = new HSSFWorkbook(fs);
                  ISheet sheet = hssfworkbook.GetSheetAt(0);
                  System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                  IRow headerRow = sheet.GetRow(0);
                  int cellCount = headerRow.LastCellNum;

                  for (int j = 0; j < cellCount; j++)
                  {
                      ICell cell = headerRow.GetCell(j);

                      // Cell text becomes the column name, and DataColumnCollection.Add throws on
                      // a duplicate name.
                      dt.Columns.Add(cell.ToString());
                  }
                  for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                  {

                      IRow row = sheet.GetRow(i);
                      DataRow dataRow = dt.NewRow();

                      if (row != null)
                      {
                          // Columns before FirstCellNum stay DBNull, and cells at or past
                          // cellCount are dropped even when present.
                          for (int j = row.FirstCellNum; j < cellCount; j++)
                          {
                              if (row.GetCell(j) != null)
                                  dataRow[j] = row.GetCell(j).ToString().Trim();
                          }
                          dt.Rows.Add(dataRow);
                      }
                  }
              }
              return dt;
          }
          catch (Exception e)
          {
              throw new Exception(e.Message);
          }
      }

      /// <summary>
      /// Unlike Import, the loop starts at FirstRowNum, so the header row is also added as the
      /// first data row. A null header cell gives an empty name through Convert.ToString, which
      /// makes DataTable assign a default column name.
      /// </summary>
      public static DataTable ImportNew(string strFileName)
      {
          try
          {
              DataTable dt = new DataTable();

              using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
              {
                  HSSFWorkbook hssfworkbook = new HSSFWorkbook(fs);
                  ISheet sheet = hssfworkbook.GetSheetAt(0);
                  System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                  IRow headerRow = sheet.GetRow(0);
                  int cellCount = headerRow.LastCellNum;

                  for (int j = 0; j < cellCount; j++)
                  {
                      ICell cell = headerRow.GetCell(j);
                      dt.Columns.Add(Convert.ToString(cell));
                  }
                  for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                  {

                      IRow row = sheet.GetRow(i);
                      DataRow dataRow = dt.NewRow();
                      // A missing row adds nothing, and every later row keeps its index order.
                      if (row == null) continue;
                      for (int j = row.FirstCellNum; j < cellCount; j++)
                      {
                          if (row.GetCell(j) != null)
                              dataRow[j] = row.GetCell(j).ToString().Trim();
                      }
                      dt.Rows.Add(dataRow);


                  }
              }
              return dt;
          }
          catch (Exception e)
          {
              throw new Exception(e.Message);
          }
      }
    }
}
