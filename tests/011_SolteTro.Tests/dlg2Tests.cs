using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using Xunit;
using Timer = System.Windows.Forms.Timer;

// The dialogs the main window, the rights dialog and the note viewer open (LR/Dialog, from MOGDepartmentDomainList on),
// run as their callers open them; the site server they talk to is a local listener.
public class dlg2Tests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Own).Invoke(o, args);

    // Answers every open dialog of type T once the loop is idle.
    static EventHandler Answer<T>(Action<T> answer) where T : Form => (s, e) =>
    {
        foreach (T f in Application.OpenForms.OfType<T>().ToList()) answer(f);
    };

    static void PumpUntil(Func<bool> done)
    {
        for (int i = 0; i < 400 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(25);
        }
        Assert.True(done());
    }

    // The main window, its malicious-visit panel's start-up error box closed.
    static MainFrm NewMainFrm()
    {
        using (ErrorBoxes.Closing()) return new MainFrm();
    }

    // The site server: each request (its query and body) is kept and answered by the test's handler.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly string Url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        public readonly List<string> Requests = new List<string>();

        public Server(Action<HttpListenerResponse, string> answer)
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        string request = ctx.Request.Url.PathAndQuery + "\n" + body;
                        answer(ctx.Response, request);
                        ctx.Response.Close();
                        lock (Requests) Requests.Add(request);
                    }
                }
                catch (Exception) { } // stopped
            }) { IsBackground = true }.Start();
        }

        public int Count { get { lock (Requests) return Requests.Count; } }

        public void Dispose() => listener.Stop();
    }

    static string Part(string name, string value) => "name=\"" + name + "\"\r\n\r\n" + value + "\r\n";

    // PermissionFrm.3 (rename a role template): the dialog starts on the chosen role's name and the template is stored
    // again under the trimmed new name with its rights. The stored entry's separators are hidden strings, so the
    // list read back from it comes out empty (README).
    [Fact]
    public void RenamingARoleStoresItsRightsUnderTheNewName()
    {
        Settings.Default.loginname = "ann";
        string shown = null;
        EventHandler idle = Answer<RoleRenameFrm>(d =>
        {
            shown = d.tbName.Text;
            d.tbName.Text = " auditor ";
            d.DialogResult = DialogResult.OK;
        });
        Application.Idle += idle;
        try
        {
            using (var manager = new SetOperatorFrm())
            {
                Func<int, string> name = id => (string)typeof(PermissionFrm).GetMethod("GetResourceString", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { id });
                string key = name(272314) + PublicData.CurrentUser.UserCode;
                var entries = new Hashtable { { key, "clerk,16|" } };
                using (var f = new PermissionFrm(manager, new Hashtable { { "1.chat", SetOperatorFrm.operatorkind.k1 } }, entries))
                {
                    Assert.Equal("clerk", Field<ListBox>(f, "RoleList").SelectedItem);
                    Call(f, "OnRenameRoleClick", f, EventArgs.Empty);
                }
                Assert.Equal("clerk", shown);
                Assert.Equal("auditor" + name(40778) + "16" + name(40784), entries[key]);
            }
        }
        finally { Application.Idle -= idle; }
    }

    // MainFrm.27 through the editor's send-file button: for a web visitor the dialog lists the operator's shared files
    // from the server, and the one sent goes into the queued send-file request by name.
    [Fact]
    public void SendFileQueuesTheSharedFileChosenInTheDialog()
    {
        string site = "dlg2" + Guid.NewGuid().ToString("N").Substring(0, 8);
        Settings.Default.websiteid = site;
        Settings.Default.loginname = "ann";
        var list = new MemoryStream();
        using (var gz = new GZipStream(list, CompressionMode.Compress, true))
        {
            byte[] line = Encoding.UTF8.GetBytes("price%20list.pdf 2048 spring\nbroken\n");
            gz.Write(line, 0, line.Length);
        }
        using (var server = new Server((r, q) =>
        {
            r.Headers.Add("Result", "Succeeded");
            r.OutputStream.Write(list.ToArray(), 0, (int)list.Length);
        }))
        {
            PublicData.Instance.serverurl = server.Url.TrimEnd('/');
            PublicData.Instance.currentsessionid = "ws_dlg2";
            string[] listed = null;
            EventHandler idle = Answer<SendFileFrm>(d =>
            {
                var rows = Field<DataSet>(d, "dataSet1").Tables[0].Rows;
                if (!Field<RadioButton>(d, "radioButton2").Checked) Field<RadioButton>(d, "radioButton2").Checked = true;
                else if (rows.Count > 0 && listed == null)
                {
                    listed = rows.Cast<DataRow>().Select(row => row[0] + "/" + row[1]).ToArray();
                    Field<Button>(d, "button1").PerformClick();
                }
            });
            Application.Idle += idle;
            Timer closer = ErrorBoxes.StartTimer();
            try
            {
                using (var m = NewMainFrm())
                {
                    Call(Field<HtmlEdit2>(m, "htmlEditor"), "ToolButton6Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "price list.pdf/2M" }, listed);
                    Assert.StartsWith("/sharefile/list", server.Requests.Single());
                    object request = Assert.Single(m.TaskList.Cast<object>());
                    Assert.Equal("[str:CMDHostConstant.sendfile]", Field<string>(request, "cmd"));
                    Assert.Equal("ws_dlg2", Field<string>(request, "sid"));
                    Assert.Equal(new[] { "", "price list.pdf" }, (string[])Field<object>(request, "otherdata"));
                }
            }
            finally
            {
                closer.Stop();
                Application.Idle -= idle;
                PublicData.Instance.currentsessionid = null;
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, "Files", "uploadfile", site);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }

    // MainFrm.31 (advertisement settings): the operator's values for each language load from the server (unset ones
    // take the defaults); an edited value is saved, and one equal to its default is sent empty.
    [Fact]
    public void AdvertisementSettingsLoadAndSaveTheOperatorsValues()
    {
        DataTable languages = PublicData.Instance.LngTb;
        var lng = new DataTable();
        lng.Columns.Add("name");
        lng.Columns.Add("tag");
        lng.Rows.Add("English", "en");
        lng.Rows.Add("All", "all");
        PublicData.Instance.LngTb = lng;
        Settings.Default.loginname = "dlg2";
        using (var server = new Server((r, q) =>
        {
            if (q.Contains("act=get"))
            {
                r.Headers.Add("app_result", "ok");
                r.Headers.Add("adv.dlg2.bgrole.en", "Hello");
                r.Headers.Add("default.dnloadrole.en", "/help.html");
            }
            else r.Headers.Add("app_result", "save_ok");
        }))
        {
            PublicData.Instance.serverurl = server.Url.TrimEnd('/');
            Timer closer = null;
            try
            {
                using (var m = NewMainFrm())
                {
                    closer = ErrorBoxes.StartTimer();
                    Call(m, "ShowAdvertisementSettings", null, EventArgs.Empty);
                    SetAdvertisementFrm f = Application.OpenForms.OfType<SetAdvertisementFrm>().Single();
                    Button ok = Field<Button>(f, "btnOk");
                    PumpUntil(() => ok.Enabled);
                    TextBox role = Field<TextBox>(f, "mtxtBgRole");
                    Assert.Equal("Hello", role.Text);
                    Assert.Equal(server.Url.TrimEnd('/') + "/help.html", Field<TextBox>(f, "mtxtDnloadRole").Text);
                    Assert.True(Field<CheckBox>(f, "ChkAdvshow").Checked);

                    role.Text = "Welcome";
                    Call(f, "mtxtBgRole_Validated", role, EventArgs.Empty);
                    ok.PerformClick();
                    PumpUntil(() => server.Count == 2 && ok.Enabled);
                    Assert.Equal(1, ErrorBoxes.Boxes); // the "saved" message
                    string saved = server.Requests[1];
                    Assert.Contains(Part("adv.dlg2.bgrole.en", "Welcome"), saved);
                    Assert.Contains(Part("adv.dlg2.dnloadrole.en", ""), saved);
                    Assert.DoesNotContain("adv.dlg2.bgrole.all", saved);
                    f.Close();
                }
            }
            finally
            {
                closer?.Stop();
                PublicData.Instance.LngTb = languages;
            }
        }
    }

    // MainFrm.26 (a WeChat fan's details): the dialog starts on the fan's stored details and the edited ones go into
    // the queued request in the server's order (key, cid, remark name, mobile, WeChat id, remark, age, picture,
    // nickname). The row's column names and the request's name are hidden strings (markers).
    [Fact]
    public void FanDetailsEditedInTheDialogGoIntoTheQueuedRequest()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (int id in new[] { 16918, 16372, 17106 })
            if (!chats.Columns.Contains("[str:" + id + "]")) chats.Columns.Add("[str:" + id + "]", typeof(string));
        var row = chats.NewChattbRow();
        row.sessionid = "dlg2fan";
        row["[str:16918]"] = "openid7";
        row["[str:16372]"] = "c7";
        row["[str:17106]"] = "Nick%20A|Rem|138|wx9|note|30|";
        chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "dlg2fan";
        int mode = PublicData.Instance.wxmode;
        PublicData.Instance.wxmode = 1;
        string shown = null;
        EventHandler idle = Answer<UpdateFansInfoFrm>(d =>
        {
            if (shown != null) return;
            shown = string.Join("/", d.NickName, d.RemarkName, d.Mobile, d.WXCode, d.Remark, d.Age);
            Field<TextBox>(d, "Mobile_txt").Text = " 139 ";
            Field<TextBox>(d, "Age_txt").Text = "abc";
            Field<Button>(d, "SaveBtn").PerformClick();
        });
        Application.Idle += idle;
        try
        {
            using (var m = NewMainFrm())
            {
                Call(m, "SubmitFansInfo", null, EventArgs.Empty);
                Assert.Equal("Nick A/Rem/138/wx9/note/30", shown);
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("[str:1081144]", Field<string>(request, "cmd"));
                Assert.Equal("dlg2fan", Field<string>(request, "sid"));
                Assert.Equal(new[] { "openid7", "c7", "Rem", "139", "wx9", "note", "", "", "Nick A" }, (string[])Field<object>(request, "otherdata"));
            }
        }
        finally
        {
            Application.Idle -= idle;
            PublicData.Instance.wxmode = mode;
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }

    // ViewNoteFrm.8 (the note menu's categories item): the categories load from the server after the built-in one; one
    // deleted, the custom ones left are saved for the language and the viewer's kinds follow. The viewer then rebuilds
    // its kinds menu through a hidden filter and sort (markers), which throws, so the dialog shows no "saved" box and
    // stays open; the test closes it.
    [Fact]
    public void NoteCategoriesLoadDeleteAndSaveThroughTheViewer()
    {
        string lng = Settings.Default.lng;
        Settings.Default.lng = "en";
        using (var server = new Server((r, q) =>
        {
            if (q.Contains("thhxq=1")) r.Headers.Add("err", "SAVED");
            else
            {
                r.Headers.Add("err", "ERROR");
                r.Headers.Add("notekinden", "Sales|5,bad,Old|7,");
            }
        }))
        {
            PublicData.Instance.serverurl = server.Url;
            Timer closer = ErrorBoxes.StartTimer();
            try
            {
                using (ViewNoteFrm viewer = new ViewNoteFrm())
                {
                    Func<int, string> name = id => (string)typeof(ViewNoteFrm).GetMethod("LookupString", Own).Invoke(viewer, new object[] { id });
                    NotesDS notes = Field<NotesDS>(viewer, "localNotesDs");
                    DataRow note = notes.Note.NewRow();
                    note[name(14698)] = "n1";
                    note[name(455540)] = "n1";
                    notes.Note.Rows.Add(note);
                    var menu = Field<ToolStripMenuItem>(viewer, "noteMenuItem");
                    Call(viewer, "OnToolbarItemClicked", menu.Owner, new ToolStripItemClickedEventArgs(menu));

                    NoteFenlei f = Application.OpenForms.OfType<NoteFenlei>().Single();
                    Assert.Same(viewer, f.Owner);
                    ComboBox kinds = Field<ComboBox>(f, "comboBox1");
                    PumpUntil(() => kinds.Enabled);
                    DataTable table = f.dataSet1.Tables[0];
                    Assert.Equal(new[] { "[str:NoteKind_0]", "Sales", "Old" }, table.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray());

                    kinds.SelectedValue = 7;
                    Field<Button>(f, "button3").PerformClick();

                    Field<Button>(f, "NoteFenlei_button1").PerformClick();
                    PumpUntil(() => server.Count == 2 && kinds.Enabled);
                    f.Close();
                    Assert.Contains(Part("notekinden", "Sales|5,"), server.Requests[1]);
                    Assert.Equal("Sales", Field<DataTable>(viewer, "notekindtb").Rows.Find("5")[0]);
                    Assert.Null(Field<DataTable>(viewer, "notekindtb").Rows.Find("7"));
                }
            }
            finally
            {
                closer.Stop();
                Settings.Default.lng = lng;
            }
        }
    }

    // MKP_SetOperator.8 (the MKP sites' operator manager, its rights tab): opened again in the session, the rights
    // dialog lists the role templates it was handed; one deleted after the confirmation is gone from the list and from
    // the entries the manager takes back. (The manager reaches it only on a MKP site, a hidden site id, with an
    // operator from its list, whose columns are hidden strings, so the test opens it as the tab does.)
    [Fact]
    public void MkpRightsDialogDeletesARoleTemplateFromTheEntries()
    {
        string key = "RoleNames" + Settings.Default.Language;
        var entries = new Hashtable { { key, "clerk,16|auditor,8|" } };
        var answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.GetType().Name == "MessageBoxForm").ToList())
                box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes")?.PerformClick();
        };
        using (var manager = new MKP_SetOperator())
        using (var f = new MKP_frmPermission(manager, new Hashtable { { "1.chat", SetOperatorFrm.operatorkind.k1 } }, entries, Field<OperatorsDS_Ext>(manager, "operatorsDS1"), "ann"))
        {
            ListBox roles = Field<ListBox>(f, "roleListBox");
            Assert.Equal(new[] { "clerk", "auditor" }, roles.Items.Cast<string>());
            roles.SelectedItem = "auditor";
            answer.Start();
            try { Call(f, "removeRToolStripMenuItem_Click", null, EventArgs.Empty); }
            finally { answer.Stop(); }
            Assert.Equal(new[] { "clerk" }, roles.Items.Cast<string>());
            Assert.Equal("clerk,16|", f.PurviewList[key]);
        }
    }
}
