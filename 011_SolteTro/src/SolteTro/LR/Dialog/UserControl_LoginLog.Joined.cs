// UserControl_LoginLog's designer part and the members its handlers (UserControl_LoginLog.cs) call that no piece holds:
// the log grid with its copy menu, the date range, filter and search boxes, the export worker. LoadLoginLogs asks the
// server for the range's login records (the page's path is hidden: a marker) and shows the DataSet it answers; the
// export writes the visible columns of the same answer to an xlsx (NPOIHelper) and opens it.
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class UserControl_LoginLog
    {
        private const string LoginLogPath = "[str:UserControl_LoginLog.LoginLogPath]";
        private DataGridView logGrid;
        private DateTimePicker startDatePicker, endDatePicker;
        private ComboBox filterCombo;
        private TextBox searchTextBox;
        private BackgroundWorker exportWorker;
        private string exportPath;

        public UserControl_LoginLog()
        {
            logGrid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, ContextMenuStrip = new ContextMenuStrip() };
            logGrid.ContextMenuStrip.Items.Add("Copy", null, CopySelectedCell);
            logGrid.ContextMenuStrip.Opening += HandleClosing;
            logGrid.CellFormatting += LogGridCellFormatting;
            startDatePicker = new DateTimePicker { Value = DateTime.Today.AddDays(-7), Width = 110 };
            endDatePicker = new DateTimePicker { Value = DateTime.Today, Width = 110 };
            filterCombo = new ComboBox { Width = 120 };
            searchTextBox = new TextBox { Width = 120 };
            Button searchButton = new Button { Text = "Search", AutoSize = true }, exportButton = new Button { Text = "Export", AutoSize = true };
            searchButton.Click += ReloadLogs;
            exportButton.Click += ExportLog;
            exportWorker = new BackgroundWorker();
            exportWorker.DoWork += ExportWorkerDoWork;
            exportWorker.RunWorkerCompleted += ExportWorkerCompleted;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { startDatePicker, endDatePicker, filterCombo, searchTextBox, searchButton, exportButton });
            Controls.Add(logGrid);
            Controls.Add(bar);
            Load += ReloadLogs;
        }

        /// <summary>The work day's count with its week (WDAY, WWEEK).</summary>
        private static string FormatWeekDay(int day, string week) => string.IsNullOrEmpty(week) ? day.ToString() : day + " (" + week + ")";

        private void ShowProgress() => Cursor = Cursors.WaitCursor;

        private void LoadLoginLogs()
        {
            DataTable table = QueryLoginLogs(startDatePicker.Value, endDatePicker.Value, filterCombo.Text.Trim(), searchTextBox.Text.Trim());
            logGrid.DataSource = table;
            string filter = filterCombo.Text;
            filterCombo.Items.Clear();
            if (table != null && table.Columns.Contains("NAME"))
                foreach (DataRow row in table.DefaultView.ToTable(true, "NAME").Rows) filterCombo.Items.Add(row[0].ToString());
            filterCombo.Text = filter;
        }

        /// <summary>The server's login records of the range (start, end, filter, search posted), its first table; the
        /// request's error text is thrown.</summary>
        internal static DataTable QueryLoginLogs(DateTime start, DateTime end, string filter, string search)
        {
            HttpHandler http = new HttpHandler();
            http.AddPostKey("start", start.ToString("yyyy-MM-dd"));
            http.AddPostKey("end", end.ToString("yyyy-MM-dd"));
            http.AddPostKey("filter", filter);
            http.AddPostKey("search", search);
            StreamReader reader = http.GetUrlStream(PublicData.Instance.serverurl + LoginLogPath);
            if (http.Error || reader == null) throw new Exception(http.ErrorMsg);
            DataSet ds = new DataSet();
            ds.ReadXml(http.jieya_Stream(reader, false));
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        private void ExportWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            DataTable table = QueryLoginLogs((DateTime)args[0], (DateTime)args[1], (string)args[2], (string)args[3]);
            NPOIHelper helper = new NPOIHelper((string)args[4]);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                helper.WriteToCell(exportPath, 0, c, table.Columns[c].ColumnName);
                for (int r = 0; r < table.Rows.Count; r++) helper.WriteToCell(exportPath, r + 1, c, Convert.ToString(table.Rows[r][c]));
            }
            helper.SaveAsFile();
            e.Result = args[4];
        }

        private void ExportWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UseWaitCursor = false;
            Cursor = Cursors.Default;
            if (e.Error != null) MessageBox.Show(e.Error.Message);
            else System.Diagnostics.Process.Start((string)e.Result);
        }
    }
}
