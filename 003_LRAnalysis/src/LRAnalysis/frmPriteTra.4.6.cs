/*
 * A V8 handler on this form receives four arguments from page script: a report name, base64 image
 * content (PNG data-URL prefix optional), a time text and a style hint. It decodes the image,
 * builds a default file name from the report type, asks the user where to save, writes the bytes
 * there and opens the file with the shell. A wrong argument count, content that cannot be decoded
 * or a report type with no file name shows a generic export-failed message. Errors from the
 * dialog, the write or the launch are swallowed silently.
 */
using Chromium.Remote.Event;
using Net.HtmlUI;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 报表保存到文件
        /// </summary>
        private void _SaveReportFile(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The arguments must arrive as an object array of exactly four items, in the order
            // name, content, time, style.
            if (((object[])e.Arguments).Length != 4)
            {
                MessageBox.Show(this, "导出失败");
                return;
            }

            string reportname = ((object[])e.Arguments)[0].ToString();
            string content = ((object[])e.Arguments)[1].ToString();
            string time = ((object[])e.Arguments)[2].ToString();
            string tableStyle = ((object[])e.Arguments)[3].ToString();

            // Colons are not allowed in Windows file names, so a time like "10:05" becomes "10-05"
            // before it is used as the file-name prefix.
            if (time != null && time.Length > 0)
            {
                time = time.Replace(":", "-");
            }

            ReportType reportType = GetReportType(reportname);

            // Removing the data-URL prefix leaves only base64 text. Base64 never contains spaces,
            // so any space is turned back into a '+'.
            content = content.Replace("data:image/png;base64,", "");
            content = content.Replace(" ", "+");

            byte[] bytes = null;
            // A decode failure is swallowed and leaves bytes null, which the check below turns
            // into the failure message.
            try
            {
                bytes = Convert.FromBase64String(content);
            }
            catch (Exception)
            {
            }

            if (bytes == null)
            {
                MessageBox.Show(this, "导出失败");
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "所有文件|*.*";

            string fileName = "";
            // This flag decides whether a table or chart suffix is added. Day and time reports and
            // unmatched types get no suffix.
            bool withStyle = true;
            switch (reportType)
            {
                case ReportType.IntegratedSource:
                    fileName = "IntegratedSource";
                    break;
                case ReportType.IntegratedArea:
                    fileName = "IntegratedArea";
                    break;
                case ReportType.IntegratedDomain:
                    fileName = "IntegratedDomain";
                    break;
                case ReportType.IntegratedDepartment:
                    fileName = "IntegratedDepartment";
                    break;
                case ReportType.IntegratedDay:
                    fileName = "IntegratedDay";
                    withStyle = false;
                    break;
                case ReportType.IntegratedTime:
                    fileName = "IntegratedTime";
                    withStyle = false;
                    break;
                case ReportType.OperatorTalkEvaluate:
                    fileName = "OperatorTalkEvaluate";
                    break;
                case ReportType.OperatorFirstNew:
                    fileName = "OperatorFirstNew";
                    break;
                case ReportType.OperatorInNew:
                    fileName = "OperatorInNew";
                    break;
                case ReportType.OperatorQuality:
                    fileName = "OperatorQuality";
                    break;
                case ReportType.OperatorTalkMark:
                    fileName = "OperatorTalkMark";
                    break;
                // ChatSource has no name of its own and shares the ChatArea file name.
                case ReportType.ChatSource:
                case ReportType.ChatArea:
                    fileName = "ChatArea";
                    break;
                case ReportType.ChatDepartment:
                    fileName = "ChatDepartment";
                    break;
                case ReportType.ChatTalkPage:
                    fileName = "ChatTalkPage";
                    break;
                case ReportType.ChatDay:
                    fileName = "ChatDay";
                    withStyle = false;
                    break;
                case ReportType.ChatTime:
                    fileName = "ChatTime";
                    withStyle = false;
                    break;
                case ReportType.FluxSource:
                    fileName = "FluxSource";
                    break;
                case ReportType.FluxArea:
                    fileName = "FluxArea";
                    break;
                case ReportType.FluxDomain:
                    fileName = "FluxDomain";
                    break;
                case ReportType.FluxDay:
                    fileName = "FluxDay";
                    withStyle = false;
                    break;
                case ReportType.FluxTime:
                    fileName = "FluxTime";
                    withStyle = false;
                    break;
                // An unmatched type leaves fileName empty, so the empty-name check below rejects
                // the export.
                default:
                    withStyle = false;
                    break;
            }

            if (withStyle)
            {
                // The table check runs first, so a hint containing both words gets the table
                // suffix. A hint containing neither adds nothing.
                if (tableStyle.Contains("table"))
                {
                    fileName += "(表格)";
                }
                else if (tableStyle.Contains("chart"))
                {
                    fileName += "(图表)";
                }
            }

            if (fileName.Length == 0)
            {
                MessageBox.Show(this, "导出失败");
                return;
            }

            // The time text is the prefix, so time "10:05" with an area flux report shown as a
            // table suggests "10-05FluxArea(表格)".
            dialog.FileName = time + fileName;
            // Any exception from the dialog, the file write or the launch is caught and ignored,
            // with no message shown.
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string path = dialog.FileName;
                    // FileMode.Create overwrites a file that already exists at the chosen path.
                    using (FileStream stream = new FileStream(path, FileMode.Create))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    // Starting the saved path opens it with the program associated with its
                    // extension.
                    Process.Start(path);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
