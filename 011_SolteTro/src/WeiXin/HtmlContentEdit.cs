/*
 * Implements the toolbar, menu and dialog handlers of an HTML message editor built on a WebBrowser
 * control and its mshtml document. Toolbar and menu clicks turn the sender's control name into an
 * editing command for ExecCommand, while the smiley and font handlers open a dialog and then write
 * into the current selection. Send, save and the two send-mode handlers first copy the source
 * editor's text into Html when that editor is visible, so that edits made in source view are kept.
 * The send-mode handlers store a per-website setting and then set both menu check marks from it.
 */
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Controls;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SolteTro;
using LiveReception.Properties;


namespace WeiXin
{
    public partial class HtmlContentEdit : Form
    {
        #region ToolClick

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolbarItemClick(object sender, EventArgs e)
        {
            // The command is the part of the sender's Name after its first underscore:
            // "toolbars_bold" gives "bold", "toolbars_capture_img" gives "capture_img", and a name
            // with no underscore (IndexOf returns -1) is used whole.
            string command = "";
            // The checks compare exact runtime types, so a subclass of these items does not match,
            // and any other sender returns without running a command.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripSplitButton))
            {
                System.Windows.Forms.ToolStripSplitButton tb = (System.Windows.Forms.ToolStripSplitButton)sender;
                command = tb.Name.Substring(tb.Name.IndexOf("_")+1, tb.Name.Length - tb.Name.IndexOf("_")-1);
            }
            else
            {
                if (sender.GetType() == typeof(System.Windows.Forms.ToolStripButton))
                {
                   
                    System.Windows.Forms.ToolStripButton tb = (System.Windows.Forms.ToolStripButton)sender;
                    command = tb.Name.Substring(tb.Name.IndexOf("_") + 1, tb.Name.Length - tb.Name.IndexOf("_") - 1);
                }
                else
                {
                    ToolStripMenuItem td;
                    if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                    {
                        td = (System.Windows.Forms.ToolStripMenuItem)sender;
                        command = td.Name.Substring(td.Name.IndexOf("_") + 1, td.Name.Length - td.Name.IndexOf("_") - 1);
                    }
                    else
                    {
                        return;
                    }
                }
            }

            ExecCommand(command, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendRequested(object sender, EventArgs e)
        {
            // When the source editor is visible, its text is newer than the browser document, so
            // it is copied into Html before sending.
            if (this.editor.Visible)
            {
                Html = this.editor.Text;
            }

            this.Send();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveRequested(object sender, EventArgs e)
        {
            if (this.editor.Visible)
            {
                Html = this.editor.Text;
            }

            this.Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateToolbarState(object sender, EventArgs e)
        {
            if (this.editor.Visible)
            {
                Html = this.editor.Text;
            }

            // Kind 1 is saved for the current website, and the check marks are then read back from
            // the setting, so the two menu items always show opposite states.
            Settings.Default.SendShortCutKind = 1;
            SaveSiteIdUserSets(Settings.Default.WebsiteId);
            modeMenuItem.Checked = (Settings.Default.SendShortCutKind == 1);
            stateMenuItem.Checked = !modeMenuItem.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFormatMenus(object sender, EventArgs e)
        {
            if (this.editor.Visible)
            {
                Html = this.editor.Text;
            }

            // The same as the handler above, but it stores kind 2, which leaves modeMenuItem
            // unchecked and stateMenuItem checked.
            Settings.Default.SendShortCutKind = 2;
            SaveSiteIdUserSets(Settings.Default.WebsiteId);
            modeMenuItem.Checked = (Settings.Default.SendShortCutKind == 1);
            stateMenuItem.Checked = !modeMenuItem.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void toolbars_capture_img_Click(object sender, EventArgs e)
        {
            this.CaptureImg();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertSmiley(object sender, EventArgs e)
        {
            SmileFrm ly = new SmileFrm(this.faceEnabled, this.faceSize);
            mshtml.IHTMLDocument2 doc;
            mshtml.IHTMLTxtRange o;

            // Nothing is inserted on cancel, but focus is returned to the browser in either case.
            if (ly.ShowDialog() == DialogResult.OK)
            {
                doc = this.webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;

                // Markup is pasted only when the selection type differs from the resource-string
                // value.
                if (doc.selection.type != GetResourceString(1250).ToString())
                {
                    o = doc.selection.createRange() as mshtml.IHTMLTxtRange;

                    // System faces are given by number: outside WeiXin mode, imgint 5 gives an
                    // image at the server URL plus "/imges/face/5.gif". In WeiXin mode the tag is
                    // built from resource strings placed around the number.
                    if (ly.CurrentFaceType == SmileFrm.FaceType.System)
                    {
                        if (ly.IsWeiXin)
                        {
                            o.pasteHTML(GetResourceString(1870) + ly.imgint + GetResourceString(1992));
                        }
                        else
                        {
                            string path = ((PublicData)PublicData.GetInstance()).serverurl1;

                            if (((PublicData)PublicData.GetInstance()).chatwin_always_ssl)
                            {
                                path = path.Replace("http", "https");
                            }
                            o.pasteHTML("<img src='" + path + "/imges/face/" + ly.imgint + ".gif'/>");
                        }
                        // Collapsing to the end puts the caret after the pasted image, so the next
                        // typing follows it.
                        o.collapse(false);
                    }

                    if (ly.CurrentFaceType == SmileFrm.FaceType.Own)
                    {
                        // Own faces are referenced directly by the file path that the dialog
                        // chose.
                        o.pasteHTML("<img src='" + ly.OwnFaceFile + "'/>");
                        o.collapse(true);
                    }
                }
            }

            this.BrowserFoucs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFontDialog(object sender, EventArgs e)
        {

            mshtml.IHTMLDocument2 doc;
            mshtml.IHTMLTxtRange o;
            object back;
            object font;
            object fontsize;
            doc = this.webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            // The selection's current formatting is read first so that the dialog opens showing
            // it. A selection that does not give a text range ends the handler.
            o = doc.selection.createRange() as mshtml.IHTMLTxtRange;
            if (o == null)
            {
                return;
            }

            back = o.queryCommandValue("backcolor");
            font = o.queryCommandValue("FontName");
            fontsize = o.queryCommandValue("FontSize");


            SolteTro.LR.HtmlFontForm2 ly = new SolteTro.LR.HtmlFontForm2();

            if (back != null)
            {
                // The queried colour is added to the list if it is missing so that the combo box
                // can display it as its text.
                if (!ly.comboBox1.Items.Contains(back))
                {
                    ly.comboBox1.Items.Add(back);
                }
                ly.comboBox1.Text = back.ToString();
            }

            if (font != null)
            {
                ly.comboBox2.Text = font.ToString();
            }

            if (fontsize != null)
            {
                if (fontsize.ToString() != "")
                {
                    // HTML font sizes run from 1 to 7 and map to list indexes 0 to 6, so size 3
                    // selects index 2. The OK branch adds 1 back.
                    ly.comboBox3.SelectedIndex = Convert.ToInt32(fontsize.ToString()) - 1;
                }
            }



            if (ly.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ly.comboBox1.Text.Trim()))
                {
                    // The colour is chosen by list position, not by the displayed text. Indexes 0
                    // to 8 give fixed colours, and any other index, including -1 or an item added
                    // above, sends null.
                    switch (ly.comboBox1.SelectedIndex)
                    {
                        case 0: ExecCommand("backcolor", "red");
                            break;
                        case 1: ExecCommand("backcolor", "blue");
                            break;
                        case 2: ExecCommand("backcolor", "yellow");
                            break;
                        case 3: ExecCommand("backcolor", "green");
                            break;
                        case 4: ExecCommand("backcolor", "black");
                            break;
                        case 5: ExecCommand("backcolor", "pink");
                            break;
                        case 6: ExecCommand("backcolor", "#663399");
                            break;
                        case 7: ExecCommand("backcolor", "#993366");
                            break;
                        case 8: ExecCommand("backcolor", GetResourceString(1848));
                            break;
                        default: ExecCommand("backcolor", null);
                            break;

                    }
                }

                if (!string.IsNullOrEmpty(ly.comboBox2.Text.Trim()))
                {
                    ExecCommand("FontName", ly.comboBox2.Text);
                }

                if (!string.IsNullOrEmpty(ly.comboBox3.Text.Trim()))
                {
                    // Index 2 sends font size 3, the reverse of the mapping used when the dialog
                    // was filled.
                    ExecCommand("fontsize", ly.comboBox3.SelectedIndex + 1);
                }
            }
        }
    }
}
