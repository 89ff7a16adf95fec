using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The history records' filter dialog and chat-kind rules (RecordsSqliteFrm's statics, which the history reports and
// visit queries call).
public class records_DialogTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    // RecordsSqliteFrm.5: the filter dialog hands back the chosen kinds as numbers and the first link entry as the
    // "filter link" marker, a saved link as typed.
    [Fact]
    public void RecordsFilterReturnsTheChosenKindsAndLinks()
    {
        RecordsFilters filters = new RecordsFilters
        {
            friendlink = new ArrayList { "http://a.example/" }, searchlink = new ArrayList(), searchkey = new ArrayList(),
            ipfrom = new ArrayList(), pageurl = new ArrayList(), pingjias = new ArrayList()
        };
        System.Data.DataTable languages = new System.Data.DataTable();
        languages.Columns.Add("lng_code");
        languages.Columns.Add("lng_name");
        PublicData.Instance.LngTb = languages;
        using (RecordsFilterFrm f = new RecordsFilterFrm(filters))
        {
            Field<ComboBox>(f, "comboBox_chatkind").SelectedIndex = 2;
            Field<ComboBox>(f, "comboBox_endkind").SelectedIndex = 6;
            Field<ComboBox>(f, "comboBox_searchlink").SelectedIndex = 0;
            Field<ComboBox>(f, "comboBox_friendlink").SelectedIndex = 1;
            RecordsSearch s = f.recordsSearch;
            Assert.Equal(2, s.chatkind);
            Assert.Equal(6, s.endkind);
            Assert.Equal(0, s.startkind);
            Assert.Equal(LiveRes.FilterLink, s.searchlink);
            Assert.Equal("http://a.example/", s.friendlink);
        }
    }

    // The chat-kind tiers read the "visitor|service" limits from the settings: both counts must be strictly above a
    // tier's limits; unreadable limits keep the stored kind.
    [Fact]
    public void ChatKindTiersNeedBothCountsAboveTheLimits()
    {
        string best = Settings.Default.Chatkind_Best, good = Settings.Default.Chatkind_Good, normal = Settings.Default.Chatkind_Normal;
        try
        {
            Settings.Default.Chatkind_Best = "20|15";
            Settings.Default.Chatkind_Good = "10|8";
            Settings.Default.Chatkind_Normal = "5|3";
            Assert.Equal(7, RecordsSqliteFrm.GetChatkind(2, 21, 16));
            Assert.Equal(6, RecordsSqliteFrm.GetChatkind(2, 20, 16));
            Assert.Equal(5, RecordsSqliteFrm.GetChatkind(2, 6, 4));
            Assert.Equal(9, RecordsSqliteFrm.GetChatkind(2, 30, 0));
            int w = -1, o = -1;
            RecordsSqliteFrm.Chatkind_msgCount(6, ref w, ref o);
            Assert.Equal(10, w);
            Assert.Equal(8, o);
            Settings.Default.Chatkind_Good = "";
            Assert.Equal(2, RecordsSqliteFrm.GetChatkind(2, 6, 4));
        }
        finally
        {
            Settings.Default.Chatkind_Best = best;
            Settings.Default.Chatkind_Good = good;
            Settings.Default.Chatkind_Normal = normal;
        }
    }
}
