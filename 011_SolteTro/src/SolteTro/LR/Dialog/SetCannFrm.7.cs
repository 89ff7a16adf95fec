/*
 * Event handlers for a form holding a tree-structured C1FlexGrid, a search box, a filter combo and
 * radio buttons, plus a BackgroundWorker routine that downloads or uploads a file over HTTP. The
 * UI handlers toggle buttons by search text, reload data when the filter or radio choice changes,
 * and expand or collapse grid nodes from a context menu that acts on the row under the mouse.
 * HandleBackgroundRequest chooses download or upload by SelectedFilter, checks for cancellation
 * before and after the request, and hands back a stream, a message or an error string through
 * e.Result. Most handlers swallow exceptions silently.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR.Dialog
{
	public partial class SetCannFrm : System.Windows.Forms.Form
	{
		#region HandleFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		/// <summary>
		/// The body only sets button state: the four buttons are disabled while the search box
		/// holds any text and enabled again once it is empty.
		/// </summary>
		private void HandleFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(SearchTextBox.Text != "")
				{
                    extraButton.Enabled = moveDownButton.Enabled = editButton.Enabled = selectAllButton.Enabled = false;
				}
				else
				{
                    extraButton.Enabled = moveDownButton.Enabled = editButton.Enabled = selectAllButton.Enabled = true;
                }

			}
			catch
			{}
		}
		#endregion
		
		#region ApplyComboSelection(object sender, System.EventArgs e)
		private void ApplyComboSelection(object sender, System.EventArgs e)
		{
			try
			{
				// Toolbar, save and refresh stay disabled while LoadData runs so they cannot be
				// triggered again mid-load; the finally block re-enables them even when loading
				// throws.
				toolBar.Enabled = saveButton.Enabled = refreshButton.Enabled = false;
				// SelectedIndex is -1 when nothing is chosen, and then no load happens.
				if(FilterComboBox.SelectedIndex >= 0)
					LoadData();
			}
			catch (Exception ex){
				DialogResult cResult = MessageBox.Show(ex.ToString());
			}
			finally
			{
				toolBar.Enabled = saveButton.Enabled = refreshButton.Enabled = true;
			}
		}
		#endregion
		
		#region HandleRadioChecked(object sender, System.EventArgs e)
		private void HandleRadioChecked(object sender, System.EventArgs e)
		{
			try
			{
				// The handler fires for the radio being unchecked as well as the one being
				// checked, so the Checked test makes a switch between radios load only once.
				IsReadOnly = false;
				RadioButton rb = sender as RadioButton;
				if(rb.Checked == true)
				{
					LoadData();
				}
			}
			catch{}
		}
		#endregion
		
		#region UpdateScrollButtons(object sender, System.EventArgs e)
		private void UpdateScrollButtons(object sender, System.EventArgs e)
		{
			try
			{
				// The scroll-up click is forwarded only when RowSel is a data row, at or below the
				// fixed header rows and inside the row count; a RowSel of -1 does nothing.
				if((resultGrid.RowSel >= resultGrid.Rows.Fixed) && (resultGrid.RowSel < resultGrid.Rows.Count))
				{
					scrollUpButton.PerformClick();
				}
			}
			catch{}
		}
		#endregion
		
		#region HandleNoOp(object sender, System.EventArgs e)
		private void HandleNoOp(object sender, System.EventArgs e)
		{
			try
			{}
			catch
			{}
		}
		#endregion
		
		#region HandleGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		private void HandleGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Moving the selection to the cell under the pointer makes the context-menu
				// commands act on the clicked row rather than the previous selection.
				HitTestInfo hit = resultGrid.HitTest(e.X, e.Y);
				resultGrid.Select(hit.Row, hit.Column);
			}
			catch
			{}
		}
		#endregion
		
		#region HandleContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		private void HandleContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				Node tvn = resultGrid.Rows[resultGrid.RowSel].Node;
				// Expand and collapse are offered for rows that have children or no node at all,
				// and hidden for leaf nodes.
				if(tvn == null || tvn.Children > 0)
				{
					expandMenuItem.Visible = true;
					collapseMenuItem.Visible = true;
				}
				else
				{
					expandMenuItem.Visible = false;
					collapseMenuItem.Visible = false;
				}
			}
			catch
			{}

		}
		#endregion
		
		#region SetSubtreeExpanded(Node vNode,bool chk)
		/// <summary>
		/// For vNode and each later sibling, sets Expanded on nodes that have children and recurses
		/// into their first child, so the whole subtree from vNode onward is covered; leaf siblings
		/// are skipped.
		/// </summary>
		private void SetSubtreeExpanded(Node vNode, bool chk)
		{
			try
			{
				while(vNode != null)
				{
					if(vNode.Children > 0)
					{
						vNode.Expanded = chk;
						Node tn = vNode.GetNode(NodeTypeEnum.FirstChild);
						if(tn != null)
							SetSubtreeExpanded(tn,chk);
					}
					vNode = vNode.GetNode(NodeTypeEnum.NextSibling);
				}
			}
			catch{}
		}
		#endregion
		
		#region EnsureRowsVisible(object sender, System.EventArgs e)
		/// <summary>
		/// Collapses every row whose node has children; rows without a node or without children are
		/// left alone.
		/// </summary>
		private void EnsureRowsVisible(object sender, System.EventArgs e)
		{
			try
			{
				if(resultGrid.Rows != null && resultGrid.Rows.Count > 0)
				{
					for(int i=0;i<resultGrid.Rows.Count;i++)
					{
						Node tn = resultGrid.Rows[i].Node;
						if(tn== null || tn.Children <= 0)
							continue;
						tn.Expanded = false;
					}
				}
			}
			catch{}

		}
		#endregion
		
		#region ProcessRowVisibility(object sender, System.EventArgs e)
		/// <summary>
		/// Mirror of the collapse-all handler: every row whose node has children is expanded.
		/// </summary>
		private void ProcessRowVisibility(object sender, System.EventArgs e)
		{
			try
			{
				if(resultGrid.Rows != null && resultGrid.Rows.Count > 0)
				{
					for(int i=0;i<resultGrid.Rows.Count;i++)
					{
						Node tn = resultGrid.Rows[i].Node;
						if(tn== null || tn.Children <= 0)
							continue;
						tn.Expanded = true;
					}
				}
			}
			catch{}
		}
		#endregion
		
		#region HandleCollapseClick(object sender, System.EventArgs e)
		/// <summary>
		/// Collapses the selected node, then passes its first child to SetSubtreeExpanded so all
		/// descendants are collapsed too.
		/// </summary>
		private void HandleCollapseClick(object sender, System.EventArgs e)
		{
			try
			{
				Node cn = resultGrid.Rows[resultGrid.RowSel].Node;
				if(cn == null || cn.Children <= 0)
					return;
				cn.Expanded = false;
				if(cn.Children <= 0)
					return;
				Node tn = cn.GetNode(NodeTypeEnum.FirstChild);
				if(tn == null)
					return;
				SetSubtreeExpanded(tn, false);
			}
			catch{}
		}
		#endregion

		#region HandleExpandClick(object sender, System.EventArgs e)
		/// <summary>
		/// Expands the selected node and, through its first child, every descendant.
		/// </summary>
		private void HandleExpandClick(object sender, System.EventArgs e)
		{
			try
			{
				Node cn = resultGrid.Rows[resultGrid.RowSel].Node;
				if(cn == null || cn.Children <= 0)
					return;
				cn.Expanded = true;
				if(cn.Children <= 0)
					return;
				Node tn = cn.GetNode(NodeTypeEnum.FirstChild);
				if(tn == null)
					return;
				SetSubtreeExpanded(tn, true);
			}
			catch{}
		}
		#endregion

		#region HandleBackgroundRequest(object sender, System.ComponentModel.DoWorkEventArgs e)
		private void HandleBackgroundRequest(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			StreamReader streamreader = null;
			try
			{
				Zoos_Http.HttpHandler hanlder = new Zoos_Http.HttpHandler();
				hanlder.RequestType = 2;
				hanlder.KeepAlive = true;
				// The shared session cookie from PublicData is sent as a request header.
				hanlder.AddHeader(LookupText(36762), ((PublicData)GetPublicDataInstance()).cookie);
				System.ComponentModel.BackgroundWorker bkw = sender as System.ComponentModel.BackgroundWorker;
				// Cancellation is checked before any network call so a cancelled job does no work.
				if(bkw.CancellationPending == true)
				{
					e.Cancel = true;
					return;
				}
				// This filter value returns a fixed message without contacting the server.
				if(SelectedFilter == LookupText(387940))
				{
					e.Result = LookupText(730574);
					return;
				}
				if(SelectedFilter == LookupText(36770))
				{
					string requestpath = (string)CheckStringValue(e.Argument);
					// The query string carries a new value from GetNewLsh, the site id, the
					// filter, selectedId, the URL-encoded login name and the converted path;
					// streamreader is kept for SaveBytetoXml and closed in finally.
					streamreader = (StreamReader)hanlder.HttpReadFile(((PublicData)GetPublicDataInstance()).serverurl + LookupText(526890) + PublicData.GetNewLsh()
						+ LookupText(58742) + PublicData.siteid
						+ LookupText(58760) + SelectedFilter
						+ LookupText(526934) + selectedId
						+ LookupText(2346) + HttpUtility.UrlEncode((string)GetLoginName(GetAppSettings()))
						+ LookupText(391508) + ConvertToDisplayValue(requestpath));
				}
				else if(SelectedFilter == LookupText(179852))
				{
					// The argument must be an object array holding the upload stream at index 0
					// and the path at index 1; with fewer than two items the method returns
					// leaving e.Result null.
					object[] args = (object[])e.Argument;
					if(args.Length < 2)
						return;
					MemoryStream upstream = (MemoryStream)args[0];
					string requestpath = (string)CheckStringValue(args[1]);
					hanlder.AddFile(LookupText(730598), upstream);
					hanlder.HttpUploadFile(((PublicData)GetPublicDataInstance()).serverurl + LookupText(526890) + PublicData.GetNewLsh()
						+ LookupText(58742) + PublicData.siteid
						+ LookupText(58760) + SelectedFilter
						+ LookupText(526934) + selectedId
						+ LookupText(2346) + HttpUtility.UrlEncode((string)GetLoginName(GetAppSettings()))
						+ LookupText(391508) + ConvertToDisplayValue(requestpath));
					upstream.Close();
				}
				if(bkw.CancellationPending == true)
				{
					e.Cancel = true;
					return;
				}
				if(hanlder.HttpIsError() == true)
				{
					e.Result = hanlder.HttpErrorMessage();
					return;
				}
				// A NewDataSet value of "DS0" or "DS1" means file content follows; any other value
				// is returned as the result text.
				string stext = (string)Zoos_Http.HttpHandler.ReadElementVal(hanlder.ResponseXml,"NewDataSet");

				if(stext == "DS0" || stext == "DS1")
				{
					// KEYID is stored in the form's downloadSize field.
					downloadSize = Convert.ToInt64(Zoos_Http.HttpHandler.ReadElementVal(hanlder.ResponseXml, "KEYID"));
					MemoryStream filestream = (MemoryStream)hanlder.SaveBytetoXml(streamreader,false);
					// A non-empty stream is handed to the caller open; an empty one is replaced by
					// a message and closed.
					if(filestream.Length > 0)
					{
						e.Result = filestream;
						return;
					}
					e.Result = LookupText(180764);
					filestream.Close();
				}
				else
				{
					e.Result = stext;
				}
			}
			catch(System.Exception ex)
			{
				// The message is prefixed with an upload-error label and includes the stack trace;
				// e.Result stays unset.
				string Error = "上传出错！" + ex.Message + "\r\nDetails:" + ex.StackTrace;
				DialogResult cResult = MessageBox.Show(Error);
			}
			finally
			{
				if(streamreader != null)
				{
					streamreader.Close();
				}
			}
		}
		#endregion
	}
}
