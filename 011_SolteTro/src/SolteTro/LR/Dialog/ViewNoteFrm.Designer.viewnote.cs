// ViewNoteFrm's designer part (the repository holds none; written from its code): the controls InitializeLayout
// (ViewNoteFrm.cs) builds, typed as the code handles them, the layout its missing resources would give, and what the
// code uses that InitializeLayout leaves out: the range's two date pickers on the tool strip, and the export worker.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class ViewNoteFrm
    {
        private IContainer components = null;
        private SplitContainer splitContainer;
        private TabControl mainTabs;
        private TabPage notesTab;
        private DataGridView NoteGrid;
        private DataGridViewTextBoxColumn noteColumn1;
        private DataGridViewTextBoxColumn noteColumn2;
        private DataGridViewTextBoxColumn NoteTextColumn;
        private DataGridViewTextBoxColumn noteColumn4;
        private DataGridViewTextBoxColumn noteColumn5;
        private DataGridViewTextBoxColumn noteColumn6;
        private DataGridViewTextBoxColumn noteColumn7;
        private DataGridViewLinkColumn noteLinkColumn;
        private DataGridViewTextBoxColumn noteColumn9;
        private DataGridViewTextBoxColumn noteColumn10;
        private DataGridViewTextBoxColumn noteColumn11;
        private DataGridViewTextBoxColumn noteColumn12;
        private DataGridViewTextBoxColumn noteColumn13;
        private DataGridViewTextBoxColumn noteColumn14;
        private DataGridViewTextBoxColumn noteColumn15;
        private BindingControls.ContainerContextMenu NoteSource;
        private ToolStripSeparator noteMenuSeparator;
        private ToolStripMenuItem noteMenuItem;
        private BindingSource NoteBindings;
        private SolteTro.LR.DS.NotesDS localNotesDs;
        private TabPage detailTab;
        private DataGridView DetailGrid;
        private DataGridViewTextBoxColumn detailColumn1;
        private DataGridViewTextBoxColumn detailColumn2;
        private DataGridViewTextBoxColumn detailColumn3;
        private DataGridViewTextBoxColumn detailColumn4;
        private DataGridViewTextBoxColumn detailColumn5;
        private DataGridViewTextBoxColumn detailColumn6;
        private DataGridViewTextBoxColumn detailColumn7;
        private DataGridViewLinkColumn detailLinkColumn;
        private DataGridViewTextBoxColumn detailColumn9;
        private DataGridViewTextBoxColumn detailColumn10;
        private DataGridViewTextBoxColumn detailColumn11;
        private DataGridViewTextBoxColumn detailColumn12;
        private DataGridViewTextBoxColumn detailColumn13;
        private DataGridViewTextBoxColumn detailColumn14;
        private DataGridViewTextBoxColumn detailColumn15;
        private BindingSource DetailBindings;
        private SolteTro.LR.DS.NotesDS remoteNotesDs;
        private MyWebBrowser browser;
        private BindingControls.ContainerContextMenu browserMenu;
        private ToolStripMenuItem navigateMenuItem;
        private ToolStripMenuItem browserMenuItem2;
        private ToolStripMenuItem browserMenuItem3;
        private ToolStripMenuItem browserMenuItem4;
        private ToolStripMenuItem browserMenuItem5;
        private ToolStripSeparator browserMenuSeparator;
        private ToolStripMenuItem browserMenuItem6;
        private ToolStripMenuItem browserMenuItem7;
        private SolteTro.LR.DS.NotesDS extraNotesDs;
        private BackgroundWorker loadWorker;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private Panel buttonPanel;
        private Button ApplyButton;
        private Button printButton;
        private Button PrintButton;
        private Button SaveButton;
        private Button EditButton;
        private Button DeleteButton;
        private Timer refreshTimer;
        private ToolStrip infoToolStrip;
        private ToolStripLabel infoLabel1;
        private ToolStripLabel infoLabel2;
        private ToolStripLabel infoLabel3;
        private ToolStripButton addToolButton;
        private ToolStrip mainToolStrip;
        private ToolStripButton clearFilterButton;
        private ToolStripButton deleteToolButton;
        private ToolStripButton filterToolButton;
        private ToolStripButton cancelToolButton;
        private ToolStripDateTimePicker timepickerStart;
        private ToolStripDateTimePicker timepickerEnd;
        private BackgroundWorker exportWorker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            InitializeLayout();
            // The layout InitializeLayout takes from the form's resources, which the repository lacks (its .resx is empty):
            // the tabs and the preview side by side over the button row, the buttons captioned with their names (hidden).
            SuspendLayout();
            ClientSize = new System.Drawing.Size(900, 600);
            Text = Name;
            splitContainer.Dock = mainTabs.Dock = NoteGrid.Dock = DetailGrid.Dock = browser.Dock = DockStyle.Fill;
            splitContainer.SplitterDistance = 560;
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;
            int left = 8;
            foreach (Button button in new[] { ApplyButton, printButton, PrintButton, SaveButton, EditButton, DeleteButton })
            {
                button.SetBounds(left, 6, 100, 24);
                button.Text = button.Name;
                left += 106;
            }
            foreach (ToolStripItem item in new ToolStripItem[] { infoLabel1, infoLabel2, infoLabel3, addToolButton, clearFilterButton, deleteToolButton, filterToolButton, cancelToolButton })
                item.Text = item.Name;
            foreach (ToolStripItem item in new ToolStripItem[] { noteMenuItem, navigateMenuItem, browserMenuItem2, browserMenuItem3, browserMenuItem4, browserMenuItem5, browserMenuItem6, browserMenuItem7 })
                item.Text = item.Name;
            notesTab.Text = notesTab.Name;
            detailTab.Text = detailTab.Name;
            ResumeLayout(false);
            // The range to load: from the first picker to the second, each after the label before it.
            timepickerStart = new ToolStripDateTimePicker { Name = "timepickerStart", Format = DateTimePickerFormat.Short };
            timepickerEnd = new ToolStripDateTimePicker { Name = "timepickerEnd", Format = DateTimePickerFormat.Short };
            infoToolStrip.Items.Insert(infoToolStrip.Items.IndexOf(infoLabel1) + 1, timepickerStart);
            infoToolStrip.Items.Insert(infoToolStrip.Items.IndexOf(infoLabel2) + 1, timepickerEnd);
            exportWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            exportWorker.DoWork += ExportNotesToExcel;
            exportWorker.RunWorkerCompleted += OnWorkerCompleted;
        }
    }
}
