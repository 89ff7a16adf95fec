/*
 * Fills this contact dialog when it loads and starts the add-contact subdialog. On load, it
 * fetches contact data for the visitor by Id1 or Cid and uses it to set the manage-contacts link
 * text and whether the link is enabled. When Tag is a RecordsSqliteFrm, it then either rebuilds
 * the two text boxes from phone data in record.htTel1 or disables input and starts CData in "load"
 * mode. AddContacts takes IP and phone details from HistoryRow or the current session row, shows
 * ContactsEditFrm, and passes the entered fields to CData in "add" mode, setting ISfSs9BECIH
 * first.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 修改客户资料主界面
    /// </summary>
    public partial class ChangeCname : Form
    {
        void ChangeCname_Load(object sender, System.EventArgs e)
        {
            linkLabel_ManageContacts.Visible = false;
            // Id1 takes precedence; the Cid lookup runs only when Id1 is null or empty.
            if (string.IsNullOrEmpty(Id1))
            {
                xc4Ss6qi4e8 = LiveReception.GetContactCidsByCid(Cid);
            }
            else
            {
                xc4Ss6qi4e8 = LiveReception.GetContactCidsByIP(Id1);
            }
            // The data is treated as an existing contact only with at least 31 entries, so index
            // 24 below is always in range; null or shorter data gives the plain manage text with
            // the link enabled.
            if (xc4Ss6qi4e8 != null && xc4Ss6qi4e8.Length >= 31)
            {
                linkLabel_ManageContacts.Text = LiveReception.EditOwnerContactsText;
                // When entry 24 matches the current uid, the link is enabled whatever the
                // permission bits are.
                if (xc4Ss6qi4e8[24] == QuanXianXuHeZhiReport.uid)
                {
                    linkLabel_ManageContacts.Enabled = true;
                }
                else
                {
                    // This requires Owner to be set and its Tag to be a PublicData, otherwise the
                    // cast throws.
                    SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)((PublicData)this.Owner.Tag).quanxianint;
                    // The link is enabled if either k2 or k26 is set; for example, a kind holding
                    // only k26 enables it.
                    if ((kind & SetOperatorFrm.operatorkind.k2) == 0 && (kind & SetOperatorFrm.operatorkind.k26) == 0)
                        linkLabel_ManageContacts.Enabled = false;
                    else
                        linkLabel_ManageContacts.Enabled = true;
                }
            }
            else
            {
                linkLabel_ManageContacts.Text = LiveReception.ManageContactsText;
                linkLabel_ManageContacts.Enabled = true;
            }

            if (this.Tag == null) return;
            if (this.Tag.GetType() != typeof(RecordsSqliteFrm)) return;
            // A length over 37 keeps Substring(1, 36) in range; for a braced 38-character GUID,
            // dateymd1 is the 36 characters inside the braces.
            if (string.IsNullOrEmpty(guid) || guid.Length <= 37) return;

            string dateymd1 = guid.Substring(1, 36);
            RecordsSqliteFrm record = (RecordsSqliteFrm)this.Tag;
            if (record.htTel1.Contains(dateymd1))
            {
                string telstrs = LiveReception.GetTelsByGuid(record.htTel1, dateymd1).ToString();
                // Empty pieces are dropped, so "123||456" yields two numbers.
                string[] telselect = telstrs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (telselect == null || telselect.Length <= 0) return;

                string newGuid = Guid.NewGuid().ToString();
                string mystrq = textBox1.Text.Trim() + "|" + textBox2.Text.Trim();
                mystrq = mystrq + "|" + newGuid;
                // Splitting on the appended GUID marker gives two parts; for boxes "Ann" and
                // "vip", the parts are "Ann|vip|" and "".
                string[] mystrqarr = mystrq.Split(new string[] { newGuid }, StringSplitOptions.None);
                if (mystrqarr.Length <= 0) return;

                StringBuilder sbhuanhang = new StringBuilder();
                int t = 0;
                foreach (string part in mystrqarr)
                {
                    // This holds whenever telselect has at least one entry, since mystrqarr has
                    // two parts; each part gets the number at its own index, and a part without a
                    // matching number is appended alone.
                    if (telselect != null && telselect.Length >= mystrqarr.Length - 1)
                    {
                        if (t >= telselect.Length)
                            sbhuanhang.Append(part);
                        else
                            sbhuanhang.Append(part + telselect[t]);
                    }
                    t++;
                }
                mystrq = sbhuanhang.ToString();
                // Continuing the trace with numbers "123" and "456", the text "Ann|vip|123456"
                // splits into "Ann", "vip" and "123456", and only the first two are used.
                string[] mystrarr = mystrq.Split('|');
                if (mystrarr == null || mystrarr.Length <= 1) return;

                textBox1.Text = mystrarr[0];
                textBox2.Text = mystrarr[1];
                OVisitorName = mystrarr[0];
                OVisitorNote = mystrarr[1];
            }
            else
            {
                // Input stays disabled while the background load runs; ISfSs9BECIH marks the mode
                // for the worker.
                textBox1.Enabled = textBox2.Enabled = linkLabel_ManageContacts.Enabled = btnOK.Enabled = false;
                ISfSs9BECIH = "load";
                // If the lookup does not return a string, the worker is not started and the
                // controls stay disabled.
                string tel1 = LiveReception.GetTelByRowid(rowid) as string;
                if (tel1 != null)
                {
                    this.UseWaitCursor = true;
                    CData.RunWorkerAsync(new string[] { dateymd1, tel1 });
                }
            }
        }

        /// <summary>
        /// 添加客户资料界面(修改客户资料)
        /// </summary>
        public void AddContacts()
        {
            // Fields start empty, so a missing row or column leaves blanks in the subdialog.
            string ip = "", IPdetail = "", cid = "", Id = "", tel = "", ipInfo = "";
            DataRow row = null;
            string[] ss = null;
            ContactsEditFrm frm = null;

            // With no HistoryRow, the session row is found in the owner's ods table by
            // currentsessionid; only this path fills ipInfo.
            if (HistoryRow == null)
            {
                row = LiveReception.GetRowByGuid(((PublicData)this.Owner.Tag).ods.Tables[0], ((PublicData)this.Owner.Tag).currentsessionid);
                if (row != null)
                {
                    ipInfo = row["ipdetail"].ToString();
                    cid = row["cid"].ToString();
                    Id = row["id"].ToString();
                    tel = row["tel1"].ToString();
                }
            }
            else
            {
                ip = HistoryRow.Row["htIP"].ToString();
                IPdetail = HistoryRow.Row["htIPDetail"].ToString();
                cid = HistoryRow.Row["cid"].ToString();
                Id = HistoryRow.Row["id"].ToString();
                tel = HistoryRow.Row["htTel1"].ToString();
            }
            if (!string.IsNullOrEmpty(ipInfo))
            {
                ss = ipInfo.Split(' ');
                if (ss.Length > 2)
                {
                    ip = ss[0].Trim();
                    IPdetail = ss[1].Trim();
                }
            }

            frm = new ContactsEditFrm();
            frm.Text = LiveReception.AddContactsTitle;
            frm.txtIP.Text = ip;
            frm.txtIPDetail.Text = IPdetail;
            frm.comboBox_operator.SelectedItem = QuanXianXuHeZhiReport.uid;
            if (frm.ShowDialog() != DialogResult.OK) return;

            try
            {
                // If the worker is busy, the entered data is discarded without a message.
                if (CData.IsBusy) return;

                string NickName = frm.txtNickname.Text;
                int sexIndex = frm.cmbSex.SelectedIndex;
                // Sex is stored as the selected index, so "-1" means nothing is selected.
                string Sex = sexIndex.ToString();
                string Url = frm.txtUrl.Text;
                string Email = frm.txtEmail.Text;
                string QQ = frm.txtQQ.Text;
                string MSN = frm.txtMSN.Text;
                string telInput = frm.txtTel.Text;
                string Mobile = frm.txtMobile.Text;
                string Company = frm.txtCompany.Text;
                string Address = frm.txtAddress.Text;
                string owner = QuanXianXuHeZhiReport.uid;
                string creator = QuanXianXuHeZhiReport.uid;
                string Memo = frm.txtMemo.Text;

                string OperatorString = "";
                // Index 0 counts as no operator and leaves the string empty; the category and
                // service-type combos below follow the same rule.
                if (frm.comboBox_operator.SelectedIndex > 0)
                {
                    OperatorString = frm.comboBox_operator.SelectedItem.ToString();
                }

                string categroyCName = "";
                if (frm.CombCategroy.SelectedIndex > 0)
                {
                    // Single quotes are doubled for the DataTable.Select filter, and the first
                    // column of the first matching row is kept.
                    DataRow[] ArrayCategroy = LiveReception.dsCategroy.Tables[0].Select("name='" + frm.CombCategroy.SelectedItem.ToString().Replace("'", "''") + "'");
                    if (ArrayCategroy.Length > 0)
                    { categroyCName = ArrayCategroy[0].ItemArray[0].ToString(); }
                }

                DateTime dttime = DateTime.MinValue;
                long t = dttime.Ticks;
                // First contact time is the tick count of DateTime.MinValue, which is "0".
                string firstContactTime = t.ToString();
                dttime = frm.dtpNextContactTime.Value;
                t = dttime.Ticks;
                string ContactTime = t.ToString();

                string feature = "";
                if (frm.cmbServiceType.SelectedIndex > 0)
                {
                    DataRow[] r = LiveReception.dsServiceType.Tables[0].Select("name='" + frm.cmbServiceType.SelectedItem.ToString().Replace("'", "''") + "'");
                    if (r.Length > 0)
                    {
                        feature = r[0].ItemArray[0].ToString();
                    }
                }

                string newIp = frm.txtIP.Text;
                string newIPdetail = frm.txtIPDetail.Text;
                string reserved = "";
                string Info1 = frm.txtInfo1.Text;
                string Info2 = frm.txtInfo2.Text;

                ISfSs9BECIH = "add";
                // Arguments are positional, so their order must match what the worker reads; tel
                // is the session or history phone, and telInput is the phone typed in the form.
                CData.RunWorkerAsync(new object[] { tel, NickName, Sex, Url, QQ, MSN, telInput, Mobile, Company, Address, owner, creator, Memo,
                    cid, Id, OperatorString, Email, categroyCName, firstContactTime, ContactTime, feature, newIp, newIPdetail, reserved, Info1, Info2 });
            }
            catch (System.Exception er)
            {
                // Any exception raised while collecting fields or starting the worker is shown in
                // full in a message box.
                MessageBox.Show("" + er.ToString());
            }
        }
    }
}
