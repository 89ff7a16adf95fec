/*
 * Wraps a few WinForms tree-view operations in static helpers that take and return plain objects,
 * casting each argument to its tree type.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class BaiduTGReVisit : Form
	{
		private sealed class TreeNodeAccessors
		{
			/// <summary>
			/// Each cast is direct, so an argument of the wrong type throws InvalidCastException;
			/// AddTreeNode returns the new node's index from Add.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int AddTreeNode(object nodes, object node) => ((TreeNodeCollection)nodes).Add((TreeNode)node);
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetNodes(object node) => ((TreeNode)node).Nodes;
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTag(object node) => ((TreeNode)node).Tag;
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ExpandAllNodes(object treeView) => ((TreeView)treeView).ExpandAll();
		}
	}
}
