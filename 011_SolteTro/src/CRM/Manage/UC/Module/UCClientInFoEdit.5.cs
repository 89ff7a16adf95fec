/*
 * Copies the client edit form's controls into a new ClientInFo kept in the field yDWcot9ry6X,
 * replacing any earlier instance each time it runs.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace CRM.Manage.UC.Module
{
    public partial class UCClientInFoEdit : UCEditBase
    {
        /// <summary>
        /// 由界面填充客户信息
        /// </summary>
        private void FillClientInFo()
        {
            // Because a new object is built on each call, no value from an earlier instance is
            // carried over.
            yDWcot9ry6X = new ClientInFo();
            yDWcot9ry6X.Card = this.txtCard.Text.Trim();
            yDWcot9ry6X.Name = this.txtName.Text.Trim();
            // Sex and Status store the combo's selected index, so -1 means nothing is selected.
            yDWcot9ry6X.Sex = this.cmbSex.SelectedIndex;

            // ID and name both take the selected item's text; this line and the SelectedValue
            // reads below need a selection, since a null one throws on ToString.
            yDWcot9ry6X.PersonInChargeID = this.cmbPersonInCharge.SelectedItem.ToString();
            yDWcot9ry6X.PersonInChargeName = this.cmbPersonInCharge.SelectedItem.ToString();
            yDWcot9ry6X.Status = cmbStatus.SelectedIndex;

            yDWcot9ry6X.SourceID = cmbSource.SelectedValue.ToString();
            yDWcot9ry6X.CategoryID = cmbCategory.SelectedValue.ToString();

            yDWcot9ry6X.Phone = this.txtPhone.Text.Trim();
            yDWcot9ry6X.QQ = this.txtQQ.Text.Trim();
            yDWcot9ry6X.WeiXin = this.txtWeiXin.Text.Trim();
            yDWcot9ry6X.OtherContacts = this.txtOtherContacts.Text.Trim();
            yDWcot9ry6X.Address = this.txtAddress.Text.Trim();
            yDWcot9ry6X.BaiduLingYinUrl = this.txtBaiduLingYinCallBackUrl.Text.Trim();
            yDWcot9ry6X.Comment = this.txtComment.Text.Trim();
        }
    }
}
