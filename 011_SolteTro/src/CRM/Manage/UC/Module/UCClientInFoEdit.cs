/*
 * Fills the client edit control's category combo box with the categories the current user may use,
 * selects the requested category and tints panel1 with that category's colour. LoadCategoryInfo
 * detaches the selection-changed handler while it rebinds and selects items, then reattaches it on
 * each of its exit paths, so these programmatic changes do not run the handler. It calls
 * ShowCategoryColor for whichever category it selects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CRM.Models;
using System.Drawing;
using CRM.Manage.DataManage;

namespace CRM.Manage.UC.Module
{
    public partial class UCClientInFoEdit : UCEditBase
    {

        private void LoadCategoryInfo(string CateGoryId)
        {
            // Detaching first means the DataSource and SelectedIndex changes below do not run the
            // handler; every return path below reattaches it.
            this.cmbCategory.SelectedIndexChanged -= new System.EventHandler(this.cmbSource_SelectedIndexChanged);

            this.cmbCategory.ValueMember = LoadItemById(8804);
            this.cmbCategory.DisplayMember = LoadItemById(9278);

            CategoryInFo[] TempAll = GetActiveCategories(CacheDataMange.CategoryInFoManageModel);

            List<CategoryInFo> ResultCategory = new List<CategoryInFo>();
            foreach (CategoryInFo item in TempAll)
            {
                // A category whose prohibit-user string is null is skipped entirely and never
                // offered.
                string ProhibitUser = GetCategoryProhibitUser(item);
                if (ProhibitUser == null)
                    continue;

                bool IsProhibited = false;
                // Tokens are compared to the current user id exactly, with no trimming, so in "a,
                // b" the token " b" does not match "b".
                string[] ResultTokens = ProhibitUser.Split(',');

                for (int j = 0; j < ResultTokens.Length; j++)
                {
                    if (GetCurrentUserId() == ResultTokens[j])
                        IsProhibited = true;
                }

                if (!IsProhibited)
                    ResultCategory.Add(item);
            }

            this.cmbCategory.DataSource = ResultCategory;

            // With no requested id, nothing in cmbCategory is selected explicitly; the colour
            // comes from its first item, but only when cmbSource also has items.
            if (string.IsNullOrEmpty(CateGoryId))
            {
                if (this.cmbCategory.Items.Count > 0)
                {
                    CategoryInFo FirstCategory = this.cmbCategory.Items[0] as CategoryInFo;

                    if (this.cmbSource.Items.Count > 0)
                    {
                        this.cmbSource.SelectedIndex = 0;
                        ShowCategoryColor(FirstCategory);
                    }
                }

                this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
                return;
            }

            // Searches the filtered list first. A match there is selected and shown.
            for (int i = 0; i < this.cmbCategory.Items.Count; i++)
            {
                CategoryInFo ItemCategory = this.cmbCategory.Items[i] as CategoryInFo;
                if (ItemCategory == null) continue;
                if (ItemCategory.ID != CateGoryId) continue;

                this.cmbCategory.SelectedIndex = i;
                ShowCategoryColor(ItemCategory);

                this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
                return;
            }

            // The requested category was filtered out or is missing from the list, so it is looked
            // up in the cache instead. If the lookup finds nothing, the filtered list stays bound
            // with no explicit selection.
            CategoryInFo TempCateory = CacheDataMange.CategoryInFoManageModel.GetByID(CateGoryId);

            if (TempCateory != null)
            {
                // The found category goes at index 0, followed by every entry of TempAll. For
                // example, 3 active categories give a 4-element array.
                CategoryInFo[] Result = new CategoryInFo[TempAll.Length + 1];

                Result[0] = TempCateory;

                if (TempAll.Length > 0)
                    TempAll.CopyTo(Result, 1);

                this.cmbCategory.DataSource = Result;
                this.cmbCategory.SelectedIndex = 0;

                ShowCategoryColor(TempCateory);
            }

            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
        }

        private void ShowCategoryColor(CategoryInFo Category)
        {
            string CategoryColor = GetCategoryColorValue(Category);

            // An empty or null colour falls back to black text on white. Otherwise the value is
            // parsed as an HTML colour such as "#FF0000" and the text is drawn in white.
            if (string.IsNullOrEmpty(CategoryColor))
            {
                this.panel1.BackColor = Color.White;
                this.panel1.ForeColor = Color.Black;
            }
            else
            {
                this.panel1.BackColor = ColorTranslator.FromHtml(CategoryColor);
                this.panel1.ForeColor = Color.White;
            }
        }

    }
}
