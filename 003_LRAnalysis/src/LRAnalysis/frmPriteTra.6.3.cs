/*
 * Saves a chart image that the embedded browser page sends through a V8 callback to a file the
 * user picks. The handler takes four arguments (report id, base64 PNG data, base name, chart type)
 * and decodes the image. It builds a default file name from the report type's description and
 * writes the bytes once the save dialog is confirmed, then opens the saved file. A failure before
 * the dialog shows a browser alert via ExecuteEvaluate and returns.
 */
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;
using System;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Runtime.CompilerServices;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveEchartsImage(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Any count other than four aborts before the fixed indexes below are read.
            var t = ((object[])e.Arguments).Length == 4;
            if (!t)
            {
                ExecuteEvaluate("alert('保存图片失败')");
                return;
            }

            var ReportId = ((object[])e.Arguments)[0].ToString();
            var data = ((object[])e.Arguments)[1].ToString();
            var fname = ((object[])e.Arguments)[2].ToString();
            var chartType = ((object[])e.Arguments)[3].ToString();

            // Colons are not allowed in Windows file names, so ": " is turned into a space.
            if (fname != null && fname.Length > 0)
                fname = fname.Replace(": ", " ");

            var reportType = GetReportType(ReportId);

            data = data.Replace("data:image/png;base64,", "");
            // Spaces are mapped back to '+', a character the base64 alphabet needs; for example
            // "ab cd" becomes "ab+cd".
            data = data.Replace(" ", "+");

            byte[] bytes = null;
            try
            {
                // Malformed base64 throws, and the empty catch leaves bytes null, so the check
                // below reports the failure.
                bytes = Convert.FromBase64String(data);
            }
            catch (Exception ex) { }

            var isNoSave = bytes == null;
            if (isNoSave)
            {
                ExecuteEvaluate("alert('保存图片失败')");
                return;
            }

            var dlgOpenDir = new System.Windows.Forms.SaveFileDialog();
            dlgOpenDir.Title = "保存图片";

            var typeName = "";
            // Only the listed report types produce a name; any other type leaves typeName empty
            // and is rejected below.
            switch (reportType)
            {
                case ReportType.FluxSource:
                case ReportType.FluxDomain:
                case ReportType.FluxArea:
                case ReportType.ChatSource:
                case ReportType.ChatTalkPage:
                case ReportType.ChatArea:
                case ReportType.ChatDepartment:
                case ReportType.OperatorQuality:
                case ReportType.OperatorTalkEvaluate:
                case ReportType.OperatorTalkMark:
                case ReportType.OperatorFirstNew:
                case ReportType.OperatorInNew:
                case ReportType.IntegratedSource:
                case ReportType.IntegratedDomain:
                case ReportType.IntegratedDepartment:
                case ReportType.IntegratedArea:
                case ReportType.FluxDay:
                case ReportType.FluxTime:
                case ReportType.ChatDay:
                case ReportType.ChatTime:
                case ReportType.IntegratedDay:
                case ReportType.IntegratedTime:
                case ReportType.VoiceTime:
                case ReportType.VoiceDay:
                case ReportType.VoiceSource:
                case ReportType.VoiceDomain:
                case ReportType.BaiduQualityDay:
                case ReportType.BaiduQualityAccount:
                case ReportType.BaiduQualityArea:
                case ReportType.BaiduQualityOperatorFirst:
                case ReportType.BaiduQualityAllOperator:
                    typeName = reportType.GetDestription();
                    // A chartType of "1" or "2" appends a chart-kind suffix; other values keep the
                    // bare description.
                    if (chartType == "1")
                        typeName = typeName + "柱状图";
                    else if (chartType == "2")
                        typeName = typeName + "饼状图";
                    break;
            }

            if (typeName.Length == 0)
            {
                ExecuteEvaluate("alert('保存图片失败')");
                return;
            }

            // The two parts are joined with no separator.
            dlgOpenDir.FileName = fname + typeName;

            try
            {
                if (dlgOpenDir.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var fileName = dlgOpenDir.FileName;

                    // FileMode.Create overwrites an existing file of the same name.
                    using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                    OpenProcess(fileName);
                }
            }
            catch (Exception ex) { }
        }
    }
}
