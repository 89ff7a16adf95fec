/*
 * Edits and deletes the selected contact in the form's detail panel, shows or hides that panel as
 * the records grid fills, and forwards two setting actions to button clicks. EditContacts copies
 * the panel's fields into a modal edit dialog and, after OK, gathers the edited values into one
 * object array. DeleteContacts sends only the contact's register code. Both disable the panel's
 * contact actions, prepare the progress controls and hand the work to the nGjq4ipht6G worker, so
 * nothing runs while that worker is already busy.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SolteTro.Common;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 记录列表
    /// </summary>
    public partial class RecordsSqlite : Form
    {

        #region---SettingC

        /// <summary>
        /// 编辑联系人
        /// </summary>
        public void EditContacts()
        {

            //编辑弹框
            Frm_MyContactsEdit frm_MyContactsEdit = new Frm_MyContactsEdit();
            // The dialog starts with a copy of every value the tbbq4riTOlf panel currently shows,
            // so it opens pre-filled with the selected contact.
            frm_MyContactsEdit.Text = ResourceStrings.EditContactsTitle;

            frm_MyContactsEdit.txtTel.Text = this.tbbq4riTOlf.txtTel.Text;
            frm_MyContactsEdit.txtMobile.Text = this.tbbq4riTOlf.txtMobile.Text;
            frm_MyContactsEdit.txtQQ.Text = this.tbbq4riTOlf.txtQQ.Text;
            frm_MyContactsEdit.txtMSN.Text = this.tbbq4riTOlf.txtMSN.Text;
            frm_MyContactsEdit.cmbSex.Text = this.tbbq4riTOlf.txtSex.Text;
            frm_MyContactsEdit.txtEmail.Text = this.tbbq4riTOlf.txtEmail.Text;
            frm_MyContactsEdit.txtCompany.Text = this.tbbq4riTOlf.txtCompany.Text;
            frm_MyContactsEdit.txtAddress.Text = this.tbbq4riTOlf.txtAddress.Text;
            frm_MyContactsEdit.cmbServiceType.Text = this.tbbq4riTOlf.txtServiceType.Text;
            frm_MyContactsEdit.CombCategroy.Text = this.tbbq4riTOlf.txtLevel.Text;
            frm_MyContactsEdit.txtInfo1.Text = this.tbbq4riTOlf.txtInfo1.Text;
            frm_MyContactsEdit.txtInfo2.Text = this.tbbq4riTOlf.txtInfo2.Text;
            frm_MyContactsEdit.txtMemo.Text = this.tbbq4riTOlf.txtMemo.Text;

            frm_MyContactsEdit.comboBox_operator.Text = this.tbbq4riTOlf.txtOname.Text;    //操作人
            frm_MyContactsEdit.txtUrl.Text = this.tbbq4riTOlf.txtUrl.Text;
            frm_MyContactsEdit.txtNickname.Text = this.tbbq4riTOlf.txtNickname.Text;
            frm_MyContactsEdit.txtIP.Text = this.tbbq4riTOlf.txtIP.Text;
            frm_MyContactsEdit.txtIPDetail.Text = this.tbbq4riTOlf.txtIPDetail.Text;

            // An empty next-contact field leaves the dialog's checkbox unchecked with the picker
            // at the current time; otherwise the parsed value sets the checkbox and picker state.
            if (!this.tbbq4riTOlf.dtpNextContactTime.Text.IsEmpty())
            {
                DateTime NextContactTime = this.tbbq4riTOlf.dtpNextContactTime.Text.ToDateTime();
                if (NextContactTime == System.DateTime.Now)
                {
                    frm_MyContactsEdit.checkBox_NextTime.Checked = false;
                    frm_MyContactsEdit.dtpNextContactTime.Enabled = false;
                    frm_MyContactsEdit.dtpNextContactTime.Value = System.DateTime.Now;
                }
                else
                {
                    frm_MyContactsEdit.checkBox_NextTime.Checked = true;
                    frm_MyContactsEdit.dtpNextContactTime.Enabled = true;
                    frm_MyContactsEdit.dtpNextContactTime.Value = NextContactTime;
                }

            }
            else
            {
                frm_MyContactsEdit.checkBox_NextTime.Checked = false;
                frm_MyContactsEdit.dtpNextContactTime.Value = System.DateTime.Now;
            }

            // ShowDialog blocks until the user closes the dialog; any result other than OK
            // discards the edits without touching the panel.
            bool dialogOk = frm_MyContactsEdit.ShowDialog() == DialogResult.OK;

            if (!dialogOk)
            {
                return;
            }

            //修改联系人
            try
            {
                // The dialog has already closed, so if the worker is still running these edits are
                // dropped rather than queued.
                if (this.nGjq4ipht6G.IsBusy)
                {
                    return;
                }

                // The register code and cid come from the panel, not the dialog, so the contact
                // being updated cannot be changed by editing.
                string registercode = this.tbbq4riTOlf.txtContactid.Text;
                string cid = this.tbbq4riTOlf.txtCid.Text;
                string nickname = frm_MyContactsEdit.txtNickname.Text;
                // The sex is sent as the selected index, not the text: the second item gives "1",
                // and no selection gives "-1".
                string sex = frm_MyContactsEdit.cmbSex.SelectedIndex.ToString();
                string url = frm_MyContactsEdit.txtUrl.Text;
                string email = frm_MyContactsEdit.txtEmail.Text;
                string qq = frm_MyContactsEdit.txtQQ.Text;
                string msn = frm_MyContactsEdit.txtMSN.Text;
                string tel = frm_MyContactsEdit.txtTel.Text;
                string mobile = frm_MyContactsEdit.txtMobile.Text;
                string company = frm_MyContactsEdit.txtCompany.Text;
                string address = frm_MyContactsEdit.txtAddress.Text;
                // Both timestamps use the current time formatted with the current culture.
                string createTime = System.DateTime.Now.ToString();
                string updateTime = System.DateTime.Now.ToString();
                string memo = frm_MyContactsEdit.txtMemo.Text;
                string membername = this.tbbq4riTOlf.txtMembername.Text;

                string selectedValue = "";
                // With no current row selectedValue stays "", otherwise it is read from a column
                // of the current DataRowView.
                object current = this.w5Gq4Njmtv5.Current;
                if (current != null)
                {
                    DataRowView rv = (DataRowView)current;
                    selectedValue = rv.Row[DecryptString(41276)].ToString();
                }

                string users = ""; //操作者
                // Index 0 is treated as no choice, so picking the first item leaves users as "".
                if (frm_MyContactsEdit.comboBox_operator.SelectedIndex > 0)
                {
                    users = frm_MyContactsEdit.comboBox_operator.SelectedItem.ToString();
                }

                // The category starts from a fixed string and is replaced only when a non-first
                // item matches a cached row; then that row's first column becomes the category.
                string category = DecryptString(1670);
                if (frm_MyContactsEdit.CombCategroy.SelectedIndex > 0)
                {
                    // The filter expression is built by concatenating the selected text between
                    // two fixed strings, so the text becomes part of the Select expression.
                    DataRow[] categoryRows = Common.CacheManager.GetContacts_Category().Select(DecryptString(190702) + frm_MyContactsEdit.CombCategroy.SelectedItem.ToString() + DecryptString(4040));
                    if (categoryRows.Length > 0)
                    {
                        category = categoryRows[0].ItemArray[0].ToString();
                    }
                }

                DateTime dtLastContactTime = System.DateTime.MinValue;
                // DateTime.MinValue has 0 ticks, so an empty last-contact field is sent as "0".
                String lastContactTimes = dtLastContactTime.Ticks.ToString();
                if (!this.tbbq4riTOlf.dtpLastContactTime.Text.IsEmpty())
                {
                    dtLastContactTime = this.tbbq4riTOlf.dtpLastContactTime.Text.ToDateTime();
                    lastContactTimes = dtLastContactTime.Ticks.ToString();
                }

                DateTime dtNextContactTime = System.DateTime.MinValue;
                if (frm_MyContactsEdit.checkBox_NextTime.Checked)
                {
                    dtNextContactTime = frm_MyContactsEdit.dtpNextContactTime.Value;
                }
                // An unchecked next-time box leaves MinValue, so the worker receives "0"; a
                // checked box sends the picker value's ticks.
                String dtNextContactTimess = dtNextContactTime.Ticks.ToString();

                // The service type uses the same first-item rule and cached-row lookup as the
                // category.
                string servicetype = DecryptString(1670);
                if (frm_MyContactsEdit.cmbServiceType.SelectedIndex > 0)
                {
                    DataRow[] serviceRows = Common.CacheManager.GetContacts_Servicetype().Select(DecryptString(190702) + frm_MyContactsEdit.cmbServiceType.SelectedItem.ToString() + DecryptString(4040));
                    if (serviceRows.Length > 0)
                    {
                        servicetype = serviceRows[0].ItemArray[0].ToString();
                    }
                }

                string ip = frm_MyContactsEdit.txtIP.Text;
                string ipdetail = frm_MyContactsEdit.txtIPDetail.Text;
                string extra = "";
                string info1 = frm_MyContactsEdit.txtInfo1.Text;
                string info2 = frm_MyContactsEdit.txtInfo2.Text;

                // All contact actions and the edit areas are disabled before the worker starts, so
                // no second edit, add or delete can start meanwhile.
                this.tbbq4riTOlf.linkLabel_ManageContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_DeleteContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_EditContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_AddContacts.Enabled = false;
                this.tbbq4riTOlf.groupBoxBaseInfo.Enabled = false;
                this.tbbq4riTOlf.tabControl1.Enabled = false;

                //任务调度
                this.PrepareBackgroundWork();
                // The progress bar resets to 0 and is shown, and ORwq47n1pKk is enabled along with
                // the status text.
                this.dUoq4PC1P4Z.Value = 0;
                this.dUoq4PC1P4Z.Visible = true;
                this.ORwq47n1pKk.Enabled = true;
                this.Fovq4xlpdJV.Text = ResourceStrings.UpdatingContacts;
                // c2pqHWtxxQF is set before the worker starts; DeleteContacts sets it from a
                // different DecryptString argument.
                this.c2pqHWtxxQF = DecryptString(250688);
                this.UseWaitCursor = true;

                // The 27 values travel as one untyped array, so their position is the only thing
                // that identifies each one; inserting or reordering entries shifts every later
                // value.
                this.nGjq4ipht6G.RunWorkerAsync(new object[]
                {
                    cid, nickname, sex, url, qq, msn, tel, mobile, company, address,
                    createTime, updateTime, memo, membername, selectedValue, users, email, category,
                    lastContactTimes, dtNextContactTimess, servicetype, ip, ipdetail, extra,
                    registercode, info1, info2
                });
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and the method returns normally.
                Log.Error(DecryptString(254558) + ex.ToString());
            }

        }
        /// <summary>
        /// 删除操作
        /// </summary>
        public void DeleteContacts()
        {
            try
            {
                // The same busy check as in EditContacts, but here nothing has been asked of the
                // user yet.
                bool drBool = this.nGjq4ipht6G.IsBusy;
                if (drBool)
                {
                    return;
                }

                //删除操作
                string registercode = this.tbbq4riTOlf.txtContactid.Text;

                // The same controls are disabled as in EditContacts, only in a different order.
                this.tbbq4riTOlf.tabControl1.Enabled = false;

                this.tbbq4riTOlf.linkLabel_ManageContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_AddContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_EditContacts.Enabled = false;
                this.tbbq4riTOlf.linkLabel_DeleteContacts.Enabled = false;
                this.tbbq4riTOlf.groupBoxBaseInfo.Enabled = false;

                //任务调度
                this.PrepareBackgroundWork();
                this.dUoq4PC1P4Z.Value = 0;
                this.dUoq4PC1P4Z.Visible = true;
                this.ORwq47n1pKk.Enabled = true;
                this.Fovq4xlpdJV.Text = ResourceStrings.DeletingContacts;
                this.c2pqHWtxxQF = DecryptString(250716);
                this.UseWaitCursor = true;

                // The worker gets a plain string here and an object array from EditContacts.
                this.nGjq4ipht6G.RunWorkerAsync(registercode);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, leaving the caller unaware.
                Log.Error(DecryptString(317122) + ex.ToString());
            }


        }

        public void SettingCname()
        {
            // Runs button4's click handler, so its behaviour is whatever that handler does.
            this.button4.PerformClick();
        }
        public void SettingColorsname()
        {
            // Runs button8's click handler in the same way.
            this.button8.PerformClick();
        }


        /// <summary>
        /// 当前页面数据集绑定成功之后触发的方法
        /// </summary>
        private void RecordsGrid_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            // With zero grid rows both the Lksqh6bic6t area and the detail panel are hidden; any
            // row makes them visible again, so their visibility follows each rebinding.
            if (this.h3Pq4TPJIXP.RowCount == 0)        //判断是否存在以往的登记记录
            {
                this.Lksqh6bic6t.Visible = false;    //如果没有历史登记记录，则关注列表相关控件隐藏     
                this.tbbq4riTOlf.Visible = false;         //右边区域底部类别选项卡
            }
            else
            {
                this.Lksqh6bic6t.Visible = true;
                this.tbbq4riTOlf.Visible = true;
            }
        }
        #endregion
    }
}
