/*
 * Handles screen captures and the context menus and click actions of the form's embedded browsers.
 * A captured image is saved as a PNG under a folder in the user's Pictures directory and passed to
 * EaI6igb6gqK.AddImgFile. The file name joins the current session id with the current tick count.
 * Before each save, files in that folder not accessed for seven days are deleted. The menu-opening
 * handlers read the document's focused element and text selection to show or hide menu items, and
 * the click handlers open or copy the focused link, or save, print or switch the mode of
 * webBrowser1. Session data comes from the shared PublicData.Instance.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using mshtml;
using SolteTro.LR.CaptureTool;
using SolteTro.LR.Dialog;
using WeiXin.Config;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
		/// <summary>
		/// Shows the capture dialog modally. Cancelling, or getting no image, only returns focus to
		/// EaI6igb6gqK. Otherwise it prunes the image folder, then saves and attaches the PNG only
		/// when a session id is set.
		/// </summary>
		private void CaptureScreen()
		{
			CaptureImageTool captureImageTool = new CaptureImageTool();
			this.EaI6igb6gqK.Focus();
			if (captureImageTool.ShowDialog(this) != DialogResult.OK || captureImageTool.Image == null)
			{
				this.EaI6igb6gqK.Focus();
				return;
			}
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "LiveWSIM\\weixin\\config\\_2001513\\image\\");
			DirectoryInfo directoryInfo = new DirectoryInfo(text);
			if (!directoryInfo.Exists)
			{
				Directory.CreateDirectory(text);
			}
			else
			{
				FileInfo[] array = directoryInfo.GetFiles();
				for (int i = 0; i < array.Length; i++)
				{
					FileInfo file = array[i];
					DateTime dateTime = file.LastAccessTime;
					// Example: a file last accessed 8 days ago gives a cutoff one day in the past,
					// so it is deleted, while one accessed 6 days ago is kept. Pruning runs only
					// when the folder already existed.
					if (dateTime.AddDays(7) < DateTime.Now)
					{
						file.Delete();
					}
				}
			}
			// The tick count keeps two captures in the same session from sharing a name unless
			// they land on the same tick.
			string text2 = Path.Combine(text, PublicData.Instance.currentsessionid + DateTime.Now.Ticks.ToString() + ".png");
			// With no session id nothing is saved, although the folder has already been pruned.
			if (string.IsNullOrEmpty(PublicData.Instance.currentsessionid))
			{
				this.EaI6igb6gqK.Focus();
				return;
			}
			captureImageTool.Image.Save(text2, System.Drawing.Imaging.ImageFormat.Png);
			this.EaI6igb6gqK.AddImgFile(text2, ConfigModel.MediaType.image);
			this.EaI6igb6gqK.Focus();
		}

		/// <summary>
		/// Cancel-event handler whose sender is cast straight to MouseCaptureForm. Unlike the
		/// parameterless overload it does not check the session id, so an empty id gives a name of
		/// ticks alone.
		/// </summary>
		private void CaptureScreen(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MouseCaptureForm mouseCaptureForm = (MouseCaptureForm)sender;
			if (mouseCaptureForm.img == null)
			{
				return;
			}
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "LiveWSIM\\weixin\\config\\_2001513\\image\\");
			DirectoryInfo directoryInfo = new DirectoryInfo(text);
			if (!directoryInfo.Exists)
			{
				Directory.CreateDirectory(text);
			}
			else
			{
				FileInfo[] array = directoryInfo.GetFiles();
				for (int i = 0; i < array.Length; i++)
				{
					FileInfo file = array[i];
					DateTime dateTime = file.LastAccessTime;
					if (dateTime.AddDays(7) < DateTime.Now)
					{
						file.Delete();
					}
				}
			}
			string text2 = Path.Combine(text, PublicData.Instance.currentsessionid + DateTime.Now.Ticks.ToString() + ".png");
			mouseCaptureForm.img.Save(text2, System.Drawing.Imaging.ImageFormat.Png);
			this.EaI6igb6gqK.Focus();
			this.EaI6igb6gqK.AddImgFile(text2, ConfigModel.MediaType.image);
		}

		/// <summary>
		/// Menu-opening handler for the selected tab's browser, which is taken to be the tab's
		/// first control. It cancels the menu when no body is loaded and shows the two link items
		/// only when the focused element is an anchor.
		/// </summary>
		private void wbvz(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MyWebBrowser myWebBrowser = (MyWebBrowser)this.o2i6i8ctMoS.SelectedTab.Controls[0];
			if (myWebBrowser.Document.Body == null)
			{
				e.Cancel = true;
				return;
			}
			IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
			IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
			bool isLink = iHTMLAnchorElement != null;
			this.abv6fRVCWHY.Visible = isLink;
			this.GpD6flJPKZR.Visible = isLink;
		}

		/// <summary>
		/// Same check for webBrowser1, plus the items that need body text and the items that depend
		/// on the current selection.
		/// </summary>
		private void cms(object sender, CancelEventArgs e)
		{
			if (this.webBrowser1.Document.Body == null)
			{
				e.Cancel = true;
				return;
			}
			IHTMLDocument2 iHTMLDocument = this.webBrowser1.Document.DomDocument as IHTMLDocument2;
			IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
			bool isLink = iHTMLAnchorElement != null;
			this.PcX6ikgPJkj.Visible = isLink;
			this.ENQ6ijNlf8H.Visible = isLink;
			bool hasText = !string.IsNullOrEmpty(this.webBrowser1.Document.Body.InnerText);
			this.saD6imvThh5.Visible = hasText;
			this.P7r6i0vpNqF.Visible = hasText;
			IHTMLTxtRange iHTMLTxtRange = iHTMLDocument.selection.createRange() as IHTMLTxtRange;
			this.O2d6iTb0E4o.Visible = !string.IsNullOrEmpty(iHTMLTxtRange.text);
			// Example: after select-all the range text equals the body's InnerText, so this item
			// is hidden, while a partial selection shows it.
			this.eJd6iPvg7l7.Visible = (iHTMLTxtRange.text != this.webBrowser1.Document.Body.InnerText);
		}

		private void ToolStripMenuItem_click(object sender, EventArgs e)
		{
			this.webBrowser1.Document.ExecCommand("BrowseMode", false, null);
		}

		private void ToolStripMenuItem_click1(object sender, EventArgs e)
		{
			MessageBox.Show("该功能暂不可用。");
		}

		private void ToolStripMenuItem_click3(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				string text2 = string.Empty;
				// The suggested file name joins the start, end and accountid of the session's row,
				// looked up by primary key in PublicData.Instance.ods. It stays empty when there
				// is no session or no matching row.
				if (PublicData.Instance.currentsessionid != null)
				{
					DataRow dataRow = PublicData.Instance.ods.Rows.Find(PublicData.Instance.currentsessionid);
					if (dataRow != null)
					{
						text2 = dataRow["start"].ToString() + dataRow["end"].ToString() + dataRow["accountid"].ToString() + text2;
					}
				}
				saveFileDialog.FileName = text2;
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The writer owns the stream from OpenFile and closes it. Any failure in this
				// method is shown as a message box with the full exception text.
				using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.OpenFile()))
				{
					string text = this.webBrowser1.Document.Body.InnerHtml;
					streamWriter.Write(this.webBrowser1.DocumentText);
					streamWriter.Write(text);
				}
			}
			catch (Exception x)
			{
				MessageBox.Show(x.ToString());
			}
		}

		private void ToolStripMenuItem_click5(object sender, EventArgs e)
		{
			this.webBrowser1.ShowPrintDialog();
		}

		private void ToolStripMenuItem_click6(object sender, EventArgs e)
		{
			MyWebBrowser myWebBrowser = (MyWebBrowser)this.o2i6i8ctMoS.SelectedTab.Controls[0];
			if (myWebBrowser.Document.Body == null)
			{
				return;
			}
			IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
			IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
			// Opens the focused link through the shell, but only when its href passes IsWebLink.
			if (iHTMLAnchorElement == null || iHTMLAnchorElement.href == string.Empty)
			{
				return;
			}
			if (!IsWebLink(iHTMLAnchorElement.href))
			{
				return;
			}
			Process.Start(iHTMLAnchorElement.href);
		}

		/// <summary>
		/// True only for absolute URIs with an http, https or mailto scheme. Relative hrefs and
		/// schemes such as file give false.
		/// </summary>
		private static bool IsWebLink(string href)
		{
			Uri uri;
			if (!Uri.TryCreate(href, UriKind.Absolute, out uri))
			{
				return false;
			}
			return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto;
		}

		private void ToolStripMenuItem_click7(object sender, EventArgs e)
		{
			try
			{
				MyWebBrowser myWebBrowser = null;
				int selectedTabIndex = this.o2i6i8ctMoS.SelectedIndex;
				// Tab index 3 keeps its browser inside iTR6vdFcMdD.groupBox3 rather than directly
				// in the tab.
				if (selectedTabIndex == 3)
				{
					myWebBrowser = (MyWebBrowser)this.iTR6vdFcMdD.groupBox3.Controls[0];
				}
				else
				{
					myWebBrowser = (MyWebBrowser)this.o2i6i8ctMoS.SelectedTab.Controls[0];
				}
				if (myWebBrowser.Document.Body == null)
				{
					return;
				}
				IHTMLDocument2 iHTMLDocument = myWebBrowser.Document.DomDocument as IHTMLDocument2;
				IHTMLAnchorElement iHTMLAnchorElement = iHTMLDocument.activeElement as IHTMLAnchorElement;
				// A non-anchor focus copies nothing. An empty href makes Clipboard.SetText throw,
				// which the catch below reports.
				if (iHTMLAnchorElement != null)
				{
					Clipboard.SetText(iHTMLAnchorElement.href);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// A non-null Tag holds HTML waiting for the page to load. It is written into the body
			// once and then cleared so later completions do not overwrite the body.
			if (this.webBrowser1.Tag != null)
			{
				this.webBrowser1.Document.Body.InnerHtml = this.webBrowser1.Tag.ToString();
				this.webBrowser1.Tag = null;
			}
			// Removing before adding keeps repeated completions from attaching
			// webBrowserBody_Click twice to the same body.
			this.webBrowser1.Document.Body.Click -= new HtmlElementEventHandler(this.webBrowserBody_Click);
			this.webBrowser1.Document.Body.Click += new HtmlElementEventHandler(this.webBrowserBody_Click);
		}
	}
}
