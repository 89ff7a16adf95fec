// The traffic report window's own part, which no piece holds (the other pieces are only call wrappers): written from
// its callers. MainFrm.31 opens it, RecordsSqlite.17 finds it by the Name "ReportFormSqlite" and sets its date range
// (dateTimePicker2/3), ProgressMonitor reports an export's progress to it through downprogress.
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SolteTro.LR.PriteTra
{
    public partial class ReportFormSqlite : Form
    {
        internal ReportViewer reportViewer1;
        public DateTimePicker dateTimePicker2;
        public DateTimePicker dateTimePicker3;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripProgressBar toolStripProgressBar1;

        public ReportFormSqlite()
        {
            reportViewer1 = new ReportViewer { Dock = DockStyle.Fill };
            dateTimePicker2 = new DateTimePicker { Format = DateTimePickerFormat.Custom, Dock = DockStyle.Left };
            dateTimePicker3 = new DateTimePicker { Format = DateTimePickerFormat.Custom, Dock = DockStyle.Left };
            Panel panel1 = new Panel { Dock = DockStyle.Top, Height = 28 };
            panel1.Controls.Add(dateTimePicker3);
            panel1.Controls.Add(dateTimePicker2);
            toolStripStatusLabel1 = new ToolStripStatusLabel { Spring = true };
            toolStripProgressBar1 = new ToolStripProgressBar { Visible = false };
            StatusStrip statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripProgressBar1 });
            this.Controls.Add(reportViewer1);
            this.Controls.Add(panel1);
            this.Controls.Add(statusStrip1);
            this.Name = "ReportFormSqlite";
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>An export's progress (0..100) and status text.</summary>
        public void downprogress(int Progress, string Status)
        {
            toolStripProgressBar1.Visible = Progress > 0 && Progress < 100;
            toolStripProgressBar1.Value = Progress > 100 ? 100 : (Progress < 0 ? 0 : Progress);
            toolStripStatusLabel1.Text = Status;
        }
    }
}
