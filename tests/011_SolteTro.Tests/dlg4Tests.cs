using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The intro tour and the WeChat dialogs the main window and the sign-in window (LoginFrm_New) open, run as they open them.
public class dlg4Tests
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static void Click(Control c) => typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });

    static void WaitFor(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end;) { Application.DoEvents(); Thread.Sleep(20); }
    }

    // MainFrm.44 (the intro button): the tour opens on the welcome page with only Begin; Begin and Next page through
    // the program folder's images/Welcome1-3.jpg, and Next on the last page closes it with OK.
    [Fact]
    public void IntroTourPagesThroughTheImagesAndClosesAtTheEnd()
    {
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");
        bool made = !Directory.Exists(dir);
        Directory.CreateDirectory(dir);
        Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
        string[] files = { "Welcome.jpg", "Welcome1.jpg", "Welcome2.jpg", "Welcome3.jpg" };
        for (int i = 0; i < 4; i++)
            using (var bmp = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(colors[i]);
                bmp.Save(Path.Combine(dir, files[i]), ImageFormat.Jpeg);
            }
        var pages = new List<Color>();
        bool beginOnly = false;
        try
        {
            Dialogs.OnOpen<NewIntroFrm_wb>(f =>
            {
                Func<Color> page = () => ((Bitmap)f.BackgroundImage).GetPixel(4, 4);
                beginOnly = Field<Panel>(f, "pnBegin").Visible && !Field<Panel>(f, "pnNext").Visible;
                pages.Add(page());
                Click(Field<Panel>(f, "pnBegin"));
                pages.Add(page());
                Click(Field<Panel>(f, "pnNext"));
                pages.Add(page());
                Click(Field<Panel>(f, "pnNext"));
                pages.Add(page());
                Click(Field<Panel>(f, "pnNext"));
            });
            using (ErrorBoxes.StartTimer())
            using (var intro = new NewIntroFrm_wb())
                Assert.Equal(DialogResult.OK, intro.ShowDialog());
            Assert.True(beginOnly);
            Assert.Equal(4, pages.Count);
            for (int i = 0; i < 4; i++)
            {
                Assert.True(Math.Abs(pages[i].R - colors[i].R) < 40 && Math.Abs(pages[i].G - colors[i].G) < 40 && Math.Abs(pages[i].B - colors[i].B) < 40, "page " + i + ": " + pages[i]);
            }
        }
        finally
        {
            foreach (string f in files) File.Delete(Path.Combine(dir, f));
            if (made) Directory.Delete(dir);
        }
    }

    // MainFrm.33/.36 (history records when history needs WeChat): the dialog fetches the QR code from the WeChat
    // platform (a fixed host, which is not here); without it the code can't be shown, so the dialog offers the retry
    // link in red and stays open; closing it gives no OK, on which MainFrm opens no records.
    [Fact]
    public void HistoryAuthOffersTheRetryWithoutThePlatform()
    {
        int kind = PublicData.Instance.loginwinkind;
        PublicData.Instance.loginwinkind = 0;
        bool retry = false, red = false, oneTab = false;
        Dialogs.OnOpen<WeChatHistoryAuthFrm>(f =>
        {
            WaitFor(() => Field<LinkLabel>(f, "linkLabel1").Visible);
            retry = Field<LinkLabel>(f, "linkLabel1").Visible;
            red = Field<Label>(f, "label2").ForeColor == Color.Red;
            oneTab = Field<TabControl>(f, "tabControl1").TabPages.Count == 1;
            f.Close();
        });
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var auth = new WeChatHistoryAuthFrm())
                Assert.NotEqual(DialogResult.OK, auth.ShowDialog());
            Assert.True(retry);
            Assert.True(red);
            Assert.True(oneTab);
        }
        finally
        {
            PublicData.Instance.loginwinkind = kind;
        }
    }

    // A local server standing for the WeChat authorisation server (PublicData.oauth_url): each POST's body goes to the
    // answer, whose text is the reply.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Posts = new List<string>();
        public readonly string Url;

        public Server(Func<string, string> answer)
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
                        string reply = "";
                        if (ctx.Request.HttpMethod == "POST")
                        {
                            lock (Posts) Posts.Add(body);
                            reply = answer(body);
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Stop();
    }

    static string Key(string multipart, string name)
    {
        string head = "name=\"" + name + "\"\r\n\r\n";
        int i = multipart.IndexOf(head);
        return i < 0 ? null : multipart.Substring(i + head.Length, multipart.IndexOf("\r\n", i + head.Length) - i - head.Length);
    }

    // LoginFrm_New.3 (reply 22, the operator must bind WeChat): the bind is forced for the typed name; the Back link
    // turns to the QR code, whose poll asks the server for a force bind of that name under the site, and once the
    // server reports the scan (status 1 after 0, waiting) the dialog closes with OK.
    [Fact]
    public void ForcedBindPollsForTheNameAndClosesOnTheScan()
    {
        string site = Settings.Default.websiteid, oauth = PublicData.Instance.oauth_url;
        Settings.Default.websiteid = "dlg4site";
        int polls = 0;
        using (var server = new Server(body => "{\"Error\":false,\"data\":{\"status\":" + (Interlocked.Increment(ref polls) > 1 ? 1 : 0) + ",\"guid\":\"x\"}}"))
        try
        {
            PublicData.Instance.oauth_url = server.Url.TrimEnd('/');
            Dialogs.OnOpen<WeChatBindFrm>(f => Field<ToolStripStatusLabel>(f, "toolStripStatusLabel1").PerformClick());
            using (ErrorBoxes.StartTimer())
            using (var bind = new WeChatBindFrm { ForceBind = true, ForceBindName = "ann" })
                Assert.Equal(DialogResult.OK, bind.ShowDialog());
            Assert.Equal(2, server.Posts.Count);
            Assert.Equal("force", Key(server.Posts[0], "qr"));
            Assert.Equal("dlg4site", Key(server.Posts[0], "wechatid"));
            Assert.Equal("ann", Key(server.Posts[0], "wxname"));
        }
        finally
        {
            Settings.Default.websiteid = site;
            PublicData.Instance.oauth_url = oauth;
        }
    }

    // LoginFrm_New.3 (reply 20/21, SMS chosen, the admin has a mobile): OK waits for a sent code; Send starts the
    // 60-second countdown on its button, which ticks down and takes no second click while it runs. (The send and bind
    // calls go to the site server's settings handler, whose path is a hidden string: no code is sent here.)
    [Fact]
    public void SmsSendStartsTheCountdown()
    {
        PublicData.Instance.admin_mobile = "13800000000";
        bool okBefore = true;
        string first = null, ticked = null, again = null;
        Dialogs.OnOpen<WeChatSMSFrm>(f =>
        {
            Button send = Field<Button>(f, "btnSecurity");
            okBefore = Field<Button>(f, "btnOK").Enabled;
            send.PerformClick();
            first = send.Text;
            f.GetType().GetMethod("Tmr_Tick", Any).Invoke(f, new object[] { f, EventArgs.Empty });
            ticked = send.Text;
            send.PerformClick();
            again = send.Text;
            Assert.True(Field<System.Windows.Forms.Timer>(f, "Tmr").Enabled);
            WaitFor(() => Field<Button>(f, "btnOK").Enabled);
            f.Close();
        });
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var sms = new WeChatSMSFrm { SiteID = "dlg4site", OName = "ann" })
                Assert.NotEqual(DialogResult.OK, sms.ShowDialog());
            Assert.False(okBefore);
            Assert.Equal(string.Format("[res:g010680{0}]", 60), first);
            Assert.Equal(string.Format("[res:g010680{0}]", 59), ticked);
            Assert.Equal(ticked, again);
        }
        finally
        {
            PublicData.Instance.admin_mobile = null;
        }
    }
}
