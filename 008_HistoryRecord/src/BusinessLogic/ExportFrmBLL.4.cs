/*
 * Builds HTML table rows that describe visitor records for an export view. Track_html walks a list
 * of visitor DTOs. For each one it first picks how the first and last visit times are shown, based
 * on fpType, weekday and age. It then appends a fixed sequence of rows: a
 * first-visit/latest-activity pair, a terminal row, and one row per filled detail field.
 * MakeSessionInfoHtml renders a single visitor into similar rows, taking the pm flag and address
 * list from its caller. Both methods return bare tr elements, and both catch and log any
 * exception, keeping the rows already built.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using C1.C1Zip;
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Net.HtmlUI.ChromiumCore;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using AutoMapper;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Common;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL: JSObject
    {
        /// <summary>
        /// Renders each visitor in visitorsList, in list order, into consecutive tr rows. The body
        /// contains no await, so it runs synchronously and the returned task is already finished
        /// when the caller receives it. The foreach and the reads of fpType and the two times sit
        /// outside the try block. A null list or a null element therefore throws out of the method,
        /// faulting the task, instead of being logged.
        /// </summary>
        public async Task<string> Track_html(string cid, List<V_visitorsOutputDto> visitorsList)
        {
            // One builder serves the whole list, so each visitor's rows follow the previous
            // visitor's rows directly, with no separator or heading row between them.
            var sb = new StringBuilder();

            foreach (var o in visitorsList)
            {
                // fpType decides which time-formatting rules below apply, and it is also mapped to
                // the FpType label near the end.
                var fpType = o.fpType;
                // Reset for every visitor: the address pair prints the first entry of ipfrom1 or
                // else ipfrom2, and the terminal row puts platform in front of pt.
                var ipfrom1 = "";
                var ipfrom2 = "";
                var platform = "";
                // Default display is the current culture's long time string, e.g. 14:05:09 or
                // 2:05:09 PM. The branches below may replace it with a short date, a bold time, or
                // the raw o.date text.
                var firsttime = o.firsttime.ToLongTimeString();
                var lasttime = o.lasttime.ToLongTimeString();
                // Per-visitor flag, set whenever a shown value is a bare bold time or o.date. When
                // true, "pm" is printed in the red second column of the address and terminal rows.
                var timepm = false;
                
                
                               

                // One try covers all rows of this visitor. A throw part way through keeps the rows
                // already appended to sb but drops the rest of this visitor's rows. Typical throws
                // are a non-numeric value reaching Convert.ToInt32 or an unknown culture name. The
                // loop then continues with the next visitor.
                try
                {
                    // First-visit formatting applies to every fpType except 2, 3 and 5, including
                    // a null fpType, because Contains(null) on this array is false.
                    if (!(new[] { "2", "3", "5" }).Contains(fpType))
                    {
                        // DayOfWeek counts Sunday as 0 through Saturday as 6, so the 1 to 6 range
                        // is Monday to Saturday and the else branch handles Sunday only.
                        var dayOfWeek = (int)o.firsttime.DayOfWeek;
                        if (dayOfWeek >= 1 && dayOfWeek <= 6)
                        {
                            // A first visit on Monday to Saturday shows only the short date, with
                            // no time, whatever its age.
                            firsttime = o.firsttime.ToShortDateString();
                        }
                        else
                        {
                            // Hours since the Sunday first visit, measured against the local
                            // clock; 144 hours is six days.
                            var fh6 = (DateTime.Now - o.firsttime).TotalHours;
                            // Example: a Sunday visit 200 hours ago shows date, full-width space
                            // and bold time, leaving timepm false. One 30 hours ago shows only the
                            // bold time and sets timepm.
                            if (fh6 >= 144)
                            {
                                firsttime =  o.firsttime.ToShortDateString() + "　"+ "<span style=\"font-weight:bold;\">" + o.firsttime.ToLongTimeString() + "</span>";
                            }
                            else
                            {
                                firsttime = "<span style=\"font-weight:bold;\">" + o.firsttime.ToLongTimeString() + "</span>";
                                timepm = true;
                            }
                        }
                    }

                    // Latest-activity formatting also skips type 7. A type 7 visitor therefore
                    // keeps the default long time string for lasttime, while its first time still
                    // goes through the weekday rules above.
                    if (!new[] { "2", "3", "5", "7" }.Contains(fpType))
                    {
                        var lh6 = (DateTime.Now - o.lasttime).TotalHours;
                        // There is no weekday check here. The first branch needs lasttime, still
                        // the long time string at this point, to equal exactly "00". Otherwise any
                        // age of 144 hours or more gives date, full-width space and bold time.
                        // Example: activity 10 hours ago falls to the last branch, showing bold
                        // time only and setting timepm.
                        if (lh6 >= 144 && lasttime=="00")
                        {
                            lasttime = o.lasttime.ToShortDateString();
                        }
                        else if (lh6 >= 144)
                        {
                            lasttime = o.lasttime.ToShortDateString() + "　" + "<span style=\"font-weight:bold;\">" + o.lasttime.ToLongTimeString() + "</span>";
                        }
                        else
                        {
                            lasttime = "<span style=\"font-weight:bold;\">" + o.lasttime.ToLongTimeString() + "</span>";
                            timepm = true;
                        }
                    }
                    
                    // For types 2, 3 and 5, both columns show the raw o.date string and timepm is
                    // forced on. The two blocks above skipped these types, so nothing is
                    // overwritten.
                    if ((new[] { "2", "3", "5" }.Contains(fpType)))
                    {
                        firsttime = o.date;
                        lasttime = o.date;
                        timepm = true;
                    }

                    // Rewrites ipfrom on the DTO itself, so the caller's list holds the new text
                    // after this method returns. IndexOf here is a culture-sensitive,
                    // case-sensitive match on the lowercase "ip" form.
                    if (o.ipfrom != null && o.ipfrom.IndexOf("公开 ip") > -1)
                    {
                        o.ipfrom = "公开 IP";
                    }

                    //判断每个互联网用户的地址
                    var islocation = !string.IsNullOrWhiteSpace(o.saveip);
                    // With a filled saveip, the address pair uses ipfrom1 or ipfrom2 inside span
                    // class b. Without it, the pair uses ipfrom2 inside span class c.
                    if (islocation)
                    {
                        // ipfrom1 is a pipe-separated list. Outer pipes are trimmed before
                        // splitting, so "|a|b|" yields a and b, and only a is shown in both rows
                        // of the pair.
                        if (!string.IsNullOrWhiteSpace(ipfrom1))
                        {
                            //这个局域网的ip
                            var ip = ipfrom1.Trim('|').Split('|');
                            if (ip.Length > 0)
                            {
                                // firsttime and lasttime are inserted as they are because they may
                                // already carry the bold span markup built above. The first row
                                // holds the first-visit time, and the second repeats the same
                                // address with the latest-activity time.
                                sb.Append("<tr class=\"thisRow\">" +
                                          "<td class=\"datetime\" style=\"text-align: right;\">" + firsttime + "</td>" +
                                          "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+ "</td>" +
                                          "<td>初次来访</td>" +
                                          "<td class=\"sourcetd\">" +
                                          "<span class=\"b\">" + ip[0] + "</span>" +
                                          "</td>" +
                                          "</tr>" +
                                          "<tr class=\"thisRow\">" +
                                          "<td class=\"datetime\" style=\"text-align: right;\">" + lasttime + "</td>" +
                                          "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d; \">" + (timepm?"pm":"")+"</td>" +
                                           "<td>最近活动</td>" +
                                          "<td class=\"sourcetd\">" +
                                          "<span class=\"b\">" + ip[0] + "</span>" +
                                          "</td>" +
                                          "</tr>" );
                            }
                        }
                        else
                        {
                            // Same two-row pair as the ipfrom1 case, but the address cell shows
                            // ipfrom2 instead of a list entry.
                            sb.Append("<tr class=\"thisRow\">" +
                                      "<td class=\"datetime\" style=\"text-align: right;\">" + firsttime + "</td>" +
                                      "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+"</td>" +
                                      "<td>初次来访</td>" +
                                      "<td class=\"sourcetd\">" +
                                      "<span class=\"b\">" + ipfrom2 + "</span>" +
                                      "</td>" +
                                      "</tr>" +
                                      "<tr class=\"thisRow\">" +
                                      "<td class=\"datetime\" style=\"text-align: right;\">" + lasttime + "</td>" +
                                      "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+"</td>" +
                                      "<td>最近活动</td>" +
                                      "<td class=\"sourcetd\">" +
                                      "<span class=\"b\">" + ipfrom2 + "</span>" +
                                      "</td>" +
                                      "</tr>");
                        }
                    }
                    else
                    {
                        // Pair for a visitor without a saved address; apart from the span class c
                        // it matches the pair above.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime\" style=\"text-align: right;\">" + firsttime + "</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+"</td>" +
                                  "<td>初次来访</td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span class=\"c\">" + ipfrom2 + "</span>" +
                                  "</td>" +
                                  "</tr>" +
                                  "<tr class=\"thisRow\">" +
                                  "<td class=\"datetime\" style=\"text-align: right;\">" + lasttime + "</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\" >" + (timepm?"pm" : "")+"</td>" +
                                  "<td>最近活动</td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span class=\"c\">" + ipfrom2 + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //判断平台类型
                    var ispt = !string.IsNullOrWhiteSpace(o.pt);
                    // A terminal row is appended in both branches, dated with firsttime and
                    // timepm. It shows platform plus pt when pt is filled, with the combined text
                    // HTML-encoded.
                    if (ispt)
                    {
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime\" style=\"text-align: right;\">" + firsttime + "</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+ "</td>" +
                                  "<td>访问终端</td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(platform + o.pt) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }
                    else
                    {
                        // Fallback shows the ip, or "未知" when ip is null or contains the "公开 ip"
                        // marker. An ip holding only whitespace is not replaced and is encoded as
                        // it is.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime\" style=\"text-align: right;\">" + firsttime + "</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\">" + (timepm?"pm":"")+"</td>" +
                                  "<td>访问终端</td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.ip == null || o.ip.IndexOf("公开 ip") > -1 ? "未知" : o.ip) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //判断窗口大小
                    var isScreenSize = Convert.ToInt32(o.ssizew) > 0;
                    // Convert.ToInt32 turns null into 0, which hides the row, as do zero and
                    // negative widths. Example: ssizew 1920 and ssizeh 1080 print 1920*1080.
                    if (isScreenSize)
                    {
                        // From here each detail row puts its English label in a datetime2 cell and
                        // leaves the pm column empty. timepm therefore affects only the address
                        // and terminal rows.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">WinSize</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + Convert.ToInt32(o.ssizew) + "*" + Convert.ToInt32(o.ssizeh) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //判断历史长度
                    var ishistory = Convert.ToInt32(o.history) > 0;
                    // Same numeric gate as the screen size: history must convert to a positive
                    // int, and it is then printed through Convert.ToString.
                    if (ishistory)
                    {
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">History</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(Convert.ToString(o.history)) + "</span>" +
                                  "</td>" +
                                  "</tr>");
                    }

                    //判断语言
                    var islang = !string.IsNullOrWhiteSpace(o.lang);
                    if (islang)
                    {
                        // CultureInfo normalises the tag, e.g. "zh-cn" becomes "zh-CN". A name it
                        // cannot resolve throws CultureNotFoundException, which the catch logs,
                        // and this visitor's remaining rows are then dropped.
                        CultureInfo ci = new CultureInfo(o.lang);
                        var lang = ci.Name;
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Language</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(lang) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //操作系统及浏览器
                    var isos = !string.IsNullOrWhiteSpace(o.osOut);
                    if (isos)
                    {
                        // Operating system and browser text, shown only when it has visible
                        // characters.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Computer</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.osOut) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //手机型号
                    var ismobile = !string.IsNullOrWhiteSpace(o.mobile);
                    if (ismobile)
                    {
                        // Mobile model row, added only when the mobile field is not blank.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Mobile</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.mobile) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //判断插件支持
                    var ismime = Convert.ToInt32(o.version) > 0;

                    // version passes through the same positive-int gate as history; a value that
                    // cannot be converted throws into the catch.
                    if (ismime)
                    {
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Plugins</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(Convert.ToString(o.version)) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //判断标记
                    if (!string.IsNullOrWhiteSpace(o.categoryi))
                    {
                        // Special Id row; unlike its neighbours, its empty third cell carries
                        // class header.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Special Id</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td class=\"header\"></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.categoryi) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //防火墙版本
                    if (!string.IsNullOrWhiteSpace(o.fireware))
                    {
                        // Firewall row, HTML-encoded like every other detail value.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Firewall</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.fireware) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }


                    //判断访问次数值
                    if (!string.IsNullOrWhiteSpace(o.step))
                    {
                        // Visit Pages row, printed from the step string as given, without any
                        // numeric check.
                        sb.Append("<tr>" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Visit Pages</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td ></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.step) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //来源类型
                    var ist_for = !string.IsNullOrWhiteSpace(o.forindex);
                    // Visiting Type row, shown when forindex holds visible text.
                    if (ist_for)
                    {
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Visiting Type</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.forindex) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    // The label text chosen in the switch below is encoded like the other detail
                    // values.
                    if (!string.IsNullOrWhiteSpace(o.fpType))
                    {
                        var isfptype = "0";
                        // Codes 2 and 6 map to the same label. Any unlisted code, e.g. "9", is
                        // shown unchanged, so the initial "0" never reaches the output.
                        switch (o.fpType)
                        {
                            case "2":
                                isfptype = "内网服务器";
                                break;
                            case "3":
                                isfptype = "流星数据";
                                break;
                            case "4":
                                isfptype = "cips自动隔离服务";
                                break;
                            case "5":
                                isfptype = "在线网站";
                                break;
                            case "6":
                                isfptype = "内网服务器";
                                break;
                            case "7":
                                isfptype = "历史记录";
                                break;
                            default:
                                isfptype = o.fpType;
                                break;

                        }
                        // FpType row, appended after the mapping for any visitor whose fpType is
                        // not blank.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">FpType</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(isfptype) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }

                    //from内网服务器来访必须设置显示此处才为有效值
                    if (!string.IsNullOrWhiteSpace(o.fromre))
                    {
                        // From row, shown only when fromre is filled.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">From</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.fromre) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }
                    //alt属性
                    if (!string.IsNullOrWhiteSpace(o.alt))
                    {
                        // Alt and then Info are the last rows of each visitor's block, so the next
                        // visitor's pair follows straight after them.
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Alt</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.alt) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }
                    if (!string.IsNullOrWhiteSpace(o.info))
                    {
                        sb.Append("<tr class=\"thisRow\">" +
                                  "<td class=\"datetime2\" style=\"text-align: right;\">Info</td>" +
                                  "<td class=\"datetime\" style=\"text-align: right;color:#9b1b0d;\"></td>" +
                                  "<td></td>" +
                                  "<td class=\"sourcetd\">" +
                                  "<span>" + HttpUtility.HtmlEncode(o.info) + "</span>" +
                                  "</td>" +
                                  "</tr>" );
                    }
                }
                catch (Exception ex)
                {

                    // The exception is logged and swallowed under this tag. The returned text
                    // carries no sign that a visitor's rows were cut short.
                    TxtHelper.Log("ExportFrm_Track_Url_24:", ex);
                }

            }

            // An empty list gives an empty string. The text contains only tr elements and needs an
            // enclosing table to render as rows.
            return sb.ToString();
        }

        /// <summary>
        /// Stops the JIT from inlining this method. It renders one visitor much like Track_html,
        /// with three differences. The first column holds fixed labels such as "Visit: " instead of
        /// times. Every row, detail rows included, prints the pm flag. Every value is HTML-encoded.
        /// The row order also differs from Track_html.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakeSessionInfoHtml(V_visitorsOutputDto item, bool timepm, string ipfrom1, string ipfrom2)
        {
            // Local to this call; nothing is shared with Track_html or with other calls.
            var sb = new StringBuilder();
            
            try
            {
                // A filled saveip gives a first-visit/latest-activity pair showing saveip itself,
                // whereas Track_html shows ipfrom1 or ipfrom2 in that place.
                var islocation =!string.IsNullOrWhiteSpace(item.saveip);
                if (islocation)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">初次来访</td><td class=\"sourcetd\"><span>{2}</span></td></tr>","Visit: ",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.saveip));
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">最近活动</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>","Activity: ", (timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.saveip));
                }

                // ipfr stays null unless ipfrom1 has visible text.
                string[] ipfr = null;
                if (!string.IsNullOrWhiteSpace(ipfrom1))
                {
                    // Outer pipes are trimmed before splitting, so "|a|b|" gives a and b, and only
                    // a is printed.
                    ipfr = ipfrom1.Trim('|').Split('|');

                }
                else
                {
                    ipfr = null;
                }

                // Each address pair is added independently, so a visitor can show up to three
                // pairs in sequence: saveip, then the ipfrom1 entry, then item.ip.
                if (ipfr != null && ipfr.Length > 0)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">初次来访</td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visit: ", (timepm ? "pm" : ""), HttpUtility.HtmlEncode(ipfr[0]));
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">最近活动</td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Activity :",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(ipfr[0]));
                }

                

                // A filled ip adds its own pair after the other addresses.
                var ip = !string.IsNullOrWhiteSpace(item.ip);
                //ip访问地址
                if (ip)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">初次来访</td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visit: ", (timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.ip));
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">最近活动</td><td class=\"sourcetd\"><span>{2}</span></td></tr>","Activity :", (timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.ip));
                }

                // The terminal row always appears. It uses pt without any platform prefix, unlike
                // Track_html.
                var pt = !string.IsNullOrWhiteSpace(item.pt);
                //平台类型
                if (pt)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">访问终端</td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visit: ", (timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.pt));
                }
                else
                {
                    // Fallback matches Track_html: "未知" for a null ip or one containing the "公开
                    // ip" marker, otherwise the ip as given.
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\">访问终端</td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visit: ", (timepm ? "pm" : ""),  HttpUtility.HtmlEncode(item.ip == null || item.ip.IndexOf("公开 ip") > -1 ? "未知" : item.ip));
                }
                // Convert.ToInt32 maps null to 0, which hides the row. A non-numeric value throws
                // and ends the method through the catch.
                var ishistory = Convert.ToInt32(item.history) > 0;
                //判断历史记录长度
                if (ishistory)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "History Size",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(Convert.ToString(item.history)));
                }

                //判断浏览器语言
                var islang = !string.IsNullOrWhiteSpace(item.lang);
                if (islang)
                {
                    // The culture name is normalised, e.g. "en-us" to "en-US". An unknown name
                    // throws, and the remaining rows are lost.
                    var ci = new CultureInfo(item.lang);
                    var lang = ci.Name;
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Language",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(lang));
                }

                //判断 操作系统和浏览器
                var isos = !string.IsNullOrWhiteSpace(item.osOut);
                if (isos)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Computer",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.osOut));
                }
                // Mobile version row, added when mobile holds visible text.
                var ismobile = !string.IsNullOrWhiteSpace(item.mobile);
                //判断手机类型及版本
                if (ismobile)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Mobile version",(timepm ? "pm" : ""),HttpUtility.HtmlEncode(item.mobile));
                }

                // Plugins row, gated on version converting to a positive int.
                var ismime = Convert.ToInt32(item.version) > 0;
                //插件包含的文件类型

                if (ismime)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Plugins",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(Convert.ToString(item.version)));
                }

                //判断标记
                if (!string.IsNullOrWhiteSpace(item.categoryi))
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Special Identification",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.categoryi));
                }
                //防火墙版本
                if (!string.IsNullOrWhiteSpace(item.fireware))
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Firewall",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.fireware));
                }


                // Visit Pages comes before WinSize here, the reverse of the order in Track_html.
                var visitsNumber = !string.IsNullOrWhiteSpace(item.step);
                //判断访问次数值
                if (visitsNumber)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visit Pages",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.step));
                }


                // The two converted ints fill the {2}*{3} slots, e.g. 1366 and 768 print 1366*768.
                // Because they are ints, no encoding is needed.
                var isScreenSize = Convert.ToInt32(item.ssizew) > 0;
                //判断屏幕分辨率
                if (isScreenSize)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}*{3}</span></td></tr>","WinSize",(timepm ? "pm" : ""), Convert.ToInt32(item.ssizew), Convert.ToInt32(item.ssizeh));
                }

                // Visiting Type row, taken from forindex.
                var forindex = !string.IsNullOrWhiteSpace(item.forindex);
                //判断来源类型
                if (forindex)
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Visiting Type",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.forindex));
                }

                //判断fpType来访类型
                if (!string.IsNullOrWhiteSpace(item.fpType))
                {
                    // The mapping is the same as in Track_html: 2 and 6 share a label, and
                    // unlisted codes pass through unchanged. Here the row is labelled "Page type".
                    string fptype = "0";
                    switch (item.fpType)
                    {
                        case "2":
                            fptype = "内网服务器";
                            break;
                        case "3":
                            fptype = "流星数据";
                            break;
                        case "4":
                            fptype = "cips自动隔离服务";
                            break;
                        case "5":
                            fptype = "在线网站";
                            break;
                        case "6":
                            fptype = "内网服务器";
                            break;
                        case "7":
                            fptype = "历史记录";
                            break;

                        default:
                            fptype = item.fpType;
                            break; ;
                    }
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Page type",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(fptype));
                }
                //from内网服务器来访必须设置显示此项
                if (!string.IsNullOrWhiteSpace(item.fromre))
                {
                    // From row, shown only when fromre is filled.
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "From",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.fromre));
                }

                //alt
                if (!string.IsNullOrWhiteSpace(item.alt))
                {
                    // Alt row, followed by Info as the final row.
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Alt",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.alt));
                }

                if (!string.IsNullOrWhiteSpace(item.info))
                {
                    sb.AppendFormat("<tr class=\"thisRow\"><td class=\"datetime2\" style=\"text-align: right;\">{0}</td><td class=\"datetime\" style=\"text-align: right;color: #9b1b0d;\">{1}</td><td class=\"header\"></td><td class=\"sourcetd\"><span>{2}</span></td></tr>", "Info",(timepm ? "pm" : ""), HttpUtility.HtmlEncode(item.info));
                }
                
            }
            catch (Exception ex)
            {
                // Logged under its own tag and swallowed. For example, a null item throws on its
                // first field read, so the method returns an empty string.
                TxtHelper.Log("ExportFrm_Make_Link", ex);
            }

            // Returns whatever rows were appended before any exception, so a partial block is
            // possible.
            return sb.ToString();

        }
    }
}
