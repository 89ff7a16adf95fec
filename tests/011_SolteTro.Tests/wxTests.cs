using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeiXin;
using WeiXin.Config;
using WeiXin.Config.ConfigModel;
using WeiXin.Manager;
using SolteTro.LR;
using Xunit;

// The WeChat dialogs: those the history viewer (WeiXinHistoryMessageView, which nothing in the built program opens)
// opens, and the follower editor the main window opens. They are stand-ins written from their callers (their own
// screens are not in the repository), so each test plays the user's part in the dialog and checks what the caller does
// with what the dialog hands back. Keys and query text are hidden strings: markers "[str:id]".
public class wxTests
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
    static void Call(object o, string name) => o.GetType().GetMethod(name, Any, null, Type.EmptyTypes, null).Invoke(o, null);

    static WeiXinHistoryMessageView OpenView()
    {
        DataEntitysManage.WeiXinDataBaseFile = Path.Combine(Path.GetTempPath(), "wx" + Guid.NewGuid().ToString("N") + ".db");
        var view = new WeiXinHistoryMessageView();
        view.Show();
        return view;
    }

    // Answers the first open dialog of type T (its ticks run inside the dialog's modal loop) and closes it.
    static void Answer<T>(Action<T> answer) where T : Form
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (dialog == null) return;
            timer.Stop();
            DialogResult before = dialog.DialogResult;
            answer(dialog);
            if (dialog.DialogResult == before) dialog.Close();
        };
        timer.Start();
    }

    static void ClickToolButton(WeiXinHistoryMessageView view, string button)
    {
        // Mono's PerformClick does not raise the strip's ItemClicked, which a mouse click raises.
        var strip = Field<ToolStrip>(view, "MainToolStrip");
        typeof(ToolStrip).GetMethod("OnItemClicked", Any).Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(Field<ToolStripItem>(view, button)) });
    }

    // The filter button opens the filter dialog; the filter it hands back is shown above the grid when the query runs.
    [Fact]
    public void FilterDialogHandsItsFilterToTheQuery()
    {
        var view = OpenView();
        try
        {
            Answer<WeiXinHistoryFilterSet>(d => d.FilterParamSet["[str:547456]"] = "Zhang");
            ClickToolButton(view, "syncButton");
            Field<Button>(view, "QueryButton").PerformClick();
            Assert.Contains("Zhang", Field<Label>(view, "headerValueLabel").Text);
            Assert.False(Field<SplitContainer>(view, "bodySplitter").Panel1Collapsed);
        }
        finally { view.Close(); }
    }

    // The session-type button opens the session-type dialog once and keeps it; the tier limits it holds bound the
    // query's session clause: tier B lies between B's and A's client and user counts.
    [Fact]
    public void SessionTypeLimitsBoundTheQuerysSessionTier()
    {
        var view = OpenView();
        try
        {
            var opened = new List<WeiXinHistorySessionTypeSet>();
            Answer<WeiXinHistorySessionTypeSet>(d =>
            {
                opened.Add(d);
                d.SessionTypeParam = new SessionTypeParamSet { AClientNum = 5, AUserNum = 3, BClientNum = 2, BUserNum = 1 };
            });
            ClickToolButton(view, "exportButton");
            Answer<WeiXinHistorySessionTypeSet>(d => opened.Add(d));
            ClickToolButton(view, "exportButton");
            Assert.Equal(2, opened.Count);
            Assert.Same(opened[0], opened[1]);
            Field<ToolStripComboBox>(view, "periodComboBox").SelectedIndex = 3;
            Field<Button>(view, "QueryButton").PerformClick();
            Assert.EndsWith("[str:552758]2[str:553122]5[str:553062]1[str:553186]3", Field<string>(view, "branchCode"));
        }
        finally { view.Close(); }
    }

    // Picking a follower (WeiXinHistoryMessageView.LoadClientInfo, which no built control reaches: its tool item name
    // [str:554264] names no item) puts the follower's name in the search box and queries by the follower's OpenId.
    [Fact]
    public void PickedFollowerBecomesTheSearch()
    {
        var view = OpenView();
        try
        {
            view.CurrentWeiXinCode = "wx1";
            Answer<WeiXinClientInFoSelect>(d => d.ResultValue = new List<WeiXinClientInFo> { new WeiXinClientInFo { NickName = " Lily ", OpenID = "o-lily" } });
            Call(view, "LoadClientInfo");
            TextBox search = Field<TextBox>(view, "SearchBox");
            Assert.Equal("Lily", search.Text);
            Assert.Equal("o-lily", search.Tag);
            Assert.Contains("o-lily", Field<string>(view, "deptCode"));
        }
        finally { view.Close(); }
    }

    // The mass message (WeiXinHistoryMessageView.ShowWeiXinMassSendMessage, which nothing calls): an empty text is
    // refused with a message; a text is handed to the send worker.
    [Fact]
    public void MassMessageTextGoesToTheSender()
    {
        var view = OpenView();
        Timer boxes = ErrorBoxes.StartTimer();
        try
        {
            Answer<WeiXinHistorySendMassMessage>(d => { d.MessageContent = ""; d.DialogResult = DialogResult.OK; });
            Call(view, "ShowWeiXinMassSendMessage");
            Assert.Equal(1, ErrorBoxes.Boxes);
            Assert.Null(Field<string>(view, "PendingMessageText"));
            Answer<WeiXinHistorySendMassMessage>(d => { d.MessageContent = "Sale today"; d.DialogResult = DialogResult.OK; });
            Call(view, "ShowWeiXinMassSendMessage");
            Assert.Equal("Sale today", Field<string>(view, "PendingMessageText"));
        }
        finally { boxes.Stop(); view.Close(); }
    }

    // The main window's fan button (MainFrm.SubmitFansInfo) outside WeChat mode 1 opens the follower editor on the
    // current session's follower key and client id, and queues nothing.
    [Fact]
    public void FanButtonOpensTheFollowerEditorOnTheSessionsFollower()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (int id in new[] { 16918, 16372 })
            if (!chats.Columns.Contains("[str:" + id + "]")) chats.Columns.Add("[str:" + id + "]", typeof(string));
        var row = chats.NewChattbRow();
        row.sessionid = "wxfan";
        row["[str:16918]"] = "openid8";
        row["[str:16372]"] = "c8";
        chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "wxfan";
        int mode = PublicData.Instance.wxmode;
        PublicData.Instance.wxmode = 0;
        string shown = null;
        try
        {
            MainFrm m;
            using (ErrorBoxes.Closing()) m = new MainFrm();
            using (m)
            {
                Answer<WeiXinClientInFoEdit>(d => shown = d.Text + "|" + d.Controls[0].Text);
                typeof(MainFrm).GetMethod("SubmitFansInfo", Any).Invoke(m, new object[] { null, EventArgs.Empty });
                Assert.Equal("c8|openid8\r\nc8\r\n", shown);
                Assert.Empty(m.TaskList);
            }
        }
        finally
        {
            PublicData.Instance.wxmode = mode;
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }
}
