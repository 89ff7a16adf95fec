using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CRM;
using CRM.Common;
using CRM.Manage.DataManage;
using CRM.Manage.UC;
using CRM.Models;
using Xunit;

// The CRM's client screens (the advanced client list with its client cards, the client editor window and the
// single-client window it opens, client recovery, the client card beside a chat and its tabs), opened as their hosts
// open them, on a CRM store of the test's own.
public class crmCTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void NewStore() => SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");

    static void Store(params CRMEntityBase[] items)
    {
        using (var db = new SQLiteCRMDbContext())
        {
            foreach (var item in items)
            {
                if (item is RecoveryClientInFo r) db.RecoveryClientInFoModel.Add(r);
                else if (item is ClientInFo c) db.ClientInFoModel.Add(c);
                else if (item is TaskConfig t) db.TaskConfigModel.Add(t);
                else if (item is ExtendItemInFo x) db.ExtendItemInFoModel.Add(x);
                else if (item is MediaFileConfig m) db.MediaFileConfigModel.Add(m);
                else if (item is SourceInFo so) db.SourceInFoModel.Add(so);
                else if (item is CategoryInFo ca) db.CategoryInFoModel.Add(ca);
            }
            db.SaveChanges();
        }
    }

    static void Pump(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 10000) { Application.DoEvents(); Thread.Sleep(10); }
        Application.DoEvents();
    }

    // CRMMain opens its screens by type name in a tab of its window.
    static Form Open(string typeName, out UCEditBase screen)
    {
        screen = (UCEditBase)typeof(UCEditBase).Assembly.CreateInstance(typeName);
        var form = new Form { Width = 1000, Height = 700 };
        screen.Dock = DockStyle.Fill;
        form.Controls.Add(screen);
        form.Show();
        return form;
    }

    // The list's client cards (UCClientInFoPanel), in order.
    static Control[] Cards(UCEditBase list) => Field<Control>(list, "ClientPanel").Controls.Cast<Control>()
        .Where(c => c.GetType().Name == "UCClientInFoPanel").ToArray();

    static string[] CardNames(UCEditBase list) => Cards(list).Select(p => Field<TextBox>(p, "txtName").Text).ToArray();

    // The advanced client list shows a card for each stored client (each in someone's charge, as the client editors
    // store them), ten to a page; a page number typed in the paging bar (Enter) shows that page's clients.
    [Fact]
    public void AdvancedClientListPagesThroughTheStoredClients()
    {
        NewStore();
        Store(Enumerable.Range(1, 12).Select(i => (CRMEntityBase)new ClientInFo { ID = "c" + i, Name = "Client " + i, PersonInChargeName = "op", CreateTime = DateTime.Now }).ToArray());
        using (var form = Open("CRM.Manage.UC.UCClientInFoAdvancedManage", out var list))
        {
            var worker = Field<System.ComponentModel.BackgroundWorker>(list, "loadWorker");
            Pump(() => !worker.IsBusy && CardNames(list).Length > 0);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "Client " + i), CardNames(list));
            var paging = Field<WeiXin.Models.PagingParam>(list, "paging");
            Assert.Equal(12, paging.RowTotal);
            Assert.Equal(2, paging.PageTotal);

            Field<ToolStripTextBox>(list, "PageNumberBox").Text = "2";
            list.GetType().GetMethod("OnPageNumberKeyDown", Own).Invoke(list, new object[] { null, new KeyEventArgs(Keys.Enter) });
            Pump(() => !worker.IsBusy && CardNames(list).Length == 2);
            Assert.Equal(new[] { "Client 11", "Client 12" }, CardNames(list));
        }
    }

    // A client card shows its client's name and phone and lists the client's tasks.
    [Fact]
    public void ClientCardShowsItsClientAndTheClientsTasks()
    {
        NewStore();
        Store(new ClientInFo { ID = "c1", Name = "Ann", Phone = "555-0100", PersonInChargeName = "op" },
            new TaskConfig { ID = "t1", ClientID = "c1", ClientName = "Ann", TaskContent = "Call back", PlanTime = DateTime.Today },
            new TaskConfig { ID = "t2", ClientID = "c1", ClientName = "Ann", TaskContent = "Send offer", PlanTime = DateTime.Today.AddDays(1) },
            new TaskConfig { ID = "t3", ClientID = "other", ClientName = "Bob", TaskContent = "Visit", PlanTime = DateTime.Today });
        using (var form = Open("CRM.Manage.UC.UCClientInFoAdvancedManage", out var list))
        {
            var worker = Field<System.ComponentModel.BackgroundWorker>(list, "loadWorker");
            Pump(() => !worker.IsBusy && CardNames(list).Length > 0);
            var card = Cards(list).Single();
            Assert.Equal("Ann", Field<TextBox>(card, "txtName").Text);
            Assert.Equal("555-0100", Field<TextBox>(card, "TelephoneBox").Text);
            var tasks = Field<DataGridView>(card, "clientGrid");
            Assert.Equal(new[] { "Send offer", "Call back" }, tasks.Rows.Cast<DataGridViewRow>().Select(r => ((TaskConfig)r.DataBoundItem).TaskContent));
        }
    }

    // A click on a toolbar item as its toolbar reports it (ItemClicked; Mono's PerformClick raises only the item's Click).
    static void Click(ToolStripItem item) => typeof(ToolStrip).GetMethod("OnItemClicked", Own).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });

    // A client card's details button opens the client editor window (ClientInFoAdvancedEdit) on the card's client; a
    // phone changed there and confirmed is stored, and the card shows it.
    [Fact]
    public void ClientCardDetailsEditorStoresTheEditedClient()
    {
        NewStore();
        Global.UserID = "op1";
        Store(new SourceInFo { ID = "web", Title = "Web", Status = true }, new CategoryInFo { ID = "vip", Title = "VIP", Status = true },
            new ClientInFo { ID = "c1", Code = "K1", Name = "Ann", Phone = "555-0100", PersonInChargeName = "op", SourceID = "web", CategoryID = "vip" });
        using (var form = Open("CRM.Manage.UC.UCClientInFoAdvancedManage", out var list))
        {
            var worker = Field<System.ComponentModel.BackgroundWorker>(list, "loadWorker");
            Pump(() => !worker.IsBusy && CardNames(list).Length > 0);
            var card = Cards(list).Single();
            string shown = null;
            Dialogs.OnOpen<CRM.Manage.ClientInFoAdvancedEdit>(editor =>
            {
                var edit = Field<Control>(editor, "clientEdit");
                var phone = Field<TextBox>(edit, "txtPhone");
                shown = Field<TextBox>(edit, "txtName").Text + " " + phone.Text;
                phone.Text = "555-0199";
                Field<Button>(editor, "saveButton").PerformClick();
            });
            Click(Field<ToolStripButton>(card, "detailButton"));
            Assert.Equal("Ann 555-0100", shown);
            var stored = CacheDataMange.ClientInFoManageModel.GetByID("c1");
            Assert.Equal("555-0199", stored.Phone);
            Assert.Equal("op1", stored.UpdateUserID);
            Assert.Equal("555-0199", Field<TextBox>(card, "TelephoneBox").Text);
        }
    }

    // The advanced list's single-client window (SingleClientInFoManage) opens on the page's first client and steps
    // through the list's clients, those of the page read and, past them, the next from the store. (The toolbar button
    // that opens it is told apart by a hidden name: the test runs the command the button selects.)
    [Fact]
    public void SingleClientWindowStepsThroughTheListsClients()
    {
        NewStore();
        Store(Enumerable.Range(1, 12).Select(i => (CRMEntityBase)new ClientInFo { ID = "c" + i, Name = "Client " + i, PersonInChargeName = "op" }).ToArray());
        using (var form = Open("CRM.Manage.UC.UCClientInFoAdvancedManage", out var list))
        {
            var worker = Field<System.ComponentModel.BackgroundWorker>(list, "loadWorker");
            Pump(() => !worker.IsBusy && CardNames(list).Length > 0);
            var shown = new System.Collections.Generic.List<string>();
            bool lastNext = true;
            Dialogs.OnOpen<CRM.Manage.SingleClientInFoManage>(window =>
            {
                var edit = Field<Control>(window, "clientEdit");
                var next = Field<Button>(window, "nextButton");
                shown.Add(Field<TextBox>(edit, "txtName").Text);
                for (int i = 0; i < 11; i++) { next.PerformClick(); shown.Add(Field<TextBox>(edit, "txtName").Text); }
                lastNext = next.Enabled;
                window.Close();
            });
            list.GetType().GetMethod("LoadClientInFoPage", Own).Invoke(list, null);
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "Client " + i), shown);
            Assert.False(lastNext);
        }
    }

    // The client-recovery screen (CRMMain adds it for administrators) lists the records of the recovery list, a row
    // number each. Recovering one goes through a toolbar item whose name is a hidden string, so it does not work here.
    [Fact]
    public void RecoveryScreenListsTheRecoveryRecords()
    {
        NewStore();
        Store(new RecoveryClientInFo { ID = "r1", Name = "Ann", Phone = "1" }, new RecoveryClientInFo { ID = "r2", Name = "Bob", Phone = "2" });
        using (var form = Open("CRM.Manage.UC.UCRecoveryClientInFoManage", out var screen))
        {
            Application.DoEvents();
            var grid = Field<DataGridView>(screen, "recoveryClientGrid");
            var shown = grid.Rows.Cast<DataGridViewRow>().Select(r => (RecoveryClientInFo)r.DataBoundItem).ToList();
            Assert.Equal(new[] { "Ann", "Bob" }, shown.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal(new[] { 1, 2 }, shown.Select(c => c.PageIndex));
            Assert.Equal(2, Field<UCPagingTools>(screen, "pagingTools").PagingParam.RowTotal);
        }
    }

    static Form OpenCard(string code)
    {
        API.ShowClientInFo(new ClientInFoParam { ClientCode = code, ClientName = "card" });
        var form = Application.OpenForms.Cast<Form>().Last();
        Application.DoEvents();
        return form;
    }

    static UCClientInFoMainPage Page(Form form) => form.Controls.OfType<UCClientInFoMainPage>().Single();

    static DataGridView Select(UCClientInFoMainPage page, string tab, string view)
    {
        var tabs = Field<TabControl>(page, "tabControl");
        tabs.SelectedTab = Field<TabPage>(page, tab);
        Application.DoEvents();
        var grid = Field<Control>(page, view);
        return (DataGridView)grid.GetType().GetField("Grid", Own).GetValue(grid);
    }

    // The client card opened for a stored client (as the chat window opens it) shows the client in its editor; a name
    // changed there and saved is stored (the editor needs the client's source and category among the stored ones).
    [Fact]
    public void ClientCardShowsAStoredClientAndSavesItsEdits()
    {
        NewStore();
        Global.UserID = "op1";
        Store(new SourceInFo { ID = "web", Title = "Web", Status = true }, new CategoryInFo { ID = "vip", Title = "VIP", Status = true },
            new ClientInFo { ID = "c1", Code = "K1", Name = "Ann", Phone = "555-0100", SourceID = "web", CategoryID = "vip" });
        using (var form = OpenCard("K1"))
        {
            var editor = Field<Control>(Page(form), "clientInfoEdit");
            var name = Field<TextBox>(editor, "txtName");
            Assert.Equal("Ann", name.Text);
            Assert.Equal("555-0100", Field<TextBox>(editor, "txtPhone").Text);
            name.Text = "Ann Lee";
            Field<Button>(Page(form), "saveButton").PerformClick();
            var stored = CacheDataMange.ClientInFoManageModel.GetByID("c1");
            Assert.Equal("Ann Lee", stored.Name);
            Assert.Equal("op1", stored.UpdateUserID);
        }
    }

    // The client card opened for a visitor who is no stored client (as the chat window opens it) starts a new client
    // from the visitor's name and phone, in the operator's charge, in the first enabled category (as the category editor
    // stores one); saved, it is stored as a new client the operator made, its code its ID. (The category list's value
    // member is a hidden string: the category's ID is not what is stored.)
    [Fact]
    public void ClientCardStoresANewClientFromTheVisitor()
    {
        NewStore();
        Global.UserID = "op1";
        Global.UserName = "Op One";
        Store(new SourceInFo { ID = "web", Title = "Web", Status = true }, new CategoryInFo { ID = "vip", Title = "VIP", Status = true, ProhibitUser = "" });
        API.ShowClientInFo(new ClientInFoParam { ClientCode = "V9", ClientName = "Visitor", PhoneNumber = "555-0177" });
        using (var form = Application.OpenForms.Cast<Form>().Last())
        {
            Application.DoEvents();
            var editor = Field<Control>(Page(form), "clientInfoEdit");
            Assert.Equal("Visitor", Field<TextBox>(editor, "txtName").Text);
            Field<Button>(Page(form), "saveButton").PerformClick();
            var stored = CacheDataMange.ClientInFoManageModel.Get().Single();
            Assert.Equal(new[] { "Visitor", "555-0177", "Op One", "op1", stored.ID }, new[] { stored.Name, stored.Phone, stored.PersonInChargeName, stored.CreateUserID, stored.Code });
        }
    }

    // The card's task tab lists the client's tasks.
    [Fact]
    public void ClientCardTaskTabListsTheClientsTasks()
    {
        NewStore();
        Store(new ClientInFo { ID = "c1", Code = "K1", Name = "Ann" },
            new TaskConfig { ID = "t1", ClientName = "Ann", TaskContent = "Call back" }, new TaskConfig { ID = "t2", ClientName = "Bob", TaskContent = "Visit" });
        using (var form = OpenCard("K1"))
        {
            var grid = Select(Page(form), "taskTab", "taskInfoView");
            Assert.Equal(new[] { "Call back" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((TaskConfig)r.DataBoundItem).TaskContent));
        }
    }

    // The card's extend tab lists the client's extend-item values.
    [Fact]
    public void ClientCardExtendTabListsTheClientsExtendItems()
    {
        NewStore();
        Store(new ClientInFo { ID = "c1", Code = "K1", Name = "Ann" },
            new ExtendItemInFo { ID = "x1", RelationCode = "c1", ItemValue = "VIP" }, new ExtendItemInFo { ID = "x2", RelationCode = "c2", ItemValue = "Other" });
        using (var form = OpenCard("K1"))
        {
            var grid = Select(Page(form), "extendTab", "extendItemView");
            Assert.Equal(new[] { "VIP" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((ExtendItemInFo)r.DataBoundItem).ItemValue));
        }
    }

    // The card's attachment tab lists the client's files.
    [Fact]
    public void ClientCardAttachmentTabListsTheClientsFiles()
    {
        NewStore();
        Store(new ClientInFo { ID = "c1", Code = "K1", Name = "Ann" },
            new MediaFileConfig { ID = "m1", DataCode = "c1", DataCategory = MediaFileConfigType.ClientInFo, FileName = "offer.pdf" },
            new MediaFileConfig { ID = "m2", DataCode = "c1", DataCategory = MediaFileConfigType.TaskConfig, FileName = "task.pdf" });
        using (var form = OpenCard("K1"))
        {
            var grid = Select(Page(form), "logTab", "appendixView");
            Assert.Equal(new[] { "offer.pdf" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((MediaFileConfig)r.DataBoundItem).FileName));
        }
    }
}
