/*
 * Builds a bracketed list of per-time chat counts by querying ChatTime rows and writing each row
 * as an object literal, with the caller's GetTimeName turning the row's sdate into its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Net.HtmlUI;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        public string GetTimesJson(Func<int, string> GetTimeName)
        {
            HtmlUIExtendHandle extend = new HtmlUIExtendHandle();
            // The query parameters come from a newly created HtmlUIExtendHandle.
            List<ChatTime> list = this.kfqbfwqkTimes.Query<ChatTime>(extend.DynamicParameters);
            // When the query returns no rows, string.Join yields an empty string, so the result is
            // "[]".
            return "[" + string.Join(",", list.Select(p =>
            {
                // Keys are written without quotes and the id value uses single quotes.
                return "{id:'" + GetTimeName(p.sdate) + "'" +
                ",visitorcount:" + p.visitorcount +
                ",talkcount:" + p.talkcount +
                ",pcount:" + p.pcount +
                ",hcount:" + p.hcount +
                ",jcount:" + p.jcount +
                ",fknocount:" + p.fknocount +
                ",kfnocount:" + p.kfnocount +
                ",kfnotaccepted:" + p.kfnotaccepted + "}";
            })) + "]";
        }
    }
}
