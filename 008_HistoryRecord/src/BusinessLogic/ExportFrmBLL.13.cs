/*
 * Builds HTML table rows for the visitor records in totalList: each record becomes one row whose
 * cells come from the exportable columns in cols, with every cell's text taken from a property of
 * the record and reformatted by column name. Each value is HTML-encoded before it is appended,
 * except one cell that builds its own encoded markup. After its cells, each row gets the output of
 * ChatWords_html, Info_html and Track_html, called with the visitor's id, the time0/time1 range
 * and the whole list. Errors are logged and not rethrown: a failing column skips the rest of that
 * cell, a failing extra section skips the rest of that row's extras, and an error outside these
 * lets the method return whatever was built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using HistoryRecord.Model;
using HistoryRecord.Model.Dtos;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    { public async Task<string> GetQuantityStatistics(List<V_visitorsOutputDto> totalList, string time0, string time1, List<HistoryMainTableColumn> cols)
        {
            ExportFrmBLL snBll = this;
            StringBuilder builder = new StringBuilder();
            try
            {
                foreach (var data in totalList)
                {
                    string url = data.Url;

                    // Exactly one HTML comment marker goes before each row: one text when
                    // HistoryID is "2" and another for every other id.
                    builder.Append(data.HistoryID == "2" ? "<!-- (IN)历史记录ID2  -->" : "");
                    if (data.HistoryID != "2")
                    {
                        builder.Append("<!-- (IN)iownH5使用记录  -->");
                    }
                    // The double-click handler inlines VisitorID and HistoryID directly as script
                    // arguments, so the row can report which record was clicked.
                    builder.Append(@"<tr onDblClick = ""onTrDblClick_visitorLog(" + data.VisitorID + ", " + data.HistoryID + @")"">");
                    // Only columns that pass both GetCanExport and IsExport become cells, and they
                    // keep the order they have in cols.
                    foreach (var l in cols.Where(l => l.GetCanExport() && l.IsExport()))
                    {
                        try
                        {
                            // The record's property is looked up by the column name. If no
                            // property has that name, GetProperty returns null and the GetValue
                            // call throws, which the inner catch logs before moving on to the next
                            // column. The ToString of raw is the default cell text for any column
                            // name the chain below does not handle.
                            object raw = data.GetType().GetProperty(l.GetName()).GetValue(data, null);
                            string value = raw == null ? string.Empty : raw.ToString();
                            bool isMarkup = false;

                            builder.Append(@"<td class = ""ST");
                            builder.Append(@"""> <div class=""table1"">");
                            // Each branch replaces the default text for one known column. Names
                            // not listed keep the reflected value.
                            if (l.GetName() == "VisitCount")
                            {
                                value = data.VisitCount;
                            }
                            else if (l.GetName() == "Url")
                            {
                                value = url;
                            }
                            else if (l.GetName() == "Title")
                            {
                                value = data.Title;
                            }
                            else if (l.GetName() == "UserType")
                            {
                                value = data.UserType;
                            }
                            else if (l.GetName() == "BrowserName")
                            {
                                value = data.BrowserName;
                            }
                            else if (l.GetName() == "SearchWords")
                            {
                                // Commas in the search words become the "、" separator, so "a,b"
                                // shows as "a、b". A null value gives an empty cell.
                                value = data.SearchWords is null ? "" : data.SearchWords.Replace(",", "、");
                            }
                            else if (l.GetName() == "AccessIP")
                            {
                                value = data.AccessIP;
                            }
                            else if (l.GetName() == "ScreenWidth")
                            {
                                value = data.ScreenWidth;
                            }
                            else if (l.GetName() == "LanIP")
                            {
                                value = data.LanIP;
                            }
                            else if (l.GetName() == "ComputerName")
                            {
                                value = data.ComputerName;
                            }
                            else if (l.GetName() == "ScreenResolution")
                            {
                                value = data.ScreenResolution;
                            }
                            else if (l.GetName() == "PCMac")
                            {
                                value = data.PCMac;
                            }
                            else if (l.GetName() == "CountryCode")
                            {
                                value = data.CountryCode;
                            }
                            else if (l.GetName() == "ProvinceCode")
                            {
                                value = data.ProvinceCode;
                            }
                            else if (l.GetName() == "CityCode")
                            {
                                value = data.CityCode;
                            }
                            else if (l.GetName() == "AreaCode")
                            {
                                value = data.AreaCode;
                            }
                            else if (l.GetName() == "Area")
                            {
                                value = data.Area;
                            }
                            else if (l.GetName() == "Longitude")
                            {
                                value = data.Longitude;
                            }
                            else if (l.GetName() == "Latitude")
                            {
                                value = data.Latitude;
                            }
                            else if (l.GetName() == "GPSTime")
                            {
                                value = data.GPSTime;
                            }
                            else if (l.GetName() == "ComputerType")
                            {
                                value = data.ComputerType;
                            }
                            else if (l.GetName() == "AccessTime")
                            {
                                // The date branches parse the stored text and write it back with
                                // DateTime's default ToString format for the current culture. Null
                                // gives an empty cell. Text that cannot be parsed throws into the
                                // inner catch.
                                value = data.AccessTime is null ? "" : DateTime.Parse(data.AccessTime).ToString();
                            }
                            else if (l.GetName() == "isFirstVisit")
                            {
                                // A check mark is shown only when the parsed AccessTime equals the
                                // parsed isFirstVisit time. Otherwise, or when isFirstVisit is
                                // null, the cell text is empty.
                                string val = data.isFirstVisit is null ? "" : (DateTime.Parse(data.AccessTime) == DateTime.Parse(data.isFirstVisit) ? "✔" : "");
                                string c = val.Length > 20 ? val.Substring(0, 20) + "…" : val;
                                // The mark is encoded here and wrapped in a centred div, and
                                // isMarkup stops the wrapper from being encoded a second time at
                                // the append below.
                                value = @"<div nowrap style=""vertical-align: middle;width: 100%;padding: 2px;text-align: center;color: #f00000;"">" + WebUtility.HtmlEncode(c) + "</div>";
                                isMarkup = true;
                            }
                            else if (l.GetName() == "ClientComputerTime")
                            {
                                value = data.ClientComputerTime is null ? "" : DateTime.Parse(data.ClientComputerTime).ToString();
                            }
                            else if (l.GetName() == "AccessDate")
                            {
                                value = data.AccessDate is null ? "" : DateTime.Parse(data.AccessDate).ToString();
                            }
                            else if (l.GetName() == "InTime")
                            {
                                value = data.InTime is null ? "" : DateTime.Parse(data.InTime.ToString()).ToString();
                            }
                            else if (l.GetName() == "OutTime")
                            {
                                value = data.OutTime is null ? "" : DateTime.Parse(data.OutTime.ToString()).ToString();
                            }
                            else if (l.GetName() == "TotalTime")
                            {
                                // The total is shown only when OutTime is set. The number comes
                                // from the reflected TotalTime value, not from a recalculation.
                                if (data.OutTime is null)
                                    value = "";
                                else
                                {
                                    int total = Convert.ToInt32(raw);
                                    int remainder;
                                    // The seconds are split into hours, minutes and seconds with
                                    // no zero padding. For example, 3725 gives 1 hour with 125
                                    // left over, then 2 minutes and 5 seconds, shown as "1:2:5".
                                    int hour = Math.DivRem(total, 3600, out remainder);
                                    int minute = Math.DivRem(remainder, 60, out remainder);
                                    value = hour + ":" + minute + ":" + remainder;
                                }
                            }
                            else if (l.GetName() == "PageTitle")
                            {
                                value = data.PageTitle;
                            }
                            else if (l.GetName() == "Province")
                            {
                                value = data.Province;
                            }
                            else if (l.GetName() == "City")
                            {
                                value = data.City;
                            }
                            else if (l.GetName() == "Country")
                            {
                                value = data.Country;
                            }
                            else if (l.GetName() == "InOutTime")
                            {
                                // InOutTime has no null check and is parsed from its ToString,
                                // then split into h:m:s the same way as TotalTime. For example, 59
                                // gives "0:0:59".
                                int inOut = int.Parse(data.InOutTime.ToString());
                                int inOutRest;
                                int inOutHour = Math.DivRem(inOut, 3600, out inOutRest);
                                int inOutMinute = Math.DivRem(inOutRest, 60, out inOutRest);
                                value = inOutHour + ":" + inOutMinute + ":" + inOutRest;
                            }
                            else if (l.GetName() == "AccessType")
                            {
                                value = data.AccessType;
                            }
                            else if (l.GetName() == "ColorDepth")
                            {
                                // The colour depth gets the "位" suffix, so 24 becomes "24位".
                                value = $"{data.ColorDepth}位";
                            }
                            else if (l.GetName() == "InchScreen")
                            {
                                // The inch size is shown in quotes, followed by the diagonal in
                                // centimetres. For example, 15.6 and 39.6 give "15.6" (39.6cm)
                                // with the quotes included. A null InchScreen gives an empty cell.
                                value = data.InchScreen is null ? "" : $"\"{data.InchScreen}\" ({data.Diagonal}cm)";
                            }
                            else if (l.GetName() == "SystemInStallTime")
                            {
                                value = data.SystemInStallTime is null ? "" : DateTime.Parse(data.SystemInStallTime).ToString();
                            }
                            else if (l.GetName() == "ElectricQuantity")
                            {
                                // The values "5" and "-1" leave the rest of this column's handling
                                // unrun. The loop goes straight to the next column.
                                if (data.ElectricQuantity == "5" || data.ElectricQuantity == "-1")
                                    continue;
                                var electricQuantity = int.Parse(data.ElectricQuantity);
                                // Any other value is parsed as an integer and mapped to a label.
                                // Above 60 gives "低电量", above 40 up to 60 gives "正常", and 40 or
                                // less gives "充足". For example, 50 gives "正常".
                                value = electricQuantity > 60 ? "低电量" : electricQuantity > 40 ? "正常" : "充足";
                            }
                            else if (l.GetName() == "LowerAccessTime")
                            {
                                value = data.LowerAccessTime is null ? "" : DateTime.Parse(data.LowerAccessTime).ToString();
                            }
                            else if (l.GetName() == "LowerInTime")
                            {
                                value = data.LowerInTime is null ? "" : DateTime.Parse(data.LowerInTime.ToString()).ToString();
                            }
                            else if (l.GetName() == "LowerOutTime")
                            {
                                value = data.LowerOutTime is null ? "" : DateTime.Parse(data.LowerOutTime.ToString()).ToString();
                            }
                            else if (l.GetName() == "LowerPageTitle")
                            {
                                value=data.LowerPageTitle;
                            }
                            else if (l.GetName() == "LowerProvince")
                            {
                                value = data.LowerProvince;
                            }
                            else if (l.GetName() == "LowerCity")
                            {
                                value = data.LowerCity;
                            }
                            else if (l.GetName() == "LowerCountry")
                            {
                                value = data.LowerCountry;
                            }
                            else if (l.GetName() == "LowerInOutTime")
                            {
                                // This is the same h:m:s split as InOutTime, applied to
                                // LowerInOutTime. For example, 7260 gives "2:1:0".
                                int lowerInOut = int.Parse(data.LowerInOutTime.ToString());
                                int lowerInOutRest;
                                int lowerInOutHour = Math.DivRem(lowerInOut, 3600, out lowerInOutRest);
                                int lowerInOutMinute = Math.DivRem(lowerInOutRest, 60, out lowerInOutRest);
                                value = lowerInOutHour + ":" + lowerInOutMinute + ":" + lowerInOutRest;
                            }

                            // Plain values are HTML-encoded here, so text from the record cannot
                            // add tags. Only the check-mark cell is appended as built.
                            builder.Append(isMarkup ? value : WebUtility.HtmlEncode(value));
                            builder.Append(@"</div> </td>");
                        }
                        catch (Exception ex)
                        {
                            // A failure in one column is logged and the loop goes on with the next
                            // column of the same record.
                            Logger.Error("InitHTMLLite_Click：" + ex.ToString());
                        }

                    }
                    // The three extra sections run one after another for each record, each awaited
                    // or returned before the next starts. Each one gets the whole totalList and
                    // not just the current record.
                    try
                    {
                        builder.Append(await snBll.ChatWords_html(data.VisitorID.ToString(), time0, time1, totalList));
                        builder.Append(snBll.Info_html(data.VisitorID.ToString(), time0, time1, totalList));
                        string track = await snBll.Track_html(data.VisitorID.ToString(), totalList);
                        // The track section is appended only when it returned text. A null or
                        // empty result adds nothing to the row.
                        if (!string.IsNullOrEmpty(track))
                        {
                            builder.Append(track);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If one of the sections fails, the sections after it are not appended for
                        // this record, but the loop still goes on to the next record.
                        Logger.Error("InitHTMLLite_Click：" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors that escape the inner handlers stop the loop. The HTML already built is
                // still returned below.
                Logger.Error("InitHTMLLite_Click：" + ex.ToString());
            }
            // The result is the concatenated markup of every row processed. An empty totalList
            // gives an empty string.
            string result = builder.ToString();
            return result;
        }
    }
}
