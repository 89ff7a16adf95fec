/*
 * Builds the opening HTML of the page-click history report. This is the head with table styles and
 * a small client-side sort script, a centred title, and a paragraph listing the search criteria.
 * It ends with the header row of the data table. The criteria come partly from the arguments and
 * partly from the shared SearchConditionStore singleton, whose values must be set before this
 * runs. The returned string leaves the table, body and html elements open, so whatever follows
 * must append the data rows and the closing tags.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Enums;
using Net.HtmlUI.ChromiumCore;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
     
        /// <summary>
        /// startTime and endTime are printed HTML-encoded, count is only tested for being positive,
        /// and radiokind picks which export-type label is shown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static string MakeHtmlHeader(string startTime, string endTime, int count, string orderby, int radiokind)
        {
            // Declared outside the try so the catch can fall through and still return whatever
            // markup was appended before a failure.
            StringBuilder bz = new StringBuilder();
            try
            {
                // The Font is built only to read back its family name. GDI+ substitutes a default
                // family when the requested one is not installed, so f may not be the requested
                // name.
                Font font = new Font("幼圆", 9f);
                string f = font.Name;
                // The six entries feed the heat classes and the header background. They are
                // indexed out of order below: heat1 uses l[4] (#e84e40), heat3 uses l[0]
                // (#fde0dc), and th uses l[5] (#007ac4).
                string colors = "#fde0dc|#f9bdbb|#f69988|#f36c60|#e84e40|#007ac4";
                string[] l = colors.Split(new char[] { '|' });

                bz.Append("<html><head><meta http-equiv=\"content-type\" content=\"text/html;charset=utf-8\"><style>@print {@page {size: A4 landscape;}} body{font-family:\"" + f +
                          "\";} #dataTable {font-family:\"" + f +
                          "\";font-size:18px;border-collapse:collapse;width:100%!important;} #dataTable td, #dataTable th {font-family:\"" + f +
                          "\";border: 1px solid #ddd;padding: 8px;}");

                // The guard requires at least six entries because l[5] is the highest index read.
                // With fewer entries the heat and header styles would be skipped entirely rather
                // than throwing.
                if (l.Length > 5)
                {
                    bz.AppendLine(".heat1 td{font-family:\"" + f + "\";background-color:" + l[4] +
                                  ";} .heat2 td{font-family:\"" + f + "\";background-color:" + l[1] +
                                  ";} .heat3 td{font-family:\"" + f + "\";background-color:" + l[0] +
                                  ";} .heat4 td{font-family:\"" + f + "\";background-color:" + l[3] +
                                  ";} .heat5 td{font-family:\"" + f + "\";background-color:" + l[2] +
                                  ";} #dataTable th{font-family:\"" + f + "\";padding-top: 12px;padding-bottom: 12px;text-align: left;color: white;background-color:" + l[5] +
                                  ";}");
                }

                bz.Append("#dataTable tr:nth-child(even){background-color: #f2f2f2;}");
                bz.Append("#dataTable tr:hover {background-color: #ddd;}");
                bz.Append("</style>");
                bz.Append("<script type=\"text/javascript\">");
                bz.Append("function tableSort(tableId, columnIndex) {");
                bz.Append("var table = document.getElementById(tableId);");
                // Skipping index 0 keeps the header row out of the sort so it stays on top.
                bz.Append("var rows = Array.prototype.slice.call(table.rows, 1);");
                // data-sort remembers the column last sorted ascending. Clicking that same column
                // again sorts it descending and clears the attribute, so a third click sorts
                // ascending again. The index arrives as a string such as '0', which compares equal
                // to the stored attribute string.
                bz.Append("var asc = table.getAttribute('data-sort') != columnIndex;");
                bz.Append("rows.sort(function (a, b) {");
                bz.Append("var x = a.cells[columnIndex].innerText, y = b.cells[columnIndex].innerText;");
                bz.Append("var nx = parseFloat(x), ny = parseFloat(y);");
                // Cells compare numerically only when both parse as numbers, so "9" sorts before
                // "12" because 9 - 12 = -3. Otherwise they fall back to localeCompare, which would
                // put "12" before "9".
                bz.Append("var r = (!isNaN(nx) && !isNaN(ny)) ? nx - ny : x.localeCompare(y);");
                bz.Append("return asc ? r : -r;");
                bz.Append("});");
                // appendChild moves an existing row to the end of its parent. Appending every row
                // in sorted order therefore reorders the table in place without copying anything.
                bz.Append("for (var i = 0; i < rows.length; i++) { rows[i].parentNode.appendChild(rows[i]); }");
                bz.Append("table.setAttribute('data-sort', asc ? columnIndex : '');");
                bz.Append("}");
                bz.Append("</script>");
                bz.Append("</head><body>");
                bz.Append(" <h2 align='center'>网站页面点击历史记录报表</h2>");
                bz.Append("<p>");
                bz.Append("<b>搜索条件</b>");
                // Encoding keeps characters such as < or & in the times from being read as markup.
                bz.Append("<br>&nbsp&nbsp搜索时段：" + "<br>&nbsp&nbsp开始时间：" + System.Net.WebUtility.HtmlEncode(startTime) + "<br>&nbsp&nbsp结束时间：" + System.Net.WebUtility.HtmlEncode(endTime));

                // Only a positive count adds the line, and the number itself is never printed.
                // Zero or a negative count adds nothing.
                if (count > 0)
                {
                    bz.Append("<br>&nbsp&nbsp查询结果不为空");
                }

                // Values 1 to 6 each print the name of one ReportChatType member via ToString. Any
                // other value prints no export-type line at all.
                if (radiokind == 1)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示有效对话.ToString() + "</b>");
                }
                else if (radiokind == 2)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示错失对话.ToString() + "</b>");
                }
                else if (radiokind == 3)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示来自搜索引擎.ToString() + "</b>");
                }
                else if (radiokind == 4)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示来自友情链接.ToString() + "</b>");
                }
                else if (radiokind == 5)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示有效对话和错失对话.ToString() + "</b>");
                }
                else if (radiokind == 6)
                {
                    bz.Append("<br>&nbsp&nbsp<b>导出类型：" + ReportChatType.只显示内部对话.ToString() + "</b>");
                }

                // From here the criteria come from the shared store rather than the parameters.
                // Numeric filters appear only when greater than zero, and text filters only when
                // non-null and non-empty. Text is HTML-encoded while numbers are not.
                var condition = SearchConditionStore.GetInstance().Condition;

                if (condition.InnerJumpCount > 0)
                {
                    bz.Append("<br>&nbsp&nbsp内部跳转的数量：" + condition.InnerJumpCount.ToString());
                }

                if (condition.DirectVisitCount > 0)
                {
                    bz.Append("<br>&nbsp&nbsp来自直接访问的数量：" + condition.DirectVisitCount.ToString());
                }

                if (condition.MinClickCount > 0)
                {
                    bz.Append("<br>&nbsp&nbsp点击量大于等于：" + condition.MinClickCount.ToString());
                }

                if (!string.IsNullOrEmpty(condition.TimeRange))
                {
                    bz.Append("<br>&nbsp&nbsp浏览历史记录的时间段：" + System.Net.WebUtility.HtmlEncode(condition.TimeRange));
                }

                if (!string.IsNullOrEmpty(condition.SearchEngine))
                {
                    // A § inside the value adds an extra heading line before it. The value is
                    // still printed whole, separators included.
                    if (condition.SearchEngine.Contains("§"))
                    {
                        bz.Append("<br>&nbsp&nbsp多个搜索引擎：");
                    }
                    bz.Append("<br>&nbsp&nbsp搜索引擎名称：" + System.Net.WebUtility.HtmlEncode(condition.SearchEngine));
                }

                if (!string.IsNullOrEmpty(condition.SearchWord))
                {
                    if (condition.SearchWord.Contains("§"))
                    {
                        bz.Append("<br>&nbsp&nbsp多个搜索词：");
                    }
                    bz.Append("<br>&nbsp&nbsp搜索词：" + System.Net.WebUtility.HtmlEncode(condition.SearchWord));
                }

                if (!string.IsNullOrEmpty(condition.Keyword))
                {
                    bz.Append("<br>&nbsp&nbsp关键词：" + System.Net.WebUtility.HtmlEncode(condition.Keyword));
                }

                if (!string.IsNullOrEmpty(condition.ShareLink))
                {
                    bz.Append("<br>&nbsp&nbsp分享的链接：" + System.Net.WebUtility.HtmlEncode(condition.ShareLink));
                }

                if (!string.IsNullOrEmpty(condition.UrlFilter))
                {
                    bz.Append("<br>&nbsp&nbsp条件：" + System.Net.WebUtility.HtmlEncode(condition.UrlFilter));
                }

                if (!string.IsNullOrEmpty(condition.Title))
                {
                    bz.Append("<br>&nbsp&nbsp网页名称：" + System.Net.WebUtility.HtmlEncode(condition.Title));
                }

                if (!string.IsNullOrEmpty(condition.ReferrerUrl))
                {
                    bz.Append("<br>&nbsp&nbsp来自网页：" + System.Net.WebUtility.HtmlEncode(condition.ReferrerUrl));
                }

                if (!string.IsNullOrEmpty(condition.Domain))
                {
                    bz.Append("<br>&nbsp&nbsp网站域名：" + System.Net.WebUtility.HtmlEncode(condition.Domain));
                }

                if (!string.IsNullOrEmpty(condition.CssId))
                {
                    bz.Append("<br>&nbsp&nbspCssId:" + System.Net.WebUtility.HtmlEncode(condition.CssId));
                }

                if (!string.IsNullOrEmpty(condition.TagName))
                {
                    bz.Append("<br>&nbsp&nbspTagName:" + System.Net.WebUtility.HtmlEncode(condition.TagName));
                }

                if (!string.IsNullOrEmpty(condition.SpecsText))
                {
                    bz.Append("<br>&nbsp&nbspSpecsText:" + System.Net.WebUtility.HtmlEncode(condition.SpecsText));
                }

                if (!string.IsNullOrEmpty(condition.EngineDomain))
                {
                    bz.Append("<br>&nbsp&nbsp搜索引擎的网站域名：" + System.Net.WebUtility.HtmlEncode(condition.EngineDomain));
                }

                if (!string.IsNullOrEmpty(condition.CssClass))
                {
                    bz.Append("<br>&nbsp&nbspCssClass:" + System.Net.WebUtility.HtmlEncode(condition.CssClass));
                }

                if (!string.IsNullOrEmpty(condition.Remark))
                {
                    bz.Append("<br>&nbsp&nbsp其余条件：" + System.Net.WebUtility.HtmlEncode(condition.Remark));
                }

                // Each header passes its zero-based position as the columnIndex that tableSort
                // reads from the row cells. The eight headers must therefore match the order of
                // the cells in the rows appended later.
                bz.Append("</p><table id=\"dataTable\"><tr class=\"header\"><th onclick=\"tableSort('dataTable', '0')\">网页名称</th>" +
                          "<th onclick=\"tableSort('dataTable', '1')\">网页建立的时间</th>" +
                          "<th onclick=\"tableSort('dataTable', '2')\">用户完整路径</th>" +
                          "<th onclick=\"tableSort('dataTable', '3')\">与上一网页建立的时间差</th>" +
                          "<th onclick=\"tableSort('dataTable', '4')\">点击次数</th>" +
                          "<th onclick=\"tableSort('dataTable', '5')\">网页点击的文字</th>" +
                          "<th onclick=\"tableSort('dataTable', '6')\">网页链接</th>" +
                          "<th onclick=\"tableSort('dataTable', '7')\">来自网页</th>" +
                          "</tr>");
            }
            catch (Exception ex)
            {
                // Any exception here, including a null Condition from the store, is logged and
                // swallowed. The method then returns the partial markup built up to the failing
                // step instead of an empty string.
                LogHelper.WriteLog("生成导出报表头部失败", ex);
            }

            // On success this ends inside the open table, right after the header row.
            return bz.ToString();
        }
    }
}
