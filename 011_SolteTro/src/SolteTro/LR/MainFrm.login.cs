// MainFrm's member that the sign-in area's dialogs (BlockGuestFrm, TransferFrmForLogOut) and the main window's own
// pieces call and no piece holds, written from its callers and the pieces it joins: DoChatNode places a visitor's chat
// row in the chat list under its group row, keyed as MainFrm.9's GetRobotStatusText names it from the row's operator,
// status and robot flag (the keys RefreshPermissionGrid and AddOperatorChildNode give the group rows). The visitor's
// node is found by its code in column 0: it is added when new (first with setTop), moved when its group changed, and
// removed with false when no group row stands for it; then its icons, cell style (focus, styleName) and the group's
// caption are redrawn, as UpdateNodeCell and RefreshNodeCaption do for a visitor row.
using System;
using System.Data;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        public bool DoChatNode(DataRow dr) => DoChatNode(dr, false, false, string.Empty);

        public bool DoChatNode(DataRow dr, bool focus, bool setTop, string styleName)
        {
            try
            {
                string sid = (string)CheckStringValue(GetRowValue(dr, LookupById(16096)));
                string groupKey = GetRobotStatusText(CheckStringValue(GetRowValue(dr, LookupById(16166))), CheckInt(GetRowValue(dr, LookupById(16118))), CheckBoolValue(GetRowValue(dr, LookupById(18618))));
                object name = BuildGuestName(CheckStringValue(GetRowValue(dr, LookupById(16186))), CheckStringValue(GetRowValue(dr, LookupById(16516))), CheckStringValue(GetRowValue(dr, LookupById(16222))));
                int rowIndex = FindGridRowByText(flexGrid, sid, 0, 0, false, true, true);
                int groupIndex = IsEmptyText(groupKey) ? -1 : FindGridRowByText(flexGrid, groupKey, 0, 0, false, true, true);
                Node node = rowIndex == -1 ? null : (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), rowIndex));
                Node group = groupIndex == -1 ? null : (Node)GetRowNode(GetGridRow(GetGridRows(flexGrid), groupIndex));
                if (node != null && (group == null || ((Node)GetNodeByType(node, NodeTypeEnum.Parent)).Row != group.Row))
                {
                    RemoveGridNode(node);
                    node = null;
                }
                if (group == null)
                    return false;
                if (node == null)
                {
                    node = (Node)AddGridNode(group, setTop ? NodeTypeEnum.FirstChild : NodeTypeEnum.LastChild, name);
                    SetNodeLevel(node, 2);
                    SetGridCellValue(flexGrid, GetRowColIndex(GetNodeRow(node)), 0, sid);
                }
                else
                {
                    SetNodeData(node, name);
                    if (setTop)
                        node.Move(NodeMoveEnum.First);
                }
                AppendGridIcons(dr, node);
                UpdateNodeCell(node, group, groupKey, focus, styleName);
                RefreshNodeCaption(group, (Node)GetNodeByType(group, NodeTypeEnum.Parent));
                return true;
            }
            catch (Exception ex)
            {
                LogDebug(ex.ToString());
                return false;
            }
        }
    }
}
