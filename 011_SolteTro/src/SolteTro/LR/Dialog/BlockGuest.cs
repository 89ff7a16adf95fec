/*
 * Lists guest chat sessions from the shared Chattb table and lets the user act on the selected
 * one. The binding source keeps only rows where ChatFrom is 'Guest', IsBlock is 0 and blockBy is
 * 'agent', showing visitor and keyed by sessionid. Selecting an entry enables both action buttons.
 * Btn_Block writes the session's details and content to an HTML file and opens it, while
 * Btn_Goback resets the row's IsBlock flag and passes the row to the owning MainFrm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{

	public partial class BlockGuestFrm : Form
	{
		private System.ComponentModel.IContainer components = null;
		private ListBox lb_SessionList;
		private Button Btn_Block;
		private Button Btn_Goback;
		private Label Label1;
		private BindingSource SessionBindingSource;
		private Button Bt_Cancel;

		public BlockGuestFrm() : base()
		{
			// 此调用是设计器所必需的。
			InitializeComponent();

			// 在 InitializeComponent() 调用之后添加任何初始化。
			this.Font = App.GetFont();
			Label1.Text = App.Template.Api.User_BlockGuestTip();
			SessionBindingSource.DataSource = PublicData.Instance.ods.Chattb;
			SessionBindingSource.Filter = $"ChatFrom = 'Guest' AND IsBlock = 0 AND blockBy = 'agent'";
			lb_SessionList.DataSource = SessionBindingSource;
			lb_SessionList.DisplayMember = "visitor";
			lb_SessionList.ValueMember = "sessionid";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockGuestFrm));
			this.lb_SessionList = new System.Windows.Forms.ListBox();
			this.Btn_Block = new System.Windows.Forms.Button();
			this.Btn_Goback = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.SessionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Bt_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.SessionBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// lb_SessionList
			// 
			this.lb_SessionList.AccessibleDescription = null;
			this.lb_SessionList.AccessibleName = null;
			resources.ApplyResources(this.lb_SessionList, "lb_SessionList");
			this.lb_SessionList.BackgroundImage = null;
			this.lb_SessionList.Font = null;
			this.lb_SessionList.FormattingEnabled = true;
			this.lb_SessionList.Name = "lb_SessionList";
			this.lb_SessionList.SelectedIndexChanged += new System.EventHandler(this.Lb_SessionList_SelectedIndexChanged);
			// 
			// Btn_Block
			// 
			this.Btn_Block.AccessibleDescription = null;
			this.Btn_Block.AccessibleName = null;
			resources.ApplyResources(this.Btn_Block, "Btn_Block");
			this.Btn_Block.BackgroundImage = null;
			this.Btn_Block.Font = null;
			this.Btn_Block.Name = "Btn_Block";
			this.Btn_Block.UseVisualStyleBackColor = true;
			this.Btn_Block.Click += new System.EventHandler(this.Btn_Block_Click);
			// 
			// Btn_Goback
			// 
			this.Btn_Goback.AccessibleDescription = null;
			this.Btn_Goback.AccessibleName = null;
			resources.ApplyResources(this.Btn_Goback, "Btn_Goback");
			this.Btn_Goback.BackgroundImage = null;
			this.Btn_Goback.Font = null;
			this.Btn_Goback.Name = "Btn_Goback";
			this.Btn_Goback.UseVisualStyleBackColor = true;
			this.Btn_Goback.Click += new System.EventHandler(this.Btn_Goback_Click);
			// 
			// Label1
			// 
			this.Label1.AccessibleDescription = null;
			this.Label1.AccessibleName = null;
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Font = null;
			this.Label1.Name = "Label1";
			// 
			// Bt_Cancel
			// 
			this.Bt_Cancel.AccessibleDescription = null;
			this.Bt_Cancel.AccessibleName = null;
			resources.ApplyResources(this.Bt_Cancel, "Bt_Cancel");
			this.Bt_Cancel.BackgroundImage = null;
			this.Bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Bt_Cancel.Font = null;
			this.Bt_Cancel.Name = "Bt_Cancel";
			this.Bt_Cancel.UseVisualStyleBackColor = true;
			this.Bt_Cancel.Click += new System.EventHandler(this.Bt_Cancel_Click);
			// 
			// BlockGuest
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.Bt_Cancel;
			this.Controls.Add(this.Bt_Cancel);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.Btn_Goback);
			this.Controls.Add(this.Btn_Block);
			this.Controls.Add(this.lb_SessionList);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Name = "BlockGuest";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.SessionBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		private void Bt_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Lb_SessionList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, including after the filtered list
			// empties, so both buttons turn off then.
			bool selected = lb_SessionList.SelectedIndex > -1;
			Btn_Goback.Enabled = selected;
			Btn_Block.Enabled = selected;
		}

		private void Btn_Block_Click(object sender, EventArgs e)
		{
			if (lb_SessionList.Items.Count == 0 || lb_SessionList.SelectedIndex < 0)
			{
				return;
			}
			// The row is looked up again by sessionid, so the click does nothing if the row has
			// left the table.
			DataRow session = PublicData.Instance.ods.Chattb.FindBysessionid(lb_SessionList.SelectedValue.ToString());
			if (session == null)
			{
				return;
			}
			string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + AppPaths.DataFolderName() + @"\";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			// This removes any copy in the shared data folder; the new file goes into the
			// per-website subfolder built next.
			File.Delete(path + "blacklists.html");
			path = path + Settings.Default.websiteid + @"\";
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			path = path + "blacklists.html";
			// CreateText overwrites an earlier file for this website.
			StreamWriter sw = File.CreateText(path);
			string yktinfo = App.Template.Api.User_YKTFormCss();
			yktinfo += CheckData.MakeYKTInfoHtml(session["inTime"].ToString(), false);
			// Without visitorFrom, only the session-time block is added, with no visitor details.
			if (session["visitorFrom"].Equals(DBNull.Value))
			{
				yktinfo += CheckData.MakeSessionInfoHtml(session["outtime"].ToString(), "", "");
			}
			else
			{
				yktinfo = yktinfo + CheckData.MakeInfoHtml(session["visitorFrom"].ToString(), session["sessionName"].ToString(),
												session["visitorWeb"].ToString(), "")
						+ CheckData.MakeSessionInfoHtml(session["outtime"].ToString(), "", "");
			}
			yktinfo += App.Template.Api.User_YKTContentHead();
			yktinfo += session["content"].ToString();
			string[] fonts = PublicData.Instance.fonts.Split('|');
			string style = "";
			// At least six parts are needed. For "a|b|c|d|e|f" the style lines are e, b, a, d, c,
			// f. With fewer parts, no style block is written.
			if (fonts.Length > 5)
			{
				style = string.Concat(new string[]
				{
					"<style type=\"text/css\">",
					fonts[4],
					"\r\n",
					fonts[1],
					"\r\n",
					fonts[0],
					"\r\n",
					fonts[3],
					"\r\n",
					fonts[2],
					"\r\n",
					fonts[5],
					"</style>"
				});
				sw.Write(style);
			}
			sw.Write(yktinfo);
			sw.Close();
			App.ShowHtml(path);
		}

		private void Btn_Goback_Click(object sender, EventArgs e)
		{
			if (lb_SessionList.SelectedIndex < 0)
			{
				return;
			}
			// The form must be shown with a MainFrm owner, since the cast and the DoChatNode call
			// depend on it.
			MainFrm mf = (MainFrm)this.Owner;
			DataRow session = PublicData.Instance.ods.Chattb.FindBysessionid(lb_SessionList.SelectedValue.ToString());
			if (session == null)
			{
				return;
			}
			session["IsBlock"] = 0;
			// AcceptChanges marks the row unchanged, so the reset is not left as a pending edit.
			session.AcceptChanges();
			mf.DoChatNode(session);
		}
	}
}
