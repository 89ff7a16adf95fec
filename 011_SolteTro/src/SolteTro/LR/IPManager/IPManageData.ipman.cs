// The IP manager's store, which no file holds, written from its callers (IPManagerFrm's worker, frmIPRecord): the site's
// IP list file (customip.xml, the one LoadLocalIP reads) is paged and searched, and a record the server accepted is added,
// changed or deleted in it. The search text is matched in code, never built into an expression.
using System;
using System.Data;
using System.IO;
using System.Linq;
using SolteTro.LR.DS;

namespace SolteTro.LR.IPManager
{
    public partial class IPManageData
    {
        static readonly object storeLock = new object();

        static IPManageData Site => Instance ?? new IPManageData();

        static bool Save(DataTable t)
        {
            string file = Site.RecordsFile;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            t.WriteXml(file, XmlWriteMode.WriteSchema);
            return true;
        }

        /// <summary>Every record of the site's IP list.</summary>
        public static CustomIPDS GetAllRecord()
        {
            CustomIPDS ds = new CustomIPDS();
            lock (storeLock)
                if (File.Exists(Site.RecordsFile)) ds.dtIP.ReadXml(Site.RecordsFile);
            return ds;
        }

        /// <summary>Page page (from 1) of size rows of the records holding filter in an address or location, ordered by the
        /// column sort (or by id); count is the number of matching records.</summary>
        public static CustomIPDS SearchData(int page, int size, out int count, string filter, string sort)
        {
            CustomIPDS all = GetAllRecord();
            string[] cols = { "ipstart", "ipend", "from1", "from2" };
            DataRow[] rows = all.dtIP.Select("", all.dtIP.Columns.Contains(sort ?? "") ? sort : "id")
                .Where(r => string.IsNullOrEmpty(filter) || cols.Any(c => (r[c] as string ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToArray();
            count = rows.Length;
            CustomIPDS ds = new CustomIPDS();
            foreach (DataRow r in rows.Skip((Math.Max(page, 1) - 1) * Math.Max(size, 1)).Take(Math.Max(size, 1)))
                ds.dtIP.ImportRow(r);
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>The newest change ticks in the list (0 when empty): the server sends only what is newer.</summary>
        public static long GetMaxTicks()
        {
            DataTable t = GetAllRecord().dtIP;
            return t.Rows.Count == 0 ? 0 : t.AsEnumerable().Max(r => r["tick"] is long l ? l : 0);
        }

        public static bool AddRecord(int id, string ipstart, string ipend, string from1, string from2, long tick, string lng, string op)
        {
            lock (storeLock)
            {
                CustomIPDS ds = GetAllRecord();
                if (ds.dtIP.FindByid(id) != null) return false;
                ds.dtIP.Rows.Add(id, ipstart, ipend, from1, from2, lng, 0, tick, op);
                return Save(ds.dtIP);
            }
        }

        public static bool EditRecord(int id, string ipstart, string ipend, string from1, string from2, long tick, int state, string lng, string op)
        {
            lock (storeLock)
            {
                CustomIPDS ds = GetAllRecord();
                DataRow r = ds.dtIP.FindByid(id);
                if (r == null) return false;
                r.ItemArray = new object[] { id, ipstart, ipend, from1, from2, lng, state, tick, op };
                return Save(ds.dtIP);
            }
        }

        public static bool DelRecord(int id, int state, long tick)
        {
            lock (storeLock)
            {
                CustomIPDS ds = GetAllRecord();
                DataRow r = ds.dtIP.FindByid(id);
                if (r == null) return false;
                r.Delete();
                return Save(ds.dtIP);
            }
        }

        /// <summary>True, with the range in info, when another record (not recordId) of language lng overlaps start-end.</summary>
        public static bool CheckExist(string ipstart, string ipend, int recordId, string lng, ref string info)
        {
            long s = ToNumber(ipstart), e = ToNumber(ipend);
            foreach (DataRow r in GetAllRecord().dtIP.Rows)
            {
                if ((int)r["id"] == recordId || (r["lng"] as string ?? "") != (lng ?? "")) continue;
                long rs = ToNumber(r["ipstart"] as string), re = ToNumber(r["ipend"] as string);
                if (rs < 0 || s > (re < 0 ? rs : re) || e < rs) continue;
                info = r["ipstart"] + "-" + r["ipend"] + " " + r["from1"] + r["from2"];
                return true;
            }
            return false;
        }

        /// <summary>Keeps the IP list the server sent (the list file's own form) as the site's list.</summary>
        public static bool SaveData(Stream stream)
        {
            lock (storeLock)
            {
                CustomIPDS ds = new CustomIPDS();
                ds.dtIP.ReadXml(stream);
                return Save(ds.dtIP);
            }
        }
    }
}
