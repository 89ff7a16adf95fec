using System.Collections.Specialized;
using System.Configuration;

namespace HistoryRecord.Properties
{
    /// <summary>
    /// The application's user settings: the saved dynamic column layouts of the reports.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        public StringCollection DynamicCols
        {
            get => (StringCollection)this[nameof(DynamicCols)] ?? new StringCollection();
            set => this[nameof(DynamicCols)] = value;
        }

        /// <summary>The chat detail pane's search links, each "link,name".</summary>
        [UserScopedSetting]
        public StringCollection SearchLinkList
        {
            get => (StringCollection)this[nameof(SearchLinkList)] ?? (StringCollection)(this[nameof(SearchLinkList)] = new StringCollection());
            set => this[nameof(SearchLinkList)] = value;
        }
    }
}
