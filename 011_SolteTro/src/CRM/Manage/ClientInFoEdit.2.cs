/*
 * Handles the client edit dialog's actions: closing it, opening the WeChat and task-configuration
 * dialogs, loading through RunEditFlow, and saving. SaveClientInFo checks the client-name box and
 * runs ValidateInput. It then copies each control's trimmed value onto clientInFo through setter
 * helpers and stamps the update user and time, plus the creation fields on create. It adds or
 * updates the entity in a SQLite context and saves it. After a successful save it may open task
 * configuration, then either resets for another entry or closes.
 */
using System;
using System.Windows.Forms;
using CRM.Models;
using CRM.Manage.DataManage;

namespace CRM.Manage
{
    public partial class ClientInFoEdit : CRMFormBase
    {
        private void CloseForm()
        {
            this.Close();
        }


        private void OpenWeiXinClientInFoEdit()
        {
            //微信端
            WeiXin.Config.WeiXinClientInFoEdit modifyPwdAgent = new WeiXin.Config.WeiXinClientInFoEdit((string)GetClientWeiXinTokenCode(this.clientInFo), (string)GetClientCode(this.clientInFo));
            // ShowDialog blocks this form until the WeChat dialog is closed.
            modifyPwdAgent.ShowDialog();
        }


        private void OpenTaskConfigEdit()
        {
            // typeCombo must have a selected item here, because SelectedItem.ToString() is called
            // on it directly.
            TaskConfigEdit frm = new TaskConfigEdit((string)GetClientId(this.clientInFo), this.codeBox.Text.Trim(), this.typeCombo.SelectedItem.ToString());
            frm.ShowDialog();
        }


        private void LoadForm()
        {
            this.RunEditFlow();
        }

        private void SaveClientInFo()
        {
            //客户信息[客户名称]
            if (string.IsNullOrEmpty(this.codeBox.Text.Trim()))
            {
                // A blank or whitespace-only name stops the save before clientInFo is touched; a
                // message is shown and focus goes back to the box.
                ShowMessageBox(ResolveByIndex(187160));
                this.codeBox.Focus();
                return;
            }

            if (this.ValidateInput())
            {
                // A true result from ValidateInput ends the save with nothing written to
                // clientInFo.
                return;
            }

            //客户信息[客户编号]
            SetClientCode(this.clientInFo, this.firstNameBox.Text.Trim());
            //客户信息[微信]
            SetClientWeiXinTokenCode(this.clientInFo, GetParamWeiXinTokenCode(this.oHISArikQY));
            //客户信息[证件号]
            SetClientCard(this.clientInFo, this.cardNoTextBox.Text.Trim());
            //客户信息[客户名称]
            SetClientName(this.clientInFo, this.codeBox.Text.Trim());
            //客户信息[性别]
            SetClientSex(this.clientInFo, this.statusCombo.SelectedIndex);
            //客户信息[负责人]
            SetPersonInChargeId(this.clientInFo, this.typeCombo.SelectedItem.ToString());
            // The same combo item text is stored as both the person-in-charge id and name.
            SetPersonInChargeName(this.clientInFo, this.typeCombo.SelectedItem.ToString());
            //客户信息[状态]
            SetStatus(this.clientInFo, this.regionCombo.SelectedIndex);
            //客户信息[来源]
            SetSourceId(this.clientInFo, this.levelCombo.SelectedValue.ToString());
            //客户信息[分类]
            SetCategoryId(this.clientInFo, this.genderCombo.SelectedValue.ToString());
            //客户信息[电话]
            SetPhone(this.clientInFo, this.phoneBox.Text.Trim());
            //客户信息[QQ]
            SetQq(this.clientInFo, this.addressTextBox.Text.Trim());
            //客户信息[微信]
            SetWeiXin(this.clientInFo, this.codeTextBox.Text.Trim());
            //客户信息[其他联系方式]
            SetOtherContacts(this.clientInFo, this.remarkBox.Text.Trim());
            //客户信息[客户地址]
            SetClientAddress(this.clientInFo, this.noteBox.Text.Trim());
            SetClientBaiduLingYinUrl(this.clientInFo, this.tagBox.Text.Trim());
            //客户信息[备注]
            SetComment(this.clientInFo, this.addressBox.Text.Trim());

            //客户信息[更新人员ID]
            SetUpdateUserId(this.clientInFo, GetCurrentUserId());
            //客户信息[更新人员姓名]
            SetUpdateUserName(this.clientInFo, GetCurrentUserName());
            //客户信息[更新日期]
            SetUpdateTime(this.clientInFo, DateTime.Now);

            if (this.operationType == CRM.Models.DataOperationType.Create)
            {
                SetClientCreateUserId(this.clientInFo, GetCurrentUserId());
                SetClientCreateUserName(this.clientInFo, GetCurrentUserName());
                SetCreateTime(this.clientInFo, DateTime.Now);
                // Token time is set to 0 for a new client and to 1 for an update.
                SetTokenTime(this.clientInFo, 0L);
            }
            else
            {
                SetTokenTime(this.clientInFo, 1L);
            }

            // The finally block disposes this context on every exit: a normal finish, the early
            // return after a failed save, or an exception.
            CRM.Manage.DataManage.SQLiteCRMDbContext c = (CRM.Manage.DataManage.SQLiteCRMDbContext)GetCacheCRMBaseDbContext();
            try
            {
                if (this.operationType == CRM.Models.DataOperationType.Create)
                {
                    c.ClientInFoModel.Add(this.clientInFo);
                }
                else
                {
                    c.ClientInFoModel.Update(this.clientInFo);
                }

                if (SaveDbContext(c) <= 0)
                {
                    // If the save affects no rows, DialogResult stays unset and the form stays
                    // open.
                    return;
                }

                this.DialogResult = DialogResult.OK;

                if (this.vipCheck.Checked)
                {
                    // Unlike OpenTaskConfigEdit, this passes values read back from the saved
                    // entity rather than the box text and combo item.
                    TaskConfigEdit frm = new TaskConfigEdit((string)GetClientId(this.clientInFo), (string)GetClientName(this.clientInFo), (string)GetClientPersonInChargeId(this.clientInFo));
                    frm.ShowDialog();
                }

                if (this.activeCheck.Checked)
                {
                    // With the checkbox on, the parameter object is replaced and clientInFo is
                    // cleared, so the next RunEditFlow starts without the saved client.
                    this.oHISArikQY = new ClientInFoParam();
                    this.clientInFo = null;
                    this.RunEditFlow();
                }
                else
                {
                    //关闭本窗体
                    this.Close();
                }
            }
            finally
            {
                if (c != null)
                {
                    c.Dispose();
                }
            }
        }
    }
}
