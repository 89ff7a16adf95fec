using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.Dialog;
using Xunit;

// The rest helper's jobs: the common waiting window (WaitingFrmCommon), the capture hotkey (ZoosHotKey) and the
// history download (HistoryDownloader) as the main window and the records window start them.
public class restTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    // WaitingFrmCommon shows its tip (an empty tip keeps the last one) on top, and its close link closes it.
    [Fact]
    public void WaitingWindowShowsItsTipAndItsLinkClosesIt()
    {
        WaitingFrmCommon f = new WaitingFrmCommon("Loading the records...", true, true);
        f.Show();
        f.TipTextInfo = "";
        Assert.Equal("Loading the records...", Field<Label>(f, "lblTipInfo").Text);
        Assert.True(f.TopMost);
        Assert.True(Field<LinkLabel>(f, "linklblClose").Visible);
        typeof(WaitingFrmCommon).GetMethod("linklblClose_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(f, new object[] { null, null });
        Assert.True(f.IsDisposed);
    }

    // MainFrm registers the capture hotkey of the user settings as it loads (ReG_mouseCapture_Hotkey); the key's
    // WM_HOTKEY, delivered to the hotkey's window, opens the capture tool.
    [Fact]
    public void CaptureHotkeyOpensTheCaptureTool()
    {
        var settings = SolteTro.LR.Properties.Settings.Default;
        int m = settings.mousecapture_m, k = settings.mousecapture_k;
        settings.mousecapture_m = (int)ZoosHotKey.Modifiers.MOD_CONTROL;
        settings.mousecapture_k = (int)Keys.Q;
        bool opened = false;
        EventHandler idle = (s, e) =>
        {
            foreach (CaptureImageTool f in Application.OpenForms.OfType<CaptureImageTool>().ToList()) { opened = true; f.Close(); }
        };
        try
        {
            using (ErrorBoxes.Closing())
            using (MainFrm main = new MainFrm())
            {
                main.ReG_mouseCapture_Hotkey(false);
                var hotkey = Field<ZoosHotKey.SystemHotkey>(main, "mouseCaptureHotkey");
                Assert.True(hotkey.IsRegistered);
                Assert.Equal(Keys.Q, hotkey.Keys);
                object window = Field<object>(hotkey, "window");
                Message press = Message.Create(IntPtr.Zero, 0x0312, (IntPtr)Field<int>(hotkey, "id"), IntPtr.Zero);
                Application.Idle += idle;
                typeof(NativeWindow).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { press });
                Assert.True(opened);
            }
        }
        finally
        {
            Application.Idle -= idle;
            settings.mousecapture_m = m;
            settings.mousecapture_k = k;
        }
    }

    // The records window's query button hands its date range to the history download (SyncController) and starts it.
    [Fact]
    public void RecordsQueryHandsItsRangeToTheHistoryDownload()
    {
        DataTable languages = new DataTable();
        languages.Columns.Add("lng_code");
        languages.Columns.Add("lng_name");
        PublicData.Instance.LngTb = languages;
        using (ErrorBoxes.Closing())
        using (RecordsSqliteFrm f = new RecordsSqliteFrm())
        {
            f.Show();
            BackgroundWorker load = Field<BackgroundWorker>(f, "dataLoadWorker");
            DateTime end = DateTime.Now.AddSeconds(30);
            do Application.DoEvents(); while ((load.IsBusy || f.loadingdata) && DateTime.Now < end);
            Field<ToolStripDateTimePicker>(f, "dateTimePicker2").Value = new DateTime(2026, 3, 1);
            Field<ToolStripDateTimePicker>(f, "dateTimePicker3").Value = new DateTime(2026, 3, 31);
            typeof(RecordsSqliteFrm).GetMethod("queryButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
            object download = typeof(RecordsSqliteFrm).Assembly.GetType("HistoryDownloader.SyncController").GetMethod("GetOrCreateInstance").Invoke(null, null);
            Assert.Equal(new DateTime(2026, 3, 1), Field<DateTime>(download, "StartDate").Date);
            Assert.Equal(new DateTime(2026, 3, 31), Field<DateTime>(download, "EndDate").Date);
            Assert.True(Field<bool>(download, "StopRequested")); // a user's query stops an automatic download under way
            Assert.NotNull(Field<object>(download, "DownloadMode"));
            BackgroundWorker worker = Field<BackgroundWorker>(download, "backgroundWorker");
            end = DateTime.Now.AddSeconds(30);
            while (worker.IsBusy && DateTime.Now < end) Application.DoEvents();
        }
    }
}
