/*
 * Handles a browser call that asks to export a report to a file. It takes four text arguments from
 * the page: a condition, Base64 file data, a base file name and a format. The data is cleaned and
 * decoded to bytes, and the condition picks a report name, with a format suffix added for some
 * report types. The user chooses where to save, then the bytes are written and the saved file is
 * started.
 */
using LRAnalysis.Code;
using System;
using ReportModel = LRAnalysis.Code.ReportModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium.Remote.Event;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Every early exit shows the same failure message and writes nothing: a wrong argument
        /// count, data that cannot be decoded, or a report type with no name.
        /// </summary>
        private void ChromiumWebBrowser_JSExtern_ReportResult_Query(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Arguments are read by position as condition, data, name and format, so exactly four
            // are required; any other count stops here.
            if (((object[])e.Arguments).Length != 4)
            {
                MessageBox.Show(this, "EXPORT_FAILED_MESSAGE");
                return;
            }
            string condition = ((object[])e.Arguments)[0].ToString();
            string file_data = ((object[])e.Arguments)[1].ToString();
            string file_name = ((object[])e.Arguments)[2].ToString();
            string file_format = ((object[])e.Arguments)[3].ToString();
            // The text substitution runs only on a non-empty name; an empty name is left as it is.
            if (file_name != null && file_name.Length > 0)
            {
                file_name = file_name.Replace("FILE_NAME_OLD", "FILE_NAME_NEW");
            }
            // GetReportType maps the condition text to the enum used by the switch below.
            ReportModel.ReportType reportType = GetReportType(condition);
            // These substitutions run before decoding, in this order, so the decoder receives the
            // data with the prefix marker removed.
            file_data = file_data.Replace("DATA_PREFIX", "");
            file_data = file_data.Replace("BASE64_OLD", "BASE64_NEW");
            byte[] f_data = null;
            try
            {
                // FromBase64String throws on malformed input; the exception is swallowed, so
                // f_data stays null and the null check below reports the failure.
                f_data = Convert.FromBase64String(file_data);
            }
            catch (Exception)
            {
            }
            if (f_data == null)
            {
                MessageBox.Show(this, "EXPORT_FAILED_MESSAGE");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "SAVE_FILE_FILTER";
            string report_name = "";
            bool with_format_suffix = false;
            // Each case sets the base report name and says whether a format suffix applies.
            // KeywordAnalysis, and any type not listed, leaves the name empty, so the length check
            // below ends the export.
            switch (reportType)
            {
                case ReportModel.ReportType.IntegratedSource:
                    report_name = "REPORT_NAME_INTEGRATED_SOURCE";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.FluxArea:
                    report_name = "REPORT_NAME_FLUX_AREA";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.IntegratedTime:
                    report_name = "REPORT_NAME_INTEGRATED_TIME";
                    break;
                case ReportModel.ReportType.OperatorFirstNew:
                    report_name = "REPORT_NAME_OPERATOR_FIRST_NEW";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.IntegratedArea:
                    report_name = "REPORT_NAME_INTEGRATED_AREA";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.OperatorTalkMark:
                    report_name = "REPORT_NAME_OPERATOR_TALK_MARK";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.FluxDay:
                    report_name = "REPORT_NAME_FLUX_DAY";
                    break;
                case ReportModel.ReportType.ChatTime:
                    report_name = "REPORT_NAME_CHAT_TIME";
                    break;
                case ReportModel.ReportType.IntegratedDay:
                    report_name = "REPORT_NAME_INTEGRATED_DAY";
                    break;
                case ReportModel.ReportType.KeywordAnalysis:
                    break;
                case ReportModel.ReportType.IntegratedDomain:
                    report_name = "REPORT_NAME_INTEGRATED_DOMAIN";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.OperatorInNew:
                    report_name = "REPORT_NAME_OPERATOR_IN_NEW";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.ChatDepartment:
                    report_name = "REPORT_NAME_CHAT_DEPARTMENT";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.ChatArea:
                    report_name = "REPORT_NAME_CHAT_AREA";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.FluxDomain:
                    report_name = "REPORT_NAME_FLUX_DOMAIN";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.FluxSource:
                    report_name = "REPORT_NAME_FLUX_SOURCE";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.ChatDay:
                    report_name = "REPORT_NAME_CHAT_DAY";
                    break;
                case ReportModel.ReportType.OperatorTalkEvaluate:
                    report_name = "REPORT_NAME_OPERATOR_TALK_EVALUATE";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.ChatSource:
                    report_name = "REPORT_NAME_CHAT_AREA";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.OperatorQuality:
                    report_name = "REPORT_NAME_OPERATOR_QUALITY";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.IntegratedDepartment:
                    report_name = "REPORT_NAME_INTEGRATED_DEPARTMENT";
                    with_format_suffix = true;
                    break;
                case ReportModel.ReportType.FluxTime:
                    report_name = "REPORT_NAME_FLUX_TIME";
                    break;
                case ReportModel.ReportType.ChatTalkPage:
                    report_name = "REPORT_NAME_CHAT_TALK_PAGE";
                    with_format_suffix = true;
                    break;
                default:
                    break;
            }
            // A suffix is added only when the case set the flag and the format matches one of the
            // two known values. For example, IntegratedSource with "FORMAT_B" gives
            // "REPORT_NAME_INTEGRATED_SOURCESUFFIX_B", while any other format adds nothing.
            if (with_format_suffix)
            {
                if (file_format == "FORMAT_A")
                {
                    report_name += "SUFFIX_A";
                }
                else if (file_format == "FORMAT_B")
                {
                    report_name += "SUFFIX_B";
                }
            }
            if (report_name.Length == 0)
            {
                MessageBox.Show(this, "EXPORT_FAILED_MESSAGE");
                return;
            }
            // The proposed file name is the name sent by the page followed directly by the report
            // name, with no separator between them.
            sfd.FileName = file_name + report_name;
            try
            {
                // If the user cancels the dialog, nothing is written and nothing is started.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string save_path = sfd.FileName;
                    // FileMode.Create replaces an existing file at the chosen path or makes a new
                    // one. The using block closes the stream before the file is started.
                    using (FileStream fs = new FileStream(save_path, FileMode.Create))
                    {
                        fs.Write(f_data, 0, f_data.Length);
                    }
                    // The saved file is started through the operating system once writing is done.
                    // This catch also swallows errors from the dialog, the write and this start,
                    // so such a failure shows no message.
                    Process.Start(save_path);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
