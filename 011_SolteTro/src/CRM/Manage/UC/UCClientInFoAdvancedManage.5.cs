/*
 * Private helpers for the advanced client search control: one flips the search panel between
 * collapsed and expanded and updates the toolbar button to match, one opens a modal single-client
 * dialog seeded with the cached client list and a row index derived from paging, and one brings up
 * a quick-select form, reusing one already open.
 */
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;
using WeiXin;
using CRM.Manage.UC;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 高级搜索
    /// </summary>
    public partial class UCClientInFoAdvancedManage : UCEditBase
    {
        #region private methods
        /// <summary>
        /// 切换搜索面板的折叠状态并更新按钮
        /// </summary>
        private void UpdateToolbarState2()
        {
            bool isExpanded = !mainSplit.Panel1Collapsed;
            // Each call flips the state: a visible panel is collapsed and the button gets image
            // 12, a collapsed one is expanded and gets image 11.
            if (isExpanded)
            {
                toolbarButton.Text = GetResourceString(411080);
                toolbarButton.Image = IconList.Images[12];
                mainSplit.Panel1Collapsed = true;
            }
            else
            {
                toolbarButton.Text = GetResourceString(411068);
                toolbarButton.Image = IconList.Images[11];
                mainSplit.Panel1Collapsed = false;
            }
        }
        /// <summary>
        /// 打开单个客户信息，使用缓存中的数据
        /// </summary>
        private void LoadClientInFoPage()
        {
            int rowIndex = 0;
            // The result is one-based and never below 1; for example, currentPage 30 with PageSize
            // 20 gives 10, then 11, while currentPage 5 gives -15, clamped to 0, then 1.
            rowIndex = currentPage - paging.PageSize;
            rowIndex = rowIndex <= 0 ? 0 : rowIndex;
            rowIndex++;
            BuildSearchCondition();
            SingleClientInFoManage mySingleInfoManage0 = new SingleClientInFoManage();
            mySingleInfoManage0.CacheClientInFos = clientInFos;
            mySingleInfoManage0.RowIndex = rowIndex;
            SetDefaultSql(mySingleInfoManage0, caption);
            // The dialog's row total is taken from this control's paging.
            SetPagingRowTotal(GetPagingParam(mySingleInfoManage0), GetRowTotal(paging));
            LoadData2(mySingleInfoManage0);
            ShowModalDialog(mySingleInfoManage0);
        }
        /// <summary>
        /// 显示快速查询窗体
        /// </summary>
        private void FindQuickSelectItem()
        {
            ClientInFoSelectQuick quickSelect = null;
            // Takes the first open form that is a ClientInFoSelectQuick.
            for (int i = 0; i < GetReadOnlyCount(GetOpenForms()); i++)
            {
                if (!(GetOpenFormAt(GetOpenForms(), i) is ClientInFoSelectQuick))
                {
                    continue;
                }
                quickSelect = GetOpenFormAt(GetOpenForms(), i) as ClientInFoSelectQuick;
                break;
            }
            // A new form is created only when none is open, so an existing one is shown again
            // rather than duplicated.
            if (quickSelect == null)
            {
                quickSelect = new ClientInFoSelectQuick();
            }
            ShowControl(quickSelect);
        }
        #endregion
    }
}
