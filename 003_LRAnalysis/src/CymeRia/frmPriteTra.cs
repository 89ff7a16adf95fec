/*
 * Receives a chart image from the embedded Chromium page through a V8 handler and saves it as a
 * PNG file the user picks. The page passes four arguments: a report identifier, a PNG data URL, a
 * file-name prefix and a period marker. The handler checks the argument count, decodes the image
 * and builds a suggested file name from the prefix, a report-specific suffix and, for some
 * reports, a by-day or by-month tag. It then shows a save dialog and writes the decoded bytes. A
 * wrong argument count, a failed decode or an empty suffix each show the same export-failed
 * message and stop before the dialog.
 */
using CymeRia.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.IO;
using System.Windows.Forms;

namespace CymeRia
{
    public partial class frmPriteTra : HtmlUIForm
    {
        private void SaveEchartsImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The four arguments are read by position, so any other count stops the handler before
            // any of them is touched.
            if (((object[])e.Arguments).Length != 4)
            {
                MessageBox.Show(this, "图片导出失败");
                return;
            }

            // The order is fixed: report identifier, image data URL, name prefix, then period
            // marker.
            string file = ((object[])e.Arguments)[0].ToString();
            string reportBs64 = ((object[])e.Arguments)[1].ToString();
            string image_data = ((object[])e.Arguments)[2].ToString();
            string checkDateTime = ((object[])e.Arguments)[3].ToString();

            bool ioContinue = (image_data != null && image_data.Length > 0);
            if (ioContinue)
            {
                // The prefix becomes the start of the suggested file name, and slashes cannot
                // appear in a file name, so a prefix such as "1/2" becomes "1-2".
                image_data = image_data.Replace("/", "-");
            }

            // The report type decides the suffix below and whether the period tag applies.
            ReportType rType = GetReportType(file);

            // Only the base64 payload after the PNG data URL header is decoded. Spaces are then
            // turned into plus signs before decoding.
            string tmpBs64 = reportBs64.Replace("data:image/png;base64,", "");
            tmpBs64 = tmpBs64.Replace(" ", "+");
            byte[] arr2 = null;

            // A decode exception is swallowed and leaves arr2 null, and the check after this block
            // turns that into the failure message.
            try
            {
                arr2 = Convert.FromBase64String(tmpBs64);
            }
            catch (Exception)
            {
            }

            bool isShowExportButton = arr2 == null;
            if (isShowExportButton)
            {
                MessageBox.Show(this, "图片导出失败");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "PNG(*.png)|*.png";

            string tmpReportName = "";
            ReportType tmpReportType = rType;
            bool hasPeriod = false;

            // Each report type gets a fixed suffix, and hasPeriod marks the types whose name also
            // gets a period tag. KeywordAnalysis, BaiduQualityDetail and any type not listed keep
            // an empty suffix, which is rejected after the switch. ChatSource and ChatArea produce
            // the same suffix.
            switch (tmpReportType)
            {
                case ReportType.OperatorFirstNew:
                    tmpReportName = "-操作员会话运营";
                    hasPeriod = true;
                    break;
                case ReportType.OperatorQuality:
                    tmpReportName = "-操作员评分趋势";
                    hasPeriod = true;
                    break;
                case ReportType.ChatSource:
                    tmpReportName = "-在线来源站点分类";
                    hasPeriod = true;
                    break;
                case ReportType.BaiduQualityDay:
                    tmpReportName = "-工作质量评分趋势";
                    break;
                case ReportType.ChatTalkPage:
                    tmpReportName = "-会话访问页面";
                    hasPeriod = true;
                    break;
                case ReportType.VoiceDay:
                    tmpReportName = "-语音会话条数";
                    break;
                case ReportType.IntegratedTime:
                    tmpReportName = "-会话来源时间段";
                    break;
                case ReportType.FluxArea:
                    tmpReportName = "-流量属地城市属性";
                    hasPeriod = true;
                    break;
                case ReportType.VoiceSource:
                    tmpReportName = "-语音来源模式分类";
                    break;
                case ReportType.KeywordAnalysis:
                case ReportType.BaiduQualityDetail:
                    break;
                case ReportType.OperatorTalkEvaluate:
                    tmpReportName = "-会话满意度测评";
                    hasPeriod = true;
                    break;
                case ReportType.OperatorTalkMark:
                    tmpReportName = "-服务质量分布";
                    hasPeriod = true;
                    break;
                case ReportType.IntegratedArea:
                    tmpReportName = "-会话来源城市属性";
                    hasPeriod = true;
                    break;
                case ReportType.OperatorInNew:
                    tmpReportName = "-总览";
                    hasPeriod = true;
                    break;
                case ReportType.BaiduQualityAccount:
                    tmpReportName = "-百度关键字详细数据";
                    hasPeriod = true;
                    break;
                case ReportType.FluxDomain:
                    tmpReportName = "-流量属地站点分类";
                    hasPeriod = true;
                    break;
                case ReportType.IntegratedDepartment:
                    tmpReportName = "-在线技能组会话来源";
                    hasPeriod = true;
                    break;
                case ReportType.IntegratedSource:
                    tmpReportName = "-会话来源站点分类";
                    hasPeriod = true;
                    break;
                case ReportType.ChatDay:
                    tmpReportName = "-在线会话趋势";
                    break;
                case ReportType.BaiduQualityOperatorFirst:
                    tmpReportName = "-操作员评分统计";
                    hasPeriod = true;
                    break;
                case ReportType.VoiceDomain:
                    tmpReportName = "-语音会话来源地区属性";
                    break;
                case ReportType.ChatDepartment:
                    tmpReportName = "-在线技能组分组站点";
                    hasPeriod = true;
                    break;
                case ReportType.BaiduQualityAllOperator:
                    tmpReportName = "-操作员评分汇总";
                    hasPeriod = true;
                    break;
                case ReportType.IntegratedDay:
                    tmpReportName = "-综合每日趋势";
                    break;
                case ReportType.FluxSource:
                    tmpReportName = "-流量来源站点分类";
                    hasPeriod = true;
                    break;
                case ReportType.ChatArea:
                    tmpReportName = "-在线来源站点分类";
                    hasPeriod = true;
                    break;
                case ReportType.FluxDay:
                    tmpReportName = "-流量每日趋势";
                    break;
                case ReportType.BaiduQualityArea:
                    tmpReportName = "-服务来源城市属性";
                    hasPeriod = true;
                    break;
                case ReportType.ChatTime:
                    tmpReportName = "-在线会话来源时间段";
                    break;
                case ReportType.VoiceTime:
                    tmpReportName = "-语音会话来源时间分布";
                    break;
                case ReportType.FluxTime:
                    tmpReportName = "-页面热点分析";
                    break;
                case ReportType.IntegratedDomain:
                    tmpReportName = "-会话来源地区属性";
                    hasPeriod = true;
                    break;
                default:
                    break;
            }

            if (hasPeriod)
            {
                // The marker is matched with Contains and "day" is tested first, so a marker
                // holding both words gets the by-day tag. A marker holding neither word adds no
                // tag.
                if (checkDateTime.Contains("day"))
                {
                    tmpReportName += "-按日";
                }
                else if (checkDateTime.Contains("month"))
                {
                    tmpReportName += "-按月";
                }
            }

            // An empty suffix means the report has no export name, so the image is not saved.
            if (tmpReportName.Length == 0)
            {
                MessageBox.Show(this, "图片导出失败");
                return;
            }

            // For example, prefix "1-2" with OperatorQuality and a marker containing "day"
            // suggests "1-2-操作员评分趋势-按日". The dialog's PNG filter supplies the extension.
            saveFileDialog.FileName = image_data + tmpReportName;

            try
            {
                // Cancelling the dialog writes nothing and shows no message.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    // FileMode.Create replaces any existing file of that name. Exceptions from the
                    // dialog or the write are swallowed, so a failed save shows nothing.
                    using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        fs.Write(arr2, 0, arr2.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
