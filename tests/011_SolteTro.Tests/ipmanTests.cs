using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.IPManager;
using SolteTro.LR.Properties;
using Xunit;

// The IP manager (IPManagerFrm) and its record dialog (frmIPRecord) over the site's IP list (IPManageData).
public class ipmanTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    static int boxes => ErrorBoxes.Boxes;
    static Timer BoxCloser() => ErrorBoxes.StartTimer();

    // Signed out, the operator has no IP-manager right: the window opens (its start-up sync with the server fails and
    // says so) with its record buttons shut, so no record dialog opens. The record dialog, as the window opens it,
    // checks a new range against the site's IP list: a range overlapping a listed one is refused, another is taken.
    [Fact]
    public void WindowRefusesEditingAndTheRecordDialogChecksTheSiteList()
    {
        IPManageData data = IPManageData.Instance ?? (IPManageData.Instance = new IPManageData()); // a closed main window clears it
        string site = data.FullSiteID;
        data.FullSiteID = "ipmantest" + Guid.NewGuid().ToString("N");
        Settings.Default.lng = "zh";
        DataTable lng = new DataTable();
        lng.Columns.Add("lngname");
        lng.Columns.Add("lngtype");
        lng.Rows.Add("Chinese", "zh");
        PublicData.Instance.LngTb = lng;
        PublicData.Instance.serverurl = "http://localhost:1";
        PublicData.Instance.quanxianint = 0;
        Assert.True(IPManageData.AddRecord(1, "10.1.2.0", "10.1.2.99", "Town", "East", 5, "zh", "op1"));
        data.LoadLocalIP();
        Assert.Equal("TownEast", data.SearchIPLocation("10.1.2.50", "zh"));
        Timer closer = BoxCloser();
        try
        {
            using (var f = new IPManagerFrm())
            {
                int done = 0;
                Field<BackgroundWorker>(f, "dataWorker").RunWorkerCompleted += (s, e) => done++;
                f.Show();
                while (done == 0 && f.Visible) Application.DoEvents();
                Assert.Equal(1, boxes);
                ToolStripButton add = Field<ToolStripButton>(f, "tssb_UpList");
                Assert.False(add.Enabled || Field<ToolStripButton>(f, "saveButton").Enabled || Field<ToolStripButton>(f, "closeToolStripButton").Enabled);
                add.PerformClick();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), o => o is frmIPRecord);
            }
            using (var r = new frmIPRecord())
            {
                r.Show();
                r.IP3 = "10.1.2.40";
                r.IP4 = "10.1.2.60";
                r.ipfrom1 = "Other";
                Field<Button>(r, "cancelbtn").PerformClick();
                Assert.Equal(2, boxes);
                Assert.Equal(DialogResult.None, r.DialogResult);
                r.IP3 = "10.1.3.1";
                r.IP4 = "10.1.3.9";
                Field<Button>(r, "cancelbtn").PerformClick();
                Assert.Equal(2, boxes);
                Assert.Equal(DialogResult.OK, r.DialogResult);
            }
        }
        finally
        {
            closer.Stop();
            Directory.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.ProductName, data.FullSiteID), true);
            data.FullSiteID = site;
            data.LoadLocalIP();
        }
    }
}
