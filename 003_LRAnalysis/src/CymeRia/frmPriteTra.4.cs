/*
 * Exports report data that the browser side sends through a Chromium V8 handler as an Excel file.
 * The four string arguments are cleaned by fixed text replacements, the JSON is turned into Excel
 * bytes by ExcelTable.Json2Table, and a file title is chosen from the report type. A save dialog
 * then lets the user pick a path, the bytes are written there, and Command.OpenFile opens the
 * result. Problems before the dialog show a message box, while exceptions during saving are caught
 * with no message.
 */
using Chromium.Remote.Event;
using Net.HtmlUI;
using CymeRia.Code;
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using C1.C1Zip;
using ReportModel = CymeRia.Code.ReportModel;

namespace CymeRia
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Shown for each early exit: a wrong argument count, a failed or null conversion, or a
        /// report type that has no title.
        /// </summary>
        private const string ExportFailedMessage = "导出失败";
        private const string NamePrefixFind = "NAME_PREFIX_FIND";
        private const string NamePrefixReplacement = "NAME_PREFIX_REPLACEMENT";
        private const string JsonRemoveText = "JSON_REMOVE_TEXT";
        private const string JsonFindText = "JSON_FIND_TEXT";
        private const string JsonReplacement = "JSON_REPLACEMENT";
        private const string FirstModeKey = "MODE_KEY_1";
        private const string SecondModeKey = "MODE_KEY_2";
        private const string FirstModeSuffix = "MODE_SUFFIX_1";
        private const string SecondModeSuffix = "MODE_SUFFIX_2";

        /// <summary>
        /// FirstModeKey is checked first, so a mode holding both keys gets only FirstModeSuffix.
        /// For example, title "T" with mode "xMODE_KEY_1" gives "TMODE_SUFFIX_1", and a mode
        /// holding neither key returns the title unchanged.
        /// </summary>
        private static string AppendModeSuffix(string title, string mode)
        {
            if (mode.Contains(FirstModeKey))
            {
                return title + FirstModeSuffix;
            }
            if (mode.Contains(SecondModeKey))
            {
                return title + SecondModeSuffix;
            }
            return title;
        }

        /// <summary>
        /// The four arguments are read by position: report key, table JSON, file name prefix and
        /// mode.
        /// </summary>
        void ExportExcel(object sender, CfrV8HandlerExecuteEventArgs args)
        {
            if (args.Arguments.Length != 4)
            {
                MessageBox.Show(this, ExportFailedMessage);
                return;
            }
            string reportKey = args.Arguments[0].ToString();
            string json = args.Arguments[1].ToString();
            string namePrefix = args.Arguments[2].ToString();
            string mode = args.Arguments[3].ToString();
            // An empty prefix is left as is, so the suggested file name is then just the title.
            if (!string.IsNullOrEmpty(namePrefix))
            {
                namePrefix = namePrefix.Replace(NamePrefixFind, NamePrefixReplacement);
            }
            ReportModel.ReportType reportType = this.GetReportType(reportKey);
            // The removal runs before the find-and-replace, so the replacement only sees text that
            // has already lost JsonRemoveText.
            json = json.Replace(JsonRemoveText, "");
            json = json.Replace(JsonFindText, JsonReplacement);
            // An exception from the conversion, including a result that is not a byte array and so
            // fails the cast, leaves file null. That leads to the same failure message as a null
            // result.
            byte[] file = null;
            try
            { file = (byte[])ExcelTable.Json2Table(json); }
            catch (Exception) { }
            if (file == null)
            {
                MessageBox.Show(this, ExportFailedMessage);
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel|*.xls|所有文件|*.*";
            string title = "";
            // Types in the first group add a suffix chosen from the mode. The day, time and voice
            // types use fixed titles and ignore the mode. Any other type leaves the title empty.
            switch (reportType)
            {
                case ReportModel.ReportType.FluxSource: title = AppendModeSuffix("流量统计-来源分析", mode); break;
                case ReportModel.ReportType.FluxDomain: title = AppendModeSuffix("流量统计-域名分析", mode); break;
                case ReportModel.ReportType.FluxArea: title = AppendModeSuffix("流量统计-地区分析", mode); break;
                case ReportModel.ReportType.ChatSource: title = AppendModeSuffix("会话统计-来源分析", mode); break;
                case ReportModel.ReportType.ChatTalkPage: title = AppendModeSuffix("会话统计-会话页面分析", mode); break;
                case ReportModel.ReportType.ChatArea: title = AppendModeSuffix("会话统计-地区分析", mode); break;
                case ReportModel.ReportType.ChatDepartment: title = AppendModeSuffix("会话统计-部门分析", mode); break;
                case ReportModel.ReportType.OperatorQuality: title = AppendModeSuffix("客服绩效-服务质量", mode); break;
                case ReportModel.ReportType.OperatorTalkEvaluate: title = AppendModeSuffix("客服绩效-会话评价统计", mode); break;
                case ReportModel.ReportType.OperatorTalkMark: title = AppendModeSuffix("客服绩效-会话质检统计", mode); break;
                case ReportModel.ReportType.OperatorFirstNew: title = AppendModeSuffix("客服绩效-初见客户统计", mode); break;
                case ReportModel.ReportType.OperatorInNew: title = AppendModeSuffix("客服绩效-首次咨询新客数", mode); break;
                case ReportModel.ReportType.IntegratedSource: title = AppendModeSuffix("综合统计-来源分析", mode); break;
                case ReportModel.ReportType.IntegratedDomain: title = AppendModeSuffix("综合统计-域名分析", mode); break;
                case ReportModel.ReportType.IntegratedDepartment: title = AppendModeSuffix("综合统计-部门分析", mode); break;
                case ReportModel.ReportType.IntegratedArea: title = AppendModeSuffix("综合统计-地区分析", mode); break;
                case ReportModel.ReportType.FluxDay: title = "流量统计-日趋势分析"; break;
                case ReportModel.ReportType.FluxTime: title = "流量统计-分时统计"; break;
                case ReportModel.ReportType.ChatDay: title = "会话统计-日趋势分析"; break;
                case ReportModel.ReportType.ChatTime: title = "会话统计-分时统计"; break;
                case ReportModel.ReportType.IntegratedDay: title = "综合统计-日趋势分析"; break;
                case ReportModel.ReportType.IntegratedTime: title = "综合统计-分时统计"; break;
                case ReportModel.ReportType.VoiceTime: title = "电话统计-分时统计"; break;
                case ReportModel.ReportType.VoiceDay: title = "电话统计-日呼入趋势"; break;
                case ReportModel.ReportType.VoiceSource: title = "电话统计-来源分析"; break;
                case ReportModel.ReportType.VoiceDomain: title = "电话统计-域名分析"; break;
            }
            // An empty title stops the export before the dialog opens.
            if (title.Length == 0)
            {
                MessageBox.Show(this, ExportFailedMessage);
                return;
            }
            // The name is only a suggestion, and the user may change it in the dialog.
            dialog.FileName = namePrefix + title;
            // An exception from the dialog, the write or the open is caught without a message,
            // unlike the earlier failures.
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string path = dialog.FileName;
                    // FileMode.Create replaces an existing file at the chosen path, cutting it to
                    // zero length first.
                    using (FileStream stream = new FileStream(path, FileMode.Create))
                    {
                        stream.Write(file, 0, file.Length);
                    }
                    // The file is opened only after the using block has closed the stream, so all
                    // bytes have been written by then.
                    Command.OpenFile(path);
                }
            }
            catch (Exception) { }
        }
    }
}
