/*
 * A modal dialog that edits four boolean contact-check flags: phone, mail, weixin and qq. The
 * caller's values in the public flag fields are copied into two snapshots on Load and shown in the
 * checkboxes. Each checkbox change, and the Reset button, writes only into the working snapshot.
 * OK copies that snapshot back into the public fields and closes with DialogResult.OK. Any other
 * close compares the two snapshots and offers to save when they differ.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class CheckLeftContactSettingFrm : Form
	{
		private System.ComponentModel.IContainer components;

		private CheckBox checkBoxQq;

		public TabControl tabControl1;

		public TabPage tabPage1;

		private CheckBox checkBoxWeixin;

		private ToolTip toolTip;

		private CheckBox checkBoxMail;

		private CheckBox checkBoxPhone;

		private Button buttonOk;

		private Button buttonReset;

		private Button buttonCancel;

		/// <summary>
		/// The public flags are both the dialog's input, read by LoadParams during Load, and its
		/// output, written by SaveParams. They must be set before the form is shown to take effect.
		/// </summary>
		public bool guestmsg_contact_check_phone;

		public bool guestmsg_contact_check_mail;

		public bool guestmsg_contact_check_weixin;

		public bool guestmsg_contact_check_qq;

		/// <summary>
		/// Baseline taken at Load, used only by HasChanges to detect edits.
		/// </summary>
		private SetGuestMsgContactCheckTypeParamClass originalParam;

		/// <summary>
		/// Working copy that the checkbox handlers and Reset modify and that SaveParams publishes.
		/// </summary>
		private SetGuestMsgContactCheckTypeParamClass currentParam;

		/// <summary>
		/// When true, FormClosing checks for unsaved edits. The OK button clears it so a close
		/// after a save does not prompt again.
		/// </summary>
		private bool promptOnClose;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::SolteTro.LR.Dialog.CheckLeftContactSettingFrm));
			checkBoxQq = new CheckBox();
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			checkBoxWeixin = new CheckBox();
			checkBoxMail = new CheckBox();
			checkBoxPhone = new CheckBox();
			buttonOk = new Button();
			buttonReset = new Button();
			buttonCancel = new Button();
			toolTip = new ToolTip(components);
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(checkBoxQq, "checkBox7");
			checkBoxQq.Name = "checkBox7";
			toolTip.SetToolTip(checkBoxQq, resources.GetString("toolTip7"));
			checkBoxQq.UseVisualStyleBackColor = true;
			checkBoxQq.CheckedChanged += new System.EventHandler(checkBoxQq_CheckedChanged);
			tabControl1.Controls.Add(tabPage1);
			resources.ApplyResources(tabControl1, "tabControl1");
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabPage1.Controls.Add(checkBoxQq);
			tabPage1.Controls.Add(checkBoxWeixin);
			tabPage1.Controls.Add(checkBoxMail);
			tabPage1.Controls.Add(checkBoxPhone);
			resources.ApplyResources(tabPage1, "tabPage1");
			tabPage1.Name = "tabPage1";
			tabPage1.UseVisualStyleBackColor = true;
			resources.ApplyResources(checkBoxWeixin, "checkBox6");
			checkBoxWeixin.Name = "checkBox6";
			toolTip.SetToolTip(checkBoxWeixin, resources.GetString("toolTip6"));
			checkBoxWeixin.UseVisualStyleBackColor = true;
			checkBoxWeixin.CheckedChanged += new System.EventHandler(checkBoxWeixin_CheckedChanged);
			resources.ApplyResources(checkBoxMail, "checkBox2");
			checkBoxMail.Name = "checkBox2";
			toolTip.SetToolTip(checkBoxMail, resources.GetString("toolTip2"));
			checkBoxMail.UseVisualStyleBackColor = true;
			checkBoxMail.CheckedChanged += new System.EventHandler(checkBoxMail_CheckedChanged);
			resources.ApplyResources(checkBoxPhone, "checkBox1");
			checkBoxPhone.Name = "checkBox1";
			toolTip.SetToolTip(checkBoxPhone, resources.GetString("toolTip1"));
			checkBoxPhone.UseVisualStyleBackColor = true;
			checkBoxPhone.CheckedChanged += new System.EventHandler(checkBoxPhone_CheckedChanged);
			resources.ApplyResources(buttonOk, "button1");
			buttonOk.Name = "button1";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += new System.EventHandler(btnYes_Click);
			resources.ApplyResources(buttonReset, "button2");
			buttonReset.Name = "button2";
			buttonReset.UseVisualStyleBackColor = true;
			buttonReset.Click += new System.EventHandler(btnReset_Click);
			resources.ApplyResources(buttonCancel, "button3");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Name = "button3";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new System.EventHandler(btnCancel_Click);
			AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			Controls.Add(tabControl1);
			Controls.Add(buttonOk);
			Controls.Add(buttonReset);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "CheckLeftContactSettingFrm";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += new System.EventHandler(CheckLeftContactSettingFrm_Load);
			FormClosing += new FormClosingEventHandler(CheckLeftContactSettingFrm_FormClosing);
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage1.PerformLayout();
			ResumeLayout(false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CheckLeftContactSettingFrm()
		{
			try
			{
				InitializeComponent();
				// If InitializeComponent or the font call throws, the error is only logged and
				// construction continues with the field defaults below.
				Font = FontHelper.GetDefaultFont();
			}
			catch (Exception ex)
			{
				MyDeBug.debug("CheckLeftContactSettingFrmerror:" + ex.ToString());
			}
			// All flags start false, so a caller that sets nothing gets four unchecked boxes.
			guestmsg_contact_check_phone = false;
			guestmsg_contact_check_mail = false;
			guestmsg_contact_check_weixin = false;
			guestmsg_contact_check_qq = false;
			originalParam = new SetGuestMsgContactCheckTypeParamClass();
			currentParam = new SetGuestMsgContactCheckTypeParamClass();
			promptOnClose = true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowParams()
		{
			try
			{
				// Assigning Checked raises CheckedChanged only when the value differs. The handler
				// then writes the same value back into currentParam, so this causes no loop.
				checkBoxPhone.Checked = currentParam.guestmsg_contact_check_phone;
				checkBoxQq.Checked = currentParam.guestmsg_contact_check_qq;
				checkBoxMail.Checked = currentParam.guestmsg_contact_check_mail;
				checkBoxWeixin.Checked = currentParam.guestmsg_contact_check_weixin;
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool LoadParams()
		{
			bool result;
			try
			{
				// Recreates a missing snapshot so the copies below cannot fail on null.
				if (originalParam == null)
				{
					originalParam = new SetGuestMsgContactCheckTypeParamClass();
				}
				if (currentParam == null)
				{
					currentParam = new SetGuestMsgContactCheckTypeParamClass();
				}
				// Both snapshots receive identical values, so HasChanges stays false until the
				// user edits. For example, phone=true loads into both snapshots; unchecking it
				// sets current to false against original true, and HasChanges reports true.
				originalParam.guestmsg_contact_check_phone = guestmsg_contact_check_phone;
				originalParam.guestmsg_contact_check_mail = guestmsg_contact_check_mail;
				originalParam.guestmsg_contact_check_weixin = guestmsg_contact_check_weixin;
				originalParam.guestmsg_contact_check_qq = guestmsg_contact_check_qq;
				currentParam.guestmsg_contact_check_phone = guestmsg_contact_check_phone;
				currentParam.guestmsg_contact_check_mail = guestmsg_contact_check_mail;
				currentParam.guestmsg_contact_check_weixin = guestmsg_contact_check_weixin;
				currentParam.guestmsg_contact_check_qq = guestmsg_contact_check_qq;
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SaveParams()
		{
			bool result;
			try
			{
				// With no working copy there is nothing to publish, and the public fields keep
				// their old values.
				if (currentParam == null)
				{
					return false;
				}
				guestmsg_contact_check_phone = currentParam.guestmsg_contact_check_phone;
				guestmsg_contact_check_mail = currentParam.guestmsg_contact_check_mail;
				guestmsg_contact_check_weixin = currentParam.guestmsg_contact_check_weixin;
				guestmsg_contact_check_qq = currentParam.guestmsg_contact_check_qq;
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool HasChanges()
		{
			bool result;
			try
			{
				if (originalParam == null)
				{
					return false;
				}
				if (currentParam == null)
				{
					return false;
				}
				// A difference in any one of the four flags counts as a change. Toggling a box
				// twice restores equality and clears the change.
				if ((currentParam.guestmsg_contact_check_phone != originalParam.guestmsg_contact_check_phone) ||
					(currentParam.guestmsg_contact_check_mail != originalParam.guestmsg_contact_check_mail) ||
					(currentParam.guestmsg_contact_check_weixin != originalParam.guestmsg_contact_check_weixin) ||
					(currentParam.guestmsg_contact_check_qq != originalParam.guestmsg_contact_check_qq))
				{
					return true;
				}
				result = false;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckLeftContactSettingFrm_Load(object sender, EventArgs e)
		{
			bool loaded;
			try
			{
				loaded = LoadParams();
				ShowParams();
				// The checkboxes are still refreshed before the error is reported, so the form
				// shows whatever currentParam holds.
				if (loaded == false)
				{
					MessageBox.Show(this, MessageHost.MessageProvider.Query_Guest_Info_Check_Data_Error);
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug("CheckLeftContactSettingFrmFormload:" + ex.ToString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckLeftContactSettingFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Closing is never cancelled here because e.Cancel is not touched. Answering No
				// keeps the public fields unchanged and leaves DialogResult as already set.
				if (promptOnClose)
				{
					bool changed = HasChanges();
					if (changed == true)
					{
						DialogResult answer;
						answer = MessageBox.Show(this, MessageHost.MessageProvider.Close_Data_No_Save, MessageHost.MessageProvider.Title_GuestContactSetting_Get, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						if (answer == DialogResult.Yes)
						{
							bool saved = SaveParams();
							if (saved == true)
							{
								// A Yes answer turns the close into DialogResult.OK, even when it
								// started from the Cancel button.
								this.DialogResult = DialogResult.OK;
							}
						}
					}
				}
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnYes_Click(object sender, EventArgs e)
		{
			bool saved;
			try
			{
				saved = SaveParams();
				// On failure the message is shown and the dialog stays open with its edits intact.
				if (saved == false)
				{
					MessageBox.Show(this, MessageHost.MessageProvider.Data_Save_Success_Return_Main_Setting_Default);
					return;
				}
				// Re-snapshotting makes originalParam equal currentParam, so no unsaved change
				// remains even apart from promptOnClose.
				LoadParams();
				this.DialogResult = DialogResult.OK;
				promptOnClose = false;
				this.Close();
			}
			catch (Exception ex)
			{
				MyDeBug.debug("btnYesClickerror:" + ex.ToString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnReset_Click(object sender, EventArgs e)
		{
			try
			{
				if (currentParam == null)
				{
					currentParam = new SetGuestMsgContactCheckTypeParamClass();
				}
				// Each value comes from the setting's declared default text, parsed with
				// bool.Parse. If one parse throws, the flags set before it stay overwritten and
				// ShowParams is skipped. Reset touches only currentParam; the public fields change
				// only on save.
				currentParam.guestmsg_contact_check_phone = bool.Parse(
					SolteTro.LR.Properties.Settings.Default.Properties["guestmsg_contact_check_phone"].DefaultValue.ToString());
				currentParam.guestmsg_contact_check_mail = bool.Parse(
					SolteTro.LR.Properties.Settings.Default.Properties["guestmsg_contact_check_mail"].DefaultValue.ToString());
				currentParam.guestmsg_contact_check_weixin = bool.Parse(
					SolteTro.LR.Properties.Settings.Default.Properties["guestmsg_contact_check_weixin"].DefaultValue.ToString());
				currentParam.guestmsg_contact_check_qq = bool.Parse(
					SolteTro.LR.Properties.Settings.Default.Properties["guestmsg_contact_check_qq"].DefaultValue.ToString());
				ShowParams();
			}
			catch (Exception ex)
			{
				MyDeBug.debug("btnResetClickerror:" + ex.ToString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// The prompt stays enabled, so cancelling with edits still raises the save
				// question in FormClosing.
				promptOnClose = true;
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (Exception ex)
			{
				MyDeBug.debug("btnCancelClickerror:" + ex.ToString());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBoxPhone_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Each checkbox handler mirrors its box into currentParam. If currentParam is
				// null, the exception is swallowed and the edit is not recorded.
				currentParam.guestmsg_contact_check_phone = checkBoxPhone.Checked;
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBoxMail_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				currentParam.guestmsg_contact_check_mail = checkBoxMail.Checked;
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBoxWeixin_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				currentParam.guestmsg_contact_check_weixin = checkBoxWeixin.Checked;
			}
			catch
			{}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBoxQq_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				currentParam.guestmsg_contact_check_qq = checkBoxQq.Checked;
			}
			catch
			{}
		}
	}
}
