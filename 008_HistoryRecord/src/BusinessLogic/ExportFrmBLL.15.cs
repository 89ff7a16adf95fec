/*
 * Builds an HTML fragment with the browsing track of every visitor in one conversation, for
 * export. Visitors are filtered by cid, one track query is run per visitor against the history
 * database, and each track that renders to non-empty HTML through MakeTrackHtmlForExport is
 * wrapped in a block. The blocks are appended in visitor order and then in query order, and the
 * combined markup is returned as one string.
 */
namespace HistoryRecord.BusinessLogic
{
    using global::HistoryRecord.Common;

    using global::HistoryRecord.Model;

    using Net.HtmlUI.ChromiumCore;

    using Newtonsoft.Json;

    using System;

    using System.Collections.Generic;

    using System.Data;




    using System.Linq;

    using System.Text;

    using System.Threading;

    using System.Threading.Tasks;

    using System.Web;

    using System.Windows.Forms;

    using global::HistoryRecord.Model.Jsons.ExportHtmlOrExcel;



    using NPOI.HSSF.UserModel;



    using global::HistoryRecord.Model.Dtos;


    using System.Globalization;


    using global::HistoryRecord.Model.SqliteModel.Chart;



    using global::HistoryRecord.Model.Jsons;

    using NPOI.SS.UserModel;

    using System.Net.Http;


    public partial class ExportFrmBLL : JSObject
    {
        private async Task<string> MakeVisitorsTrackHtmlAsync(string cid, List<V_visitorsOutputDto> visitorsList)
        {
            // Only index 24 of this array is read in this method. It decides whether a separator
            // is written and whether a block gets the alternate-row marker.
            int[] counts = new int[25];
            StringBuilder html = new StringBuilder();
            // Keeps only visitors whose cid matches exactly. The visit time is parsed with
            // CheckData.Check_DateTime, so the input must not be null when a visitor is present.
            List<VisItorIdAndVtime> visitors = visitorsList
                .Where(v => v.cid == cid)
                .Select(l => new VisItorIdAndVtime
                {
                    id = l.id,
                    vtime = CheckData.Check_DateTime(l.vtime)
                })
                .ToList();
            // Sets the UI culture of the running thread from the stored language key before any
            // track markup is produced.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(PublicClass.CheckLngFromKey("[language key]"));
            try
            {
                foreach (VisItorIdAndVtime visitor in visitors)
                {
                    // The visitor id is concatenated straight into the query text, which is why
                    // the DynamicParameters object passed below stays empty.
                    string sql = "[track query start]" + visitor.id.ToString() + "[track query end]";
                    // Queries run one at a time, with each awaited before the next visitor is
                    // handled.
                    List<Track> tracks = await _iDal.GetList<Track>(CommonEnum.SWTDBType.历史记录, sql, new Dapper.DynamicParameters());
                    foreach (Track track in tracks)
                    {
                        string trackHtml = "";
                        StringBuilder trackBuilder = new StringBuilder();
                        int keyState = 0;
                        string searchKey = null;
                        DateTime lastTime = DateTime.MinValue;
                        if (!string.IsNullOrEmpty(track.searchkey))
                        {
                            searchKey = track.searchkey;
                        }
                        DateTime currentTime = CheckData.Check_DateTime(track.vtime);
                        string itemHtml = MakeTrackHtmlForExport(track, currentTime, lastTime);
                        // A track whose rendered HTML is empty is skipped entirely, so it adds no
                        // block and no separator.
                        if (string.IsNullOrEmpty(itemHtml))
                        {
                            continue;
                        }
                        trackBuilder.AppendLine(itemHtml);
                        lastTime = currentTime;
                        trackHtml = trackBuilder.ToString();
                        if (!string.IsNullOrEmpty(trackHtml))
                        {
                            // A separator precedes a block only when counts[24] is above zero.
                            if (counts[24] > 0)
                            {
                                html.AppendLine("[track separator]");
                            }
                            int remainder;
                            // An odd counts[24] adds the alternate-row marker. For example, 3
                            // divided by 2 leaves remainder 1, while 0 or 2 leaves remainder 0 and
                            // adds no marker.
                            Math.DivRem(counts[24], 2, out remainder);
                            html.AppendLine("[track block start]" + (remainder == 1 ? "[alternate row]" : "") + "[track block start end]");
                            html.AppendLine(trackHtml);
                            html.AppendLine("[track block end]");
                        }
                        if (!string.IsNullOrEmpty(searchKey))
                        {
                            if (searchKey == "[search key marker]")
                            {
                                if (keyState == 0)
                                {
                                    keyState = 2;
                                }
                            }
                            else if (keyState == 0)
                            {
                                keyState = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops all remaining visitors and tracks. After logging, the HTML
                // gathered so far is still returned, so callers get partial output instead of an
                // exception.
                Logger.debug("[track export error]", ex);
            }
            // Returns an empty string when no visitor matches cid or when no track produces HTML.
            return html.ToString();
        }
    }
}
