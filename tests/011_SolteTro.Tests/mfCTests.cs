using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;
using SolteTro.LR;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.Dialog;
using Xunit;

// The main window's handlers of MainFrm.24, .30, .33 and .34 and the capture tool it opens (MainFrm.5), run as the menus and the visitor grid call them: dialogs are
// answered once the message loop is idle, and what the handler leaves (queued request, open window, selection) is checked.
public class mfCTests : IDisposable
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    readonly IDisposable errorBoxes = ErrorBoxes.Closing(); // the window's malicious-visit panel shows one as it is built

    public void Dispose() => errorBoxes.Dispose();

    static object Field(object o, string name) => o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, EventArgs args = null) =>
        o.GetType().GetMethod(name, Own).Invoke(o, new object[] { null, args ?? EventArgs.Empty });

    static EventHandler Answer<T>(Action<T> answer) where T : Form => (s, e) =>
    {
        foreach (T f in Application.OpenForms.OfType<T>().ToList()) answer(f);
    };

    // A visitor row in the grid (level 2 under a group), keyed by its session id in column 0.
    static int AddVisitorNode(C1FlexGrid grid, string sid)
    {
        Row group = grid.Rows.Add();
        group.IsNode = true;
        group.Node.Level = 1;
        Node node = group.Node.AddNode(NodeTypeEnum.LastChild, sid);
        node.Level = 2;
        grid[node.Row.Index, 0] = sid;
        return node.Row.Index;
    }

    // MainFrm.33: the customer info of the visitor ("sessionid;uuid" parts with a 4-character prefix) is posted with the
    // product id edited in the dialog, which is also written back to the session row.
    [Fact]
    public void PostCustomerInfoQueuesTheEditedProduct()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (string c in new[] { "fromuid", "fromurl", "keyword", "productid" })
            if (!chats.Columns.Contains(c)) chats.Columns.Add(c, typeof(string));
        var row = chats.NewChattbRow();
        row.sessionid = "mfC1";
        row["fromuid"] = "sid:S100;uid:U200";
        row["fromurl"] = "http://example.invalid/p";
        row["keyword"] = "shoes";
        row["productid"] = "P1";
        chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "mfC1";
        EventHandler idle = Answer<PostCustomerInfoFrm>(f => { f.textBox_productid.Text = "P2"; f.DialogResult = DialogResult.OK; });
        Application.Idle += idle;
        try
        {
            using (var m = new MainFrm())
            {
                Call(m, "PostCustomerInfoClick");
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("productid", Field(request, "cmd"));
                Assert.Equal(new[] { "S100", "U200", "http://example.invalid/p", "shoes", "P2" }, (string[])Field(request, "otherdata"));
            }
            Assert.Equal("P2", row["productid"]);
        }
        finally
        {
            Application.Idle -= idle;
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }

    // MainFrm.33: the history menu opens the records window on the consultation records, owned by this window.
    [Fact]
    public void HistoryRecordsOpensTheRecordsWindow()
    {
        PublicData.Instance.history_must_wx = false;
        using (var m = new MainFrm())
        {
            Call(m, "HistoryRecordsClick");
            using (RecordsSqliteFrm records = Application.OpenForms.OfType<RecordsSqliteFrm>().Single())
            {
                Assert.Same(m, records.mainFrm);
                Assert.Equal(8, records.radiokind);
                Assert.Equal(PublicData.RecordKind.客户咨询消息, Field(records, "searchKind"));
            }
        }
    }

    // MainFrm.30: the search goes round the grid from the row after the open chat and selects the first visitor whose
    // checked field holds the text.
    [Fact]
    public void FindGuestSelectsTheMatchingVisitor()
    {
        var chats = PublicData.Instance.ods.Chattb;
        if (!chats.Columns.Contains("[str:16260]")) chats.Columns.Add("[str:16260]", typeof(string));
        var a = chats.NewChattbRow(); a.sessionid = "mfCa"; a["[str:16260]"] = "Beijing"; chats.AddChattbRow(a);
        var b = chats.NewChattbRow(); b.sessionid = "mfCb"; b["[str:16260]"] = "Shanghai"; chats.AddChattbRow(b);
        EventHandler idle = Answer<FindGuestFrm>(f => { f.textBox1.Text = "Shang"; f.checkBox2.Checked = true; f.DialogResult = DialogResult.OK; });
        Application.Idle += idle;
        try
        {
            using (var m = new MainFrm())
            {
                var grid = (C1FlexGrid)Field(m, "flexGrid");
                AddVisitorNode(grid, "mfCa");
                int rowB = AddVisitorNode(grid, "mfCb");
                Call(m, "OnFindGuestClick");
                Assert.Equal(rowB, grid.Row);
            }
        }
        finally
        {
            Application.Idle -= idle;
            a.Delete(); b.Delete();
            chats.AcceptChanges();
        }
    }

    // MainFrm.34: moving the grid's selection to a visitor opens that chat: it becomes the current session.
    [Fact]
    public void SelectingAVisitorOpensItsChat()
    {
        var chats = PublicData.Instance.ods.Chattb;
        var row = chats.NewChattbRow(); row.sessionid = "mfCs"; chats.AddChattbRow(row);
        try
        {
            using (var m = new MainFrm())
            {
                var grid = (C1FlexGrid)Field(m, "flexGrid");
                grid.Row = AddVisitorNode(grid, "mfCs");
                m.GetType().GetMethod("HandleGridResize", Own).Invoke(m, new object[] { null, null });
                Assert.Equal("mfCs", PublicData.Instance.currentsessionid);
            }
        }
        finally
        {
            PublicData.Instance.currentsessionid = null;
            row.Delete();
            chats.AcceptChanges();
        }
    }

    // MainFrm.24 with the transfer dialog: the colleagues but the visitor's operator are offered; the one chosen is queued.
    [Fact]
    public void TransferQueuesTheChosenColleague()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (string c in new[] { "[str:16166]", "[str:17722]" })
            if (!chats.Columns.Contains(c)) chats.Columns.Add(c, typeof(string));
        var ops = PublicData.Instance.ods.Operatortb;
        ops.AddOperatortbRow("mfC_me", 1);
        ops.AddOperatortbRow("mfC_bob", 1);
        var row = chats.NewChattbRow(); row.sessionid = "mfCt"; row["[str:16166]"] = "mfC_me"; row["[str:17722]"] = "1"; chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "mfCt";
        string[] offered = null;
        bool crossSite = true;
        EventHandler idle = Answer<TransferFrm>(f =>
        {
            offered = f.listBox1.Items.Cast<System.Data.DataRowView>().Select(r => (string)r["Operator"]).ToArray();
            crossSite = f.IsAllowTransferCrossSite;
            f.listBox1.SelectedValue = "mfC_bob";
            f.DialogResult = DialogResult.OK;
        });
        Application.Idle += idle;
        try
        {
            using (var m = new MainFrm())
            {
                Call(m, "OnTransferClicked");
                object request = Assert.Single(m.TaskList.Cast<object>());
                Assert.Equal("[str:723590]", Field(request, "cmd"));
                Assert.Equal(new[] { "mfC_bob" }, (string[])Field(request, "otherdata"));
            }
            Assert.Contains("mfC_bob", offered);
            Assert.DoesNotContain("mfC_me", offered);
            Assert.False(crossSite);
        }
        finally
        {
            Application.Idle -= idle;
            PublicData.Instance.currentsessionid = null;
            row.Delete(); chats.AcceptChanges();
            ops.FindByOperator("mfC_me").Delete(); ops.FindByOperator("mfC_bob").Delete(); ops.AcceptChanges();
        }
    }

    static void Mouse(Control c, string handler, int x, int y) =>
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

    // The capture tool: a drag chooses the part of the screen, a rectangle is drawn in it with the tool bar's shape, and
    // finishing hands back that part with the rectangle on it.
    [Fact]
    public void CaptureReturnsTheChosenPartWithItsShapes()
    {
        bool done = false;
        EventHandler idle = Answer<CaptureImageTool>(f =>
        {
            if (done) return;
            done = true;
            Mouse(f, "OnMouseDown", 10, 10); Mouse(f, "OnMouseMove", 110, 60); Mouse(f, "OnMouseUp", 110, 60);
            var tools = (DrawToolsControl)Field(f, "drawTools");
            tools.DrawStyle = DrawStyle.Rectangle;
            Mouse(f, "OnMouseDown", 20, 20); Mouse(f, "OnMouseMove", 50, 40); Mouse(f, "OnMouseUp", 50, 40);
            tools.Controls[0].Controls.OfType<Button>().Single(b => b.Text == "完成").PerformClick();
        });
        Application.Idle += idle;
        try
        {
            using (var tool = new CaptureImageTool())
            {
                Assert.Equal(DialogResult.OK, tool.ShowDialog());
                var picture = (Bitmap)tool.Image;
                Assert.Equal(new Size(100, 50), picture.Size);
                // The rectangle's left edge runs at x = 10 of the picture (20 on the screen).
                Assert.Contains(Enumerable.Range(9, 3), x => picture.GetPixel(x, 20).ToArgb() == Color.Red.ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), picture.GetPixel(25, 20).ToArgb());
            }
        }
        finally { Application.Idle -= idle; }
    }
}
