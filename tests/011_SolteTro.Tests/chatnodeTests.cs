using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.Properties;
using Xunit;

// The chat list's reception (MainFrm.login's DoChatNode): a visitor's chat row goes under its operator's chat group row,
// which the window's own tree build (RebuildChatNode) adds.
public class chatnodeTests
{
    [Fact]
    public void ChatRowIsPlacedOnceUnderItsOperatorsChatGroup()
    {
        Settings.Default.loginname = "op1";
        DataTable chats = PublicData.Instance.ods.Chattb;
        foreach (string c in new[] { "[str:16096]", "[str:16166]", "[str:16118]", "[str:18618]", "[str:16186]", "[str:16516]", "[str:16222]" })
            if (!chats.Columns.Contains(c)) chats.Columns.Add(c);
        DataRow chat = chats.NewRow();
        chat["sessionid"] = chat["[str:16096]"] = "chatnode-s1";
        chat["[str:16166]"] = "op1";
        chat["[str:16118]"] = "5";
        chats.Rows.Add(chat);
        // The window's load shows an error box (malicious-visit panel): a timer closes boxes, and every window after 10 s.
        int ticks = 0;
        var closer = new Timer { Interval = 100 };
        closer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || ticks > 100).ToList()) f.Close();
            ticks++;
        };
        closer.Start();
        try
        {
            using (var m = new MainFrm())
            {
                m.RebuildChatNode();
                var grid = (C1FlexGrid)typeof(MainFrm).GetField("flexGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m);
                Assert.True(m.DoChatNode(chat));
                Assert.True(m.DoChatNode(chat));
                int[] rows = Enumerable.Range(0, grid.Rows.Count).Where(i => Equals(grid[i, 0], "chatnode-s1")).ToArray();
                Assert.Single(rows);
                Assert.Equal("op1[str:1018572]", grid[grid.Rows[rows[0]].Node.GetNode(NodeTypeEnum.Parent).Row.Index, 0]);
            }
        }
        finally
        {
            closer.Dispose();
            chat.Delete();
            chats.AcceptChanges();
        }
    }
}
