/*
 * Loads a stored contact row, fills a ContactsEditFrm with it, and on OK packs the edited values
 * into a 27-element object array that starts the CData background worker. Category and service
 * values are stored as ids and shown as names, so they are looked up in the ST tables both ways,
 * with "管理员" mapped to blank text when loading and used as the fallback when saving. Closing asks
 * the worker to cancel and waits for it before the form closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.Dialog
{
    public partial class ChangeCname : Form
    {
        /// <summary>
        /// 修改联系人
        /// </summary>
        public void EditContacts()
        {
            ContactsEditFrm edit;
            // Id1 takes precedence: when it is set the row is looked up by customer_id, otherwise
            // by if_id using Cid.
            if (!string.IsNullOrEmpty(Id1))
            {
                //修改用户
                arr = ClientNetFacade.GetRowInfo("customer_id", Id1);
            }
            else
            {
                arr = ClientNetFacade.GetRowInfo("if_id", Cid);
            }
            // Indexes up to 30 are read below, so a missing row or one with fewer than 31 entries
            // returns without showing the editor.
            if (arr != null && arr.Length >= 31)
            {
                edit = new ContactsEditFrm();
            }
            else
            {
                return;
            }
            edit.Text = "修改联系人";
            edit.txtNickname.Text = arr[2];
            string[] ss = { "", "男", "女" };
            // A result of -1 selects the blank entry; any other result indexes ss directly, so it
            // must be 0, 1 or 2.
            edit.cmbSex.Text = ss[Generic.InStr(arr[3]) == -1 ? 0 : Generic.InStr(arr[3])];
            edit.txtUrl.Text = arr[4];
            edit.txtEmail.Text = arr[5];
            edit.txtQQ.Text = arr[6];
            edit.txtMSN.Text = arr[7];
            edit.txtTel.Text = arr[9];
            edit.txtMobile.Text = arr[10];
            edit.txtCompany.Text = arr[11];
            edit.txtAddress.Text = arr[12];
            edit.txtMemo.Text = arr[17];
            edit.comboBox_operator.Text = arr[24];
            // When no category row matches the stored id, the combo text is left as the form set
            // it.
            if (!(arr[25] == "管理员"))
            {
                DataRow[] categroyRows = ST.GetCategoryTable().Select("if_id='" + arr[25] + "'");
                if (categroyRows.Length > 0)
                {
                    edit.CombCategroy.Text = categroyRows[0].ItemArray[1].ToString();
                }
            }
            else
            {
                edit.CombCategroy.Text = "";
            }
            if (!(arr[28] == "管理员"))
            {
                DataRow[] serviceRows = ST.GetServiceTable().Select("if_id='" + arr[28] + "'");
                if (serviceRows.Length > 0)
                {
                    edit.cmbServiceType.Text = serviceRows[0].ItemArray[1].ToString();
                }
            }
            else
            {
                edit.cmbServiceType.Text = "";
            }
            edit.txtIP.Text = arr[29];
            edit.txtIPDetail.Text = arr[30];
            edit.txtInfo1.Text = arr[22];
            edit.txtInfo2.Text = arr[23];

            // Only OK saves; any other result discards the edits.
            if (edit.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // If the worker is already running, the edits are dropped without a message.
                    if (!CData.IsBusy)
                    {
                        //客户
                        string id = arr[0];
                        string uName = arr[1];
                        string nickname = edit.txtNickname.Text;
                        // Sex is saved as the combo index, matching the ss order used when loading
                        // (0 blank, 1 and 2 the two options), or -1 with nothing selected.
                        string sex = edit.cmbSex.SelectedIndex.ToString();
                        string url = edit.txtUrl.Text;
                        string emial = edit.txtEmail.Text;
                        string qq = edit.txtQQ.Text;
                        string msn = edit.txtMSN.Text;
                        string tel = edit.txtTel.Text;
                        string mobile = edit.txtMobile.Text;
                        string company = edit.txtCompany.Text;
                        string address = edit.txtAddress.Text;
                        string type = arr[13];
                        // The contact time is the current local time formatted with the current
                        // culture.
                        string contactime = DateTime.Now.ToString();
                        string keyword = edit.txtMemo.Text;
                        string strIntroducer = "", customer = "";
                        // Introducer and customer come from the current session row and stay empty
                        // when no such row exists.
                        DataRow sessionRow = PublicData.Instance.ods.Tables[0].Rows.Find(PublicData.Instance.currentsessionid);
                        if (sessionRow != null)
                        {
                            strIntroducer = sessionRow["SESSION_FIELD_1"].ToString();
                            customer = sessionRow["SESSION_FIELD_2"].ToString();
                        }
                        string operatorName = "";
                        // Index 0 counts as no operator, leaving an empty name.
                        if (edit.comboBox_operator.SelectedIndex > 0)
                        {
                            operatorName = edit.comboBox_operator.SelectedItem.ToString();
                        }
                        //客户类型没选择
                        string categroy = "管理员";
                        // This reverses the load mapping: the chosen name is looked up to its id
                        // in column 0, and "管理员" stays when index 0 is chosen or no row matches.
                        if (edit.CombCategroy.SelectedIndex > 0)
                        {
                            DataRow[] array = ST.GetCategoryTable().Select("if_name='" + edit.CombCategroy.SelectedItem.ToString() + "'");
                            if (array.Length > 0)
                            {
                                categroy = array[0].ItemArray[0].ToString();
                            }
                        }
                        // The last contact time is always saved as the ticks of DateTime.MinValue,
                        // which is "0".
                        string strLastContactTime = DateTime.MinValue.Ticks.ToString();
                        //判断是否下次联系
                        DateTime nextConTime = DateTime.MinValue;
                        if (edit.checkBox_NextTime.Checked)
                        {
                            nextConTime = edit.dtpNextContactTime.Value;
                        }
                        // With the box unchecked, the next contact time is also "0" ticks.
                        string strNextContactTime = nextConTime.Ticks.ToString();
                        //客户属性没选
                        string service = "管理员";
                        if (edit.cmbServiceType.SelectedIndex > 0)
                        {
                            DataRow[] grade = ST.GetServiceTable().Select("if_name='" + edit.cmbServiceType.SelectedItem.ToString() + "'");
                            if (grade.Length > 0)
                            {
                                service = grade[0].ItemArray[0].ToString();
                            }
                        }
                        string if_ip = edit.txtIP.Text;
                        string sip_number_detail = edit.txtIPDetail.Text;
                        string pw = "";
                        string info1 = edit.txtInfo1.Text;
                        string info2 = edit.txtInfo2.Text;
                        msg = "修改联系人";
                        // The values are positional: id sits at index 24, after pw, not at the
                        // start.
                        object[] value = { uName, nickname, sex, url, qq, msn, tel, mobile, company, address, type, contactime,
                        keyword, strIntroducer, customer, operatorName, emial, categroy, strLastContactTime, strNextContactTime,
                        service, if_ip, sip_number_detail, pw, id, info1, info2 };
                        CData.RunWorkerAsync(value);
                    }
                }
                catch (Exception ex)
                {
                    // Only failures while gathering values or starting the worker are caught here,
                    // and the full exception text is shown.
                    MessageBox.Show("修改客户资料时发生异常信息:\r\n" + ex.ToString());
                }
            }
        }
        #region 异步修改
        /// <summary>
        /// 关闭窗体,等待后台修改结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // CancelAsync only requests a stop, so the loop below still has to wait.
            if (CData.IsBusy)
            {
                CData.CancelAsync();
            }
            while (CData.IsBusy)
            {
                // Pumping messages keeps the UI responsive and lets the worker's completion be
                // processed so IsBusy can turn false; the loop spins until then.
                Application.DoEvents();
            }
            this.Close();
        }
        /// <summary>
        /// 释放  
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // form releases its own resources.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
