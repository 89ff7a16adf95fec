/*
 * Handles the toolbar and menu events of an HTML editor control that works on the MSHTML document
 * hosted in EditorBrowser. The font handler reads the selection's current font name, size and
 * colour, fills a dialog with them, and applies only the fields left non-empty through
 * ExecCommand. Tool buttons turn their own Name into an editing command. The save, send and
 * shortcut handlers first copy EditorContent.Text into Html when that text box is visible. The
 * smiley handler either pastes HTML at the selection or, in ImmediateSend mode, builds a url and
 * raises onSendExpressionImg.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using mshtml;
using Microsoft.Win32;
using SolteTro.LR.Dialog;


namespace SolteTro.LR
{
    /// <summary>
    /// HTML编辑器
    /// </summary>
    public partial class HtmlEdit2 : UserControl
    {
        private void ShowFontDialog(object sender, EventArgs e)
        {
            IHTMLDocument2 doc;
            IHTMLTxtRange mhr;
            object currForeColor;
            object currFontName;
            object currFontSize;
            object fontValue;

            doc = EditorBrowser.Document.DomDocument as IHTMLDocument2;
            mhr = doc.selection.createRange() as IHTMLTxtRange;

            // The cast gives null when the selection's range is not a text range, and then no
            // dialog is shown.
            if (mhr == null)
            {
                return;
            }

            currFontName = mhr.queryCommandValue("fontname");
            currFontSize = mhr.queryCommandValue("fontsize");
            currForeColor = mhr.queryCommandValue("forecolor");

            HtmlFontForm2 fontFrm = new HtmlFontForm2();

            if (currFontName != null)
            {
                // The current font name is added to the list if it is missing, so that the combo
                // box can display it.
                if (!fontFrm.comboBox1.Items.Contains(currFontName))
                {
                    fontFrm.comboBox1.Items.Add(currFontName);
                }

                fontFrm.comboBox1.Text = currFontName.ToString();
            }

            if (currFontSize != null)
            {
                fontFrm.comboBox2.Text = currFontSize.ToString();
            }

            if (currForeColor != null && !string.IsNullOrEmpty(currForeColor.ToString()))
            {
                fontFrm.comboBox3.SelectedIndex = Convert.ToInt32(currForeColor.ToString()) - 1; 
            }

            if (fontFrm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // fontValue stays null when SelectedIndex is outside 0–8, for example -1 for a typed
            // name, and that null is what reaches ExecCommand.
            fontValue = null;

            if (!string.IsNullOrEmpty(fontFrm.comboBox1.Text.Trim()))
            {
                // Each list position maps to a string fetched by resource id, not to the text
                // shown in the combo box.
                switch (fontFrm.comboBox1.SelectedIndex)
                {
                    case 0:
                        fontValue = GetResourceById(1746);
                        break;
                    case 1:
                        fontValue = GetResourceById(1762);
                        break;
                    case 2:
                        fontValue = GetResourceById(1774);
                        break;
                    case 3:
                        fontValue = GetResourceById(1786);
                        break;
                    case 4:
                        fontValue = GetResourceById(1798);
                        break;
                    case 5:
                        fontValue = GetResourceById(1810);
                        break;
                    case 6:
                        fontValue = GetResourceById(1822);
                        break;
                    case 7:
                        fontValue = GetResourceById(1834);
                        break;
                    case 8:
                        fontValue = GetResourceById(1848);
                        break;
                }

                ExecCommand("fontname", fontValue);
            }

            if (!string.IsNullOrEmpty(fontFrm.comboBox2.Text.Trim()))
            {
                ExecCommand("fontsize", fontFrm.comboBox2.Text);
            }

            if (!string.IsNullOrEmpty(fontFrm.comboBox3.Text.Trim()))
            {
                ExecCommand("forecolor", fontFrm.comboBox3.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// The command is the part of the sender's Name after the last underscore, so a Name of
        /// "btn_Bold" gives "Bold". A Name with no underscore gives -1 from LastIndexOf and uses
        /// the whole name. Types are compared exactly, so a subclass or any other sender does
        /// nothing.
        /// </summary>
        private void ExecuteToolCommand(object sender, EventArgs e)
        {
            string command;
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripButton))
            {
                ToolStripButton btnSender = (ToolStripButton)sender;
                // The length argument is the count of characters after the underscore, so the
                // substring runs to the end of the name.
                command = btnSender.Name.Substring(btnSender.Name.LastIndexOf('_') + 1, btnSender.Name.Length - btnSender.Name.LastIndexOf('_') - 1);
                ExecCommand(command, null);
            }
            else if (sender.GetType() == typeof(System.Windows.Forms.ToolStripSplitButton))
            {
                ToolStripSplitButton btnSplitSender = (ToolStripSplitButton)sender;
                command = btnSplitSender.Name.Substring(btnSplitSender.Name.LastIndexOf('_') + 1, btnSplitSender.Name.Length - btnSplitSender.Name.LastIndexOf('_') - 1);
                ExecCommand(command, null);
            }
            
            else if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
            {
                ToolStripMenuItem btnMenuItem = (ToolStripMenuItem)sender;
                command = btnMenuItem.Name.Substring(btnMenuItem.Name.LastIndexOf('_') + 1, btnMenuItem.Name.Length - btnMenuItem.Name.LastIndexOf('_') - 1);
                ExecCommand(command, null);
            }
        }

        private void SaveContent(object sender, EventArgs e)
        {
            // The source text box, when shown, holds the newest edits, so it is copied into Html
            // before Save runs.
            if (EditorContent.Visible)
            {
                Html = EditorContent.Text;
            }

            Save();
        }


        private void SendContent(object sender, EventArgs e)
        {
            if (EditorContent.Visible)
            {
                Html = EditorContent.Text;
            }

            Send();
        }

        /// <summary>
        /// This sets shortcut kind 1 and saves the site settings. It then sets both menu checks
        /// from the stored kind, so exactly one of StateMenuItem and rIrGet8tdq is checked.
        /// </summary>
        private void UpdateToolbarState(object sender, EventArgs e)
        {
            if (EditorContent.Visible)
            {
                Html = EditorContent.Text;
            }

            SetSendShortcutKind(GetSettings(), 1);
            SaveSiteIdUserSettings(GetWebsiteId(GetSettings()));
            StateMenuItem.Checked = GetSendShortcutKind(GetSettings()) == 1;
            rIrGet8tdq.Checked = !StateMenuItem.Checked;
        }

        /// <summary>
        /// This works like UpdateToolbarState but stores kind 2, which leaves StateMenuItem
        /// unchecked and rIrGet8tdq checked.
        /// </summary>
        private void UseAlternateSendShortcut(object sender, EventArgs e)
        {
            if (EditorContent.Visible)
            {
                Html = EditorContent.Text;
            }

            SetSendShortcutKind(GetSettings(), 2);
            SaveSiteIdUserSettings(GetWebsiteId(GetSettings()));
            StateMenuItem.Checked = GetSendShortcutKind(GetSettings()) == 1;
            rIrGet8tdq.Checked = !StateMenuItem.Checked;
        }

        private void CaptureImage(object sender, EventArgs e)
        {
            CaptureImg();
        }

        /// <summary>
        /// 点击新增表情
        /// </summary>
        private void InsertSmile(object sender, EventArgs e)
        {
            // The dialog gets the local-face setting and the face size. Its result fields are read
            // below only after OK.
            SmileFrm frm = new SmileFrm(UseLocalFaces, FaceSize);
            string url;

            if (frm.ShowDialog() != DialogResult.OK)
            {
                BrowserFoucs();
                return;
            }

            IHTMLDocument2 doc;
            IHTMLTxtRange hmr;

            doc = EditorBrowser.Document.DomDocument as IHTMLDocument2;

            // When the selection type equals this resource string, the method stops without
            // inserting and only restores focus.
            if (doc.selection.type == (string)GetResourceById(1250))
            {
                BrowserFoucs();
                return;
            }

            hmr = (doc.selection.createRange() as IHTMLTxtRange);
            url = "";

            if (frm.CurrentFaceType == SmileFrm.FaceType.System)
            {
                // In immediate mode nothing is pasted. For system faces the url is built only when
                // a handler is attached.
                if (ImmediateSend)
                {
                    if (onSendExpressionImg != null)
                    {
                        // WeiXin faces wrap frm.imgint between two resource strings. Other system
                        // faces use frm.weiboImg as it is.
                        if (frm.IsWeiXin)
                        {
                            url = string.Concat(GetResourceById(1870), frm.imgint, GetResourceById(1992));
                        }
                        else
                        {
                            url = frm.weiboImg;
                        }
                    }
                }
                else
                {
                    if (frm.IsWeiXin)
                    {
                        hmr.pasteHTML(string.Concat(GetResourceById(1870), frm.imgint, GetResourceById(1992)));
                    }
                    else
                    {
                        hmr.pasteHTML(frm.weiboImg);
                    }

                    // collapse(false) puts the caret at the end of the pasted face. The own-face
                    // branch below uses collapse(true), which collapses to the start instead.
                    hmr.collapse(false);
                }
            }
            else if (frm.CurrentFaceType == SmileFrm.FaceType.Own)
            {
                if (ImmediateSend)
                {
                    url = string.Concat(GetResourceById(2092), frm.OwnFaceFile, GetResourceById(2206));
                }
                else
                {
                    hmr.pasteHTML(string.Concat(GetResourceById(2092), frm.OwnFaceFile, GetResourceById(2206)));
                    hmr.collapse(true);
                }
            }

            // In paste mode url stays empty, so the event is raised only for immediate sends that
            // produced a url.
            if (onSendExpressionImg != null && !string.IsNullOrEmpty(url))
            {
                onSendExpressionImg(sender, url);
            }

            // Focus goes back to the browser on every path that gets past the dialog.
            BrowserFoucs();
        }
    }
}
