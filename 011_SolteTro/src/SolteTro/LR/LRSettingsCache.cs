// The site's settings cache (PublicData.LRSettings_cache): values by numeric key, set by the server's broadcast
// commands and by sign-in, kept in the site folder under My Documents so they survive a restart. No file held it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SolteTro.LR
{
    /// <summary>Keys of LRSettingsCache that the code names.</summary>
    public enum LrSettings_Key
    {
        AutoTransfer_ChatNoReplyAutoTransferedTime = 10031,
        AutoTransfer_ChatNoReplyAutoTransferedCount = 10032,
        AutoTransfer_ChatNoReplyAutoTransferedType = 10033,
    }

    public class LRSettingsCache
    {
        internal const string FileName = "lrsettings.xml";
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        string loadedFor;

        string File_ => string.IsNullOrEmpty(PublicData.siteid) ? null : Path.Combine(PublicData.SiteFolder(Properties.Settings.Default.websiteid ?? PublicData.siteid), FileName);

        void Load()
        {
            string file = File_;
            if (file == loadedFor) return;
            loadedFor = file;
            values.Clear();
            if (file != null && File.Exists(file))
                foreach (XElement e in XDocument.Load(file).Root.Elements()) values[(string)e.Attribute("key")] = e.Value;
        }

        public object GetPara(int key) => Get(key.ToString());
        public object this[int key] => GetPara(key);
        public object GetPara(LrSettings_Key key) => GetPara((int)key);
        public object GetLRSettings(int key) => GetPara(key);
        public object GetMobilePrice(string key) => Get(key);

        object Get(string key)
        {
            lock (values) { Load(); return values.TryGetValue(key, out string v) ? v : null; }
        }

        /// <summary>Sets a value for this session only.</summary>
        public void Add(int key, string value)
        {
            lock (values) { Load(); values[key.ToString()] = value; }
        }

        /// <summary>Sets a value and writes the cache to the site folder.</summary>
        public void SaveLRSettings(int key, string value)
        {
            lock (values)
            {
                Load();
                values[key.ToString()] = value;
                string file = File_;
                if (file == null) return;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XDocument(new XElement("lrsettings", values.Select(p => new XElement("item", new XAttribute("key", p.Key), p.Value)))).Save(file);
            }
        }
    }
}
