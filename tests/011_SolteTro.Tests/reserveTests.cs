using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Reserve;
using Xunit;

// The reservation window (frmReserve) and the dialogs it opens, against a local server standing for the reservation
// server (yuyue_server) and a local store of the test's own.
public class reserveTests
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static T Prop<T>(object o, string name) => (T)o.GetType().GetProperty(name, Any).GetValue(o);
    static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

    // A local reservation server: each request's path and body go to the answer, which gives the reply's headers.
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public readonly string Url;

        public Server(Func<string, string, Dictionary<string, string>> answer)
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
                        lock (Requests) Requests.Add(ctx.Request.Url.AbsolutePath + " " + body);
                        foreach (var h in answer(ctx.Request.Url.AbsolutePath, body)) ctx.Response.Headers[h.Key] = h.Value;
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
            PublicData.Instance.yuyue_server = Url;
        }

        public void Dispose() => listener.Stop();
    }

    static void WaitFor(Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddSeconds(15); !done() && DateTime.Now < end;) { Application.DoEvents(); Thread.Sleep(20); }
    }

    static frmReserve OpenReserve()
    {
        PublicData.Instance.fonts = "";
        var form = new frmReserve();
        // Mono's WebBrowser has no engine here: once it has a window, disabling the window for a modal dialog runs its
        // Refresh, which throws. The page viewer, which these tests don't read, is taken off the window before it opens
        // (the window's page loader then stops at it, as its log shows).
        WebBrowser viewer = Field<WebBrowser>(form, "webBrowser");
        viewer.Parent.Controls.Remove(viewer);
        form.Show();
        return form;
    }

    // The local store (Y_RESERVE) of a site of the test's own: Ann (state 1) and Bob (state 2) are due in the window's
    // range (the last month), Old is not.
    static void MakeStore()
    {
        PublicData.siteid = "r" + Guid.NewGuid().ToString("N").Substring(0, 8);
        using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(Path.GetTempPath(), "Y_RESERVE_" + PublicData.siteid + ".db")))
        {
            conn.Open();
            Func<int, string, DateTime, string, int, string> row = (id, code, day, name, state) =>
                $"insert into Y_RESERVE values({id}, '{code}', '{day:yyyy-MM-dd HH:mm:ss}', '', '', '', {id}, 't', '{name}', '', {state});";
            new SQLiteCommand("create table Y_RESERVE(reserve int, code text, comeday text, desc text, ldefine text, rdesc text, sortid int, typecode text, name text, checkday text, state int);" +
                row(7, "c7", DateTime.Today.AddDays(-2), "Ann", 1) + row(8, "c8", DateTime.Today.AddHours(9), "Bob", 2) + row(9, "c9", DateTime.Today.AddMonths(-3), "Old", 1), conn).ExecuteNonQuery();
        }
    }

    static string B64(string text) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));

    static string[] Names(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["name"].Value).ToArray();

    // Paging the list reads that page of the reservations due in the range from the local store and shows how many
    // there are; viewing the current one asks the server for its log by the reservation's id and code.
    [Fact]
    public void PagingReadsTheStoreAndViewAsksForTheCurrentReservationsLog()
    {
        MakeStore();
        using (var server = new Server((path, body) => new Dictionary<string, string> { ["JsonStatus"] = "ok", ["JsonMsg"] = "x" }))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            Call(form, "tspReport_Click", form, new PageChangingEventArgs());
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");
            WaitFor(() => grid.Rows.Count > 0);
            Assert.Equal(new[] { "Ann", "Bob" }, Names(grid));
            Assert.Equal(2, Field<MyToolStrip>(form, "myToolStrip").RecordCount);

            Field<BindingSource>(form, "bindingSource1").Position = 1;
            Dialogs.OnOpen<frmView>(view => { WaitFor(() => !view.UseWaitCursor); view.Close(); });
            Call(form, "View_Click", form, EventArgs.Empty);
            string asked = server.Requests.Single(r => r.StartsWith("//api.jsp"));
            Assert.Contains("\"action\"\r\n\r\nreservelog/view\r\n", asked);
            Assert.Contains("\"id\"\r\n\r\n8\r\n", asked);
            Assert.Contains("\"rid\"\r\n\r\nc8\r\n", asked);
        }
    }

    // A search asks the server for the plan (GetPlan); on its OK the list is read from the store and the status names
    // it sends (Base64) name the list's states. The advanced search's criteria are shown and kept for the next search.
    [Fact]
    public void SearchListsTheStoreWithTheServersStatusNamesAndKeepsTheAdvancedCriteria()
    {
        MakeStore();
        string plan = B64("1," + B64("Booked") + "|2," + B64("Came"));
        using (var server = new Server((path, body) => body.Contains("ACT=GetPlan") ? new Dictionary<string, string> { ["ret"] = "OK", ["PLANINFO"] = plan } : new Dictionary<string, string>()))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            DataGridView grid = Field<DataGridView>(form, "dataGridView1");
            Dialogs.OnOpen<frmAdvSearch>(search =>
            {
                Field<TextBox>(search, "nameTextBox").Text = "Bob";
                Call(search, "findButton_Click", search, EventArgs.Empty);
            });
            Call(form, "btnAdvSearch_Click", form, EventArgs.Empty);
            WaitFor(() => grid.Rows.Count > 0);
            Assert.Contains(server.Requests, r => r.StartsWith("//YYHomePage_LR.aspx ACT=GetPlan"));
            Assert.Equal(new[] { "Ann", "Bob" }, Names(grid));
            Assert.Equal("Came", form.GetStatusString(2));
            Assert.Equal("Came", grid.Rows[1].Cells["state"].FormattedValue);
            Assert.EndsWith("姓名Bob", Field<Label>(form, "label1").Text);
            Assert.Equal("Bob", Field<SearchData>(form, "search").name);
        }
    }

    // The states dialog (the window's states menu) loads the status list from the server; a renamed status is sent
    // back and, on the server's OK, names that status in the reservation window.
    [Fact]
    public void StatesDialogSendsARenamedStatusWhichThenNamesTheListsStatus()
    {
        string sent = null;
        using (var server = new Server((path, body) =>
        {
            if (body.Contains("\r\n\r\nupd\r\n")) sent = body;
            return new Dictionary<string, string> { ["retVal"] = "00", ["Zip"] = Uri.EscapeDataString("1,Booked|2,Arrived") };
        }))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            DialogResult result = DialogResult.None;
            Dialogs.OnOpen<frmAppointmentState>(states =>
            {
                DataGridView grid = Field<DataGridView>(states, "dgResult");
                WaitFor(() => grid.Rows.Count == 2);
                ((DataTable)grid.DataSource).Rows[1]["MajorReserve"] = "Came";
                Call(states, "btnOK_Click", states, EventArgs.Empty);
                WaitFor(() => states.DialogResult != DialogResult.None);
                result = states.DialogResult;
            });
            Call(form, "AppointmentState_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains("\"Zip\"\r\n\r\n" + Uri.EscapeDataString("1,Booked|2,Came").Replace("%2C", "%2c").Replace("%7C", "%7c"), sent);
            Assert.Equal("Came", form.GetStatusString(2));
        }
    }

    // The message dialog (the list's refresh menu) lists the operators by name with the signed-in one chosen, and hands
    // back the operator and the note, trimmed.
    [Fact]
    public void RecordDialogHandsBackTheOperatorAndTheTrimmedNote()
    {
        var ops = PublicData.Instance.ods.Operatortb;
        if (ops.FindByOperator("rsv_zed") == null) ops.AddOperatortbRow("rsv_zed", 1);
        if (ops.FindByOperator("rsv_amy") == null) ops.AddOperatortbRow("rsv_amy", 1);
        SolteTro.LR.Properties.Settings.Default.loginname = "rsv_zed";
        try
        {
            using (var record = new frmRecord())
            {
                record.Show();
                ComboBox names = record.Controls.OfType<ComboBox>().Single();
                Assert.True(names.Items.IndexOf("rsv_amy") < names.Items.IndexOf("rsv_zed"));
                Assert.Equal("rsv_zed", record.OperatorName);
                record.OperatorName = "rsv_amy";
                record.Controls.OfType<TextBox>().Single().Text = "  call back \r\n";
                record.Controls.OfType<Button>().Single(b => b.Name == "button_OK").PerformClick();
                Assert.Equal(DialogResult.OK, record.DialogResult);
                Assert.Equal("rsv_amy", record.OperatorName);
                Assert.Equal("call back", record.Record);
            }
        }
        finally
        {
            ops.FindByOperator("rsv_zed").Delete(); ops.FindByOperator("rsv_amy").Delete(); ops.AcceptChanges();
        }
    }

    // The settings dialog (the window's settings menu) shows the server's settings; OK sends only what was changed and
    // closes as saved.
    [Fact]
    public void SettingsDialogShowsTheServersSettingsAndSendsOnlyTheChange()
    {
        string sent = null;
        using (var server = new Server((path, body) =>
        {
            if (body.Contains("\r\n\r\nsetsysdown\r\n")) sent = body;
            return new Dictionary<string, string> { ["Status"] = "OK", ["auto_updates"] = "3", ["downws_baseurl"] = Uri.EscapeDataString("http://dl.test/ws"), ["wsinteval"] = "30", ["wordtime"] = "8", ["isclosedwindow"] = "false" };
        }))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            string shown = null;
            DialogResult result = DialogResult.None;
            Dialogs.OnOpen<frmRSetting>(setting =>
            {
                TextBox work = Field<TextBox>(setting, "txtWork");
                WaitFor(() => work.Enabled);
                shown = Field<NumericUpDown>(setting, "numVer").Value + " " + Field<TextBox>(setting, "txtDown").Text + " " + work.Text + " " + Field<TextBox>(setting, "txtTime").Text;
                work.Text = "45";
                Call(setting, "btnOK_Click", setting, EventArgs.Empty);
                WaitFor(() => setting.DialogResult != DialogResult.None);
                result = setting.DialogResult;
            });
            Call(form, "Setting_Click", form, EventArgs.Empty);
            Assert.Equal("3 http://dl.test/ws 30 8", shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains("\"wsinteval\"\r\n\r\n45\r\n", sent);
            Assert.DoesNotContain("wordtime", sent);
        }
    }

    // The department, doctor and verify dialogs read their addresses, keys and answers from hidden strings and
    // resources: opened as their callers do, the load reaches no job of the server and reports a failure; the dialog
    // then closes as cancelled.
    [Fact]
    public void DepartmentDialogOpensButItsLoadFailsOnItsHiddenAddress()
    {
        using (var server = new Server((path, body) => new Dictionary<string, string>()))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            DialogResult result = DialogResult.None;
            Dialogs.OnOpen<frmDepartment>(dialog =>
            {
                WaitFor(() => ErrorBoxes.Boxes > 0);
                Call(dialog, "btnClose_Click", dialog, EventArgs.Empty);
                result = dialog.DialogResult;
            });
            Call(form, "btnDepatment_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.Cancel, result);
            Assert.NotEmpty(server.Requests);
        }
    }

    [Fact]
    public void DoctorDialogOpensButItsLoadFailsOnItsMissingResourceStrings()
    {
        using (var server = new Server((path, body) => new Dictionary<string, string> { ["ReturnNum"] = "1" }))
        using (ErrorBoxes.StartTimer())
        using (frmReserve form = OpenReserve())
        {
            DialogResult result = DialogResult.None;
            Dialogs.OnOpen<frmDoctor>(dialog =>
            {
                WaitFor(() => ErrorBoxes.Boxes > 0);
                Call(dialog, "cancelButton_Click", dialog, EventArgs.Empty);
                result = dialog.DialogResult;
            });
            Call(form, "btnDoctor_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Contains(server.Requests, r => r.StartsWith("//Reservation/reserve.php"));
        }
    }

    [Fact]
    public void VerifyDialogOpensWithItsRidButItsLoadFailsOnItsHiddenAddress()
    {
        using (var server = new Server((path, body) => new Dictionary<string, string>()))
        using (ErrorBoxes.StartTimer())
        using (var verify = new frmVerify { Rid = "r42" })
        {
            verify.Show();
            WaitFor(() => ErrorBoxes.Boxes > 0);
            Assert.Contains(server.Requests, r => r.Contains("\r\n\r\nr42\r\n"));
        }
    }
}
