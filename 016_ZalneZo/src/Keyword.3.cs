/*
 * Imports keyword rules from an Excel workbook the user picks, checks its header row against the
 * known export layouts, turns each data row into a JSON array and posts the whole set to the bot
 * service's /keyword/import endpoint. ImportKeyword drives the flow. TitleMatches validates the
 * header against the leading TitleNames entries. ExecuteScript runs JavaScript in the embedded
 * browser's main frame to show alerts and to report the outcome through importKeywordCallback.
 * Older 4- and 5-column layouts are padded so every posted row has the same shape as the full
 * 7-column layout.
 */
using Chromium.Remote.Event;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;

namespace ZalneZo
{
    partial class Keyword : JSObject
    {
        //关键词首行表头：序号、关键词、已回复、是否暂停、已配置、优先、转人工评论
        private static readonly string[] TitleNames = { "序号", "关键词", "已回复", "是否暂停", "已配置", "优先", "转人工评论" };

        /// <summary>
        /// Handler invoked from page script. The JavaScript callback fires only after a valid
        /// header and a completed post; a cancelled dialog or an unreadable file returns without
        /// calling back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ImportKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject result = new JObject();
            bool success = false;
            string message = "";
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "97-2013工作簿(*.xls,*.xlsx)|*.xls;*.xlsx";
            // Set to 1 when the sheet uses an older layout, so the missing trailing columns are
            // filled with defaults in every row.
            int addConfigured = 0;
            int addPriority = 0;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = openFileDialog.FileName;
            IWorkbook workbook = null;
            string extension = Path.GetExtension(fileName);
            FileStream fs = null;
            try
            {
                //打开文件准备导入
                fs = File.OpenRead(fileName);
                // Only the exact lowercase .xls extension selects the HSSF reader; any other
                // extension, including .xlsx, is read with XSSF.
                if (extension == ".xls")
                {
                    workbook = new HSSFWorkbook(fs);
                }
                else
                {
                    workbook = new XSSFWorkbook(fs);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取文件出错，请关闭文件后重试" + ex.Message);
                message = "";
            }
            finally
            {
                //关闭文件
                if (fs != null)
                    fs.Close();
            }
            // Loading failed and the error was already shown in a message box.
            if (workbook == null)
            {
                return;
            }
            ISheet iSheet = workbook.GetSheetAt(0);
            JArray rows = new JArray();
            string checkResult = "false";
            //第一行是表头
            IRow titleRow = iSheet.GetRow(0);
            // Highest column index read from each data row, taken from the header so that extra
            // cells in data rows are ignored.
            int lastColumn = titleRow.LastCellNum - 1;
            // Layout is detected by header width: 4 columns lacks the configured, priority and
            // transfer columns, 5 lacks priority and transfer, and 7 is complete. Any other width,
            // or header cells that differ from TitleNames, leaves checkResult false.
            if (titleRow.LastCellNum == 4)
            {
                addConfigured = 1;
                addPriority = 1;
                if (TitleMatches(titleRow, 4))
                {
                    checkResult = "true";
                }
            }
            if (titleRow.LastCellNum == 5)
            {
                addPriority = 1;
                if (TitleMatches(titleRow, 5))
                {
                    checkResult = "true";
                }
            }
            if (titleRow.LastCellNum == 7)
            {
                if (TitleMatches(titleRow, 7))
                {
                    checkResult = "true";
                }
            }
            try
            {
                if (checkResult != "true")
                {
                    ExecuteScript("alert('" + HttpUtility.JavaScriptStringEncode("抱歉，不支持此类表格导入,请确认导入的是本软件的导出的格式文档") + "')");
                }
                else
                {
                    // Row 0 is the header, so data starts at the next row.
                    for (int rowIndex = iSheet.FirstRowNum + 1; rowIndex <= iSheet.LastRowNum; rowIndex++)
                    {
                        IRow row = iSheet.GetRow(rowIndex);
                        JArray cells = new JArray();
                        for (int column = row.FirstCellNum; column <= lastColumn; column++)
                        {
                            ICell cell = row.GetCell(column);
                            // The serial-number column and empty cells contribute nothing to the
                            // row array.
                            if (cell == null || column == 0)
                            {
                                continue;
                            }
                            if (column == 1)
                            {
                                //多个关键词用|分隔
                                JArray keywords = new JArray();
                                // Example: " a|b||c " becomes ["a","b","c"], because empty
                                // segments are dropped.
                                string[] parts = cell.ToString().Trim().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string keyword in parts)
                                {
                                    keywords.Add(keyword);
                                }
                                cells.Add(keywords);
                            }
                            else if (column == 6)
                            {
                                // Transfer-to-human column: 是 maps to true, 默认 maps to default,
                                // and 否 or any other text maps to false.
                                string text = cell.ToString().Trim();
                                if (text == "否")
                                {
                                    cells.Add("false");
                                }
                                else if (text == "是")
                                {
                                    cells.Add("true");
                                }
                                else if (text == "默认")
                                {
                                    cells.Add("default");
                                }
                                else
                                {
                                    cells.Add("false");
                                }
                            }
                            else
                            {
                                cells.Add(cell.ToString().Trim());
                            }
                        }
                        // Padding worked through: a 4-column row gives keywords, replied and
                        // paused from columns 1 to 3, then false for configured, 否 for priority
                        // and false for transfer, six entries in all. A 5-column row gets only the
                        // last two. A 7-column row already has six entries from columns 1 to 6.
                        if (addConfigured == 1)
                        {
                            cells.Add("false");
                        }
                        if (addPriority == 1)
                        {
                            cells.Add("否");
                            cells.Add("false");
                        }
                        rows.Add(cells);
                    }

                    JObject param = new JObject();
                    param["timestamp"] = Convert.ToString(DateTime.Now.Ticks);
                    // The row array is serialised to a compact string and nested as the data
                    // field, so the body carries JSON inside a JSON string.
                    param["data"] = rows.ToString(Formatting.None);
                    string postData = param.ToString(Formatting.None);
                    string response = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "/keyword/import", postData, 30);
                    // Any non-empty response counts as success; its content is not inspected.
                    if (response.Length == 0)
                    {
                        MessageBox.Show("导入失败");
                        message = "导入失败";
                    }
                    else
                    {
                        success = true;
                    }
                    result["success"] = success;
                    result["message"] = message;
                    // The operation record is written whether or not the import succeeded.
                    OperationMessage.operationRecord(OperationType.TIANJIE, OperationContent.SIYOUZHISHIKU, "");
                    //返回导入结果
                    ExecuteScript("importKeywordCallback('" + result.ToString() + "')");
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show("导入异常，原因可能是表格有误：" + ex2.ToString());
            }
        }

        /// <summary>
        /// Compares the string form of the first count header cells with the same number of leading
        /// TitleNames entries; a single mismatch rejects the file.
        /// </summary>
        private static bool TitleMatches(IRow titleRow, int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (titleRow.GetCell(i).ToString() != TitleNames[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs script in the frame named main of the browser owned by pForm, which must be an
        /// HtmlUIForm.
        /// </summary>
        private void ExecuteScript(string code)
        {
            ((HtmlUIForm)pForm).Chromium.Browser.GetFrame("main").ExecuteJavascript(code);
        }
    }
}
