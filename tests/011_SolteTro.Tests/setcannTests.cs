using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using Xunit;

// The canned-replies settings dialog the main window opens (MainFrm.28) and the group editor it opens.
public class setcannTests
{
    const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Own).GetValue(o);

    static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Own).Invoke(o, args);

    // When the server answers that the kept copy is current (a hidden code: its marker here), the dialog reads the
    // copy and shows it as a tree, a reply under its group with its hot key and text; a group added beside the
    // selected reply goes under the same group, in the grid and in the store, as a change still to send.
    [Fact]
    public void KeptRepliesShowAsATreeAndANewGroupGoesBesideTheReply()
    {
        string file = Path.Combine(Path.GetTempPath(), "setcann" + Guid.NewGuid().ToString("N") + ".xml");
        var kept = new CannDS();
        kept.Cann.Rows.Add(1, "Greetings", "", "", -1, 0, 0, 0);
        kept.Cann.Rows.Add(2, "Hello", "", "<b>Hi</b> there", 1, 65, 4, 1);
        PublicData.WriteCann(kept, file);
        EventHandler idle = (s, e) =>
        {
            foreach (var g in Application.OpenForms.OfType<CannEditFrm_Ext>().ToList())
            {
                g.textBox1.Text = "Later";
                g.radioButton2.Checked = true;
                g.DialogResult = DialogResult.OK;
            }
        };
        try
        {
            using (ErrorBoxes.Closing())
            using (var f = new SetCannFrm())
            {
                typeof(SetCannFrm).GetField("filePath", Own).SetValue(f, file);
                Call(f, "OnWorkerCompleted", null, new RunWorkerCompletedEventArgs("[str:625894]", null, false));
                var grid = Field<C1FlexGrid>(f, "resultGrid");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("Greetings", grid[1, 2]);
                Assert.Equal("Hello", grid[2, 2]);
                Assert.Equal(1, grid.Rows[2].Node.Level);
                Assert.Equal("Control + A", grid[2, 3]);
                Assert.Equal("Hi there", grid[2, 4]);
                Assert.True(Field<Button>(f, "extraButton").Enabled);

                grid.Row = 2;
                Application.Idle += idle;
                Call(f, "OnExtraButtonClick", null, EventArgs.Empty);
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("Later", grid[3, 2]);
                Assert.Equal(1, grid.Rows[3].Node.Level);
                Assert.Equal(1, f.lR_CannDS1.Cann.Rows.Cast<CannDS.CannRow>().Single(r => r.title == "Later").parentid);
                Assert.True(f.lR_CannDS1.HasChanges());
            }
        }
        finally
        {
            Application.Idle -= idle;
            File.Delete(file);
        }
    }
}
