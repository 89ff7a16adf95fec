using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Properties;
using Xunit;

public class StartTests
{
    // Runs the launcher's Main as the exe does; once the message loop is idle the main window is noted and the open windows
    // (with the malicious-visit panel's error box: its default site list is a hidden resource) are closed.
    // With a saved sign-in name and no saved filter lists, the unset chat-list filter kind (-1) becomes 0.
    [Fact]
    public void MainOpensTheMainWindowAndSetsTheUnsetFilterKind()
    {
        Settings.Default.loginname = "operator1"; // a saved sign-in name: no site folder is searched
        Settings.Default.GuestFilter_kind = -1;
        Settings.Default.ChatlistFilter_infos = null; // no saved filter lists (another test may have saved some)
        Settings.Default.ChatlistFilter_tracks = null;
        Form shown = null;
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { shown = shown ?? f as MainFrm; f.Close(); }
        };
        Application.Idle += idle;
        try
        {
            MethodInfo main = typeof(MainFrm).Assembly.GetType("Launcher.StartupLauncher").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            main.Invoke(null, new object[] { new string[0] });
        }
        finally { Application.Idle -= idle; }
        Assert.IsType<MainFrm>(shown);
        Assert.Equal(0, Settings.Default.GuestFilter_kind);
    }
}
