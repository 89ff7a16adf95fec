/*
 * Builds and shows the chat-history view for this form: HTML for message IDs taken from a per-form
 * cache or the message store, the browser page shell styled with the configured fonts, paging
 * commands and paging-button state, the client-info tab and edit window, and the QR-code selector
 * list. The paging methods share the paging object: HandleCommand changes its page index,
 * recomputes the page total, then calls UpdatePagingButtons and LoadSessionInFo. BuildHistoryHtml
 * fills htmlCache, so each ID hits the store at most once, and it also overwrites the shared
 * MessageTime field. SaveClientEdit and LoadClients both trim one trailing comma from
 * CurrentPhoneNumber before using it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Web;
using CRM.Manage.UC;

namespace WeiXin
{
    /// <summary>
    /// 聊天记录查看窗体
    /// </summary>
    public partial class WeiXinHistoryMessageView : Form
    {
        /// <summary>
        /// 获取消息页面或缓存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        string BuildHistoryHtml(string param)
        {
            try
            {
                StringBuilder BufferHtml = new StringBuilder();

                // The param is a comma-separated list of message IDs, used exactly as split, with
                // no trimming of spaces.
                string[] MessageIDs = param.Split(',');
                if (MessageIDs.Length > 0)
                {
                    // Walks the IDs from last to first, so the output is reversed: for "1,2,3" the
                    // HTML comes out as block 3, block 2, block 1.
                    for (int i = MessageIDs.Length - 1; i >= 0; i--)
                    {
                        // Only uncached IDs are loaded and formatted; cached ones skip straight to
                        // the append below.
                        if (!htmlCache.ContainsKey(MessageIDs[i]))
                        {
                            string ContentHtml = string.Empty;
                            // The lookup key wraps the ID between two resource strings.
                            string MessageKey = string.Concat(GetResourceString(417370), MessageIDs[i], GetResourceString(417396));
                            List<Models.Message> ListMessage = new List<Models.Message>();
                            // The context is disposed right after the single Get call, before any
                            // HTML is built.
                            using (Manager.WeiXinDBContext WeiXinDB = (Manager.WeiXinDBContext)GetCacheDbContext())
                            {
                                ListMessage = WeiXinDB.MessageModel.Get(MessageKey);
                            }
                            if (ListMessage != null && ListMessage.Count > 0)
                            {
                                // MessageTime takes the first message's CreateTime and is left
                                // holding the value from the last uncached ID processed, which is
                                // the leftmost such ID in param because of the reverse loop.
                                MessageTime = ListMessage[0].CreateTime;  //修改消息的时间
                                string Template = string.Concat(GetResourceString(41446), GetMainDbContext(), GetResourceString(417442));
                                ContentHtml = Common.ViewMessageShow.CreateMessageHtml(this.ClientWeiXinCode, ListMessage, this.ChatName);
                                // The template gets the formatted local time as argument 0 and the
                                // message HTML as argument 1.
                                ContentHtml = string.Format(Template, FormatDateTimeString(ConvertToLocalDateTime(CheckDateTimeValue(MessageTime)), GetResourceString(46356)), ContentHtml);
                            }
                            // An empty string is cached when no messages are found, so that ID is
                            // not queried again on later calls.
                            htmlCache.Add(MessageIDs[i], ContentHtml);

                        }
                        if (htmlCache.ContainsKey(MessageIDs[i]))
                            BufferHtml.Append(htmlCache[MessageIDs[i]]);
                    }
                }
                return BufferHtml.ToString();
            }
            catch (System.Exception ex)
            {
                // Any failure returns an empty page, but cache entries added before the failure
                // stay in htmlCache.
                LogDebugMessage(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 生成聊天记录页面
        /// </summary>
        void RenderPage()
        {
            // The public data's font setting is a '|'-separated list. This method reads entries 0
            // to 5.
            string[] staticResource = ((SolteTro.LR.PublicData)GetPublicDataInstance()).fonts.Split('|');
            // Fewer than six entries leaves the browser document unchanged.
            if (staticResource.Length > 5)
            {
                // Joins resource fragments with the form's font name and the font entries, used in
                // the order 4, 1, 0, 3, 2, 3, 2, 5, into the full browser document. Setting
                // DocumentText replaces the whole page.
                this.contentBrowser.DocumentText = string.Concat(new object[]
                {
                    GetResourceString(12612), GetMainDbContext(),
                    GetResourceString(13172), GetSiteDbContext(),
                    GetResourceString(74536), this.Font.Name,
                    GetResourceString(74916), this.Font.Name,
                    GetResourceString(75098), this.Font.Name,
                    GetResourceString(75242), this.Font.Name,
                    GetResourceString(14188), staticResource[4],
                    GetResourceString(13922), this.Font.Name,
                    GetResourceString(14188), staticResource[1],
                    GetResourceString(13992), this.Font.Name,
                    GetResourceString(14188), staticResource[0],
                    GetResourceString(14054), this.Font.Name,
                    GetResourceString(14188), staticResource[3],
                    GetResourceString(14242), this.Font.Name,
                    GetResourceString(14188), staticResource[2],
                    GetResourceString(14120), this.Font.Name,
                    GetResourceString(14188), staticResource[3],
                    GetResourceString(14300), this.Font.Name,
                    GetResourceString(14188), staticResource[2],
                    GetResourceString(14360), this.Font.Name,
                    GetResourceString(75328), staticResource[5],
                    GetResourceString(145616)
                });
            }
        }

        /// <summary>
        /// 翻页控制
        /// </summary>
        void UpdatePagingButtons()
        {
            // All four buttons start disabled, and only the cases below re-enable them, so no
            // button is left on from an earlier page.
            this.firstPageButton.Enabled = false;
            this.prevPageButton.Enabled = false;
            this.nextPageButton.Enabled = false;
            this.lastPageButton.Enabled = false;

            // On page 1 only forward moves make sense. With index 1 and total 1, all buttons stay
            // disabled.
            if (GetPageIndex(paging) == 1 && GetPagingPageTotal(paging) != 1)
            {
                this.nextPageButton.Enabled = true;
                this.lastPageButton.Enabled = true;
            }
            else if (GetPageIndex(paging) > 1)
            {
                this.firstPageButton.Enabled = true;
                this.prevPageButton.Enabled = true;

                // Past page 1, back buttons are always on and forward buttons only when not on the
                // last page: index 3 of 5 enables all four, index 5 of 5 only first and previous.
                if (GetPageIndex(paging) != GetPagingPageTotal(paging))
                {
                    this.nextPageButton.Enabled = true;
                    this.lastPageButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 处理翻页命令
        /// </summary>
        /// <param name="Args"></param>
        void HandleCommand(string Args)
        {
            try
            {
                string CurrentPage = Args;

                // Args is matched against four resource strings that act as first, previous, next
                // and last.
                if (string.Equals(CurrentPage, GetResourceString(10714) as string))
                {
                    SetPagingParamPageIndex(paging, 1);
                }
                else if (string.Equals(CurrentPage, GetResourceString(10752) as string))
                {
                    // Previous stops at page 1 and next stops at the page total, so repeated
                    // clicks never move the index out of range.
                    if (GetPageIndex(paging) > 1)
                        SetPagingParamPageIndex(paging, GetPageIndex(paging) - 1);
                }
                else if (string.Equals(CurrentPage, GetResourceString(10982) as string))
                {
                    if (GetPageIndex(paging) + 1 <= GetPagingPageTotal(paging))
                        SetPagingParamPageIndex(paging, GetPageIndex(paging) + 1);
                }
                else if (string.Equals(CurrentPage, GetResourceString(11022) as string))
                {
                    // Last uses the page total held before the recomputation below.
                    SetPagingParamPageIndex(paging, GetPagingPageTotal(paging));
                }
                else
                {
                    // An unrecognised command returns early, with no reload and no label or button
                    // updates.
                    return;
                }

                // Ceiling division: 45 rows at page size 20 gives 2 + 1 = 3 pages. A page size of
                // 0 throws here, and the catch only logs it.
                SetPagingPageTotal(paging, GetPagingRowTotal(paging) / GetPageSize(paging) + (GetPagingRowTotal(paging) % GetPageSize(paging) > 0 ? 1 : 0));

                UpdatePagingButtons();
                this.pageCountLabel.Text = GetPagingPageTotal(paging).ToString();
                this.pageIndexLabel.Text = GetPageIndex(paging).ToString();

                // The elapsed-time label measures only LoadSessionInFo, in seconds.
                DateTime BeginTime = GetCurrentTime();
                LoadSessionInFo();
                // The row-total label is set after the load, so it shows whatever row total paging
                // holds once LoadSessionInFo has run.
                this.totalCountLabel.Text = GetPagingRowTotal(paging).ToString();
                this.elapsedTimeLabel.Text = (GetCurrentTime() - BeginTime).TotalSeconds.ToString();
            }
            catch (System.Exception ex)
            {
                LogDebugMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 修改客户信息
        /// </summary>
        void SaveClientEdit()
        {
            // Editing needs both the WeiXin code and the client name. Otherwise nothing opens.
            if (string.IsNullOrEmpty(ClientWeiXinCode)
                || string.IsNullOrEmpty(clientName))
                return;

            // Removes one trailing comma: "a,b," becomes "a,b", but "a,b,," only becomes "a,b,".
            if (!string.IsNullOrEmpty(CurrentPhoneNumber)
                && this.CurrentPhoneNumber.LastIndexOf(',') == this.CurrentPhoneNumber.Length - 1)
                this.CurrentPhoneNumber = this.CurrentPhoneNumber.Substring(0, this.CurrentPhoneNumber.LastIndexOf(','));

            Config.WeiXinClientInFoEdit ClientEdit = new Config.WeiXinClientInFoEdit(ClientWeiXinCode, clientName, CurrentPhoneNumber);
            // Show opens the edit window without blocking this form.
            ClientEdit.Show();
        }

        #region 客户信息处理

        void LoadClients()
        {
            try
            {
                // The client-info page is only filled while the second tab (index 1) is selected.
                // On any other tab it is hidden.
                if (this.clientTabControl.SelectedIndex != 1)
                {
                    clientInfoPage.Visible = false;
                    return;
                }

                if (string.IsNullOrEmpty(ClientWeiXinCode)
                    || string.IsNullOrEmpty(clientName))
                {
                    clientInfoPage.Visible = false;
                    return;
                }

                clientInfoPage.Visible = true;
                // The parameter object carries the client name, WeiXin code and trimmed phone list
                // to the info page before it reloads.
                CRM.ClientInFoParam Param = new CRM.ClientInFoParam();
                SetClientCode(Param, clientName);
                SetWeiXinTokenCode(Param, ClientWeiXinCode);

                if (!string.IsNullOrEmpty(CurrentPhoneNumber)
                    && this.CurrentPhoneNumber.LastIndexOf(',') == this.CurrentPhoneNumber.Length - 1)
                    this.CurrentPhoneNumber = this.CurrentPhoneNumber.Substring(0, this.CurrentPhoneNumber.LastIndexOf(','));

                SetPhoneNumber(Param, CurrentPhoneNumber);
                clientInfoPage.CurrentClientInFoParam = Param;

                // The page fills the selected tab but never drops below 627 by 500, so a smaller
                // tab gets a larger page.
                clientInfoPage.Width = clientTabControl.SelectedTab.Width;
                clientInfoPage.Height = clientTabControl.SelectedTab.Height;
                if (clientInfoPage.Width < 627)
                {
                    clientInfoPage.Width = 627;
                }
                if (clientInfoPage.Height < 500)
                {
                    clientInfoPage.Height = 500;
                }
                // The reload runs last, after the parameters and size are set.
                ReloadClientInfoPage(clientInfoPage);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        #endregion

        void LoadQrcodeList()
        {
            try
            {
                // The data source is cleared before the list is rebuilt, so the combo box drops
                // its old binding first.
                this.qrcodeComboBox.ComboBox.DataSource = null;
                List<Models.QrcodeInFo> QrCodeList = new List<Models.QrcodeInFo>();
                Models.QrcodeInFo[] QrcodeArray;

                if (!string.IsNullOrEmpty(this.CurrentWeiXinCode))
                {
                    QrCodeList = Common.CacheQrcodeManager.GetCacheQrcodeInFo(CurrentWeiXinCode);
                }
                // The array keeps two leading slots for fixed entries, then the cached QR codes:
                // three cached codes give a length of 5, with the codes at indexes 2 to 4. With no
                // current WeiXin code, only the two fixed entries exist.
                QrcodeArray = new Models.QrcodeInFo[QrCodeList.Count + 2];
                Array.Copy(QrCodeList.ToArray(), 0, QrcodeArray, 2, QrCodeList.Count);

                Models.QrcodeInFo MoreQrcode = new Models.QrcodeInFo();
                // The entry at index 1 uses scene id 0.
                SetQrcodeSceneId(MoreQrcode, 0);
                SetQrcodeTitle(MoreQrcode, GetResourceString(554082));
                QrcodeArray[1] = MoreQrcode;

                Models.QrcodeInFo CurrentQrcode = new Models.QrcodeInFo();
                // The entry at index 0 uses scene id -1, and it is the one selected below.
                SetQrcodeSceneId(CurrentQrcode, -1);
                SetQrcodeTitle(CurrentQrcode, GetResourceString(554070));
                QrcodeArray[0] = CurrentQrcode;

                // The display and value members are set before the data source, so the binding
                // uses them from the start.
                this.qrcodeComboBox.ComboBox.DisplayMember = (string)GetResourceString(9278);
                this.qrcodeComboBox.ComboBox.ValueMember = (string)GetResourceString(202162);
                this.qrcodeComboBox.ComboBox.DataSource = QrcodeArray;
                // Selecting index 0 always starts the list on the scene -1 entry, whatever codes
                // are cached.
                this.qrcodeComboBox.ComboBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure while loading is only logged, and the combo box may stay unbound.
                LogException(ex);
            }
        }
    }
}
