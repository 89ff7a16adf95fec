/*
 * Creates a phone contact for the current session and queues it as a "phone_add" request. The
 * current session's row supplies the starting IP values for the edit dialog, and also the visitor
 * fields that go into the request. The user's dialog input is then packed, with category and
 * service names turned into their table IDs, into a positional string array on an HttpRequestPM.
 * The request is added to TaskList, and any exception is logged instead of being thrown.
 */
using NPOI.SS.UserModel;
using System;
using System.Windows.Forms;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Security.Cryptography;
using NPOI.HSSF.UserModel;
using System.Data.SQLite;
using Microsoft.Reporting.WinForms;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    public partial class MainForm2:Form
    {
        #region ListView Event---------------------
        /// <summary>
        /// 添加新的一行电话记录
        /// </summary>
        public void AddContacts()
        {
            string ip = "";
            string ipDetail = "";
            // dr can be null when the session has no record; every later read of dr is guarded,
            // and the visitor fields then stay empty.
            DataRow dr = PublicData.Instance.ods.FindSessionRecord(PublicData.Instance.currentsessionid);//得到当前坐席所在的记录
            string vInitTel = dr == null ? "" : dr["WorkerNo"].ToString();
            if (!string.IsNullOrEmpty(vInitTel))
            {
                // Example: WorkerNo "a b c" splits into three parts, giving ip "a" and ipDetail
                // "b". "a b" has only two parts, so both values stay empty. Consecutive spaces
                // produce empty parts.
                string[] arr = vInitTel.Split(new char[] { ' ' });
                if (arr.Length > 2)
                {
                    ip = arr[0].Trim();
                    ipDetail = arr[1].Trim();
                }
            }
            Frm_MyContactsEdit newContact = new Frm_MyContactsEdit();
            newContact.Text = Application.ProductName;
            newContact.txtIP.Text = ip;
            newContact.txtIPDetail.Text = ipDetail;
            newContact.comboBox_operator.Text = PublicData.currentusername;
            DialogResult result = newContact.ShowDialog();
            // Cancelling the dialog leaves everything unchanged: the link labels stay enabled and
            // no request is queued.
            if (result != DialogResult.OK)
            {
                return;
            }
            Wyu6vjU8x7L.linkLabel_DeleteContacts.Enabled = false;
            Wyu6vjU8x7L.linkLabel_EditContacts.Enabled = false;
            Wyu6vjU8x7L.linkLabel_AddContacts.Enabled = false;
            try
            {
                // This check comes after the three link labels are disabled, so returning here
                // leaves them disabled.
                if (dKI6i3l4vSC.IsBusy)
                {
                    return;
                }

                string cnickname = newContact.txtNickname.Text;
                string csex = newContact.cmbSex.SelectedIndex.ToString();
                string cwebsite = newContact.txtUrl.Text;
                string cemail = newContact.txtEmail.Text;
                string cqq = newContact.txtQQ.Text;
                string cmsn = newContact.txtMSN.Text;
                string ctel = newContact.txtTel.Text;
                string cmobile = newContact.txtMobile.Text;
                string ccompany = newContact.txtCompany.Text;
                string caddress = newContact.txtAddress.Text;
                string ccreator = PublicData.currentusername;
                string cmodifier = PublicData.currentusername;
                string cremark = newContact.txtMemo.Text;
                string visitorName = "";
                string visitorTel = "";
                string IDplus = "";
                if (dr != null)
                {
                    visitorName = dr["VisitorName"].ToString();
                    visitorTel = dr["VisitorTel"].ToString();
                    IDplus = dr["VisitorID"].ToString();
                }
                string coperator = "";
                // Index 0 is treated as no selection, so coperator stays empty.
                if (newContact.comboBox_operator.SelectedIndex > 0)
                {
                    coperator = newContact.comboBox_operator.SelectedItem.ToString();
                }
                string cclassification = "0";
                // Index 0 gives category "0". Any other index looks up the row whose Name matches
                // the selected text and uses its first column. If no row matches, the value stays
                // "0".
                if (newContact.CombCategroy.SelectedIndex > 0)
                {
                    DataRow[] rows = PublicData.CategoryTable.Select("Name = '" + newContact.CombCategroy.SelectedItem.ToString() + "'");
                    if (rows.Length > 0)
                    {
                        cclassification = rows[0].ItemArray[0].ToString();
                    }
                }
                DateTime cnext = DateTime.MinValue;
                // clastTicks is always the ticks of DateTime.MinValue, which is "0". Only the
                // next-contact time comes from the dialog.
                string clastTicks = cnext.Ticks.ToString();
                cnext = newContact.dtpNextContactTime.Value;
                string cnextTicks = cnext.Ticks.ToString();
                string cservice = "0";
                // Works like the category lookup, with "0" meaning no service type.
                if (newContact.cmbServiceType.SelectedIndex > 0)
                {
                    DataRow[] rows = PublicData.ServiceTypeTable.Select("Name = '" + newContact.cmbServiceType.SelectedItem.ToString() + "'");
                    if (rows.Length > 0)
                    {
                        cservice = rows[0].ItemArray[0].ToString();
                    }
                }
                string wip = newContact.txtIP.Text;
                string wipDetail = newContact.txtIPDetail.Text;
                string creserved = "";
                string info1 = newContact.txtInfo1.Text;
                string info2 = newContact.txtInfo2.Text;

                HttpRequestPM httpRequestPM = new HttpRequestPM();
                httpRequestPM.cmd = "phone_add";
                httpRequestPM.sid = PublicData.Instance.currentsessionid;
                // otherdata is positional, so inserting, removing or reordering an entry shifts
                // every later value into a different slot.
                httpRequestPM.otherdata = new string[] { IDplus, cnickname, csex, cwebsite, cqq, cmsn, ctel, cmobile, ccompany,
               caddress, ccreator, cmodifier, cremark, visitorName, visitorTel, coperator, cemail, cclassification, clastTicks, cnextTicks, cservice, wip, wipDetail, creserved, info1, info2 };

                // The request is added only when TaskList does not already contain it, as judged
                // by Contains.
                if (!TaskList.Contains(httpRequestPM))
                {
                    TaskList.Add(httpRequestPM);
                }
            }
            catch (System.Exception e1)
            {
                Log.Error("联系人添加失败！可能原因：" + e1.ToString());
            }
        }
        #endregion
    }
}
