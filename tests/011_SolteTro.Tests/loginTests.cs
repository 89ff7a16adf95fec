using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using SolteTro.LR.Properties;
using Xunit;

// The sign-in area's dialogs as MainFrm opens them: the sign-in (LoginFrm_New), blocking a visitor (BlockGuestFrm) and
// handing a logging-out operator's chats over (TransferFrmForLogOut).
public class loginTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    static int boxes => ErrorBoxes.Boxes;
    static Timer BoxCloser() => ErrorBoxes.StartTimer();

    // The sign-in posts the typed operator name and password to the site's server; a server that answers with no
    // result (a local one stands for it) refuses: the dialog says so, stays open with its button enabled again, and
    // saves no password.
    [Fact]
    public void SignInPostsTheTypedNameAndPasswordAndShowsTheRefusal()
    {
        string url = "http://localhost:" + new Random().Next(20000, 40000) + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        string posted = null;
        listener.BeginGetContext(ar =>
        {
            HttpListenerContext ctx = listener.EndGetContext(ar);
            posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            ctx.Response.Close();
        }, null);
        PublicData.Instance.serverurl = url;
        Settings.Default.loginname = "op1";
        Settings.Default.save_pwd = false;
        Settings.Default.pwd = "";
        Timer closer = BoxCloser();
        try
        {
            using (var f = new LoginFrm_New())
            {
                f.Show();
                int done = 0;
                Field<BackgroundWorker>(f, "loginWorker").RunWorkerCompleted += (s, e) => done++;
                Field<ComboBox>(f, "AccountComboBox").Text = "abc12345";
                Field<TextBox>(f, "passwordTextBox").Text = "secret9";
                Field<Button>(f, "LoginButton").PerformClick();
                while (done == 0 && f.Visible) Application.DoEvents();
                Assert.Contains("name=\"UserName\"\r\n\r\nop1\r\n", posted);
                Assert.Contains("name=\"Password\"\r\n\r\nsecret9\r\n", posted);
                Assert.Equal(1, boxes);
                Assert.Equal(DialogResult.None, f.DialogResult);
                Assert.True(Field<Button>(f, "LoginButton").Enabled);
                Assert.Equal("", Settings.Default.pwd);
            }
        }
        finally
        {
            closer.Dispose();
            listener.Close();
            PublicData.Instance.serverurl = null;
        }
    }

    // Blocking a visitor: the dialog lists the guest chats not yet blocked, by visitor, and Block writes the chosen
    // chat's record page (its content) into the site's folder before opening it.
    [Fact]
    public void BlockWritesTheChosenGuestChatsRecordPage()
    {
        DataTable chats = PublicData.Instance.ods.Chattb;
        DataRow guest = chats.NewRow();
        guest["sessionid"] = "block-s1";
        guest["ChatFrom"] = "Guest";
        guest["IsBlock"] = 0;
        guest["blockBy"] = "agent";
        guest["visitor"] = "visitor-7";
        guest["content"] = "<p>hello from visitor-7</p>";
        DataRow agent = chats.NewRow();
        agent["sessionid"] = "block-s2";
        agent["ChatFrom"] = "Agent";
        agent["IsBlock"] = 0;
        agent["blockBy"] = "agent";
        agent["visitor"] = "visitor-8";
        chats.Rows.Add(guest);
        chats.Rows.Add(agent);
        Settings.Default.websiteid = "abc12345";
        PublicData.Instance.fonts = "f0|f1|f2|f3|f4|f5";
        string page = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + Application.ProductName + @"\abc12345\blacklists.html";
        try
        {
            using (var f = new BlockGuestFrm())
            {
                f.Show();
                ListBox list = Field<ListBox>(f, "lb_SessionList");
                Assert.Equal(new[] { "visitor-7" }, list.Items.Cast<object>().Select(list.GetItemText).ToArray());
                list.SelectedIndex = 0;
                Assert.True(Field<Button>(f, "Btn_Block").Enabled);
                // Opening the page needs the desktop's opener, which a test machine may lack.
                Record.Exception(() => Field<Button>(f, "Btn_Block").PerformClick());
                Assert.Contains("<p>hello from visitor-7</p>", File.ReadAllText(page));
            }
        }
        finally
        {
            chats.Rows.Remove(guest);
            chats.Rows.Remove(agent);
        }
    }

    // Handing a logging-out operator's chats over needs that operator: opened without one, the dialog reports the
    // failure as it loads and closes.
    [Fact]
    public void TransferWithoutTheLoggingOutOperatorReportsAndCloses()
    {
        Timer closer = BoxCloser();
        try
        {
            using (var f = new TransferFrmForLogOut("", "", null))
            {
                Assert.Equal(DialogResult.Cancel, f.ShowDialog());
                Assert.Equal(1, boxes);
            }
        }
        finally { closer.Dispose(); }
    }
}
