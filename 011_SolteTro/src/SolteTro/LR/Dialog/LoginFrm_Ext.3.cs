/*
 * Event handlers for the login dialog. The status menu and the selected account's saved settings
 * both set the status icon and the strState string. A toggle button's Tag alternates to show or
 * hide the help link and captcha box. Several links open URLs through Process.Start. TryLogin
 * confirms deleting an account's local folder, sets errorMessage to "deleting" and starts
 * updateWorker with the root folder and account name. The DoWork handler at the end takes that
 * same two-string argument and deletes the folder only while errorMessage is "deleting".
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_Ext : Form
    {
        /// <summary>
        /// 状态菜单点击事件，切换状态图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMenuItemClick(object sender, EventArgs e)
        {
            // The sender must be a ToolStripMenuItem. It is matched by its displayed text against
            // localized strings, so an item with any other text only clears the text and moves
            // focus, leaving the image and strState as they were.
            var item = (ToolStripMenuItem)sender;
            logoPictureBox.Text = "";
            if (item.Text == LRLanguage.PhoneServer)
            {
                logoPictureBox.Image = connectedImage;
                strState = "phoneServer";
            }
            else if (item.Text == LRLanguage.AreaFirstAidManage)
            {
                logoPictureBox.Image = awayIcon;
                strState = "firstaid";
            }
            else if (item.Text == LRLanguage.AreaBuildAndUpdate)
            {
                logoPictureBox.Image = busyIcon;
                strState = "build";
            }
            loginButton2.Focus();
        }

        /// <summary>
        /// 鼠标离开状态图标，恢复背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetStatusImage(object sender, EventArgs e)
        {
            loginButton2.Focus();
            logoPictureBox.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 鼠标进入状态图标，高亮背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowBusyStatus(object sender, EventArgs e)
        {
            // A light blue highlight while the pointer is over the icon; ResetStatusImage sets it
            // back to Transparent.
            logoPictureBox.BackColor = Color.FromArgb(126, 192, 249);
        }

        /// <summary>
        /// 展开/收起按钮事件，切换控件显示状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateFieldStates(object sender, EventArgs e)
        {
            // The Tag holds the next action: "show" expands and "firstaid" collapses. Any other
            // value does neither, and the last line then sets it to "show". A null Tag makes
            // ToString throw.
            string state = toggleButton.Tag.ToString();
            if (string.Compare(state, "show") == 0)
            {
                helpLink.Visible = true;
                captchaTextBox.Visible = true;
                // In auto login mode the help link stays hidden even when the section is expanded.
                if (UserSetting.Instance.LoginMode == "auto")
                    helpLink.Visible = false;
                iconPictureBox.Image = Properties.Resources.IconExpanded;
                autoLoginEnabled = true;
            }
            else if (string.Compare(state, "firstaid") == 0)
            {
                helpLink.Visible = false;
                captchaTextBox.Visible = false;
                iconPictureBox.Image = Properties.Resources.IconCollapsed;
                autoLoginEnabled = false;
            }
            // The Tag is flipped so clicks alternate. For example, Tag "show" expands and becomes
            // "firstaid", and the next click collapses and turns it back to "show".
            toggleButton.Tag = string.Compare(state, "show") == 0 ? "firstaid" : "show";
        }

        /// <summary>
        /// 底部帮助链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenHelpLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(DefinitionProp.UrlHelp);
        }

        /// <summary>
        /// 停止后台线程并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StopLoginWorker(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync only requests cancellation. The loop pumps window messages while
                // waiting, which keeps the form responsive and lets the worker's completion be
                // delivered on this thread. A worker that never checks CancellationPending is
                // waited on until it finishes.
                if (loginWorker.IsBusy)
                    loginWorker.CancelAsync();
                while (loginWorker.IsBusy)
                {
                    Application.DoEvents();
                }
                // The form closes only after the worker has stopped; any exception here is
                // swallowed and the form stays open.
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 打开网站页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenWebsite(object sender, EventArgs e)
        {
            // The current UserId is appended as the uid query parameter.
            Process.Start(string.Concat(DefinitionProp.UrlWebsite, "?uid=", UserSetting.Instance.UserId));
        }

        /// <summary>
        /// 打开用户设置窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenUserSettings(object sender, EventArgs e)
        {
            // The Owner must be a MainFrm, because its owned forms are searched for an existing
            // settings window.
            var mainFrm = this.Owner as MainFrm;
            for (int i = 0; i < mainFrm.OwnedForms.Length; i++)
            {
                // An already open settings window, found by its Name, is shown and raised instead
                // of creating a second one.
                if (mainFrm.OwnedForms[i].Name == "UserSettingFrm")
                {
                    mainFrm.OwnedForms[i].Show();
                    mainFrm.OwnedForms[i].Focus();
                    mainFrm.OwnedForms[i].BringToFront();
                    return;
                }
            }
            // Without this, a TopMost login form would stay above the new settings window.
            this.TopMost = false;
            var settingFrm = new UserSettingFrm();
            // The settings window opens on its third tab.
            settingFrm.tabControl1.SelectedIndex = 2;
            settingFrm.Show(mainFrm);
        }

        /// <summary>
        /// 确认后在后台删除所选账户的本地数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TryLogin(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when the account box is empty or when
                // Documents\Data\<ProductName>\Users\<trimmed account> does not exist.
                if (accountSelector.Text == "") return;
                string userFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "Data", Application.ProductName, "Users");
                if (!Directory.Exists(Path.Combine(userFolder, accountSelector.Text.Trim()))) return;

                string caption = LRLanguage.messagePrompt;
                string message = LRLanguage.messageDeleteUserData;
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(this, message, caption, buttons,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (result != DialogResult.Yes) return;
                // If updateWorker is already running, the confirmed request is dropped without
                // starting anything.
                if (updateWorker.IsBusy) return;

                // "deleting" is the flag the DoWork handler checks before removing anything. The
                // timer, progress bar and disabled buttons mark the run in the UI.
                errorMessage = "deleting";
                loginTimer.Enabled = true;
                progressBar.Value = 0;
                progressBar.Visible = true;
                loginButton2.Enabled = false;
                forgotPasswordLink.Enabled = false;
                statusLabel.Text = LRLanguage.messageDeleting;
                // The argument is {root users folder, account text}, which the worker combines
                // into the folder path.
                updateWorker.RunWorkerAsync(new string[] { userFolder, accountSelector.Text });
            }
            catch (Exception ex)
            {
                WriteLog.Write("TryLogin:" + ex.ToString());
            }
        }

        /// <summary>
        /// 底部注册链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenRegisterLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(DefinitionProp.UrlRegister);
        }

        /// <summary>
        /// 用户名控件验证事件，去掉空格，用户名改变时清空密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidateTextBox(object sender, CancelEventArgs e)
        {
            TextBox tex = (TextBox)sender;
            // The trimmed text is written back. The Tag holds the earlier username, and the
            // password is cleared only when the Tag is non-empty and differs. For example, Tag
            // "ABC" with text " ABC " keeps the password, while text "ABD" clears it.
            tex.Text = tex.Text.Trim();
            if (tex.Tag == null || string.IsNullOrEmpty(tex.Tag.ToString()) ||
                string.Compare(tex.Tag.ToString(), tex.Text) == 0)
                return;
            passwordTextBox.Text = "";
        }

        /// <summary>
        /// 用户名KeyPress事件，小写字母转为大写
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterKeyPress(object sender, KeyPressEventArgs e)
        {
            // A lowercase key is replaced by its uppercase form at the selection, and Handled
            // suppresses the original character. For example, 'a' inserts "A"; any other key
            // passes through unchanged.
            if (!char.IsLower(e.KeyChar)) return;
            accountSelector.ComboBox.SelectedText = char.ToUpper(e.KeyChar).ToString();
            e.Handled = true;
        }

        /// <summary>
        /// 选择账户后刷新状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshStatus(object sender, EventArgs e)
        {
            if (accountSelector.ComboBox.SelectedItem == null) return;
            string account = accountSelector.ComboBox.SelectedItem.ToString();
            // Account and LoginStatus are set before the settings are loaded for UserId. Status is
            // read after loading and mapped to an icon as the menu does; an unrecognised status
            // keeps the previous icon and strState.
            UserSetting.Instance.Account = account;
            UserSetting.Instance.LoginStatus = "phoneServer";
            UserSetting.Load(UserSetting.Instance.UserId);

            if (UserSetting.Instance.Status == "phoneServer")
            {
                logoPictureBox.Image = connectedImage;
                strState = "phoneServer";
            }
            else if (UserSetting.Instance.Status == "firstaid")
            {
                logoPictureBox.Image = awayIcon;
                strState = "firstaid";
            }
            else if (UserSetting.Instance.Status == "build")
            {
                logoPictureBox.Image = busyIcon;
                strState = "build";
            }
            InitializeLoginForm();
        }

        /// <summary>
        /// 后台线程删除账户目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateWorkingDirectory(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            try
            {
                // Cancellation is checked once, at the start. Once deletion begins it runs to the
                // end.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // If not deleting, the handler returns without setting e.Result, which leaves it
                // null.
                if (errorMessage != "deleting") return;

                var args = (string[])e.Argument;
                string folder = Path.Combine(args[0], args[1]);
                if (Directory.Exists(folder))
                {
                    var directory = new DirectoryInfo(folder);
                    // With recursive set to true, all files and subfolders are removed along with
                    // the folder.
                    directory.Delete(true);
                }
                // The result is a two-element array: "OK" with the account name, or "Error" with
                // the exception message.
                e.Result = new object[] { "OK", args[1] };
            }
            catch (Exception ex)
            {
                e.Result = new object[] { "Error", ex.Message };
            }
        }
    }
}
