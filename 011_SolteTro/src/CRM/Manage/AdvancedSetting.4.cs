/*
 * Static helpers for the AdvancedSetting form, each taking loosely typed object arguments, casting
 * them to one concrete type and forwarding to a single member of it. The types used are TreeNode,
 * TreeNodeCollection, TreeView, SysConfig, RecoveryUserInfo, Thread, Form, StringBuilder and
 * string. Callers must pass the matching runtime type, because a mismatch makes the cast throw
 * InvalidCastException. The helpers hold no state of their own, so every effect lands on the
 * objects passed in.
 */
using CRM.Models;
using CRM.SQLiteDataHelper;
using SolteTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WeiXin.Common;

namespace CRM.Manage
{
	public partial class AdvancedSetting : CRMFormBase
	{
		internal static void SetNodeText(object a, object b)
		{
			((TreeNode)a).Text = (string)b;
		}

		internal static int AddTreeNode(object a, object b)
		{
			// Returns the zero-based index where the node was placed in the collection.
			return ((TreeNodeCollection)a).Add((TreeNode)b);
		}

		internal static object CloneNode(object a)
		{
			// TreeNode.Clone copies the node together with its child nodes, and the copy comes
			// back as object, so callers must cast it again.
			return ((TreeNode)a).Clone();
		}

		internal static void EndTreeUpdate(object a)
		{
			((TreeView)a).EndUpdate();
		}

		internal static void DecodeEntity(object a, object b)
		{
			EntityCodingExtend.ToDecode(a, (string)b);
		}

		internal static int SysConfigCount(object a)
		{
			return ((List<SysConfig>)a).Count;
		}

		internal static object GetConfigKey(object a)
		{
			return ((SysConfig)a).Key;
		}

		internal static int ParseInt(object a)
		{
			// Throws FormatException on non-numeric text and OverflowException outside the Int32
			// range; for example "12" yields 12.
			return int.Parse((string)a);
		}

		internal static object GetConfigValue(object a)
		{
			return ((SysConfig)a).Value;
		}

		internal static bool IsSameText(object a, object b)
		{
			// Ordinal, case-sensitive comparison, so "Abc" and "abc" differ; a null first argument
			// throws NullReferenceException.
			return ((string)a).Equals((string)b);
		}

		internal static DateTime GetPickerDate(object a)
		{
			return ((DateTimePicker)a).Value;
		}

		internal static void SetPickerDate(object a, DateTime b)
		{
			((DateTimePicker)a).Value = b;
		}

		internal static DateTime CheckDateValue(object a)
		{
			return CheckData.Check_DateTime(a);
		}

		internal static int RecoveryUserCount(object a)
		{
			return ((List<RecoveryUserInfo>)a).Count;
		}

		internal static object GetRecoveryUserId(object a)
		{
			return ((RecoveryUserInfo)a).RecoveryUserID;
		}

		internal static object GetNodeByKey(object a, object b)
		{
			// Looks up a child whose Name equals the key and returns null when none matches, so
			// callers must check before casting to TreeNode.
			return ((TreeNodeCollection)a)[(string)b];
		}

		internal static object GetGroupName(object a)
		{
			return ((RecoveryUserInfo)a).GroupName;
		}

		internal static object AddNodeWithText(object a, object b, object c)
		{
			// The first string becomes the node's Name, which is the key GetNodeByKey searches,
			// and the second is the text shown.
			return ((TreeNodeCollection)a).Add((string)b, (string)c);
		}

		internal static object GetUserId(object a)
		{
			return ((RecoveryUserInfo)a).UserID;
		}

		internal static void RemoveTreeNode(object a, object b)
		{
			((TreeNodeCollection)a).Remove((TreeNode)b);
		}

		internal static object NextSequenceValue()
		{
			return Localization.Strings2.LocalizedString19();
		}

		internal static void SetThreadBackground(object a, bool b)
		{
			((Thread)a).IsBackground = b;
		}

		internal static void StartThread(object a)
		{
			((Thread)a).Start();
		}

		internal static void SetSyncDownloadOff(object a, bool value)
		{
			((ISyncDataBase)a).SyncDownloadDataOff = value;
		}

		internal static void SetPollingSyncOn(object a, bool value)
		{
			((ISyncDataBase)a).PollingSyncON = value;
		}

		internal static void SetFormDialogResult(object a, DialogResult b)
		{
			((Form)a).DialogResult = b;
		}

		internal static object ReplaceText(object a, object b, object c)
		{
			// Returns a new string and leaves the original unchanged.
			return ((string)a).Replace((string)b, (string)c);
		}

		internal static object AppendText(object a, object b)
		{
			return ((StringBuilder)a).Append((string)b);
		}

		internal static object EncodeEntity2(object a)
		{
			return EntityCodingExtend.ToEncode((string)a);
		}

		internal static object FormatText(object a, object b)
		{
			// The second argument must be an object array of format arguments; "{0}-{1}" with "a"
			// and "b" gives "a-b", and an index past the array throws FormatException.
			return string.Format((string)a, (object[])b);
		}

		internal static object GetNodeText(object a)
		{
			return ((TreeNode)a).Text;
		}

		internal static void SetNodeBackColor(object a, Color b)
		{
			((TreeNode)a).BackColor = b;
		}

		internal static void SetNodeForeColor(object a, Color b)
		{
			((TreeNode)a).ForeColor = b;
		}

		internal static Color GetHighlightColor()
		{
			return SystemColors.Highlight;
		}

		internal static int GetNodeCount(object a)
		{
			return ((TreeNodeCollection)a).Count;
		}

		internal static void SetGroupName(object a, object b)
		{
			((RecoveryUserInfo)a).GroupName = (string)b;
		}

		internal static void SetRecoveryUserId(object a, object b)
		{
			((RecoveryUserInfo)a).RecoveryUserID = (string)b;
		}

		internal static void SetUserId(object a, object b)
		{
			((RecoveryUserInfo)a).UserID = (string)b;
		}

		internal static void RemoveFromParent(object a)
		{
			((TreeNode)a).Remove();
		}

		internal static DialogResult ShowModalDialog(object a)
		{
			// Blocks until the form closes, then returns the DialogResult it was closed with.
			return ((Form)a).ShowDialog();
		}

		internal static void SetSelectedNode(object a, object b)
		{
			((TreeView)a).SelectedNode = (TreeNode)b;
		}

		internal static object GetChildNodes(object a)
		{
			return ((TreeNode)a).Nodes;
		}

		internal static object ConcatValues(object a, object b)
		{
			// Null arguments are treated as empty text, so a null and "x" give "x".
			return string.Concat(a, b);
		}

		internal static object FindControls(object a, object b, bool c)
		{
			// Matches controls by Name; passing true also searches nested child controls. The
			// result is a Control array.
			return ((Control.ControlCollection)a).Find((string)b, c);
		}

		internal static object SubstringOf(object a, int b, int c)
		{
			// Takes a start index and a length, so "abcdef" with 1 and 3 gives "bcd"; out-of-range
			// values throw ArgumentOutOfRangeException.
			return ((string)a).Substring(b, c);
		}

		internal static int GetTextLength(object a)
		{
			return ((string)a).Length;
		}
	}
}
