/*
 * Loads one news record by id from a remote data API and shows its settings in the form, then
 * fills the client list and refreshes the view for the current tab. LoadNews sets selectedCode and
 * newsInfo, which BuildCategoryTree and later loads depend on. The client dictionary clientInfos
 * is filled once and kept across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Models;
using SolteTro.LR;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
    public partial class UCNewsManager : UCWeiXinConfigBase
    {
        /// <summary>
        /// A network fetch happens only when the id differs from selectedCode. Calling again with
        /// the same id reuses the cached newsInfo, but the form is still reset to defaults and
        /// refilled.
        /// </summary>
        private void LoadNews(String NeID)
        {
            if (String.IsNullOrEmpty(NeID))
            {
                return;
            }
            // Both buttons stay disabled when newsInfo is null.
            saveButton.Enabled = false;
            if (NeID != selectedCode)
            {
                selectedCode = NeID;
                keyword = String.Empty;
                // The request body is a new record that holds only the id. If the reply is empty
                // or contains the looked-up marker text, newsInfo keeps just that id, so the form
                // shows its defaults.
                newsInfo = new NewsInFo();
                SetNewsId(newsInfo, selectedCode);
                String Url = String.Format((String)GetDataBaseApiUrl(), GetCacheWeiXinToken(), WeiXinCode, DataTableType.NewsInFo.ToString(), 4);
                String colstr = (String)HttpPostRequest(Url, EncodeEntity(newsInfo), SolteTro.LR.PublicData.IsUseGlobalProxyValue);
                if (!String.IsNullOrEmpty(colstr) && !colstr.Contains((String)LookupByIndex(11796)))
                {
                    newsInfo = new NewsInFo();
                    DecodeEntity(newsInfo, colstr);
                }
            }
            // Defaults are written first so that fields the record leaves empty or unset keep
            // these values.
            urlTextBox.Text = (String)LookupByIndex(810212);
            descriptionBox.Text = (String)LookupByIndex(810250);
            startDatePicker2.Value = GetCurrentTime();
            endDatePicker2.Value = GetCurrentTime();
            ruleComboBox.SelectedIndex = 0;
            if (newsInfo != null)
            {
                saveButton.Enabled = true;
                fetchButton.Enabled = true;
                if (GetNewsStatus(newsInfo))
                {
                    selectRadioButton.Checked = true;
                }
                else
                {
                    publicRadio.Checked = true;
                }
                if (GetNewsScope(newsInfo) == OAuthScope.snsapi_base)
                {
                    categoryCombo.SelectedIndex = 0;
                }
                else
                {
                    categoryCombo.SelectedIndex = 1;
                }
                // NumericUpDown throws if this value falls outside its Minimum and Maximum.
                countUpDown.Value = GetNewsIntervalTime(newsInfo);
                if (!String.IsNullOrEmpty((String)GetNewsHaveRedPacketTitle(newsInfo)))
                {
                    urlTextBox.Text = (String)GetNewsHaveRedPacketTitle(newsInfo);
                }
                if (!String.IsNullOrEmpty((String)GetNewsNoRedPacketTitle(newsInfo)))
                {
                    descriptionBox.Text = (String)GetNewsNoRedPacketTitle(newsInfo);
                }
                // A stored time that is not later than MinDate (for example DateTime.MinValue)
                // would make DateTimePicker throw. Such times are skipped, and the picker keeps
                // the current time set above.
                if (GetNewsStartTime(newsInfo) > endDatePicker2.MinDate)
                {
                    startDatePicker2.Value = GetNewsStartTime(newsInfo);
                }
                if (GetNewsEndTime(newsInfo) > startDatePicker2.MinDate)
                {
                    endDatePicker2.Value = GetNewsEndTime(newsInfo);
                }
                // Share maps to index 0, and every other mode maps to index 1.
                if (GetNewsGrantRule(newsInfo) == GrantRuleMode.Share)
                {
                    ruleComboBox.SelectedIndex = 0;
                }
                else
                {
                    ruleComboBox.SelectedIndex = 1;
                }
            }
            // The client list is fetched only while the dictionary is empty, so after one
            // non-empty reply later calls skip this request. lookupCache is reset alongside it.
            if (clientInfos.Count == 0)
            {
                lookupCache = new Dictionary<String, String>();
                List<WeiXinClientInFo> mWeiXinClientInFoCol = new List<WeiXinClientInFo>();
                String Url = String.Format((String)GetDataBaseApiUrl(), GetCacheWeiXinToken(), WeiXinCode, DataTableType.WeiXinClientInFo.ToString(), 5);
                String WeiXinStr = (String)HttpPostRequest(Url, "", SolteTro.LR.PublicData.IsUseGlobalProxyValue);
                if (!String.IsNullOrEmpty(WeiXinStr))
                {
                    DecodeEntity(mWeiXinClientInFoCol, WeiXinStr);
                    foreach (WeiXinClientInFo mWeiXinClientInFo in mWeiXinClientInFoCol)
                    {
                        // When open ids repeat, the first client is kept and later ones are
                        // ignored.
                        if (!clientInfos.ContainsKey((String)GetClientOpenId(mWeiXinClientInFo)))
                        {
                            clientInfos.Add((String)GetClientOpenId(mWeiXinClientInFo), mWeiXinClientInFo);
                        }
                    }
                }
            }
            String configText = LoadNewsConfig("", "");
            String secondText = LoadSecondaryConfig("", "");
            titleLabel.Text = detailText;
            summaryLabel.Text = secondText;
            statusLabel.Text = configText;
            // Only tabs 0 to 2 trigger follow-up work. Tab 0 reloads the category data before
            // rebuilding the tree from it.
            switch (mainTabControl.SelectedIndex)
            {
                case 0:
                    LoadCategoryData();
                    BuildCategoryTree();
                    statusLabel2.Text = configText + (String)LookupByIndex(836478);
                    break;
                case 1:
                    RefreshPage();
                    break;
                case 2:
                    StartSaveWork();
                    break;
            }
        }
        /// <summary>
        /// Does nothing until LoadNews has set selectedCode. The tree is cleared and rebuilt from a
        /// root tagged 0, and the node returned by BuildTreeNodes is the one added.
        /// </summary>
        private void BuildCategoryTree()
        {
            if (String.IsNullOrEmpty(selectedCode))
            {
                return;
            }
            categoryTree.Nodes.Clear();
            TreeNode rootNode = new TreeNode();
            rootNode.Text = detailText;
            rootNode.Tag = 0;
            rootNode.ImageIndex = 0;
            rootNode = BuildTreeNodes(rootNode, 0);
            categoryTree.Nodes.Add(rootNode);
            categoryTree.ExpandAll();
        }
    }
}
