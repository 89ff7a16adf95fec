using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CRM;
using CRM.Manage;
using CRM.Manage.DataManage;
using CRM.Manage.UC;
using CRM.Models;
using Xunit;

// The CRM's task screens (the task page and the advanced task page of CRMMain, the operator's own tasks, a task's
// attachments), on a CRM store of the test's own.
public class crmDTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void NewStore() => SQLiteCRMDbContext.DataBaseFile = Path.Combine(Path.GetTempPath(), "crm-" + Guid.NewGuid().ToString("N"), "CRM.db");

    static void Pump(int times)
    {
        for (int i = 0; i < times; i++) { Application.DoEvents(); Thread.Sleep(20); }
    }

    // The task editor's attachments button opens the task's attachments: files added (the picked file handed to the
    // add, as the file dialog does) are stored as the task's and listed, the one removed is deleted; once the window
    // closes the editor counts the task's files on its button.
    [Fact]
    public void TaskEditorAttachmentsAddAndRemoveTheTasksFiles()
    {
        NewStore();
        var task = new TaskConfig { ID = "t1", ClientID = "c1", ClientName = "Ann", TaskContent = "Call back", PlanTime = DateTime.Now };
        using (var db = new SQLiteCRMDbContext()) { db.TaskConfigModel.Add(task); db.SaveChanges(); }
        string[] listed = null;
        Dialogs.OnOpen<MediaFileView>(view =>
        {
            var add = typeof(MediaFileView).GetMethod("AddFile", Own, null, new[] { typeof(string) }, null);
            add.Invoke(view, new object[] { "/tmp/photo.jpg" });
            add.Invoke(view, new object[] { "/tmp/voice.amr" });
            var list = view.Controls.OfType<ListBox>().Single();
            listed = list.Items.Cast<MediaFileConfig>().Select(f => f.FileName).ToArray();
            list.SelectedIndex = 1;
            view.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Remove").PerformClick();
            view.Close();
        });
        using (ErrorBoxes.StartTimer())
        using (var editor = new TaskConfigEdit(task))
        {
            editor.Show();
            var button = Field<Button>(editor, "ActionButton");
            button.PerformClick();
            Assert.Equal(new[] { "/tmp/photo.jpg", "/tmp/voice.amr" }, listed);
            Assert.True(button.Enabled);
            Assert.StartsWith("附件 1", button.Text);
        }
        using (var db = new SQLiteCRMDbContext())
        {
            var file = db.MediaFileConfigModel.Get().Single();
            Assert.Equal(new object[] { "/tmp/photo.jpg", "t1", MediaFileConfigType.TaskConfig }, new object[] { file.FileName, file.TaskConfigID, file.DataCategory });
        }
    }

    // Opens CRMMain with one permitted function, the page of type T (its toolbar shows the first one at once), and
    // runs the action on the page once it is shown.
    static void OnPage<T>(Action<T> act) where T : UCEditBase
    {
        SolteTro.LR.PublicData.Instance.fonts = "";
        Global.UserID = "op1";
        Global.IsAdmin = false;
        FuncPermissionConfigManage.FuncConfigs = new List<FuncConfig> { new FuncConfig { Code = "f1", Name = "Tasks", FuncNamespace = typeof(T).FullName, Status = true, Comment = "" } };
        try
        {
            using (ErrorBoxes.StartTimer())
            using (var main = new CRMMain())
            {
                main.Show();
                T page = null;
                for (int i = 0; i < 100 && (page = Field<Panel>(main, "ContentPanel").Controls.OfType<T>().FirstOrDefault()) == null; i++) Pump(1);
                act(page);
            }
        }
        finally { FuncPermissionConfigManage.FuncConfigs = new List<FuncConfig>(); }
    }

    static void StoreTypes()
    {
        using (var db = new SQLiteCRMDbContext())
        {
            db.TaskDoTypeInFoModel.Add(new TaskDoTypeInFo { ID = "call", Title = "Call back", TaskTypeStatus = true });
            db.TaskDoTypeInFoModel.Add(new TaskDoTypeInFo { ID = "visit", Title = "Visit", TaskTypeStatus = true });
            db.TaskConfigModel.Add(new TaskConfig { ID = "t1", ClientName = "Ann", DoUserID = "op1", PlanTime = DateTime.Now });
            db.SaveChanges();
        }
    }

    // The task page, opened from CRMMain's toolbar by its type name, offers the stored task types after the "all"
    // entry (no id) in its type filter. (Its task query is made of hidden strings: the list stays empty.)
    [Fact]
    public void TaskPageFiltersByTheStoredTaskTypes()
    {
        NewStore();
        StoreTypes();
        OnPage<UCTaskConfigManage>(page =>
        {
            var types = Field<ComboBox>(page, "StatusComboBox");
            Assert.Equal(new[] { "", "call", "visit" }, types.Items.Cast<TaskDoTypeInFo>().Select(t => t.ID));
        });
    }

    // The task page's overdue button shows the operator's own tasks window, and a second press brings back the same
    // window instead of opening another. (Its reload query is made of hidden strings: the list stays empty.)
    [Fact]
    public void TaskPageOverdueButtonShowsOneOwnTasksWindow()
    {
        NewStore();
        StoreTypes();
        OnPage<UCTaskConfigManage>(page =>
        {
            var click = typeof(UCTaskConfigManage).GetMethod("OnToolbarItemClicked", Own);
            var overdue = new ToolStripItemClickedEventArgs(new ToolStripButton { Name = "Query_Menu1" });
            click.Invoke(page, new object[] { null, overdue });
            var first = Application.OpenForms.OfType<UserTaskInFo>().Single();
            click.Invoke(page, new object[] { null, overdue });
            Assert.Same(first, Application.OpenForms.OfType<UserTaskInFo>().Single());
            Assert.True(first.Visible);
            first.Close();
        });
    }

    // The advanced task page, opened from CRMMain's toolbar by its type name, offers the stored task types in its
    // type filter and, to an operator who is no administrator, only the operator (checked, locked) as assignee. (Its
    // list, calendar and filter buttons' queries are made of hidden strings: they stay empty.)
    [Fact]
    public void AdvancedTaskPageFiltersByTheStoredTypesAndTheOperator()
    {
        NewStore();
        StoreTypes();
        OnPage<UCTaskInFoAdvancedManage>(page =>
        {
            var types = Field<CheckedListBox>(page, "TaskTypeCheckList");
            Assert.Equal(new[] { "call", "visit" }, types.Items.Cast<TaskDoTypeInFo>().Select(t => t.ID));
            var assignees = Field<CheckedListBox>(page, "AssigneeCheckedList");
            Assert.Equal(new object[] { "op1" }, assignees.CheckedItems.Cast<object>());
            Assert.Equal(1, assignees.Items.Count);
            Assert.False(assignees.Enabled);
        });
    }

    // The task window as the task page fills it (its query and order, then the row number of the page's current task
    // before the load) lists the tasks its query selects in its order, selects that task, and says when it has been
    // closed. (The page's own query is made of hidden strings, so
    // from the page the load fails.)
    [Fact]
    public void TaskWindowSelectsThePagesCurrentTask()
    {
        NewStore();
        using (var db = new SQLiteCRMDbContext())
        {
            db.TaskConfigModel.Add(new TaskConfig { ID = "t1", ClientName = "Ann", PlanTime = new DateTime(2024, 5, 2) });
            db.TaskConfigModel.Add(new TaskConfig { ID = "t2", ClientName = "Ann", PlanTime = new DateTime(2024, 5, 1) });
            db.TaskConfigModel.Add(new TaskConfig { ID = "t3", ClientName = "Ann", PlanTime = new DateTime(2024, 5, 3) });
            db.TaskConfigModel.Add(new TaskConfig { ID = "t4", ClientName = "Bob", PlanTime = new DateTime(2024, 5, 1) });
            db.SaveChanges();
        }
        var window = CRM.Common.API.OpenDoTaskManage();
        window.Show();
        window.DefaultSql = "ClientName='Ann'";
        window.DefaultOrderBy = "PlanTime";
        window.TaskIndex = 2;
        window.LoadData();
        var grid = window.Controls.OfType<DataGridView>().Single();
        Assert.Equal(new[] { "t2", "t1", "t3" }, ((System.Collections.Generic.List<TaskConfig>)grid.DataSource).Select(t => t.ID));
        Assert.Equal("t1", ((TaskConfig)grid.CurrentRow.DataBoundItem).ID);
        Assert.False(window.IsClose);
        window.Close();
        Assert.True(window.IsClose);
    }
}
