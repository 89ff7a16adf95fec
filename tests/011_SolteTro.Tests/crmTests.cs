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
}
