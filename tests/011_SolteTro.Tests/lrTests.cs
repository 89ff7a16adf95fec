using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Microsoft.Reporting.WinForms;
using SolteTro.LR;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.IPManager;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.MultiSite;
using SolteTro.LR.PriteTra;
using SolteTro.LR.Reserve;
using SolteTro.LR.Properties;
using SolteTro.LR.Robot;
using SolteTro.LR.WXReport;
using Xunit;

// lr: the LR screens outside Dialog that no other test names, each opened as its caller opens it (issue 26).
public class lrTests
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

    static object Call(object o, string name, params object[] args)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(name, Any);
            if (m != null) return m.Invoke(o, args);
        }
        throw new MissingMethodException(name);
    }

    static void Click(Control c) => Call(c, "OnClick", EventArgs.Empty);

    // Answers the first open window of type T once the message loop is idle (inside its modal loop).
    static EventHandler Answer<T>(Action<T> answer) where T : Form
    {
        bool done = false;
        return (s, e) =>
        {
            T f = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (f == null || done) return;
            done = true;
            answer(f);
        };
    }

    // KeyWordFrm's add button (AddKeyWord) hands the edit dialog the loaded kinds as '|' records; the entry typed in it
    // is added to the keyword list with its kind and language.
    [Fact]
    public void KeyWordAddPutsTheTypedEntryUnderItsKind()
    {
        string oldSite = Settings.Default.websiteid;
        Settings.Default.websiteid = "tst" + new Random().Next(10000000, 99999999);
        PublicData.Instance.LngTb = new DataTable();
        PublicData.Instance.LngTb.Columns.Add("LngID");
        PublicData.Instance.LngTb.Columns.Add("LngName");
        PublicData.Instance.LngTb.Rows.Add(Settings.Default.lng, "lng");
        EventHandler idle = Answer<KeyWordEditFrm>(f =>
        {
            ((TextBox)Field(f, "tb_MenuStr")).Text = "Opening hours";
            ((TextBox)Field(f, "tb_Code")).Text = "hours,time";
            Field(f, "htb_Str").GetType().GetProperty("Html").SetValue(Field(f, "htb_Str"), "9 to 5");
            ((ComboBox)Field(f, "cb_Kind")).SelectedIndex = 0;
            Call(f, "btnOK_Click", f, EventArgs.Empty);
        });
        Application.Idle += idle;
        Timer closer = ErrorBoxes.StartTimer();
        try
        {
            using (KeyWordFrm form = new KeyWordFrm())
            {
                form.Show();
                ((dsKeyWordKind)Field(form, "dsKeyWordKind")).DataTable1.Rows.Add("7", "Hours", Settings.Default.lng, 1);
                // The list shows the language the dialog opens on.
                ComboBox shown = (ComboBox)Field(form, "categoryCombo");
                shown.Items.Add("lng");
                shown.SelectedIndex = 0;
                Click((Button)Field(form, "addButton2"));
                DataRow entry = ((RobotDS)Field(form, "robotData")).Results.Rows.Cast<DataRow>().Single();
                Assert.Equal(0, ErrorBoxes.Boxes);
                Assert.Equal("Opening hours", entry["MenuStr"]);
                Assert.Equal("hours,time", entry["Code"]);
                Assert.Equal("7", entry["KindID"]);
                Assert.Equal(Settings.Default.lng, entry["Lng"]);
            }
        }
        finally
        {
            closer.Stop();
            Application.Idle -= idle;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, Settings.Default.websiteid);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Settings.Default.websiteid = oldSite;
        }
    }

    // The capture tool's colour selector (MainFrm.5 opens the tool): the swatch and pen width chosen there draw the
    // next shape.
    [Fact]
    public void CaptureShapeTakesTheColourAndWidthChosen()
    {
        EventHandler idle = Answer<CaptureImageTool>(f =>
        {
            void Mouse(string name, int x, int y) => Call(f, name, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Mouse("OnMouseDown", 10, 10); Mouse("OnMouseMove", 110, 60); Mouse("OnMouseUp", 110, 60);
            Control tools = ((DrawToolsControl)Field(f, "drawTools")).Controls[0];
            Click(tools.Controls.OfType<CheckBox>().Single(b => b.Text == "矩形"));
            ColorSelector colors = (ColorSelector)Field(f, "colorPicker"); // shown once a shape is chosen
            colors.Controls[0].Controls.OfType<ComboBox>().Single().SelectedItem = "6";
            colors.Controls[0].Controls.OfType<Button>().Single(b => b.BackColor == Color.Blue).PerformClick();
            Mouse("OnMouseDown", 20, 20); Mouse("OnMouseMove", 50, 40); Mouse("OnMouseUp", 50, 40);
            tools.Controls.OfType<Button>().Single(b => b.Text == "完成").PerformClick();
        });
        Application.Idle += idle;
        try
        {
            using (var tool = new CaptureImageTool())
            {
                Assert.Equal(DialogResult.OK, tool.ShowDialog());
                var picture = (Bitmap)tool.Image;
                // The rectangle's left edge runs at x = 10 of the picture, 6 pixels wide, in blue.
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(10, 20).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(12, 20).ToArgb());
                Assert.NotEqual(Color.Blue.ToArgb(), picture.GetPixel(25, 20).ToArgb());
            }
        }
        finally { Application.Idle -= idle; }
    }

    // The main window's history tab (MainFrm.3, shown when the tab is chosen): for the open site visitor it asks the
    // server for the chats of the period set in the history panel (UserControl_History).
    [Fact]
    public void HistoryTabAsksForTheVisitorsChatsOfThePanelsPeriod()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (int id in new[] { 16096, 16118 }) // the record's session and kind (hidden column names: markers)
            if (!chats.Columns.Contains("[str:" + id + "]")) chats.Columns.Add("[str:" + id + "]", typeof(string));
        var row = chats.NewChattbRow();
        row.sessionid = "lrHist";
        chats.AddChattbRow(row);
        try
        {
            using (ErrorBoxes.Closing())
            using (var m = new MainFrm())
            {
                var grid = (C1FlexGrid)Field(m, "flexGrid");
                Row group = grid.Rows.Add();
                group.IsNode = true;
                group.Node.Level = 1;
                Node node = group.Node.AddNode(NodeTypeEnum.LastChild, "lrHist");
                node.Level = 2;
                grid[node.Row.Index, 0] = "lrHist";
                grid.Row = node.Row.Index;
                UserControl_History history = (UserControl_History)Field(m, "historyControl");
                history.dateTimePicker2.Value = new DateTime(2026, 3, 1);
                history.dateTimePicker3.Value = new DateTime(2026, 3, 9);
                m.TaskList.Clear();
                TabControl tabs = (TabControl)Field(m, "MainTabs");
                Assert.NotEqual(IntPtr.Zero, tabs.Handle); // made as the shown window makes it: tab changes are raised from then on
                tabs.SelectedIndex = 3;
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("lrHist", Field(request, "sid"));
                string[] period = (string[])Field(request, "otherdata");
                Assert.Equal(new DateTime(2026, 3, 1).ToString("[str:46356]"), period[0]);
                Assert.Equal(new DateTime(2026, 3, 9).ToString("[str:46356]"), period[1]);
                Assert.True(history.rbcid.Checked); // the site visitor's own chats
            }
        }
        finally
        {
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }

    // The real-time malicious-visit panel of the main window (MaliceVisitAnalysis): a search site added in its dialog
    // (Frm_SetSearchSite) joins the panel's site list and becomes the chosen one.
    [Fact]
    public void SearchSiteAddedJoinsThePanelsSiteList()
    {
        Timer closer = ErrorBoxes.StartTimer(); // the panel's default site list is a hidden resource: its load shows an error
        EventHandler idle = Answer<SolteTro.LR.feydj.Frm_SetSearchSite>(f =>
        {
            ((TextBox)Field(f, "Inp_term")).Text = "Finder";
            ((TextBox)Field(f, "Inp_websites")).Text = "/s?q=";
            Call(f, "caSearch_Click", f, EventArgs.Empty);
        });
        Application.Idle += idle;
        try
        {
            using (var form = new Form())
            {
                var panel = new MaliceVisitAnalysis { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                Click((Control)Field(panel, "btnCommand2"));
                DataTable sites = (DataTable)Field(panel, "BVxqAvrcuaV");
                Assert.Equal("/s?q=", sites.Rows.Find("Finder")["filename"]);
                Assert.Equal("Finder", ((ComboBox)Field(panel, "comboBox1")).Text);
                Assert.Contains("Finder/s?q=", PublicData.instanceCommParameter.siteList.Cast<string>());
            }
        }
        finally
        {
            Application.Idle -= idle;
            closer.Stop();
        }
    }

    // The tools menu's report item (MainFrm.31 CheckHistoryAndReport) opens the traffic report window once; asked again
    // it brings the open one back.
    [Fact]
    public void ReportItemOpensTheTrafficReportOnce()
    {
        using (ErrorBoxes.Closing())
        using (var m = new MainFrm())
        {
            try
            {
                Call(m, "CheckHistoryAndReport", null, EventArgs.Empty);
                Call(m, "CheckHistoryAndReport", null, EventArgs.Empty);
                Form report = Assert.Single(Application.OpenForms.OfType<ReportFormSqlite>());
                Assert.True(report.Visible);
            }
            finally
            {
                foreach (Form f in Application.OpenForms.OfType<ReportFormSqlite>().ToList()) f.Close();
            }
        }
    }

    // The IP manager's city-relocation page (CityRelocation, IPManagerFrm's second tab) shows the relocations the sign-in
    // reply carried, read-only while the operator has no IP-manager right.
    [Fact]
    public void CityRelocationPageShowsTheSignInsRelocations()
    {
        if (IPManageData.Instance == null) IPManageData.Instance = new IPManageData(); // a closed main window clears it
        PublicData.Instance.serverurl = "http://localhost:1";
        PublicData.Instance.quanxianint = 0;
        PublicData.Instance.LngTb = new DataTable();
        PublicData.Instance.LngTb.Columns.Add("lngname");
        PublicData.Instance.LngTb.Columns.Add("lngtype");
        PublicData.Instance.LngTb.Rows.Add("Chinese", "zh");
        PublicData.Instance.ReloadCityRelocation("Town,City|Village,County");
        Timer closer = ErrorBoxes.StartTimer(); // the window's start-up sync fails without the server and says so
        try
        {
            using (var f = new IPManagerFrm())
            {
                int done = 0;
                ((System.ComponentModel.BackgroundWorker)Field(f, "dataWorker")).RunWorkerCompleted += (s, e) => done++;
                f.Show();
                while (done == 0 && f.Visible) Application.DoEvents();
                ((TabControl)Field(f, "tcTabControl")).SelectedTab = (TabPage)Field(f, "tabPage2");
                DataGridView grid = ((Control)Field(f, "cityRelocation")).Controls.OfType<DataGridView>().Single();
                Assert.Equal(new object[] { "Town", "Village" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal("County", grid.Rows[1].Cells[1].Value);
                Assert.True(grid.ReadOnly);
            }
        }
        finally { closer.Stop(); }
    }

    // The multi-site manager's add (frmSiteManage, MainForm2's menu) asks for the site in frmSiteLogin: a site code whose
    // server is unknown (no server prefix is known here: the addresses are hidden strings) is refused with a message, and
    // no site is added.
    [Fact]
    public void SiteLoginRefusesASiteOfUnknownServer()
    {
        Timer closer = ErrorBoxes.StartTimer();
        int boxes = -1;
        EventHandler idle = Answer<frmSiteLogin>(f =>
        {
            ((ComboBox)Field(f, "cboSiteID")).Text = "abc12345678";
            ((TextBox)Field(f, "txtLoginName")).Text = "op1";
            ((TextBox)Field(f, "txtPassword")).Text = "secret";
            ((Button)Field(f, "btnLogin")).PerformClick();
            boxes = ErrorBoxes.Boxes;
            ((Button)Field(f, "btnCancel")).PerformClick();
        });
        Application.Idle += idle;
        try
        {
            using (frmSiteManage form = new frmSiteManage())
            {
                form.Show();
                ListView list = (ListView)Field(form, "lsSite");
                int sites = list.Items.Count;
                ((ToolStripButton)Field(form, "btAdd")).PerformClick();
                Assert.Equal(1, boxes);
                Assert.Equal(sites, list.Items.Count);
                Assert.False(SiteMangeData.IsActive("abc12345678"));
            }
        }
        finally
        {
            Application.Idle -= idle;
            closer.Stop();
        }
    }

    // The WeChat statistics window (ReportMain, MainForm2's menu): the daily report's drill-through asks for a day in
    // ReportDaySqlite and reports that day's whole month.
    [Fact]
    public void DailyReportCoversTheMonthOfTheDayChosen()
    {
        EventHandler idle = Answer<ReportDaySqlite>(f =>
        {
            f.dateTimePicker2.Value = new DateTime(2025, 2, 10);
            f.DialogResult = DialogResult.OK;
        });
        ReportMain form = new ReportMain();
        form.Show();
        Application.Idle += idle;
        try
        {
            ReportViewer viewer = (ReportViewer)Field(form, "reportViewer1");
            LocalReport sub = new LocalReport();
            DrillthroughEventArgs e = new DrillthroughEventArgs { ReportPath = "[str:334]", Report = sub };
            Call(form, "reportViewer1_Drillthrough", viewer, e);
            Assert.False(e.Cancel);
            Assert.Equal("[str:970]", Assert.Single(sub.DataSources).Name);
            Assert.Equal(new DateTime(2025, 2, 1, 0, 0, 0, 1), ((DateTimePicker)Field(form, "dateTimePicker1")).Value);
            Assert.Equal(new DateTime(2025, 3, 1).AddMilliseconds(-1), ((DateTimePicker)Field(form, "dateTimePicker2")).Value);
        }
        finally
        {
            Application.Idle -= idle;
            form.Close();
        }
    }

    // ReportMain's chat-kind button: the words a chat needs to count as best, good or normal (frmChatKind) are kept in
    // the settings the history reports read.
    [Fact]
    public void ChatKindLimitsAreKeptInTheSettings()
    {
        string best = Settings.Default.Chatkind_Best, good = Settings.Default.Chatkind_Good, normal = Settings.Default.Chatkind_Normal;
        EventHandler idle = Answer<SolteTro.LR.Dialog.frmChatKind>(f =>
        {
            ((TextBox)Field(f, "best")).Text = "9|7";
            ((TextBox)Field(f, "good")).Text = "5|4";
            ((TextBox)Field(f, "normal")).Text = "2|1";
            f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });
        ReportMain form = new ReportMain();
        form.Show();
        Application.Idle += idle;
        try
        {
            Button chatKind = (Button)Field(form, "chatKindButton");
            // The window's tool panel opens once its history sync has ended.
            for (DateTime end = DateTime.Now.AddSeconds(10); !chatKind.Enabled && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            chatKind.PerformClick();
            Assert.Equal("9|7", Settings.Default.Chatkind_Best);
            Assert.Equal("5|4", Settings.Default.Chatkind_Good);
            Assert.Equal("2|1", Settings.Default.Chatkind_Normal);
        }
        finally
        {
            Application.Idle -= idle;
            form.Close();
            Settings.Default.Chatkind_Best = best;
            Settings.Default.Chatkind_Good = good;
            Settings.Default.Chatkind_Normal = normal;
            Settings.Default.Save();
        }
    }

    // The malicious-visitor screen (MaliceVisitorFrm, MainFrm.31's menu): its search button asks for the text in
    // SeaarchAttackFrm and starts the search of the chosen range with it. The query's SQL and command name are hidden
    // strings, so the search itself finds nothing here (README).
    [Fact]
    public void MaliceSearchRunsWithTheTypedText()
    {
        string prompt = null;
        object query = null;
        EventHandler idle = Answer<SeaarchAttackFrm>(f =>
        {
            prompt = f.label1.Text;
            f.textBox1.Text = "10.0.0.9";
            f.DialogResult = DialogResult.OK;
        });
        Timer closer = ErrorBoxes.StartTimer();
        Application.Idle += idle;
        try
        {
            using (var form = new MaliceVisitorFrm())
            {
                form.Show();
                var worker = (System.ComponentModel.BackgroundWorker)Field(form, "Worker");
                var search = (ToolStripButton)Field(form, "ReloadButton");
                // The window's load starts a run that keeps the search button off until it ends (RefreshView).
                for (DateTime end = DateTime.Now.AddSeconds(10); !search.Enabled && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                bool done = false;
                worker.DoWork += (s, e) => query = e.Argument;
                worker.RunWorkerCompleted += (s, e) => done = true;
                search.PerformClick();
                Assert.False(search.Enabled);
                for (DateTime end = DateTime.Now.AddSeconds(10); !done && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Equal("[str:AttackQueries.GetHelperValueJ]", prompt); // the prompt of the first filter
                Assert.Contains("10.0.0.9", (string)query);
            }
        }
        finally
        {
            Application.Idle -= idle;
            closer.Stop();
        }
    }

    // The reservation window's status button (frmReserve.7 ChangeStatus_Click) asks for the new status in
    // frmChangeStatus, among the window's status names, and sends it with the reservation's id to the reservation server.
    [Fact]
    public void ChangedStatusIsSentWithTheReservation()
    {
        string oldSite = PublicData.siteid;
        PublicData.siteid = "r" + Guid.NewGuid().ToString("N").Substring(0, 8);
        using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(Path.GetTempPath(), "Y_RESERVE_" + PublicData.siteid + ".db")))
        {
            conn.Open();
            new System.Data.SQLite.SQLiteCommand("create table Y_RESERVE(reserve int, code text, comeday text, desc text, ldefine text, rdesc text, sortid int, typecode text, name text, checkday text, state int);" +
                $"insert into Y_RESERVE values(7, 'c7', '{DateTime.Today.AddDays(-1):yyyy-MM-dd HH:mm:ss}', '', '', '', 7, 't', 'Ann', '', 1);", conn).ExecuteNonQuery();
        }
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        PublicData.Instance.yuyue_server = "http://localhost:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        var server = new System.Net.HttpListener();
        server.Prefixes.Add(PublicData.Instance.yuyue_server);
        server.Start();
        string sent = null;
        server.BeginGetContext(r =>
        {
            var ctx = server.EndGetContext(r);
            sent = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            ctx.Response.Headers["ret"] = "OK";
            ctx.Response.Close();
        }, null);
        PublicData.Instance.fonts = "";
        Timer closer = ErrorBoxes.StartTimer();
        try
        {
            using (var form = new frmReserve())
            {
                var viewer = (WebBrowser)Field(form, "webBrowser"); // Mono's WebBrowser has no engine: off the window (reserveTests)
                viewer.Parent.Controls.Remove(viewer);
                form.Show();
                form.TBReserveStatus.Rows.Add(1, "Booked");
                form.TBReserveStatus.Rows.Add(2, "Came");
                Call(form, "tspReport_Click", form, new PageChangingEventArgs());
                var worker = (System.ComponentModel.BackgroundWorker)Field(form, "backgroundWorker");
                var grid = (DataGridView)Field(form, "dataGridView1");
                for (DateTime end = DateTime.Now.AddSeconds(10); (grid.Rows.Count == 0 || worker.IsBusy) && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                string[] shown = null;
                EventHandler idle = Answer<frmChangeStatus>(f =>
                {
                    ComboBox states = f.Controls.OfType<ComboBox>().Single();
                    shown = states.Items.Cast<DataRowView>().Select(v => v["MajorReserve"].ToString()).ToArray();
                    states.SelectedValue = 2;
                    f.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                Application.Idle += idle;
                try { ((ToolStripButton)Field(form, "toolStripButton6")).PerformClick(); }
                finally { Application.Idle -= idle; }
                for (DateTime end = DateTime.Now.AddSeconds(10); sent == null && DateTime.Now < end;) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.Equal(new[] { "Booked", "Came" }, shown);
                Assert.Contains("ACT=changeStatus", sent);
                Assert.Contains("reserve=7", sent);
                Assert.Contains("state=2", sent);
            }
        }
        finally
        {
            closer.Stop();
            server.Close();
            PublicData.siteid = oldSite;
        }
    }
}
