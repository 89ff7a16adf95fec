/*
 * Runs a modal dialog where the user edits a list of up to 20 keywords and seven checkboxes that
 * pack into bit flags, then uploads the result on a background worker. The caller seeds a baseline
 * through FilterWords and FilterValue, which also fill the controls, and NeedUpdate compares the
 * controls against that baseline. On OK, an unchanged state closes the dialog at once. Otherwise
 * the words are joined with '|', URL-encoded together with the flags and passed to bgwUpload.
 * DoWork posts them, and the completion handler re-enables the controls and closes the dialog when
 * the server answers ok.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;
namespace SolteTro.LR.Dialog
{
	public partial class frmFilterKeywords : Form
	{
		private IContainer components = null;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lstKeywords;
		private System.Windows.Forms.Label lblKeywords;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.GroupBox grpFilterKind;
		private System.Windows.Forms.Label lblLine;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkKind2;
		private System.Windows.Forms.CheckBox chkKind1;
		private System.Windows.Forms.CheckBox chkKind3;
		private System.Windows.Forms.CheckBox chkKind4;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripProgressBar progressBar;
		private System.ComponentModel.BackgroundWorker bgwUpload;
		private System.Windows.Forms.CheckBox chkKind5;
		private System.Windows.Forms.CheckBox chkKind7;
		private System.Windows.Forms.CheckBox chkKind6;
		/// <summary>
		/// Baseline flag value from the FilterValue setter, compared by NeedUpdate against the
		/// current checkboxes.
		/// </summary>
		public int filtervalue;
		/// <summary>
		/// Baseline word array from the FilterWords setter. It may be null or empty, and NeedUpdate
		/// treats those two cases differently.
		/// </summary>
		public string[] filterstrs;
		/// <summary>
		/// Set to true only after the server replies "ok" in the completion handler.
		/// </summary>
		public bool _Update;
		/// <summary>
		/// Written in btnOK_Click before the worker starts. Both worker handlers compare it against
		/// "&amp;flag=-127" before doing anything.
		/// </summary>
		private string flagParam;
		/// <summary>
		/// Each key becomes a POST field name in DoWork, and every field gets the same encoded
		/// value. It must be assigned before OK triggers an upload.
		/// </summary>
		public Hashtable tb;

		public enum FilterKind : int
		{
			k0 = 0x00,
			k1 = 0x01,
			k2 = 0x02,
			k3 = 0x04,
			k4 = 0x08,
			k5 = 0x10,
			k6 = 0x20,
			k7 = 0x40,
			/// <summary>
			/// All bits combined equal 0x7F, which is 127; k0 contributes nothing.
			/// </summary>
			all = k0 | k1 | k2 | k3 | k4 | k5 | k6 | k7
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilterKeywords));
			this.lblTip = new System.Windows.Forms.Label();
			this.txtKeyword = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lstKeywords = new System.Windows.Forms.ListBox();
			this.lblKeywords = new System.Windows.Forms.Label();
			this.btnRemove = new System.Windows.Forms.Button();
			this.grpFilterKind = new System.Windows.Forms.GroupBox();
			this.chkKind7 = new System.Windows.Forms.CheckBox();
			this.chkKind6 = new System.Windows.Forms.CheckBox();
			this.chkKind5 = new System.Windows.Forms.CheckBox();
			this.chkKind4 = new System.Windows.Forms.CheckBox();
			this.chkKind3 = new System.Windows.Forms.CheckBox();
			this.chkKind2 = new System.Windows.Forms.CheckBox();
			this.chkKind1 = new System.Windows.Forms.CheckBox();
			this.lblLine = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.bgwUpload = new System.ComponentModel.BackgroundWorker();
			this.grpFilterKind.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTip
			// 
			this.lblTip.AccessibleDescription = null;
			this.lblTip.AccessibleName = null;
			resources.ApplyResources(this.lblTip, "o09q37bevV3");
			this.lblTip.Font = null;
			this.lblTip.Name = "o09q37bevV3";
			// 
			// txtKeyword
			// 
			this.txtKeyword.AccessibleDescription = null;
			this.txtKeyword.AccessibleName = null;
			resources.ApplyResources(this.txtKeyword, "PFCq3ZsnW2I");
			this.txtKeyword.BackgroundImage = null;
			this.txtKeyword.Font = null;
			this.txtKeyword.Name = "PFCq3ZsnW2I";
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleDescription = null;
			this.btnAdd.AccessibleName = null;
			resources.ApplyResources(this.btnAdd, "WlJq3xYNk1B");
			this.btnAdd.BackgroundImage = null;
			this.btnAdd.Font = null;
			this.btnAdd.Name = "WlJq3xYNk1B";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lstKeywords
			// 
			this.lstKeywords.AccessibleDescription = null;
			this.lstKeywords.AccessibleName = null;
			resources.ApplyResources(this.lstKeywords, "ymBq3PdFqBM");
			this.lstKeywords.BackgroundImage = null;
			this.lstKeywords.Font = null;
			this.lstKeywords.FormattingEnabled = true;
			this.lstKeywords.Name = "ymBq3PdFqBM";
			this.lstKeywords.SelectedIndexChanged += new System.EventHandler(this.lstKeywords_SelectedIndexChanged);
			// 
			// lblKeywords
			// 
			this.lblKeywords.AccessibleDescription = null;
			this.lblKeywords.AccessibleName = null;
			resources.ApplyResources(this.lblKeywords, "DLwq3TJCigL");
			this.lblKeywords.Font = null;
			this.lblKeywords.Name = "DLwq3TJCigL";
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleDescription = null;
			this.btnRemove.AccessibleName = null;
			resources.ApplyResources(this.btnRemove, "yq0q3j6R1vd");
			this.btnRemove.BackgroundImage = null;
			this.btnRemove.Font = null;
			this.btnRemove.Name = "yq0q3j6R1vd";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// grpFilterKind
			// 
			this.grpFilterKind.AccessibleDescription = null;
			this.grpFilterKind.AccessibleName = null;
			resources.ApplyResources(this.grpFilterKind, "Ceiq3kOtvuA");
			this.grpFilterKind.BackgroundImage = null;
			this.grpFilterKind.Controls.Add(this.chkKind7);
			this.grpFilterKind.Controls.Add(this.chkKind6);
			this.grpFilterKind.Controls.Add(this.chkKind5);
			this.grpFilterKind.Controls.Add(this.chkKind4);
			this.grpFilterKind.Controls.Add(this.chkKind3);
			this.grpFilterKind.Controls.Add(this.chkKind2);
			this.grpFilterKind.Controls.Add(this.chkKind1);
			this.grpFilterKind.Font = null;
			this.grpFilterKind.Name = "Ceiq3kOtvuA";
			this.grpFilterKind.TabStop = false;
			// 
			// chkKind7
			// 
			this.chkKind7.AccessibleDescription = null;
			this.chkKind7.AccessibleName = null;
			resources.ApplyResources(this.chkKind7, "JbBq3hfavGW");
			this.chkKind7.BackgroundImage = null;
			this.chkKind7.Font = null;
			this.chkKind7.Name = "JbBq3hfavGW";
			this.chkKind7.UseVisualStyleBackColor = true;
			// 
			// chkKind6
			// 
			this.chkKind6.AccessibleDescription = null;
			this.chkKind6.AccessibleName = null;
			resources.ApplyResources(this.chkKind6, "tFRq3n8RbNL");
			this.chkKind6.BackgroundImage = null;
			this.chkKind6.Font = null;
			this.chkKind6.Name = "tFRq3n8RbNL";
			this.chkKind6.UseVisualStyleBackColor = true;
			// 
			// chkKind5
			// 
			this.chkKind5.AccessibleDescription = null;
			this.chkKind5.AccessibleName = null;
			resources.ApplyResources(this.chkKind5, "YJdq34NdfAb");
			this.chkKind5.BackgroundImage = null;
			this.chkKind5.Font = null;
			this.chkKind5.Name = "YJdq34NdfAb";
			this.chkKind5.UseVisualStyleBackColor = true;
			// 
			// chkKind4
			// 
			this.chkKind4.AccessibleDescription = null;
			this.chkKind4.AccessibleName = null;
			resources.ApplyResources(this.chkKind4, "Ddxq3yambW2");
			this.chkKind4.BackgroundImage = null;
			this.chkKind4.Font = null;
			this.chkKind4.Name = "Ddxq3yambW2";
			this.chkKind4.UseVisualStyleBackColor = true;
			// 
			// chkKind3
			// 
			this.chkKind3.AccessibleDescription = null;
			this.chkKind3.AccessibleName = null;
			resources.ApplyResources(this.chkKind3, "Dnbq3YWC7Lw");
			this.chkKind3.BackgroundImage = null;
			this.chkKind3.Font = null;
			this.chkKind3.Name = "Dnbq3YWC7Lw";
			this.chkKind3.UseVisualStyleBackColor = true;
			// 
			// chkKind2
			// 
			this.chkKind2.AccessibleDescription = null;
			this.chkKind2.AccessibleName = null;
			resources.ApplyResources(this.chkKind2, "vvPq3UbGSOX");
			this.chkKind2.BackgroundImage = null;
			this.chkKind2.Font = null;
			this.chkKind2.Name = "vvPq3UbGSOX";
			this.chkKind2.UseVisualStyleBackColor = true;
			// 
			// chkKind1
			// 
			this.chkKind1.AccessibleDescription = null;
			this.chkKind1.AccessibleName = null;
			resources.ApplyResources(this.chkKind1, "pMPq3KEPMGK");
			this.chkKind1.BackgroundImage = null;
			this.chkKind1.Font = null;
			this.chkKind1.Name = "pMPq3KEPMGK";
			this.chkKind1.UseVisualStyleBackColor = true;
			// 
			// lblLine
			// 
			this.lblLine.AccessibleDescription = null;
			this.lblLine.AccessibleName = null;
			resources.ApplyResources(this.lblLine, "zgoq309cbxc");
			this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLine.Font = null;
			this.lblLine.Name = "zgoq309cbxc";
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources(this.btnOK, "YEGq3mesGko");
			this.btnOK.BackgroundImage = null;
			this.btnOK.Font = null;
			this.btnOK.Name = "YEGq3mesGko";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "f79q3dQlIgB");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "f79q3dQlIgB";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// statusStrip
			// 
			this.statusStrip.AccessibleDescription = null;
			this.statusStrip.AccessibleName = null;
			resources.ApplyResources(this.statusStrip, "D2aq3eX5l6J");
			this.statusStrip.BackgroundImage = null;
			this.statusStrip.Font = null;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus,
			this.progressBar});
			this.statusStrip.Name = "D2aq3eX5l6J";
			this.statusStrip.SizingGrip = false;
			// 
			// lblStatus
			// 
			this.lblStatus.AccessibleDescription = null;
			this.lblStatus.AccessibleName = null;
			resources.ApplyResources(this.lblStatus, "xwOq3Xu1IL3");
			this.lblStatus.BackgroundImage = null;
			this.lblStatus.Name = "xwOq3Xu1IL3";
			this.lblStatus.Spring = true;
			// 
			// progressBar
			// 
			this.progressBar.AccessibleDescription = null;
			this.progressBar.AccessibleName = null;
			resources.ApplyResources(this.progressBar, "tgXq3JM8PCP");
			this.progressBar.Name = "tgXq3JM8PCP";
			// 
			// bgwUpload
			// 
			this.bgwUpload.WorkerSupportsCancellation = true;
			this.bgwUpload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpload_DoWork);
			this.bgwUpload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpload_RunWorkerCompleted);
			// 
			// frmFilterKeywords
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.grpFilterKind);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.lblKeywords);
			this.Controls.Add(this.lstKeywords);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtKeyword);
			this.Controls.Add(this.lblTip);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilterKeywords";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmFilterKeywords_Load);
			this.grpFilterKind.ResumeLayout(false);
			this.grpFilterKind.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmFilterKeywords()
		{
			filtervalue = 0;
			filterstrs = null;
			_Update = false;

			InitializeComponent();
			// Applied after InitializeComponent so the system message font replaces any font
			// loaded from resources.
			this.Font = System.Drawing.SystemFonts.MessageBoxFont;
			this.statusStrip.Font = System.Drawing.SystemFonts.MessageBoxFont;

			txtKeyword.SelectAll();
		}

		public string[] FilterWords
		{
			get { return this.GetFilterWords(); }
			// Records the array as the baseline and appends its words to the list without clearing
			// it first. An empty array is still stored, so NeedUpdate reports a change even if
			// nothing is edited, because GetFilterWords returns null for an empty list.
			set
			{
				filterstrs = value;
				if (value == null || value.Length <= 0)
				{
					return;
				}
				this.lstKeywords.Items.AddRange(value);
			}
		}

		public int FilterValue
		{
			get { return this.GetFilterValue(); }
			// Each checkbox chkKindN mirrors bit kN. For example, 0x05 checks chkKind1 and
			// chkKind3. Bits above 0x40 stay in filtervalue but no checkbox shows them, so 0x80
			// makes NeedUpdate report a change.
			set
			{
				chkKind3.Checked = ((value & (int)FilterKind.k3) > 0);
				chkKind1.Checked = ((value & (int)FilterKind.k1) > 0);
				chkKind6.Checked = ((value & (int)FilterKind.k6) > 0);
				chkKind5.Checked = ((value & (int)FilterKind.k5) > 0);
				chkKind4.Checked = ((value & (int)FilterKind.k4) > 0);
				chkKind7.Checked = ((value & (int)FilterKind.k7) > 0);
				chkKind2.Checked = ((value & (int)FilterKind.k2) > 0);

				filtervalue = value;
			}
		}

		private void frmFilterKeywords_Load(object sender, EventArgs e)
		{
			this.lblStatus.Text = "";
		}

		private void lstKeywords_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new selection made by btnAdd_Click also passes through here and enables the remove
			// button.
			this.btnRemove.Enabled = (this.lstKeywords.SelectedIndex > -1);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtKeyword.Text.Trim()))
			{
				MessageBox.Show("请先输入关键词语");
				return;
			}
			// The keyword list is capped at 20 entries.
			if (this.lstKeywords.Items.Count >= 20)
			{
				MessageBox.Show("关键词数量超出最大限制20条，无法添加");
				return;
			}

			// The duplicate check uses exact string equality on the trimmed text, so words that
			// differ only in case are both kept.
			if (this.lstKeywords.Items.IndexOf(txtKeyword.Text.Trim()) <= -1)
			{
				this.lstKeywords.Items.Add(txtKeyword.Text.Trim());
				this.lstKeywords.SelectedIndex = this.lstKeywords.Items.Count - 1;
				txtKeyword.Text = "";
			}
			else
			{
				MessageBox.Show("关键词已存在");
				return;
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lstKeywords.SelectedIndex <= -1)
			{
				return;
			}

			lstKeywords.Items.RemoveAt(lstKeywords.SelectedIndex);
		}

		/// <summary>
		/// Builds the mask from the checkboxes; with none checked it returns 0.
		/// </summary>
		public int GetFilterValue()
		{
			FilterKind k = FilterKind.k0;
			if (chkKind1.Checked)
			{
				k |= FilterKind.k1;
			}

			if (chkKind6.Checked)
			{
				k |= FilterKind.k6;
			}

			if (chkKind5.Checked)
			{
				k |= FilterKind.k5;
			}

			if (chkKind4.Checked)
			{
				k |= FilterKind.k4;
			}

			if (chkKind3.Checked)
			{
				k |= FilterKind.k3;
			}

			if (chkKind2.Checked)
			{
				k |= FilterKind.k2;
			}

			if (chkKind7.Checked)
			{
				k |= FilterKind.k7;
			}

			return ((int)k);
		}

		/// <summary>
		/// Returns a new array copied from the list, or null when the list is empty, never an empty
		/// array.
		/// </summary>
		public string[] GetFilterWords()
		{
			string[] words = new string[0];
			string[] result = null;
			if (this.lstKeywords.Items.Count != 0)
			{
				words = new string[this.lstKeywords.Items.Count];
				this.lstKeywords.Items.CopyTo(words, 0);
				result = words;
			}
			return result;
		}
		#region 检测关键字屏蔽参数是否需要更新
		public bool NeedUpdate()
		{
			string[] fds = null;
			string word;
			bool result, differs;

			do
			{
				if (filtervalue != this.GetFilterValue())
				{
					result = true;
					break;
				}

				fds = this.GetFilterWords();

				// GetFilterWords never returns the stored array, so this reference test only
				// matches when both sides are null.
				differs = !(fds == filterstrs);
				if (!differs)
				{
					result = false;
					break;
				}

				if (filterstrs == null || fds == null)
				{
					result = true;
					break;
				}

				int i;
				// With equal lengths, each current word is looked up in the baseline, so order
				// does not matter. With different lengths, a change is reported at once.
				differs = filterstrs.Length == fds.Length;
				if (differs)
				{
					result = false;
					for (i = 0; i < fds.Length; i++)
					{
						word = fds[i];
						differs = Array.IndexOf(filterstrs, word) == -1;
						if (differs)
						{
							result = true;
							break;
						}
					}
				}
				else
				{
					result = true;
				}
			} while (false);
			return result;
		}
		#endregion
		#region 提交关键字屏蔽参数
		private void btnOK_Click(object sender, EventArgs e)
		{
			string[] words = null;
			int flag;
			bool empty;
			string data, word;

			do
			{
				// Requests cancellation of any upload still running before starting a new one.
				while (bgwUpload.IsBusy)
				{
					bgwUpload.CancelAsync();
				}
				words = GetFilterWords();
				flag = GetFilterValue();
				empty = (words == null || words.Length == 0);
				if (!NeedUpdate())
				{
					this.DialogResult = DialogResult.OK;
					break;
				}
				data = "";
				if (!empty)
				{
					data = (string)words[0];
					int index;
					for (index = 1; index < words.Length; index++)
					{
						word = words[index];
						data += ("|" + word);
					}
					// Strips trailing '|' characters.
					data = data.TrimEnd(new char[] { '|' });
				}
				else
				{
					data = "";
				}
				// For example, the words a and b with flags 3 give "a%7cb&flag=3".
				data = HttpUtility.UrlEncode(data) + "&flag=" + flag;
				flagParam = "&flag=-" + (int)FilterKind.all;
				btnRemove.Enabled = btnAdd.Enabled = btnOK.Enabled = grpFilterKind.Enabled = lstKeywords.Enabled = txtKeyword.Enabled = false;
				lblStatus.Text = "正在更新过滤列表...";
				this.bgwUpload.RunWorkerAsync(data);
			} while (false);
		}
		#endregion

		#region 向后台上传关键字屏蔽数据
		private void bgwUpload_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				wwHttp Http = new wwHttp();
				Http.PostMode = 2;
				Http.KeepAlive = true;
				Http.AddPostKey("sn", PublicData.Instance.sn);
				bool k;
				// 127 is the value of FilterKind.all.
				k = this.flagParam == "&flag=-" + (int)FilterKind.all;
				if (k)
				{
					string tmp = (string)e.Argument;
					IDictionaryEnumerator it = tb.GetEnumerator();
					while (it.MoveNext())
					{
						DictionaryEntry dict = (DictionaryEntry)it.Current;
						// Sends the same encoded string under every key in tb.
						Http.AddPostKey(dict.Key.ToString(), tmp);
					}
					string[] url = new string[]{	(string)PublicData.Instance.serverurl,
													(string)"content_stopword.php",
													(string)PublicDataR(),
													(string)"&siteid=",
													(string)PublicData.siteid,
													(string)"&flag=",
													(string)flagParam
												}
												;
					Http.GetUrl(string.Concat(url));
				}
				// Transport errors return ErrorMsg; otherwise the server's verdict comes from the
				// "Errormsg" response header. Exceptions are caught below, so the result is always
				// a string.
				k = Http.Error;
				if (k)
				{
					e.Result = (object)Http.ErrorMsg;
				}
				else
				{
					string result = (string)Http.Headers[(string)"Errormsg"];
					e.Result = result;
				}
			}
			catch (Exception ex)
			{
				e.Result = ex.Message;
			}
		}
		#endregion

		#region 向后台上传数据之后的返回结果关键字屏蔽数据
		private void bgwUpload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A cancelled run returns before the controls are re-enabled.
			if (e.Cancelled)
			{
				return;
			}

			try
			{
				lblStatus.Text = "";
				btnRemove.Enabled = btnAdd.Enabled = btnOK.Enabled = grpFilterKind.Enabled = lstKeywords.Enabled = txtKeyword.Enabled = true;
				if (e.Error != null)
				{
					MyDeBug.debug(e.Error.Message);
					return;
				}
				if (this.flagParam != "&flag=-" + (int)FilterKind.all)
				{
					return;
				}
				if (e.Result.ToString() == "ok")
				{
					this._Update = true;
					// Setting DialogResult on a modal form closes it.
					this.DialogResult = DialogResult.OK;
					return;
				}
				MyDeBug.debug("Error on" + e.Result.ToString());
				// Any other reply keeps the dialog open so the user can retry.
				MessageBox.Show("更新过滤列表失败");
			}
			catch (Exception ex)
			{
				MyDeBug.debug("Error on" + ex.ToString());
			}
		}
		#endregion
	}
}
