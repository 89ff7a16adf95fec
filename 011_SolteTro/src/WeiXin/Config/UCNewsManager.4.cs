/*
 * Drives a news configuration screen: it fills the group picker, writes the edited news item back
 * through a database API, imports the articles of a chosen response message as new news items, and
 * lists the red packets tied to the current news item with totals. Each server call formats the
 * template from GetDataBaseApiUrl with the cached token, WeiXinCode, a table name and a numeric
 * operation code, then posts an encoded entity. HandleControlEvent routes control events by
 * control name to these methods. The fields newsInfo and keyword carry state between the red
 * packet methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        /// <summary>
        /// Clears the data source first so the combo can be rebound, prepends a synthetic entry
        /// (allGroup) with id -1 and count 0 so index 0 is that entry, then binds by the display
        /// and value member names and selects it. Any exception is logged instead of thrown.
        /// </summary>
        private void LoadGroups()
        {
            try
            {
                groupCombo.DataSource = null;
                List<WeiXin.Config.ConfigModel.WeiXinGroup> ChannelList;
                ChannelList = WeiXin.Common.GroupManage.GetGroupInFos(WeiXinCode);
                WeiXin.Config.ConfigModel.WeiXinGroup allGroup = new WeiXin.Config.ConfigModel.WeiXinGroup();
                SetGroupCount(allGroup, 0);
                SetGroupId(allGroup, -1);
                SetGroupName(allGroup, LookupByIndex(183040));
                ChannelList.Insert(0, allGroup);
                if (ChannelList == null)
                    return;
                groupCombo.DisplayMember = (string)LookupByIndex(8792);
                groupCombo.ValueMember = (string)LookupByIndex(8804);
                groupCombo.DataSource = ChannelList;
                groupCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Opens the edit control only when a client key is set and is present in clientInfos;
        /// otherwise does nothing.
        /// </summary>
        private void EditClientInfo()
        {
            if (clientKey == null)
                return;
            if (!clientInfos.ContainsKey(clientKey))
                return;
            WeiXinClientInFoEdit UC = new WeiXinClientInFoEdit(WeiXinCode, clientKey);
            ShowControl(UC);
        }

        /// <summary>
        /// Copies the form controls into newsInfo and posts it. A checked radio button sets status
        /// true; category index 0 maps to snsapi_base and any other index to snsapi_userinfo; rule
        /// index 0 maps to Share and any other to SubscribeAndShare. The confirmation box appears
        /// after the post because the response value is discarded.
        /// </summary>
        private void SaveNews()
        {
            if (newsInfo == null)
                return;
            if (selectRadioButton.Checked)
                SetNewsStatus(newsInfo, true);
            else
                SetNewsStatus(newsInfo, false);
            if (categoryCombo.SelectedIndex == 0)
                SetNewsScope(newsInfo, WeiXin.Models.OAuthScope.snsapi_base);
            else
                SetNewsScope(newsInfo, WeiXin.Models.OAuthScope.snsapi_userinfo);
            // The up-down value is a decimal, so it is converted to an int before being stored as
            // the interval time.
            SetIntervalTime(newsInfo, DecimalToInt(countUpDown.Value));
            if (ruleComboBox.SelectedIndex == 0)
                SetGrantRule(newsInfo, WeiXin.Models.GrantRuleMode.Share);
            else
                SetGrantRule(newsInfo, WeiXin.Models.GrantRuleMode.SubscribeAndShare);
            SetHaveRedPacketTitle(newsInfo, urlTextBox.Text.Trim());
            SetNoRedPacketTitle(newsInfo, descriptionBox.Text.Trim());
            SetStartTime(newsInfo, endDatePicker2.Value);
            SetEndTime(newsInfo, startDatePicker2.Value);
            string url = (string)GetDataBaseApiUrl();
            // Fills the template's placeholders in order with the token, the account code, the
            // table name and operation code 3, the same code LoadResponseNews uses when it posts
            // the selected response message.
            url = string.Format(url, GetCacheWeiXinToken(), WeiXinCode, WeiXin.Config.ConfigModel.DataTableType.NewsInFo.ToString(), 3);
            string content = (string)EncodeEntity(newsInfo);
            HttpPostRequest(url, content, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
            MessageBox.Show((string)LookupByIndex(8948), (string)LookupByIndex(8962), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Stops if the dialog returns nothing or an empty selection, or if the first selected
        /// message has no articles. Otherwise it posts the selected message config with code 3,
        /// then posts one new NewsInFo per article with code 1, and finally refreshes the grid. For
        /// example, a message with three articles produces one config post plus three news posts.
        /// </summary>
        private void LoadResponseNews()
        {
            ResponseMessageConfigSelect select = new ResponseMessageConfigSelect(WeiXinCode);
            ShowFormDialog(select);
            if (select.ResultValue == null || GetResponseMessageCount(select.ResultValue) <= 0)
                return;
            WeiXin.Models.ResponseNewsMessage message = new WeiXin.Models.ResponseNewsMessage();
            WeiXin.Common.EntityXmlExtend.FillXml<WeiXin.Models.ResponseNewsMessage>(message, (string)GetResponseMessage(select.ResultValue[0]));
            if (message.Articles.Count <= 0)
                return;
            string url = string.Empty;
            string content = string.Empty;
            url = (string)GetDataBaseApiUrl();
            url = string.Format(url, GetCacheWeiXinToken(), WeiXinCode, WeiXin.Config.ConfigModel.DataTableType.ResponseMessageConfig.ToString(), 3);
            // The flag is set before encoding so the posted config carries it.
            SetRecordBrowseLog(select.ResultValue[0], true);
            content = (string)EncodeEntity(select.ResultValue[0]);
            HttpPostRequest(url, content, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
            foreach (WeiXin.Models.ResponseArticles article in message.Articles)
            {
                WeiXin.Models.NewsInFo news = new WeiXin.Models.NewsInFo();
                SetNewsUrl(news, GetArticleUrl(article));
                SetLogoUrl(news, GetArticlePicUrl(article));
                SetNewsTitle(news, GetArticleTitle(article));
                SetNewsDescription(news, GetArticleDescription(article));
                SetNewsCount(news, 0);
                // Each article is serialized to XML and only the inner XML of that result is
                // stored on the news item.
                SetNewsXmlContent(news, GetXmlInnerXml(WeiXin.Common.EntityXmlExtend.ToXml<WeiXin.Models.ResponseArticles>(article)));
                url = (string)GetDataBaseApiUrl();
                url = string.Format(url, GetCacheWeiXinToken(), WeiXinCode, WeiXin.Config.ConfigModel.DataTableType.NewsInFo.ToString(), 1);
                content = (string)EncodeEntity(news);
                HttpPostRequest(url, content, SolteTro.LR.PublicData.IsUseGlobalProxyValue);
            }
            RefreshConfigGrid(this);
        }

        /// <summary>
        /// Clears keyword so ShowRedPacketView can adopt the id of the red packet the dialog
        /// reports.
        /// </summary>
        private void PrepareRedPacket()
        {
            if (newsInfo == null)
                return;
            keyword = string.Empty;
            ShowRedPacketView();
        }

        private void ShowRedPacketView()
        {
            if (newsInfo == null)
                return;
            NewsRedPacketView view = new NewsRedPacketView(keyword, newsInfo, WeiXinCode, WeiXinName);
            ShowFormDialog(view);
            // The dialog's red packet id is adopted only when keyword is still empty and the id is
            // non-empty, so a keyword that is already set is kept; the list reloads in every case
            // after the null check on newsInfo.
            if (GetCurrentRedPacketInfo(view) != null
                && !string.IsNullOrEmpty((string)GetRedPacketId(GetCurrentRedPacketInfo(view)))
                && string.IsNullOrEmpty(keyword))
            {
                keyword = (string)GetRedPacketId(GetCurrentRedPacketInfo(view));
            }
            LoadRedPackets();
        }

        /// <summary>
        /// Builds a where clause by wrapping the news id between two lookup strings and posts it to
        /// the RedPacketInFo table with code 5. An empty response, or one containing the lookup
        /// marker, leaves the grid empty and both labels at 0. Otherwise the packets are decoded,
        /// their grant numbers summed, and the packet whose id matches the news item's red packet
        /// id is flagged as default. For example, packets granting 2 and 5 show 7 and 2.
        /// </summary>
        private void LoadRedPackets()
        {
            try
            {
                int grantTotal = 0;
                int packetCount = 0;
                // Unbinding before the request means an empty or failed response leaves no stale
                // rows.
                articleGrid.DataSource = null;
                string where = string.Concat(LookupByIndex(839644), GetNewsId(newsInfo), LookupByIndex(839672));
                string url = string.Format((string)GetDataBaseApiUrl(), GetCacheWeiXinToken(), WeiXinCode, WeiXin.Config.ConfigModel.DataTableType.RedPacketInFo.ToString(), 5);
                string response = (string)HttpPostRequest(url, EncodeEntities(where), SolteTro.LR.PublicData.IsUseGlobalProxyValue);
                if (!(string.IsNullOrEmpty(response) || response.Contains((string)LookupByIndex(11796))))
                {
                    List<WeiXin.Config.ConfigModel.RedPacketInFo> packets = new List<WeiXin.Config.ConfigModel.RedPacketInFo>();
                    DecodeEntity(packets, response);
                    foreach (WeiXin.Config.ConfigModel.RedPacketInFo packet in packets)
                    {
                        grantTotal += GetGrantNumber(packet);
                        if (TextEquals(GetRedPacketId(packet), GetNewsRedPacketId(newsInfo)))
                            SetDefaultRedPacket(packet, true);
                    }
                    packetCount = packets.Count;
                    articleGrid.AutoGenerateColumns = false;
                    articleGrid.DataSource = new CRM.SQLiteDataHelper.BindingCollection<WeiXin.Config.ConfigModel.RedPacketInFo>(packets);
                }
                statusLabel2.Text = string.Concat(grantTotal.ToString(), LookupByIndex(839728));
                totalLabel.Text = string.Concat(packetCount.ToString(), LookupByIndex(555960));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Translates the sender's Name into an index and dispatches on it; names not in the table
        /// are ignored.
        /// </summary>
        private void HandleControlEvent(object sender, EventArgs e)
        {
            string name = (sender as Control).Name;
            if (name == null)
                return;
            // The six-entry name table is built on the first call and stored in
            // LookupTables.NameIdTable082, so later calls reuse it.
            if (LookupTables.NameIdTable082 == null)
            {
                Dictionary<string, int> ControlTabIndex = new Dictionary<string, int>(6);
                ControlTabIndex.Add((string)LookupByIndex(184720), 0);
                ControlTabIndex.Add((string)LookupByIndex(839738), 1);
                ControlTabIndex.Add((string)LookupByIndex(7176), 2);
                ControlTabIndex.Add((string)LookupByIndex(839756), 3);
                ControlTabIndex.Add((string)LookupByIndex(839790), 4);
                ControlTabIndex.Add((string)LookupByIndex(839814), 5);
                LookupTables.NameIdTable082 = ControlTabIndex;
            }
            int index;
            if (!LookupTables.NameIdTable082.TryGetValue(name, out index))
                return;
            switch (index)
            {
                case 0:
                    RefreshConfigGrid(this);
                    break;
                case 1:
                    EditSelectedNews();
                    break;
                case 2:
                    SaveNews();
                    break;
                case 3:
                    PrepareRedPacket();
                    break;
                case 4:
                    LoadResponseNews();
                    break;
                case 5:
                    LoadRedPackets();
                    break;
            }
        }
    }
}
