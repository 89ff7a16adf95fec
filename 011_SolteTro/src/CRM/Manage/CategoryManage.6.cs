/*
 * Handles user input on the category management form and supplies small static helpers that the
 * rest of the partial class calls instead of touching WinForms members directly. Toolbar and
 * button clicks are routed by comparing the clicked control's name with strings looked up through
 * GetStringResource, then calling the matching load, save, edit or move method. Tree events update
 * SelectedIndex and the current node, and move a selected node between AssignedTree and
 * AvailableTree. A selection change in CategoryTree is refused while NameTextBox holds a title
 * that another category already uses. The helpers take plain object arguments and cast them to the
 * needed control type before reading or setting one property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using CRM.Models;
using System.Collections;
using System.Data.Common;


namespace CRM.Manage
{
    public partial class CategoryManage : CRMFormBase
    {
        // Methods
        private void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only ToolStripButton items are dispatched, so separators, labels and other item
            // kinds produce no action.
            if (!(GetClickedItem(e) is ToolStripButton))
            {
                return;
            }

            string name = GetToolStripItemName(GetClickedItem(e)).ToString();
            if (name == null)
            {
                return;
            }

            // Each branch compares the item name with a resource string fetched by handle. If an
            // item name and its resource text stop matching, the click silently does nothing. The
            // chain is checked top to bottom and stops at the first match.
            if (name == (string)GetStringResource(9638))
            {
                this.LoadCategoryTree2();
            }
            else if (name == (string)GetStringResource(11814))
            {
                this.ConfirmEdit();
            }
            else if (name == (string)GetStringResource(9658))
            {
                this.SaveCategory2();
            }
            else if (name == (string)GetStringResource(10752))
            {
                this.MoveUp();
            }
            else if (name == (string)GetStringResource(10982))
            {
                this.MoveDown();
            }
            else if (name == (string)GetStringResource(531474))
            {
                this.MoveNodeUp();
            }
            else if (name == (string)GetStringResource(531410))
            {
                this.MoveNodeDown();
            }
            else if (name == (string)GetStringResource(530804))
            {
                this.LoadCategoryTree();
            }
            else if (name == (string)GetStringResource(191872))
            {
                this.SaveCategories();
            }
            else if (name == (string)GetStringResource(530892))
            {
                this.SaveCategory();
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // The sender is cast with as, so a sender that is not a Button reaches GetControlName
            // as null. Only the two node-move names are handled here, and they call the same
            // methods as the matching toolbar branches.
            string name = (string)GetControlName(sender as Button);
            if (name == null)
            {
                return;
            }

            if (StringEquals(name, GetStringResource(531474)))
            {
                this.MoveNodeUp();
            }
            else if (StringEquals(name, GetStringResource(531410)))
            {
                this.MoveNodeDown();
            }
        }

        private void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes without a Tag are ignored entirely, so neither SelectedIndex nor the selected
            // category changes for them.
            if (GetTreeNodeTag(GetEventNode(e)) == null)
            {
                return;
            }

            // SelectedIndex is stored before SelectCategoryNode runs, so the index already matches
            // the node just chosen when that method executes.
            this.SelectedIndex = GetNodeIndex(GetEventNode(e));
            this.SelectCategoryNode((TreeNode)GetEventNode(e));
        }

        private void OnEnterOrEscapeKeyDown(object sender, KeyEventArgs e)
        {
            // Return validates only when GetKeyEventControl(e) is also true. Escape closes the
            // form regardless of that check.
            if (GetKeyEventControl(e) && GetKeyCode(e).Equals(Keys.Return))
            {
                this.ValidateCategory();
                return;
            }

            if (GetKeyCode(e).Equals(Keys.Escape))
            {
                CloseForm(this);
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            // Unlike the handler above, Return alone confirms the edit here.
            if (GetKeyCode(e).Equals(Keys.Return))
            {
                this.ConfirmEdit();
                return;
            }

            if (GetKeyCode(e).Equals(Keys.Escape))
            {
                CloseForm(this);
            }
        }

        private void OnCategoryTreeUpdate(object sender, EventArgs e)
        {
            if (GetSelectedNode(this.AssignedTree) == null)
            {
                return;
            }

            // Key and text are read first because the node is removed from AssignedTree
            // afterwards. For example, a selected node with key "7" and text "Tools" is recreated
            // in AvailableTree with the same key and text, and then the node with key "7" is
            // looked up and removed from AssignedTree.
            string key = (string)GetTreeNodeName(GetSelectedNode(this.AssignedTree));
            string text = (string)GetTreeNodeText(GetSelectedNode(this.AssignedTree));
            // Only the key and text are handed to the target collection, so the node placed in
            // AvailableTree is built from those two values alone.
            AddTreeNode(GetTreeViewNodes(this.AvailableTree), key, text);
            RemoveTreeNode(GetTreeViewNodes(this.AssignedTree), GetTreeNodeByKey(GetTreeViewNodes(this.AssignedTree), key));
        }

        private void OnSubCategoryTreeUpdate(object sender, EventArgs e)
        {
            if (GetSelectedNode(this.AvailableTree) == null)
            {
                return;
            }

            // Performs the reverse move of the handler above, taking the selected node out of
            // AvailableTree and placing it in AssignedTree.
            string key = (string)GetTreeNodeName(GetSelectedNode(this.AvailableTree));
            string text = (string)GetTreeNodeText(GetSelectedNode(this.AvailableTree));
            AddTreeNode(GetTreeViewNodes(this.AssignedTree), key, text);
            RemoveTreeNode(GetTreeViewNodes(this.AvailableTree), GetTreeNodeByKey(GetTreeViewNodes(this.AvailableTree), key));
        }

        private void OnTreeBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Walks the node collection of CategoryTree, looking for another category whose
            // trimmed title equals the trimmed NameTextBox text.
            IEnumerator enumerator = (IEnumerator)GetTreeNodeEnumerator(GetTreeViewNodes(this.CategoryTree));
            try
            {
                while (MoveEnumeratorNext(enumerator))
                {
                    TreeNode node = (TreeNode)GetEnumeratorCurrent(enumerator);
                    if (GetTreeNodeTag(node) == null || !(GetTreeNodeTag(node) is CategoryInFo))
                    {
                        continue;
                    }

                    CategoryInFo category = GetTreeNodeTag(node) as CategoryInFo;
                    // Without a current category there is no id to compare against, so no node can
                    // block the selection.
                    if (category == null || this.currentCategory == null)
                    {
                        continue;
                    }

                    if (!AreStringsEqual(TrimString(GetCategoryTitle(category)), TrimString(GetControlText(this.NameTextBox))))
                    {
                        continue;
                    }

                    // A title match on the category being edited is allowed, and only a match with
                    // a different id counts as a duplicate. For example, while editing id 3 with
                    // "A" typed in the name box, a node with id 5 titled " A " trims to the same
                    // title and cancels the selection.
                    if (AreStringsEqual(GetCategoryId(category), GetCategoryId(this.currentCategory)))
                    {
                        continue;
                    }

                    // The loop does not break here, so the cancel, focus and message repeat for
                    // each further duplicate node.
                    SetEventCancel(e, true);
                    FocusControl(this.NameTextBox);
                    ShowMessage(GetStringResource(531860));
                }
            }
            finally
            {
                // Disposes the enumerator when it implements IDisposable, the same cleanup a
                // foreach loop performs. It runs even if one of the checks above throws.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }
        }

        /// <summary>
        /// This and the helpers below cast their object argument to a concrete type, so passing any
        /// other type throws InvalidCastException at the cast.
        /// </summary>
        internal static void DisposeObject(object value)
        {
            ((IDisposable)value).Dispose();
        }

        /// <summary>
        /// SuspendLayout must be balanced by a later ResumeLayout on the same control, or its
        /// layout stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object value)
        {
            ((Control)value).SuspendLayout();
        }

        internal static object GetSplitPanel1(object value)
        {
            return ((SplitContainer)value).Panel1;
        }

        internal static object GetSplitPanel2(object value)
        {
            return ((SplitContainer)value).Panel2;
        }

        /// <summary>
        /// BeginInit must be followed by EndInit on the same component before initialization counts
        /// as complete.
        /// </summary>
        internal static void BeginInitialize(object value)
        {
            ((System.ComponentModel.ISupportInitialize)value).BeginInit();
        }

        internal static void SuspendLayoutOf(object value)
        {
            ((Control)value).SuspendLayout();
        }

        internal static void SetToolStripGripStyle(object value, ToolStripGripStyle b)
        {
            ((ToolStrip)value).GripStyle = b;
        }

        internal static void SetImageScalingSize(object value, Size b)
        {
            ((ToolStrip)value).ImageScalingSize = b;
        }

        internal static object GetItems(object value)
        {
            return ((ToolStrip)value).Items;
        }

        /// <summary>
        /// AddRange needs an actual ToolStripItem array, so a list or another collection type fails
        /// the cast.
        /// </summary>
        internal static void AddToolStripItems(object value, object b)
        {
            ((ToolStripItemCollection)value).AddRange((ToolStripItem[])b);
        }

        internal static void SetLocation(object value, Point b)
        {
            ((Control)value).Location = b;
        }

        /// <summary>
        /// Resolves display strings by numeric handle through ResourceHost.ResourceLookup. The
        /// click handlers above compare control names against these results.
        /// </summary>
        internal static string GetStringResource(int handle)
        {
            return ResourceHost.ResourceLookup.GetString(handle);
        }

        internal static void SetControlName2(object value, object b)
        {
            ((Control)value).Name = (string)b;
        }

        internal static void SetControlSize(object value, Size b)
        {
            ((Control)value).Size = b;
        }

        internal static void SetTabIndex(object value, int b)
        {
            ((Control)value).TabIndex = b;
        }

        internal static void SetControlText(object value, object b)
        {
            ((Control)value).Text = (string)b;
        }

        internal static void SetItemDisplayStyle(object value, ToolStripItemDisplayStyle b)
        {
            ((ToolStripItem)value).DisplayStyle = b;
        }

        internal static Image GetResourceValue()
        {
            return SolteTro.LR.Properties.Resources.GetResourceValue();
        }

        internal static void SetItemImage(object value, object b)
        {
            ((ToolStripItem)value).Image = (Image)b;
        }

        internal static void SetItemImageScaling(object value, ToolStripItemImageScaling b)
        {
            ((ToolStripItem)value).ImageScaling = b;
        }

        /// <summary>
        /// Returns a fixed color. When it is used as an ImageTransparentColor, pixels of that color
        /// in the item image are drawn transparent.
        /// </summary>
        internal static Color GetMagentaColor()
        {
            return Color.Magenta;
        }

        internal static void SetItemImageTransparentColor(object value, Color b)
        {
            ((ToolStripItem)value).ImageTransparentColor = b;
        }

        internal static void SetItemName(object value, object b)
        {
            ((ToolStripItem)value).Name = (string)b;
        }

        internal static void SetItemSize(object value, Size b)
        {
            ((ToolStripItem)value).Size = b;
        }

        internal static void SetItemText(object value, object b)
        {
            ((ToolStripItem)value).Text = (string)b;
        }

        internal static Image GetResourceAsset()
        {
            return SolteTro.LR.Properties.Resources.GetResourceAsset();
        }

        /// <summary>
        /// Looks up a named object in the given ResourceManager. The result is typed as object, so
        /// the caller must cast it to the expected type.
        /// </summary>
        internal static object GetResourceObject(object value, object b)
        {
            return ((System.Resources.ResourceManager)value).GetObject((string)b);
        }

        internal static void SetItemAlignment(object value, ToolStripItemAlignment b)
        {
            ((ToolStripItem)value).Alignment = b;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetItemForeColor(object value, Color b)
        {
            ((ToolStripItem)value).ForeColor = b;
        }

        internal static Image GetSaveImage()
        {
            return SolteTro.LR.Properties.Resources.save;
        }

        internal static void SetItemToolTipText(object value, object b)
        {
            ((ToolStripItem)value).ToolTipText = (string)b;
        }

        internal static void SetSplitDock(object value, DockStyle b)
        {
            ((SplitContainer)value).Dock = b;
        }

        internal static void SetFixedPanel(object value, FixedPanel b)
        {
            ((SplitContainer)value).FixedPanel = b;
        }

        internal static object GetControls(object value)
        {
            return ((Control)value).Controls;
        }

        internal static void AddControl(object value, object b)
        {
            ((Control.ControlCollection)value).Add((Control)b);
        }

        internal static void SetSplitterDistance(object value, int b)
        {
            ((SplitContainer)value).SplitterDistance = b;
        }

        internal static void SetControlDock(object value, DockStyle b)
        {
            ((Control)value).Dock = b;
        }
    }
}
