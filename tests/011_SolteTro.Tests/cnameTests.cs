using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// The customer-name dialog (ChangeCname) as the main window opens it for the selected visitor (MainFrm.26): the name
// and note edited in it go into the request the window queues. Column names are hidden strings (markers).
public class cnameTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static object Field(object o, string name) => o.GetType().GetField(name, Own).GetValue(o);

    [Fact]
    public void TheEditedNameAndNoteGoIntoTheQueuedRequest()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (int id in new[] { 16186, 16200, 16536, 16372, 16918, 17998 })
            if (!chats.Columns.Contains("[str:" + id + "]")) chats.Columns.Add("[str:" + id + "]", typeof(string));
        var row = chats.NewChattbRow();
        row.sessionid = "cname1";
        row["[str:16186]"] = "Ann";
        row["[str:16200]"] = "first visit";
        row["[str:16372]"] = "c42";
        chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "cname1";
        string shownName = null;
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm") f.Close();
                if (!(f is ChangeCname dialog) || shownName != null) continue;
                shownName = dialog.textBox1.Text;
                dialog.textBox1.Text = "Bob";
                dialog.textBox2.Text = "called back";
                ((Button)Field(dialog, "btnOK")).PerformClick();
            }
        };
        Application.Idle += idle;
        try
        {
            using (var m = new MainFrm())
            {
                typeof(MainFrm).GetMethod("SubmitFansInfo", Own).Invoke(m, new object[] { null, EventArgs.Empty });
                Assert.Equal("Ann", shownName);
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("cname1", Field(request, "sid"));
                Assert.Equal(new[] { "Bob", "called back", "c42" }, (string[])Field(request, "otherdata"));
            }
        }
        finally
        {
            Application.Idle -= idle;
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }
}
