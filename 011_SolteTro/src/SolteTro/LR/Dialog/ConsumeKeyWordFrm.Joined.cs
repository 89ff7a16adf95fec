// What ConsumeKeyWordFrm's pieces use and no piece holds, written from them: the controls' layout (no designer part
// stands: the buttons are the ones the handlers enable together, Fifth closes, the menu items click them), the
// constructor (loads the keyword settings at once, as the other version does on opening), the keyword settings
// (SourceTable as edited, TargetTable as last loaded or saved: the pieces compare the two for unsaved edits), the
// loader's work, dispatched on StatusText (the import and export texts the file handlers set, "true" for the first
// load, "false" for a save, as LoadKeywords sets it) and its completion, and BuildKeywordTb (the rows of the
// space-separated condition the handlers build). The settings URL is a hidden string: load and save do not work.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
    public partial class ConsumeKeyWordFrm : Form
    {
        private double progressValue;
        private string StatusText;
        private readonly Hashtable SourceTable = new Hashtable { { "condition", "" } };
        private readonly Hashtable TargetTable = new Hashtable { { "condition", "" } };

        public ConsumeKeyWordFrm()
        {
            InitializeComponent();
            Font = FontHelper.GetDefaultFont();
            foreach (Control control in new Control[] { ResultsGrid, FirstButton, SecondButton, ThirdButton, FourthButton, SixthButton, SeventhButton })
                control.Enabled = false;
            StatusText = "true";
            ProgressBar.Visible = true;
            PollTimer.Enabled = true;
            BackgroundLoader.RunWorkerAsync();
        }

        private static bool IsMatchKey(string a, string b) => a == b;

        public static ConsumeKeyWordDS BuildKeywordTb(string condition)
        {
            ConsumeKeyWordDS ds = new ConsumeKeyWordDS();
            foreach (string word in (condition ?? "").Split(' '))
            {
                if (word.Length == 0) continue;
                ConsumeKeyWordDS.DataTable1Row row = ds.DataTable1.NewDataTable1Row();
                row.KeyWord = word;
                ds.DataTable1.AddDataTable1Row(row);
            }
            ds.AcceptChanges();
            return ds;
        }

        private void OnLoaderDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (StatusText == (string)GetResourceString(387940))
                {
                    // The sheet's rows join the bound list on the UI thread, in the completion.
                    e.Result = ImportExcelFile(e.Argument);
                    return;
                }
                if (StatusText == (string)GetResourceString(213578))
                {
                    NPOIHelper excel = new NPOIHelper((string)e.Argument);
                    DataTable list = KeywordDataSet.Tables["List"];
                    for (int col = 0; col < list.Columns.Count; col++)
                        excel.WriteToCell("Sheet1", 0, col, list.Columns[col].ColumnName);
                    for (int row = 0; row < list.Rows.Count; row++)
                        for (int col = 0; col < list.Columns.Count; col++)
                            excel.WriteToCell("Sheet1", row + 1, col, list.Rows[row][col].ToString());
                    excel.SaveAsFile();
                    e.Result = "";
                    return;
                }
                // The first load sends every setting, a save only the ones that differ from the last loaded or saved.
                HttpHandler http = new HttpHandler();
                http.PostMode = 2;
                http.KeepAlive = true;
                http.AddPostKey("sn", PublicData.Instance.sn);
                foreach (DictionaryEntry entry in SourceTable)
                    if (StatusText == "true" || (string)entry.Value != (string)TargetTable[entry.Key])
                        http.AddPostKey((string)entry.Key, (string)entry.Value);
                StreamReader reader = (StreamReader)http.GetUrlStream(PublicData.Instance.serverurl + GetKeywordData() + PublicData.siteid);
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                // The reply's lines are "key value" (value URL-encoded); only the keys the settings hold are read.
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] set = line.Split(new[] { ' ' }, 2);
                    if (set.Length == 2 && SourceTable.ContainsKey(set[0]))
                        SourceTable[set[0]] = TargetTable[set[0]] = System.Web.HttpUtility.UrlDecode(set[1]);
                }
                reader.Close();
                e.Result = "";
            }
            catch (Exception ex)
            {
                DebugLogger.debug(ex);
                e.Result = ex.Message;
            }
        }

        private void OnLoaderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PollTimer.Enabled = false;
            ProgressBar.Visible = false;
            progressValue = 0;
            StatusLabel.Text = "";
            foreach (Control control in new Control[] { ResultsGrid, FirstButton, FourthButton, FifthButton, SixthButton, SeventhButton })
                control.Enabled = true;
            UpdateButtonStates(this, EventArgs.Empty);
            string error = e.Error != null ? e.Error.Message : e.Result as string;
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
                return;
            }
            if (StatusText == "true")
            {
                KeywordDataSet.Clear();
                KeywordDataSet.Merge(BuildKeywordTb((string)SourceTable["condition"]));
            }
            else if (StatusText == "false")
            {
                foreach (DictionaryEntry entry in SourceTable)
                    TargetTable[entry.Key] = entry.Value;
            }
            else if (e.Result is DataTable sheet)
            {
                // Each sheet row's KeyWord cell (the column the export writes) adds a row; the condition is rebuilt as the
                // add handler builds it.
                DataTable list = KeywordDataSet.Tables["List"];
                if (sheet.Columns.Contains("KeyWord"))
                    foreach (DataRow row in sheet.Rows)
                        if (row["KeyWord"].ToString().Trim() != "")
                            list.Rows.Add(null, row["KeyWord"].ToString().Trim());
                string text = "";
                foreach (DataRow row in list.Rows)
                    text += row["KeyWord"].ToString().Trim() + " ";
                SourceTable["condition"] = text.TrimEnd(' ');
            }
            KeywordDataSet.AcceptChanges();
        }

        private void InitializeComponent()
        {
            components = new Container();
            MainGroupBox = new GroupBox { Dock = DockStyle.Fill };
            GridPanel = new Panel { Location = new Point(8, 20), Size = new Size(440, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            ResultsGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoGenerateColumns = false, ReadOnly = true, RowHeadersVisible = false, BackgroundColor = Color.White, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            FirstColumn = new DataGridViewTextBoxColumn { Name = "ID", DataPropertyName = "ID", Visible = false };
            SecondColumn = new DataGridViewTextBoxColumn { Name = "KeyWord", DataPropertyName = "KeyWord", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            InfoLabel = new Label { Location = new Point(8, 326), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            ImageList = new ImageList(components) { ColorDepth = ColorDepth.Depth32Bit, TransparentColor = Color.Transparent };
            KeywordDataSet = new ConsumeKeyWordDS();
            KeywordBindingSource = new BindingSource(components) { DataSource = KeywordDataSet, DataMember = "List" };
            GridContextMenu = new ContextMenuStrip(components);
            FirstMenuItem = new ToolStripMenuItem("Add", null, OnFirstButtonClick);
            AddMenuItem = new ToolStripMenuItem("Edit", null, OnSecondButtonClick);
            RemoveMenuItem = new ToolStripMenuItem("Delete", null, OnThirdButtonClick);
            MenuSeparator = new ToolStripSeparator();
            SixthMenuItem = new ToolStripMenuItem("Save", null, OnFourthButtonClick);
            FifthMenuItem = new ToolStripMenuItem("Close", null, OnFifthButtonClick);
            GridContextMenu.Items.AddRange(new ToolStripItem[] { FirstMenuItem, AddMenuItem, RemoveMenuItem, MenuSeparator, SixthMenuItem, FifthMenuItem });
            StatusBar = new StatusStrip { SizingGrip = false };
            StatusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            ProgressBar = new ToolStripProgressBar { Visible = false };
            StatusBar.Items.AddRange(new ToolStripItem[] { StatusLabel, ProgressBar });
            PollTimer = new Timer(components) { Interval = 100 };
            BackgroundLoader = new BackgroundWorker();
            string[] texts = { "Add", "Edit", "Delete", "Save", "Close", "Import", "Export" };
            EventHandler[] clicks = { HandleAddClick, HandleEditClick, HandleDeleteClick, LoadKeywords, ConfirmSave, OpenFileClick, SaveFileClick };
            Button[] buttons = { FirstButton = new Button(), SecondButton = new Button(), ThirdButton = new Button(), FourthButton = new Button(), FifthButton = new Button(), SixthButton = new Button(), SeventhButton = new Button() };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Bounds = new Rectangle(456, 20 + i * 34, 90, 28);
                buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttons[i].Cursor = Cursors.Hand;
                buttons[i].UseVisualStyleBackColor = true;
                buttons[i].Click += clicks[i];
                MainGroupBox.Controls.Add(buttons[i]);
            }
            ResultsGrid.Columns.AddRange(new DataGridViewColumn[] { FirstColumn, SecondColumn });
            ResultsGrid.DataSource = KeywordBindingSource;
            ResultsGrid.MouseDown += ShowGridContextMenu;
            ResultsGrid.CellPainting += PaintCell;
            KeywordBindingSource.CurrentChanged += UpdateButtonStates;
            PollTimer.Tick += HandleShown;
            BackgroundLoader.DoWork += OnLoaderDoWork;
            BackgroundLoader.RunWorkerCompleted += OnLoaderCompleted;
            GridPanel.Controls.Add(ResultsGrid);
            MainGroupBox.Controls.Add(GridPanel);
            MainGroupBox.Controls.Add(InfoLabel);
            Controls.Add(MainGroupBox);
            Controls.Add(StatusBar);
            ClientSize = new Size(560, 380);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += ConfirmFormClosing;
        }
    }
}
