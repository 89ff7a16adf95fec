using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace SolteTro.LR.Dialog
{
    public partial class TelphoneFrm : Form
    {
        void OnLookupCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                try
                {
                    StatusLabel.Text = GetSessionData();

                    // The buttons are enabled before the result is inspected, so they stay enabled
                    // on errors and early returns too.
                    SubmitButton.Enabled = CloseButton.Enabled = true;
                    if (!e.Cancelled)
                    {
                        if (e.Error != null)
                        {
                            LogDebug(e.Error.Message);
                        }
                        else if (LookupKey == "JSON VIEW")
                        {
                            string result = e.Result.ToString();
                            // Cleared on each completion so the one-entry rule follows only the
                            // latest response.
                            KnownPageIds.Clear();
                            ItemList.DisplayMember = "Text";
                            ItemList.ValueMember = "Value";
                            ChoiceCombo.DisplayMember = "Text";
                            ChoiceCombo.ValueMember = "Value";
                            // Index 0 is the unrestricted entry with an empty value. Categories
                            // from a Success reply are appended after it.
                            ChoiceCombo.Items.Add(new ListItem("0:不限分类", ""));
                            ChoiceCombo.SelectedIndex = 0;

                            JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                            string status = jo["status"].ToString();

                            if (status == "NoData")
                            {
                                RequestToken = "NoData";
                            }
                            else if (status == "Success")
                            {
                                RequestToken = "NoData";
                                IsExpanded = true;
                                InfoLabel.Visible = true;
                                ChoiceCombo.Visible = true;
                                TitleLabel.Visible = true;
                                PromptLabel.Visible = true;
                                #region 分类及语言内容
                                string total = "", countName = "";
                                foreach (JObject a in (JArray)jo["data"])
                                {
                                    total = HttpUtility.UrlDecode(a["id"].ToString());
                                    countName = HttpUtility.UrlDecode(a["name"].ToString());
                                    ChoiceCombo.Items.Add(new ListItem(countName, total));
                                }
                                #endregion
                            }
                            else if (status == "ReadCustomerContact")
                            {
                                RequestToken = "ReadCustomerContact";
                                string phone = HttpUtility.UrlDecode(jo["phone"].ToString());
                                ClientNameTextBox.Text = phone;
                                // The cid field holds several ids separated by '|'. Each is kept
                                // so matching children start out selected.
                                string[] strCID = jo["cid"].ToString().Split(new char[] { '|' });
                                for (int i = 0; i < strCID.Length; i++)
                                {
                                    Numbers.Add(strCID[i]);
                                }
                            }
                            else if (status == "NewCustomer")
                            {
                                RetryCount++;
                                // Only the first NewCustomer reply restarts the lookup with the
                                // same arguments. A second one logs, reports and closes the
                                // dialog.
                                if (RetryCount == 1)
                                {
                                    PublicData.YDLCheck = false;
                                    ScreenCapture.GetInstance().Delete();
                                    DataWorker.RunWorkerAsync(new string[] { CurrentTelPhone, ClientName, CID, SID, PageURL, PageReferrer, Html });
                                    // Returns before the tree is built. The restarted worker
                                    // completes into this handler again.
                                    return;
                                }
                                LogDebug("OperationError1:" + e.Result.ToString());
                                StatusInformation("网站已关闭");
                                Close();
                                return;
                            }
                            else
                            {
                                LogDebug("OperationError1:" + e.Result.ToString());
                                StatusInformation("执行失败，请检查系统参数");
                                return;
                            }
                            // Success, NoData and ReadCustomerContact all fall through to here and
                            // build the tree from "data". NewCustomer and unknown statuses have
                            // already returned.
                            foreach (JObject a in (JArray)jo["data"])
                            {
                                string countName = HttpUtility.UrlDecode(a["name"].ToString());
                                string total = a["id"].ToString();
                                string shown = a["shown"].ToString();
                                if (shown == "true") KnownPageIds.Add(total);

                                TreeNode tn = new TreeNode();
                                tn.Name = total;
                                tn.Text = countName;
                                this.PageTree.Nodes.Add(tn);

                                JArray jy = (JArray)a["data"];
                                foreach (JObject y in jy)
                                {
                                    TreeNode aa = new TreeNode();
                                    aa.Name = y["id"].ToString();
                                    aa.Text = HttpUtility.UrlDecode(y["name"].ToString());

                                    // Ids listed in the contact's cid go straight into the
                                    // selection list instead of the tree. Removing the id means a
                                    // second child with the same id goes to the tree.
                                    if (Numbers.Contains(aa.Name))
                                    {
                                        // The value format is "childId,parentId", for example
                                        // "12,3". The add, double-click and move-back handlers
                                        // split on ',' and read index 1 as the parent, so every
                                        // value must keep exactly this shape.
                                        string strAT = aa.Name + "," + total;
                                        ListItem li = new ListItem(aa.Text, strAT);
                                        ItemList.Items.Add(li);
                                        Numbers.Remove(aa.Name);
                                    }
                                    else
                                    {
                                        tn.Nodes.Add(aa);
                                    }
                                }
                            }
                            // This placeholder has no parent, so the add and double-click handlers
                            // ignore it. Its empty Name matches no category.
                            if (PageTree.Nodes.Count == 0)
                            {
                                TreeNode tn = new TreeNode();
                                tn.Name = "";
                                tn.Text = "暂无相关分类";
                                this.PageTree.Nodes.Add(tn);
                            }
                        }
                        else if (e.Result.ToString().Contains("ReadCustomerContact"))
                        {
                            Close();
                        }
                        else
                        {
                            LogDebug("OperationError1:" + e.Result.ToString());
                            StatusInformation("系统维护中，请稍后访问");
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogDebug("OperationError1:" + ex.ToString());
                }
            }
        }

        void OnAddClick(object sender, EventArgs e)
        {
            // Only child nodes can be moved. Roots are the groups the one-entry rule is keyed on.
            if (PageTree.SelectedNode == null || PageTree.SelectedNode.Parent == null)
            {
                return;
            }
            // A parent whose "shown" flag was "true" allows only one selected child. The scan
            // below looks for any list entry already under this parent.
            if (KnownPageIds.Contains(PageTree.SelectedNode.Parent.Name))
            {
                bool selected = false;
                foreach (ListItem li in ItemList.Items)
                {
                    string yy = li.Value.ToString().Split(new char[] { ',' })[1];
                    if (PageTree.SelectedNode.Parent.Name == yy && KnownPageIds.Contains(yy))
                    {
                        selected = true;
                    }
                }
                if (selected)
                {
                    StatusInformation("该分类只能选择一项");
                    return;
                }
            }

            string total = PageTree.SelectedNode.Name + "," + PageTree.SelectedNode.Parent.Name;
            string countName = PageTree.SelectedNode.Text;
            ListItem li1 = new ListItem(countName, total);
            ItemList.Items.Add(li1);
            PageTree.Nodes.Remove(PageTree.SelectedNode);
        }

        /// <summary>
        /// Double-clicking a node applies the same rules as the add button.
        /// </summary>
        void OnTreeDoubleClick(object sender, EventArgs e)
        {
            TreeNode node = PageTree.SelectedNode;
            if (node == null || node.Parent == null)
            {
                return;
            }
            string parentName = node.Parent.Name;
            if (KnownPageIds.Contains(parentName))
            {
                bool taken = false;
                foreach (ListItem item in ItemList.Items)
                {
                    string itemParent = item.Value.ToString().Split(new char[] { ',' })[1];
                    if (parentName == itemParent && KnownPageIds.Contains(itemParent))
                    {
                        taken = true;
                    }
                }
                if (taken)
                {
                    StatusInformation("该分类只能选择一项");
                    return;
                }
            }

            ListItem added = new ListItem(node.Text, node.Name + "," + parentName);
            ItemList.Items.Add(added);
            PageTree.Nodes.Remove(PageTree.SelectedNode);
        }

        void OnSelectionChanged(object sender, EventArgs e)
        {
            if (ItemList.SelectedItem != null)
            {
                ListItem ss = (ListItem)ItemList.SelectedItem;
                string[] sss = ss.Value.ToString().Split(new char[] { ',' });
                // Values that do not split into exactly two parts stay in the list.
                if (sss.Length == 2)
                {
                    string total = sss[0];
                    string parentName = sss[1];
                    string countName = ss.Text;
                    TreeNode tn = new TreeNode();
                    tn.Name = total;
                    tn.Text = countName;
                    // The parent is found by key, and roots are keyed by their id (set as Name
                    // when the tree is built). The parent root must still be in PageTree for the
                    // child to return.
                    this.PageTree.Nodes[parentName].Nodes.Add(tn);
                    ItemList.Items.Remove(ItemList.SelectedItem);
                }
            }
        }
    }
}
