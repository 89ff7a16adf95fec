/*
 * Event handlers for the main form's menu and tool actions. One handler builds a web address from
 * the current settings and public data and hands it to an external launcher. Others open the
 * records and contact dialogs, or switch the chat list filter, save it and rebuild the chat tree.
 * The rest expand or collapse nodes of the tree shown in flexGrid. All handlers share the settings
 * object from GetSettingsDefault and the grid, and none of them lets an exception escape: some log
 * it through LogDebug and the rest drop it silently.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Media;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;
using SHDocVw;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Builds the address from six parts joined in order, with looked-up fixed pieces
        /// alternating with the website id, the SN info from public data and the login name. It
        /// then tries two launchers in turn and falls back to IsHelperFlagSet with the same
        /// address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenWebPage(object a, EventArgs b)
        {
            try
            {
                // Only the login name is URL-encoded; the website id and SN info are inserted
                // exactly as returned.
                string url = (string)ConcatStringArray(new string[]
                {
                    (string)LookupById(1102038),
                    (string)GetWebsiteId(GetSettingsDefault()),
                    (string)LookupById(363818),
                    (string)GetSnInfo(GetPublicData()),
                    (string)LookupById(1101928),
                    (string)UrlEncodeText(GetLoginName(GetSettingsDefault()))
                });
                // If an availability check or StartProcess throws, the catch takes the same
                // fallback used when neither launcher is available, so the address is still passed
                // on. Any error from the fallback itself is swallowed by the outer catch.
                try
                {
                    string launcher = (string)LookupById(366886);
                    if (IsLauncherAvailable(launcher))
                    {
                        StartProcess(LookupById(380296), url);
                        return;
                    }
                    // The second launcher is tried only after the first one reports unavailable; a
                    // successful start returns before any fallback runs.
                    launcher = (string)LookupById(663502);
                    if (IsLauncherAvailable(launcher))
                    {
                        StartProcess(LookupById(663520), url);
                        return;
                    }
                }
                catch
                {
                    IsHelperFlagSet(url);
                    return;
                }
                IsHelperFlagSet(url);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the records window for the current settings name. When public data sets
        /// history_must_wx and Access.BrowserStartupHelper.IsEnabled is still false, the
        /// authorization dialog must return OK first. The flag is then set, so later opens in the
        /// same run skip the prompt, and cancelling leaves without opening anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenRecordsDialog(object a, EventArgs b)
        {
            try
            {
                if (((PublicData)GetPublicData()).history_must_wx && !Access.BrowserStartupHelper.IsEnabled)
                {
                    WeChatHistoryAuthFrm authFrm = new WeChatHistoryAuthFrm();
                    if (ShowFormDialog(authFrm) != DialogResult.OK)
                    {
                        return;
                    }
                    Access.BrowserStartupHelper.IsEnabled = true;
                }
                RecordsSqliteFrm recordsFrm = new RecordsSqliteFrm();
                recordsFrm.mainFrm = this;
                // A true result from IsHelperReady ends the handler before any state is written or
                // the form is shown; OpenContactDialog uses the same test.
                if (IsHelperReady(recordsFrm))
                {
                    return;
                }
                // The current name is stored on the form and, through SetStatName, in the settings
                // before BuildStateMenu runs and the form is shown.
                object settings = GetSettingsDefault();
                string currentName = (string)GetCurrentSettingsInfo();
                recordsFrm.currentName = currentName;
                SetStatName(settings, currentName);
                recordsFrm.radiokind = 14;
                BuildStateMenu(recordsFrm);
                ShowControlInstance(recordsFrm);
            }
            catch (Exception ex)
            {
                // Failures are logged as a fixed looked-up prefix joined with the exception
                // message.
                LogDebug(ConcatStrings(LookupById(1101994), GetExceptionMessage(ex).ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenContactDialog(object a, EventArgs b)
        {
            try
            {
                SetContactFrm contactFrm = new SetContactFrm();
                if (!IsHelperReady(contactFrm))
                {
                    ShowWithOwner(contactFrm, this);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1102176), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// The three filter handlers differ only in the value 0, 1 or 2. Choosing the value that is
        /// already active returns early, which avoids a save and a full tree rebuild. Otherwise the
        /// new value is saved under the current website id and the chat tree is rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChatFilterZero(object a, EventArgs b)
        {
            try
            {
                if (GetChatlistFilter(GetSettingsDefault()) == 0)
                {
                    return;
                }
                SetChatlistFilter(GetSettingsDefault(), 0);
                SaveSiteidUserSets(GetWebsiteId(GetSettingsDefault()));
                RebuildChatNode();
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1102232), GetExceptionMessage(ex)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChatFilterOne(object a, EventArgs b)
        {
            try
            {
                if (GetChatlistFilter(GetSettingsDefault()) == 1)
                {
                    return;
                }
                SetChatlistFilter(GetSettingsDefault(), 1);
                SaveSiteidUserSets(GetWebsiteId(GetSettingsDefault()));
                RebuildChatNode();
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1102278), GetExceptionMessage(ex)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChatFilterTwo(object a, EventArgs b)
        {
            try
            {
                if (GetChatlistFilter(GetSettingsDefault()) == 2)
                {
                    return;
                }
                SetChatlistFilter(GetSettingsDefault(), 2);
                SaveSiteidUserSets(GetWebsiteId(GetSettingsDefault()));
                RebuildChatNode();
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1102318), GetExceptionMessage(ex)));
            }
        }

        /// <summary>
        /// Applies SetNodeExpanded with b to a node and, through recursion on its first child, to
        /// that node's subtree. At levels 0 and 1 the loop then moves on to the next sibling, so
        /// one call on a first child covers the whole sibling chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetNodeCheckedRecursive(Node a, bool b)
        {
            try
            {
                while (a != null)
                {
                    // Nodes at level 2 or deeper with no children are skipped. The other tree
                    // handlers use the same test, so these leaves are never passed to
                    // SetNodeExpanded.
                    if (!(GetNodeLevel(a) >= 2 && GetChildCount(a) <= 0))
                    {
                        SetNodeExpanded(a, b);
                        Node child = (Node)GetNodeByType(a, NodeTypeEnum.FirstChild);
                        if (child != null)
                        {
                            SetNodeCheckedRecursive(child, b);
                        }
                    }
                    // Sibling traversal continues only while the node is above level 2.
                    if (GetNodeLevel(a) >= 2)
                    {
                        return;
                    }
                    a = (Node)GetNodeByType(a, NodeTypeEnum.NextSibling);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes false to SetNodeExpanded for every grid row's node except null nodes and deep
        /// leaves. A null or empty row collection returns at once. The row count is read again on
        /// each pass of the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeselectAllNodes(object a, EventArgs b)
        {
            try
            {
                if (GetGridRows(flexGrid) == null || GetRowColCount(GetGridRows(flexGrid)) <= 0)
                {
                    return;
                }
                for (int i = 0; i < GetRowColCount(GetGridRows(flexGrid)); i++)
                {
                    Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), i));
                    if (node == null || (GetNodeLevel(node) >= 2 && GetChildCount(node) <= 0))
                    {
                        continue;
                    }
                    SetNodeExpanded(node, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of DeselectAllNodes that passes true instead of false, with the same skip rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectAllNodes(object a, EventArgs b)
        {
            try
            {
                if (GetGridRows(flexGrid) == null || GetRowColCount(GetGridRows(flexGrid)) <= 0)
                {
                    return;
                }
                for (int i = 0; i < GetRowColCount(GetGridRows(flexGrid)); i++)
                {
                    Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), i));
                    if (node == null || (GetNodeLevel(node) >= 2 && GetChildCount(node) <= 0))
                    {
                        continue;
                    }
                    SetNodeExpanded(node, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts on the grid's current row only. The node itself gets false, and its descendants are
        /// updated through SetNodeCheckedRecursive, starting from the first child.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleCurrentNode1(object a, EventArgs b)
        {
            try
            {
                Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                if (node == null || (GetNodeLevel(node) >= 2 && GetChildCount(node) <= 0))
                {
                    return;
                }
                SetNodeExpanded(node, false);
                // A childless node at level 1 stops here. A childless node at level 0 passes this
                // test, but the null check on the first-child lookup guards the recursive call.
                if (GetNodeLevel(node) >= 1 && GetChildCount(node) <= 0)
                {
                    return;
                }
                Node child = (Node)GetNodeByType(node, NodeTypeEnum.FirstChild);
                if (child != null)
                {
                    SetNodeCheckedRecursive(child, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as ToggleCurrentNode1 for the current row, but with true for the node and its
        /// descendants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleCurrentNode2(object a, EventArgs b)
        {
            try
            {
                Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                if (node == null || (GetNodeLevel(node) >= 2 && GetChildCount(node) <= 0))
                {
                    return;
                }
                SetNodeExpanded(node, true);
                if (GetNodeLevel(node) >= 1 && GetChildCount(node) <= 0)
                {
                    return;
                }
                Node child = (Node)GetNodeByType(node, NodeTypeEnum.FirstChild);
                if (child != null)
                {
                    SetNodeCheckedRecursive(child, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the chat tree on demand; any failure is dropped without logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshChatTree(object a, EventArgs b)
        {
            try
            {
                RebuildChatNode();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes a fixed looked-up string to IsHelperFlagSet, the same call OpenWebPage uses as
        /// its fallback for the address. Errors are logged with their own prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowNotice(object a, EventArgs b)
        {
            try
            {
                IsHelperFlagSet(LookupById(1102356));
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1102418), GetExceptionMessage(ex)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleToolButton(ToolStripButton a, Color b)
        {
            try
            {
            }
            catch
            {
            }
        }
    }
}
