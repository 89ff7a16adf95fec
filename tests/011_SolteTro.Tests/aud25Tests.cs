using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CRM;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Models;
using Xunit;

// The audit's jobs of the CRM that no other test takes (the CRM main window's toolbar, the extend-items editor and its
// backup, the sources' export, the advanced settings' recovery groups), on a CRM store and server of the test's own.
public class aud25Tests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void NewStore() => SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");

    // The extend-items editor the contact list opens (for contacts) lists the contacts' items only; a new item named
    // in the editor and saved with the save-all button is stored with that name, as a contact item of the operator.
    // (The save compares its result with a hidden string, so it reports a failure: the box is closed here.)
    [Fact]
    public void ExtendItemsEditorStoresANewNamedItem()
    {
        NewStore();
        Global.UserID = "op1";
        Global.UserName = "Operator";
        CacheDataMange.ExtendItemConfigManageModel.Save(new ExtendItemConfig { ID = "bd", ConfigTitle = "Birthday", ExtendItemDataType = ExtendDataType.Contact }, DataOperationType.Create);
        CacheDataMange.ExtendItemConfigManageModel.Save(new ExtendItemConfig { ID = "src", ConfigTitle = "Source", ExtendItemDataType = ExtendDataType.Client }, DataOperationType.Create);
        using (ErrorBoxes.StartTimer())
        using (var form = new ExtendItemConfigManage(ExtendDataType.Contact))
        {
            form.Show();
            var tree = Field<TreeView>(form, "ItemTree");
            Assert.Equal(new[] { "Birthday" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Field<ToolStripButton>(form, "toolButton1").PerformClick();
            Assert.Equal(2, tree.Nodes.Count);
            Field<TextBox>(form, "DisplayNameTextBox").Text = "Hobby";
            Field<TextBox>(form, "CodeTextBox").Text = "none";
            Field<ToolStripButton>(form, "SaveButton").PerformClick();
            var added = CacheDataMange.ExtendItemConfigManageModel.Get().Single(c => c.ID != "bd" && c.ID != "src");
            Assert.Equal("Hobby", added.ConfigTitle);
            Assert.Equal("none", added.DefaultContent);
            Assert.Equal(ExtendDataType.Contact, added.ExtendItemDataType);
            Assert.Equal("op1", added.CreateUserId);
            Assert.Equal(new[] { "Birthday", "Hobby" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }

    // The CRM main window (opened as MainForm2 opened it) builds its toolbar from the functions switched on and open to
    // the signed-in operator, in their order, and opens the first one's page by its type name; a click on another
    // button shows that function's page and name, and checks that button alone.
    [Fact]
    public void MainWindowToolbarOpensThePermittedFunctionsPages()
    {
        NewStore();
        Global.UserID = "op1";
        Global.IsAdmin = false;
        SolteTro.LR.PublicData.Instance.fonts = SolteTro.LR.PublicData.Instance.fonts ?? "";
        var saved = FuncPermissionConfigManage.FuncConfigs;
        FuncPermissionConfigManage.FuncConfigs = new List<FuncConfig> {
            new FuncConfig { Code = "rec", Name = "Recovery", FuncNamespace = "CRM.Manage.UC.UCRecoveryClientInFoManage", Status = true, OrderNumber = 2, Comment = "" },
            new FuncConfig { Code = "theirs", Name = "Theirs", FuncNamespace = "CRM.Manage.UC.UCRecoveryClientInFoManage", Status = true, PermissionUserList = "op2", Comment = "" },
            new FuncConfig { Code = "off", Name = "Off", FuncNamespace = "CRM.Manage.UC.UCRecoveryClientInFoManage", Status = false, Comment = "" },
            new FuncConfig { Code = "list", Name = "Clients", FuncNamespace = "CRM.Manage.UC.UCClientInFoAdvancedManage", Status = true, OrderNumber = 1, PermissionUserList = "op3, op1", Comment = "" } };
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var main = new CRMMain())
            {
                main.Show();
                var strip = Field<ToolStrip>(main, "MainToolStrip");
                for (int i = 0; i < 200 && strip.Items.Count == 0; i++) { Application.DoEvents(); Thread.Sleep(20); }
                var buttons = strip.Items.OfType<ToolStripButton>().ToList();
                Assert.Equal(new[] { "Clients", "Recovery" }, buttons.Select(b => b.Text));
                var content = Field<Panel>(main, "ContentPanel");
                var action = Field<Button>(main, "ActionButton");
                var first = content.Controls.Cast<Control>().Single();
                Assert.Equal("UCClientInFoAdvancedManage", first.GetType().Name);
                Assert.Equal("Clients", action.Text);

                typeof(CRMMain).GetMethod("OnMainToolStripItemClicked", Own).Invoke(main, new object[] { strip, new ToolStripItemClickedEventArgs(buttons[1]) });
                Assert.Equal("UCRecoveryClientInFoManage", content.Controls.Cast<Control>().Single().GetType().Name);
                Assert.Equal("Recovery", action.Text);
                Assert.Equal(new[] { false, true }, buttons.Select(b => b.Checked));
                first.Dispose(); // the window keeps no page it leaves (not disposed: Mono's finalizers would fail at exit)
            }
        }
        finally { FuncPermissionConfigManage.FuncConfigs = saved; }
    }

    // The advanced settings' save posts the site's settings to the CRM server's recovery address (token and site in
    // it): recovery on, its days as typed (trimmed), sharing on, each under its setting's number; an operator
    // double-clicked in the operator list while a recovery group is chosen moves to the group's list, and the save
    // posts it as a member of that group (after the settings). (The groups and operators come from the server's lists
    // at hidden addresses: put in here as the load puts them; the load reports a failure.)
    [Fact]
    public void AdvancedSettingsSavePostsTheOperatorsPutInARecoveryGroup()
    {
        int port = new Random().Next(20000, 60000);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        string posted = null, query = null;
        var server = new Thread(() =>
        {
            try
            {
                var ctx = listener.GetContext();
                query = ctx.Request.Url.Query;
                posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                byte[] body = Encoding.UTF8.GetBytes("saved");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (HttpListenerException) { }
        }) { IsBackground = true };
        server.Start();
        Global.CRMToken = "tok";
        Global.SiteId = "site1";
        Global.RecoveryUserInfoUrl = "http://localhost:" + port + "/recovery?token={0}&site={1}";
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var form = new AdvancedSetting())
            {
                form.Show();
                var worker = Field<System.ComponentModel.BackgroundWorker>(form, "loadWorker");
                for (int i = 0; i < 200 && worker.IsBusy; i++) { Application.DoEvents(); Thread.Sleep(50); }
                var groups = Field<TreeView>(form, "userGroupTree");
                var operators = Field<TreeView>(form, "tvOList");
                var chosen = Field<TreeView>(form, "tvOListchosen");
                groups.Nodes.Add("g1", "Night shift");
                operators.Nodes.Add("op7", "op7");
                operators.Nodes.Add("op8", "op8");
                groups.SelectedNode = groups.Nodes["g1"];
                operators.SelectedNode = operators.Nodes["op7"];
                typeof(AdvancedSetting).GetMethod("OnAddSelectedClick", Own).Invoke(form, new object[] { operators, EventArgs.Empty });
                Assert.Equal(new[] { "op7" }, chosen.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "op8" }, operators.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Field<CheckBox>(form, "openRecoveryCheckBox").Checked = true;
                Field<TextBox>(form, "recoveryTimeTextBox").Text = " 30 ";
                Field<CheckBox>(form, "otherOptionCheckBox").Checked = true;
                typeof(AdvancedSetting).GetMethod("OnSaveClick", Own).Invoke(form, new object[] { null, EventArgs.Empty });
                for (int i = 0; i < 200 && posted == null; i++) { Application.DoEvents(); Thread.Sleep(50); }
            }
        }
        finally { listener.Stop(); }
        Assert.Equal("?token=tok&site=site1", query);
        var settings = new Newtonsoft.Json.JsonSerializer().Deserialize<List<SysConfig>>(new Newtonsoft.Json.JsonTextReader(new StringReader(posted)) { SupportMultipleContent = true });
        Assert.Equal("1", settings.Single(s => s.Name == ((int)ConfigType.openfunction).ToString()).Value);
        Assert.Equal("30", settings.Single(s => s.Name == ((int)ConfigType.recovertime).ToString()).Value);
        Assert.Equal("1", settings.Single(s => s.Name == ((int)ConfigType.OpenShare).ToString()).Value);
        var members = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RecoveryUserInfo>>(posted.Substring(posted.LastIndexOf("[{")));
        Assert.Equal(new[] { "op7 g1 Night shift" }, members.Select(m => m.UserID + " " + m.RecoveryUserID + " " + m.GroupName));
    }

    // The sources editor's export writes the stored sources, as a sources backup, to the file the user picks.
    [Fact]
    public void SourcesEditorExportsTheStoredSources()
    {
        NewStore();
        string backup = Path.Combine(Path.GetDirectoryName(SQLiteCRMDbContext.DataBaseFile), "sources.db");
        Directory.CreateDirectory(Path.GetDirectoryName(backup));
        CacheDataMange.SourceInFoManageModel.Save(new SourceInFo { ID = "web", Title = "Web", Status = true }, DataOperationType.Create);
        CacheDataMange.SourceInFoManageModel.Save(new SourceInFo { ID = "tel", Title = "Hotline", Status = false }, DataOperationType.Create);
        CRM.Common.FileManage.DialogFile = backup;
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var form = new SourceManage())
            {
                form.Show();
                typeof(SourceManage).GetMethod("menuStripTreeView_ItemClicked", Own)
                    .Invoke(form, new object[] { null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, "toolStripExport")) });
            }
        }
        finally { CRM.Common.FileManage.DialogFile = null; }
        var saved = Newtonsoft.Json.JsonConvert.DeserializeObject<CRM.Common.BakFileParam>(File.ReadAllText(backup));
        Assert.Equal(DataTableType.SourceInFo, saved.ImportType);
        var sources = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SourceInFo>>(saved.Param1);
        Assert.Equal(new[] { "Hotline", "Web" }, sources.Select(x => x.Title).OrderBy(t => t));
    }

    // The extend-items editor's backup: the export writes the listed items to the file the user picks, and a form
    // importing that file shows an item it does not list as a new one to create (icon 6).
    [Fact]
    public void ExtendItemsEditorExportsAndImportsItsItems()
    {
        NewStore();
        string backup = Path.Combine(Path.GetDirectoryName(SQLiteCRMDbContext.DataBaseFile), "items.xmlb");
        CacheDataMange.ExtendItemConfigManageModel.Save(new ExtendItemConfig { ID = "bd", ConfigTitle = "Birthday", ExtendItemDataType = ExtendDataType.Contact }, DataOperationType.Create);
        CRM.Common.FileManage.DialogFile = backup;
        try
        {
            using (ErrorBoxes.StartTimer())
            {
                using (var form = new ExtendItemConfigManage(ExtendDataType.Contact))
                {
                    form.Show();
                    Field<ToolStripButton>(form, "toolButton3").PerformClick();
                }
                Assert.Contains("Birthday", File.ReadAllText(backup));
                CacheDataMange.ExtendItemConfigManageModel.Save(new ExtendItemConfig { ID = "bd" }, DataOperationType.Delete);
                CacheDataMange.ExtendItemConfigManageModel.Save(new ExtendItemConfig { ID = "job", ConfigTitle = "Job", ExtendItemDataType = ExtendDataType.Contact }, DataOperationType.Create);
                using (var form = new ExtendItemConfigManage(ExtendDataType.Contact))
                {
                    form.Show();
                    Field<ToolStripButton>(form, "toolButton4").PerformClick();
                    var nodes = Field<TreeView>(form, "ItemTree").Nodes.Cast<TreeNode>().ToList();
                    Assert.Equal(new[] { "Job", "Birthday" }, nodes.Select(n => n.Text));
                    Assert.Equal(6, nodes[1].ImageIndex);
                }
            }
        }
        finally { CRM.Common.FileManage.DialogFile = null; }
    }
}
