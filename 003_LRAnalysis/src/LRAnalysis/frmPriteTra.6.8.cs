/*
 * Handles two JavaScript callbacks from the embedded Chromium page for exporting reports. One
 * tells the page whether the user may download Excel files. The other receives the file content as
 * base64, picks a caption from the report type, and asks the user where to save. It then writes
 * the decoded bytes to the chosen path and starts the saved file.
 */
using System;
using System.Diagnostics;
using System.IO;
using Net.HtmlUI;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Replies by calling the page's showDownLoadExcelPurview function with "有" when
        /// PublicClass.LRDownLoadExcelPurview is true and "无" otherwise. The flag is only read
        /// here.
        /// </summary>
        private void cefBrowser_js_OnDownloadFileEvent(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            CallWebFunction(this, "showDownLoadExcelPurview('" + (Code.PublicClass.LRDownLoadExcelPurview ? "有" : "无") + "')");
        }

        private void cefBrowser_js_OnDownloadExcelFileEvent(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Expects exactly four arguments in this order: report name, base64 content, base file
            // name, and a marker that is compared with "有" further down. Any other count calls
            // back to the page and saves nothing.
            if (((Array)e.Arguments).Length != 4)
            {
                CallWebFunction(this, "");
                return;
            }

            string reportName = ((object[])e.Arguments)[0].ToString();

            string base64 = ((object[])e.Arguments)[1].ToString();

            string fileName = ((object[])e.Arguments)[2].ToString();

            string savefileName = ((object[])e.Arguments)[3].ToString();

            if (fileName != null && fileName.Length > 0)
            {
                fileName = fileName.Replace("", "");
            }

            // The report name string is mapped to a ReportType, and that value alone decides the
            // caption and appendOption in the switch below.
            Code.ReportModel.ReportType reportType = Str2ReportType(reportName);

            base64 = base64.Replace("", "");

            base64 = base64.Replace("", "");

            byte[] bytes = null;

            // A malformed base64 string throws, and the empty catch swallows it. Bytes then stays
            // null, and the next check reports back to the page instead of opening a dialog.
            try
            {
                bytes = Convert.FromBase64String(base64);
            }
            catch (Exception)
            {

            }

            if (bytes == null)
            {
                CallWebFunction(this, "");
                return;
            }

            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();

            SaveFileDialog1.Filter = "";

            string caption = "";

            // appendOption stays true only for the sixteen cases from FluxSource to
            // IntegratedArea. The day and hour statistics and the default case clear it, so their
            // captions never receive a suffix.
            bool appendOption = true;

            switch (reportType)
            {
                case Code.ReportModel.ReportType.FluxSource:
                    caption = "“进线来源流量报表”";
                    break;
                case Code.ReportModel.ReportType.FluxDomain:
                    caption = "“受访网址流量报表”";
                    break;
                case Code.ReportModel.ReportType.FluxArea:
                    caption = "“来访地区流量报表”";
                    break;
                case Code.ReportModel.ReportType.ChatSource:
                    caption = "“进线来源回话报表”";
                    break;
                case Code.ReportModel.ReportType.ChatTalkPage:
                    caption = "“会话页面回话报表”";
                    break;
                case Code.ReportModel.ReportType.ChatArea:
                    caption = "“访客地区回话报表”";
                    break;
                case Code.ReportModel.ReportType.ChatDepartment:
                    caption = "“客服部门回话报表”";
                    break;
                case Code.ReportModel.ReportType.OperatorQuality:
                    caption = "“客服质检报表”";
                    break;
                case Code.ReportModel.ReportType.OperatorTalkEvaluate:
                    caption = "“服务评价统计报表”";
                    break;
                case Code.ReportModel.ReportType.OperatorTalkMark:
                    caption = "“会话标记统计报表”";
                    break;
                case Code.ReportModel.ReportType.OperatorFirstNew:
                    caption = "“客服首次联系新访客统计报表”";
                    break;
                case Code.ReportModel.ReportType.OperatorInNew:
                    caption = "“会话接入新访客统计报表”";
                    break;
                case Code.ReportModel.ReportType.IntegratedSource:
                    caption = "“进线来源综合报表”";
                    break;
                case Code.ReportModel.ReportType.IntegratedDomain:
                    caption = "“受访网址综合报表”";
                    break;
                case Code.ReportModel.ReportType.IntegratedDepartment:
                    caption = "“客服部门综合报表”";
                    break;
                case Code.ReportModel.ReportType.IntegratedArea:
                    caption = "“来访地区综合报表”";
                    break;
                case Code.ReportModel.ReportType.FluxDay:
                    caption = "“流量日统计”";
                    appendOption = false;
                    break;
                case Code.ReportModel.ReportType.FluxTime:
                    caption = "“流量小时统计”";
                    appendOption = false;
                    break;
                case Code.ReportModel.ReportType.ChatDay:
                    caption = "“回话日统计”";
                    appendOption = false;
                    break;
                case Code.ReportModel.ReportType.ChatTime:
                    caption = "“回话小时统计”";
                    appendOption = false;
                    break;
                case Code.ReportModel.ReportType.IntegratedDay:
                    caption = "“综合日统计”";
                    appendOption = false;
                    break;
                case Code.ReportModel.ReportType.IntegratedTime:
                    caption = "“综合小时统计”";
                    appendOption = false;
                    break;
                // An unrecognised report type leaves caption empty, so the length check below
                // returns before any dialog is shown.
                default:
                    appendOption = false;
                    break;
            }

            if (appendOption)
            {
                // The fourth argument chooses which suffix is appended. A value that matches
                // neither branch leaves the caption as set by the switch.
                if (savefileName == "有")
                {
                    caption = caption + "";
                }
                else if (savefileName == "")
                {
                    caption = caption + "";
                }
            }

            // The switch literals are all non-empty, so this branch is reached only through the
            // default case.
            if (caption.Length == 0)
            {
                CallWebFunction(this, "");
                return;
            }

            // The suggested name is the page's base name followed directly by the caption. For
            // example, base name "Jan" with FluxDay gives "Jan“流量日统计”".
            SaveFileDialog1.FileName = fileName + caption;

            try
            {
                // Only an OK result writes anything, and cancelling leaves no file behind.
                // FileMode.Create truncates an existing file at the chosen path.
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string FileName = SaveFileDialog1.FileName;
                    // 创建文件写入流
                    using (FileStream FileStream = new FileStream(FileName, FileMode.Create))
                    {
                        // 开始写入
                        FileStream.Write(bytes, 0, bytes.Length);
                    }
                    // The using block has already closed the stream, so the file is complete
                    // before it is started. Failures while writing or starting are swallowed by
                    // the catch, and nothing is reported to the page.
                    System.Diagnostics.Process.Start(FileName);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
