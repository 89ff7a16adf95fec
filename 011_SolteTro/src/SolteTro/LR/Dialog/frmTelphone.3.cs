/*
 * Handles the result of a background server query and lets the user move client entries between
 * the tree QsMKiccBFV and the list SVPY8SHMm0. backgroundWorker1_RunWorkerCompleted reads a JSON
 * reply and branches on its resultType. It fills the tree from the "children" array and records
 * folder-type parent uids in QTJYKSHlnZ. Ids listed in wihYm3lmG9 go straight into the list. The
 * two add handlers move a selected child node into the list, encoding it as "childUid,parentUid".
 * button2_Click splits that value to put the node back under its parent, so both sides depend on
 * that two-part format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Live;
using ExtensionMethods;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class frmTelphone:Form
    {
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool isPass = false;
            // A cancelled run leaves every control as it was, including the two that are
            // re-enabled below.
            if (e.Cancelled == true)
            {
                return;
            }
            try
            {
                YE8KCJ5yeK.Text = string.Empty;
                FoJK2gYMUW.Enabled = true;
                Uy1KbddTJT.Enabled = true;
                // On a worker error only the message is shown; the controls have already been
                // cleared and re-enabled above.
                isPass = e.Error != null;
                if (isPass)
                {
                    slMsg.setText(e.Error.Message);
                    return;
                }

                // The JSON reply is parsed only when wgZYdw3MAU is "fail"; otherwise the raw
                // result text is checked further down.
                isPass = wgZYdw3MAU == "fail";
                if (isPass)
                {
                    string jsonStr = e.Result.ToString();
                    this.QTJYKSHlnZ.Clear();
                    SVPY8SHMm0.DisplayMember = "Text";
                    SVPY8SHMm0.ValueMember = "Value";
                    rlgYZuqHyS.DisplayMember = "Text";
                    rlgYZuqHyS.ValueMember = "Value";
                    // The entry with an empty value is added before any users, so index 0 is
                    // always this entry after the add.
                    rlgYZuqHyS.Items.Add(new ListItem("All", ""));
                    rlgYZuqHyS.SelectedIndex = 0;
                    JObject jsonObject = (JObject)JsonConvert.DeserializeObject(jsonStr);
                    string resultType = jsonObject["resultType"].ToString();
                    isPass = resultType == "multi_sales";
                    if (isPass)
                    {
                        eMOYUhAM61 = "Multi_Sales";
                    }
                    else
                    {
                        // The "user_line" reply also sets eMOYUhAM61 to "Multi_Sales", sets
                        // sHwYYPRehJ, shows four extra controls and fills rlgYZuqHyS with each
                        // user's decoded name as text and uid as value.
                        isPass = resultType == "user_line";
                        if (isPass)
                        {
                            eMOYUhAM61 = "Multi_Sales";
                            sHwYYPRehJ = true;
                            rYTY7FpJnF.Visible = true;
                            rlgYZuqHyS.Visible = true;
                            uwJYN2Inoh.Visible = true;
                            uZ3YxfEb9U.Visible = true;
                            JArray users = (JArray)jsonObject["users"];
                            foreach (var item in users)
                            {
                                JObject jObj = (JObject)item;
                                string strValue = HttpUtility.UrlDecode(jObj["uid"].ToString());
                                string strUnit = HttpUtility.UrlDecode(jObj["name"].ToString());
                                rlgYZuqHyS.Items.Add(new ListItem(strUnit, strValue));
                            }
                        }
                        else
                        {
                            // For "noexist", the "clients" string is split on '|'. For example
                            // "C1|C7" adds C1 and C7 to wihYm3lmG9. The children loop below then
                            // places matching entries in the list instead of the tree.
                            isPass = resultType == "noexist";
                            if (isPass)
                            {
                                eMOYUhAM61 = "KeyIn";
                                string phone = HttpUtility.UrlDecode(jsonObject["phone"].ToString());
                                CbXKR9Smvq.Text = phone;
                                string[] strClients = jsonObject["clients"].ToString().Split(new char[] { '|' });
                                for (int index = 0; index < strClients.Length; index++)
                                {
                                    wihYm3lmG9.Add(strClients[index]);
                                }
                            }
                            else
                            {
                                isPass = resultType == "upload";
                                if (isPass)
                                {
                                    // gs9YyrQJFd counts "upload" replies across runs. Only the
                                    // first starts kODKOZJYXG with the seven values in this exact
                                    // order, leaving the tree unfilled. Any later one shows the
                                    // server text, shows a message box and closes the form.
                                    gs9YyrQJFd++;
                                    isPass = (gs9YyrQJFd == 1);
                                    if (isPass)
                                    {
                                        PublicData.YDLCheck = false;
                                        Cursor.Current = Cursors.WaitCursor;
                                        kODKOZJYXG.RunWorkerAsync(new string[] { CurrentTelPhone, ClientName, CID, SID, PageURL, PageReferrer, Html });
                                        return;
                                    }
                                    else
                                    {
                                        slMsg.setText(string.Format("{0}{1}", "伺服器端訊息:", e.Result.ToString()));
                                        winform.showMsgBox("資料已重複上傳");
                                        winform.closeWinform(this);
                                        return;
                                    }
                                }
                                else
                                {                              
                                    // Any other resultType shows the server text and a message
                                    // box, then returns without building the tree.
                                    slMsg.setText(string.Format("{0}{1}", "伺服器端訊息:", e.Result.ToString()));
                                    winform.showMsgBox("無法辨識的回傳類型");
                                    return;
                                }
                            }
                        }                        
                    }

                    // Only multi_sales, user_line and noexist reach this point. Each top-level
                    // entry becomes a root node named by its uid, and its own "children" become
                    // child nodes.
                    JArray clients = (JArray)jsonObject["children"];
                    foreach (var item in clients)
                    {
                        JObject jObj = (JObject)item;

                        string clientName = HttpUtility.UrlDecode(jObj["clientName"].ToString());
                        string uid = jObj["uid"].ToString();
                        string uType = jObj["uType"].ToString();

                        // Root uids whose uType is "folder" are kept in QTJYKSHlnZ; the add
                        // handlers use this to allow one listed client per folder.
                        isPass = uType == "folder";
                        if (isPass)
                        {
                            this.QTJYKSHlnZ.Add(uid);
                        }
                        TreeNode node = new TreeNode();
                        node.Name = uid;
                        node.Text = clientName;
                        QsMKiccBFV.Nodes.Add(node);
                        JArray children = (JArray)jObj["children"];

                        foreach (var items in children)
                        {
                            JObject jObj2 = (JObject)items;
                            TreeNode childNode = new TreeNode();
                            childNode.Name = jObj2["uid"].ToString();
                            childNode.Text = HttpUtility.UrlDecode(jObj2["clientName"].ToString());
                            // A child whose uid is in wihYm3lmG9 goes to the list as
                            // "childUid,parentUid" instead of the tree. For example child C7 under
                            // F3 becomes "C7,F3". Its id is then removed from wihYm3lmG9, so each
                            // id is consumed by its first match.
                            isPass = !(wihYm3lmG9.Contains(childNode.Name));
                            if (isPass)
                            {
                                node.Nodes.Add(childNode);
                                continue;
                            }
                            string strValue = string.Concat(childNode.Name, ",", uid);
                            ListItem item1 = new ListItem(childNode.Text, strValue);
                            SVPY8SHMm0.Items.Add(item1);
                            wihYm3lmG9.Remove(childNode.Name);
                        }
                    }
                    // When no root node exists, a placeholder root node with an empty Name is
                    // added. It is a root node, so the add handlers ignore it.
                    isPass = !(QsMKiccBFV.Nodes.Count == 0);
                    if (!isPass)
                    {
                        TreeNode emptyNode = new TreeNode();
                        emptyNode.Name = "";
                        emptyNode.Text = "無客戶資料";
                        QsMKiccBFV.Nodes.Add(emptyNode);
                    }
                    return;
                }
                // Outside the JSON path, a result containing "noexist" just closes the form; any
                // other text is shown as a server message.
                isPass = e.Result.ToString().Contains("noexist");
                if (isPass)
                {
                    winform.closeWinform(this);
                    return;
                }
                slMsg.setText(string.Format("{0}{1}", "伺服器端訊息:", e.Result.ToString()));
                winform.showMsgBox("查無資料");

            }
            catch (System.Exception ex)
            {
                // Any exception in the parsing or building steps above shows its full text in
                // slMsg instead of propagating.
                slMsg.setText(string.Format("{0}{1}", "伺服器端訊息:", ex.ToString()));
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Root nodes have no parent, so only second-level client nodes can be moved; this also
            // skips the placeholder node.
            bool isPass = QsMKiccBFV.SelectedNode == null || QsMKiccBFV.SelectedNode.Parent == null;
            if (isPass)
            {
                return;
            }
            // The duplicate check runs only when the selected node's parent is a folder uid from
            // QTJYKSHlnZ.
            isPass = !(QTJYKSHlnZ.Contains(QsMKiccBFV.SelectedNode.Parent.Name));
            if (!isPass)
            {
                bool isExist = false;
                foreach (var item in SVPY8SHMm0.Items)
                {
                    ListItem lsItem = (ListItem)item;
                    // The parent uid is the part after the comma in a value such as "C7,F3".
                    string parentUid = lsItem.Value.ToString().Split(new char[] { ',' })[1];
                    isPass = !(QsMKiccBFV.SelectedNode.Parent.Name == parentUid) || !QTJYKSHlnZ.Contains(parentUid);
                    if (isPass)
                    {
                        continue;
                    }
                    // One listed item under the same folder parent is enough to block the add; the
                    // loop keeps scanning, but the result does not change.
                    isExist = true;
                }
                if (isExist)
                {
                    winform.showMsgBox("此分類已有客戶");
                    return;
                }
            }
            // The value is stored in the same "childUid,parentUid" form used when the list is
            // filled, so button2_Click can restore the node.
            string clientValue = string.Concat(QsMKiccBFV.SelectedNode.Name, ",", QsMKiccBFV.SelectedNode.Parent.Name);
            string clientName = QsMKiccBFV.SelectedNode.Text;
            ListItem newItem = new ListItem(clientName, clientValue);
            SVPY8SHMm0.Items.Add(newItem);
            // The node leaves the tree once its list item is added, so a client appears on only
            // one side.
            QsMKiccBFV.Nodes.Remove(QsMKiccBFV.SelectedNode);
        }

        /// <summary>
        /// Double-clicking runs the same checks and move as button1_Click, step for step.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            bool isPass = QsMKiccBFV.SelectedNode == null || QsMKiccBFV.SelectedNode.Parent == null;
            if (isPass)
            {
                return;
            }
            // As in button1_Click, only a folder parent limits the list to one client under it.
            isPass = !(QTJYKSHlnZ.Contains(QsMKiccBFV.SelectedNode.Parent.Name));
            if (!isPass)
            {
                bool isExist = false;
                foreach (var item in SVPY8SHMm0.Items)
                {
                    ListItem lsItem = (ListItem)item;
                    string parentUid = lsItem.Value.ToString().Split(new char[] { ',' })[1];
                    isPass = !(QsMKiccBFV.SelectedNode.Parent.Name == parentUid) || !QTJYKSHlnZ.Contains(parentUid);
                    if (isPass)
                    {
                        continue;
                    }
                    isExist = true;
                }
                if (isExist)
                {
                    winform.showMsgBox("此分類已有客戶");
                    return;
                }
            }
            // The list item value pairs the node's uid with its parent's uid, as in button1_Click.
            string clientValue = string.Concat(QsMKiccBFV.SelectedNode.Name, ",", QsMKiccBFV.SelectedNode.Parent.Name);
            string clientName = QsMKiccBFV.SelectedNode.Text;
            ListItem newItem = new ListItem(clientName, clientValue);
            SVPY8SHMm0.Items.Add(newItem);
            QsMKiccBFV.Nodes.Remove(QsMKiccBFV.SelectedNode);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Nothing happens when no list item is selected.
            bool isPass = SVPY8SHMm0.SelectedItem == null;
            if (isPass)
            {
                return;
            }
            ListItem lsItem = (ListItem)SVPY8SHMm0.SelectedItem;
            string[] values = lsItem.Value.ToString().Split(new char[] { ',' });
            // Values that do not split into exactly two parts are ignored, so the list item stays
            // in the list.
            isPass = values.Length == 2;
            if (!isPass)
            {
                return;
            }
            string uid = values[0];
            string parentUid = values[1];
            string clientName = (string)lsItem.Text;
            TreeNode node = new TreeNode();
            node.Name = uid;
            node.Text = clientName;
            // The parent is looked up by key among the root nodes, which were named by uid when
            // the tree was built. The restored node is appended last under that parent rather than
            // at its old position.
            QsMKiccBFV.Nodes[parentUid].Nodes.Add(node);
            SVPY8SHMm0.Items.Remove(SVPY8SHMm0.SelectedItem);
        }
    }
}
