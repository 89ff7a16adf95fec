using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.Properties;
using Xunit;

// The main window's menu handlers of MainFrm.24, .28 and .29, run as the menus call them: each opens its dialog, which
// the test answers once the message loop is idle, and the request the handler queues for the server is checked.
public class mfBTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static object Field(object o, string name) => o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, object sender = null) => o.GetType().GetMethod(name, Own).Invoke(o, new object[] { sender, EventArgs.Empty });


    // Builds the window; the malicious-visitor panel's error box that its construction may show (the panel's site list
    // is a hidden string, so it finds no site) is closed.
    static MainFrm NewMainFrm()
    {
        EventHandler close = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.Close();
        };
        Application.Idle += close;
        try { return new MainFrm(); }
        finally { Application.Idle -= close; }
    }

    // Answers the first open dialog of type T once the loop is idle.
    static EventHandler Answer<T>(Action<T> answer) where T : Form => (s, e) =>
    {
        foreach (T f in Application.OpenForms.OfType<T>().ToList()) answer(f);
    };

    // MainFrm.28: the colleague chosen for an internal chat (the signed-in operator is not offered) is queued.
    [Fact]
    public void InteriorChatQueuesTheChosenColleague()
    {
        var ops = PublicData.Instance.ods.Operatortb;
        Settings.Default.loginname = "mfB_me";
        ops.AddOperatortbRow("mfB_me", 1);
        ops.AddOperatortbRow("mfB_bob", 1);
        string[] offered = null;
        EventHandler idle = Answer<InteriorChatFrm>(f =>
        {
            offered = f.listBox1.Items.Cast<System.Data.DataRowView>().Select(r => (string)r["Operator"]).ToArray();
            f.listBox1.SelectedValue = "mfB_bob";
            f.DialogResult = DialogResult.OK;
        });
        Application.Idle += idle;
        try
        {
            using (var m = NewMainFrm())
            {
                Call(m, "OpenInteriorChatDialog");
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("[str:1081348]", Field(request, "cmd"));
                Assert.Equal("mfB_bob", Field(request, "otherdata"));
            }
            Assert.Contains("mfB_bob", offered);
            Assert.DoesNotContain("mfB_me", offered);
        }
        finally
        {
            Application.Idle -= idle;
            ops.FindByOperator("mfB_me").Delete();
            ops.FindByOperator("mfB_bob").Delete();
            ops.AcceptChanges();
        }
    }

    // MainFrm.24: the colleagues checked in the chat-list dialog are saved (between the hidden separator) for the site.
    [Fact]
    public void ChatListSavesTheCheckedColleaguesForTheSite()
    {
        string site = "mfB" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, site);
        Settings.Default.websiteid = site;
        Settings.Default.loginname = "me";
        Settings.Default.ChatlistNode_Show = "";
        PublicData.Instance.friends = "me|bob|ann";
        EventHandler idle = Answer<ChatListFrm>(f =>
        {
            f.checkedListBox1.SetItemChecked(f.checkedListBox1.Items.IndexOf("bob"), true);
            f.DialogResult = DialogResult.OK;
        });
        Application.Idle += idle;
        try
        {
            using (var m = NewMainFrm())
                Call(m, "OnChatListClicked");
            Assert.Equal("[str:40784]bob[str:40784]", Settings.Default.ChatlistNode_Show);
            Assert.True(File.Exists(Path.Combine(folder, "usersets.xml")));
        }
        finally
        {
            Application.Idle -= idle;
            Settings.Default.ChatlistNode_Show = "";
            PublicData.Instance.friends = null;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    // MainFrm.24: the selected visitor is marked as an attacker with the rule set in AttackFrm (by visitor id).
    [Fact]
    public void MarkingTheVisitorQueuesTheAttackRule()
    {
        var chats = PublicData.Instance.ods.Chattb;
        var row = chats.NewChattbRow();
        row.sessionid = "s1";
        chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "s1";
        EventHandler idle = Answer<AttackFrm>(f =>
        {
            ((TextBox)Field(f, "tbUrl")).Text = "http://example.invalid/";
            ((TextBox)Field(f, "tbAlert")).Text = "stop";
            ((Button)Field(f, "btnOK")).PerformClick();
        });
        Application.Idle += idle;
        try
        {
            using (var m = NewMainFrm())
            {
                Call(m, "OnRefreshTick");
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("s1", Field(request, "sid"));
                Assert.Equal(new[] { "1", "", "http://example.invalid/", "stop" }, (string[])Field(request, "otherdata"));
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

    // MainFrm.29: the tray's hide item toggles the window away and its restore item brings it back.
    [Fact]
    public void TrayItemsHideAndRestoreTheWindow()
    {
        using (var m = NewMainFrm())
        {
            m.Show();
            Call(m, "HideMainWindow");
            Assert.False(m.Visible);
            Call(m, "RestoreMainWindow");
            Assert.True(m.Visible);
            Assert.Equal(FormWindowState.Normal, m.WindowState);
        }
    }
}
