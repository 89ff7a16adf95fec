using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SolteTro.LR.WXReport;
using Xunit;

// The WeChat statistics window (reports area): it opens on the report viewer, syncs and shows the area report, and a
// drill-through hands the sub-report its data source.
public class reportsTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static void WaitFor(Func<bool> done)
    {
        Stopwatch w = Stopwatch.StartNew();
        while (!done() && w.ElapsedMilliseconds < 10000) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    }

    [Fact]
    public void StatisticsWindowSyncsThenDrillsIntoTheMonthlyReportWithItsData()
    {
        ReportMain form = new ReportMain();   // as MainForm2's menu opens it
        form.Show();
        try
        {
            ReportViewer viewer = Field<ReportViewer>(form, "reportViewer1");
            // The history sync ends (DownLoadComplete): the area report is set up with its title parameters and enabled.
            WaitFor(() => viewer.Enabled);
            Assert.Equal("LR.Report.dgvAreaMap.rdlc", viewer.LocalReport.ReportEmbeddedResource);
            Assert.NotNull(viewer.LocalReport.GetParameters()["[str:192]"]);

            // The user drills into the monthly dialogue report: it gets its data source and the totals.
            LocalReport sub = new LocalReport();
            DrillthroughEventArgs e = new DrillthroughEventArgs { ReportPath = "[str:278]", Report = sub };
            ((DrillthroughEventHandler)typeof(ReportViewer).GetField("Drillthrough", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer))(viewer, e);
            Assert.False(e.Cancel);
            Assert.Equal("[str:846]", Assert.Single(sub.DataSources).Name);
            Assert.IsAssignableFrom<DataTable>(sub.DataSources[0].Value);
            Assert.Equal("0", sub.GetParameters()["[str:816]"].Values[0]);
            Assert.True(Field<Button>(form, "backButton").Enabled);
        }
        finally { form.Close(); }
    }
}
