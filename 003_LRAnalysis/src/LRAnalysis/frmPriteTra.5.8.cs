/*
 * Bridges two JavaScript callbacks from the Chromium-hosted page to the desktop: one tells the
 * page whether Excel download is allowed, the other saves an Excel payload the page produced. The
 * export receives a report key, base64 file data, a file-name prefix and an export type. It
 * decodes the data and builds a file name from the report type and export type. It then asks the
 * user where to save, writes the bytes and opens the file. Results go back to the page only by
 * running its functions through ExecuteJavascript.
 */
using LRAnalysis.Code;
using System;
using ReportModel = LRAnalysis.Code.ReportModel;
using System.IO;

namespace LRAnalysis
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// 下载Excel权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetDownLoadExcelPurview(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The permission flag reaches the page as the string '1' or '0', not as a boolean
            // literal.
            ExecuteJavascript("setDownLoadExcelPurview('" + (Code.PublicClass.LRDownLoadExcelPurview ? "1" : "0") + "');");
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportExcel(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // The page must pass exactly four arguments, in this order: report key, base64 data,
            // file-name prefix, export type. Any other count triggers the error callback and
            // nothing is saved.
            if (e.Arguments.Length != 4)
            {
                ExecuteJavascript("exportExcelError();");
                return;
            }

            string eCharts = e.Arguments[0].ToString();
            string excelBase64 = e.Arguments[1].ToString();
            string remark = e.Arguments[2].ToString();
            string exportType = e.Arguments[3].ToString();
            // A non-empty remark becomes a prefix of the suggested file name. Slashes are turned
            // into hyphens because '/' cannot appear in a Windows file name, so "a/b" becomes
            // "a-b".
            bool isimages = remark != null && remark.Length > 0;
            if (isimages)
            {
                remark = remark.Replace("/", "-");
            }

            // The report type chosen here alone decides the base file name in the switch below.
            ReportModel.ReportType report = GetReportType(eCharts);

            // This strips the data-URL header so only the base64 body remains. Spaces are turned
            // back into '+', because a '+' in base64 can arrive as a space after URL-style
            // encoding, and decoding would otherwise fail or yield different bytes.
            excelBase64 = excelBase64.Replace("data:application/vnd.ms-excel;base64,", "");
            excelBase64 = excelBase64.Replace(" ", "+");

            byte[] excel = null;
            try
            {
                // Malformed base64 throws here. The exception is swallowed so that excel stays
                // null and the check below reports the failure to the page.
                excel = Convert.FromBase64String(excelBase64);
            }
            catch (Exception)
            {
            }
            if (excel == null)
            {
                ExecuteJavascript("exportExcelError();");
                return;
            }

            // 设置保存变量
            System.Windows.Forms.SaveFileDialog Save = new System.Windows.Forms.SaveFileDialog();
            // The filter offers only the .xls extension, matching the payload's declared
            // vnd.ms-excel type.
            Save.Filter = "Excel|*.xls";
            string SaveExcelName = "";

            #region 导出
            // Each listed report gets a base name of the form "category--report". For reports with
            // both chart and table views, exportType "1" appends "_图表" and "2" appends "_数据"; any
            // other value leaves the base name unchanged.
            switch (report)
            {
                #region 流量分析

                case ReportModel.ReportType.FluxSource:
                    SaveExcelName = "流量分析--来源分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.FluxDomain:
                    SaveExcelName = "流量分析--域名分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.FluxArea:
                    SaveExcelName = "流量分析--地域分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                // Day and time-of-day statistics always get a fixed name, whatever exportType is.
                case ReportModel.ReportType.FluxDay:
                    SaveExcelName = "流量分析--时段分析--日统计";
                    break;

                case ReportModel.ReportType.FluxTime:
                    SaveExcelName = "流量分析--时段分析--时间统计";
                    break;

                #endregion 流量分析

                #region 对话分析

                case ReportModel.ReportType.ChatSource:
                    SaveExcelName = "对话量分析--来源分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.ChatTalkPage:
                    SaveExcelName = "对话量分析--对话页分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.ChatArea:
                    SaveExcelName = "对话量分析--地域分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.ChatDepartment:
                    SaveExcelName = "对话量分析--分组统计";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.ChatDay:
                    SaveExcelName = "对话量分析--时段分析--日统计";
                    break;

                case ReportModel.ReportType.ChatTime:
                    SaveExcelName = "对话量分析--时段分析--时间统计";
                    break;

                #endregion 对话分析

                #region 客服统计

                case ReportModel.ReportType.OperatorQuality:
                    SaveExcelName = "客服统计--客服质量";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.OperatorTalkEvaluate:
                    SaveExcelName = "客服统计--满意度评价";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.OperatorTalkMark:
                    SaveExcelName = "客服统计--历史IP及综合价值分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.OperatorFirstNew:
                    SaveExcelName = "客服统计--首次咨询客户人数";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.OperatorInNew:
                    SaveExcelName = "客服统计--咨询新客户人数";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                #endregion 客服统计

                #region 综合分析

                case ReportModel.ReportType.IntegratedSource:
                    SaveExcelName = "综合分析--访问来源分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.IntegratedDomain:
                    SaveExcelName = "综合分析--链接分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.IntegratedDepartment:
                    SaveExcelName = "综合分析--接待组分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.IntegratedArea:
                    SaveExcelName = "综合分析--地域分析";
                    if (exportType == "1")
                        SaveExcelName += "_图表";
                    else if (exportType == "2")
                        SaveExcelName += "_数据";
                    break;

                case ReportModel.ReportType.IntegratedDay:
                    SaveExcelName = "综合分析--时段分析--日统计";
                    break;

                case ReportModel.ReportType.IntegratedTime:
                    SaveExcelName = "综合分析--时段分析--时间统计";
                    break;

                #endregion 综合分析

                #region 搜索引擎/SEO分析

                // KeywordAnalysis, like any report type without a case, leaves the name empty,
                // which sends the request down the error path below.
                case ReportModel.ReportType.KeywordAnalysis:
                    break;

                    #endregion 搜索引擎/SEO分析
            }
            #endregion

            // An empty name means this report type has no export, so the page is told and no
            // dialog is shown.
            if (SaveExcelName.Length == 0)
            {
                ExecuteJavascript("exportExcelError();");
                return;
            }

            // For example, remark "a/b" with FluxSource and exportType "2" suggests
            // "a-b流量分析--来源分析_数据", to which the dialog's filter adds .xls.
            Save.FileName = remark + SaveExcelName;
            // Any exception from the dialog, the file write or opening the file is swallowed, and
            // the page gets no error callback in that case.
            try
            {
                // If the user cancels, nothing is written and the page receives no callback at
                // all.
                if (Save.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string sFilePath = Save.FileName;
                    // FileMode.Create replaces an existing file of the same name. The using block
                    // closes the stream before ExcelOpen runs, so the file is complete when it is
                    // opened.
                    using (FileStream fs = new FileStream(sFilePath, FileMode.Create))
                    {
                        fs.Write(excel, 0, excel.Length);
                    }
                    // The file opens from the path the user picked in the dialog, which may differ
                    // from the suggested name.
                    Code.PublicClass.ExcelOpen(sFilePath);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
