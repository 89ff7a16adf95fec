/*
 * Lets the user pick an .xls spreadsheet of keyword rows, checks that its first sheet has the
 * expected three-column header, and turns each data row into a small JSON array of type code,
 * keywords and answer. Rows typed as combinations with '|' in the keyword cell also get a fourth
 * element holding '/'-separated word groups. The collected rows are posted to the bot service's
 * updateImportHitRate endpoint with the current user ID. The outcome goes back to the host form
 * through a reflection call to its SendMessage method, while template errors go through
 * ShowValidateMessage instead.
 */
using System;
using System.Windows.Forms;

using Net.HtmlUI.ChromiumCore;
using System.Runtime.CompilerServices;
using Chromium.Remote;
using Chromium.Remote.Event;

using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Chromium.WebBrowser;

namespace ZalneZo
{
    partial class Keyword:JSObject
    {
        /// <summary>
        /// Handler for a V8 call from the page; the arguments are not read, and every reply is
        /// pushed to the form rather than returned through e.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewImportKeyword(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            JObject data = new JObject();
            bool actionRes = false;
            string message = "";
            DialogResult dr= System.Windows.Forms.DialogResult.No;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel文件(*.xls)|*.xls";
            dr = ofd.ShowDialog();
            // A cancelled or closed dialog ends the import silently, with no reply sent to the
            // page.
            if (dr != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string filePath = ofd.FileName.ToString();
            IWorkbook workbook = null;
            string suffix = Path.GetExtension(filePath);
            try
            {
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(filePath))
                {
                    // The switch compares the extension exactly, so a file whose extension is in a
                    // different letter case falls to the default branch and leaves workbook null.
                    switch (suffix)
                    {
                        case ".xls":
                            workbook = new HSSFWorkbook(fileStream);
                            break;
                        default:
                            message = "请选择.xls格式的Excel文件！";
                            actionRes = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogServerError("[Keyword NewImportKeyword]上传Excel异常：" + ex.Message);
                actionRes = false;
                message = @"上传Excel错误！";
            }
            // Reached when the extension branch or the file read produced no workbook; the page
            // then gets result false with whichever message was set above.
            if (workbook == null)
            {
                data.Add("result", actionRes);
                data.Add("message", message);
                LogHelper.LogOperation(OperationType.TIANJIE, OperationContent.SIYOUZHISHIKU, "");
                this.pForm.GetType().InvokeMember("SendMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.pForm, new object[] { "8A128CDF5D6DD075", JsonConvert.SerializeObject(data) });
                return;
            }
            ISheet sheet = workbook.GetSheetAt(0);
            JArray jArray = new JArray();
            string templateFlag = "0";
            IRow headerRow = sheet.GetRow(0);
            int lastCellIndex = 0;
            // Template errors are shown through ShowValidateMessage with code 1004 and end the
            // method without any SendMessage reply.
            if (headerRow == null)
            {
                this.pForm.GetType().InvokeMember("ShowValidateMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.pForm, new object[] { "1004", @"导入模板格式错误！" });
                return;
            }
            // LastCellNum is one past the last cell index, so a valid three-column header gives
            // lastCellIndex 2 and each data row is read over columns 0 to 2.
            lastCellIndex = headerRow.LastCellNum - 1;
            try
            {
                if (headerRow.LastCellNum != 3)
                {
                    this.pForm.GetType().InvokeMember("ShowValidateMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.pForm, new object[] { "1004", @"导入模板格式错误！" });
                    return;
                }
                // The keyword column accepts either of two captions; the type and answer captions
                // must match exactly.
                if (headerRow.GetCell(0).ToString() == "类型"
                    && (headerRow.GetCell(1).ToString() == "关键词" || headerRow.GetCell(1).ToString() == "关键字")
                    && headerRow.GetCell(2).ToString() == "答案")
                {
                    templateFlag = "1";
                }
                if (templateFlag != "1")
                {
                    this.pForm.GetType().InvokeMember("ShowValidateMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.pForm, new object[] { "1004", @"导入模板格式错误！" });
                    return;
                }
                // Starts one row below the first row so the header is skipped; missing rows in
                // gaps are skipped too.
                for (int rowIndex = sheet.FirstRowNum + 1; rowIndex <= sheet.LastRowNum; rowIndex++)
                {
                    IRow row = sheet.GetRow(rowIndex);
                    if (row == null)
                    {
                        continue;
                    }
                    JArray jtable = new JArray();
                    for (int cellIndex = row.FirstCellNum; cellIndex <= lastCellIndex; cellIndex++)
                    {
                        // A missing cell ends the row early, so the row is dropped unless it has
                        // already collected three entries.
                        if (row.GetCell(cellIndex) == null)
                        {
                            break;
                        }
                        // Column 0 maps the type text to a code: the plain type becomes "0", the
                        // combination type becomes "1".
                        if (cellIndex == 0)
                        {
                            string keywordType = row.GetCell(cellIndex).ToString().Trim();
                            if (keywordType == "普通")
                            {
                                jtable.Add("0");
                            }
                            else if (keywordType == "组合")
                            {
                                jtable.Add("1");
                            }
                            // Any other type text leaves jtable empty, so the row is abandoned and
                            // never reaches three entries.
                            if (jtable.Count == 0)
                            {
                                break;
                            }
                        }
                        else if (cellIndex == 1)
                        {
                            // For a plain row, or any row without '|', the cell is split on '|'
                            // into a keyword list; for example "A|B" gives ["A","B"], while a
                            // combination "A/B" gives ["A/B"].
                            if (row.GetCell(0).ToString().Trim() == "普通" || row.GetCell(cellIndex).ToString().Trim().IndexOf("|") == -1)
                            {
                                JArray keywords = new JArray();
                                foreach (string keyword in row.GetCell(cellIndex).ToString().Trim().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    keywords.Add(keyword);
                                }
                                jtable.Add(keywords);
                            }
                            else
                            {
                                // A combination row whose cell contains '|' keeps an empty
                                // placeholder here; its real content is added as groups once the
                                // row is complete.
                                jtable.Add("");
                            }
                        }
                        else
                        {
                            jtable.Add(row.GetCell(cellIndex).ToString().Trim());
                        }
                        // The row is emitted once the answer makes three entries.
                        if (jtable.Count == 3)
                        {
                            if (row.GetCell(0).ToString().Trim() == "组合")
                            {
                                JArray groups = new JArray();
                                // Each '|' segment becomes one group split on '/'; for example
                                // "A/B|C" gives [["A","B"],["C"]] as the fourth element.
                                if (row.GetCell(1).ToString().Trim().IndexOf("|") != -1)
                                {
                                    foreach (string group in row.GetCell(1).ToString().Trim().Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        JArray words = new JArray();
                                        foreach (string word in group.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                                        {
                                            words.Add(word);
                                        }
                                        groups.Add(words);
                                    }
                                    jtable.Add(groups);
                                }
                                jArray.Add(jtable);
                            }
                            else
                            {
                                jArray.Add(jtable);
                            }
                        }
                    }
                }
                JObject param = new JObject();
                param.Add("userId", SystemPara.GetUserInfo().UserID.ToString());
                // The row array is serialized to a JSON string and then embedded as a string
                // value, so the posted body carries it serialized twice.
                param.Add("updateKBTable", JsonConvert.SerializeObject(jArray, Formatting.None));
                string postData = JsonConvert.SerializeObject(param, Formatting.None);
                // Posts synchronously to the configured bot URL with a timeout argument of 30, and
                // the reply is parsed as a JSON object with result and message fields.
                string response = HttpUtil.SendHttpPost(SystemPara.WTBotUrl + "updateImportHitRate", postData, 30);
                JObject result = JObject.Parse(response);
                if (!Convert.ToBoolean(result["result"].ToString()))
                {
                    LogHelper.LogServerError("[Keyword NewImportKeyword]导入关键词失败：" + result["message"].ToString());
                    // The user-facing failure text is set only when the service returns a
                    // non-empty message; otherwise the page gets result false with an empty
                    // message.
                    if (result["message"].ToString() != "")
                    {
                        message = "导入关键词失败！";
                    }
                }
                else
                {
                    actionRes = true;
                }
                data.Add("result", actionRes);
                data.Add("message", message);
                LogHelper.LogOperation(OperationType.TIANJIE, OperationContent.SIYOUZHISHIKU, "");
                this.pForm.GetType().InvokeMember("SendMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.pForm, new object[] { "8A128CDF5D6DD075", JsonConvert.SerializeObject(data) });
            }
            catch (Exception ex)
            {
                LogHelper.LogServerError("[Keyword NewImportKeyword]导入关键词异常：" + ex.ToString());
            }
        }

    }
}
