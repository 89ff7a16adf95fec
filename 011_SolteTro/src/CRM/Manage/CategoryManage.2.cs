/*
 * Saves the form's edits into the selected category and adds new default categories to
 * CategoryTree. ValidateCategory stops if nothing is selected, the trimmed name is empty, or
 * another category in CategoryTree already uses that name. Otherwise it copies the form fields and
 * the AvailableTree node names into currentCategory, then updates the node's tag, text, tooltip,
 * icon and colours. LoadCategoryTree2 builds a category with a new id, a title from a resource and
 * the current user's details, then adds, selects and opens its node. Both set HasChanges.
 */
using CRM.Models;
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace CRM.Manage
{
	public partial class CategoryManage : CRMFormBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidateCategory()
		{
			// Stops with an information box when nothing is selected, so every later step can use
			// currentNode and currentCategory without null checks.
			if (currentNode == null || currentCategory == null)
			{
				ShowMessageBox(GetStringResource(531896), GetStringResource(8962), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// The name is trimmed before the empty test, so a name of only spaces is rejected and
			// focus goes back to NameTextBox.
			if (IsNullOrEmptyString(TrimString(GetControlText(NameTextBox))))
			{
				ShowMessage(GetStringResource(531834));
				FocusControl(NameTextBox);
				return false;
			}

			// Duplicate check: both names are trimmed before they are compared. A match is allowed
			// only when the ids are equal, meaning it is the category being edited. Nodes whose
			// tag is not a CategoryInFo are skipped.
			IEnumerator enumerator = (IEnumerator)GetTreeNodeEnumerator(GetTreeViewNodes(CategoryTree));
			try
			{
				while (MoveEnumeratorNext(enumerator))
				{
					TreeNode treeNode = (TreeNode)GetEnumeratorCurrent(enumerator);
					CategoryInFo categoryInFo = GetTreeNodeTag(treeNode) as CategoryInFo;
					if (categoryInFo == null)
					{
						continue;
					}
					if (AreStringsEqual(TrimString(GetCategoryTitle(categoryInFo)), TrimString(GetControlText(NameTextBox)))
						&& !AreStringsEqual(GetCategoryId(categoryInFo), GetCategoryId(currentCategory)))
					{
						ShowMessage(GetStringResource(531860));
						FocusControl(NameTextBox);
						return false;
					}
				}
			}
			finally
			{
				// Runs even when the loop returns early on a duplicate, so the enumerator is still
				// disposed if it implements IDisposable.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					DisposeObject(disposable);
				}
			}

			SetCategoryTitle(currentCategory, TrimString(GetControlText(NameTextBox)));
			// The comment text is trimmed, and one resource string in it is replaced by another
			// before it is stored.
			SetCategoryComment(currentCategory, ReplaceString(TrimString(GetControlText(CodeTextBox)), GetStringResource(40802), GetStringResource(40778)));
			// The colour value is read from HeaderLabel's Tag. A null tag stores an empty string,
			// which later leaves the node's colours unchanged.
			SetCategoryColorValue(currentCategory, GetControlTag(HeaderLabel) != null ? GetControlTag(HeaderLabel).ToString() : "");
			SetCategoryStatus(currentCategory, GetCheckBoxChecked(ActiveCheckBox));
			SetCategoryCreateUserId(currentCategory, GetCurrentUserId());
			SetCreateUserName(currentCategory, GetCurrentUserName());
			// The list is cleared before it is rebuilt, so a repeated save does not append the
			// same names twice.
			SetProhibitUser(currentCategory, "");

			// Joins the AvailableTree node names with the separator resource. The first name is
			// stored alone and each later one is appended after the separator, so nodes "a" and
			// "b" give "a", separator, "b".
			if (GetTreeViewNodes(AvailableTree) != null)
			{
				IEnumerator userEnumerator = (IEnumerator)GetTreeNodeEnumerator(GetTreeViewNodes(AvailableTree));
				try
				{
					while (MoveEnumeratorNext(userEnumerator))
					{
						TreeNode userNode = (TreeNode)GetEnumeratorCurrent(userEnumerator);
						if (!IsNullOrEmptyString(GetProhibitUser(currentCategory)))
						{
							SetProhibitUser(currentCategory, ConcatThreeStrings(GetProhibitUser(currentCategory), GetStringResource(40778), GetTreeNodeName(userNode)));
						}
						else
						{
							SetProhibitUser(currentCategory, GetTreeNodeName(userNode));
						}
					}
				}
				finally
				{
					IDisposable disposable = userEnumerator as IDisposable;
					if (disposable != null)
					{
						DisposeObject(disposable);
					}
				}
			}

			SetTreeNodeTag(currentNode, currentCategory);
			SetTreeNodeText(currentNode, GetCategoryTitle(currentCategory));
			SetTreeNodeToolTipText(currentNode, GetCategoryComment(currentCategory));

			// Icon remap on save: 7 becomes 6, 5 becomes 4, and anything below 3 becomes 4. The
			// values 3, 4 and 6 are kept as they are.
			if (GetNodeImageIndex(currentNode) == 7)
			{
				SetTreeNodeImageIndex(currentNode, 6);
			}
			else if (GetNodeImageIndex(currentNode) == 5)
			{
				SetTreeNodeImageIndex(currentNode, 4);
			}
			else if (GetNodeImageIndex(currentNode) < 3)
			{
				SetTreeNodeImageIndex(currentNode, 4);
			}

			// The node is repainted only for a non-empty value, which is parsed as an HTML colour
			// for the background, with white text.
			if (!IsNullOrEmptyString(GetCategoryColorValue(currentCategory)))
			{
				SetTreeNodeBackColor(currentNode, ConvertHtmlToColor(GetCategoryColorValue(currentCategory)));
				SetTreeNodeForeColor(currentNode, GetWhiteColor());
			}
			HasChanges = true;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadCategoryTree2()
		{
			CategoryInFo categoryInFo = new CategoryInFo();
			// The new id is a fresh GUID, formatted by the resource string passed to ToString.
			SetCategoryId(categoryInFo, CreateNewGuid().ToString(GetStringResource(9590)));
			SetCategoryTitle(categoryInFo, GetStringResource(531924));
			SetCategoryStatus(categoryInFo, true);
			SetCreateTime(categoryInFo, GetCurrentTime());
			SetCategoryCreateUserId(categoryInFo, GetCurrentUserId());
			SetCreateUserName(categoryInFo, GetCurrentUserName());

			if (GetTreeViewNodes(AvailableTree) != null)
			{
				IEnumerator enumerator = (IEnumerator)GetTreeNodeEnumerator(GetTreeViewNodes(AvailableTree));
				try
				{
					while (MoveEnumeratorNext(enumerator))
					{
						TreeNode userNode = (TreeNode)GetEnumeratorCurrent(enumerator);
						if (!IsNullOrEmptyString(GetProhibitUser(currentCategory)))
						{
							SetProhibitUser(currentCategory, ConcatThreeStrings(GetProhibitUser(currentCategory), GetStringResource(40778), GetTreeNodeName(userNode)));
						}
						else
						{
							SetProhibitUser(currentCategory, GetTreeNodeName(userNode));
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						DisposeObject(disposable);
					}
				}
			}

			TreeNode treeNode = new TreeNode();
			SetTreeNodeTag(treeNode, categoryInFo);
			SetTreeNodeText(treeNode, GetCategoryTitle(categoryInFo));
			SetTreeNodeToolTipText(treeNode, GetCategoryComment(categoryInFo));
			// New nodes start at icon 3, and ValidateCategory keeps that index when the category
			// is saved.
			SetTreeNodeImageIndex(treeNode, 3);
			if (!IsNullOrEmptyString(GetCategoryColorValue(categoryInFo)))
			{
				SetTreeNodeBackColor(treeNode, ConvertHtmlToColor(GetCategoryColorValue(categoryInFo)));
				SetTreeNodeForeColor(treeNode, GetWhiteColor());
			}
			HasChanges = true;

			// The node is added at the end of CategoryTree and selected in the tree. It is passed
			// to SelectCategoryNode only after currentCategory's prohibit-user list has been
			// cleared.
			AddTreeNode(GetTreeViewNodes(CategoryTree), treeNode);
			SetTreeViewSelectedNode(CategoryTree, treeNode);
			SetProhibitUser(currentCategory, "");
			SelectCategoryNode(treeNode);
		}
	}
}
