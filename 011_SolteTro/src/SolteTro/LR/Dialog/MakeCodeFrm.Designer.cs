using System;
using System.Diagnostics;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class MakeCodeFrm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NavigateBrowser(System.Object sender, System.EventArgs e)
        {
            bool isLink = codeTextBox.Text.Trim().ToLower().StartsWith((string)hfV1KhLFsGxEQTbojA4I(58972));
            if (isLink)
            {
                Process.Start(codeTextBox.Text.Trim());
                return;
            }

            try
            {
                SHDocVw.InternetExplorerClass internetExplorerClass = new SHDocVw.InternetExplorerClass();
                internetExplorerClass.Visible = true;
                object url = CodeText + (string)hfV1KhLFsGxEQTbojA4I(392686);
                object flags = Missing.Value;
                object targetFrameName = Missing.Value;
                object postData = Missing.Value;
                object headers = (string)hfV1KhLFsGxEQTbojA4I(392736) + HttpUtility.UrlEncode(codeTextBox.Text) + (string)hfV1KhLFsGxEQTbojA4I(40770);
                internetExplorerClass.Navigate2(ref url, ref flags, ref targetFrameName, ref postData, ref headers);
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildCodeFromLines(System.Object sender, System.EventArgs e)
        {
            string code = "";
            string[] lines = codeTextBox.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                bool skip = line.StartsWith((string)hfV1KhLFsGxEQTbojA4I(390214)) || line.Contains((string)hfV1KhLFsGxEQTbojA4I(390226));
                if (!skip)
                {
                    code = code + line + Environment.NewLine;
                }
            }

            Clipboard.SetText(code);
            SystemSounds.Beep.Play();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillCodeParts(System.Object sender, System.EventArgs e)
        {
            string[] array = new string[5];
            array[0] = CodeText;
            array[1] = (string)hfV1KhLFsGxEQTbojA4I(392744);
            array[2] = TypeComboBox.Text;
            array[3] = (string)hfV1KhLFsGxEQTbojA4I(391508);
            array[4] = DateTime.Now.Ticks.ToString();
            Process.Start(string.Concat(array));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseDialog(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditAutoInviteSettings(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            SetAutoInviteFrm setAutoInviteFrm = new SetAutoInviteFrm();
            setAutoInviteFrm.textBox3.Text = OptionValues[0];
            setAutoInviteFrm.textBox1.Text = OptionValues[1];
            setAutoInviteFrm.htmlEdit21.HtmlText = OptionValues[2];
            setAutoInviteFrm.textBox2.Text = OptionValues[3];
            if (setAutoInviteFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            OptionValues[0] = setAutoInviteFrm.textBox3.Text;
            OptionValues[1] = setAutoInviteFrm.textBox1.Text;
            OptionValues[2] = setAutoInviteFrm.htmlEdit21.HtmlText;
            OptionValues[3] = setAutoInviteFrm.textBox2.Text;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleAutoInvite(System.Object sender, System.EventArgs e)
        {
            autoInviteLink.Visible = autoInviteCheckBox.Checked;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleChatImage(System.Object sender, System.EventArgs e)
        {
            chatImageGroupBox.Visible = chatImageCheckBox.Checked;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleChatText(System.Object sender, System.EventArgs e)
        {
            chatTextGroupBox.Visible = chatTextCheckBox.Checked;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditChatImage(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ChatImgFrm chatImgFrm = new ChatImgFrm();
            chatImgFrm.serverurl = CodeText;
            chatImgFrm.lng = languageComboBox.SelectedItem.ToString();
            if (chatImgFrm.lng == "")
            {
                chatImgFrm.lng = string.Concat(Thread.CurrentThread.CurrentUICulture.Name.Split('-')[0], (string)hfV1KhLFsGxEQTbojA4I(36698));
            }

            chatImgFrm.textBox1.Text = ResultLines[0];
            chatImgFrm.textBox2.Text = ResultLines[1];
            chatImgFrm.textBox4.Text = ResultLines[2];
            chatImgFrm.textBox3.Text = ResultLines[3];
            chatImgFrm.textBox5.Text = ResultLines[4];
            if (chatImgFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            ImageTable.Add(chatImgFrm.textBox6.Text.Trim(), new string[]
            {
                chatImgFrm.textBox1.Text.Trim().ToLower(),
                chatImgFrm.textBox2.Text,
                chatImgFrm.textBox3.Text,
                chatImgFrm.textBox4.Text,
                chatImgFrm.textBox5.Text
            });
            chatImageComboBox.Items.Add(chatImgFrm.textBox6.Text.Trim());
            chatImageComboBox.SelectedIndex = chatImageComboBox.Items.Count - 1;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveChatImage(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (chatImageComboBox.SelectedIndex <= -1)
            {
                return;
            }

            ImageTable.Remove(chatImageComboBox.Text);
            chatImageComboBox.Items.RemoveAt(chatImageComboBox.SelectedIndex);
            if (chatImageComboBox.Items.Count > 0)
            {
                chatImageComboBox.SelectedIndex = chatImageComboBox.Items.Count - 1;
            }

            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EditChatTextLink(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            ChatTextLinkFrm chatTextLinkFrm = new ChatTextLinkFrm();
            chatTextLinkFrm.textBox1.Text = PreviewLines[0];
            chatTextLinkFrm.textBox2.Text = PreviewLines[1];
            chatTextLinkFrm.textBox4.Text = PreviewLines[2];
            chatTextLinkFrm.textBox3.Text = PreviewLines[3];
            chatTextLinkFrm.textBox5.Text = PreviewLines[4];
            if (chatTextLinkFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            TextTb.Add(chatTextLinkFrm.textBox6.Text.Trim(), new string[]
            {
                chatTextLinkFrm.textBox1.Text,
                chatTextLinkFrm.textBox2.Text,
                chatTextLinkFrm.textBox3.Text,
                chatTextLinkFrm.textBox4.Text,
                chatTextLinkFrm.textBox5.Text
            });
            chatTextLinkComboBox.Items.Add(chatTextLinkFrm.textBox6.Text.Trim());
            chatTextLinkComboBox.SelectedIndex = chatTextLinkComboBox.Items.Count - 1;
            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveChatTextLink(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (chatTextLinkComboBox.SelectedIndex <= -1)
            {
                return;
            }

            TextTb.Remove(chatTextLinkComboBox.Text);
            chatTextLinkComboBox.Items.RemoveAt(chatTextLinkComboBox.SelectedIndex);
            if (chatTextLinkComboBox.Items.Count > 0)
            {
                chatTextLinkComboBox.SelectedIndex = chatTextLinkComboBox.Items.Count - 1;
            }

            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateFormState(System.Object sender, System.EventArgs e)
        {
            int selectedIndex = OptionTabs.SelectedIndex;
            bool isWebTab = selectedIndex != 0 && selectedIndex != 5 && selectedIndex != 6;
            if (isWebTab)
            {
                TabPage tabPage = (TabPage)previewBrowser.Parent;
                tabPage.Controls.Remove(previewBrowser);
                previewBrowser.Navigate(new Uri((string)hfV1KhLFsGxEQTbojA4I(662), UriKind.Absolute));
                OptionTabs.SelectedTab.Controls.Add(previewBrowser);
                codeTextBox.Visible = false;
                OptionTabs.Dock = DockStyle.Fill;
                cancelButton.Visible = false;
                confirmButton.Visible = false;
            }
            else
            {
                codeTextBox.Visible = true;
                OptionTabs.Dock = DockStyle.Top;
                cancelButton.Visible = true;
                confirmButton.Visible = true;
                GenerateCode();
            }

            NavigateMakeCodePage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PreviewBrowserDocumentCompleted(System.Object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            statusLabel.Visible = false;
            OptionTabs.Enabled = true;
            this.UseWaitCursor = false;
        }
    }
}
