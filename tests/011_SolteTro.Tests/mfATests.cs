using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The main window as the launcher opens it: its load lays the window out from the saved settings, and its Start button
// asks for the sign-in while no chat is listed.
public class mfATests
{
    static T Field<T>(object o, string name) => (T)typeof(MainFrm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // Main shows the window; once it is idle the saved list style has coloured the chat list, the lock button is hidden
    // (the window is not locked), and Start opens the sign-in owned by the window (closed unanswered here). The error box
    // of the malicious-visit panel (its default site list is a hidden resource) is closed as it comes.
    [Fact]
    public void LauncherOpensTheWindowStyledFromSettingsAndStartAsksForSignIn()
    {
        Settings.Default.loginname = "operator1";
        Settings.Default.ListStyle = "#010101|#020202|#030303|#040404|#050505|#060606";
        MainFrm window = null;
        Form signIn = null;
        bool started = false, lockShown = true;
        System.Drawing.Color listColor = System.Drawing.Color.Empty;
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is LoginFrm_New) { signIn = signIn ?? f; f.Close(); }
                else if (f is MainFrm main && !started)
                {
                    window = main;
                    started = true;
                    lockShown = Field<ToolStripButton>(main, "lockButton").Visible;
                    string oddStyle = (string)typeof(MainFrm).GetMethod("LookupById", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 239562 });
                    listColor = Field<C1FlexGrid>(main, "flexGrid").Styles[oddStyle].BackColor;
                    Field<ToolStripButton>(main, "StartButton").PerformClick();
                }
                else if (!(f is MainFrm) || signIn != null) f.Close();
            }
        };
        Application.Idle += idle;
        try
        {
            MethodInfo main = typeof(MainFrm).Assembly.GetType("Launcher.StartupLauncher").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            main.Invoke(null, new object[] { new string[0] });
        }
        finally { Application.Idle -= idle; }
        Assert.NotNull(window);
        Assert.False(lockShown);
        Assert.NotNull(signIn);
        Assert.Same(window, signIn.Owner);
        Assert.Equal(System.Drawing.Color.FromArgb(1, 1, 1).ToArgb(), listColor.ToArgb());
    }
}
