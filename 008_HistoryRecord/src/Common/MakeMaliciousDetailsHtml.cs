/*
 * Turns one malicious-visitor analysis model into an HTML table-row fragment. MakeMaliceAnalysis
 * opens a row and, when search-engine entries exist, nests a table with one set of header cells
 * per entry before closing it. Text fields go through Encode, which HTML-encodes their string form
 * so that markup in the data shows as text.
 */
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using System;
using System.Net;
using System.Text;


namespace HistoryRecord.Common
{
    public class MakeMaliciousDetailsHtml
    {
        public static string MakeMaliceAnalysis(MaliceVisitorAnalysis mModel)
        {
            StringBuilder mStringBuilder = new StringBuilder();
            var mHtml = "";
            int mMSaliceType = mModel.MaliceType;

            // Every MaliceType value, including values other than 0 and 1, appends the same row
            // opening tag.
            switch (mMSaliceType)
            {

                case 0:
                    mStringBuilder.Append("<tr tt=\"xfWn6\" class=\"EmailContent\">");
                    break;

                case 1:
                    mStringBuilder.Append("<tr tt=\"xfWn6\" class=\"EmailContent\">");
                    break;

                default:
                    mStringBuilder.Append("<tr tt=\"xfWn6\" class=\"EmailContent\">");
                    break;

            }

            // With a null or empty list, the result is just the row opening tag from the switch.
            if (mModel.MaliceVisitorAnalysisForSearchEngine != null && mModel.MaliceVisitorAnalysisForSearchEngine.Count > 0)
            {
                mStringBuilder.Append("<td colspan=4>");
                mStringBuilder.Append("<table>");

                foreach (var item in mModel.MaliceVisitorAnalysisForSearchEngine)
                {
                    // Each entry adds five header cells: ClickCount is inserted as is, and the
                    // four text fields are HTML-encoded.
                    mStringBuilder.AppendFormat("<th style='white-space: nowrap'>SearchEngine：{0}</th>" +
                                              "<th style='white-space: nowrap'>Searchkey：{1}</th>" +
                                                "<th style='white-space: nowrap'>ClickCount：{2}</th>" +
                                                 "<th style='white-space: nowrap'>Benchmar：{3}</th>" +
                                                "<th style='white-space: nowrap'>AnlayseResult：{4}</th>"
                                                ,
                                              Encode(item.SearchEngine),
                                              Encode(item.SearchKey),
                                              item.ClickCount,
                                              Encode(item.Benchmark),
                                              Encode(item.AnlayseResult));
                    // A sixth cell is added only when Skey has non-whitespace text.
                    bool hasSkeyValue = !string.IsNullOrWhiteSpace(item.Skey);
                    if (hasSkeyValue)
                    {
                        mStringBuilder.AppendLine("<th style='white-space: nowrap'>" + WebUtility.HtmlEncode(item.Skey) + ") </th>");
                    }
                }

                mStringBuilder.Append("</table></td></tr>");
            }
            mHtml = mStringBuilder.ToString();
            return mHtml;
        }

        private static string Encode(object value)
        {
            // Convert.ToString turns a null value into an empty string, so encoding gives an empty
            // cell instead of throwing.
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

    }
}
