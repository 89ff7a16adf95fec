/*
 * Partial WinForms control that pages, searches and previews WeChat client records. Its methods
 * share `pagingParam` (row total, page size, page index and page total), `clientInfo` (the client
 * the methods act on), the `sessionMessages` cache keyed by open id, and the `isBusy` flag.
 * `HandlePagingCommand` moves the page index and reloads the grid through
 * `RefreshConfigDataGridView`. `RefreshPagingControls` derives the page total and sets the labels
 * and navigation buttons from the paging values. The remaining methods reset or fold the search
 * panel, open an editor, show a hover message preview, or open a history window for `clientInfo`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WeiXin.Config
{
    public partial class UCWeiXinClientInFoManage : UCWeiXinConfigBase
    {
        /// <summary>
        /// 根据分页参数刷新分页按钮和标签
        /// </summary>
        private void RefreshPagingControls()
        {
            // A page size of zero makes the division below throw DivideByZeroException.
            int rowTotal = GetPagingRowTotal(pagingParam);
            int pageSize = GetPagingPageSize(pagingParam);
            // The page total is the ceiling of rows over page size: with 25 rows and a page size
            // of 10, 25 / 10 = 2 plus 1 for the remainder gives 3 pages.
            SetPagingPageTotal(pagingParam, rowTotal / pageSize + (rowTotal % pageSize > 0 ? 1 : 0));

            this.pageCountLabel.Text = GetPagingPageTotal(pagingParam).ToString();
            this.currentPageLabel.Text = GetPagingPageIndex(pagingParam).ToString();

            // All four buttons start disabled, so only the branches below turn any back on; page 1
            // of exactly 1 page leaves every button off.
            this.firstButton.Enabled = false;
            this.previousButton.Enabled = false;
            this.nextButton.Enabled = false;
            this.lastButton.Enabled = false;

            if (GetPagingPageIndex(pagingParam) == 1 && GetPagingPageTotal(pagingParam) != 1)
            {
                this.nextButton.Enabled = true;
                this.lastButton.Enabled = true;
            }
            else if (GetPagingPageIndex(pagingParam) > 1)
            {
                this.firstButton.Enabled = true;
                this.previousButton.Enabled = true;

                // Next and last are enabled only when the current page is not the final one.
                if (GetPagingPageIndex(pagingParam) != GetPagingPageTotal(pagingParam))
                {
                    this.nextButton.Enabled = true;
                    this.lastButton.Enabled = true;
                }
            }

            // This shows the rows loaded into the grid, that is the current page, not the paging
            // row total.
            this.rowCountLabel.Text = clientInFoGrid.Rows.Count.ToString();
        }

        private void HandlePagingCommand(string a)
        {
            try
            {
                // Accepted commands are "first", "pre", "next" and "last"; "pre" and "next" keep
                // the index within 1 and the page total.
                switch (a)
                {
                    case "first":
                        SetPagingPageIndex(pagingParam, 1);
                        break;
                    case "pre":
                        if (GetPagingPageIndex(pagingParam) > 1)
                        {
                            SetPagingPageIndex(pagingParam, GetPagingPageIndex(pagingParam) - 1);
                        }
                        break;
                    case "next":
                        if (GetPagingPageIndex(pagingParam) + 1 <= GetPagingPageTotal(pagingParam))
                        {
                            SetPagingPageIndex(pagingParam, GetPagingPageIndex(pagingParam) + 1);
                        }
                        break;
                    case "last":
                        SetPagingPageIndex(pagingParam, GetPagingPageTotal(pagingParam));
                        break;
                    default:
                        // Any other command leaves paging unchanged and skips the grid reload and
                        // the timing.
                        return;
                }

                // The reload is timed, and the elapsed wall time is shown in seconds.
                DateTime tt = DateTime.Now;

                RefreshConfigDataGridView(this);

                TimeSpan total = DateTime.Now - tt;
                elapsedLabel.Text = total.TotalSeconds.ToString();
            }
            catch (Exception ee)
            {
                // Any exception from the paging update or the reload is logged, not rethrown.
                LogDebugMessage(ee.ToString());
            }
        }

        private void ResetSearchForm()
        {
            this.outboundRadio.Checked = true;
            this.inboundRadio.Checked = true;

            this.showAllCheckBox.Checked = false;
            this.filterCheckBox.Checked = false;
            this.proxyCheckBox.Checked = false;

            this.codeTextBox.Text = "";

            // The user selection is set from the global user id.
            SelectUserByName((string)GetGlobalUserId());

            // Non-admin users are held to active records: the checkbox is forced on and locked,
            // and the client combo box is disabled.
            if (!GetGlobalIsAdmin())
            {
                this.activeCheckBox.Checked = true;
                this.clientComboBox.Enabled = false;
                this.activeCheckBox.Enabled = false;
            }
            else
            {
                this.activeCheckBox.Checked = false;
            }

            this.nameTextBox.Text = "";

            // Resetting also collapses the search panel.
            SetSearchPanelCollapsed(true);
        }

        /// <summary>
        /// 折叠或展开查询面板
        /// </summary>
        /// <param name="collapsed"></param>
        private void SetSearchPanelCollapsed(bool collapsed)
        {
            if (collapsed)
            {
                this.arkwU27LIAS.Panel1Collapsed = true;
                return;
            }

            // On expand, the group and QR code combo boxes load before the panel is shown, so the
            // lists are refreshed on each expand.
            LoadGroupComboBox();
            LoadQrcodeComboBox();

            this.arkwU27LIAS.SplitterDistance = 280;
            this.arkwU27LIAS.Panel1Collapsed = false;
        }

        private void OpenClientEditor()
        {
            if (clientInfo == null)
            {
                return;
            }

            // The editor is keyed by the current account code and the client's open id.
            WeiXinClientInFoEdit frmEdit = new WeiXinClientInFoEdit(this.WeiXinCode, (string)GetWeiXinClientOpenId(clientInfo));
            frmEdit.Show();
            if (IsClientInfoEditChanged(frmEdit))
            {
                RefreshConfigDataGridView(this);
            }
        }

        /// <summary>
        /// 当鼠标移到行时,显示微信消息记录
        /// </summary>
        /// <param name="e"></param>
        private void ShowSessionPanel(System.Drawing.Rectangle e)
        {
            // No preview is shown while `isBusy` is set or when no client is current.
            if (isBusy)
            {
                return;
            }

            if (clientInfo == null)
            {
                return;
            }

            this.messageGrid.DataSource = null;

            // `e` is taken relative to the grid, so the grid's location is added to get panel
            // coordinates, and the panel starts just below the row.
            int nLeft = e.X + this.clientInFoGrid.Location.X;
            int nTop = e.Y + this.clientInFoGrid.Location.Y + e.Height;

            // If the panel would reach past the grid's bottom edge, it is moved above the row
            // instead. For example, with a row at Y 400 and height 20, a grid at Y 0 and height
            // 500, and a panel height 150, the top 420 + 150 = 570 is at least 500, so the top
            // becomes 420 - 20 - 150 = 250.
            if ((nTop + this.filterPanel.Height) >= (this.clientInFoGrid.Location.Y + this.clientInFoGrid.Height))
            {
                nTop = nTop - e.Height - this.filterPanel.Height;
            }

            this.filterPanel.Location = new Point(nLeft, nTop);

            List<ConfigModel.SessionMessageStruc> lst = new List<ConfigModel.SessionMessageStruc>();
            string openId = (string)GetWeiXinClientOpenId(clientInfo);

            // Messages already fetched for this open id come from the cache, so each client is
            // requested from the server at most once per cache entry.
            if (this.sessionMessages.ContainsKey(openId))
            {
                foreach (ConfigModel.SessionMessageStruc mstruc in this.sessionMessages[openId])
                {
                    lst.Add(mstruc);
                }
            }
            else
            {
                string url = (string)GetDataBaseApiUrl();
                // The API URL template is filled with the cached token, account code, table type
                // and the number 5.
                url = string.Format(url, new object[] { GetCacheWeiXinToken(), WeiXinCode, ConfigModel.DataTableType.SessionMessage.ToString(), 5 });

                string postData = string.Concat(GetItemByIndex(269302), openId, GetItemByIndex(64904));
                postData = string.Concat(postData, GetItemByIndex(948482));

                string result = (string)HttpPostRequest(url, EncodeString(postData), SolteTro.LR.PublicData.IsUseGlobalProxyValue);

                // A result that is empty or contains the marker string is not decoded and not
                // cached, so the next hover requests it again.
                if (!string.IsNullOrEmpty(result) && !result.Contains((string)GetItemByIndex(11796)))
                {
                    DecodeEntity(lst, result);
                    if (lst != null)
                    {
                        // The ContainsKey check above keeps this Add from hitting a duplicate key.
                        this.sessionMessages.Add(openId, lst);
                    }
                }
            }

            this.messageGrid.AutoGenerateColumns = false;
            this.messageGrid.DataSource = lst;
            this.previewPictureBox.ImageLocation = (string)GetWeiXinClientHeadUrl(clientInfo);
            this.filterPanel.Visible = true;
        }

        /// <summary>
        /// 加载历史消息
        /// </summary>
        /// <param name="fDate"></param>
        /// <param name="tDate"></param>
        /// <param name="isnextPage"></param>
        private void LoadHistoryMessages(DateTime fDate, DateTime tDate, bool isnextPage)
        {
            try
            {
                if (clientInfo == null)
                {
                    return;
                }

                historyView = null;

                // The first open history window is reused, so one shared view receives each query.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i] is WeiXinHistoryMessageView)
                    {
                        historyView = Application.OpenForms[i] as WeiXinHistoryMessageView;
                        break;
                    }
                }

                if (historyView == null)
                {
                    historyView = new WeiXinHistoryMessageView();
                    historyView.Show();
                }

                if (historyView == null)
                {
                    return;
                }

                // The query covers `fDate` to `tDate` for the current client's nickname and open
                // id; `isnextPage` is passed on unchanged.
                QuerySessionsByClientId(historyView, WeiXinCode, fDate, tDate, GetWeiXinClientNickName(clientInfo), GetWeiXinClientOpenId(clientInfo), isnextPage);
            }
            catch (Exception ee)
            {
                LogDebugMessage(ee.ToString());
            }
        }
    }
}
