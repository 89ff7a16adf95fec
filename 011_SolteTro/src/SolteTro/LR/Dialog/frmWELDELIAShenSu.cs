/*
 * A dialog that loads a list of message types from a server and then posts a typed text message to
 * the same server page. On load it builds an in-memory two-column table and starts a refresh. Both
 * the refresh and the send run on one BackgroundWorker, and the `act` field picks which request
 * DoWork builds and which branch RunWorkerCompleted takes. DoWork posts to upload_act.aspx and
 * checks the "result" response header; on success it reads and expands the body into a stream,
 * which the completion handler parses into the combo box. The shared `Cancel` flag is polled by
 * the worker between steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;
namespace SolteTro.LR.Dialog
{
	public class frmWELDELIAShenSu : Form
	{
		/// <summary>
		/// Set by btnRefreshTag_Click and polled in DoWork; RunWorkerCompleted clears it after the
		/// worker reports the user-cancel result, so the next request is not stopped at once.
		/// </summary>
		public bool Cancel = false;
		/// <summary>
		/// Read by both DoWork and RunWorkerCompleted, so it is only assigned after an IsBusy check
		/// confirms the worker is idle.
		/// </summary>
		public string act = string.Empty;
		/// <summary>
		/// SN is the primary key, and each refresh appends its rows here, so a repeated SN makes
		/// Rows.Add throw inside RunWorkerCompleted's try block.
		/// </summary>
		private DataTable db = null;
		/// <summary>
		/// Posted with every request, whichever action is run.
		/// </summary>
		public string ChatID = string.Empty;
		private IContainer components = null;
		private BackgroundWorker bkwoke_SendMessage;
		private Label label1;
		private ComboBox cmbProject;
		private TextBox txtTag;
		private Label label2;
		private Button btnSave;
		private Button btnRefreshTag;
		private Label label3;
		/// <summary>
		/// Posted as bak2, and only with the send request.
		/// </summary>
		public string S_SiteID = string.Empty;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.cmbProject = new ComboBox();
			this.txtTag = new TextBox();
			this.label2 = new Label();
			this.btnSave = new Button();
			this.btnRefreshTag = new Button();
			this.label3 = new Label();
			this.bkwoke_SendMessage = new BackgroundWorker();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 23);
			this.label1.Name = "label1";
			this.label1.Size = new Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "讯息类型";
			this.cmbProject.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbProject.FormattingEnabled = true;
			this.cmbProject.Location = new Point(76, 19);
			this.cmbProject.Name = "cmbProject";
			this.cmbProject.Size = new Size(292, 20);
			this.cmbProject.TabIndex = 1;
			this.txtTag.Location = new Point(76, 60);
			this.txtTag.Multiline = true;
			this.txtTag.Name = "txtTag";
			this.txtTag.ScrollBars = ScrollBars.Vertical;
			this.txtTag.Size = new Size(292, 206);
			this.txtTag.TabIndex = 2;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 63);
			this.label2.Name = "label2";
			this.label2.Size = new Size(59, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "讯息内容";
			this.btnSave.Location = new Point(213, 279);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 25);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "发送";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnRefreshTag.Location = new Point(294, 279);
			this.btnRefreshTag.Name = "btnRefreshTag";
			this.btnRefreshTag.Size = new Size(75, 25);
			this.btnRefreshTag.TabIndex = 5;
			this.btnRefreshTag.Text = "刷新";
			this.btnRefreshTag.UseVisualStyleBackColor = true;
			this.btnRefreshTag.Click += new EventHandler(this.btnRefreshTag_Click);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(5, 289);
			this.label3.Name = "label4";
			this.label3.Size = new Size(143, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "重要度";
			this.bkwoke_SendMessage.WorkerSupportsCancellation = true;
			this.bkwoke_SendMessage.DoWork += new DoWorkEventHandler(this.bkwoke_SendMessage_DoWork);
			this.bkwoke_SendMessage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bkwoke_SendMessage_RunWorkerCompleted);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(386, 311);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.btnRefreshTag);
			base.Controls.Add(this.btnSave);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtTag);
			base.Controls.Add(this.cmbProject);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmWELDELIAShenSu";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "YAT声讯客服";
			base.Load += new EventHandler(this.frmWELDELIAShenSu_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		public frmWELDELIAShenSu()
		{
			this.InitializeComponent();
			this.Font = new Font("宋体", 9f);
		}
		/// <summary>
		/// Runs with no argument, so e.Argument is null; DoWork indexes it only in the send branch.
		/// </summary>
		private void RefreshRelTag()
		{
			if (this.bkwoke_SendMessage.IsBusy)
			{
				return;
			}
			this.label3.Text = "载入关联标签中...";
			this.act = "refresh_weldelia_rel_tag";
			this.BeginWaiting();
			this.bkwoke_SendMessage.RunWorkerAsync();
		}
		private void BeginWaiting()
		{
			this.label3.Visible = true;
			// Only the labels and the send button are disabled; the combo box, the text box and
			// the second button stay usable while a request runs.
			this.label1.Enabled = (this.label2.Enabled = (this.btnSave.Enabled = false));
			this.Cursor = Cursors.WaitCursor;
		}
		private void EndWaiting()
		{
			this.label3.Visible = false;
			this.label1.Enabled = (this.label2.Enabled = (this.btnSave.Enabled = true));
			this.label3.Text = string.Empty;
			this.Cursor = Cursors.Default;
		}
		private void frmWELDELIAShenSu_Load(object sender, EventArgs e)
		{
			this.db = new DataTable();
			this.db.Columns.Add("SN", typeof(string));
			this.db.Columns.Add("VALUE", typeof(string));
			this.db.PrimaryKey = new DataColumn[]
			{
				this.db.Columns[0]
			};
			this.RefreshRelTag();
		}
		private void btnSave_Click(object sender, EventArgs e)
		{
			int object_ = CheckData.Check_Int(this.cmbProject.SelectedValue);
			string string_ = this.txtTag.Text.Trim();
			// Only text that is empty after trimming is refused.
			bool bool_0 = !string.IsNullOrEmpty(string_);
			if (!bool_0)
			{
				MessageBox.Show("请输入讯息内容");
				return;
			}
			if (this.bkwoke_SendMessage.IsBusy)
			{
				return;
			}
			this.label3.Text = "发送讯息中...";
			this.act = "send_weldelia_shensu";
			this.BeginWaiting();
			// DoWork reads these back by position: 0 is the type, 1 is the text and 2 is the site
			// id.
			this.bkwoke_SendMessage.RunWorkerAsync(new string[]
			{
				object_.ToString(),
				string_,
				this.S_SiteID
			});
		}
		private void bkwoke_SendMessage_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker sender_ = sender as BackgroundWorker;
			StreamReader readerStream = null;
			try
			{
				try
				{
					string[] array = (string[])e.Argument;
					wwHttp wwHttp = null;
					wwHttp = new wwHttp();
					wwHttp.PostMode = 2;
					wwHttp.KeepAlive = true;
					int int_0 = 0;
					// Retries only on wwHttp.Error: failures on attempts 1 and 2 continue, and a
					// third returns ERROR:0 with the error message. Keys are added again to the
					// same wwHttp on each pass, and from the second pass an empty bak1 key comes
					// first.
					while (true)
					{
						if (int_0 > 0)
						{
							wwHttp.AddPostKey("bak1", "");
						}
						wwHttp.AddPostKey("act", this.act);
						wwHttp.AddPostKey("site_id", Properties.Settings.Default.websiteid);
						wwHttp.AddPostKey("ChatID", this.ChatID);
						if (string.Compare(this.act, "send_weldelia_shensu") == 0)
						{
							wwHttp.AddPostKey("qianshou", HttpUtility.UrlEncode(array[0]));
							wwHttp.AddPostKey("fa", HttpUtility.UrlEncode(array[1]));
							wwHttp.AddPostKey("bak2", array[2]);
						}
						// Both cancel routes are checked before each request: CancelAsync sets
						// e.Cancel, while the flag returns the user-cancel result.
						if (sender_.CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						if (this.Cancel)
						{
							e.Result = new object[]
							{
								"用户取消"
							};
							return;
						}
						string text = PublicData.Instance.brilador_server + "upload_act.aspx";
						readerStream = wwHttp.GetUrlStream(text);
						if (wwHttp.Error)
						{
							int_0++;
							if (int_0 < 3)
							{
								continue;
							}
							e.Result = new object[]
							{
								"ERROR:0",
								wwHttp.ErrorMsg
							};
							return;
						}
						break;
					}
					// A missing header gives an error pair, a value ending in OK means success,
					// and any other value is passed back as the message.
					string status = wwHttp.WebResponse.Headers["result"];
					if (string.IsNullOrEmpty(status))
					{
						e.Result = new object[]
						{
							"ERROR:0",
							"ERROR:12"
						};
						return;
					}
					if (status.EndsWith("OK"))
					{
						MemoryStream memoryStream = null;
						long contentLength = wwHttp.WebResponse.ContentLength;
						// The body is read in 1024-byte chunks into a buffer sized by
						// ContentLength; for 2500 bytes the reads return 1024, 1024, 452 and then
						// 0. With no body, memoryStream stays null.
						if (readerStream != null && contentLength > 0L)
						{
							byte[] __ = new byte[contentLength];
							long long_ = 1024L;
							byte[] array2 = new byte[long_];
							long num3 = 1L;
							long num4 = 0L;
							while (num3 > 0L)
							{
								num3 = (long)readerStream.BaseStream.Read(array2, 0, (int)long_);
								if (num3 > 0L)
								{
									Array.Copy(array2, 0L, __, num4, num3);
									num4 += num3;
									if (this.Cancel)
									{
										readerStream.Close();
										readerStream = null;
										e.Result = new object[]
										{
											"用户取消"
										};
										return;
									}
									if (sender_.CancellationPending)
									{
										readerStream.Close();
										readerStream = null;
										e.Cancel = true;
										return;
									}
								}
							}
							readerStream.Close();
							readerStream = null;
							if (this.Cancel)
							{
								e.Result = new object[]
								{
									"用户取消"
								};
								return;
							}
							memoryStream = new MemoryStream();
							ZipClass.ExpandBytes(__, memoryStream);
							// The stream is rewound so the completion handler reads the expanded
							// data from its start, and that handler closes it.
							memoryStream.Position = 0L;
							__ = null;
						}
						if (string.Compare(this.act, "refresh_weldelia_rel_tag") == 0)
						{
							e.Result = new object[]
							{
								"OK",
								memoryStream
							};
							return;
						}
						if (string.Compare(this.act, "send_weldelia_shensu") == 0)
						{
							e.Result = new object[]
							{
								"OK"
							};
							return;
						}
						e.Result = new object[]
						{
							"OK",
							""
						};
						return;
					}
					e.Result = new object[]
					{
						status,
						"ERROR:0"
					};
				}
				catch (Exception ex)
				{
					e.Result = new object[]
					{
						"ERROR:0",
						ex.Message
					};
					MyDeBug.debug("发送讯息:" + ex.ToString());
				}
			}
			finally
			{
				// Closes the response reader on every early return or exception.
				if (readerStream != null)
				{
					readerStream.Close();
					readerStream = null;
				}
			}
		}
		private void bkwoke_SendMessage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			object[] array = null;
			MemoryStream memoryStream = null;
			StreamReader readerStream = null;
			try
			{
				this.EndWaiting();
				// For cancellation or error, the UI has already been restored and no message is
				// shown.
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					return;
				}
				array = (object[])e.Result;
				// Matches worker errors and also any server status that ends with ERROR:0.
				if (array[0].ToString().EndsWith("ERROR:0"))
				{
					MessageBox.Show("服務器連接中斷！");
					return;
				}
				if (string.Compare(array[0].ToString(), "OK") != 0)
				{
					if (string.Compare(array[0].ToString(), "用户取消") != 0)
					{
						MessageBox.Show(array[0].ToString());
						return;
					}
					this.Cancel = false;
					return;
				}
				if (string.Compare(this.act, "refresh_weldelia_rel_tag") == 0)
				{
					memoryStream = (MemoryStream)array[1];
					readerStream = new StreamReader(memoryStream);
					string string_;
					// Each line is split on spaces. Lines with fewer than two fields are skipped,
					// extra fields are ignored, and the second field is URL-decoded.
					while ((string_ = readerStream.ReadLine()) != null)
					{
						string[] array3 = string_.Split(new char[]
						{
							' '
						});
						if (array3.Length >= 2)
						{
							this.db.Rows.Add(new object[]
							{
								CheckData.Check_Int(array3[0]),
								HttpUtility.UrlDecode(array3[1])
							});
						}
					}
					memoryStream.Close();
					// The display and value members are set before DataSource, so the binding uses
					// VALUE for text and SN for SelectedValue.
					this.cmbProject.DisplayMember = "VALUE";
					this.cmbProject.ValueMember = "SN";
					this.cmbProject.DataSource = this.db;
				}
				else if (string.Compare(this.act, "send_weldelia_shensu") == 0)
				{
					MessageBox.Show("上传讯息成功");
					// Setting DialogResult closes the dialog when it is shown modally.
					base.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug("向前端发送message讯息=" + ex.ToString());
			}
		}
		/// <summary>
		/// Sets the flag, asks a running worker to cancel, and closes the dialog with Cancel.
		/// </summary>
		private void btnRefreshTag_Click(object sender, EventArgs e)
		{
			this.Cancel = true;
			if (this.bkwoke_SendMessage.IsBusy)
			{
				this.bkwoke_SendMessage.CancelAsync();
			}
			base.DialogResult = DialogResult.Cancel;
		}
	}
}
