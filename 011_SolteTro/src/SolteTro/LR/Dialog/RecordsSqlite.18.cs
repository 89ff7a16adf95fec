/*
 * Lets the user start a remote load of records and add a contact, both through one asynchronous
 * runner, nGjq4ipht6G, and shows the selected record's client details. Both starters return at
 * once while nGjq4ipht6G is busy. Otherwise each one disables the contact controls, resets the
 * progress display, sets the shared mode string c2pqHWtxxQF and passes its arguments as an object
 * array. ShowCurrentRecordInfo and AddContacts both read the current row of w5Gq4Njmtv5 as a
 * DataRowView.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.Drawing;
using mshtml;
using System.Speech.Synthesis;
using System.Speech;
using ZkFocusLibary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Management;
using System.Xml.Serialization;
using Leshan.DDS.DAL.Unisoar.Server.Application.Response;
using DotNet.WinForms;
using System.Linq;
using Microsoft.Reporting.WinForms;
using C1.Win.C1FlexGrid;
using System.Security.Cryptography;
using Newtonsoft.Json;
using LiveSDk;
using SolteTro.LR.Business;
using WebServiceApi;
using Microsoft.VisualBasic;
using AxWMPLib;
using Microsoft.VisualBasic.Devices;
using SolteTro.LR.Dialog;
using Helper;
using DotNet.CustomControl;
using CRM.Manage.UC;
using Winista.Text.HtmlParser.Filters;
using Winista.Text.HtmlParser.Tags;
using Winista.Text.HtmlParser.Lex;
using Winista.Text.HtmlParser.Tags.Scanners;
using Winista.Text.HtmlParser.Util;
using SolteTro.LR.FOMRS;
using CRM.Model;
using System.Resources;
using System.Data.SQLite;

#pragma warning disable 618
namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : System.Windows.Forms.Form
	{
		public void RemoteLoadDatas()
		{
			if (  this.nGjq4ipht6G.IsBusy)
				return ;
			// An empty result falls back to DateTime.MinValue.Ticks, whose string is "0". The load
			// then sends "0" rather than an empty value.
			this.vwyqHDucjxs = GetLocalLastTicks();
			if (  (this.vwyqHDucjxs == ""))
				this.vwyqHDucjxs = DateTime.MinValue.Ticks.ToString();

			// The chained assignment sets all five Enabled flags to false in one statement.
			this.tbbq4riTOlf.groupBoxBaseInfo.Enabled =
				this.tbbq4riTOlf.linkLabel_AddContacts.Enabled =
				this.tbbq4riTOlf.linkLabel_EditContacts.Enabled =
				this.tbbq4riTOlf.linkLabel_DeleteContacts.Enabled =
				this.tbbq4riTOlf.linkLabel_ManageContacts.Enabled = false;

			this.LlmqJ2NDY4h();
			this.dUoq4PC1P4Z.Value = 0;
			this.dUoq4PC1P4Z.Visible = true;
			this.ORwq47n1pKk.Enabled = true;
			this.Fovq4xlpdJV.Text = "Loading...";
			// The mode string is set before the run starts. RemoteLoadDatas sets "load" here, and
			// AddContacts sets "addcontacts" for the same runner.
			this.c2pqHWtxxQF = "load";
			this.UseWaitCursor=true;
            // The argument is a two-element array: the site id first, then the tick string.
            this.nGjq4ipht6G.RunWorkerAsync(new object[] { PublicData.siteid, this.vwyqHDucjxs});
		}

		private void ShowCurrentRecordInfo()
		{
			object current = this.w5Gq4Njmtv5.Current;
			// With no current row, the selected tab's text turns gray and the detail view keeps
			// its previous contents.
			if(  (current == null))
			{
				this.LwPq4eRhYaH.SelectedTab.ForeColor = SystemColors.GrayText;
				return;
			}
			this.LwPq4eRhYaH.SelectedTab.ForeColor = SystemColors.ControlText;

			System.Data.DataRowView row = (System.Data.DataRowView) current;
			
			try
			{
				// The view is made read-only before any field is read. If a column lookup throws,
				// the view stays read-only and only the message box reports the error.
				this.RKQqhgB9nWX.IsReadOnly = true;
				string clientId = row["c_id"].ToString();
				string phone = row["c_phone"].ToString();
				string mobile = row["c_mobile"].ToString();
				string address = row["c_address"].ToString();
				string email = row["c_email"].ToString();
				string qq = row["c_QQold"].ToString();
				string company = row["c_company"].ToString();

				CRM.ClientInFoParam clientInfo = new CRM.ClientInFoParam();
				clientInfo.CId = clientId;
				// CName and Memo are always blank here, because no name or memo column is read
				// from the row.
				clientInfo.CName = "";
				clientInfo.PhoneNum = phone;
				clientInfo.FullAddress = address;
				clientInfo.QQNum = qq;
				clientInfo.EMail = email;
				clientInfo.MobileNum = mobile;
				clientInfo.CompanyName = company;
				clientInfo.Memo = "";

				this.RKQqhgB9nWX.CurrentClientInFoParam = clientInfo;
				this.RKQqhgB9nWX.DisableControlAuthorization();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(string.Concat("Error: ", ex.ToString()));
			}
		}

		public void AddContacts()
		{
			string ip = "";
			string ipDetail = "";
			// The IP fields are pre-filled from the current row when one exists. With no row, the
			// dialog opens with empty IP fields.
			object current = this.w5Gq4Njmtv5.Current;
			if (current != null)
			{
				System.Data.DataRowView row = (System.Data.DataRowView) current;
				ip = row["c_ip"].ToString();
				ipDetail = row["c_address"].ToString();
			}

			Frm_MyContactsEdit form = new Frm_MyContactsEdit();
			form.txtIP.Text = ip;
			form.txtIPDetail.Text = ipDetail;
			form.comboBox_operator.SelectedValue = PublicData.CurrentUser.UserId;
			// If the dialog is not confirmed with OK, nothing is collected or sent.
			if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;

			try
			{
				// This busy check comes after the dialog closes, so input confirmed while a run is
				// in progress is silently dropped.
				if (this.nGjq4ipht6G.IsBusy)
					return;

				string cid = this.tbbq4riTOlf.txtCid.Text;
				string nickname = form.txtNickname.Text;
				// Sex is sent as the combo index, not its text. With nothing selected, the index
				// is -1, so "-1" is sent.
				string sex = form.cmbSex.SelectedIndex.ToString();
				string url = form.txtUrl.Text;
				string email = form.txtEmail.Text;
				string qq = form.txtQQ.Text;
				string msn = form.txtMSN.Text;
				string tel = form.txtTel.Text;
				string mobile = form.txtMobile.Text;
				string company = form.txtCompany.Text;
				string address = form.txtAddress.Text;
				string creatorId = (string)PublicData.CurrentUser.UserId;
				string updaterId = (string)PublicData.CurrentUser.UserId;
				string memo = form.txtMemo.Text;
				string memberName = this.tbbq4riTOlf.txtMembername.Text;

				string recordId = "";
				if (current != null)
				{
					System.Data.DataRowView row = (System.Data.DataRowView) current;
					recordId = row["c_recordid"].ToString();
				}

				string operatorId = "";
				// Index 0 counts as no selection, and operatorId stays empty.
				if (form.comboBox_operator.SelectedIndex > 0)
					operatorId = form.comboBox_operator.SelectedValue.ToString();

				string categoryId = "0";
				if (form.CombCategroy.SelectedIndex > 0)
				{
					// The filter is built as, for example, ID='5'. The first column of the first
					// matching row becomes the id, and "0" is kept when index 0 is chosen or
					// nothing matches.
					System.Data.DataRow[] categoryRows = PublicData.GetContactCategories().Select("ID='" + form.CombCategroy.SelectedValue.ToString() + "'");
					if (categoryRows.Length > 0)
						categoryId = categoryRows[0].ItemArray[0].ToString();
				}

				// The last-contact value is always DateTime.MinValue.Ticks, so it is sent as "0".
				// Only the next-contact value comes from the date picker.
				DateTime contactTime = DateTime.MinValue;
				long contactTicks = contactTime.Ticks;
				string lastContactTicks = contactTicks.ToString();
				contactTime = form.dtpNextContactTime.Value;
				contactTicks = contactTime.Ticks;
				string nextContactTicks = contactTicks.ToString();

				string serviceTypeId = "0";
				if (form.cmbServiceType.SelectedIndex > 0)
				{
					System.Data.DataRow[] serviceRows = PublicData.GetServiceTypes().Select("ID='" + form.cmbServiceType.SelectedValue.ToString() + "'");
					if (serviceRows.Length > 0)
						serviceTypeId = serviceRows[0].ItemArray[0].ToString();
				}

				string contactIp = form.txtIP.Text;
				string contactIpDetail = form.txtIPDetail.Text;
				string reserved = "";
				string info1 = form.txtInfo1.Text;
				string info2 = form.txtInfo2.Text;

				// Unlike the load, this also disables tabControl1.
				this.tbbq4riTOlf.tabControl1.Enabled =
					this.tbbq4riTOlf.groupBoxBaseInfo.Enabled =
					this.tbbq4riTOlf.linkLabel_AddContacts.Enabled =
					this.tbbq4riTOlf.linkLabel_EditContacts.Enabled =
					this.tbbq4riTOlf.linkLabel_DeleteContacts.Enabled =
					this.tbbq4riTOlf.linkLabel_ManageContacts.Enabled = false;

				this.LlmqJ2NDY4h();
				this.dUoq4PC1P4Z.Value = 0;
				this.dUoq4PC1P4Z.Visible = true;
				this.ORwq47n1pKk.Enabled = true;
				this.Fovq4xlpdJV.Text = "Saving...";
				this.c2pqHWtxxQF = "addcontacts";
				this.UseWaitCursor = true;
				// The array has 26 values in a fixed order, with email at position 16, after
				// operatorId and not beside qq. Any reader of this argument depends on that order,
				// so the positions must not shift.
				this.nGjq4ipht6G.RunWorkerAsync(new object[] {
					cid, nickname, sex, url, qq, msn, tel, mobile, company, address,
					creatorId, updaterId, memo, memberName, recordId, operatorId, email, categoryId,
					lastContactTicks, nextContactTicks, serviceTypeId, contactIp, contactIpDetail, reserved, info1, info2 });
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(string.Concat("Error: ", ex.ToString()));
			}
		}
	}
}
#pragma warning restore 618
