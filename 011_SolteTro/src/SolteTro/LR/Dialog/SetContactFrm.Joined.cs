// SetContactFrm's parts that no piece holds, written from what its pieces do with them: the controls (no designer part
// stands; each box is the one its Validating/Load/Save code reads), the constructor that wires the handlers the pieces
// hold (operator list -> OnOperatorSelected, save -> RefreshFormState, timer -> OnPollTimerTick, worker ->
// SubmitContactInBackground/OnWorkerCompleted), the load that asks the server for the operator list (status 36770,
// the one branch that reads a stream), the contact fields the worker posts, and the small helpers the pieces call.
// The texts, keys and URL parts are hidden strings (GetResourceString): markers here; the captions are in no file (the
// save button shows its name).
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetContactFrm
    {
        private readonly ListBox OperatorList = new ListBox { Location = new Point(8, 8), Size = new Size(150, 260) };
        private readonly ComboBox TypeCombo = new ComboBox { Location = new Point(250, 8), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox IdTextBox = new TextBox(), EmailAddressBox = new TextBox(), TCacvUS0pkL = new TextBox(), CodeBox = new TextBox(),
            CompanyBox = new TextBox(), EmailBox2 = new TextBox(), RateBox = new TextBox(), EmailBox = new TextBox();
        private readonly Label InfoLabel = new Label { Location = new Point(170, 250), AutoSize = true }, E18cvKAGOTS = new Label { Location = new Point(170, 223), AutoSize = true };
        private readonly LinkLabel EditLink = new LinkLabel { Location = new Point(170, 275), AutoSize = true }, DeleteLink = new LinkLabel { Location = new Point(300, 275), AutoSize = true };
        private readonly Button SaveButton = new Button { Location = new Point(375, 300) };
        private readonly ToolStripStatusLabel StatusLabel = new ToolStripStatusLabel { Spring = true };
        private readonly ToolStripProgressBar ProgressBar = new ToolStripProgressBar { Visible = false };
        private readonly Timer PollTimer = new Timer { Interval = 60000 };
        private readonly BackgroundWorker LoadWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly OperatorsDS_Ext OperatorsData = new OperatorsDS_Ext();

        // The contact fields of the operator/type shown (LoadFields/SaveFields), the keys they are posted under (NameText = the
        // chosen type, DisplayName = the operator; CurrentValue/OriginalName = those of the fields last loaded), the worker's status.
        private string NameText, DisplayName, CurrentValue, OriginalName, StatusMessage, OperatorCode = PublicData.loginuser;
        private string EmailAddress, zNOcv1STJRE, FaxNumber, AddressLine, TitleText, NotesText;
        private new string CompanyName;
        private bool IsEditing, IsNew;
        private double Weight;

        public SetContactFrm()
        {
            ClientSize = new Size(470, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            SaveButton.Text = "SaveButton";
            TextBox[] boxes = { IdTextBox, EmailAddressBox, TCacvUS0pkL, CodeBox, CompanyBox, EmailBox2, RateBox, EmailBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Location = new Point(250, 36 + 27 * i);
                boxes[i].Width = 200;
            }
            IdTextBox.ReadOnly = true;
            StatusStrip strip = new StatusStrip { SizingGrip = false };
            strip.Items.AddRange(new ToolStripItem[] { StatusLabel, ProgressBar });
            Controls.AddRange(new Control[] { OperatorList, TypeCombo, InfoLabel, E18cvKAGOTS, EditLink, DeleteLink, SaveButton, strip });
            Controls.AddRange(boxes);
            if (PublicData.Instance.LngTb != null)
                TypeCombo.DataSource = PublicData.Instance.LngTb;
            OperatorList.SelectedIndexChanged += OnOperatorSelected;
            TypeCombo.SelectedIndexChanged += (s, e) => { NameText = TypeCombo.Text; ValidateForm(); };
            SaveButton.Click += RefreshFormState;
            PollTimer.Tick += OnPollTimerTick;
            LoadWorker.DoWork += SubmitContactInBackground;
            LoadWorker.RunWorkerCompleted += OnWorkerCompleted;
            CompanyBox.Validating += ValidateNameBox;
            TCacvUS0pkL.Validating += ValidateValueBox;
            CodeBox.Validating += ValidateCodeBox;
            EmailBox2.Validating += ValidateQuantityBox;
            RateBox.Validating += ValidateRateBox;
            EmailBox.Validating += ValidateEmailBox;
            CodeBox.KeyPress += HandleNumericKeyPress;
            IdTextBox.KeyPress += HandleTextKeyPress;
            Load += SetContactFrm_Load;
        }

        // The operator list comes first: the worker's only stream branch reads it and OnWorkerCompleted fills the list.
        private void SetContactFrm_Load(object sender, EventArgs e)
        {
            Enabled = false;
            StatusMessage = GetResourceString(36770);
            StartWorker(LoadWorker);
        }

        private static class FormObj { internal static class fmObj { internal static string tag => PublicData.loginuser; } }
        private static class LookupTables { internal static Dictionary<string, int> NameIdTable064; }
        private static class PathMethod { internal static string GetNodeText(string text) => text == null ? "" : HttpUtility.UrlDecode(text); }

        internal static void StartWorker(object worker)
        {
            if (!((BackgroundWorker)worker).IsBusy)
                ((BackgroundWorker)worker).RunWorkerAsync(new string[2]);
        }
        internal static long CheckOperatorPurview(SetOperatorFrm.operatorkind k) => PublicData.CheckPurview(k);
        internal static DataTable GetOperatorsTable(object operatorsDs) => (DataTable)GetOperators(operatorsDs);
        internal static object FindOperatorByName(DataTable table, string name)
        {
            foreach (DataRow row in table.Rows)
                if (row[GetResourceString(29158)].ToString() == name)
                    return row;
            return null;
        }
        internal static string GetIdText() => (string)GetSessionGatewayValue();
        internal static string GetCompletedStatusText() => (string)GetReportGatewayQueryValue();
        internal static object FetchSharedObject() => GetReportGatewayValue();
        internal static string GetEmptyResultMessage() => (string)GetAccountGatewayValue();
        internal static string GetResultMessage() => (string)GetAccountQueriesValue();
        internal static object GetControlText(object control) => ((Control)control).Text;
        internal static object TrimText(object text) => ((string)text).Trim();
        internal static int GetTextLength(object text) => ((string)text).Length;
        internal static void SetControlVisible(object control, bool value) => ((Control)control).Visible = value;
        internal static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        internal static void SetCancel(object args, bool value) => ((CancelEventArgs)args).Cancel = value;
        internal static char GetPressedKeyChar(object args) => ((KeyPressEventArgs)args).KeyChar;
        internal static void SetKeyPressHandled(object args, bool value) => ((KeyPressEventArgs)args).Handled = value;
        internal static bool IsDigitChar(char c) => char.IsDigit(c);
        internal static int GetListSelectedIndex(object list) => ((ListControl)list).SelectedIndex;
        internal static object GetListBoxSelectedItem(object list) => ((ListBox)list).SelectedItem;
        internal static bool StringEquals(object first, object second) => (string)first == (string)second;
        internal static bool MatchesPattern(object text, object pattern) => Regex.IsMatch((string)text, (string)pattern);
        internal static object CreateWebRequest(object url) => System.Net.WebRequest.Create((string)url);
        internal static object ConcatThreeStrings(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);
        internal static object OpenRegistrySubKey(RegistryKey key, object name, bool writable) => key.OpenSubKey((string)name, writable);
        internal static RegistryValueKind GetRegistryValueKind(RegistryKey key, string name) => key.GetValueKind(name);
        internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show((string)text, (string)caption, buttons, icon);
    }
}
