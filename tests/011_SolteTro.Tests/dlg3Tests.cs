using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// Dialogs of LR/Dialog (SetAreaHideFrm, SetFloatFrm, SendFileFrm's link box SendUrlEditForm2, SendNoteFrm,
// SetAutoAnswerFrm), run as their callers open them; the site server is a local listener whose replies carry the
// values in their headers.
public class dlg3Tests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    // Raises the control's Validated event, as leaving the box does.
    static void Leave(Control box) => typeof(Control).GetMethod("OnValidated", Own).Invoke(box, new object[] { EventArgs.Empty });

    static void PumpUntil(Func<bool> done, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
    {
        for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end;) { Application.DoEvents(); Thread.Sleep(20); }
        Assert.True(done(), "waited in vain at line " + line);
    }

    // The site server: each request (its address and body) is kept; the test's answer gives the reply's headers.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public Server(Func<int, Dictionary<string, string>> answer)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        int n;
                        lock (Requests) { Requests.Add(ctx.Request.RawUrl + " " + body); n = Requests.Count; }
                        foreach (var h in answer(n)) ctx.Response.Headers[h.Key] = h.Value;
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            PublicData.Instance.serverurl = Url;
        }

        public int Count { get { lock (Requests) return Requests.Count; } }

        public void Dispose() => listener.Stop();
    }

    // A multipart field as the client posts it.
    static string Part(string name, string value) => "name=\"" + name + "\"\r\n\r\n" + value + "\r\n";

    // Closes the message boxes (Mono's MessageBoxForm), keeping the texts of the dialog's own messages (markers).
    static System.Windows.Forms.Timer BoxTexts(List<string> texts)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = (string)box.GetType().GetField("msgbox_text", Own).GetValue(box);
                if (text.StartsWith("[str:")) texts.Add(text);
                box.Close();
            }
        };
        timer.Start();
        return timer;
    }

    // MainFrm.33 (zone hiding): the dialog loads the site's three zone lists from the server and shows them; the lists
    // as edited (trimmed) are posted back with the client's sn, and the dialog tells they are saved.
    [Fact]
    public void ZoneHideLoadsTheListsAndPostsTheEditedOnes()
    {
        var boxes = new List<string>();
        PublicData.Instance.sn = "sn3";
        PublicData.siteid = "site3";
        using (var server = new Server(n => n == 1
            ? new Dictionary<string, string> { ["returnCode"] = "0", ["ZONE_HIDE"] = Uri.EscapeDataString("Beijing,Shanghai"), ["ZONE_NO_HIDE"] = "Tianjin" }
            : new Dictionary<string, string> { ["returnCode"] = "0" }))
        using (BoxTexts(boxes))
        using (var main = new Form())
        {
            main.Show();
            var f = new SetAreaHideFrm();
            f.Text = "zones";
            f.Show(main);
            PumpUntil(() => Field<GroupBox>(f, "grpboxSettingData").Enabled);
            Assert.Equal("Beijing,Shanghai", Field<TextBox>(f, "txtZoneHide").Text);
            Assert.Equal("Tianjin", Field<TextBox>(f, "txtZoneNoHide").Text);
            Field<TextBox>(f, "txtZoneHide").Text = " Beijing ";
            Field<TextBox>(f, "txtZoneHideOption").Text = "1";
            Field<Button>(f, "btnOK").PerformClick();
            Assert.False(Field<GroupBox>(f, "grpboxSettingData").Enabled);
            PumpUntil(() => boxes.Count == 1);
            Assert.Equal("[str:Saved]", boxes[0]);
            string save = server.Requests[1];
            Assert.Contains("site3", save.Substring(0, save.IndexOf(' ')));
            Assert.Contains(Part("sn", "sn3"), save);
            Assert.Contains(Part("ZONE_HIDE", "Beijing"), save);
            Assert.Contains(Part("ZONE_NO_HIDE", "Tianjin"), save);
            Assert.Contains(Part("ZONE_HIDE_OPTION", "1"), save);
            PumpUntil(() => Field<GroupBox>(f, "grpboxSettingData").Enabled);
            f.Close();
        }
    }

    // MainFrm.33: a save the server refuses (returnCode not 0) is told as failed, not as saved.
    [Fact]
    public void ZoneHideRefusedSaveIsToldAsFailed()
    {
        var boxes = new List<string>();
        using (var server = new Server(n => new Dictionary<string, string> { ["returnCode"] = n == 1 ? "0" : "1" }))
        using (BoxTexts(boxes))
        using (var main = new Form())
        {
            main.Show();
            var f = new SetAreaHideFrm();
            f.Show(main);
            PumpUntil(() => Field<GroupBox>(f, "grpboxSettingData").Enabled);
            Field<Button>(f, "btnOK").PerformClick();
            PumpUntil(() => boxes.Count == 1);
            Assert.Equal(2, server.Count);
            Assert.Equal("[str:Failed]", boxes[0]);
            f.Close();
        }
    }

    // MainFrm.28 (floating window): once the server has answered the load, the numbers typed are
    // posted with the save, together with the values the load brought and the user left alone; the dialog may be
    // edited again after the server accepts the save.
    [Fact]
    public void FloatSettingsSaveTheTypedNumbersWithTheLoadedOnes()
    {
        DataTable languages = PublicData.Instance.LngTb;
        PublicData.Instance.LngTb = null;
        PublicData.Instance.sn = "sn4";
        try
        {
            using (var server = new Server(n => n == 1
                ? new Dictionary<string, string> { ["cmdcolse"] = "OK", ["autoAddNum"] = "5" }
                : new Dictionary<string, string> { ["cmdcolse"] = "OK" }))
            using (ErrorBoxes.StartTimer())
            using (var main = new Form())
            {
                main.Show();
                var f = new SetFloatFrm();
                f.Text = "float";
                f.Show(main);
                Button ok = Field<Button>(f, "cmdOk");
                PumpUntil(() => ok.Enabled);
                TextBox number = Field<TextBox>(f, "txtEditNum");
                number.Text = "12";
                Leave(number);
                ok.PerformClick();
                Assert.False(ok.Enabled);
                PumpUntil(() => ok.Enabled);
                string save = server.Requests[1];
                Assert.Contains(Part("sn", "sn4"), save);
                Assert.Contains(Part("childId", "12"), save);
                Assert.Contains(Part("autoAddNum", "5"), save);
                f.Close();
            }
        }
        finally
        {
            PublicData.Instance.LngTb = languages;
        }
    }

    // MainFrm.27 (file manager): a link typed in the add-link box joins the list and is kept for the site, so the next
    // file manager lists it again.
    [Fact]
    public void AddedLinkIsListedAndKeptForTheSite()
    {
        string site = "dlg3" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Settings.Default.websiteid = site;
        EventHandler idle = (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "SendUrlEditForm2").ToList())
            {
                Field<TextBox>(box, "textBox1").Text = " http://example.test/price ";
                box.DialogResult = DialogResult.OK;
            }
        };
        Application.Idle += idle;
        try
        {
            using (ErrorBoxes.StartTimer())
            {
                using (var f = new SendFileFrm { CannSend = false })
                {
                    f.Show();
                    Field<Button>(f, "btnAddUrl").PerformClick();
                    Assert.Contains("http://example.test/price", Field<DataSet>(f, "dataSet1").Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
                    PumpUntil(() => !Field<System.ComponentModel.BackgroundWorker>(f, "getWlanListBackgroundWorker").IsBusy);
                }
                Application.Idle -= idle;
                using (var again = new SendFileFrm { CannSend = false })
                {
                    again.Show();
                    Assert.Contains("http://example.test/price", Field<DataSet>(again, "dataSet1").Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
                    PumpUntil(() => !Field<System.ComponentModel.BackgroundWorker>(again, "getWlanListBackgroundWorker").IsBusy);
                }
            }
        }
        finally
        {
            Application.Idle -= idle;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, "Files", "uploadfile", site);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    // MainFrm.32 (contacts) through its send-notes button: the note dialog opens owned by the contacts window and asks
    // the server for the site's notes between its two dates (as ticks). The reply's status field is a hidden string,
    // so no list is ever taken: the dialog shows the failure and may query again.
    [Fact]
    public void ContactsSendButtonOpensTheNoteDialogWhichAsksForTheSitesNotes()
    {
        PublicData.siteid = "site5";
        using (var server = new Server(n => new Dictionary<string, string>()))
        using (ErrorBoxes.StartTimer())
        using (var contacts = new ContactsFrm())
        {
            // Not shown: its load would copy the contacts store's template, which is not next to the test runner.
            Field<ToolStripButton>(contacts, "sendMailButton").PerformClick();
            SendNoteFrm f = Application.OpenForms.OfType<SendNoteFrm>().Single();
            Assert.Same(contacts, f.Owner);
            var worker = Field<System.ComponentModel.BackgroundWorker>(f, "reportWorker");
            PumpUntil(() => !worker.IsBusy && Field<Button>(f, "cancelButton").Enabled);
            string from = Field<DateTimePicker>(f, "startPicker").Value.Ticks.ToString(), to = Field<DateTimePicker>(f, "endPicker").Value.Ticks.ToString();
            string ask = server.Requests.Single(r => r.Contains(from));
            Assert.Contains(Part("[str:14682]", "site5"), ask);
            Assert.Contains(to, ask);
            Assert.Equal(0, Field<DataSet>(f, "noteDataSet").Tables[0].Rows.Count);
            f.Close();
        }
    }

    // MainFrm.32 (auto answers): opening asks the site server for the site's answers with the client's sn. The
    // reply's status field and the answers' keys are hidden strings, so no answer is ever taken: editing stays off.
    [Fact]
    public void AutoAnswerAsksTheServerForTheSitesAnswers()
    {
        PublicData.siteid = "site6";
        PublicData.Instance.sn = "sn6";
        using (var server = new Server(n => new Dictionary<string, string>()))
        using (ErrorBoxes.StartTimer())
        using (var main = new Form())
        using (var f = new SetAutoAnswerFrm())
        {
            main.Show();
            f.Show(main);
            var worker = Field<System.ComponentModel.BackgroundWorker>(f, "Worker");
            PumpUntil(() => server.Count == 1 && !worker.IsBusy);
            string ask = server.Requests[0];
            Assert.Contains("site6", ask.Substring(0, ask.IndexOf(' ')));
            Assert.Contains(Part("[str:36762]", "sn6"), ask);
            Assert.False(Field<ComboBox>(f, "AnswerComboBox").Enabled);
            Assert.False(Field<Button>(f, "ConfirmButton").Enabled);
        }
    }

    // MainFrm.31 (settings info): the window opens owned by the main window and lists the client's site, signed-in
    // operator and server.
    [Fact]
    public void SettingsInfoListsTheSiteOperatorAndServer()
    {
        Settings.Default.websiteid = "site7";
        Settings.Default.loginname = "ann";
        PublicData.Instance.serverurl1 = "http://example.test/";
        PublicData.Instance.sn = "sn7";
        using (ErrorBoxes.Closing())
        using (var m = new MainFrm())
        {
            m.GetType().GetMethod("ShowSettingsInfo", Own).Invoke(m, new object[] { null, EventArgs.Empty });
            SettingsFrm f = Application.OpenForms.OfType<SettingsFrm>().Single();
            Assert.Same(m, f.Owner);
            var rows = ((ListView)f.Controls[0]).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            Assert.Equal(new[] { "site7", "ann", "http://example.test/" }, rows.Take(3));
            f.Close();
        }
    }
}
