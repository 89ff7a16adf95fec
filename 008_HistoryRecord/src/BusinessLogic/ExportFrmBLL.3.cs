/*
 * Builds HTML fragments for an export view from history data, as a JSObject exposed to the
 * embedded Chromium UI. MakeHtmlHeaderColName produces one table header row from the column
 * definitions. Info_html selects visitors whose last activity falls in a time window, sorts them
 * by name and joins the session HTML that MakeSessionInfoHtml returns for each. Both methods log
 * exceptions and return whatever text was built before the failure.
 */
namespace HistoryRecord.BusinessLogic
{
    using Net.HtmlUI.ChromiumCore;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Media;
    using global::HistoryRecord.Model;
    using global::HistoryRecord.Common;
    using global::HistoryRecord.Model.Dtos;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// Returns one header row: a fixed "#" cell followed by a cell for each visible column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string MakeHtmlHeaderColName(List<HistoryMainTableColumn> colums)
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                builder.AppendLine("<tr bgcolor=\"#548dd4\" align=\"center\" valign=\"center\">");
                builder.AppendLine("<td width=\"5%\" align=\"right\"> <font color=\"#ffffff\" size=\"3\"   style=\"font-weight:bold; text-align:left;\">  #</font></td>");
                // Only columns with isShow set get a cell, kept in list order, so hidden columns
                // add nothing.
                foreach (HistoryMainTableColumn column in colums.Where<HistoryMainTableColumn>(c => c.isShow))
                {
                    builder.AppendLine("<td  width=\"10%\" align=\"center\" valign=\"center\"> <font  color=\"#ffffff\" size=\"3\"  > " + column.title + "</font></td>");
                }
                builder.AppendLine("</tr>");
            }
            catch (Exception exception)
            {
                // A failure mid-loop still returns the partial row, which may lack its closing
                // tag.
                Logger.debug("<tr  bgcolor=\"#548dd4\" align=\"center\" valign=\"center\">", exception);
            }
            return builder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Info_html(string cid, DateTime startTime, DateTime endTime, List<V_visitorsOutputDto> listVisitors)
        {
            StringBuilder builder2 = new StringBuilder();
            List<V_visitorsOutputDto> list = new List<V_visitorsOutputDto>();
            try
            {
                // When canViewDelHistory is true, only deleted visitors (isDeleted 1) are kept;
                // otherwise only non-deleted ones (isDeleted 0).
                if (PublicData.Instance.HistoryInitData.canViewDelHistory)
                {
                    // Both time bounds are inclusive, so a lastTime equal to startTime or endTime
                    // is kept.
                    list = (from v in listVisitors
                        where ((v.isDeleted == 1) && (v.lastTime <= endTime)) && (v.lastTime >= startTime)
                        orderby v.visitorName ascending
                        select v).ToList<V_visitorsOutputDto>();
                }
                else
                {
                    list = (from v in listVisitors
                        where ((v.isDeleted == 0) && (v.lastTime <= endTime)) && (v.lastTime >= startTime)
                        orderby v.visitorName ascending
                        select v).ToList<V_visitorsOutputDto>();
                }
                // An empty filtered list yields an empty string.
                foreach (V_visitorsOutputDto dto in list)
                {
                    string str4 = string.Empty;
                    str4 = str4 + MakeSessionInfoHtml(dto, true, "", "");
                    builder2.Append(str4);
                }
            }
            catch (Exception exception)
            {
                // On error, the sessions appended so far are still returned.
                Logger.debug("<body>\n<table border=\"0\" cellspacing=\"1\" cellpadding=\"0\" width=\"100%\" align=\"center\" bgcolor=\"#cecece\">\n", exception);
            }
            return builder2.ToString();
        }
    }
}
