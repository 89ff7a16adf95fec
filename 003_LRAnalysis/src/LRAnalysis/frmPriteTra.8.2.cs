/*
 * Saves a chart image sent from the embedded browser page to a file the user chooses. The page
 * calls SaveEchartsImage with a chart id, a base64 PNG data URL, a name prefix and an image type.
 * The method decodes the image, builds a suggested file name from the report type and
 * GetImageExtension, asks for a path with a save dialog, writes the bytes and opens the saved
 * file.
 */
using Chromium.Event;
using Chromium.Remote.Event;
using Chromium;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LRAnalysis
{
	public partial class frmPriteTra : HtmlUIForm
	{
		/// <summary>
		/// Runs as a V8 handler callback and takes its four arguments in order: chart id, image
		/// data, file name prefix, image type. Every early exit shows the same failure message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveEchartsImage(object sender, CfrV8HandlerExecuteEventArgs e)
		{
            string img = null, chartid = null, prefix = null, type = null;

            ReportType rt;
            byte[] by;
            SaveFileDialog sfd;

            string filename ="";

            // Exactly four arguments are required; any other count fails before any argument is
            // read.
            if (e.Arguments.Length != 4)
            {
                MessageBox.Show(this, "图片保存失败。");
                return;
            }

            chartid = e.Arguments[0].ToString();
            img = e.Arguments[1].ToString();
            prefix = e.Arguments[2].ToString();
            type = e.Arguments[3].ToString();

            // A '/' would be read as a path separator in a Windows file name, so a prefix such as
            // "a/b" becomes "a-b".
            if (prefix != null && prefix.Length > 0)
            {
                prefix = prefix.Replace("/", "-");
            }

            // The report type decides only the suggested file name below.
            rt = GetReportType(chartid);
            // Only the PNG data URL header is stripped, leaving the bare base64 payload. Spaces
            // are then turned into '+', one of base64's own symbols, so "ab c=" decodes as
            // "ab+c=".
            img = img.Replace("data:image/png;base64,", "");
            img = img.Replace(" ", "+");

            by = null;
            // Bad base64 throws here and leaves by null, so the check below reports it as a
            // failure.
            try
            {
               by= Convert.FromBase64String(img);
            }
            catch (Exception)
            {
            }

            if (by == null)
            {
                MessageBox.Show(this, "图片保存失败。");
                return;
            }

            sfd = new SaveFileDialog();
            sfd.Title = "Save As Image";
            filename = "";

            // Each listed report type gives a base name, and some also get an extension from
            // GetImageExtension. KeywordAnalysis, and any type not listed, leaves filename empty.
            switch (rt)
            {
                case ReportType.FluxDomain:
                    filename = "流量域名分析表" + GetImageExtension(type);
                    break;
                case ReportType.FluxSource:
                    filename = "流量来源分析表" + GetImageExtension(type);
                    break;
                case ReportType.FluxTime:
                    filename = "流量时间分析表";
                    break;
                case ReportType.FluxDay:
                    filename = "流量日分析表";
                    break;
                case ReportType.FluxArea:
                    filename = "流量区域分析表" + GetImageExtension(type);
                    break;
                case ReportType.VoiceDay:
                    filename = "语音日分析表";
                    break;
                case ReportType.VoiceTime:
                    filename = "语音时间分析表";
                    break;
                case ReportType.VoiceSource:
                    filename = "语音来源分析表";
                    break;
                case ReportType.VoiceDomain:
                    filename = "语音域名分析表";
                    break;
                case ReportType.ChatDay:
                    filename = "在线日分析表";
                    break;
                case ReportType.ChatTime:
                    filename = "在线时间分析表";
                    break;
                case ReportType.ChatArea:
                    filename = "在线区域分析表" + GetImageExtension(type);
                    break;
                case ReportType.ChatSource:
                    filename = "在线来源分析表" + GetImageExtension(type);
                    break;
                case ReportType.ChatDepartment:
                    filename = "在线部门分析表" + GetImageExtension(type);
                    break;
                case ReportType.IntegratedArea:
                    filename = "综合区域分析表" + GetImageExtension(type);
                    break;
                case ReportType.IntegratedDomain:
                    filename = "综合域名分析表" + GetImageExtension(type);
                    break;
                case ReportType.IntegratedSource:
                    filename = "综合来源分析表" + GetImageExtension(type);
                    break;
                case ReportType.IntegratedTime:
                    filename = "综合时间分析表";
                    break;
                case ReportType.IntegratedDay:
                    filename = "综合日分析表";
                    break;
                case ReportType.OperatorQuality:
                    filename = "坐席服务质量分析表" + GetImageExtension(type);
                    break;
                case ReportType.OperatorFirstNew:
                    filename = "坐席最先接入分析表" + GetImageExtension(type);
                    break;
                case ReportType.OperatorInNew:
                    filename = "坐席接入数分析表" + GetImageExtension(type);
                    break;
                case ReportType.OperatorTalkMark:
                    filename = "坐席会话质量分析表" + GetImageExtension(type);
                    break;
                case ReportType.OperatorTalkEvaluate:
                    filename = "坐席会话评价分析表" + GetImageExtension(type);
                    break;
                case ReportType.IntegratedDepartment:
                    filename = "综合部门分析表" + GetImageExtension(type);
                    break;
                case ReportType.KeywordAnalysis:
                    break;
                case ReportType.ChatTalkPage:
                    filename = "在线服务会话分析表" + GetImageExtension(type);
                    break;

            }

            // An empty name means the report type has no image name, so no dialog is shown.
            if (filename.Length == 0)
            {
                MessageBox.Show(this, "图片保存失败。");
                return;
            }

            // The suggested name is prefix, base name, then extension. For example, prefix "a-b"
            // with FluxDomain and type "png" gives "a-b" + base name + ".png".
            sfd.FileName = prefix + filename;

            try
            {
                // The file is written only when the user confirms. FileMode.Create makes a new
                // file or overwrites an existing one. The using block closes the stream before the
                // file is handed to openFileInSystem, so the file is complete and released when
                // the other program opens it.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string saveFilePath = sfd.FileName;
                    using (FileStream fileStream = new FileStream(saveFilePath, FileMode.Create))
                    {
                        fileStream.Write(by, 0, by.Length);
                    }
                    AppUtil.openFileInSystem(saveFilePath);
                }
            }
            catch (Exception)
            {
            }
		}

        /// <summary>
        /// The match is exact and case-sensitive: only "png" and "jpg" give an extension. Any other
        /// value, including null or "PNG", returns "", so the file name has no extension.
        /// </summary>
        private static string GetImageExtension(string type)
        {
            if (type == "png")
            {
                return ".png";
            }
            if (type == "jpg")
            {
                return ".jpg";
            }
            return "";
        }
	}
}
