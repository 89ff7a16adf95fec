// MakeCodeFrm's members that its designer (.2.designer.cs) and handlers use and no piece declares: the controls its
// InitializeComponent creates, the constructor, the option values the sub-dialogs edit, the designer-wired handlers
// no piece holds, and the page/code refresh. The code templates and preview paths are hidden strings (the form's
// lookup returns markers; MakeCode's twin GenerateCode is built of its own hidden strings over other controls):
// generating the site's code does not work; the code box shows a marker of the chosen tab.
using System;
using System.Collections;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MakeCodeFrm
    {
        private CheckBox EnableSpacesCheckBox;
        private CheckBox IncludeHeaderCheckBox;
        private TabControl OptionTabs;
        private TextBox OutputTextBox;
        private TextBox SecondaryTextBox;
        private ComboBox TypeComboBox;
        private CheckBox UppercaseCheckBox;
        private CheckBox autoInviteCheckBox;
        private LinkLabel autoInviteLink;
        private Panel buttonPanel;
        private Button cancelButton;
        private CheckBox chatImageCheckBox;
        private ComboBox chatImageComboBox;
        private GroupBox chatImageGroupBox;
        private CheckBox chatTextCheckBox;
        private GroupBox chatTextGroupBox;
        private ComboBox chatTextLinkComboBox;
        private Button closeButton;
        private TextBox codeTextBox;
        private Button confirmButton;
        private LinkLabel editChatImageLink;
        private LinkLabel editChatTextLink;
        private TabPage extraTabPage1;
        private TabPage extraTabPage2;
        private TabPage extraTabPage3;
        private Button fillButton;
        private ComboBox formatComboBox1;
        private ComboBox formatComboBox2;
        private Label formatLabel1;
        private Label formatLabel10;
        private Label formatLabel2;
        private Label formatLabel3;
        private Label formatLabel4;
        private Label formatLabel5;
        private Label formatLabel6;
        private Label formatLabel7;
        private Label formatLabel8;
        private Label formatLabel9;
        private TabPage formatTabPage;
        private TextBox formatTextBox1;
        private TextBox formatTextBox2;
        private TextBox formatTextBox3;
        private ComboBox inputComboBox1;
        private ComboBox inputComboBox2;
        private ComboBox inputComboBox3;
        private Label inputLabel1;
        private Label inputLabel10;
        private Label inputLabel2;
        private Label inputLabel3;
        private Label inputLabel4;
        private Label inputLabel5;
        private Label inputLabel6;
        private Label inputLabel7;
        private Label inputLabel8;
        private Label inputLabel9;
        private TabPage inputTabPage;
        private TextBox inputTextBox1;
        private TextBox inputTextBox2;
        private TextBox inputTextBox3;
        private ComboBox languageComboBox;
        private WebBrowser previewBrowser;
        private TabPage previewTabPage;
        private LinkLabel removeChatImageLink;
        private LinkLabel removeChatTextLink;
        private CheckBox settingsCheckBox;
        private Label settingsLabel1;
        private Label settingsLabel2;
        private Label settingsLabel3;
        private Label settingsLabel4;
        private Label settingsLabel5;
        private TabPage settingsTabPage;
        private TextBox settingsTextBox;
        private Label statusLabel;

        private readonly string[] OptionValues = { "", "", "", "" };
        private readonly string[] PreviewLines = { "", "", "", "", "" };
        private readonly string[] ResultLines = { "", "", "", "", "" };
        private readonly Hashtable ImageTable = new Hashtable();
        private readonly Hashtable TextTb = new Hashtable();
        private readonly string CodeText = PublicData.Instance.serverurl1 ?? "";

        public MakeCodeFrm()
        {
            InitializeComponent();
            Font = FontHelper.GetDefaultFont();
            languageComboBox.Items.Add("");
            languageComboBox.SelectedIndex = 0;
        }

        private void MakeCodeFrm_Load(object sender, EventArgs e) => HandleLoad(sender, e);

        // The designer wires the format tab's fourth label to this handler; no piece holds its body.
        private void FormatLabelClick(object sender, EventArgs e) { }

        /// <summary>Ctrl+A selects the whole text (as MakeCode's TextBox_KeyDown).</summary>
        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A) ((TextBox)sender).SelectAll();
        }

        /// <summary>While the preview loads the tabs are locked (PreviewBrowserDocumentCompleted unlocks them).</summary>
        private void PreviewBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            UseWaitCursor = true;
            statusLabel.Visible = true;
            OptionTabs.Enabled = false;
        }

        private bool IsCodeTab => OptionTabs.SelectedIndex == 0 || OptionTabs.SelectedIndex == 5 || OptionTabs.SelectedIndex == 6;

        /// <summary>Refreshes the chosen tab: a code tab regenerates its code, a preview tab loads the site's page.</summary>
        private void NavigateMakeCodePage()
        {
            if (IsCodeTab) GenerateCode();
            else if (Uri.IsWellFormedUriString(CodeText, UriKind.Absolute)) previewBrowser.Navigate(new Uri(CodeText));
        }

        // CallWithFlag's target (no handler calls it): the text escaped for a script string when asked.
        private static object NormalizeText(object text, bool escape) => escape ? System.Web.HttpUtility.JavaScriptStringEncode((string)text) : text;

        private void GenerateCode() => codeTextBox.Text = "[code:" + OptionTabs.SelectedIndex + "]";
    }
}
