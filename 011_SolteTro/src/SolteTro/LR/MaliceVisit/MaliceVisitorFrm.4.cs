/*
 * Toolbar and browser handlers for the malice visitor window. Each action that starts background
 * work gathers its input from the selected grid row, the new-visitor dialog or a save-file dialog,
 * and then puts the window into a busy state: progress bar reset and shown, four tool buttons and
 * the grid disabled, poll timer on and wait cursor set. It then writes a key to CurrentCommand and
 * starts Worker with a string array. The three actions pass arrays of three, eight and one
 * elements, so each command key goes with its own array layout. The browser handler moves pending
 * HTML from Browser.Tag into the loaded page and hooks body clicks.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
    /// <summary>
    ///     恶意访问者
    /// </summary>
    public partial class MaliceVisitorFrm : Form
    {
        #region webbrower初始化代码

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Tag holds HTML that waits for the document to finish loading. It is written into the
            // body once and then cleared, so a later completion leaves the body alone.
            if (Browser.Tag != null)
            {
                Browser.Document.Body.InnerHtml = Browser.Tag.ToString();
                Browser.Tag = null;
            }

            // Removing the handler before adding it keeps BrowserBodyClick from being attached
            // twice to the same body when DocumentCompleted fires more than once.
            Browser.Document.Body.Click -= new HtmlElementEventHandler(BrowserBodyClick);
            Browser.Document.Body.Click += new HtmlElementEventHandler(BrowserBodyClick);
        }

        #endregion

        #region 菜单

        /// <summary>
        ///     条件查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunBackgroundSearch(object sender, EventArgs e)
        {
            // Only one job runs at a time, because RunWorkerAsync throws InvalidOperationException
            // while the worker is busy.
            if (Worker.IsBusy)
                return;

            object current = ResultBindingSource.Current;
            // Current is null when the binding source has no rows, so an empty result list starts
            // nothing.
            if (current == null)
                return;

            DataRowView dataRowView = (DataRowView) current;
            string code = "";
            // The id column is always read. The second value comes from one column when filter
            // index 0 is selected and from another column for any other index.
            string id = dataRowView[(string) DeECTPyQVINHgdg2IvSe(14698)].ToString();
            if (FilterComboBox.SelectedIndex != 0)
                code = dataRowView[(string) DeECTPyQVINHgdg2IvSe(15248)].ToString();
            else
                code = dataRowView[(string) DeECTPyQVINHgdg2IvSe(16222)].ToString();

            string caption = (string) FetchHelperValueK();
            string text = (string) FetchHelperValueL();
            // With Button2 as the default, pressing Enter answers No and cancels the job.
            DialogResult answer = MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (answer != DialogResult.Yes)
                return;

            ProgressBar.Value = 0;
            ProgressBar.Visible = true;
            FourthToolButton.Enabled = false;
            PrintButton.Enabled = false;
            ReloadButton.Enabled = false;
            FirstToolButton.Enabled = false;
            PollTimer.Enabled = true;
            StatusLabel.Text = (string) FetchHelperValueR();
            ResultGrid.Enabled = false;
            // CurrentCommand is set before RunWorkerAsync, so it is already in place when the work
            // begins.
            CurrentCommand = (string) DeECTPyQVINHgdg2IvSe(230230);
            UseWaitCursor = true;

            // The kind uses the same index-0 test as the code column, so the code column and the
            // kind always agree.
            string kind = FilterComboBox.SelectedIndex == 0
                ? (string) DeECTPyQVINHgdg2IvSe(6962)
                : (string) DeECTPyQVINHgdg2IvSe(10860);
            // Element order is id, code, kind.
            var paras = new string[3]
            {
                id, code, kind
            };
            Worker.RunWorkerAsync(paras);
            ResultGrid.Enabled = true;
        }

        /// <summary>
        ///     新增恶意访问者
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenNewVisitorForm(object sender, EventArgs e)
        {
            var f = new NewMaliceVisitorFrm();
            // When filter index 1 is selected, the attack-ip flag is set on the dialog before it
            // is shown.
            if (FilterComboBox.SelectedIndex == 1)
                SetAttackIpFlag(f, true);
            if (f.ShowDialog() != DialogResult.OK)
                return;

            string siteId = PublicData.siteid;
            string language = (string) GetLanguage(GetAppSettings());
            string loginName = (string) GetLoginName(GetAppSettings());
            string cid = "";
            string ip = "";
            // Exactly one of cid and ip gets the dialog's id. The other stays an empty string, so
            // both positions are always present in the array.
            if (GetAttackCidFlag(f))
                cid = (string) GetAttackId(f);
            else
                ip = (string) GetAttackId(f);

            ProgressBar.Value = 0;
            ProgressBar.Visible = true;
            FourthToolButton.Enabled = false;
            PrintButton.Enabled = false;
            ReloadButton.Enabled = false;
            FirstToolButton.Enabled = false;
            PollTimer.Enabled = true;
            StatusLabel.Text = (string) FetchHelperValueR();
            ResultGrid.Enabled = false;
            CurrentCommand = (string) DeECTPyQVINHgdg2IvSe(229954);
            UseWaitCursor = true;

            // Element order is site, login, cid, ip, kind, alert, url, language.
            Worker.RunWorkerAsync(new string[]
            {
                siteId, loginName, cid, ip,
                (string) GetNewAttackKind(f),
                (string) GetNewAttackAlert(f),
                (string) GetNewAttackUrl(f),
                language
            });
        }

        /// <summary>
        ///     停止后台工作并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleWorkerStop(object sender, EventArgs e)
        {
            try
            {
                // CancelAsync only requests cancellation. The loop pumps messages so that the
                // worker's completion, which finishes on the UI thread, can clear IsBusy before
                // Close runs. If WorkerSupportsCancellation is false, CancelAsync throws, the
                // empty catch absorbs the exception, and the window stays open.
                if (Worker.IsBusy)
                    Worker.CancelAsync();
                while (Worker.IsBusy)
                {
                    Application.DoEvents();
                }

                Close();
            }
            catch
            {
            }
        }

        #endregion

        #region 配置IP

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowIpBlockDialog(object sender, EventArgs e)
        {
            // The dialog's result is compared with OK, but either result just ends the method.
            IPBlockFrm f = new IPBlockFrm();
            var isOK = DialogResult.OK == f.ShowDialog(this);
            if (isOK == false)
            {
                return;
            }
        }
        #endregion

        #region 屏蔽指定的Link

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOnlyLinkBlockDialog(object sender, EventArgs e)
        {
            // As with the IP dialog, the result does not change what happens next.
            OnlyLinkBlockFrm f = new OnlyLinkBlockFrm();
            var isOK = DialogResult.OK == f.ShowDialog(this);
            if (isOK == false)
            {
                return;
            }
        }
        #endregion

        #region 超限地区屏蔽
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDistrictBlockDialog(object sender, EventArgs e)
        {
            // The result is read, but it has no effect afterwards.
            DistrictBlockFrm f = new DistrictBlockFrm();
            var isOK = DialogResult.OK == f.ShowDialog(this);
            if (isOK == false)
            {
                return;
            }
        }
        #endregion

        #region 导出数据

        // 调用 导出文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportResults(object sender, EventArgs e)
        {
            // Export needs at least one grid row. Otherwise a message is shown and nothing starts.
            if (ResultGrid.Rows.Count == 0)
            {
                ShowMessage(FetchHelperValueM());
                return;
            }

            // The busy check comes after the row check, so an empty grid still shows its message
            // while a job is running.
            if (Worker.IsBusy)
            {
                return;
            }

            //弹出一个对话框来让用户指定导出的文件路径、文件名称
            //调用SaveFileDialog的构造函数new一个SaveFileDialog对象
            SaveFileDialog sfd = new SaveFileDialog();
            //设置下载文件类型
            sfd.Filter = (string) FetchHelperValueN();
            //设置默认下载文件名
            sfd.FileName = string.Concat(new string[]
            {
                (string) FetchHelperValueO(),
                (string) DeECTPyQVINHgdg2IvSe(62676),
                StartDatePicker.Value.ToString((string) FetchHelperValueP()),
                (string) DeECTPyQVINHgdg2IvSe(63364),
                EndDatePicker.Value.ToString((string) FetchHelperValueP()),
                (string) DeECTPyQVINHgdg2IvSe(63374)
            });
            //判断用户是否点击了保存按钮
            var bl = sfd.ShowDialog() == DialogResult.OK;
            // The proposed file name joins a prefix, the start and end dates written in one shared
            // format, and fixed pieces. The user may change it before pressing Save.
            if (!bl)
            {
                return;
            }

            ProgressBar.Value = 0;
            ProgressBar.Visible = true;
            FourthToolButton.Enabled = false;
            PrintButton.Enabled = false;
            ReloadButton.Enabled = false;
            FirstToolButton.Enabled = false;
            PollTimer.Enabled = true;
            // Export shows its own status text, unlike the query and add actions, which share one
            // text.
            StatusLabel.Text = (string) FetchHelperValueQ();
            ResultGrid.Enabled = false;
            // The only parameter is the chosen path, in a one-element array.
            CurrentCommand = (string) DeECTPyQVINHgdg2IvSe(230070);
            UseWaitCursor = true;

            //向backworker传入导出的文件信息，让它后台去完成导出工作
            Worker.RunWorkerAsync(new string[] { sfd.FileName });
            ResultGrid.Enabled = true;
        }

        #endregion
    }
}
