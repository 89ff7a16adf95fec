/*
 * Fills a caller-supplied VisitorInfo from one V_visitors row plus two pre-resolved location
 * strings, copying each field only when the source has a value, so unset sources leave whatever
 * visitorInfo already held. How IP source and trace source are worded depends on whether the
 * current AppSession user is an admin or manager, and a "*" is added for Edition "1", "2" or "3".
 * Any failure is logged and rethrown.
 */
using HistoryRecord.Model.Jsons.HistoryDetailSystemsAnalysis;
using HistoryRecord.Model.SqliteModel.Chart;
using Net.HtmlUI.ChromiumCore;
using System;
using System.Web;

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    partial class HistoryDetailInfoBLL : JSObject
    {
        /// <summary>
        /// A null visitor returns at once and leaves visitorInfo untouched.
        /// </summary>
        public void GetSessionInfoForInfoHtml(V_visitors visitor, string ipfrom1, string ipfrom2, ref VisitorInfo visitorInfo)
        {
            try
            {
                if (visitor == null)
                {
                    return;
                }
                if (visitor.HistoryTitle != null)
                {
                    // Appending an empty string keeps pageName non-null whatever the decode
                    // returns.
                    visitorInfo.pageName = HttpUtility.UrlDecode(visitor.HistoryTitle) + "";
                }
                if (visitor.ipforwarded != null)
                {
                    // The decoded value is written back onto the visitor object itself, not into
                    // visitorInfo.
                    visitor.ipforwarded = HttpUtility.UrlDecode(visitor.ipforwarded) + "";
                }
                // A zero or negative count leaves browingNumber unset; a value Convert cannot
                // parse throws and ends in the catch below.
                if (Convert.ToInt32(visitor.visitcount) > 0)
                {
                    visitorInfo.browingNumber = visitor.visitcount.ToString();
                }
                if (Convert.ToInt32(visitor.pvcount) > 0)
                {
                    visitorInfo.pageBrowingNumber = visitor.pvcount.ToString();
                }
                if (visitor.HistoryURL != null)
                {
                    visitorInfo.pageUrl = visitor.HistoryURL;
                }
                string[] ipfrom1Arr = null;
                //IP来自组合
                if (!string.IsNullOrEmpty(ipfrom1))
                {
                    // Empty pieces are dropped, so "A||B" gives ["A","B"]; only the first piece is
                    // used, for non-admin users.
                    ipfrom1Arr = ipfrom1.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                }

                if (ipfrom1Arr != null && ipfrom1Arr.Length != 0)
                {
                    // Admins and managers see ProvinceCity instead of ipfrom1; if ProvinceCity is
                    // empty, IpSource keeps its earlier value but still gets the star.
                    if (AppSession.Current.User.IsAdmin || AppSession.Current.User.IsManager)
                    {
                        if (!string.IsNullOrEmpty(visitor.ProvinceCity))
                        {
                            visitorInfo.IpSource = visitor.ProvinceCity;
                        }
                        // For these editions a star is appended, e.g. "X" becomes "X*".
                        if (AppSession.Current.User.Edition == "1" || AppSession.Current.User.Edition == "2" || AppSession.Current.User.Edition == "3")
                        {
                            visitorInfo.IpSource = visitorInfo.IpSource + "*";
                        }
                    }
                    else
                    {
                        visitorInfo.IpSource = ipfrom1Arr[0];
                        if (AppSession.Current.User.Edition == "1" || AppSession.Current.User.Edition == "2" || AppSession.Current.User.Edition == "3")
                        {
                            visitorInfo.IpSource = visitorInfo.IpSource + "*";
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(visitor.ProvinceCity))
                {
                    // When ipfrom1 yields no pieces, ProvinceCity is used with no star, whatever
                    // the user's role.
                    visitorInfo.IpSource = visitor.ProvinceCity;
                }

                if (!string.IsNullOrEmpty(ipfrom2))
                {
                    if (AppSession.Current.User.IsAdmin || AppSession.Current.User.IsManager)
                    {
                        if (!string.IsNullOrEmpty(visitor.ipreferrer))
                        {
                            visitorInfo.TraceSrc = visitor.ipreferrer.IndexOf("http://") > -1 ? "首页" : visitor.ipreferrer;
                        }
                        // Admins get referrer, a space, then ipfrom2, e.g. "首页 X"; with no
                        // referrer the earlier TraceSrc is kept in front.
                        visitorInfo.TraceSrc = visitorInfo.TraceSrc + " " + ipfrom2;
                    }
                    else
                    {
                        visitorInfo.TraceSrc = ipfrom2;
                    }
                }
                else if (!string.IsNullOrEmpty(visitor.ipreferrer))
                {
                    visitorInfo.TraceSrc = visitor.ipreferrer.IndexOf("http://") > -1 ? "首页" : visitor.ipreferrer;
                }

                //访客标识   cookie
                if (!string.IsNullOrEmpty(visitor.sign))
                {
                    visitorInfo.VisitorID = visitor.sign;
                }
                if (visitor.monitor.HasValue)
                {
                    // The nullable monitor value goes through int, so it is stored as its integer
                    // text.
                    visitorInfo.MonitorRes = Convert.ToString(Convert.ToInt32(visitor.monitor));
                }
                if (!string.IsNullOrEmpty(visitor.OS))
                {
                    visitorInfo.WebOS = visitor.OS;
                }
                if (!string.IsNullOrEmpty(visitor.UTCDatetime))
                {
                    visitorInfo.BrowseDate = GetChineseTime(visitor.UTCDatetime);
                }
                if (!string.IsNullOrEmpty(visitor.Browser))
                {
                    visitorInfo.WebBrowse = visitor.Browser;
                }
                if (!string.IsNullOrEmpty(visitor.IsDevice))
                {
                    visitorInfo.isDevice = visitor.IsDevice;
                }
                if (!string.IsNullOrEmpty(visitor.Area))
                {
                    visitorInfo.WebsiteArea = visitor.Area;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteError("解析视图Session信息失败！", ex);
                // A bare throw keeps the original stack trace for the caller after logging.
                throw;
            }
        }
    }
}
