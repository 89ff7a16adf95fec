using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Xunit;

// The main window's controls reach the handlers its pieces hold (MainFrm.mfA.cs InitializeJoined): clicking them opens
// their dialogs owned by the window; the dialogs are closed unanswered once the message loop is idle.
public class wireTests : IDisposable
{
    readonly IDisposable errorBoxes = ErrorBoxes.Closing(); // the window's malicious-visit panel shows one as it is built

    public void Dispose() => errorBoxes.Dispose();

    static T Field<T>(object o, string name) => (T)typeof(MainFrm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // With a visitor chosen, the toolbar's transfer button opens the transfer dialog (MainFrm.24) and the file menu's
    // search item the find-visitor dialog (MainFrm.30).
    [Fact]
    public void TransferButtonAndSearchItemOpenTheirDialogs()
    {
        var chats = PublicData.Instance.ods.Chattb;
        foreach (string c in new[] { "[str:16166]", "[str:17722]" })
            if (!chats.Columns.Contains(c)) chats.Columns.Add(c, typeof(string));
        var row = chats.NewChattbRow(); row.sessionid = "wire1"; row["[str:16166]"] = "wire_me"; row["[str:17722]"] = "1"; chats.AddChattbRow(row);
        PublicData.Instance.currentsessionid = "wire1";
        Form transfer = null, find = null;
        EventHandler idle = (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is TransferFrm) { transfer = f; f.Close(); }
                else if (f is FindGuestFrm) { find = f; f.Close(); }
            }
        };
        Application.Idle += idle;
        try
        {
            using (var m = new MainFrm())
            {
                Field<ToolStripButton>(m, "transferButton").PerformClick();
                Field<ToolStripMenuItem>(m, "menuSearch").PerformClick();
                Assert.NotNull(transfer);
                Assert.Same(m, transfer.Owner);
                Assert.NotNull(find);
                Assert.Same(m, find.Owner);
                Assert.Empty(m.TaskList);
            }
        }
        finally
        {
            Application.Idle -= idle;
            PublicData.Instance.currentsessionid = null;
            row.Delete(); chats.AcceptChanges();
        }
    }
}
