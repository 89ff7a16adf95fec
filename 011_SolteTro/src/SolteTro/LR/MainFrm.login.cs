// MainFrm's member that the sign-in area's dialogs (BlockGuestFrm, TransferFrmForLogOut) and the main window's own
// pieces call and no piece holds, written from its callers: DoChatNode redraws a visitor's chat node from the visitor's
// row after the row changed (unblocked, transferred). The node is the chat list's row keyed by the row's code, as
// AppendGridIcons finds it; with setTop it moves to the top of its group (the other flag is passed false by every caller
// and not read). False when the list holds no node for it; `from` names the caller in the log.
using System;
using System.Data;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        public bool DoChatNode(DataRow dr) => DoChatNode(dr, false, false, string.Empty);

        public bool DoChatNode(DataRow dr, bool isNew, bool setTop, string from)
        {
            try
            {
                int rowIndex = FindGridRowByText(flexGrid, CheckStringValue(GetRowValue(dr, LookupById(16096))), 0, 0, false, true, true);
                if (rowIndex == -1)
                    return false;
                Node node = (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
                AppendGridIcons(dr, node);
                if (setTop)
                    node.Move(NodeMoveEnum.First);
                return true;
            }
            catch (Exception ex)
            {
                LogDebug(ConcatStrings(from, ex.ToString()));
                return false;
            }
        }
    }
}
