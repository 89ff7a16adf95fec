/*
 * Shows a server-supplied HTML page for one record in an embedded browser and lets the user accept
 * or reject it. On load, the constructor builds a styled blank page from the form font and a
 * pipe-separated font list. A background worker then posts ID and Rid to the server and feeds the
 * URL-decoded response header into HtmlContent. The OK and Cancel buttons reuse the same worker
 * with a different act value and arguments. A successful submit ends the dialog with
 * DialogResult.OK. The shared act field must be set before each RunWorkerAsync, because both the
 * worker and the completion handler branch on it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
	public class frmVerify : Form
	{
		/// <summary>
		/// Checked by the worker before each request; when it is true the worker returns the cancel
		/// marker instead of posting, and the completion handler then resets it to false.
		/// </summary>
		public bool Cancel = false;

		/// <summary>
		/// Selects which request the worker builds and how its result is read, so it is assigned
		/// before every RunWorkerAsync call.
		/// </summary>
		public string act = string.Empty;

		private string rid = string.Empty;

		private string id = string.Empty;

		/// <summary>
		/// Set by the OK and Cancel buttons to record which one started the submit request.
		/// </summary>
		public string Action = string.Empty;

		private IContainer components = null;

		private MyWebBrowser browser;

		private Button btnCancel;

		private BackgroundWorker bgWork;

		private Button btnCopyHtml;

		private Button btnCopyText;

		private Button btnOk;

		private Label lblMessage;

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Rid
		{
			get
			{
				return rid;
			}
			set
			{
				rid = value;
			}
		}

		public string Html
		{
			get
			{
				return browser.Document.Body.InnerHtml;
			}
		}

		public frmVerify()
		{
			// The font is assigned before LoadPage because the generated page text embeds
			// Font.Name several times.
			InitializeComponent();
			Font = (Font)hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
			LoadPage();
		}

		private static string Str(int key)
		{
			return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(key);
		}

		private void frmVerify_Load(object sender, EventArgs e)
		{
			ShowWait();
			act = Str(95038);
			// The argument order matters: for this act the worker reads args[0] as ID and args[1]
			// as Rid.
			bgWork.RunWorkerAsync(new object[] { ID, Rid });
		}

		/// <summary>
		/// Applies HTML that HtmlContent stored in Tag while the body did not exist yet. Clearing
		/// Tag afterwards keeps later DocumentCompleted events from reapplying stale content.
		/// </summary>
		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (browser.Tag == null)
			{
				return;
			}
			browser.Document.Body.InnerHtml = browser.Tag.ToString();
			browser.Tag = null;
		}

		private void LoadPage()
		{
			// Indexes 0 through 5 are used below, so at least six entries are needed. For example,
			// "a|b|c|d|e" gives five entries and the browser is left without a document.
			string[] fonts = PublicData.Instance.fonts.Split(new char[] { '|' });
			if (fonts.Length <= 5)
			{
				return;
			}
			browser.DocumentText = string.Concat(new string[]
			{
				Str(13118),
				(string)KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.YYGSntBA01b(),
				Str(13678),
				(string)KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR(),
				Str(95058),
				Font.Name,
				Str(95412),
				Font.Name,
				Str(95558),
				Font.Name,
				Str(95648),
				fonts[4],
				Str(14626),
				Font.Name,
				Str(95648),
				fonts[1],
				Str(14696),
				Font.Name,
				Str(95648),
				fonts[0],
				Str(14758),
				Font.Name,
				Str(95648),
				fonts[3],
				Str(14882),
				Font.Name,
				Str(14572),
				fonts[3],
				Str(14824),
				Font.Name,
				Str(95648),
				fonts[2],
				Str(14950),
				Font.Name,
				Str(14572),
				fonts[2],
				Str(15010),
				Font.Name,
				Str(14572),
				fonts[5],
				Str(76338)
			});
		}

		public string HtmlContent
		{
			get
			{
				if (browser.Document.Body == null)
				{
					return "";
				}
				return browser.Document.Body.InnerHtml;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					value = "";
				}
				// Each pass works on the previous pass's output. The text is normalized before the
				// comparison below, so equal content is recognized after the same rewrites.
				value = Regex.Replace(value, Str(12994), Str(13012));
				value = Regex.Replace(value, Str(13030), Str(13048), RegexOptions.IgnoreCase);
				value = Regex.Replace(value, Str(69094), Str(69110), RegexOptions.IgnoreCase);
				value = Regex.Replace(value, Str(69128), Str(69150), RegexOptions.IgnoreCase);
				value = CheckData.ReplaceHtmlOnerror(value);
				try
				{
					// Before the first document has loaded, the text is stashed in Tag and applied
					// later by browser_DocumentCompleted.
					if (browser.Document.Body == null)
					{
						browser.Tag = value;
						return;
					}
					string current = browser.Document.Body.InnerHtml;
					// When both sides are non-empty, a rewrite happens only if the text differs
					// ignoring case. If either side is empty, the body is always assigned.
					if (!string.IsNullOrEmpty(current) && !string.IsNullOrEmpty(value))
					{
						if (!current.Equals(value, StringComparison.OrdinalIgnoreCase))
						{
							browser.Document.Body.InnerHtml = value;
						}
					}
					else
					{
						browser.Document.Body.InnerHtml = value;
					}
					// Scrolls to the bottom of the new content.
					browser.Document.Body.ScrollTop = browser.Document.Body.ScrollRectangle.Height;
				}
				catch (Exception ex)
				{
					MyDeBug.debug(Str(95706) + ex.ToString());
				}
			}
		}

		private void ShowWait()
		{
			UseWaitCursor = true;
		}

		private void HideWait()
		{
			UseWaitCursor = false;
		}

		/// <summary>
		/// Runs off the UI thread and reports only through e.Result, an object array whose first
		/// element is a status or marker string.
		/// </summary>
		private void bgWork_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			try
			{
				object[] args = (object[])e.Argument;
				Zoos_Http.wwHttp http = new Zoos_Http.wwHttp();
				http.PostMode = 2;
				http.KeepAlive = true;
				int retry = 0;
				string url;
				// Allows three attempts: failures move retry to 1 and 2 and loop again, and the
				// third failure (retry 3) returns the error pair with the HTTP error message.
				while (true)
				{
					if (retry > 0)
					{
						// Repeat attempts carry an extra post key with an empty value.
						http.AddPostKey(Str(29992), "");
					}
					url = PublicData.Instance.yuyue_server + Str(95750);
					http.AddPostKey(Str(21032), act);
					http.AddPostKey(Str(19416), Properties.Settings.Default.websiteid);
					// For the load act the worker sends ID and Rid. For the submit act it sends
					// Rid, the 1 or 2 code and the login name, and switches to a different URL.
					if (string.Compare(act, Str(95038)) == 0)
					{
						http.AddPostKey(Str(25964), args[0].ToString());
						http.AddPostKey(Str(95794), args[1].ToString());
					}
					else if (string.Compare(act, Str(95804)) == 0)
					{
						http.AddPostKey(Str(95794), args[0].ToString());
						http.AddPostKey(Str(31488), args[1].ToString());
						http.AddPostKey(Str(95830), args[2].ToString());
						url = PublicData.Instance.yuyue_server + Str(95866);
					}
					if (worker != null && worker.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					if (Cancel)
					{
						e.Result = new object[] { Str(30070) };
						return;
					}
					http.GetUrl(url);
					if (http.Error)
					{
						retry++;
						if (retry < 3)
						{
							continue;
						}
						e.Result = new object[] { Str(19540), http.ErrorMsg };
						return;
					}
					break;
				}
				// The outcome is decided by a response header, not the body. A missing header
				// yields the error marker.
				string status = http.WebResponse.Headers[Str(18746)];
				if (string.IsNullOrEmpty(status))
				{
					e.Result = new object[] { Str(19540), Str(30086) };
					return;
				}
				if (status.EndsWith(Str(12220)))
				{
					if (string.Compare(act, Str(95038)) == 0)
					{
						string content = HttpUtility.UrlDecode(http.WebResponse.Headers[Str(95912)]);
						e.Result = new object[] { Str(12220), content };
						return;
					}
					if (string.Compare(act, Str(95804)) == 0)
					{
						e.Result = new object[] { Str(12220), "" };
						return;
					}
					e.Result = new object[] { Str(19540), "" };
					return;
				}
				// Any other status is returned as the first element, so the completion handler
				// shows it as a message.
				e.Result = new object[] { status, Str(19540) };
			}
			catch (Exception ex)
			{
				e.Result = new object[] { Str(19540), ex.Message };
				MyDeBug.debug(Str(95934) + ex.ToString());
			}
		}

		private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				HideWait();
				if (e.Cancelled)
				{
					return;
				}
				if (e.Error != null)
				{
					return;
				}
				object[] result = (object[])e.Result;
				// Every failure pair built by the worker starts with this marker, so the EndsWith
				// test catches them all.
				if (result[0].ToString().EndsWith(Str(19540)))
				{
					MessageBox.Show((string)VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP());
					return;
				}
				if (string.Compare(result[0].ToString(), Str(12220)) == 0)
				{
					if (string.Compare(act, Str(95038)) == 0)
					{
						string html = result[1].ToString();
						if (string.IsNullOrEmpty(html))
						{
							MessageBox.Show((string)Jbj2bL9jXcBTFrTQVPY.ROIT3U95o1vZfSsNTRJ.Us9MIbadGal());
						}
						HtmlContent = html;
					}
					else if (string.Compare(act, Str(95804)) == 0)
					{
						// Closes the modal form with OK once the submit succeeds.
						DialogResult = DialogResult.OK;
					}
				}
				else if (string.Compare(result[0].ToString(), Str(30070)) != 0)
				{
					MessageBox.Show(result[0].ToString());
				}
				else
				{
					Cancel = false;
				}
			}
			catch (Exception ex)
			{
				MyDeBug.debug(Str(95976) + ex.ToString());
			}
		}

		private void btnCopyHtml_Click(object sender, EventArgs e)
		{
			string html = browser.Document.Body.InnerHtml;
			Clipboard.SetDataObject(html.ToString());
		}

		private void btnCopyText_Click(object sender, EventArgs e)
		{
			try
			{
				// Runs three document editing commands in a fixed order; any failure is ignored
				// silently.
				browser.Document.ExecCommand(Str(96042), false, null);
				browser.Document.ExecCommand(Str(96064), false, null);
				browser.Document.ExecCommand(Str(96076), false, null);
			}
			catch
			{
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// RunWorkerAsync throws while the worker is busy, so clicks during a running request
			// are dropped.
			if (bgWork.IsBusy)
			{
				return;
			}
			act = Str(95804);
			Action = Str(96096);
			ShowWait();
			// The 1 at args[1] marks acceptance; btnCancel sends 2 through the same request.
			bgWork.RunWorkerAsync(new object[] { Rid, 1, Properties.Settings.Default.loginname });
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (bgWork.IsBusy)
			{
				return;
			}
			act = Str(95804);
			Action = Str(30070);
			ShowWait();
			bgWork.RunWorkerAsync(new object[] { Rid, 2, Properties.Settings.Default.loginname });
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
		/// Browser navigation is disabled, so content enters only through DocumentText and
		/// InnerHtml. The one-pixel bordered label acts as a divider under the browser.
		/// </summary>
		private void InitializeComponent()
		{
			btnCancel = new Button();
			bgWork = new BackgroundWorker();
			btnCopyHtml = new Button();
			btnCopyText = new Button();
			btnOk = new Button();
			browser = new MyWebBrowser();
			lblMessage = new Label();
			SuspendLayout();
			btnCancel.Location = new Point(358, 265);
			btnCancel.Name = Str(96112);
			btnCancel.Size = new Size(75, 25);
			btnCancel.TabIndex = 5;
			btnCancel.Text = Str(96132);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			bgWork.DoWork += new DoWorkEventHandler(bgWork_DoWork);
			bgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWork_RunWorkerCompleted);
			btnCopyHtml.Location = new Point(101, 265);
			btnCopyHtml.Name = Str(96144);
			btnCopyHtml.Size = new Size(128, 25);
			btnCopyHtml.TabIndex = 6;
			btnCopyHtml.Text = Str(96170);
			btnCopyHtml.UseVisualStyleBackColor = true;
			btnCopyHtml.Click += new EventHandler(btnCopyHtml_Click);
			btnCopyText.Location = new Point(3, 265);
			btnCopyText.Name = Str(96196);
			btnCopyText.Size = new Size(94, 25);
			btnCopyText.TabIndex = 7;
			btnCopyText.Text = Str(96224);
			btnCopyText.UseVisualStyleBackColor = true;
			btnCopyText.Click += new EventHandler(btnCopyText_Click);
			btnOk.Location = new Point(277, 265);
			btnOk.Name = Str(30570);
			btnOk.Size = new Size(75, 25);
			btnOk.TabIndex = 8;
			btnOk.Text = Str(96238);
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new EventHandler(btnOk_Click);
			browser.AllowNavigation = false;
			browser.AllowWebBrowserDrop = false;
			browser.Dock = DockStyle.Top;
			browser.FnCheckBlockEnter = null;
			browser.IsWebBrowserContextMenuEnabled = false;
			browser.Location = new Point(0, 0);
			browser.MinimumSize = new Size(23, 25);
			browser.Name = Str(15888);
			browser.ScriptErrorsSuppressed = true;
			browser.ScrollBarsEnabled = false;
			browser.Size = new Size(437, 260);
			browser.TabIndex = 4;
			browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
			lblMessage.BorderStyle = BorderStyle.Fixed3D;
			lblMessage.Dock = DockStyle.Top;
			lblMessage.Location = new Point(0, 260);
			lblMessage.Name = Str(10680);
			lblMessage.Size = new Size(437, 1);
			lblMessage.TabIndex = 9;
			lblMessage.Text = Str(10680);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(437, 296);
			Controls.Add(lblMessage);
			Controls.Add(btnOk);
			Controls.Add(btnCopyText);
			Controls.Add(btnCopyHtml);
			Controls.Add(btnCancel);
			Controls.Add(browser);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = Str(96250);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = Str(96272);
			Load += new EventHandler(frmVerify_Load);
			ResumeLayout(false);
		}
	}
}
