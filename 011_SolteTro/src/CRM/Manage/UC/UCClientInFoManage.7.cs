/*
 * Sets up the client list page that sits on top of the shared editing base. PreLoadUI styles a
 * read-only, full-row-select grid and adds its columns. InitUI hands the menu map and models to
 * the control unit, then switches the edit control to its grid page.
 */
using CRM.Manage.UC.Module;
using CRM.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    /// <summary>
    /// 基于 编辑的基类 的 UC
    /// </summary>
    public partial class UCClientInFoManage : UCEditBase
    {
        #region Fields or Property
        /// <summary>
        /// Returns the enum member's name as a string, so the value follows the member name of
        /// SystemPageSectionType.UCClient.
        /// </summary>
        public override string PageCode { get { return SystemPageSectionType.UCClient.ToString(); } }
        #endregion

        #region PreLoad
        public override void PreLoadUI()
        {
            var dgvSection = GetDataGridViewUI(m_ccmUCEdit.ucControlUnitInfo.dgvData);
            dgvSection.AllowUserToAddRows = false;
            dgvSection.AllowUserToDeleteRows = false;
            dgvSection.AllowUserToOrderColumns = false;
            dgvSection.AllowUserToResizeRows = false;
            dgvSection.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
            dgvSection.BackgroundColor = System.Drawing.Color.White;
            dgvSection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvSection.ColumnHeadersHeight = 33;
            // Only the ID and name columns get explicit settings: the ID column has a fixed width
            // of 150, and the name column uses Fill to take the leftover width. All other columns
            // use GenerateTextColumn's defaults.
            dgvSection.Columns.AddRange(
                GenerateTextColumn("UCCUSTOMER_ID", "客户ID",
           DataGridViewAutoSizeColumnMode.NotSet,
           DataGridViewTriState.False, 150, false, DataGridViewColumnSortMode.NotSortable, true, true),
                GenerateTextColumn("UCNAME", "客户名称",
           DataGridViewAutoSizeColumnMode.Fill,
           DataGridViewTriState.False, 0, false, DataGridViewColumnSortMode.NotSortable, true, true),
                GenerateTextColumn("UCCUSTOMER_CODE", "客户编号"),
                GenerateTextColumn("UCCUSTOMER_TYPE_NAME", "拜访时间"),
                GenerateTextColumn("UCCUSTOMER_TYPE_CODE", "记录人"),
                GenerateTextColumn("UCLEVEL_NAME", "客户意向"),
                GenerateTextColumn("UCIS_AUTH_NAME", "授权状况"),
                GenerateTextColumn("UCACCOUNT_NAME", "客户来源"),
                GenerateTextColumn("UCEDITION_DATE", "版本时间"),
                GenerateTextColumn("UCUPLOAD_DATE", "上传时间"));
            dgvSection.ContextMenuStrip = m_ccmUCEdit.mcsDataGridViewEdit;
            // These strings must match the column names passed to GenerateTextColumn above, so
            // renaming a column means updating them too.
            dgvSection.dgvCode = "UCCUSTOMER_ID";
            dgvSection.dgvName = "UCNAME";
            dgvSection.GridColor = System.Drawing.SystemColors.ActiveBorder;
            dgvSection.ReadOnly = true;
            dgvSection.RowHeadersVisible = false;
            dgvSection.RowTemplate.Height = 32;
            dgvSection.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        }
        #endregion

        #region Init
        public override void InitUI(FormDataMenuMap pCurrentMenuMap, object[] pModels, bool pIsReloadData)
        {
            // The cast throws if the menu map is not a UCMenu. Reading ControlUnitConfigs[1] needs
            // at least two configs, or the index is out of range.
            m_ccmUCEdit.ucControlUnitMdye.InitUI((UCMenu)pCurrentMenuMap, pModels, pIsReloadData, pCurrentMenuMap.ControlUnitConfigs[1].ControlUnitID);

            m_ccmUCEdit.ucControlUnitEditEx.SetUCGridPageActive();
        }
        #endregion
    }
}
