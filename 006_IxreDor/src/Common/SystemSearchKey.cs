/*
 * Names the search engine behind a URL: GetSearchEngine cuts the URL down to its host with
 * Getdomain, then checks that host against known domains and returns a short label, or an empty
 * string.
 */
using System;
using System.Windows.Forms;

namespace IxreDor.Common
{
    public class SystemSearchKey
    {
        public static string GetSearchEngine(string url)
        {
            string baidu_url = "baidu.com";
            string google_url = "google.com";
            string jsrk_url = "163.com";
            string sougou_url = "sogou.com";
            string so_url = "so.com";
            string bing_url = "bing.com";
            string SearchEngine = "";

            string _url = "";
            bool is_null = string.IsNullOrEmpty(url);
            if (!is_null)
            {
                _url = Getdomain(url);
            }
            else
            {
                return SearchEngine;
            }

            if (string.IsNullOrEmpty(_url))
            {
                return SearchEngine;
            }

            // These are case-insensitive substring tests, and the first match wins, so any host
            // that merely contains a listed domain also matches.
            if (_url.IndexOf(baidu_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "baidu";
            }
            else if (_url.IndexOf(google_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "google";
            }
            else if (_url.IndexOf(jsrk_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "167";
            }
            else if (_url.IndexOf(sougou_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "sougou";
            }
            else if (_url.IndexOf(so_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "360";
            }
            else if (_url.IndexOf(bing_url, StringComparison.OrdinalIgnoreCase) > -1)
            {
                SearchEngine = "bing";
            }
            else
            {
                SearchEngine = "";

            }


            return SearchEngine;
        }

        /// <summary>
        /// 获取URL域名部分
        /// </summary>
        public static string Getdomain(string _url)
        {
            if (string.IsNullOrEmpty(_url))
            {
                return "";
            }
            _url = _url.ToLower().Trim();
            if (_url.StartsWith("http"))
            {
                // Replace removes every occurrence of either scheme anywhere in the string, not
                // only at the start.
                _url = _url.Replace("http://", "").Replace("https://", "");
            }
            int pos = _url.IndexOf("/", 0);
            string domain = "";
            if (pos == -1)
            {
                domain = _url;
            }
            else
            {
                domain = _url.Substring(0, pos);
            }
            return domain;
        }
    }
}
