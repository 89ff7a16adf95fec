/*
 * Turns user actions on the main form into HttpRequestPM requests and adds them to TaskList
 * instead of sending them here. EditContacts prefills a Frm_MyContactsEdit dialog from the text
 * fields of Wyu6vjU8x7L and shows it. Only when the user confirms does it build a positional
 * "save_contact" payload. DeleteContacts queues "delete_contact" for the contact id on screen, and
 * ReLoadHistory queues "get_history" for a time range once a current operator row is found.
 * SettingCname and SettingColorsname just replay clicks on existing controls, so their Click
 * handlers do the work.
 */
using System;
using System.Data;
using System.Media;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Windows.Forms;
using Microsoft.Win32;


using C1.Win.C1FlexGrid;
using mshtml;
using AxWMPLib;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
   public partial  class MainForm2 : System.Windows.Forms.Form
	{
        #region [更新我的联系人 --- 2014-8-16]
        /// <summary>
        /// 更新我的联系人 --- 2014-8-16
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EditContacts()
        {
            // The dialog starts from the values currently shown in Wyu6vjU8x7L, so the user edits
            // the existing record rather than an empty one.
            Frm_MyContactsEdit frm_MyContactsEdit = new Frm_MyContactsEdit();
            frm_MyContactsEdit.Text = Application.ProductName;
            frm_MyContactsEdit.txtAddress.Text = Wyu6vjU8x7L.txtAddress.Text;
            frm_MyContactsEdit.txtCompany.Text = Wyu6vjU8x7L.txtCompany.Text;
            frm_MyContactsEdit.txtEmail.Text = Wyu6vjU8x7L.txtEmail.Text;
            frm_MyContactsEdit.txtInfo1.Text = Wyu6vjU8x7L.txtInfo1.Text;
            frm_MyContactsEdit.txtInfo2.Text = Wyu6vjU8x7L.txtInfo2.Text;
            frm_MyContactsEdit.txtIP.Text = Wyu6vjU8x7L.txtIP.Text;
            frm_MyContactsEdit.txtIPDetail.Text = Wyu6vjU8x7L.txtIPDetail.Text;
            frm_MyContactsEdit.txtMobile.Text = Wyu6vjU8x7L.txtMobile.Text;
            frm_MyContactsEdit.txtMSN.Text = Wyu6vjU8x7L.txtMSN.Text;
            frm_MyContactsEdit.txtNickname.Text = Wyu6vjU8x7L.txtNickname.Text;
            frm_MyContactsEdit.txtQQ.Text = Wyu6vjU8x7L.txtQQ.Text;
            frm_MyContactsEdit.txtTel.Text = Wyu6vjU8x7L.txtTel.Text;
            frm_MyContactsEdit.txtUrl.Text = Wyu6vjU8x7L.txtUrl.Text;
            // The combo boxes are filled by display text, not by index, so the values read back
            // later depend on that text matching one of their items.
            frm_MyContactsEdit.comboBox_operator.Text = Wyu6vjU8x7L.txtOname.Text;
            frm_MyContactsEdit.cmbSex.Text = Wyu6vjU8x7L.txtSex.Text;
            frm_MyContactsEdit.cmbServiceType.Text = Wyu6vjU8x7L.txtServiceType.Text;
            frm_MyContactsEdit.CombCategroy.Text = Wyu6vjU8x7L.txtLevel.Text;
            frm_MyContactsEdit.txtMemo.Text = Wyu6vjU8x7L.txtMemo.Text;

            // With no next-contact time, the checkbox starts unticked and the picker shows the
            // current moment; this branch leaves the picker's Enabled state as it is.
            if (string.IsNullOrEmpty(Wyu6vjU8x7L.dtpNextContactTime.Text))
            {
                frm_MyContactsEdit.checkBox_NextTime.Checked = false;
                frm_MyContactsEdit.dtpNextContactTime.Value = DateTime.Now;
            }
            else
            {
                // This parse runs before the try block begins, so text that Convert.ToDateTime
                // cannot read throws out of EditContacts.
                DateTime value = Convert.ToDateTime(Wyu6vjU8x7L.dtpNextContactTime.Text);

                // Compare returns 0 only when the parsed time equals DateTime.Now to the tick. Any
                // other stored time, past or future, ticks the checkbox and puts that time into
                // the enabled picker.
                if (DateTime.Compare(value, DateTime.Now) == 0)
                {
                    frm_MyContactsEdit.checkBox_NextTime.Checked = false;
                    frm_MyContactsEdit.dtpNextContactTime.Enabled = false;
                    frm_MyContactsEdit.dtpNextContactTime.Value = DateTime.Now;
                }
                else
                {
                    frm_MyContactsEdit.checkBox_NextTime.Checked = true;
                    frm_MyContactsEdit.dtpNextContactTime.Enabled = true;
                    frm_MyContactsEdit.dtpNextContactTime.Value = value;
                }
            }

            // Cancelling the dialog ends the method, with no request queued and the link labels
            // left as they were.
            if (frm_MyContactsEdit.ShowDialog() == DialogResult.OK)
            {
                // The chained assignment evaluates to false at each level, so one statement
                // disables the add, edit and delete links together.
                Wyu6vjU8x7L.linkLabel_AddContacts.Enabled = (Wyu6vjU8x7L.linkLabel_EditContacts.Enabled = (Wyu6vjU8x7L.linkLabel_DeleteContacts.Enabled = false));
                try
                {
                    // While dKI6i3l4vSC reports IsBusy, the method returns without queuing the
                    // save.
                    if (this.dKI6i3l4vSC.IsBusy)
                    {
                        return;
                    }

                    // The record identifiers come from the main form, not the dialog, so editing
                    // cannot change which contact is saved.
                    string contactId = Wyu6vjU8x7L.txtContactid.Text;
                    string cid = Wyu6vjU8x7L.txtCid.Text;
                    string nickname = frm_MyContactsEdit.txtNickname.Text;
                    // Sex is sent as the selected index in text form: the second item gives "1",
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
                    // Creation and update time are both today's date, with no time part, in the
                    // current culture's short date format.
                    string createTime = DateTime.Today.ToShortDateString();
                    string updateTime = DateTime.Today.ToShortDateString();
                    string memo = frm_MyContactsEdit.txtMemo.Text;
                    string memberName = Wyu6vjU8x7L.txtMembername.Text;

                    string ocode = "";
                    // Rows.Find needs a primary key on the operators table. If the session id has
                    // no row, ocode stays empty.
                    DataRow dataRow = Program.publicdata.ods.Tables["operators"].Rows.Find(Program.publicdata.currentsessionid);
                    if (dataRow != null)
                    {
                        ocode = dataRow["ocode"].ToString();
                    }

                    string operatorName = "";
                    // Index 0 counts as no operator, so only a later entry sends its
                    // SelectedValue.
                    if (frm_MyContactsEdit.comboBox_operator.SelectedIndex > 0)
                    {
                        operatorName = frm_MyContactsEdit.comboBox_operator.SelectedValue.ToString();
                    }

                    DataRow[] rows;
                    string category = "0";
                    // Category defaults to "0". Otherwise the selected value is quoted into a
                    // DataTable filter, and the first column of the first matching row is sent.
                    if (frm_MyContactsEdit.CombCategroy.SelectedIndex > 0)
                    {
                        rows = PublicData.ContactCategories.Select("id='" + frm_MyContactsEdit.CombCategroy.SelectedValue.ToString() + "'");
                        if (rows.Length > 0)
                        {
                            category = rows[0].ItemArray[0].ToString();
                        }
                    }

                    // DateTime.MinValue has 0 ticks, so lastseconds is "0" when there is no
                    // last-contact text. Otherwise it holds the parsed time's tick count.
                    DateTime lasttime = DateTime.MinValue;
                    string lastseconds = lasttime.Ticks.ToString();
                    if (!string.IsNullOrEmpty(Wyu6vjU8x7L.dtpLastContactTime.Text))
                    {
                        lasttime = Convert.ToDateTime(Wyu6vjU8x7L.dtpLastContactTime.Text);
                        lastseconds = lasttime.Ticks.ToString();
                    }

                    long ticks = 0;
                    DateTime tduptime;
                    // An unticked checkbox leaves ticks at 0, so upseconds is "0". Only the ticked
                    // case sends the picker's ticks.
                    if (frm_MyContactsEdit.checkBox_NextTime.Checked == true)
                    {
                        tduptime = frm_MyContactsEdit.dtpNextContactTime.Value;
                        ticks = tduptime.Ticks;
                    }
                    else
                    {
                        tduptime = DateTime.MinValue;
                    }
                    string upseconds = ticks.ToString();

                    string serviceType = "0";
                    // Uses the same lookup as category: "0" unless a non-first service type
                    // matches a row in ServiceTypes.
                    if (frm_MyContactsEdit.cmbServiceType.SelectedIndex > 0)
                    {
                        rows = PublicData.ServiceTypes.Select("id='" + frm_MyContactsEdit.cmbServiceType.SelectedValue.ToString() + "'");
                        if (rows.Length > 0)
                        {
                            serviceType = rows[0].ItemArray[0].ToString();
                        }
                    }

                    string ip = frm_MyContactsEdit.txtIP.Text;
                    string ipDetail = frm_MyContactsEdit.txtIPDetail.Text;
                    string info1 = frm_MyContactsEdit.txtInfo1.Text;
                    string info2 = frm_MyContactsEdit.txtInfo2.Text;

                    HttpRequestPM tPM = new HttpRequestPM();
                    tPM.cmd = "save_contact";
                    tPM.sid = Program.publicdata.currentsessionid;
                    // The 27 entries are read by position. cid is at index 0, index 23 is an empty
                    // string, contactId is at index 24, and info1 and info2 close the array.
                    tPM.otherdata = new string[]
                    {
                        cid, nickname, sex, url, qq, msn, tel, mobile, company, address,
                        createTime, updateTime, memo, memberName, ocode, operatorName, email,
                        category, lastseconds, upseconds, serviceType, ip, ipDetail, "",
                        contactId, info1, info2
                    };
                    // The request is added only when TaskList does not already report holding an
                    // equal one.
                    if (!this.TaskList.Contains(tPM))
                    {
                        this.TaskList.Add(tPM);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building or queuing the request is shown in full in a
                    // message box.
                    MessageBox.Show("在加载历史联系人时出现错误！" + ex.ToString());
                }
            }
        }
        #endregion // --- 更新我的联系人
        #region [--------- 2014-8-21 删除用户联系人 SC_DeleteContacts
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteContacts()
        {
            // The three contact links are disabled before the delete request is built, as in
            // EditContacts.
            Wyu6vjU8x7L.linkLabel_AddContacts.Enabled = (Wyu6vjU8x7L.linkLabel_EditContacts.Enabled = (Wyu6vjU8x7L.linkLabel_DeleteContacts.Enabled = false));
            try
            {
                string cid = Wyu6vjU8x7L.txtContactid.Text;
                HttpRequestPM httpRequestPM = new HttpRequestPM();
                {
                    httpRequestPM.cmd = "delete_contact";
                    httpRequestPM.sid = Program.publicdata.currentsessionid;
                    // Here otherdata is the contact id as one plain string, not a string array.
                    httpRequestPM.otherdata = cid;
                    if (!this.TaskList.Contains(httpRequestPM))
                    {
                        this.TaskList.Add(httpRequestPM);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("在加载历史联系人时出现错误！" + ex.ToString());
            }
        }
        #endregion

        #region --- [ YH_LiveRestore_UI 界面上的一些动作 ] ---

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettingCname()
        {
            // Raising wDB6iQIHSPU's click runs whatever handler is attached to it, just as a user
            // click would.
            this.wDB6iQIHSPU.PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SettingColorsname()
        {
            // Works the same way as SettingCname, but replays the click of VcI6vMJHxmx.
            this.VcI6vMJHxmx.PerformClick();
        }
        #endregion

        #region [--------- 2014-4-16 调入聊天历史记录信息
        /// <summary>
        /// 调入聊天历史记录信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReLoadHistory(DateTime time0, DateTime time1, int type)
        {
            DataRow dataRow = null;
            // The operator lookup happens only when zi06iilCEiN's current Row is at or past its
            // fixed rows and a session id exists.
            if (zi06iilCEiN.Row >= zi06iilCEiN.Rows.Fixed && Program.publicdata.currentsessionid != null)
            {
                // 获得用户信息
                dataRow = Program.publicdata.ods.Tables["operators"].Rows.Find(Program.publicdata.currentsessionid);
            }
            if (dataRow == null)
            {
                // Without an operator row, a localized status message is shown and no request is
                // queued.
                this.ShowStatus(Lang.G("GPS_ServicePause"));
                return;
            }

            this.ShowStatus("Wait GetHistory!");
            HttpRequestPM httpRequestPM = new HttpRequestPM();
            httpRequestPM.cmd = "get_history";
            httpRequestPM.sid = Program.publicdata.currentsessionid;
            // Both bounds use a 24-hour format with seconds, so 3:05 PM becomes 15:05:00. The type
            // is sent as its decimal text.
            httpRequestPM.otherdata = new string[]
            {
                time0.ToString("yyyy-MM-dd HH:mm:ss"),
                time1.ToString("yyyy-MM-dd HH:mm:ss"),
                type.ToString()
            };
            if (!this.TaskList.Contains(httpRequestPM))
                this.TaskList.Add(httpRequestPM);
        }
        #endregion // --- 调入聊天历史记录信息
    }
}
