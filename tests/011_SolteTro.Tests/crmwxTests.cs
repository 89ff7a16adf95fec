using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CRM;
using CRM.Common;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using Newtonsoft.Json;
using Xunit;

public class crmwxTests
{
    static crmwxTests() => SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crmwx-" + Guid.NewGuid().ToString("N"), "CRM.db");

    static void Clear<T>(Func<SQLiteCRMDbContext, DbSetModel<T>> table) where T : CRMEntityBase, new()
    {
        using (var db = new SQLiteCRMDbContext())
        {
            foreach (var row in table(db).Get()) table(db).Remove(row);
            db.SaveChanges();
        }
    }

    // The sync posts the rows changed here (TokenTime 0) and applies the server's reply: a positive token keeps a row,
    // zero or less deletes it, and the table's version takes the token.
    [Fact]
    public void SyncPostsLocalChangesAndAppliesTheReply()
    {
        Clear(db => db.ClientInFoModel);
        using (var db = new SQLiteCRMDbContext())
        {
            db.ClientInFoModel.Add(new ClientInFo { ID = "local", Name = "mine", TokenTime = 0 });
            db.ClientInFoModel.Add(new ClientInFo { ID = "gone", Name = "old", TokenTime = 5 });
            db.SaveChanges();
        }
        var reply = new[] { new SyncDataBaseParam { TableType = DataTableType.ClientInFo, Content = JsonConvert.SerializeObject(new[] {
            new ClientInFo { ID = "remote", Name = "theirs", TokenTime = 40 }, new ClientInFo { ID = "gone", TokenTime = -41 } }) } };
        var server = Serve(JsonConvert.SerializeObject(reply), out HttpListener listener);
        var sync = new SyncCRMDataBase { PollingSyncDataBaseTime = 0 };
        sync.SyncDataBaseAsyn();
        try
        {
            Assert.True(server.Join(20000));
            for (int i = 0; i < 100 && ClientIds().Contains("gone"); i++) Thread.Sleep(100);
        }
        finally { sync.PollingSyncON = false; listener.Stop(); }
        var sent = JsonConvert.DeserializeObject<SyncDataBaseParam[]>(Posted).Single(p => p.TableType == DataTableType.ClientInFo);
        Assert.Equal(new[] { "local" }, JsonConvert.DeserializeObject<ClientInFo[]>(sent.Content).Select(c => c.ID));
        Assert.Equal(new[] { "local", "remote" }, ClientIds());
        using (var db = new SQLiteCRMDbContext())
            Assert.Equal(41, db.Sys_TableVersionsModels.Get().Single(v => v.TableName == "ClientInFos").TokenTime);
    }

    static string[] ClientIds()
    {
        using (var db = new SQLiteCRMDbContext()) return db.ClientInFoModel.Get().Select(c => c.ID).OrderBy(i => i).ToArray();
    }

    // A pass that receives nothing while no client exists stops the polling.
    [Fact]
    public void PollingStopsWhenNothingArrivesAndNoClientExists()
    {
        Clear(db => db.ClientInFoModel);
        var server = Serve("[]", out HttpListener listener);
        var sync = new SyncCRMDataBase { PollingSyncDataBaseTime = 0 };
        sync.SyncDataBaseAsyn();
        try
        {
            Assert.True(server.Join(20000));
            for (int i = 0; i < 100 && sync.PollingSyncON; i++) Thread.Sleep(100);
        }
        finally { listener.Stop(); }
        Assert.False(sync.PollingSyncON);
    }

    // Answers one request with the text; the sync address points at it.
    static Thread Serve(string reply, out HttpListener listener)
    {
        var l = listener = new HttpListener();
        int port = new Random().Next(20000, 60000);
        l.Prefixes.Add("http://localhost:" + port + "/");
        l.Start();
        Global.SyncDataBaseAPIUrl = "http://localhost:" + port + "/sync?device={0}&site={1}";
        var server = new Thread(() =>
        {
            var ctx = l.GetContext();
            Posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            byte[] body = Encoding.UTF8.GetBytes(reply);
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }) { IsBackground = true };
        server.Start();
        return server;
    }

    static string Posted;

    // The contact editor the client card's contact list opens saves a named contact of the client, and refuses one without a name.
    [Fact]
    public void ContactEditorSavesANamedContact()
    {
        Clear(db => db.ContactInFoModel);
        using (var editor = new ContactInFoEdit("c1", "Client One", null))
        {
            editor.Show();
            var boxes = editor.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ToList();
            var ok = editor.Controls.OfType<Button>().Single();
            ok.PerformClick();
            Assert.NotEqual(DialogResult.OK, editor.DialogResult);
            boxes[0].Text = "Wang";
            boxes[1].Text = "13800000000";
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, editor.DialogResult);
        }
        using (var db = new SQLiteCRMDbContext())
        {
            var contact = db.ContactInFoModel.Get().Single();
            Assert.Equal(new[] { "c1", "Wang", "13800000000" }, new[] { contact.ClientID, contact.Name, contact.Phone });
        }
    }

    // The client editor's label dialog ticks the client's labels and writes the ticked ones.
    [Fact]
    public void LabelDialogWritesTheTickedLabels()
    {
        Clear(db => db.ClientLabelConfigModel);
        Clear(db => db.ClientLabelInFoModel);
        using (var db = new SQLiteCRMDbContext())
        {
            db.ClientLabelConfigModel.Add(new ClientLabelConfig { ID = "vip", Title = "VIP" });
            db.ClientLabelConfigModel.Add(new ClientLabelConfig { ID = "new", Title = "New" });
            db.ClientLabelInFoModel.Add(new ClientLabelInFo { ID = "l1", ClientID = "c1", LabelID = "vip" });
            db.SaveChanges();
        }
        using (var dialog = new ClientLabelInFoManage { CurrentClientInFo = new ClientInFo { ID = "c1" } })
        {
            dialog.Show();
            dialog.LoadClientLabel();
            var list = dialog.Controls.OfType<CheckedListBox>().Single();
            Assert.Equal(new[] { "vip" }, list.CheckedItems.Cast<ClientLabelConfig>().Select(c => c.ID));
            list.SetItemChecked(0, false);
            list.SetItemChecked(1, true);
            dialog.Controls.OfType<Button>().Single().PerformClick();
        }
        using (var db = new SQLiteCRMDbContext())
            Assert.Equal(new[] { "new" }, db.ClientLabelInFoModel.Get().Select(l => l.LabelID));
    }

    // The quick client search (API.ShowClientInFoSelectQuick) lists the clients whose name, phone or QQ holds the typed text.
    [Fact]
    public void QuickSearchListsMatchingClients()
    {
        Clear(db => db.ClientInFoModel);
        using (var db = new SQLiteCRMDbContext())
        {
            db.ClientInFoModel.Add(new ClientInFo { ID = "a", Name = "Li Lei", Phone = "139" });
            db.ClientInFoModel.Add(new ClientInFo { ID = "b", Name = "Han Mei", QQ = "8139" });
            db.ClientInFoModel.Add(new ClientInFo { ID = "c", Name = "Wang" });
            db.SaveChanges();
        }
        API.ShowClientInFoSelectQuick();
        var search = Application.OpenForms.OfType<ClientInFoSelectQuick>().Single();
        try
        {
            search.Controls.OfType<TextBox>().Single().Text = "139";
            var grid = search.Controls.OfType<DataGridView>().Single();
            Assert.Equal(new[] { "a", "b" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((ClientInFo)r.DataBoundItem).ID).OrderBy(i => i));
        }
        finally { search.Close(); }
    }
}
