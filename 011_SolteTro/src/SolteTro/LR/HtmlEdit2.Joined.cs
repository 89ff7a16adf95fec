// The half of the chat editor HtmlEdit2 that the first commit does not hold, written from its callers (MainFrm and
// the dialogs that host it) and from its own designer part: the controls that part creates, the handlers it wires,
// the wrappers it calls, and the properties, methods and events the hosts use.
// The buttons' names and texts are hidden strings (GetResourceById); which button does which job is taken from the
// property the hosts set for it. Handlers whose job is named only by hidden strings do nothing.
// Under Mono the WebBrowser has no document, so the editor keeps the HTML it is given and reads it back from there.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using BindingControls;
using Controls;
using mshtml;

namespace SolteTro.LR
{
    public partial class HtmlEdit2 : UserControl
    {
        public delegate void OnSendHandler(object sender, EventArgs e);
        public delegate void OnSaveHandler(object sender, EventArgs e);
        public delegate void OnHtmEnterHandler(object sender, EventArgs e);
        public delegate void OnHtmLeaveHandler(object sender, EventArgs e);
        public delegate void OnSetStyleHandler(object sender, EventArgs e);
        public delegate void OnRecordSoundHandler(object sender, EventArgs e);
        public delegate void OnSendUrlHandler(object sender, EventArgs e);
        public delegate void OnTranslateHandler(object sender, EventArgs e);
        public delegate void OnRunVisitorFastAppHandler(object sender, EventArgs e);
        public delegate void OnSendImgHandler(object sender, EventArgs e);
        public delegate void OnSendFileHandler(object sender, EventArgs e);
        public delegate void OnCaptureImgHandler(object sender, EventArgs e);
        public delegate void OnSetHtmlEnableHandler(object sender, EventArgs e);
        public delegate void OnSendExpressionImgHandler(object sender, string url);

        public event OnSendHandler OnSend;
        public event OnSaveHandler OnSave;
        public event OnHtmEnterHandler OnHtmEnter;
        public event OnHtmLeaveHandler OnHtmLeave;
        public event OnSetStyleHandler OnSetStyle;
        public event OnRecordSoundHandler OnRecordSound;
        public event OnSendUrlHandler OnSendUrl;
        public event OnTranslateHandler OnTranslate;
        public event OnSendHandler OnInvitation;
        public event OnSendImgHandler OnSendImg;
        public event OnSendFileHandler OnSendFile;
        public event OnCaptureImgHandler OnCaptureImg;
        public event OnRunVisitorFastAppHandler OnRunVisitorFastApp { add { visitorRunHandler += value; } remove { visitorRunHandler -= value; } }
        public event OnSetHtmlEnableHandler OnSetHtmlEnable { add { completionHandler += value; } remove { completionHandler -= value; } }
        public event OnSendExpressionImgHandler OnSendExpressionImg { add { onSendExpressionImg += value; } remove { onSendExpressionImg -= value; } }

        private OnRunVisitorFastAppHandler visitorRunHandler;
        private OnSetHtmlEnableHandler completionHandler;
        private OnSendExpressionImgHandler onSendExpressionImg;

        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripSplitButton sendSplitButton;
        private ContainerContextMenu sendContextMenu;
        private ToolStripMenuItem sendMenuItem1, StateMenuItem, sendSubMenuItem, sendMenuItem2, sendMenuItem3, sendMenuItem4;
        private ToolStripDropDownButton dropDownButton, moreDropDownButton;
        private ToolStripMenuItem dropDownMenuItem, moreMenuItem1, moreMenuItem2, moreMenuItem3;
        private ToolStripButton toolButton1, runVisitorButton, toolButton2, toolButton3, toolButton4, toolButton5, toolButton6;
        private ToolStripButton captureButton, tsbReplys, smileButton, toolButton7, saveButton, completeButton, fontButton, deleteButton;
        public ToolStripButton freetel_toolStripButton1;
        private ToolStripButton toolButton8, toolButton9, toolButton10, toolButton11, toolButton12, toolButton13, toolButton14;
        private ToolStripButton commandButton1, commandButton2, commandButton3, commandButton4, commandButton5, commandButton6, commandButton7;
        private ToolStripButton commandButton8, commandButton9, commandButton10, commandButton11, commandButton12, commandButton13, commandButton14;
        private ToolStripButton commandButton15, commandButton16, commandButton17, commandButton18, commandButton19, commandButton20;
        private ToolStripSeparator separator1, separator2;
        private CustomTextBox EditorContent;
        private MyWebBrowser EditorBrowser;

        /// <summary>The HTML last given to or typed in the editor (the page's body when the browser has a document).</summary>
        private string html = "";

        public HtmlEdit2()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The second item of the send-shortcut menu (kind 2), named so in the handlers.</summary>
        private ToolStripMenuItem rIrGet8tdq => sendSubMenuItem;

        #region properties the hosts set
        public bool ImmediateSend { get; set; }
        public int ChatEditKind { get; set; }
        public bool MYVCustomerInfo { get; set; }
        /// <summary>Shows the operator's own faces in the smiley dialog.</summary>
        public bool ShowZDY { get; set; }
        private bool UseLocalFaces => ShowZDY;
        /// <summary>WeChat chats get the WeChat face set.</summary>
        private bool FaceSize => ChatEditKind == 1;

        public bool CannSend { get => sendSplitButton.Enabled; set => sendSplitButton.Enabled = value; }
        public bool CanInsertPic { get => toolButton5.Visible; set => toolButton5.Visible = value; }
        public bool CannSendFile { get => toolButton6.Visible; set => toolButton6.Visible = value; }
        public bool CanCapture { get => captureButton.Visible; set => captureButton.Visible = value; }
        public bool CanSendFacePic { get => smileButton.Visible; set => smileButton.Visible = value; }
        public bool CanSendtsbReplys { get => tsbReplys.Visible; set => tsbReplys.Visible = value; }
        public bool CanRunVisitorFastApp { get => runVisitorButton.Visible; set => runVisitorButton.Visible = value; }
        public bool CanRecordSound { get => toolButton2.Visible; set => toolButton2.Visible = value; }
        public bool CanTranslate { get => toolButton3.Visible; set => toolButton3.Visible = value; }
        public bool CanCode { get => toolButton4.Visible; set => toolButton4.Visible = value; }
        public bool CanPushFileImage { get => toolButton7.Visible; set => toolButton7.Visible = value; }
        public bool WXPictureVisible { get => toolButton1.Visible; set => toolButton1.Visible = value; }
        public bool WXPictureEnable { get => toolButton1.Enabled; set => toolButton1.Enabled = value; }
        public bool InvitationToolStripMenuItemEnabled { get => sendMenuItem4.Enabled; set => sendMenuItem4.Enabled = value; }
        public bool CanSetWordStyle { get => dropDownButton.Enabled; set => dropDownButton.Enabled = value; }
        public string wordStyleButtonText { get => dropDownButton.Text; set => dropDownButton.Text = value; }
        public string WordStyleMenuItemText { get => dropDownMenuItem.Text; set => dropDownMenuItem.Text = value; }
        #endregion

        #region content
        public string Html
        {
            get
            {
                if (EditorContent.Visible)
                    return EditorContent.Text;
                HtmlDocument doc = EditorBrowser.Document;
                if (doc != null && doc.Body != null)
                    html = doc.Body.InnerHtml ?? "";
                return html;
            }
            set
            {
                html = value ?? "";
                EditorContent.Text = html;
                HtmlDocument doc = EditorBrowser.Document;
                if (doc != null && doc.Body != null)
                    doc.Body.InnerHtml = html;
            }
        }

        /// <summary>Shows a whole page (read-only views); its body becomes the editor's HTML.</summary>
        public string DocumentText
        {
            get => EditorBrowser.DocumentText;
            set
            {
                EditorBrowser.DocumentText = value;
                Match body = Regex.Match(value ?? "", "<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                html = body.Success ? body.Groups[1].Value : (value ?? "");
            }
        }

        /// <summary>The message as plain text.</summary>
        public string outerText => HtmlToText(Html);

        // The e-mail, note and code dialogs name the same values so.
        public string HtmlText { get => Html; set => Html = value; }
        public string BodyHtml { get => Html; set => Html = value; }
        public string BodyText => outerText;
        public string GetBodyText() => outerText;
        public bool Scrollbars { get => EditorBrowser.ScrollBarsEnabled; set => EditorBrowser.ScrollBarsEnabled = value; }

        public static string HtmlToText(string html)
        {
            string text = Regex.Replace(html ?? "", "<br\\s*/?>|</p>", "\r\n", RegexOptions.IgnoreCase);
            return HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Trim();
        }

        public void ResetHtml()
        {
            Html = "";
        }

        /// <summary>Adds text at the end of the message, as typed.</summary>
        public void InputText(string text)
        {
            Html = Html + HttpUtility.HtmlEncode(text ?? "");
        }

        public void InsertPic(string path)
        {
            Html = Html + "<img src='" + path + "'/>";
        }

        /// <summary>Leaves the source view: its text becomes the page again.</summary>
        public void ChangeToHtml()
        {
            if (EditorContent.Visible)
            {
                Html = EditorContent.Text;
                EditorContent.Visible = false;
                EditorBrowser.Visible = true;
            }
        }
        #endregion

        #region actions
        public void Send()
        {
            if (OnSend != null)
                OnSend(this, EventArgs.Empty);
        }

        public void Save()
        {
            if (OnSave != null)
                OnSave(this, EventArgs.Empty);
        }

        public void SaveConfig()
        {
            Properties.Settings.Default.Save();
        }

        public void CaptureImg()
        {
            if (OnCaptureImg != null)
                OnCaptureImg(this, EventArgs.Empty);
        }

        public void BrowserFoucs()
        {
            if (EditorContent.Visible)
                EditorContent.Focus();
            else
                EditorBrowser.Focus();
        }

        public bool BrowserFocused()
        {
            return EditorBrowser.ContainsFocus || EditorContent.Focused;
        }

        /// <summary>Runs an editing command on the page (bold, font name…); without a document nothing changes.</summary>
        private void ExecCommand(string command, object value)
        {
            HtmlDocument doc = EditorBrowser.Document;
            if (doc != null)
                doc.ExecCommand(command, false, value);
        }

        /// <summary>Mode 0 is a rich-text chat; other modes (app and ad-platform chats) take plain text, so the formatting tools go.</summary>
        public void SetToolMode(int mode)
        {
            bool rich = mode == 0;
            foreach (ToolStripItem item in new ToolStripItem[] { fontButton, deleteButton, separator2, commandButton1, commandButton2,
                commandButton3, commandButton4, commandButton5, commandButton6, commandButton7, commandButton8, commandButton9, commandButton10,
                commandButton11, commandButton12, commandButton13, commandButton14, commandButton15, commandButton16, commandButton17,
                commandButton18, commandButton19, commandButton20 })
                item.Visible = rich;
        }

        public void SetToolEnble(bool enable)
        {
            toolStrip.Enabled = enable;
        }

        public void SetWordStyle()
        {
            dropDownButton.Visible = true;
        }

        public void InvisibleWordStyle()
        {
            dropDownButton.Visible = false;
        }

        public void SetAudioStyle()
        {
            toolButton2.Visible = true;
        }

        public void SetBaiduNMDataButtonVisible(bool visible)
        {
            toolButton8.Visible = visible;
        }
        #endregion

        #region handlers the designer part wires
        private void HtmlEdit2Load(object sender, EventArgs e)
        {
            EditorContent.Visible = false;
            EditorContent.Dock = DockStyle.Fill;
            EditorBrowser.Dock = DockStyle.Fill;
            toolStrip.Dock = DockStyle.Top;
            EditorBrowser.FnCheckBlockEnter = IsSendKey;
            StateMenuItem.Checked = GetSendShortcutKind(GetSettings()) == 1;
            rIrGet8tdq.Checked = !StateMenuItem.Checked;
            if (EditorBrowser.Document == null)
                EditorBrowser.DocumentText = "<html><body>" + html + "</body></html>";
        }

        private void EditorBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            IHTMLDocument2 doc = EditorBrowser.Document == null ? null : EditorBrowser.Document.DomDocument as IHTMLDocument2;
            if (doc != null)
                doc.designMode = "On";
            if (EditorBrowser.Document != null && EditorBrowser.Document.Body != null)
            {
                EditorBrowser.Document.Body.InnerHtml = html;
                EditorBrowser.Document.Body.GotFocus += (s, a) => EditorContentEnter(s, EventArgs.Empty);
            }
        }

        /// <summary>Kind 1: Enter sends (Ctrl+Enter is a new line); kind 2: Ctrl+Enter sends.</summary>
        private bool IsSendKey()
        {
            bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
            bool send = GetSendShortcutKind(GetSettings()) == 2 ? ctrl : !ctrl;
            if (send)
                Send();
            return send;
        }

        private void EditorContentKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && (GetSendShortcutKind(GetSettings()) == 2) == e.Control)
            {
                e.SuppressKeyPress = true;
                Html = EditorContent.Text;
                Send();
            }
        }

        private void EditorContentTextChanged(object sender, EventArgs e)
        {
            if (EditorContent.Visible)
                html = EditorContent.Text;
        }

        private void EditorContentEnter(object sender, EventArgs e)
        {
            if (OnHtmEnter != null)
                OnHtmEnter(this, EventArgs.Empty);
        }

        private void EditorContentLeave(object sender, EventArgs e)
        {
            if (OnHtmLeave != null)
                OnHtmLeave(this, EventArgs.Empty);
        }

        /// <summary>The second send-shortcut item stores kind 2.</summary>
        private void SendSubMenuItemClick(object sender, EventArgs e)
        {
            UseAlternateSendShortcut(sender, e);
        }

        private void SendMenuItem4Click(object sender, EventArgs e)
        {
            if (OnInvitation != null)
                OnInvitation(this, EventArgs.Empty);
        }

        private void DropDownMenuItemClick(object sender, EventArgs e)
        {
            if (OnSetStyle != null)
                OnSetStyle(this, EventArgs.Empty);
        }

        private void ToolButton2Click(object sender, EventArgs e)
        {
            if (OnRecordSound != null)
                OnRecordSound(this, EventArgs.Empty);
        }

        private void ToolButton3Click(object sender, EventArgs e)
        {
            if (OnTranslate != null)
                OnTranslate(this, EventArgs.Empty);
        }

        private void ToolButton4Click(object sender, EventArgs e)
        {
            if (OnSendUrl != null)
                OnSendUrl(this, EventArgs.Empty);
        }

        private void ToolButton5Click(object sender, EventArgs e)
        {
            if (OnSendImg != null)
                OnSendImg(this, EventArgs.Empty);
        }

        private void ToolButton6Click(object sender, EventArgs e)
        {
            if (OnSendFile != null)
                OnSendFile(this, EventArgs.Empty);
        }

        /// <summary>The source-view toggle: the text box shows the HTML for editing by hand, and back.</summary>
        private void ToolButton7Click(object sender, EventArgs e)
        {
            if (EditorContent.Visible)
            {
                ChangeToHtml();
                return;
            }
            EditorContent.Text = Html;
            EditorBrowser.Visible = false;
            EditorContent.Visible = true;
        }

        private void ToolButton1Click(object sender, EventArgs e) { }
        private void ToolButton8Click(object sender, EventArgs e) { }
        private void ToolButton9Click(object sender, EventArgs e) { }
        private void ToolButton10Click(object sender, EventArgs e) { }
        private void ToolButton11Click(object sender, EventArgs e) { }
        private void ToolButton12Click(object sender, EventArgs e) { }
        private void ToolButton13Click(object sender, EventArgs e) { }
        private void ToolButton14Click(object sender, EventArgs e) { }
        private void SendMenuItem2Click(object sender, EventArgs e) { }
        private void SendMenuItem3Click(object sender, EventArgs e) { }
        private void MoreDropDownButtonClick(object sender, EventArgs e) { }
        private void MoreMenuItem1Click(object sender, EventArgs e) { }
        private void MoreMenuItem2Click(object sender, EventArgs e) { }
        private void MoreMenuItem3Click(object sender, EventArgs e) { }
        private void FreetelButtonClick(object sender, EventArgs e) { }
        #endregion

        #region wrappers the designer part and the handlers call
        internal static object GetSettings() => Properties.Settings.Default;
        internal static int GetSendShortcutKind(object settings) => ((Properties.Settings)settings).SendShortCutKind;
        internal static void SetSendShortcutKind(object settings, int kind) => ((Properties.Settings)settings).SendShortCutKind = kind;
        internal static object GetWebsiteId(object settings) => ((Properties.Settings)settings).websiteid;
        internal static void SaveSiteIdUserSettings(object siteId) => PublicData.SaveSiteidUserSets((string)siteId);

        /// <summary>The token named this control's own type, whose resources the designer part applies.</summary>
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token) => typeof(HtmlEdit2).TypeHandle;
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

        internal static void ApplyResourcesTo(object manager, object target, object name) => ((ComponentResourceManager)manager).ApplyResources(target, (string)name);

        internal static Color GetRedColor() => Color.Red;
        /// <summary>The toolbar's images are not in the repo.</summary>
        internal static Image GetDeleteImage() => null;
        internal static Image GetResourceObjectA() => null;
        internal static Image GetResourceObjectB() => null;
        internal static Image GetResourceObjectC() => null;

        internal static void SuspendControlLayout(object c) => ((Control)c).SuspendLayout();
        internal static void SuspendContainerLayout(object c) => ((Control)c).SuspendLayout();
        internal static void ResumeControlLayout(object c, bool perform) => ((Control)c).ResumeLayout(perform);
        internal static void ResumeContainerLayout(object c, bool perform) => ((Control)c).ResumeLayout(perform);
        internal static void PerformControlLayout(object c) => ((Control)c).PerformLayout();
        internal static void PerformContainerLayout(object c) => ((Control)c).PerformLayout();
        internal static void SetToolStripGripStyle(object strip, ToolStripGripStyle style) => ((ToolStrip)strip).GripStyle = style;
        internal static object GetToolStripItems(object strip) => ((ToolStrip)strip).Items;
        internal static object GetDropDownItems(object item) => ((ToolStripDropDownItem)item).DropDownItems;
        internal static void AddToolStripItems(object items, ToolStripItem[] range) => ((ToolStripItemCollection)items).AddRange(range);
        internal static void SetControlIdentifier(object c, object name) => ((Control)c).Name = (string)name;
        internal static void SetControlName(object c, object name) => ((Control)c).Name = (string)name;
        internal static void SetToolStripItemName(object item, object name) => ((ToolStripItem)item).Name = (string)name;
        internal static void SetDropDown(object item, object dropDown) => ((ToolStripDropDownItem)item).DropDown = (ToolStripDropDown)dropDown;
        internal static void SetOwnerItem(object dropDown, object item) => ((ToolStripDropDown)dropDown).OwnerItem = (ToolStripItem)item;
        internal static void SetItemMargin(object item, Padding margin) => ((ToolStripItem)item).Margin = margin;
        internal static void SetDisplayStyle(object item, ToolStripItemDisplayStyle style) => ((ToolStripItem)item).DisplayStyle = style;
        internal static void SetForeColor(object item, Color color) => ((ToolStripItem)item).ForeColor = color;
        internal static void SetItemImage(object item, Image image) => ((ToolStripItem)item).Image = image;
        internal static void AddClickHandler(object item, EventHandler handler) => ((ToolStripItem)item).Click += handler;
        internal static void AddButtonClickHandler(object item, EventHandler handler) => ((ToolStripSplitButton)item).ButtonClick += handler;
        internal static void SetAcceptsReturn(object box, bool value) => ((TextBox)box).AcceptsReturn = value;
        internal static void AddTextChangedHandler(object c, EventHandler handler) => ((Control)c).TextChanged += handler;
        internal static void AddKeyDownHandler(object c, KeyEventHandler handler) => ((Control)c).KeyDown += handler;
        internal static void AddEnterHandler(object c, EventHandler handler) => ((Control)c).Enter += handler;
        internal static void AddLeaveHandler(object c, EventHandler handler) => ((Control)c).Leave += handler;
        internal static void SetAllowNavigation(object browser, bool value) => ((WebBrowser)browser).AllowNavigation = value;
        internal static void SetAllowWebBrowserDrop(object browser, bool value) => ((WebBrowser)browser).AllowWebBrowserDrop = value;
        internal static void SetCheckBlockEnter(object browser, object check) => ((MyWebBrowser)browser).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)check;
        internal static void SetMinimumSize(object c, Size size) => ((Control)c).MinimumSize = size;
        internal static void SetTabStop(object c, bool value) => ((Control)c).TabStop = value;
        internal static void AddDocumentCompletedHandler(object browser, WebBrowserDocumentCompletedEventHandler handler) => ((WebBrowser)browser).DocumentCompleted += handler;
        internal static void SetAutoScaleMode(object c, AutoScaleMode mode) => ((ContainerControl)c).AutoScaleMode = mode;
        internal static object GetControls(object c) => ((Control)c).Controls;
        internal static void AddControl(object controls, object c) => ((Control.ControlCollection)controls).Add((Control)c);
        internal static void AddLoadHandler(object c, EventHandler handler) => ((UserControl)c).Load += handler;
        #endregion
    }
}
