using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Linq;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.Properties;
using SolteTro.LR.MaliceVisit;
using Xunit;

// aud26: the LR jobs outside Dialog that no other test reaches, each opened as its caller opens it, against a local
// server standing for the site server (PublicData.serverurl).
public class aud26Tests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static object Field(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Any);
            if (f != null) return f.GetValue(o);
        }
        throw new MissingFieldException(name);
    }

    static void WaitFor(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end;) { Application.DoEvents(); Thread.Sleep(20); }
    }

    // A local site server: each request's path+query and body go to the answer, which gives the reply's headers.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public Server(Func<string, Dictionary<string, string>> answer)
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        string request = ctx.Request.Url.PathAndQuery + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        lock (Requests) Requests.Add(request);
                        foreach (var h in answer(request)) ctx.Response.Headers[h.Key] = h.Value;
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Stop();
    }

    // The malicious-visitor screen's IP-block button (MaliceVisitorFrm.4 ShowIpBlockDialog, MainFrm.31's menu opens the
    // screen): the dialog loads the site's blocked IPs from the server and shows them one a line; the IPs typed one a
    // line are posted back as the new list, and the server's "0" closes the dialog as saved.
    [Fact]
    public void IpBlockLoadsTheSitesListAndPostsTheTypedIps()
    {
        string oldUrl = PublicData.Instance.serverurl;
        string shown = null;
        DialogResult result = DialogResult.None;
        using (var server = new Server(r => r.Contains("inspectorType=Cancel")
            ? new Dictionary<string, string> { ["Location"] = "0" }
            : new Dictionary<string, string> { ["Location"] = "/inspector_block_ip_done.aspx", ["Cancel"] = HttpUtility.UrlEncode("10.0.0.1\n") }))
        {
            PublicData.Instance.serverurl = server.Url;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                IPBlockFrm f = Application.OpenForms.OfType<IPBlockFrm>().FirstOrDefault(x => x.Visible);
                var box = f == null ? null : (TextBox)Field(f, "txtNameIp");
                if (box == null || !box.Enabled) return;
                Application.Idle -= idle;
                shown = box.Text;
                box.Text = "10.0.0.1\r\n10.0.0.2";
                ((Button)Field(f, "btnOK")).PerformClick();
                WaitFor(() => f.DialogResult != DialogResult.None);
                result = f.DialogResult;
            };
            System.Windows.Forms.Timer closer = ErrorBoxes.StartTimer();
            try
            {
                using (var form = new MaliceVisitorFrm())
                {
                    form.Show();
                    var worker = (System.ComponentModel.BackgroundWorker)Field(form, "Worker");
                    var search = (ToolStripButton)Field(form, "ReloadButton");
                    // The window's load starts a run that keeps its tool buttons off until it ends.
                    WaitFor(() => search.Enabled && !worker.IsBusy);
                    Application.Idle += idle;
                    ((ToolStripButton)Field(form, "ExportButton")).PerformClick();
                }
            }
            finally
            {
                Application.Idle -= idle;
                closer.Stop();
                PublicData.Instance.serverurl = oldUrl;
            }
            Assert.Equal("10.0.0.1\r\n", shown);
            Assert.Equal(DialogResult.OK, result);
            string save = server.Requests.Last();
            Assert.StartsWith("/inspector_block_ip.aspx?", save);
            Assert.Contains("&uploadid=" + PublicData.siteid + "&inspectorType=Cancel", save);
            Assert.Contains("\r\n\r\n10.0.0.1\n10.0.0.2\n\r\n", save); // the new list, one IP a line
        }
    }

    // The chat list's filter menu (MainFrm.36, tools menu): the kind chosen is taken and saved for the site, so the
    // site's next sign-in reads it back; choosing the kind already set saves nothing.
    [Fact]
    public void ChatListFilterKindIsSavedForTheSite()
    {
        string oldSite = Settings.Default.websiteid;
        Settings.Default.websiteid = "aud26" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, Settings.Default.websiteid);
        Settings.Default.ChatlistFilter = 0;
        try
        {
            using (ErrorBoxes.Closing()) // the window's malicious-visit panel shows one as it is built
            using (var m = new MainFrm())
            {
                var item = (ToolStripMenuItem)Field(m, "filterMenuItem2");
                item.PerformClick();
                Assert.Equal(2, Settings.Default.ChatlistFilter);
                string file = Path.Combine(folder, "usersets.xml");
                Assert.Equal("2", XDocument.Load(file).Root.Element("ChatlistFilter").Value);
                File.Delete(file);
                item.PerformClick();
                Assert.False(File.Exists(file));
            }
        }
        finally
        {
            Settings.Default.ChatlistFilter = 0;
            Settings.Default.websiteid = oldSite;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    // A visitor row in the chat list (level 2 under a group), keyed by its session id in column 0.
    static int AddVisitorNode(C1FlexGrid grid, string sid)
    {
        Row group = grid.Rows.Add();
        group.IsNode = true;
        group.Node.Level = 1;
        Node node = group.Node.AddNode(NodeTypeEnum.LastChild, sid);
        node.Level = 2;
        grid[node.Row.Index, 0] = sid;
        return node.Row.Index;
    }

    // The chat list's next-visitor item (MainFrm.30 OnNextGuestClick, on the list's menu): it selects the visitor after
    // the open chat; from the last visitor it starts again at the top.
    [Fact]
    public void NextGuestSelectsTheVisitorAfterTheOpenChat()
    {
        var chats = PublicData.Instance.ods.Chattb;
        var a = chats.NewChattbRow(); a.sessionid = "aud26a"; chats.AddChattbRow(a);
        var b = chats.NewChattbRow(); b.sessionid = "aud26b"; chats.AddChattbRow(b);
        try
        {
            using (ErrorBoxes.Closing())
            using (var m = new MainFrm())
            {
                var grid = (C1FlexGrid)Field(m, "flexGrid");
                int rowA = AddVisitorNode(grid, "aud26a");
                int rowB = AddVisitorNode(grid, "aud26b");
                MethodInfo next = typeof(MainFrm).GetMethod("OnNextGuestClick", Any);
                PublicData.Instance.currentsessionid = "aud26a";
                next.Invoke(m, new object[] { null, EventArgs.Empty });
                Assert.Equal(rowB, grid.Row);
                PublicData.Instance.currentsessionid = "aud26b";
                next.Invoke(m, new object[] { null, EventArgs.Empty });
                Assert.Equal(rowA, grid.Row);
            }
        }
        finally
        {
            PublicData.Instance.currentsessionid = null;
            a.Delete(); b.Delete();
            chats.AcceptChanges();
        }
    }

    // The tool bar's invite button (MainFrm.27 OnSessionCheckTick) for the open chat of an ordinary site, signed in
    // (a visitor listed) and connected: the invitation of that visitor is queued for the server once, however often
    // the button is pressed.
    [Fact]
    public void InviteButtonQueuesTheInvitationOfTheOpenChat()
    {
        var chats = PublicData.Instance.ods.Chattb;
        var row = chats.NewChattbRow(); row.sessionid = "aud26i"; chats.AddChattbRow(row);
        string oldUrl = PublicData.Instance.serverurl;
        PublicData.Instance.serverurl = "http://localhost:1";
        try
        {
            using (ErrorBoxes.Closing())
            using (var m = new MainFrm())
            {
                AddVisitorNode((C1FlexGrid)Field(m, "flexGrid"), "aud26i");
                PublicData.Instance.currentsessionid = "aud26i";
                var invite = (ToolStripButton)Field(m, "inviteButton");
                invite.PerformClick();
                invite.PerformClick();
                object request = Assert.Single(m.TaskList.Cast<object>(), r => (string)Field(r, "cmd") == "invite");
                Assert.Equal("aud26i", Field(request, "sid"));
            }
        }
        finally
        {
            PublicData.Instance.serverurl = oldUrl;
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }
}
