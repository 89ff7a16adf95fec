/*
 * Handles a JavaScript call from the embedded Chromium page that asks for an Excel report. The
 * four string arguments are checked, the report type is resolved from the query code and a chart
 * builder is created from them. When the builder holds more than one chart, it merges them and
 * writes a multi-line workbook itself. Otherwise the download permission is checked, the workbook
 * bytes are generated, the user picks a save path, and the file is written and opened.
 */
using Chromium;
using Chromium.Remote.Event;
using System;
using System.IO;
using System.Windows.Forms;
using LRAnalysis.Code;
using Net.HtmlUI;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// JS端调用C#，下载Excel报表。
        /// 参数一：报表代码。
        /// 参数二：日期范围。
        /// 参数三：统计类型。
        /// 参数四：要查询的对象，通常为树中的部门、客服，场景类型等。
        /// </summary>
        private void Lr_ExportExcel(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Exactly four arguments are required, in the order code, date range, statistic type
            // and query target; any other count shows a message and stops.
            bool IsMatch = ((object[])e.Arguments).Length == 4;
            if (!IsMatch)
            {
                WinFormApi.ExecMessageBox(this, "WEB端输入的Excel参数不正确。", "LR提示", enumMessageBoxType.Info);
                return;
            }
            string QueryCode = ((object[])e.Arguments)[0].ToString();
            string DateRange = ((object[])e.Arguments)[1].ToString();
            string QueryType = ((object[])e.Arguments)[2].ToString();
            string QueryData = ((object[])e.Arguments)[3].ToString();
            if(string.IsNullOrEmpty(DateRange)|| DateRange.Split(' ').Length <= 0)
            {
                WinFormApi.ExecMessageBox(this, "日期范围不正确。", "LR提示", enumMessageBoxType.Info);
                return;
            }
            try
            {

                // The resolved report type drives both the chart builder and the file name.
                ReportType ExportReportType = PriteTraConfig.GetReportType(QueryCode);

                var ChartMulimageBuilder_Excel = new ChartMulimageBuilder(ExportReportType, QueryType, DateRange, QueryData);
                // With several charts the workbook is always built with the type "Department",
                // whatever QueryType holds, and the method returns here, so the permission check
                // below applies only to the single-chart path.
                if( ChartMulimageBuilder_Excel.ChartCount > 1)
                {
                    ChartMulimageBuilder_Excel.MerageMultimap();

                    ChartMulimageBuilder_Excel.CreateMultilineExcel("Department");

                    return;
                }

                if (LRAnalysis.Code.PublicClass.LRDownLoadExcelPurview == false)
                {
                    WinFormApi.ExecMessageBox(this, "您无下载Excel权限。", "LR提示", enumMessageBoxType.Info);
                    return;
                }

                var QueryArguments = new ReportQueryArguments(QueryCode, DateRange, QueryData);

                // For a type named "R" and range "A B" this gives "R-A B", which becomes "部门-R-A
                // B" below.
                string FileName = ExportReportType.ToName() + "-" + DateRange;

                byte[] DocBytes = QueryArguments.GetExcel();

                // Only the Department type combined with this one fixed id gets "全行-"; every other
                // combination gets "部门-".
                if (QueryType == "Department" && QueryData == "DBB9F053-8FFB-4B77-8B19-7019E87BFAE6") { FileName = "全行-" + FileName; }
                else { FileName = "部门-" + FileName; }

                if (DocBytes == null)
                {
                    WinFormApi.ExecMessageBox(this, "生成Excel报表是发生了错误，请联系星河云客服人员解决。错误信息：数据为空。", "LR提示", enumMessageBoxType.Info);
                    return;
                }

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = FileName;
                dialog.DefaultExt = "xlsx"; // 默认文件后缀 
                dialog.Filter = "Excel文件|*.xlsx"; // 文件后缀列表 
                try
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)//如果点了保存按钮进入，  
                    {
                        string localFilePath = dialog.FileName.ToString();

                        // FileMode.Create overwrites an existing file, and the using block closes
                        // the stream before Process.Start opens the file with its default program.
                        using (System.IO.FileStream fs = new System.IO.FileStream(localFilePath, System.IO.FileMode.Create))
                        {
                            fs.Write(DocBytes, 0, DocBytes.Length);
                        }

                        System.Diagnostics.Process.Start(localFilePath);
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                // Errors in saving or opening are caught by the inner catch and never reach this
                // message.
                WinFormApi.ExecMessageBox(this, "生成Excel报表是发生了错误，请联系星河云客服人员解决。错误信息：" + ex.Message, "LR提示", enumMessageBoxType.Info);
            }
        }
    }
}
