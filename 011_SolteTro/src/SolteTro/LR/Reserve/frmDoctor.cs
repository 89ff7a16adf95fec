/*
 * Loads a doctor list from a reservation web server into an editable grid and sends local edits
 * back to the same server. The Load event and the refresh button each set the shared act field,
 * call StartProgress and start backgroundWorker1. DoWork runs off the UI thread: it posts act and
 * the website id to reserve.php, retrying up to three times. For the save action it first attaches
 * a compressed text list of the changed rows. RunWorkerCompleted then stops the progress display
 * and reads the result array, either filling the table from the returned text or closing the
 * dialog. The Cancel flag is shared between the UI thread and the worker, and the timer animates
 * the progress bar only while a request runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using Zoos_Http;

namespace SolteTro.LR.Reserve
{
	public class frmDoctor : Form
	{
		/// <summary>
		/// Set by the cancel button and read by the worker between steps; RunWorkerCompleted clears
		/// it again when the worker reports the String17 result.
		/// </summary>
		public bool Cancel = false;

		/// <summary>
		/// Chosen before each worker run; DoWork and RunWorkerCompleted both compare it with
		/// resource strings to decide what to send and how to handle the reply.
		/// </summary>
		public string act = string.Empty;

		private double _progress = 0.0;

		private IContainer components = null;

		private Button zeroButton;

		private Button cancelButton;

		private Button btnAccept;

		private DataGridView dataGridView1;

		private StatusStrip statusStrip1;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private ToolStripProgressBar toolStripProgressBar1;

		private BindingSource doctorBindingSource;

		private DSReserve dSReserve1;

		private DataGridViewTextBoxColumn Code;

		private DataGridViewTextBoxColumn Name;

		private DataGridViewCheckBoxColumn Hide;

		private Button refreshButton;

		private Timer timer1;

		private BackgroundWorker backgroundWorker1;

		public frmDoctor()
		{
			InitializeComponent();
			Font font = FontSetting.DefaultFont;
			statusStrip1.Font = font;
			this.Font = font;
		}

		/// <summary>
		/// Shows the grid's conversion error with "name" replaced by the localized column label,
		/// then moves the selection and current cell to the failing cell before cancelling the
		/// event.
		/// </summary>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.ThrowException)
			{
				return;
			}
			if (e.Exception == null)
			{
				return;
			}

			MessageBox.Show(e.Exception.Message.Replace("name", Resources.DoctorName), Resources.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			dataGridView1[e.ColumnIndex, e.RowIndex].Selected = true;
			dataGridView1.CurrentCell = dataGridView1[e.ColumnIndex, e.RowIndex];
			e.Cancel = true;
		}

		/// <summary>
		/// Only the second column, which holds name in the AddRange order, is checked, and only
		/// while editing; an empty entry reverts the edit instead of failing validation.
		/// </summary>
		private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!dataGridView1.IsCurrentCellInEditMode)
			{
				return;
			}
			if (e.ColumnIndex != 1)
			{
				return;
			}
			if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
			{
				dataGridView1.CancelEdit();
			}
		}

		private void frmDoctor_Load(object sender, EventArgs e)
		{
			LoadDoctors();
		}

		/// <summary>
		/// The IsBusy guard stops a second request from starting while one is still running.
		/// </summary>
		private void LoadDoctors()
		{
			if (backgroundWorker1.IsBusy)
			{
				return;
			}
			toolStripStatusLabel1.Text = Resources.Str20230613161107;
			act = Resources.String18;
			StartProgress();
			backgroundWorker1.RunWorkerAsync();
		}

		/// <summary>
		/// The cancel button is left enabled so the user can abort a running request.
		/// </summary>
		private void StartProgress()
		{
			refreshButton.Enabled = false;
			zeroButton.Enabled = false;
			btnAccept.Enabled = false;
			toolStripProgressBar1.Visible = true;
			toolStripProgressBar1.Value = 0;
			timer1.Start();
			Cursor = Cursors.WaitCursor;
		}

		private void StopProgress()
		{
			refreshButton.Enabled = true;
			zeroButton.Enabled = true;
			btnAccept.Enabled = true;
			toolStripStatusLabel1.Text = Resources.Str20230613164801;
			toolStripProgressBar1.Visible = false;
			timer1.Stop();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Deleting through the row view marks the row as Deleted rather than removing it, so the
		/// next save can still report it through GetChanges.
		/// </summary>
		private void zeroButton_Click(object sender, EventArgs e)
		{
			DataRowView dataRowView = (DataRowView)doctorBindingSource.Current;
			if (dataRowView == null)
			{
				return;
			}

			dataRowView.Delete();
		}

		/// <summary>
		/// New rows can only be added after the first accept, because the designer turns
		/// AllowUserToAddRows off.
		/// </summary>
		private void btnAccept_Click(object sender, EventArgs e)
		{
			dataGridView1.EndEdit();
			dataGridView1.AllowUserToAddRows = true;
		}

		/// <summary>
		/// Setting DialogResult closes the modal form even if the worker has not yet seen the
		/// cancellation request.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Cancel = true;
			if (backgroundWorker1.IsBusy)
			{
				backgroundWorker1.CancelAsync();
			}
			base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Sending this act makes DoWork build and upload the pending row changes.
		/// </summary>
		private void refreshButton_Click(object sender, EventArgs e)
		{
			if (backgroundWorker1.IsBusy)
			{
				return;
			}
			toolStripStatusLabel1.Text = Resources.Str20230613164156;
			act = Resources.Str20230613164038;
			StartProgress();
			backgroundWorker1.RunWorkerAsync();
		}

		/// <summary>
		/// The bar slows in stages because the real duration is unknown. At a 400 ms interval, 13
		/// ticks of 5.2 give 67.6, which shows as 68; later steps of 1.6, 0.2 and 0.04 keep the bar
		/// short of 100 until StopProgress hides it.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (toolStripProgressBar1.Value < 65)
			{
				_progress += 5.2;
				if (_progress <= 100.0)
				{
					toolStripProgressBar1.Value = Convert.ToInt32(_progress);
				}
				return;
			}
			if (toolStripProgressBar1.Value < 85)
			{
				_progress += 1.6;
				if (_progress <= 100.0)
				{
					toolStripProgressBar1.Value = Convert.ToInt32(_progress);
				}
				return;
			}
			if (toolStripProgressBar1.Value < 95)
			{
				_progress += 0.2;
				if (_progress <= 100.0)
				{
					toolStripProgressBar1.Value = Convert.ToInt32(_progress);
				}
				return;
			}
			if (toolStripProgressBar1.Value < 100)
			{
				_progress += 0.04;
				if (_progress <= 100.0)
				{
					toolStripProgressBar1.Value = Convert.ToInt32(_progress);
				}
			}
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			StreamReader streamReader = null;
			try
			{
				string[] array = (string[])e.Argument;
				wwHttp wwHttp2 = new wwHttp();
				wwHttp2.PostMode = 2;
				wwHttp2.KeepAlive = true;
				int i = 0;
				while (true)
				{
					// A retry adds the extra "w" key before the regular keys.
					if (i > 0)
					{
						wwHttp2.AddPostKey("w", "");
					}
					wwHttp2.AddPostKey("i", act);
					wwHttp2.AddPostKey("N", Settings.Default.websiteid);
					// Each added, modified or deleted row becomes one line of space-separated,
					// URL-encoded fields. The buffer is compressed by ZipClass and attached as
					// "filename". Deleted rows are read through DataRowVersion.Original because a
					// deleted DataRow has no current values.
					if (act.CompareTo(Resources.Str20230613164038) == 0)
					{
						bool flag = false;
						using (MemoryStream memoryStream = new MemoryStream())
						{
							using (StreamWriter streamWriter = new StreamWriter(memoryStream))
							{
								char c = ' ';
								DataTable changes = dSReserve1.Doctor.GetChanges(DataRowState.Added);
								string value = string.Empty;
								if (changes != null && changes.Rows.Count > 0)
								{
									foreach (DataRow item in changes.Rows)
									{
										flag = true;
										value = "insert into doctor (reg_no)values (" + c + HttpUtility.UrlEncode(item["name"].ToString());
										streamWriter.WriteLine(value);
									}
								}
								changes = dSReserve1.Doctor.GetChanges(DataRowState.Modified);
								if (changes != null && changes.Rows.Count > 0)
								{
									foreach (DataRow item2 in changes.Rows)
									{
										flag = true;
										value = "update doctor set hide= " + c + HttpUtility.UrlEncode(item2["reg_no"].ToString()) + c + HttpUtility.UrlEncode(item2["name"].ToString());
										streamWriter.WriteLine(value);
									}
								}
								changes = dSReserve1.Doctor.GetChanges(DataRowState.Deleted);
								if (changes != null && changes.Rows.Count > 0)
								{
									foreach (DataRow item3 in changes.Rows)
									{
										flag = true;
										value = "update doctor set hide= " + c + HttpUtility.UrlEncode(item3["reg_no", DataRowVersion.Original].ToString());
										streamWriter.WriteLine(value);
									}
								}
								streamWriter.Flush();
								MemoryStream memoryStream2 = new MemoryStream();
								ZipClass.CompressStream(memoryStream, memoryStream2);
								wwHttp2.AddPostZipFile("filename", memoryStream2);
							}
						}
						// With no pending changes the worker returns String3 without contacting
						// the server.
						if (!flag)
						{
							e.Result = new object[1]
							{
								Resources.String3
							};
							return;
						}
					}
					if (backgroundWorker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					if (Cancel)
					{
						e.Result = new object[1]
						{
							Resources.String17
						};
						return;
					}
					string urlName = PublicData.Instance.yuyue_server + "/Reservation/reserve.php";
					streamReader = wwHttp2.GetUrlStream(urlName);
					// A failed request is retried; after the third failure the result is "0" plus
					// the library's error text.
					if (wwHttp2.Error)
					{
						i++;
						if (i >= 3)
						{
							e.Result = new object[2]
							{
								"0",
								wwHttp2.ErrorMsg
							};
							return;
						}
						continue;
					}
					break;
				}
				// The ReturnNum header decides the outcome. A missing value gives "0" with
				// String20, and a value ending in String3 means the body is read. Any other value
				// is returned as the first element.
				string text = wwHttp2.WebResponse.Headers["ReturnNum"];
				if (string.IsNullOrEmpty(text))
				{
					e.Result = new object[2]
					{
						"0",
						Resources.String20
					};
					return;
				}
				if (text.EndsWith(Resources.String3))
				{
					MemoryStream resultStream = null;
					long contentLength = wwHttp2.WebResponse.ContentLength;
					// The body is copied in 1024-byte chunks into a buffer sized from
					// ContentLength, checking both cancel paths after each chunk. It is then
					// expanded into a stream rewound to position 0.
					if (streamReader != null && contentLength > 0L)
					{
						byte[] array2 = new byte[contentLength];
						long num = 1024L;
						byte[] array3 = new byte[num];
						long num2 = 1L;
						long num3 = 0L;
						while (num2 > 0L)
						{
							num2 = streamReader.BaseStream.Read(array3, 0, (int)num);
							if (num2 > 0L)
							{
								Array.Copy(array3, 0L, array2, num3, num2);
								num3 += num2;
								if (Cancel)
								{
									streamReader.Close();
									streamReader = null;
									e.Result = new object[1] { Resources.String17 };
									return;
								}
								if (backgroundWorker.CancellationPending)
								{
									streamReader.Close();
									streamReader = null;
									e.Cancel = true;
									return;
								}
							}
						}
						streamReader.Close();
						streamReader = null;
						if (Cancel)
						{
							e.Result = new object[1] { Resources.String17 };
							return;
						}
						resultStream = new MemoryStream();
						ZipClass.ExpandBytes(array2, resultStream);
						resultStream.Position = 0L;
						array2 = null;
					}
					// Only the load action passes the expanded stream on as the second element.
					if (act.CompareTo(Resources.String18) == 0)
					{
						e.Result = new object[2]
						{
							Resources.String3,
							resultStream
						};
						return;
					}
					if (act.CompareTo(Resources.Str20230613164038) == 0)
					{
						e.Result = new object[1] { Resources.String3 };
						return;
					}
					e.Result = new object[2] { Resources.String3, "" };
					return;
				}
				e.Result = new object[2]
				{
					text,
					"0"
				};
			}
			catch (Exception ex)
			{
				// Any exception becomes a "0" result, so the completion handler shows the
				// connection-failure message.
				e.Result = new object[2]
				{
					"0",
					ex.Message
				};
				MyDeBug.debug(Resources.String4 + ex);
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
					streamReader = null;
				}
			}
		}

		/// <summary>
		/// StopProgress runs first so the buttons are re-enabled on every exit path, including
		/// cancellation.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				StopProgress();
				string text = string.Empty;
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					return;
				}
				object[] array = (object[])e.Result;
				// Every first element ending in "0" is treated as a failed connection, including
				// the "0" results produced by DoWork.
				if (array[0].ToString().EndsWith("0"))
				{
					MessageBox.Show(CommonResources.ConnectFailed);
					return;
				}
				if (array[0].ToString().CompareTo(Resources.String3) != 0)
				{
					if (array[0].ToString().CompareTo(Resources.String17) == 0)
					{
						Cancel = false;
						return;
					}
					MessageBox.Show(array[0].ToString());
					return;
				}
				if (act.CompareTo(Resources.String18) == 0)
				{
					MemoryStream memoryStream = (MemoryStream)array[1];
					StreamReader streamReader = new StreamReader(memoryStream);
					char c = ' ';
					// Each line is split on spaces into reg_no, name and hide, which are decoded
					// and converted through CheckData. A line with fewer fields than the table has
					// columns ends the parsing. AcceptChanges then marks the loaded rows
					// unchanged, so only later edits appear in GetChanges.
					while ((text = streamReader.ReadLine()) != null)
					{
						string[] array2 = text.Split(c);
						if (array2.Length < dSReserve1.Doctor.Columns.Count)
						{
							break;
						}
						dSReserve1.Doctor.Rows.Add(CheckData.Check_Int(HttpUtility.UrlDecode(array2[0])), HttpUtility.UrlDecode(array2[1]), CheckData.Check_Bool(HttpUtility.UrlDecode(array2[2])));
					}
					memoryStream.Close();
					dSReserve1.Doctor.AcceptChanges();
				}
				else if (act.CompareTo(Resources.Str20230613164038) == 0)
				{
					// A successful save closes the dialog with OK.
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug(Resources.String21 + ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid binds to the doctor table of dSReserve1 through doctorBindingSource, with
		/// reg_no and hide hidden and only name shown. The timer ticks every 400 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.zeroButton = new Button();
			this.cancelButton = new Button();
			this.refreshButton = new Button();
			this.dataGridView1 = new DataGridView();
			this.Code = new DataGridViewTextBoxColumn();
			this.Name = new DataGridViewTextBoxColumn();
			this.Hide = new DataGridViewCheckBoxColumn();
			this.doctorBindingSource = new BindingSource(this.components);
			this.dSReserve1 = new DSReserve();
			this.statusStrip1 = new StatusStrip();
			this.toolStripStatusLabel1 = new ToolStripStatusLabel();
			this.toolStripProgressBar1 = new ToolStripProgressBar();
			this.btnAccept = new Button();
			this.timer1 = new Timer(this.components);
			this.backgroundWorker1 = new BackgroundWorker();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			((ISupportInitialize)this.doctorBindingSource).BeginInit();
			((ISupportInitialize)this.dSReserve1).BeginInit();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.zeroButton.Location = new Point(85, 240);
			this.zeroButton.Name = "clearButton";
			this.zeroButton.Size = new Size(75, 25);
			this.zeroButton.TabIndex = 9;
			this.zeroButton.Text = "取消隱藏";
			this.zeroButton.UseVisualStyleBackColor = true;
			this.zeroButton.Click += new EventHandler(zeroButton_Click);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(285, 240);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "離開";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(cancelButton_Click);
			this.refreshButton.Location = new Point(203, 240);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new Size(75, 25);
			this.refreshButton.TabIndex = 6;
			this.refreshButton.Text = "更新";
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new EventHandler(refreshButton_Click);
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoGenerateColumns = false;
			this.dataGridView1.BackgroundColor = Color.White;
			this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(this.Code, this.Name, this.Hide);
			this.dataGridView1.DataSource = this.doctorBindingSource;
			this.dataGridView1.Location = new Point(7, 6);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new Size(352, 227);
			this.dataGridView1.TabIndex = 5;
			this.dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
			this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
			this.Code.DataPropertyName = "reg_no";
			this.Code.HeaderText = "reg_no";
			this.Code.Name = "Code";
			this.Code.Visible = false;
			this.Name.DataPropertyName = "name";
			this.Name.HeaderText = "醫生姓名";
			this.Name.Name = "Name";
			this.Name.Width = 300;
			this.Hide.DataPropertyName = "hide";
			this.Hide.HeaderText = "hide";
			this.Hide.Name = "Hide";
			this.Hide.Visible = false;
			this.doctorBindingSource.DataMember = "doctor";
			this.doctorBindingSource.DataSource = this.dSReserve1;
			this.dSReserve1.DataSetName = "dSReserve";
			this.dSReserve1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripProgressBar1 });
			this.statusStrip1.Location = new Point(0, 270);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new Size(366, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 29;
			this.statusStrip1.Text = "statusStrip1";
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new Size(351, 17);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.Text = "";
			this.toolStripStatusLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new Size(100, 16);
			this.toolStripProgressBar1.Visible = false;
			this.btnAccept.Location = new Point(6, 240);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new Size(75, 25);
			this.btnAccept.TabIndex = 30;
			this.btnAccept.Text = "確定";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new EventHandler(btnAccept_Click);
			this.timer1.Interval = 400;
			this.timer1.Tick += new EventHandler(timer1_Tick);
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(366, 292);
			base.Controls.Add(this.btnAccept);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.zeroButton);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.refreshButton);
			base.Controls.Add(this.dataGridView1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmDoctor";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "醫生資料檢查";
			base.Load += new EventHandler(frmDoctor_Load);
			((ISupportInitialize)this.dataGridView1).EndInit();
			((ISupportInitialize)this.doctorBindingSource).EndInit();
			((ISupportInitialize)this.dSReserve1).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
