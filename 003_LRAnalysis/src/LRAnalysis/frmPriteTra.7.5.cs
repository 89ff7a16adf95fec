/*
 * Saves a chart image that the embedded browser page sends through a V8 handler call to a file the
 * user picks. The call carries four values: a class name, a base64-encoded image string, a base
 * file name and the chart title. The class name is turned into a report type by GetReportType, and
 * that type picks a path segment. The segment is appended to the suggested file name, refined by
 * the chart title for some types. Once the user confirms the save dialog, the decoded bytes are
 * written and openFileLocation receives the saved path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using System.IO;
using Chromium.Remote.Event;
using Chromium.WebBrowser.Event;
using LRAnalysis.Code.Model;


namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Each early exit shows the same error message and writes nothing, so a caller sees one
        /// outcome for a wrong argument count, an undecodable image and an unmapped report type.
        /// </summary>
        private void SaveEchartsImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            string className = null;
            string json = null;
            string fileName = null;
            string chartTitle = null;
            string path = null;
            ReportType _reportType;
            byte[] buffer = null;

            // Exactly four arguments are required, because the code below reads them by position 0
            // to 3.
            if (e.Arguments.Length != 4)
            {
                MessageBox.Show(this, "<save-image-error>");
                return;
            }

            className = ((object[])e.Arguments)[0].ToString();
            json = ((object[])e.Arguments)[1].ToString();
            fileName = ((object[])e.Arguments)[2].ToString();
            chartTitle = ((object[])e.Arguments)[3].ToString();
            // The file-name substitution is applied only to a non-empty name, so an empty base
            // name passes through unchanged.
            bool flag = (fileName != null && fileName.Length > 0);
            if (flag)
            {
                fileName = fileName.Replace("<file-name-old>", "<file-name-new>");
            }
            _reportType = GetReportType(className);

            // These substitutions run before decoding because Convert.FromBase64String rejects any
            // character outside the base64 alphabet.
            json = json.Replace("<base64-prefix>", "");
            json = json.Replace("<base64-old>", "<base64-new>");
            // A decoding failure is swallowed here and leaves buffer null, which the check below
            // turns into the error message.
            try
            {
                buffer = Convert.FromBase64String(json);
            }
            catch
            {
            }
            if (buffer == null)
            {
                MessageBox.Show(this, "<save-image-error>");
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "保存图像";

            path = "";
            // Marks report types whose segment is later split further by the chart title.
            bool withSuffix = false;
            // Several types share one segment. For example, FluxArea, ChatArea, ChatSource and
            // IntegratedArea all yield the same value, so their images get the same suggested name
            // for the same base name. A type missing from this switch falls to default and keeps
            // an empty path.
            switch (_reportType)
            {
                case ReportType.FluxSource:
                    path = "\\首次咨询类型对比表\\";
                    withSuffix = true;
                    break;
                case ReportType.FluxDomain:
                    path = "\\网站分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.FluxArea:
                    path = "\\地区分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.OperatorQuality:
                    path = "\\评价类型.毒评价表现\\";
                    withSuffix = true;
                    break;
                case ReportType.OperatorTalkMark:
                    path = "\\评价率分析\\";
                    withSuffix = true;
                    break;
                case ReportType.ChatArea:
                    path = "\\地区分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.OperatorInNew:
                    path = "\\咨询新老访客\\";
                    withSuffix = true;
                    break;
                case ReportType.IntegratedDay:
                    path = "\\按时间段统计\\";
                    break;
                case ReportType.ChatDay:
                    path = "\\按时间统计\\";
                    break;
                case ReportType.VoiceDay:
                    path = "\\按时间统计\\";
                    break;
                case ReportType.FluxDay:
                    path = "\\按时间统计\\";
                    break;
                case ReportType.IntegratedSource:
                    path = "\\客户所在地区统计\\";
                    withSuffix = true;
                    break;
                case ReportType.OperatorFirstNew:
                    path = "\\首次咨询新老访客对比表\\";
                    withSuffix = true;
                    break;
                case ReportType.ChatTalkPage:
                    path = "\\客户咨询页面统计表\\";
                    withSuffix = true;
                    break;
                case ReportType.ChatDepartment:
                    path = "\\按客服组统计\\";
                    withSuffix = true;
                    break;
                case ReportType.OperatorTalkEvaluate:
                    path = "\\对话评价表\\";
                    withSuffix = true;
                    break;
                case ReportType.IntegratedDomain:
                    path = "\\网站分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.ChatSource:
                    path = "\\地区分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.ChatTime:
                    path = "\\咨询时段统计图\\";
                    break;
                case ReportType.IntegratedDepartment:
                    path = "\\按客服组统计\\";
                    withSuffix = true;
                    break;
                case ReportType.VoiceTime:
                    path = "\\咨询时段统计报表\\";
                    break;
                case ReportType.IntegratedArea:
                    path = "\\地区分布表\\";
                    withSuffix = true;
                    break;
                case ReportType.VoiceSource:
                    path = "\\网站来源\\";
                    break;
                case ReportType.VoiceDomain:
                    path = "\\来访域名占比表\\";
                    break;
                case ReportType.FluxTime:
                    path = "\\活动时段表\\";
                    break;
                case ReportType.IntegratedTime:
                    path = "\\按时间统计\\";
                    break;
                default:
                    break;
            }
            if (withSuffix)
            {
                // Only the first matching title key adds a suffix. A title containing both keys
                // gets suffix 1, and a title containing neither gets no suffix.
                if (chartTitle.Contains("<title-key-1>"))
                {
                    path = path + "<title-suffix-1>";
                }
                else if (chartTitle.Contains("<title-key-2>"))
                {
                    path = path + "<title-suffix-2>";
                }
            }
            // An empty path means the report type had no case above, so saving is refused before
            // any dialog opens.
            if (path.Length == 0)
            {
                MessageBox.Show(this, "<save-image-error>");
                return;
            }
            // The base name is followed directly by the segment, which begins with a backslash.
            // With FluxDomain, for example, the suggestion is the base name, then that segment,
            // then a title suffix when one matches.
            sfd.FileName = fileName + path;

            // Exceptions from the dialog, the write or openFileLocation end here with no message
            // to the user.
            try
            {
                bool flag2 = sfd.ShowDialog() == DialogResult.OK;
                if (flag2)
                {
                    string name = sfd.FileName;
                    // FileMode.Create replaces an existing file of the same name.
                    FileStream fs = new FileStream(name, FileMode.Create);
                    try
                    {
                        fs.Write(buffer, 0, buffer.Length);
                    }
                    finally
                    {
                        if (fs != null)
                            fs.Dispose();
                    }
                    // Reached only after the write completed without an exception.
                    openFileLocation(name);
                }
            }
            catch
            {
            }
        }

    }
}
