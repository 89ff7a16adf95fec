/*
 * Lets the user view, add and edit a list of chat kinds (name plus icon) that is loaded from and
 * saved to a server. On load the form puts one empty list key into a hashtable, picks the reload
 * action and runs a background worker. The worker posts the data over HTTP and copies matching
 * response headers back into that hashtable. When it finishes, the list string is parsed into a
 * typed data table and a tree view, with each kind's id in the node's Tag, and the shared
 * colorkinds_DH array is refreshed. Edits change the table and the tree together; Apply serialises
 * the table back into the hashtable and runs the same worker with the save action.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SolteTro.LR.Res;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// Summary description for frmChatKindSetting.
    /// </summary>
    public class frmChatKindSetting : System.Windows.Forms.Form
    {
    
        private TreeView tvDH;
        private TextBox txtDhName;
        private Button m_btnApply;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar toolStripProgressBar1;
        private BackgroundWorker backgroundWorker1;
        private ImageList imageList1;
        private Label label1;
        private Button m_btnAdd;
        private Button m_btnEdit;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared between the UI thread and the worker. Load and Apply write it before
        /// RunWorkerAsync, DoWork posts it and overwrites entries from response headers, and
        /// FillChatKinds reads the chatkindlist entry afterwards.
        /// </summary>
        private Hashtable postData;
        /// <summary>
        /// Action suffix appended to the request URL. When it equals ACTION_SAVE the worker posts
        /// only the chatkindlist entry; otherwise it posts every postData entry.
        /// </summary>
        private string 同步访问的ServerUrl;
        /// <summary>
        /// Working copy of the kinds, created in Load, so every handler that uses it depends on
        /// Load having run first.
        /// </summary>
        private ChatKindDS dsChatKind = null;

        #region Dispose_InitControl
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChatKindSetting));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_btnApply = new System.Windows.Forms.Button();
            this.tvDH = new System.Windows.Forms.TreeView();
            this.txtDhName = new System.Windows.Forms.TextBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_btnEdit = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // m_btnAdd
            // 
            resources.ApplyResources(this.m_btnAdd, "m_btnAdd");
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnApply
            // 
            resources.ApplyResources(this.m_btnApply, "m_btnApply");
            this.m_btnApply.Name = "m_btnApply";
            this.m_btnApply.UseVisualStyleBackColor = true;
            this.m_btnApply.Click += new System.EventHandler(this.m_btnApply_Click);
            // 
            // tvDH
            // 
            this.tvDH.FullRowSelect = true;
            resources.ApplyResources(this.tvDH, "tvDH");
            this.tvDH.ImageList = this.imageList1;
            this.tvDH.ItemHeight = 18;
            this.tvDH.Name = "tvDH";
            this.tvDH.ShowLines = false;
            this.tvDH.ShowPlusMinus = false;
            this.tvDH.ShowRootLines = false;
            this.tvDH.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDH_AfterSelect);
            this.tvDH.Leave += new System.EventHandler(this.tvDH_Leave);
            this.tvDH.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDH_BeforeSelect);
            // 
            // txtDhName
            // 
            resources.ApplyResources(this.txtDhName, "txtDhName");
            this.txtDhName.Name = "txtDhName";
            this.txtDhName.Validating += new System.ComponentModel.CancelEventHandler(this.txtDhName_Validating);
            this.txtDhName.Validated += new System.EventHandler(this.txtDhName_Validated);
            this.txtDhName.TextChanged += new System.EventHandler(this.txtDhName_TextChanged);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // m_btnEdit
            // 
            resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.UseVisualStyleBackColor = true;
            this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
            // 
            // frmChatKindSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_btnEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.txtDhName);
            this.Controls.Add(this.tvDH);
            this.Controls.Add(this.m_btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmChatKindSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmChatKindSetting_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public frmChatKindSetting()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Font = this.statusStrip1.Font = CommonFunc.GetDefaultFont();
            this.Font = CommonFunc.GetDefaultFont();
            CommonFunc.InitTreeView(tvDH);
            // Adds 25 bitmaps, indices 0 to 24, to the image list the tree uses, so a kind's icon
            // index picks one of them.
            for (int i = 0; i <= 24; i++)
            {
                this.imageList1.Images.Add((Bitmap)Resources.ResourceManager.GetObject("手掌" + i.ToString()));
            }
        }

        #region get chatkind
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A new HTTP client is made on each run, and the serial number is posted with
                // every request.
                Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
                http.PostMode = 2;
                http.KeepAlive = true;
                http.AddPostKey(Params.SN, PublicData.Instance.sn);
                if (this.同步访问的ServerUrl == Params.ACTION_SAVE)
                {
                    http.AddPostKey(Params.chatkindlist, this.postData[Params.chatkindlist].ToString());
                }
                else
                {
                    // On reload every entry is posted; at load time that is only chatkindlist with
                    // an empty value.
                    System.Collections.IDictionaryEnumerator ie = ((System.Collections.IDictionaryEnumerator)(this.postData.GetEnumerator()));
                    while (ie.MoveNext())
                    {
                        System.Collections.DictionaryEntry entry = ((System.Collections.DictionaryEntry)(ie.Current));
                        http.AddPostKey(entry.Key.ToString(), entry.Value.ToString());
                    }
                }
                // The URL is built from the server address, service path, language parameter, site
                // id and the chosen action, in that order.
                http.GetUrl(PublicData.Instance.serverurl + Params.C_SCR_SERVICE + CommonFunc.GetUrlLangParam() + Params.C_URL_FUNCTION_STRING_WITHOUT_FUNCTION + PublicData.siteid + Params.C_URL_FUNCTION_STRING_END + this.同步访问的ServerUrl);
                // On a transport error the message becomes the result, and RunWorkerCompleted
                // compares that against the success codes.
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }
                string strRL = ((string)(http.Headers[Params.RL])); //获取标识代码
                if (strRL == "1")//1代表参数正确
                {
                    // Only headers whose names are already keys in postData are copied back,
                    // URL-decoded. For example, a chatkindlist header replaces the empty string
                    // placed there in Load, while any other header is ignored.
                    string[] arr = http.Headers.AllKeys;
                    for (int i = 0; i < arr.Length; i++)
                    {
                        string key = arr[i];
                        if (this.postData.ContainsKey(key))
                        {
                            this.postData[key] = System.Web.HttpUtility.UrlDecode(((string)(http.Headers[key])));
                        }
                    }
                }
                // The RL value itself is the result, so the completed handler can tell loaded,
                // saved and failed apart.
                e.Result = strRL;
            }
            catch (System.Exception ex)
            {
                // Exceptions become a result string here instead of reaching RunWorkerCompleted as
                // e.Error.
                e.Result = ex.Message;
                MyDeBug.debug((Params.C_EXCEPTION + ex.ToString()));
            }
        }

        /// <summary>
        /// Parses the chatkindlist string into dsChatKind and tvDH: rows are split on '|' and
        /// fields on ',' as id, URL-encoded name and optional icon. For "3,A,5|4,B,|" the split
        /// gives three parts and colorkinds_DH gets length 2. Its entries become "5" and
        /// DEFAULT_ICON_INDEX, and the trailing empty part is skipped.
        /// </summary>
        private void FillChatKinds()
        {
            txtDhName.Enabled = false;
            tvDH.Nodes.Clear();

            ChatKindDS.chatkindtbDataTable thisChatKindTable = dsChatKind.chatkindtb;
            string strValue = this.postData[Params.chatkindlist].ToString();
            // An empty list leaves the tree empty and the shared array unchanged.
            if (string.IsNullOrEmpty(strValue)) return;

            string[] iicArr = strValue.Split('|');
            string[] modArr;
            PublicData.Instance.colorkinds_DH = new string[iicArr.Length - 1];
            for (int i = 0; i < iicArr.Length; i++)
            {
                if (string.IsNullOrEmpty(iicArr[i])) continue;
                modArr = iicArr[i].Split(',');
                if (modArr.Length <= 2 || string.IsNullOrEmpty(modArr[2]))
                {
                    PublicData.Instance.colorkinds_DH[i] = Params.DEFAULT_ICON_INDEX;
                }
                else
                {
                    PublicData.Instance.colorkinds_DH[i] = modArr[2];
                }
            }

            // Second pass over the same split, in which parts with fewer than two fields are
            // skipped.
            string[] kindArr = strValue.Split('|');
            for (int i = 0; i < kindArr.Length; i++)
            {
                string s = kindArr[i];
                modArr = s.Split(',');
                if (modArr.Length >= 2)
                {
                    // An id that is already in the table is not added again, so a repeated id
                    // keeps its first name and icon.
                    if (thisChatKindTable.FindByid(CheckData.Check_Int(modArr[0])) != null) continue;

                    DataRow dr = thisChatKindTable.NewchatkindtbRow();
                    dr[Params.ID] = CheckData.Check_Int(modArr[0]);
                    dr[Params.NAME] = System.Web.HttpUtility.UrlDecode(modArr[1]);
                    // A missing or empty third field stores DEFAULT_ICON_INDEX in the table but
                    // shows image 0 in the tree.
                    bool noIcon = modArr.Length <= 2 || modArr[2] == "";
                    if (noIcon)
                    {
                        dr[Params.ICON_INDEX] = Params.DEFAULT_ICON_INDEX;
                    }
                    else
                    {
                        dr[Params.ICON_INDEX] = System.Web.HttpUtility.UrlDecode(modArr[2]);
                    }
                    thisChatKindTable.Rows.Add(dr);

                    TreeNode tn = new TreeNode();
                    tn.Tag = CheckData.Check_Int(modArr[0]);
                    tn.Text = System.Web.HttpUtility.UrlDecode(modArr[1]);
                    if (noIcon)
                    {
                        tn.ImageIndex = 0;
                        tn.SelectedImageIndex = 0;
                    }
                    else
                    {
                        // The tree uses the raw field converted by Check_Int, while the table
                        // stores its URL-decoded text.
                        tn.ImageIndex = CheckData.Check_Int(modArr[2]);
                        tn.SelectedImageIndex = CheckData.Check_Int(modArr[2]);
                    }
                    tvDH.Nodes.Add(tn);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. After a cancelled run it returns at once; in every other case the
        /// controls are re-enabled before the result is checked, so the form stays usable after
        /// failures.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) return;
            try
            {
                toolStripStatusLabel1.Text = StatusRes.Ready;
                toolStripProgressBar1.Visible = false;
                this.tvDH.Enabled = this.m_btnAdd.Enabled = this.txtDhName.Enabled = this.m_btnApply.Enabled = true;

                if (e.Error != null) return;

                if (e.Result.ToString() == "1")
                {
                    //填充和刷新下载数据
                    FillChatKinds();

                    // Edit stays disabled until a node is selected, and AfterSelect enables it.
                    if (tvDH.Nodes.Count <= 0 || tvDH.SelectedNode == null)
                    {
                        this.m_btnEdit.Enabled = false;
                    }
                    else
                    {
                        this.m_btnEdit.Enabled = true;
                    }
                }
                else if (e.Result.ToString() == Params.RL_SAVED)
                {
                    MessageBox.Show(ChatKindRes.SaveSucceeded);
                    // Passes the list string built by Apply so the shared data reloads the same
                    // kinds that were just saved.
                    PublicData.Instance.ReloadChatKind(this.postData[Params.chatkindlist].ToString());
                }
                else
                {
                    MyDeBug.debug(e.Result);
                    MessageBox.Show(StatusRes.OperationFailed);
                }
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug((Params.C_EXCEPTION + ex.ToString()));
            }
        }

        #endregion

        #region frmload
        private void frmChatKindSetting_Load(object sender, System.EventArgs e)
        {
            // The dataset and hashtable are created here, before the worker starts, because DoWork
            // and FillChatKinds read them.
            dsChatKind = new ChatKindDS();
            postData = new Hashtable();
            postData.Add(Params.chatkindlist, "");
            toolStripStatusLabel1.Text = ChatKindRes.Loading;
            同步访问的ServerUrl = Params.ACTION_RELOAD;

            // Inputs stay disabled while loading, and RunWorkerCompleted turns them back on.
            this.tvDH.Enabled = this.m_btnAdd.Enabled = this.txtDhName.Enabled = this.m_btnApply.Enabled = false;
            this.m_btnEdit.Enabled = false;
            txtDhName.Visible = false;

            backgroundWorker1.RunWorkerAsync();
        }
        #endregion

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region txtDhName
        private void txtDhName_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtDhName_Validated(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Commits an inline rename to both the table row and the node. It cancels, which keeps
        /// focus in the box, when no node is selected, when the name is blank, or when a row with a
        /// different id already has the same trimmed name.
        /// </summary>
        private void txtDhName_Validating(object sender, CancelEventArgs e)
        {
            TreeNode node = tvDH.SelectedNode;
            if (node == null)
            {
                e.Cancel = true;
                return;
            }

            DataRow row = dsChatKind.chatkindtb.FindByid(CheckData.Check_Int(node.Tag));
            // A node whose id is not in the table is accepted without any change.
            if (row == null) return;

            if (string.IsNullOrEmpty(txtDhName.Text.Trim()))
            {
                MessageBox.Show(ParamsSetting.String26);
                txtDhName.Focus();
                e.Cancel = true;
                return;
            }

            // Single quotes are doubled for DataTable.Select syntax, so O'Neil becomes O''Neil
            // inside the filter.
            DataRow[] thisRows = dsChatKind.chatkindtb.Select(Params.FILTER_ID_NOT_EQUAL + node.Tag.ToString() + Params.FILTER_NAME_EQUAL + txtDhName.Text.Trim().Replace("'", "''") + Params.FILTER_END);
            if (thisRows.Length > 0)
            {
                MessageBox.Show(ParamsSetting.String27);
                txtDhName.Focus();
                e.Cancel = true;
                return;
            }

            row[Params.NAME] = txtDhName.Text.Trim();
            node.Text = txtDhName.Text.Trim();
        }
        #endregion
        #region tv检查
        /// <summary>
        /// The tree's selection colours are set by hand, and this clears them from the node that is
        /// about to lose selection.
        /// </summary>
        private void tvDH_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (tvDH.SelectedNode == null) return;

            tvDH.SelectedNode.BackColor = Color.Empty;
            tvDH.SelectedNode.ForeColor = Color.Black;
        }

        private void tvDH_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNode node = tvDH.SelectedNode;
            if (node == null)
            {
                txtDhName.Text = "";
                txtDhName.Enabled = false;
                return;
            }
            txtDhName.Text = node.Text;
            txtDhName.Enabled = true;

            if (tvDH.SelectedNode == null)
            {
                m_btnEdit.Enabled = false;
                return;
            }
            // The highlight is applied by hand so it stays visible, and Leave applies it again
            // when the tree loses focus.
            tvDH.SelectedNode.ForeColor = Color.White;
            tvDH.SelectedNode.BackColor = SystemColors.Highlight;
            m_btnEdit.Enabled = true;
        }

        private void tvDH_Leave(object sender, EventArgs e)
        {
            if (tvDH.SelectedNode == null) return;

            tvDH.SelectedNode.BackColor = SystemColors.Highlight;
            tvDH.SelectedNode.ForeColor = Color.White;
        }
        #endregion

        #region 编辑分类
        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and nothing changes unless it returns OK.
            EditDHFenlei frm = new EditDHFenlei(false);
            frm.Text = FenleiRes.AddTitle;
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            DataRow dr = dsChatKind.chatkindtb.NewchatkindtbRow();
            dr[Params.NAME] = frm.textBox1.Text.Trim();
            dr[Params.ICON_INDEX] = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            dsChatKind.chatkindtb.Rows.Add(dr);

            TreeNode tn = new TreeNode();
            tn.Text = frm.textBox1.Text.Trim();
            tn.ImageIndex = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            tn.SelectedImageIndex = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            // Tag takes whatever id the new row holds once it is in the table, and Apply later
            // sends that id with the row.
            tn.Tag = CheckData.Check_Int(dr[Params.ID]);
            tvDH.Nodes.Add(tn);
            tvDH.SelectedNode = tn;

            // The shared array is rebuilt from the third column of every table row, one entry per
            // row, in table order.
            PublicData.Instance.colorkinds_DH = new string[dsChatKind.chatkindtb.Rows.Count];
            for (int i = 0; i < dsChatKind.chatkindtb.Rows.Count; i++)
            {
                PublicData.Instance.colorkinds_DH[i] = dsChatKind.chatkindtb.Rows[i][2].ToString();
            }
        }

        private void m_btnEdit_Click(object sender, EventArgs e)
        {
            // Relies on a selected node; AfterSelect and RunWorkerCompleted enable the Edit button
            // only when one exists.
            EditDHFenlei frm = new EditDHFenlei(false);
            string strTag = tvDH.SelectedNode.Tag.ToString();
            DataRow[] thisRows = dsChatKind.chatkindtb.Select(Params.FILTER_ID_EQUAL + CheckData.Check_Int(strTag));
            if (thisRows.Length <= 0) return;

            frm.Text = FenleiRes.EditTitle;
            frm.StrLB = tvDH.SelectedNode.Text;
            // An empty or DBNull icon index opens the dialog on DEFAULT_ICON_INDEX.
            if (thisRows[0][Params.ICON_INDEX] == DBNull.Value || string.IsNullOrEmpty(Convert.ToString(thisRows[0][Params.ICON_INDEX])))
            {
                frm.StrIconIndex = Params.DEFAULT_ICON_INDEX;
            }
            else
            {
                frm.StrIconIndex = thisRows[0][Params.ICON_INDEX].ToString();
            }

            if (frm.ShowDialog(this) != DialogResult.OK) return;

            // The table row and the tree node are updated together, so Apply, which reads only the
            // table, sends what the tree shows.
            thisRows[0][Params.NAME] = frm.textBox1.Text.Trim();
            thisRows[0][Params.ICON_INDEX] = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            tvDH.SelectedNode.Text = frm.textBox1.Text.Trim();
            tvDH.SelectedNode.ImageIndex = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            tvDH.SelectedNode.SelectedImageIndex = ((ImageComboItem)frm.imageCombo1.SelectedItem).ImageIndex;
            tvDH.SelectedNode.Tag = CheckData.Check_Int(thisRows[0][Params.ID]);
            frm.StrLB = "";
            frm.StrIconIndex = "";

            PublicData.Instance.colorkinds_DH = new string[dsChatKind.chatkindtb.Rows.Count];
            for (int i = 0; i < dsChatKind.chatkindtb.Rows.Count; i++)
            {
                PublicData.Instance.colorkinds_DH[i] = dsChatKind.chatkindtb.Rows[i][2].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Serialises every table row as the id, URL-encoded name and URL-encoded icon index,
        /// joined by SPLIT_FIELD. SPLIT_ROW follows each row, including the last, so two rows give
        /// two row separators.
        /// </summary>
        private void m_btnApply_Click(object sender, EventArgs e)
        {
            string strList = "";
            foreach (DataRow row in dsChatKind.chatkindtb.Rows)
            {
                strList = strList + row[Params.ID].ToString() + Params.SPLIT_FIELD + System.Web.HttpUtility.UrlEncode(row[Params.NAME].ToString()) + Params.SPLIT_FIELD + System.Web.HttpUtility.UrlEncode(row[Params.ICON_INDEX].ToString()) + Params.SPLIT_ROW;
            }
            postData[Params.chatkindlist] = strList;
            toolStripStatusLabel1.Text = ChatKindRes.Saving;

            this.tvDH.Enabled = this.m_btnAdd.Enabled = this.txtDhName.Enabled = this.m_btnApply.Enabled = false;
            this.m_btnEdit.Enabled = false;
            // Switching the action to save makes DoWork post only this list, and the completed
            // handler then looks for RL_SAVED.
            同步访问的ServerUrl = Params.ACTION_SAVE;

            backgroundWorker1.RunWorkerAsync();
        }
    }
}
