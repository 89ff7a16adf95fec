// Core of PublicData that the first commit calls but does not hold: loading the per-site user settings saved in the
// site folder under My Documents. The file's name is a hidden string in the code, so it is named here.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
    public partial class PublicData
    {
        internal const string UserSetsFileName = "usersets.xml";

        /// <summary>Settings folder of a site: My Documents\&lt;program&gt;\&lt;server prefix + site id&gt;.</summary>
        internal static string SiteFolder(string siteid) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), System.Windows.Forms.Application.ProductName, siteid);

        public static void LoadSiteidUserSets(string siteid) => LoadUserSets(SiteFolder(siteid));

        /// <summary>Writes the current settings to the site's user-sets file, which LoadSiteidUserSets reads back.</summary>
        public static void SaveSiteidUserSets(string siteid)
        {
            string folder = SiteFolder(siteid);
            Directory.CreateDirectory(folder);
            var root = new XElement("usersets");
            foreach (System.Configuration.SettingsProperty p in Properties.Settings.Default.Properties)
            {
                object v = Properties.Settings.Default[p.Name];
                // A list (StringCollection) has no text form: its entries are written one an element.
                if (v is StringCollection list) root.Add(new XElement(p.Name, list.Cast<string>().Select(x => new XElement("string", x))));
                else if (v != null) root.Add(new XElement(p.Name, TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(v)));
            }
            new XDocument(root).Save(Path.Combine(folder, UserSetsFileName));
        }

        /// <summary>Applies the settings saved in the folder's user-sets file; a setting that is missing or unreadable keeps its value.</summary>
        public static void LoadUserSets(string folder)
        {
            string file = Path.Combine(folder, UserSetsFileName);
            if (!File.Exists(file)) return;
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                var p = Properties.Settings.Default.Properties[e.Name.LocalName];
                if (p == null) continue;
                if (p.PropertyType == typeof(StringCollection)) { var list = new StringCollection(); list.AddRange(e.Elements().Select(x => x.Value).ToArray()); Properties.Settings.Default[p.Name] = list; }
                else try { Properties.Settings.Default[p.Name] = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(e.Value); }
                catch (Exception ex) { DebugLogger.debug(ex.ToString()); }
            }
        }
    }
}
