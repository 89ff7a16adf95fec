// MainFrm's canned-replies tree, which the main window's pieces, SetCannFrm and UserSettingFrm call and no MainFrm piece
// holds; written from its callers: the replies grid (c1FlexGrid2) shows the shared canned replies (PublicData.CannDS) as
// a tree, each row's id in column 0 (where the send and tip handlers read it), its title in column 1 and its hot key in
// column 3; replies are set apart from groups by the Subtotal0 style. AddNewCann_26_ is the same refresh under the name
// SetCannFrm uses once it hands the main window the replies it saved.
using System.Linq;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainFrm
    {
        public void InitCannNode()
        {
            CannDS cann = PublicData.Instance.CannDS;
            c1FlexGrid2.Redraw = false;
            c1FlexGrid2.Rows.Count = 1;
            if (c1FlexGrid2.Cols.Count < 4) c1FlexGrid2.Cols.Count = 4;
            if (c1FlexGrid2.Tree.Column < 1) c1FlexGrid2.Tree.Column = 1;
            if (cann != null) AddCannNodes(cann.Cann, -1, null);
            c1FlexGrid2.Redraw = true;
        }

        public void AddNewCann_26_() => InitCannNode();

        private void AddCannNodes(CannDS.CannDataTable cann, int parentId, Node parent)
        {
            foreach (CannDS.CannRow row in cann.Rows.Cast<CannDS.CannRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted && !r.IsNull("parentid") && r.parentid == parentId && r.id != parentId).ToList())
            {
                int index;
                if (parent != null)
                    index = parent.AddNode(NodeTypeEnum.LastChild, row.title).Row.Index;
                else
                {
                    index = c1FlexGrid2.Rows.Count;
                    c1FlexGrid2.Rows.Add().IsNode = true;
                    c1FlexGrid2[index, 1] = row.title;
                }
                c1FlexGrid2[index, 0] = row.id;
                if (!string.IsNullOrEmpty(row.html))
                {
                    c1FlexGrid2[index, 3] = SetCannFrm.ConvertHotKey(row.IsNull("Modifiers") ? 0 : row.Modifiers, row.IsNull("Keys") ? 0 : row.Keys, System.Convert.ToString(comboBox3.SelectedValue));
                    c1FlexGrid2.Rows[index].Style = c1FlexGrid2.Styles[CellStyleEnum.Subtotal0];
                }
                AddCannNodes(cann, row.id, c1FlexGrid2.Rows[index].Node);
            }
        }
    }
}
