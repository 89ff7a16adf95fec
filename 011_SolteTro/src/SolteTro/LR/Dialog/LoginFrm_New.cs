/*
 * Loads a saved site list into the account combo box and a shared site collection, and switches
 * the form between its content view and its login view. ResetLoginLayout and ShowLoginLayout flip
 * the same controls in opposite directions and keep isLoginInProgress and the button caption in
 * step. OnLoginCheck stops the background login worker before disposing the form. Each method logs
 * its exceptions instead of rethrowing them.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.Services.Description;
using System.Management;
using System.Net.Sockets;
using System.IO;
using CCWin;
using System.IO.Compression;
using SolteTro.LR.MultiSite;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
	public partial class LoginFrm_New : CCWin.CCSkinMain
	{
		private void LoadSiteList()
		{
			try
			{
				// Creating an empty file on first run keeps the read below from failing.
				string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Application.ProductName + "\\live_sitesinfo_new.txt";
				if (!File.Exists(path))
				{
					File.Create(path).Close();
				}
				string[] array = (string[])DataIOHelper.ReadCsvFileAndAnalysisData(path);
				// Detached during the refill so clearing and adding items does not fire the
				// selection handler.
				this.AccountComboBox.SelectedIndexChanged -= this.skinComboBox1_SelectedIndexChanged;
				this.AccountComboBox.Items.Clear();
				SiteMangeData.LoginLoadSites.Clear();
				if (array != null && array.Length > 0)
				{
					// Walks backwards, so the last line of the file becomes the first item.
					for (int num = array.Length - 1; num >= 0; num--)
					{
						string text = array[num];
						// Drops the final 11 characters, so a 20-character entry keeps its first
						// 9. An entry shorter than 11 characters throws, and the catch below logs
						// it.
						text = text.Remove(text.Length - 11);
						this.AccountComboBox.Items.Add(text);
						SiteMangeData.LoginLoadSites.Add(text);
					}
				}
				this.AccountComboBox.SelectedIndexChanged += this.skinComboBox1_SelectedIndexChanged;
			}
			catch (Exception ex)
			{
				DebugAndRecord.DebugRecord("加载站点列表错误" + ex.ToString());
			}
		}

		private void OnLinkClicked(object sender, EventArgs e)
		{
			try
			{
				MessageBox.Show(Application.ProductName + " 版本：" + Application.ProductVersion);
			}
			catch (Exception ex)
			{
				DebugAndRecord.DebugRecord("链接点击错误" + ex.ToString());
			}
		}

		private void OnLoginCheck(object sender, EventArgs e)
		{
			try
			{
				if (this.loginWorker.IsBusy)
				{
					this.loginWorker.CancelAsync();
				}
				// DoEvents keeps pumping messages so the worker can finish cancelling before the
				// form is disposed.
				while (this.loginWorker.IsBusy)
				{
					Application.DoEvents();
				}
				this.Dispose();
			}
			catch (Exception ex)
			{
				DebugAndRecord.DebugRecord("退出时释放资源出错：" + ex.ToString());
			}
		}

		private void ResetLoginLayout()
		{
			try
			{
				this.contentPanel.Visible = true;
				this.loginPanel.Visible = false;
				this.NameTextBox.Visible = false;
				this.passwordTextBox.Visible = false;
				this.CodeTextBox.Visible = false;
				this.auxiliaryButton.Visible = false;
				this.logoPictureBox.Visible = false;
				this.auxiliaryPictureBox.Visible = false;
				this.helpPictureBox.Visible = false;
				this.cancelButton.Visible = false;
				this.isLoginInProgress = false;
				this.LoginButton.Text = "登录";
			}
			catch (Exception ex)
			{
				DebugAndRecord.DebugRecord("login_MouseUp错误" + ex.ToString());
			}
		}

		/// <summary>
		/// Sets each control ResetLoginLayout touches to the opposite value, so the two stay mirror
		/// images.
		/// </summary>
		private void ShowLoginLayout()
		{
			try
			{
				this.contentPanel.Visible = false;
				this.loginPanel.Visible = true;
				this.NameTextBox.Visible = true;
				this.passwordTextBox.Visible = true;
				this.CodeTextBox.Visible = true;
				this.auxiliaryButton.Visible = true;
				this.logoPictureBox.Visible = true;
				this.auxiliaryPictureBox.Visible = true;
				this.helpPictureBox.Visible = true;
				this.cancelButton.Visible = true;
				this.isLoginInProgress = true;
				this.LoginButton.Text = "退出登录";
			}
			catch (Exception ex)
			{
				DebugAndRecord.DebugRecord("login_MouseDown错误" + ex.ToString());
			}
		}
	}
}
