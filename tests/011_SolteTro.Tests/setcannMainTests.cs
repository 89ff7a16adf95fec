using System.Reflection;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.DS;
using Xunit;

// The main window's canned-replies tree (MainFrm.setcann.cs), which SetCannFrm refreshes once it hands over the replies it
// saved.
public class setcannMainTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

    // The main window's replies tab shows the shared canned replies as a tree: each row's id in column 0 (where the
    // send handlers read it), a reply under its group with its hot key.
    [Fact]
    public void MainWindowShowsTheSharedRepliesAsATree()
    {
        var shared = new CannDS();
        shared.Cann.Rows.Add(1, "Greetings", "", "", -1, 0, 0, 0);
        shared.Cann.Rows.Add(2, "Hello", "", "Hi", 1, 65, 4, 1);
        CannDS before = PublicData.Instance.CannDS;
        PublicData.Instance.CannDS = shared;
        try
        {
            using (ErrorBoxes.Closing())
            using (var m = new MainFrm())
            {
                m.InitCannNode();
                var grid = Field<C1FlexGrid>(m, "c1FlexGrid2");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(1, grid[1, 0]);
                Assert.Equal("Greetings", grid[1, 1]);
                Assert.Equal(2, grid[2, 0]);
                Assert.Equal("Hello", grid[2, 1]);
                Assert.Equal(1, grid.Rows[2].Node.Level);
                Assert.Equal("Control + A", grid[2, 3]);
            }
        }
        finally
        {
            PublicData.Instance.CannDS = before;
        }
    }
}
