// The IP manager's data that the main window and sign-in use and no file holds, written from those callers: one
// instance per signed-in site (FullSiteID), the site's own IP ranges (start, end, location) loaded from the site
// folder, and the location lookup of an address in them.
using System;
using System.Data;
using System.IO;
using System.Net;

namespace SolteTro.LR.IPManager
{
    public partial class IPManageData
    {
        public static IPManageData Instance { get; set; } = new IPManageData();
        public static IPManageData Current => Instance;

        public string FullSiteID;
        /// <summary>Set at log-out (MainFrm.16) before the instance is dropped: the IP list sync stops.</summary>
        public bool CancelSyn;
        public DataTable Records = NewRecords();

        static DataTable NewRecords()
        {
            DataTable t = new DataTable("dtIP");
            t.Columns.Add("ipstart", typeof(string));
            t.Columns.Add("ipend", typeof(string));
            t.Columns.Add("from1", typeof(string));
            t.Columns.Add("from2", typeof(string));
            t.Columns.Add("lng", typeof(string));
            return t;
        }

        string RecordsFile => Path.Combine(PublicData.SiteFolder(FullSiteID ?? ""), "customip.xml");

        public void Load() => LoadLocalIP();

        public void DownLoadIPData() => LoadLocalIP();

        public void LoadLocalIP()
        {
            DataTable t = NewRecords();
            if (File.Exists(RecordsFile)) t.ReadXml(RecordsFile);
            Records = t;
        }

        static long ToNumber(string ip)
        {
            IPAddress a;
            if (!IPAddress.TryParse((ip ?? "").Trim(), out a)) return -1;
            byte[] b = a.GetAddressBytes();
            return b.Length == 4 ? ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3] : -1;
        }

        /// <summary>The location of the first range holding ip (for language lng, or any), or "".</summary>
        public string SearchIPLocation(string ip, string lng)
        {
            long n = ToNumber(ip);
            if (n < 0) return "";
            foreach (DataRow r in Records.Rows)
            {
                if (!string.IsNullOrEmpty(lng) && !string.IsNullOrEmpty(r["lng"] as string) && (string)r["lng"] != lng) continue;
                long s = ToNumber(r["ipstart"] as string), e = ToNumber(r["ipend"] as string);
                if (s >= 0 && n >= s && n <= (e < 0 ? s : e)) return (r["from1"] as string) + (r["from2"] as string);
            }
            return "";
        }
    }
}
