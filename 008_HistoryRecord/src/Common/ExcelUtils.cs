/*
 * Writes a list of objects to an .xlsx file with NPOI: a merged title row, a header row built from
 * properties carrying LocalizedDisplayName, then one row per item with each such property's value
 * as text. The public ExportToExcel copies its arguments into a CallbackState and runs that
 * object's ExportToExcel through Task.Factory.StartNew, returning the path it yields. Properties
 * come from the first item's runtime type, and the title and header rows are written only while
 * handling that first item. Any exception is passed to Logger.debug and the path is still
 * returned.
 */
using HistoryRecord.Common.CustomAttributes;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace HistoryRecord.Common
{
    public class ExcelUtils
    {
        private const string TitleStyle = "title";

        /// <summary>
        /// Every call creates a new style and font (10-point, left aligned, no wrap); only the
        /// value "title" switches alignment to centre, and the dynamic argument must be a string or
        /// the cast throws.
        /// </summary>
        private static ICellStyle Getcellstyle(IWorkbook wb, dynamic type)
        {
            ICellStyle csHead = wb.CreateCellStyle();
            IFont fHead = wb.CreateFont();
            fHead.FontName = "微软雅黑"; //名称
            fHead.FontHeightInPoints = 10; //字号
            csHead.Alignment = HorizontalAlignment.Left;
            csHead.VerticalAlignment = VerticalAlignment.Center;
            csHead.WrapText = false;
            csHead.Indention = 0;
            var t = (string)type;
            if (t == TitleStyle)
            {
                csHead.SetFont(fHead);
                csHead.Alignment = HorizontalAlignment.Center;
            }
            else
            {
                csHead.SetFont(fHead);
            }

            return csHead;
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <typeparam name="T">导出数据类型</typeparam>
        /// <param name="data">导出数据</param>
        /// <param name="head">表头</param>
        /// <param name="sheetName">sheet名称</param>
        /// <param name="filePath">导出路径</param>
        public static async Task<string> ExportToExcel<T>(List<T> data, string head, string sheetName, string filePath)
        {
            // The arguments become fields so the parameterless instance method can run as a
            // Func<string> on the task.
            var state = new CallbackState<T> { filePath = filePath, sheetName = sheetName, data = data, head = head };
            var ret = await Task.Factory.StartNew(new Func<string>(state.ExportToExcel));
            return ret;
        }

        private sealed class CallbackState<T>
        {
            public string filePath;
            public string sheetName;
            public List<T> data;
            public string head;

            public string ExportToExcel()
            {
                string ret = string.Empty;
                try
                {
                    ret = filePath;
                    IWorkbook workbook = new XSSFWorkbook();
                    // A null or empty sheet name falls back to "Sheet1".
                    sheetName = string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName;
                    ISheet sheet = workbook.CreateSheet(sheetName);
                    int i = 0;
                    var props = default(PropertyInfo[]);

                    // With an empty list no rows are created, but the workbook with its empty
                    // sheet is still written.
                    foreach (T item in data)
                    {
                        if (props == null)
                        {
                            // Read once and reused for every item; a null first item throws here
                            // and lands in the catch below.
                            props = item.GetType().GetProperties();//通过反射获得类型对象的属性
                        }

                        if (i == 0)
                        {
                            // The merge spans every property, attributed or not, while columns are
                            // filled only for attributed ones: with 5 properties and 3 attributed,
                            // the title covers columns 0–4 and data fills 0–2.
                            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, props.Length - 1)); //合并列

                            IRow row1 = sheet.CreateRow(0);
                            // Row height is in twentieths of a point, so 400 gives 20 points.
                            row1.Height = 400;
                            ICell cell1 = row1.CreateCell(0);
                            cell1.CellStyle = Common.ExcelUtils.Getcellstyle(workbook, TitleStyle);
                            cell1.SetCellValue(head);

                            IRow row2 = sheet.CreateRow(1);
                            row2.Height = 400;

                            // j advances only for attributed properties, so header columns stay
                            // contiguous.
                            int j = 0;
                            foreach (var prop in props)
                            {
                                var propname = prop.Name;
                                var showtext = string.Empty;
                                var lshow = prop.GetCustomAttributes(true)
                                    .Where(x => x.GetType().Equals(typeof(LocalizedDisplayName)))
                                    .FirstOrDefault();
                                if (lshow == null)
                                {
                                    continue;
                                }

                                LocalizedDisplayName showname = (LocalizedDisplayName)lshow;
                                showtext = showname.ZhcnName;

                                //设置单元格格式
                                ICell cell0 = row2.CreateCell(j);
                                cell0.CellStyle = Common.ExcelUtils.Getcellstyle(workbook, "");

                                //填充表头
                                if (!string.IsNullOrEmpty(showtext))
                                {
                                    cell0.SetCellValue(showtext);
                                }
                                else
                                {
                                    cell0.SetCellValue(propname);
                                }
                                //设置列宽
                                sheet.SetColumnWidth(j, 4024);
                                //一列一列赋值
                                j++;
                            }
                        }

                        // Data starts below the title and header: item 0 goes to row 2, item 1 to
                        // row 3.
                        IRow row = sheet.CreateRow(i + 2);
                        int k = 0;
                        foreach (var prop in props)
                        {
                            // The same attribute filter as the header keeps k in step with j, so
                            // each value lands under its heading.
                            var plshow = prop.GetCustomAttributes(true)
                                    .Where(x => x.GetType().Equals(typeof(LocalizedDisplayName)))
                                    .FirstOrDefault();
                            if (plshow == null)
                            {
                                continue;
                            }

                            //① 表内容格式化
                            ICell cellc = row.CreateCell(k);
                            cellc.CellStyle = Common.ExcelUtils.Getcellstyle(workbook, "");

                            //② 基本数据赋值
                            string cellValue;
                            // Values are written through ToString, so numbers and dates become
                            // text cells, and null becomes an empty string.
                            var valuexx = prop.GetValue(item, null);
                            if (valuexx != null)
                            {
                                cellValue = prop.GetValue(item, null).ToString();
                            }
                            else
                            {
                                cellValue = "";
                            }
                            cellc.SetCellValue(cellValue);
                            k++;
                        }

                        i++;
                    }

                    // File.Create replaces any existing file at this path.
                    using (FileStream stm = File.Create(ret))
                    {
                        workbook.Write(stm);
                    }

                }
                catch (Exception ex)
                {
                    // On failure ret still holds filePath, so the caller cannot tell from the
                    // result whether the file was written.
                    Logger.debug("Excel导出异常：", ex);
                }

                return ret;
            }
        }
    }
}
