using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CRM;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Models;
using Xunit;

// The CRM's lookup-list editors, on a CRM store of the test's own.
public class crmTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static string[] Titles() => CacheDataMange.SourceInFoManageModel.Get().Select(s => s.Title).OrderBy(t => t).ToArray();

    // The sources editor lists the stored sources; a source typed in and added is stored with its creator (a quote
    // in its name made full-width); a source no client uses is deleted, one a client uses is kept with a message.
    [Fact]
    public void SourcesEditorAddsAndDeletesStoredSources()
    {
        SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");
        Global.UserID = "op1";
        CacheDataMange.SourceInFoManageModel.Save(new SourceInFo { ID = "web", Title = "Web", Comment = "Site visitors", Status = true }, DataOperationType.Create);
        CacheDataMange.ClientInFoManageModel.Save(new ClientInFo { ID = "c1", Name = "Ann", SourceID = "web" }, DataOperationType.Create);
        string shown = null;
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is SourceManage)).ToList()) { shown = f.Text + f.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t.Length > 0); f.Close(); }
        };
        Application.Idle += idle;
        try
        {
            using (var form = new SourceManage())
            {
                form.Show();
                var tree = Field<TreeView>(form, "tvMenu");
                Assert.Equal(new[] { "Web" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                Field<TextBox>(form, "txtCName").Text = "Hot'line";
                Field<TextBox>(form, "txtCComment").Text = "Calls to the hotline";
                var click = typeof(SourceManage).GetMethod("menuStripTreeView_ItemClicked", Own);
                click.Invoke(form, new object[] { null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, "toolStripAdd")) });
                Assert.Equal(new[] { "Hot‘line", "Web" }, Titles());
                var added = CacheDataMange.SourceInFoManageModel.Get().Single(s => s.ID != "web");
                Assert.Equal("op1", added.CreateUserID);
                Assert.True(added.Status);
                Assert.Equal(2, tree.Nodes.Count);

                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Web");
                click.Invoke(form, new object[] { null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, "toolStripDelete")) });
                Assert.Contains("Web", Titles());
                Assert.NotNull(shown);

                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Hot‘line");
                click.Invoke(form, new object[] { null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, "toolStripDelete")) });
                Assert.Equal(new[] { "Web" }, Titles());
                Assert.Equal(new[] { "Web" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
        finally { Application.Idle -= idle; }
    }

    static void Click(Form form, string item) => form.GetType().GetMethod("OnToolStripItemClicked", Own)
        .Invoke(form, new object[] { null, new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, item)) });

    // The categories editor: a stored category edited (name, comment, colour) and saved is written back with the
    // editing operator (the save's success check compares with a hidden string, so it reports a failure: closed
    // here); exporting writes the tree to a backup file, and a form importing that file shows its category as a
    // new one to create (icon 6) beside the stored ones. Adding a category needs a hidden id format.
    [Fact]
    public void CategoriesEditorSavesAnEditedCategoryAndExportsAndImportsThem()
    {
        SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");
        string backup = Path.Combine(Path.GetDirectoryName(SQLiteCRMDbContext.DataBaseFile), "all.db");
        Global.UserID = "op1";
        Global.UserName = "Operator";
        CacheDataMange.CategoryInFoManageModel.Save(new CategoryInFo { ID = "vip", Title = "Gold", Status = true }, DataOperationType.Create);
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is CategoryManage)).ToList()) f.Close();
        };
        Application.Idle += idle;
        CRM.Common.FileManage.DialogFile = backup;
        try
        {
            using (var form = new CategoryManage())
            {
                form.Show();
                var tree = Field<TreeView>(form, "CategoryTree");
                Assert.Equal("Gold", tree.SelectedNode.Text);
                Field<TextBox>(form, "NameTextBox").Text = "VIP";
                Field<TextBox>(form, "CodeTextBox").Text = "Best clients";
                Field<Label>(form, "HeaderLabel").Tag = "#FF0000";
                Click(form, "RightToolButton");
                var saved = CacheDataMange.CategoryInFoManageModel.Get().Single();
                Assert.Equal("VIP", saved.Title);
                Assert.Equal("Best clients", saved.Comment);
                Assert.Equal("#FF0000", saved.ColorValue);
                Assert.Equal("op1", saved.CreateUserID);
                Assert.Equal("VIP", tree.Nodes[0].Text);

                Click(form, "saveButton");
                Assert.Contains("VIP", File.ReadAllText(backup));
            }
            CacheDataMange.CategoryInFoManageModel.Save(CacheDataMange.CategoryInFoManageModel.Get().Single(), DataOperationType.Delete);
            CacheDataMange.CategoryInFoManageModel.Save(new CategoryInFo { ID = "other", Title = "Old", Status = true }, DataOperationType.Create);
            using (var form = new CategoryManage())
            {
                form.Show();
                Click(form, "ToolButton6");
                var nodes = Field<TreeView>(form, "CategoryTree").Nodes.Cast<TreeNode>().ToList();
                Assert.Equal(new[] { "Old", "VIP" }, nodes.Select(n => n.Text));
                Assert.Equal(6, nodes[1].ImageIndex);
            }
        }
        finally
        {
            Application.Idle -= idle;
            CRM.Common.FileManage.DialogFile = null;
        }
    }

    // The task-handling types editor: a type added, named and saved with the save-all button is stored (voucher
    // flag, kind, creator) and the tree is read again from the store; exporting writes the types to a backup
    // file, which another form imports as a new type (icon 6) only where its id is not shown already.
    [Fact]
    public void TaskTypesEditorSavesAnAddedTypeAndExportsAndImportsThem()
    {
        SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");
        string backup = Path.Combine(Path.GetDirectoryName(SQLiteCRMDbContext.DataBaseFile), "types.db");
        Global.UserID = "op1";
        Global.UserName = "Operator";
        CacheDataMange.TaskDoTypeInFoManageModel.Save(new TaskDoTypeInFo { ID = "call", Title = "Call back", TaskTypeStatus = true, CreateTime = DateTime.Now.AddDays(-1) }, DataOperationType.Create);
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is TaskDoTypeManage)).ToList()) f.Close();
        };
        Application.Idle += idle;
        CRM.Common.FileManage.DialogFile = backup;
        MethodInfo click = typeof(TaskDoTypeManage).GetMethod("OnToolStripItemClicked", Own);
        try
        {
            using (var form = new TaskDoTypeManage())
            {
                form.Show();
                var tree = Field<TreeView>(form, "taskTree");
                Assert.Equal(new[] { "Call back" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "addButton").Name });
                Assert.Equal(3, tree.SelectedNode.ImageIndex);
                Field<TextBox>(form, "DescriptionTextBox").Text = "Visit";
                Field<CheckBox>(form, "StatusCheckBox").Checked = true;
                Field<ComboBox>(form, "KindComboBox").SelectedIndex = 2;
                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "closeButton").Name });
                var added = CacheDataMange.TaskDoTypeInFoManageModel.Get().Single(t => t.ID != "call");
                Assert.Equal("Visit", added.Title);
                Assert.True(added.IsVoucher);
                Assert.Equal(2, added.TaskTypeVoucherType);
                Assert.Equal("op1", added.CreateUserID);
                Assert.Equal(new[] { "Call back", "Visit" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { 1, 1 }, tree.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));

                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "saveButton2").Name });
                Assert.Contains("Visit", File.ReadAllText(backup));
            }
            CacheDataMange.TaskDoTypeInFoManageModel.Save(CacheDataMange.TaskDoTypeInFoManageModel.Get().Single(t => t.ID != "call"), DataOperationType.Delete);
            using (var form = new TaskDoTypeManage())
            {
                form.Show();
                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "refreshButton").Name });
                var nodes = Field<TreeView>(form, "taskTree").Nodes.Cast<TreeNode>().ToList();
                Assert.Equal(new[] { "Call back", "Visit" }, nodes.Select(n => n.Text));
                Assert.Equal(6, nodes[1].ImageIndex);
            }
        }
        finally
        {
            Application.Idle -= idle;
            CRM.Common.FileManage.DialogFile = null;
        }
    }

    // The client labels editor lists the stored labels in their order; a label edited (title, comment, order,
    // colour, disabled) and saved with the save-all button is written back (the save compares its result with a
    // text the store does not answer, so it reports a failure: closed here); the export holds the tree, and a
    // form importing it shows a label whose id it lacks as a new one to create (icon 6).
    [Fact]
    public void LabelsEditorSavesAnEditedLabelAndExportsAndImportsThem()
    {
        SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");
        string backup = Path.Combine(Path.GetDirectoryName(SQLiteCRMDbContext.DataBaseFile), "labels.xmlb");
        CacheDataMange.ClientLabelConfigManageModel.Save(new ClientLabelConfig { ID = "b", Title = "Cold", NumberValue = 2, Status = true }, DataOperationType.Create);
        CacheDataMange.ClientLabelConfigManageModel.Save(new ClientLabelConfig { ID = "a", Title = "Warm", NumberValue = 1, Status = true }, DataOperationType.Create);
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is ClientLabelConfigManage)).ToList()) f.Close();
        };
        Application.Idle += idle;
        CRM.Common.FileManage.DialogFile = backup;
        MethodInfo click = typeof(ClientLabelConfigManage).GetMethod("OnToolStripItemClicked", Own);
        try
        {
            using (var form = new ClientLabelConfigManage())
            {
                form.Show();
                var tree = Field<TreeView>(form, "ConfigTree");
                Assert.Equal(new[] { "Warm", "Cold" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Field<TextBox>(form, "ValueTextBox").Text = "Hot";
                Field<TextBox>(form, "NameTextBox").Text = "Ready to buy";
                Field<NumericUpDown>(form, "OrderUpDown").Value = 5;
                Field<Label>(form, "StatusLabel").Tag = "#00FF00";
                Field<RadioButton>(form, "DisabledRadio").Checked = true;
                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "actionButton4").Name });
                var saved = CacheDataMange.ClientLabelConfigManageModel.GetByID("a");
                Assert.Equal("Hot", saved.Title);
                Assert.Equal("Ready to buy", saved.Comment);
                Assert.Equal(5, saved.NumberValue);
                Assert.Equal("#00FF00", saved.ColorValue);
                Assert.False(saved.Status);

                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "editButton").Name });
                Assert.Contains("Ready to buy", File.ReadAllText(backup));
            }
            CacheDataMange.ClientLabelConfigManageModel.Save(new ClientLabelConfig { ID = "a" }, DataOperationType.Delete);
            using (var form = new ClientLabelConfigManage())
            {
                form.Show();
                click.Invoke(form, new object[] { Field<ToolStripItem>(form, "actionButton3").Name });
                var nodes = Field<TreeView>(form, "ConfigTree").Nodes.Cast<TreeNode>().ToList();
                Assert.Equal(new[] { "Cold", "Hot" }, nodes.Select(n => n.Text));
                Assert.Equal(6, nodes[1].ImageIndex);
            }
        }
        finally
        {
            Application.Idle -= idle;
            CRM.Common.FileManage.DialogFile = null;
        }
    }
}
