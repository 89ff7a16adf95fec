/*
 * Provides the background-worker completion handler and the list and button handlers of the
 * SetContact form. BtnOk_Click sets lwo6HFBiQPY to "add" or "edit" from WUg6HspvNY4, disables the
 * form and starts Kn36H62O4HV. The completion handler then acts on the result. An "ok" string
 * calls rst. A MemoryStream is read as XML into BX66HqwZisH and fills WwW6Jfq89I5. A string[]
 * starts an HTTP query whose reply fills one text box. unpack copies the text boxes into fields,
 * and rst copies those fields back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SolteTro.LR.Dialog;
using SolteTro.LR.Share;
using SolteTro.LiveTool;

namespace SolteTro.LR.Dialog
{
	public partial class SetContact : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			MemoryStream ms;
			DataRow[] row;
			string[] result;
			string[] postdata;
			string jsonString;
			// A cancelled run returns before e.Result is read, since reading Result on a cancelled
			// run throws.
			if (e.Cancelled)
			{
				return;
			}
			try
			{
				VjX6J3Ish04.Text = DateTime.Now.ToString();
				ACU6H9ZZnvV.Value = 100;
				jph6HfRRfBw = 0d;
				ACU6H9ZZnvV.Visible = false;
				INT6Jz4748D.Text = "完成";
				HFx6JC5pAOX.Enabled = false;
				// Error is checked before Result, because reading Result also throws when the work
				// raised an exception.
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message);
					return;
				}
				if (e.Result == null)
				{
					MessageBox.Show("没有返回数据");
					return;
				}
				// An exact "ok" is tested before the substring "error". Among "error" replies,
				// only those that also contain "exists" show a failure message; every other one
				// goes to oIA6J1LDTQ9.
				if (e.Result.ToString() == "ok")
				{
					this.Enabled = true;
					rst();
					return;
				}
				if (e.Result.ToString().Contains("error"))
				{
					if (e.Result.ToString().Contains("exists"))
					{
						this.Enabled = true;
						MessageBox.Show("操作失败");
					}
					else
					{
						oIA6J1LDTQ9();
					}
					return;
				}
				// The exact type comparison means a class derived from MemoryStream would not
				// match here.
				if (e.Result.GetType() == typeof(MemoryStream))
				{
					BX66HqwZisH.Clear();
					ms = (MemoryStream)e.Result;
					BX66HqwZisH.ReadXml(ms);
					ms.Close();
					BX66HqwZisH.AcceptChanges();
					// Rows are sorted by orgid. Index 0 of the list is always "新增", so sorted row
					// i shows at list index i+1.
					row = (DataRow[])BX66HqwZisH.sender.Select("", "orgid");
					WwW6Jfq89I5.Items.Clear();
					WwW6Jfq89I5.Items.Add("新增");
					for (int i = 0; i < row.Length; i++)
					{
						WwW6Jfq89I5.Items.Add("编号:" + row[i]["orgid"]);
					}
					if (WwW6Jfq89I5.Items.Count > 0)
					{
						WwW6Jfq89I5.SelectedIndex = 0;
					}
					this.Enabled = true;
					isEdit();
					return;
				}
				// result[1] holds the query text, so the array must have at least two elements.
				if (e.Result.GetType() == typeof(string[]))
				{
					result = (string[])e.Result;
					postdata = new string[5];
					postdata[0] = okg6HLbHWHn;
					postdata[1] = "sql";
					postdata[2] = PublicData.siteid;
					postdata[3] = "query";
					postdata[4] = result[1];
					jsonString = (string)HttpPostFunc.HttpPostAPI(postdata);
					// The first matching word wins: a query containing both "tel" and "address"
					// fills only Owq6HkQ2Kew.
					if (result[1].ToString().Contains("tel"))
					{
						Owq6HkQ2Kew.Text = jsonString;
					}
					else if (result[1].ToString().Contains("mobile"))
					{
						VMa6H0JTIuI.Text = jsonString;
					}
					else if (result[1].ToString().Contains("address"))
					{
						eLZ6H5uilA1.Text = jsonString;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("查询信息：" + ex.ToString());
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void isEdit()
		{
			bool admin;
			SetOperatorFrm.operatorkind quanxian;
			admin = SetOperator1.GetRight(SetOperatorFrm.operatorkind.k2) != 0;
			quanxian = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
			// A non-admin loses pNW6Jlfqp77 if k18 is set or if k32 is missing. For example,
			// rights with only k32 set leave it enabled.
			if (!admin && ((quanxian & SetOperatorFrm.operatorkind.k18) != 0))
			{
				pNW6Jlfqp77.Enabled = false;
				return;
			}
			if (!admin && ((quanxian & SetOperatorFrm.operatorkind.k32) == 0))
			{
				pNW6Jlfqp77.Enabled = false;
				return;
			}
			pNW6Jlfqp77.Enabled = true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void rst()
		{
			string item;
			// These lines restore the values that unpack saved from the same boxes.
			eue6HnTN66f.Text = kVx6HWKEc7E;
			Owq6HkQ2Kew.Text = Ypj6HDYoIWy;
			fcN6H8tvJxb.Text = efD6HOfSWlx;
			unS6HM8sdsS.Text = Bkx6HwppoTv;
			VMa6H0JTIuI.Text = Moq6Hlj4P1y;
			AE46HtiCSXO.Text = orY6HRXCUiR;
			mZy6H2xrfko = lDV6Hbn7cAt;
			Ggr6HClZfp8 = RWI6HAPaaSB;
			if (WwW6Jfq89I5.SelectedIndex < 0)
			{
				return;
			}
			item = WwW6Jfq89I5.SelectedItem.ToString();
			// WUg6HspvNY4 is true only when "新增" is selected. BtnOk_Click reads it to choose
			// "add".
			if (item != "新增")
			{
				WUg6HspvNY4 = false;
				eLZ6H5uilA1.Text = UwY6H3Xm9Hc;
				return;
			}
			WUg6HspvNY4 = true;
			eLZ6H5uilA1.Text = "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void unpack()
		{
			kVx6HWKEc7E = (string)eue6HnTN66f.Text;
			Ypj6HDYoIWy = (string)Owq6HkQ2Kew.Text;
			efD6HOfSWlx = (string)fcN6H8tvJxb.Text;
			Bkx6HwppoTv = (string)unS6HM8sdsS.Text;
			Moq6Hlj4P1y = (string)VMa6H0JTIuI.Text;
			orY6HRXCUiR = (string)AE46HtiCSXO.Text;
			UwY6H3Xm9Hc = (string)eLZ6H5uilA1.Text;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ListSender_SelectedIndexChanged(object sender, EventArgs e)
		{
			string item;
			DataRow dr;
			// SelectedIndex is -1 when nothing is selected.
			if (WwW6Jfq89I5.SelectedIndex < 0)
			{
				return;
			}
			if (WwW6Jfq89I5.SelectedIndex > 0)
			{
				Ogx6HveFqrV = false;
			}
			item = WwW6Jfq89I5.SelectedItem.ToString();
			if (item == "新增")
			{
				lDV6Hbn7cAt = "";
			}
			else
			{
				// The "编号:" prefix is stripped to get the key. Rows.Find needs the table to have a
				// primary key.
				item = item.Replace("编号:", "");
				dr = BX66HqwZisH.sender.Rows.Find(item);
				if (dr == null)
				{
					return;
				}
				lDV6Hbn7cAt = dr["orgid"].ToString();
			}
			WFK6JQxwH6i();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BtnCancel_Click(object sender, EventArgs e)
		{
			if (Kn36H62O4HV.IsBusy)
			{
				Kn36H62O4HV.CancelAsync();
			}
			// DoEvents keeps messages pumping, so the worker can finish and raise its completion
			// event before the form closes.
			while (Kn36H62O4HV.IsBusy)
			{
				Application.DoEvents();
			}
			this.Close();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BtnOk_Click(object sender, EventArgs e)
		{
			// The form stays disabled until the completion handler re-enables it. The error,
			// null-result and non-"exists" error paths never do this.
			this.Enabled = false;
			INT6Jz4748D.Text = " 请稍后 ";
			ACU6H9ZZnvV.Visible = true;
			ACU6H9ZZnvV.Value = 0;
			if (WUg6HspvNY4)
			{
				lwo6HFBiQPY = "add";
			}
			else
			{
				lwo6HFBiQPY = "edit";
			}
			HFx6JC5pAOX.Enabled = true;
			Kn36H62O4HV.RunWorkerAsync();
		}
	}
}
