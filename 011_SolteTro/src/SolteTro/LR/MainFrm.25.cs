/*
 * Four menu or button handlers on the main form act on the chat session held in
 * PublicData.currentsessionid. One checks operator rights and opens a guest filter dialog. The
 * others ask for confirmation first, then either mark and remove the session's grid entry or queue
 * an HttpRequestPM carrying the session id onto the shared TaskList. Each handler catches every
 * exception and sends it to LogDebug, so a failure never leaves the handler.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using C1.Win.C1FlexGrid;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyOperatorFilter(object sender, System.EventArgs e)
        {
            try
            {
                // The operator's rights are read from PublicData.quanxianint as a set of
                // operatorkind flags.
                SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                bool hasPurview = CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) != 0;
                // Access is refused only when CheckOperatorPurview2 returns 0 for k2 and the k35
                // bit is also set. Holding k2 lets the operator through whatever the flags say.
                bool denied = !hasPurview && (kind & SetOperatorFrm.operatorkind.k35) != 0;
                if (denied)
                {
                    ShowSimpleMessage(LookupById(1083068));
                    return;
                }

                GuestFilterFrm filterFrm = new GuestFilterFrm();
                // The chat tree is rebuilt only when the filter dialog closes with OK. Cancel
                // leaves it as it was.
                if (ShowDialogWithOwner(filterFrm, this) == DialogResult.OK)
                {
                    RebuildChatNode();
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1083122), ex.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSelectedRow(object sender, System.EventArgs e)
        {
            try
            {
                // With no current session there is nothing to act on, so the handler returns
                // without prompting.
                if (((PublicData)GetPublicData()).currentsessionid == null)
                {
                    return;
                }

                string caption = (string)GetRemoveSessionCaption();
                string text = (string)GetRemoveSessionText();
                // Button2 is the default, so pressing Enter answers No. Only an explicit Yes goes
                // on.
                if (ShowOwnedMessage(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }

                DataRow row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
                if (row != null)
                {
                    // The flag is set to 1 on the session's chattb row and then accepted at once,
                    // so the table does not keep it as a pending change.
                    SetRowValue(row, LookupById(16352), 1);
                    AcceptRowChanges(row);
                }

                // The grid node under the current row is looked up before anything is removed. Its
                // parent and grandparent are passed to RefreshNodeCaption, then the node itself is
                // removed.
                Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), GetGridRowIndex(flexGrid)));
                Node parent = (Node)GetNodeByType(node, NodeTypeEnum.Parent);
                RefreshNodeCaption(parent, (Node)GetNodeByType(parent, NodeTypeEnum.Parent));
                RemoveGridNode(node);
                // After the removal, the selection is set to row 1, column 1.
                SelectGridRange(flexGrid, 1, 1);
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1083204), ex.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildTaskRequest(object sender, System.EventArgs e)
        {
            try
            {
                if (((PublicData)GetPublicData()).currentsessionid == null)
                {
                    return;
                }

                string caption = (string)GetTaskRequestCaption();
                string text = (string)GetTaskRequestText();
                if (ShowOwnedMessage(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                // The session is checked again because the modal prompt runs the message loop, and
                // other handlers may have cleared it while the prompt was open.
                if (((PublicData)GetPublicData()).currentsessionid == null)
                {
                    return;
                }

                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1081134);
                request.sid = ((PublicData)GetPublicData()).currentsessionid;

                DataRow row = (DataRow)FindChattbBySessionId(GetChattbTable(((PublicData)GetPublicData()).ods), ((PublicData)GetPublicData()).currentsessionid);
                if (row != null)
                {
                    string value = (string)CheckStringValue(GetRowValue(row, LookupById(17280)));
                    object first;
                    // If the stored value has no '\x001A' separator, it is used whole. Otherwise
                    // only the second segment is kept, so "a\x1Ab\x1Ac" gives "b".
                    if (IndexOfChar(value, '\x001A') <= -1)
                    {
                        first = value;
                    }
                    else
                    {
                        first = ((object[])SplitByChars(value, new char[] { '\x001A' }))[1];
                    }

                    // otherdata becomes that segment, then two more row fields, each preceded by
                    // '\x001A'. For example "y" with fields 5 and 7 gives "y\x1A5\x1A7". If the
                    // row is missing, otherdata stays unset.
                    object[] parts = new object[5];
                    parts[0] = first;
                    parts[1] = '\x001A';
                    parts[2] = GetRowValue(row, LookupById(16096));
                    parts[3] = '\x001A';
                    parts[4] = GetRowValue(row, LookupById(16372));
                    request.otherdata = ConcatObjects(parts);
                }

                // The request is added only when ArrayListContains does not already find it in
                // TaskList.
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1083284), ex.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendTaskRequest(object sender, System.EventArgs e)
        {
            try
            {
                if (((PublicData)GetPublicData()).currentsessionid == null)
                {
                    return;
                }

                string caption = (string)GetSendTaskCaption();
                string text = (string)GetSendTaskText();
                if (ShowOwnedMessage(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                if (((PublicData)GetPublicData()).currentsessionid == null)
                {
                    return;
                }

                // This request carries only the command and the session id, with no otherdata.
                HttpRequestPM request = new HttpRequestPM();
                request.cmd = (string)LookupById(1081176);
                request.sid = ((PublicData)GetPublicData()).currentsessionid;
                if (!ArrayListContains(TaskList, request))
                {
                    AddToArrayList(TaskList, request);
                }
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(LookupById(1083364), ex.ToString()));
            }
        }
    }
}
