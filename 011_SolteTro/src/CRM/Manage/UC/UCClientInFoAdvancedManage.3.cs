/*
 * Builds and refreshes the side panels of the client management control: category filter buttons,
 * sort-field buttons, the two user drop-downs, the source drop-down and the client list panel.
 * Category and sort buttons are created at runtime and wired to OnButtonClick and
 * OnSortButtonClick. SelectButton records the chosen category in SelectedTag, moves the selection
 * icon through ConfirmButton, returns paging to page one and calls ResetState. ConfirmButton must
 * be assigned before SelectButton runs, and BuildCategoryButtons assigns it. Closing the client
 * editor dialog also ends in ResetState.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC;
using CRM.Models;
using System.Web.Services.Protocols;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {
        #region //私有方法

        /// <summary>
        /// 刷新客户列表面板
        /// </summary>
        private void RefreshClientPanel()
        {
            // The panel counts as already filled when its child count equals ControlList's count.
            // Only the counts are compared, not which controls they are.
            bool bInit = this.ClientPanel.Controls.Count == this.ControlList.Count;
            if (!bInit)
            {
                this.ClientPanel.Controls.Clear();
                this.ClientPanel.Controls.AddRange(this.ControlList.ToArray());
            }
            // With no InfoPanel there is nothing to focus or scroll to, so the method stops after
            // syncing the controls.
            if (this.InfoPanel == null)
                return;
            this.InfoPanel.Focus();
            // The scroll offset is set to InfoPanel's height, so a 120-pixel info panel gives a
            // scroll value of 120.
            this.ClientPanel.VerticalScrollValue = this.InfoPanel.Height;
        }

        /// <summary>
        /// 添加客户
        /// </summary>
        private void OpenClientEditor()
        {
            ClientInFoEdit frm = new ClientInFoEdit();
            // ShowDialog blocks until the editor closes, so ResetState runs only after the dialog
            // is dismissed.
            frm.ShowDialog();
            ResetState();
        }

        /// <summary>
        /// 切换筛选列表显示状态
        /// </summary>
        private void InitControlDock()
        {
            // Acts as a toggle. An expanded filter pane is collapsed and gets text 405810 with
            // icon 12; a collapsed one is expanded and gets text 405790 with icon 11.
            if (!this.ContentSplitter.Panel1Collapsed)
            {
                this.nLAFlJOEXIR.Text = (string)GetResourceString(405810);
                this.nLAFlJOEXIR.Image = this.IconList.Images[12];
                this.ContentSplitter.Panel1Collapsed = true;
                return;
            }
            this.nLAFlJOEXIR.Text = (string)GetResourceString(405790);
            this.nLAFlJOEXIR.Image = this.IconList.Images[11];
            this.ContentSplitter.Panel1Collapsed = false;
        }

        /// <summary>
        /// 选中按钮
        /// </summary>
        private void SelectButton(Button button)
        {
            // Clicking the category that is already selected does nothing, so paging is not reset
            // and ResetState is not called.
            if (this.SelectedTag == button.Tag.ToString())
                return;
            // Tags are compared as strings. The leading button's Tag is "", so selecting it sets
            // SelectedTag to an empty string.
            this.SelectedTag = button.Tag.ToString();
            button.Image = this.IconList.Images[0];
            // The icon is cleared on the previous button before ConfirmButton is pointed at the
            // new one; in the reverse order the new button would lose its icon.
            this.ConfirmButton.Image = null;
            this.ConfirmButton = button;
            // Paging returns to page 1 before ResetState, so the new filter starts from its first
            // page.
            this.paging.CurrentPage = 1;
            ResetState();
        }

        /// <summary>
        /// 初始化分类列表
        /// </summary>
        private void BuildCategoryButtons()
        {
            Button bt;
            this.CategoryPanel.Controls.Clear();
            CategoryInFo[] lstCategoryInFos = (CategoryInFo[])GetCachedCategories(CacheDataMange.CategoryInFoManageModel);
            // The leading button carries an empty Tag and becomes the initial selection, marked
            // with icon 0.
            bt = new Button();
            bt.Margin = new Padding(1);
            bt.ImageAlign = ContentAlignment.MiddleRight;
            bt.TextImageRelation = TextImageRelation.TextBeforeImage;
            bt.AutoSize = true;
            bt.Tag = "";  
            bt.Text = (string)GetResourceString(183040);
            bt.Click += new EventHandler(OnButtonClick);
            this.CategoryPanel.Controls.Add(bt);
            this.ConfirmButton = bt;
            this.ConfirmButton.Image = this.IconList.Images[0];
            foreach (var item in lstCategoryInFos)
            {
                bt = new Button();
                bt.Margin = new Padding(1);
                bt.ImageAlign = ContentAlignment.MiddleRight;
                bt.TextImageRelation = TextImageRelation.TextBeforeImage;
                bt.AutoSize = true;
                bt.Tag = item.CategoryInFoID;
                bt.Text = item.CategoryInFoText;
                bt.Click += new EventHandler(OnButtonClick);
                // A background colour is applied only when the category's colour value is
                // non-empty. The text is then set to white over that colour.
                if (!IsTextEmpty(GetCategoryColorValue(item)))
                {
                    bt.BackColor = ParseHtmlColor(GetCategoryColorValue(item));
                    bt.ForeColor = Color.White;
                }
                this.CategoryPanel.Controls.Add(bt);
            }
        }

        /// <summary>
        /// 初始化排序表
        /// </summary>
        private void BuildOrderByList()
        {
            this.OrderPanel.Controls.Clear();
            // Nine sort fields are listed. The first starts as DESC and the rest start as Default.
            List<FieldOrderBy> lstFieldOrderBy = new List<FieldOrderBy>();
            FieldOrderBy fieldOrderBy;
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(533576), DataBaseFieldName = (string)GetResourceString(10578), FieldOrderByType = OrderByType.DESC };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(191712), DataBaseFieldName = (string)GetResourceString(7630), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(191692), DataBaseFieldName = (string)GetResourceString(197284), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(533588), DataBaseFieldName = (string)GetResourceString(197304), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(191704), DataBaseFieldName = (string)GetResourceString(9262), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(190532), DataBaseFieldName = (string)GetResourceString(269898), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(192640), DataBaseFieldName = (string)GetResourceString(533600), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(193532), DataBaseFieldName = (string)GetResourceString(533636), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);
            fieldOrderBy = new FieldOrderBy() { DisplayText = (string)GetResourceString(191664), DataBaseFieldName = (string)GetResourceString(7266), FieldOrderByType = OrderByType.Default };
            lstFieldOrderBy.Add(fieldOrderBy);

            foreach (var item in lstFieldOrderBy)
            {
                Button bt = new Button();
                bt.Margin = new Padding(1);
                bt.ImageList = this.IconList;
                bt.ImageAlign = ContentAlignment.MiddleRight;
                bt.TextImageRelation = TextImageRelation.TextBeforeImage;
                bt.AutoSize = true;
                // The whole FieldOrderBy goes in Tag, so OnSortButtonClick can read the field from
                // the clicked button.
                bt.Tag = item;
                bt.Text = item.DisplayText;
                bt.Click += new EventHandler(OnSortButtonClick);
                // The icon index is the order type's numeric value plus 8, so a value of 1 shows
                // image 9.
                bt.ImageIndex = Convert.ToInt32(item.FieldOrderByType) + 8;
                this.OrderPanel.Controls.Add(bt);
            }
        }

        /// <summary>
        /// 初始化用户下拉列表数据源
        /// </summary>
        private void LoadFriendUserCombos()
        {
            string[] data, data1;
            // Each array is one longer than FriendUserList. Slot 0 holds the 183040 entry and
            // users are copied from index 1, so 3 users give a length of 4.
            data = new string[Global.FriendUserList.Count + 1];
            data[0] = (string)GetResourceString(183040);
            Global.FriendUserList.ToArray().CopyTo(data, 1);
            this.SecondFriendUserBox.DataSource = data;
            // Each combo box gets its own array. Binding both to one array would link their
            // selections through the shared BindingContext.
            data1 = new string[Global.FriendUserList.Count + 1];
            data1[0] = (string)GetResourceString(183040);
            Global.FriendUserList.ToArray().CopyTo(data1, 1);
            this.FriendUserBox.DataSource = data1;
        }

        /// <summary>
        /// 初始化来源下拉列表数据源
        /// </summary>
        private void LoadSourceCombo()
        {
            // ValueMember and DisplayMember are set before DataSource, so they apply when the data
            // is bound.
            this.SourceCombo.ValueMember = (string)GetResourceString(8804);
            this.SourceCombo.DisplayMember = (string)GetResourceString(9278);
            SourceInFo[] lstSourceInFos = (SourceInFo[])GetCachedSources(CacheDataMange.SourceInFoManageModel);
            SourceInFo[] sourcedata1 = new SourceInFo[lstSourceInFos.Length + 1];
            // A leading entry with an empty SourceInFoID is prepended, showing the same 183040
            // text as the leading category button.
            sourcedata1[0] = new SourceInFo() { SourceInFoID = "", SourceInFoText = (string)GetResourceString(183040) };
            // With an empty cache the array holds only the leading entry.
            if (lstSourceInFos.Length > 0)
                lstSourceInFos.CopyTo(sourcedata1, 1);
            this.SourceCombo.DataSource = sourcedata1;
        }

        #endregion
    }
}
