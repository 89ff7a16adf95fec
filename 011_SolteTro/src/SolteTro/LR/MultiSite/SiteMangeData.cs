// The multi-site data that sign-in, the main window and frmSiteManage/frmSiteLogin share, written from those
// callers: the accounts listed at sign-in, the child sites (by site id) and when the main window last checked them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SolteTro.LR.MultiSite
{
    public static class SiteMangeData
    {
        public static List<string> LoginLoadSites = new List<string>();
        public static string SiteidList = "";
        public static DateTime LastCheckChildTime = DateTime.MinValue;
        public static Hashtable TmpSiteData = new Hashtable();

        public static void AddSite(SiteData site) => TmpSiteData[site.siteid] = site;

        public static void DelSite(string siteid) => TmpSiteData.Remove(siteid);

        public static bool IsActive(string siteid) => TmpSiteData.ContainsKey(siteid) && ((SiteData)TmpSiteData[siteid]).state == 1;

        public static List<string> GetActiveSiteIDs()
        {
            List<string> ids = new List<string>();
            foreach (DictionaryEntry e in TmpSiteData)
                if (((SiteData)e.Value).state == 1) ids.Add((string)e.Key);
            return ids;
        }
    }
}
