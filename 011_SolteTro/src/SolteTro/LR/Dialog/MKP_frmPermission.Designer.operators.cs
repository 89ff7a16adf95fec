// MKP_frmPermission's designer part (the repository holds none; written from its code): the controls its pieces use,
// typed as they handle them, on the wizard's six pages (the operators, the role templates, the functions with the level
// choice, the access mode, the name and description, the codes), the back, next and save buttons and the status
// strip, and its handlers wired to the controls they serve. The tab headers are hidden by the pages' Region, as the
// pieces set it, so the buttons move between the pages.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    partial class MKP_frmPermission
    {
        private IContainer components = new Container();
        private TabControl permissionTabs;
        private TabPage accessTab, tabRoles, tabUsers, tabGroups, tabReports, tabAdvanced;
        private CheckedListBox permissionList, operatorList;
        private ListBox roleListBox;
        private ComboBox operatorCombo;
        private Label statusLabel;
        private CheckBox allowAllCheck, allowCheck, activeCheck;
        private RadioButton radioFullAccess, radioReadOnly, radioEditable;
        private TextBox nameTextBox, descriptionBox, codeTextBox, codeBox;
        private Button addButton, removeButton2, editButton, deleteButton, applyButton, removeButton, XOoFpouCX8h, cancelButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel2;
        private ToolStripProgressBar progressBar;
        private Timer refreshTimer;
        private BackgroundWorker loadWorker, saveWorker;

        private void InitializeComponent()
        {
            permissionTabs = new TabControl { Dock = DockStyle.Fill };
            accessTab = new TabPage("1"); tabRoles = new TabPage("2"); tabUsers = new TabPage("3");
            tabGroups = new TabPage("4"); tabReports = new TabPage("5"); tabAdvanced = new TabPage("6");
            permissionList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            operatorList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            roleListBox = new ListBox { Dock = DockStyle.Fill, Enabled = false };
            operatorCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            statusLabel = new Label { AutoSize = true, Visible = false };
            allowAllCheck = new CheckBox { AutoSize = true }; allowCheck = new CheckBox { AutoSize = true }; activeCheck = new CheckBox { AutoSize = true };
            radioFullAccess = new RadioButton { AutoSize = true }; radioReadOnly = new RadioButton { AutoSize = true, Checked = true }; radioEditable = new RadioButton { AutoSize = true };
            nameTextBox = new TextBox(); descriptionBox = new TextBox { Multiline = true, Height = 60 };
            codeTextBox = new TextBox(); codeBox = new TextBox { Multiline = true, Height = 60 };
            addButton = new Button { Text = "*" }; removeButton2 = new Button { Text = "~" };
            editButton = new Button { Text = "..." }; deleteButton = new Button { Text = "-" };
            applyButton = new Button { Text = "<" }; removeButton = new Button { Text = ">" };
            XOoFpouCX8h = new Button { Text = "OK" }; cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            statusStrip = new StatusStrip();
            statusLabel2 = new ToolStripStatusLabel { Spring = true };
            progressBar = new ToolStripProgressBar { Visible = false };
            refreshTimer = new Timer(components) { Interval = 400 };
            loadWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            saveWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

            Page(accessTab, permissionList, addButton, removeButton2);
            Page(tabRoles, roleListBox, allowAllCheck, editButton, deleteButton);
            Page(tabUsers, operatorList, statusLabel, operatorCombo);
            Page(tabGroups, null, radioFullAccess, radioReadOnly, radioEditable);
            Page(tabReports, null, allowCheck, nameTextBox, descriptionBox);
            Page(tabAdvanced, null, activeCheck, codeTextBox, codeBox);
            permissionTabs.TabPages.AddRange(new[] { accessTab, tabRoles, tabUsers, tabGroups, tabReports, tabAdvanced });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancelButton, XOoFpouCX8h, removeButton, applyButton });
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel2, progressBar });
            Controls.Add(permissionTabs);
            Controls.Add(buttons);
            Controls.Add(statusStrip);
            CancelButton = cancelButton;
            ClientSize = new Size(480, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Shown += OnHelpRequested;
            permissionTabs.SelectedIndexChanged += OnResizeHandler;
            addButton.Click += SetButtonsForSelection;
            removeButton2.Click += UpdateAddRemoveState;
            permissionList.SelectedIndexChanged += OnListChanged;
            permissionList.MouseUp += OnListMouseUp;
            roleListBox.SelectedIndexChanged += RefreshRoleButtons;
            allowAllCheck.CheckedChanged += (s, e) => roleListBox.Enabled = !allowAllCheck.Checked;
            editButton.Click += OnRenameClick;
            deleteButton.Click += removeRToolStripMenuItem_Click;
            allowCheck.CheckedChanged += OnPrimaryCheckChanged;
            activeCheck.CheckedChanged += OnTertiaryCheckChanged;
            applyButton.Click += HandleTabChanged;
            removeButton.Click += (s, e) => permissionTabs.SelectedIndex = Math.Min(permissionTabs.SelectedIndex + 1, permissionTabs.TabCount - 1);
            XOoFpouCX8h.Click += OnSaveClicked;
            refreshTimer.Tick += OnProgressTick;
            loadWorker.DoWork += SyncPurviews;
            loadWorker.RunWorkerCompleted += OnSyncCompleted;
            saveWorker.DoWork += DownloadPermissions;
            saveWorker.RunWorkerCompleted += OnLoadCompleted;
        }

        private static void Page(TabPage page, Control fill, params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            panel.Controls.AddRange(controls);
            if (fill != null) page.Controls.Add(fill);
            page.Controls.Add(panel);
        }
    }
}
