/*
 * Helper routines for the WeiXin history-message form. They fill the group combo box, let the user
 * pick a client whose name and open id go into the search box before the session is refreshed, and
 * toggle the splitter's lower panel. They also start a background mass send of a chosen message,
 * open a monitoring dialog, and build two text blocks from resource strings, the date pickers, the
 * grid's sort state, the active filters and the visible grid columns. The send path needs
 * PendingMessageText set before SendWorker starts, and the client picker needs CurrentWeiXinCode
 * to be chosen first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace WeiXin
{
    public partial class WeiXinHistoryMessageView : Form
    {
        #region "自定义事件"
        /// <summary>
        /// 加载群组信息
        /// </summary>
        private void LoadGroups()
        {
            List<WeiXin.Config.ConfigModel.WeiXinGroup> wxGroupInfo = null;
            try
            {
                // Clearing DataSource first lets DisplayMember and ValueMember be reassigned below
                // without the combo box rebinding to the old list.
                GroupComboBox.ComboBox.DataSource = null;

                // Starts as an empty list so that, with no current account code, the combo box
                // still gets the "全部" entry on its own.
                wxGroupInfo = new List<WeiXin.Config.ConfigModel.WeiXinGroup>();
                if (!string.IsNullOrEmpty(CurrentWeiXinCode))
                {
                    wxGroupInfo = WeiXin.Common.GroupManage.GetGroupInFos(CurrentWeiXinCode);
                }

                // A synthetic entry with count 0 and id -1 is inserted at index 0, so index 0 is
                // the "全部" choice and -1 is the value SelectedValue yields for it.
                WeiXin.Config.ConfigModel.WeiXinGroup allGroup = new WeiXin.Config.ConfigModel.WeiXinGroup();
                SetWeiXinGroupCount(allGroup, 0);
                SetWeiXinGroupId(allGroup, -1);
                SetWeiXinGroupName(allGroup, "全部");
                wxGroupInfo.Insert(0, allGroup);

                if (wxGroupInfo != null)
                {
                    // These names are resolved against the group objects' properties when the list
                    // is bound.
                    GroupComboBox.ComboBox.DisplayMember = "GroupName";
                    GroupComboBox.ComboBox.ValueMember = "GroupID";
                    GroupComboBox.ComboBox.DataSource = wxGroupInfo;
                    // Selects the "全部" entry after every reload.
                    GroupComboBox.ComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// 选择微信客户并填入查询框
        /// </summary>
        private void LoadClientInfo()
        {
            // Detaching the handler keeps the SearchBox.Text assignment below from firing
            // OnClearSearchClick; both return paths attach it again afterwards.
            SearchBox.TextChanged -= new EventHandler(OnClearSearchClick);

            // Without an account code nothing can be searched, so a tooltip prompts the user and
            // the filter drop-down is opened for them to choose one.
            if (string.IsNullOrEmpty(CurrentWeiXinCode))
            {
                StatusToolTip.Show((string)GetResourceString(554110), MainToolStrip);
                FilterComboBox.DroppedDown = true;
                SearchBox.TextChanged += new EventHandler(OnClearSearchClick);
                return;
            }

            // The trimmed search text is passed as the initial query; the dialog is modal, so
            // ResultValue is read only after it closes.
            WeiXin.Config.WeiXinClientInFoSelect wxClient = new WeiXin.Config.WeiXinClientInFoSelect(CurrentWeiXinCode, null, SearchBox.Text.Trim(), false);
            wxClient.ShowDialog();

            if (wxClient.ResultValue != null && GetClientInfoCount(wxClient.ResultValue) > 0)
            {
                // Only the first selected client is used: its alias is preferred and its nickname
                // is the fallback, while its open id goes into Tag before RefreshSession runs.
                object client = wxClient.ResultValue[0];
                string alias = (string)GetClientAlias(client);
                SearchBox.Text = !string.IsNullOrEmpty(alias) ? alias.Trim() : ((string)GetClientNickName(client)).Trim();
                SearchBox.Tag = GetClientOpenId(client);
                RefreshSession();
            }

            SearchBox.TextChanged += new EventHandler(OnClearSearchClick);
        }

        /// <summary>
        /// 控制GridView展开收缩动作
        /// </summary>
        private void UpdateQueryState()
        {
            // The button caption doubles as the state flag: any caption other than "<<收起" counts
            // as collapsed, so the first click expands Panel2.
            if (QueryButton.Text != "<<收起")
            {
                QueryButton.Text = "<<收起";
                ContentSplitter.Panel2Collapsed = false;
            }
            else
            {
                QueryButton.Text = "展开>>";
                ContentSplitter.Panel2Collapsed = true;
            }
        }

        /// <summary>
        ///  发送历史聊天内容给指定的好友
        /// </summary>
        private void ShowWeiXinMassSendMessage()
        {
            //判断IsBackgroundBusy可以看线程是否在后台处于忙碌状态
            if (!SendWorker.IsBusy)
            {
                // RunWorkerAsync throws if the worker is already running, so the IsBusy check
                // above turns a second request into a wait message instead.
                WeiXinHistorySendMassMessage wxHsmHistorySendMassMessage = new WeiXinHistorySendMassMessage();

                if (wxHsmHistorySendMassMessage.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string messageContent = (string)GetMassMessageContent(wxHsmHistorySendMassMessage);
                if (string.IsNullOrEmpty(messageContent))
                {
                    MessageBox.Show("请在系统设置中输入群发的微信标识名称!");
                    return;
                }

                // The text is handed over through a field rather than a RunWorkerAsync argument,
                // so it must be set before the worker starts.
                PendingMessageText = messageContent;

                //启动异步执行操作的后台线程
                SendWorker.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("请等待群发完成!");
            }
        }

        private void ShowNewsMonitoring()
        {
            // Modal; the method returns only after the dialog closes.
            WeiXinNewsMonitoring wxDataBrowse = new WeiXinNewsMonitoring();
            wxDataBrowse.ShowDialog();
        }

        private string BuildReportText()
        {
            // fonts is a '|'-separated list; the block below reads indices 0 to 5, so it is added
            // only when there are more than five parts, and they are used in the order 4, 1, 0, 3,
            // 2, 5.
            string[] fonts = ((SolteTro.LR.PublicData)GetPublicDataInstance()).fonts.Split(new char[] { '|' });

            StringBuilder reportBuilder = new StringBuilder();

            // Every text fragment is fetched from GetResourceString by numeric id and interleaved
            // with the form's current font name.
            reportBuilder.AppendLine(string.Concat(new object[] {
                GetResourceString(117806), this.Font.Name,
                GetResourceString(118440), this.Font.Name,
                GetResourceString(75098), this.Font.Name,
                GetResourceString(118582) }));

            if (fonts.Length > 5)
            {
                reportBuilder.Append(string.Concat(new object[] {
                    GetResourceString(118666), this.Font.Name, GetResourceString(14188), fonts[4],
                    GetResourceString(13922), this.Font.Name, GetResourceString(14188), fonts[1],
                    GetResourceString(13992), this.Font.Name, GetResourceString(14188), fonts[0],
                    GetResourceString(14054), this.Font.Name, GetResourceString(14188), fonts[3],
                    GetResourceString(14242), this.Font.Name, GetResourceString(14188), fonts[2],
                    GetResourceString(14360), this.Font.Name, GetResourceString(75328), fonts[5],
                    GetResourceString(118714) }));
            }

            reportBuilder.AppendLine((string)GetResourceString(141220));
            reportBuilder.AppendLine(string.Concat(new object[] {
                GetResourceString(141272), GetSecondaryStore(),
                GetResourceString(62676), GetStoredValueA(),
                GetResourceString(141410) }));
            reportBuilder.AppendLine(string.Concat(GetResourceString(141422), GetStoredValueB(), GetResourceString(141410)));
            reportBuilder.AppendLine((string)GetResourceString(141558));

            // The template from GetStoredValueC has two placeholders replaced in turn: first with
            // the start date, then with the end date, each formatted by DateTime.ToString under
            // the current culture.
            object dateRangeText = ReplaceText(ReplaceText(GetStoredValueC(), GetResourceString(101372), StartDatePicker.Value.ToString()), GetResourceString(101384), EndDatePicker.Value.ToString());
            reportBuilder.AppendLine(string.Concat(GetResourceString(44948), GetStoredValueB(), dateRangeText));

            // A sort line is added only when the grid has a sorted column; Descending picks the
            // GetStoredValueF suffix, while any other order picks GetStoredValueE.
            if (MessageGrid.SortedColumn != null)
            {
                object sortText = MessageGrid.SortOrder == SortOrder.Descending
                    ? string.Concat(GetResourceString(62676), GetStoredValueF())
                    : string.Concat(GetResourceString(62676), GetStoredValueE());
                reportBuilder.AppendLine(string.Concat(GetResourceString(44948), GetStoredValueD(), MessageGrid.SortedColumn.HeaderText, sortText));
            }

            // Each filter line appears only if its key is present in the active filter set; the
            // value shown is looked up in FilterValues under the same key.
            if (ActiveFilter.FilterParamSet != null)
            {
                string nameKey = (string)GetResourceString(185120);
                if (ActiveFilter.FilterParamSet.ContainsKey(nameKey))
                {
                    reportBuilder.AppendLine(string.Concat(GetResourceString(554204), FilterValues[nameKey], GetResourceString(113926)));
                }

                string codeKey = (string)GetResourceString(547456);
                if (ActiveFilter.FilterParamSet.ContainsKey(codeKey))
                {
                    reportBuilder.AppendLine(string.Concat(GetResourceString(554230), FilterValues[codeKey], GetResourceString(113926)));
                }
            }

            reportBuilder.AppendLine((string)GetResourceString(45310));

            return reportBuilder.ToString();
        }

        private string BuildGridColumnsText()
        {
            StringBuilder columnsBuilder = new StringBuilder();

            columnsBuilder.AppendLine((string)GetResourceString(141618));
            columnsBuilder.AppendLine(string.Concat(GetResourceString(141702), GetStoredValueG(), GetResourceString(53162)));

            // Columns are enumerated in collection order, not display order, and hidden columns
            // are skipped, so each visible column adds one line with its header text.
            foreach (DataGridViewColumn column in MessageGrid.Columns)
            {
                if (column.Visible)
                {
                    columnsBuilder.AppendLine(string.Concat(GetResourceString(141768), column.HeaderText, GetResourceString(53162)));
                }
            }

            columnsBuilder.AppendLine((string)GetResourceString(53176));

            return columnsBuilder.ToString();
        }
        #endregion
    }
}
