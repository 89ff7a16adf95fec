/*
 * Handles the login button for the Login form and advances its progress bar. Button1Click trims
 * and checks the three text boxes, looks up the server URL from the shop code and prepares a local
 * database file under the user's Personal folder. It then either tells an already open window of
 * this program to activate and exits, or disables the inputs and starts GSUqE7DLunJ with an array
 * of eight strings. StepProgress moves vuwqEPTqoKw forward in smaller steps as it fills, keeping
 * the running total in ubUqEQ6xp8Y.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Timers;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Diagnostics;
namespace SolteTro.LR.Dialog{
	public partial class Login : Form{
		
		#region Method
		
		//로그인
		void Button1Click(object sender, EventArgs e){
			PublicData.Current.serverurl = null;
			
			r4UqEqkdWvU.Text = r4UqEqkdWvU.Text.Trim();
			DSHqE9Q941v.Text = DSHqE9Q941v.Text.Trim();
			
			// The text of r4UqEqkdWvU later becomes part of a .db file name, so any character
			// invalid in a file name or path, or '|', is rejected and shown in the title bar.
			int pos = r4UqEqkdWvU.Text.IndexOfAny(Path.GetInvalidFileNameChars());
			if (pos > -1) {
				this.Text = Messages.InvalidCharacter + ": " + r4UqEqkdWvU.Text[pos].ToString();
				r4UqEqkdWvU.Focus();
				return;
			}
			
			pos = r4UqEqkdWvU.Text.IndexOfAny(Path.GetInvalidPathChars());
			if (pos > -1) {
				this.Text = Messages.InvalidCharacter + ": " + r4UqEqkdWvU.Text[pos].ToString();
				r4UqEqkdWvU.Focus();
				return;
			}
			
			pos = r4UqEqkdWvU.Text.IndexOf("|");
			if (pos > -1) {
				this.Text = Messages.InvalidCharacter + ": " + r4UqEqkdWvU.Text[pos].ToString();
				r4UqEqkdWvU.Focus();
				return;
			}
			
			// The shop code must be exactly 11 characters, and its first three must parse as an
			// integer: for "12345678901" the branch is 123.
			if (JpaqEj9m15K.Text.Length != 11) {
				this.Text = Messages.InvalidShopCode;
				JpaqEj9m15K.Focus();
				return;
			}
			
			PublicData.Current.serverurl1 = LiveDb.GetServerUrl(JpaqEj9m15K.Text);
			// An empty string from GetServerUrl means the shop code is unknown.
			if (PublicData.Current.serverurl1 == "") {
				this.Text = Messages.UnknownShopCode;
				JpaqEj9m15K.Focus();
				return;
			}
			
			int branch;
			if (Int32.TryParse(JpaqEj9m15K.Text.Substring(0, 3), out branch) == false) {
				this.Text = Messages.InvalidBranchCode;
				JpaqEj9m15K.Focus();
				return;
			}
			
			// Both boxes must be filled only when LoginType is "1".
			if (LiveDb.Shop.LoginType == "1") {
				if (String.IsNullOrEmpty(r4UqEqkdWvU.Text)) {
					this.Text = Messages.EnterUserId;
					r4UqEqkdWvU.Focus();
					return;
				}
				if (String.IsNullOrEmpty(DSHqE9Q941v.Text)) {
					this.Text = Messages.EnterPassword;
					DSHqE9Q941v.Focus();
					return;
				}
			}
			
			LiveDb.Shop.Code = JpaqEj9m15K.Text;
			LiveDb.Open(LiveDb.Shop.Name);
			zQuqENdU8eS.Enabled = true;
			vuwqEPTqoKw.Value = 0;
			vuwqEPTqoKw.Visible = true;
			
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Application.ProductName + "_DB\\";
			if (!Directory.Exists(folder)) {
				Directory.CreateDirectory(folder);
			}
			
			C6iqEV4WJ70 = folder + LiveDb.Shop.Name + "\\";
			if (!Directory.Exists(C6iqEV4WJ70)) {
				Directory.CreateDirectory(C6iqEV4WJ70);
			}
			
			// Example: Personal\<ProductName>_DB\<Shop.Name>\live_<code>_<r4UqEqkdWvU
			// text>_<lowercased LoginType>.db.
			C6iqEV4WJ70 = C6iqEV4WJ70 + "live_" + JpaqEj9m15K.Text + "_" + r4UqEqkdWvU.Text + "_" + LiveDb.Shop.LoginType.ToLower() + ".db";
			string oldFile = folder + "live_" + JpaqEj9m15K.Text + "_" + r4UqEqkdWvU.Text + "_" + LiveDb.Shop.LoginType.ToLower() + ".db";
			
			//이전 위치의 DB 파일 이동
			if (File.Exists(oldFile)) {
				try {
					File.Copy(oldFile, C6iqEV4WJ70, true);
					File.Delete(oldFile);
				} catch { }
			}
			
			// Stays 0 when there is no local file yet; it is sent as datev[3].
			long ticks = 0;
			if (File.Exists(C6iqEV4WJ70)) {
				ticks = File.GetLastWriteTime(C6iqEV4WJ70).Ticks;
			}
			
			Application.DoEvents();
			
			// If a window with this caption exists and another process of this name is running,
			// that window gets "ACTIVATE", the tray icon is hidden and this instance exits.
			int handle = MainForm2.FindWindow(null, MainForm2.Caption + " - " + LiveDb.Shop.Name + " " + r4UqEqkdWvU.Text);
			if (handle != 0) {
				Process proc = Process.GetCurrentProcess();
				Process[] procs = Process.GetProcessesByName(proc.ProcessName);
				if (procs.Length != 1) {
					byte[] data = Encoding.Default.GetBytes("ACTIVATE");
					COPYDATASTRUCT cds = new COPYDATASTRUCT();
					cds.dwData = (IntPtr) 100;
					cds.lpData = "ACTIVATE";
					// Adds one byte for the string's terminating null.
					cds.cbData = data.Length + 1;
					
					MainForm2.SendMessage(handle, 0x4A, 0, ref cds);
					
					MainForm2 ma = this.Owner as MainForm2;
					if (ma.notifyIcon1 != null) {
						ma.notifyIcon1.Visible = false;
					}
					Application.Exit();
					return;
				}
			}
			
			string k2 = gaKqEmi1MH6.Text.Trim();
			if (String.IsNullOrEmpty(k2)) {
				// With no value entered, a random six-digit number is used; the branch is then
				// appended, so 482915 and branch 123 give "482915123".
				k2 = new Random().Next(100000, 999999).ToString();
			}
			k2 = k2 + branch.ToString();
			
			string[] datev = new string[8];
			datev[0] = r4UqEqkdWvU.Text;
			datev[1] = DSHqE9Q941v.Text;
			datev[2] = JpaqEj9m15K.Text;
			datev[3] = ticks.ToString();
			datev[4] = Environment.MachineName;
			datev[5] = Application.ProductVersion;
			datev[6] = k2;
			datev[7] = LuMqEJqoKhh;
			
			ex4qSpmquru.Enabled = false;
			RJxqEcWjwpE.Enabled = false;
			yeHqEk0dfxR.Enabled = false;
			
			// Any earlier CannDS is closed before a new login starts.
			if (PublicData.Current.CannDS != null) {
				PublicData.Current.CannDS.Close();
			}
			PublicData.Current.CannDS = null;
			
			ogFqExTmrTE.Text = Messages.Connecting;
			GSUqE7DLunJ.RunWorkerAsync(datev);
		}
		#region menu
		void StepProgress(){
			// Starting from 0, thirteen steps of 5.2 give 67.6, shown as 68. After that the step
			// is 1.6 below 85, 0.2 below 95 and 0.04 below 100.
			if (vuwqEPTqoKw.Value < 65) {
				ubUqEQ6xp8Y += 5.2;
				if (ubUqEQ6xp8Y <= 100.0) {
					vuwqEPTqoKw.Value = Convert.ToInt32(ubUqEQ6xp8Y);
				}
				return;
			}
			
			if (vuwqEPTqoKw.Value < 85) {
				ubUqEQ6xp8Y += 1.6;
				if (ubUqEQ6xp8Y <= 100.0) {
					vuwqEPTqoKw.Value = Convert.ToInt32(ubUqEQ6xp8Y);
				}
				return;
			}
			
			if (vuwqEPTqoKw.Value < 95) {
				ubUqEQ6xp8Y += 0.2;
				if (ubUqEQ6xp8Y <= 100.0) {
					vuwqEPTqoKw.Value = Convert.ToInt32(ubUqEQ6xp8Y);
				}
				return;
			}
			
			if (vuwqEPTqoKw.Value < 100) {
				ubUqEQ6xp8Y += 0.04;
				if (ubUqEQ6xp8Y <= 100.0) {
					vuwqEPTqoKw.Value = Convert.ToInt32(ubUqEQ6xp8Y);
				}
			}
		}
		#endregion
		
		#endregion
	}
}
