using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The user settings dialog, as MainFrm.28 opens it.
public class usersettingTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    // The dialog shows the stored settings; OK writes the changed ones to the settings and the site's user-sets file.
    [Fact]
    public void UserSettingShowsAndSavesTheOptions()
    {
        string site = "usersetting" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, site);
        string oldSite = Settings.Default.websiteid;
        bool oldInvite = Settings.Default.fast_invite, oldHistory = Settings.Default.autodownhistory;
        int oldLeave = Settings.Default.LeaveTime;
        Settings.Default.websiteid = site;
        Settings.Default.fast_invite = false;
        Settings.Default.autodownhistory = false;
        Settings.Default.LeaveTime = 3;
        try
        {
            using (var f = new UserSettingFrm())
            {
                f.Show();
                Assert.Equal("3", Field<TextBox>(f, "page5TextBox3").Text);
                Assert.False(Field<CheckBox>(f, "generalOptionBox6").Checked);
                Field<CheckBox>(f, "generalOptionBox6").Checked = true;
                Field<TextBox>(f, "page5TextBox3").Text = "7";
                Field<Button>(f, "okButton").PerformClick();
            }
            Assert.True(Settings.Default.fast_invite);
            Assert.Equal(7, Settings.Default.LeaveTime);
            Assert.Contains("<LeaveTime>7</LeaveTime>", File.ReadAllText(Path.Combine(folder, "usersets.xml")));
        }
        finally
        {
            Settings.Default.websiteid = oldSite;
            Settings.Default.fast_invite = oldInvite;
            Settings.Default.autodownhistory = oldHistory;
            Settings.Default.LeaveTime = oldLeave;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }
}
