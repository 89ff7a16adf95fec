/*
 * Reacts to the message template editor's controls and builds the matching message format control.
 * A click on a link in the preview browser opens that link's media. A settings change hides the
 * preview. Choosing a message type stores it and reloads the page. Clicking or selecting a grid
 * row loads that template by the name in column 0, and clicks on columns 1 and 2 flip and save
 * flags. LoadMessageFormat puts one format control for the current template's type in the form
 * panel and hands it the trimmed content text.
 */
using System;
using System.Windows.Forms;
using WeiXin;
using mshtml;

namespace WeiXin.Config
{
	public partial class UCMessageTemplate : UCWeiXinConfigBase
	{
		#region 事件处理

		/// <summary>
		/// Stops at once when the preview document's body compares equal to null. A click on
		/// anything but an anchor sets the event return value to true and opens nothing. For an
		/// anchor, its href goes to OpenMedia with WeiXinCode, and the return value is set to
		/// false.
		/// </summary>
		private void OnPreviewElementClicked(object sender, HtmlElementEventArgs e)
		{
			IHTMLDocument2 IHTMLDocument2 = null;
			IHTMLAnchorElement IHTMLAnchorElement = null;
			string href = null;
			// 链接HTML

			if (this.AreSameHtmlElement(this.GetDocumentBody(this.GetBrowserDocument(this.previewBrowser)), null))
			{
				return;
			}
			IHTMLDocument2 = this.GetDomDocument(this.GetBrowserDocument(this.previewBrowser)) as IHTMLDocument2;
			IHTMLAnchorElement = this.GetActiveElement(IHTMLDocument2) as IHTMLAnchorElement;
			if ((IHTMLAnchorElement == null)
			) {
				this.SetHtmlEventReturnValue(e, true);
				return;
			}
			href = (string)this.GetAnchorHref(IHTMLAnchorElement);
			this.OpenMedia(href, this.WeiXinCode);
			this.SetHtmlEventReturnValue(e, false);
		}

		#endregion

		#region UI事件

		private void OnSettingsChanged(object sender, System.EventArgs e)
		{
			// The preview is hidden only while a template is loaded.
			if (this.currentTemplate == null)
			{
				return;
			}
			this.SetPreviewVisible(false);
		}

		private void OnTypeSelectionChanged(object sender, System.EventArgs e)
		{
			string typeName = null;
			bool flag = false;

			// A blank selection leaves msgType unchanged and skips the reload.
			flag = this.IsEmptyText(this.GetSelectedComboItem(this.typeComboBox).ToString());
			if (flag)
			{
				return;
			}

			typeName = this.GetSelectedComboItem(this.typeComboBox).ToString();
			// The selected text is compared with one resource string per type. A name that matches
			// none of them returns before ShowMessageTemplate, so the form is not reset.
			if (typeName == (string)this.GetResourceString(275004))
			{
				this.msgType = WeiXin.Models.MsgType.text;
			}
			else if (typeName == (string)this.GetResourceString(207360))
			{
				this.msgType = WeiXin.Models.MsgType.image;
			}
			else if (typeName == (string)this.GetResourceString(275012))
			{
				this.msgType = WeiXin.Models.MsgType.news;
			}
			else if (typeName == (string)this.GetResourceString(207406))
			{
				this.msgType = WeiXin.Models.MsgType.voice;
			}
			else if (typeName == (string)this.GetResourceString(207494))
			{
				this.msgType = WeiXin.Models.MsgType.video;
			}
			else if (typeName == (string)this.GetResourceString(207842))
			{
				this.msgType = WeiXin.Models.MsgType.music;
			}
			else if (typeName == (string)this.GetResourceString(275536))
			{
				this.msgType = WeiXin.Models.MsgType.mpnews;
			}
			else
			{
				return;
			}

			// This is reached only after a known type has been stored.
			this.ShowMessageTemplate("");
			this.LoadPage((string)this.GetResourceString(10714));
		}

		private void OnGridCellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			int rowIndex = this.GetCellEventRowIndex(e);
			// Negative row indexes, such as header clicks, are ignored.
			if (rowIndex < 0)
			{
				return;
			}
			bool flag = false;
			flag = this.GetGridCellValue(rowIndex, 0) == null;
			if (flag)
			{
				return;
			}
			string templateName = this.GetGridCellValue(rowIndex, 0).ToString();
			// The mode is set to Update before loading, so any save below uses it.
			this.operationType = WeiXin.Config.ConfigModel.DataOperationType.Update;
			this.ShowMessageTemplate(templateName);
			// ShowMessageTemplate must leave currentTemplate set, or no flag is toggled.
			if (this.currentTemplate == null)
			{
				return;
			}
			// The flag written is the inverse of the value read from the cell. A status cell that
			// reads true stores false, then the template is saved. Column 2 works the same way for
			// the share flag.
			if (this.GetCellEventColumnIndex(e) == 1 && this.GetGridCellValue(rowIndex, 1) != null)
			{
				this.SetTemplateStatus(this.currentTemplate, !this.ToBooleanValue(this.GetGridCellValue(rowIndex, 1)));
				this.SaveMessageTemplate(this.operationType);
			}
			if (this.GetCellEventColumnIndex(e) == 2 && this.GetGridCellValue(rowIndex, 2) != null)
			{
				this.SetTemplateShare(this.currentTemplate, !this.ToBooleanValue(this.GetGridCellValue(rowIndex, 2)));
				this.SaveMessageTemplate(this.operationType);
			}
		}

		private void OnGridSelectionChanged(object sender, System.EventArgs e)
		{
			string templateName = null;
			bool flag = false;

			// Needs a DataGridView sender and at least one selected row.
			if ((sender == null) || !(sender is System.Windows.Forms.DataGridView) || (this.GetItemCount(this.GetSelectedRows(this.templateGrid)) <= 0))
			{
				return;
			}

			// The name comes from column 0 of the first selected row.
			templateName = this.GetCellValue(this.GetCellAt(this.GetRowCells(this.GetSelectedRowAt(this.GetSelectedRows(this.templateGrid), 0)), 0)).ToString();
			flag = this.IsEmptyText(templateName);
			if (flag)
			{
				return;
			}
			this.operationType = WeiXin.Config.ConfigModel.DataOperationType.Update;
			this.ShowMessageTemplate(templateName);
		}

		#endregion

		#region 用户方法

		private object GetGridCellValue(int rowIndex, int columnIndex)
		{
			return this.GetCellValue(this.GetCellAt(this.GetRowCells(this.GetRowAt(this.GetRows(this.templateGrid), rowIndex)), columnIndex));
		}

		private void LoadMessageFormat()
		{
			WeiXin.Models.MsgType flag = this.GetTemplateMsgType(this.currentTemplate);
			switch (flag)
			{
				case WeiXin.Models.MsgType.text:
				case WeiXin.Models.MsgType.image:
				case WeiXin.Models.MsgType.news:
				case WeiXin.Models.MsgType.music:
				case WeiXin.Models.MsgType.voice:
				case WeiXin.Models.MsgType.video:
				case WeiXin.Models.MsgType.mpnews:
					break;
				default:
					return;
			}

			// The control is created once and reused while currentFormat stays set. Clearing the
			// panel first leaves only this control in it.
			if (this.currentFormat == null)
			{
				this.ClearControlCollection(this.GetControls(this.formPanel));
				this.currentFormat = this.CreateMessageFormat(flag);
				this.SetFormatWeiXinCode(this.currentFormat, this.WeiXinCode);
				this.AddControl(this.GetControls(this.formPanel), this.currentFormat);
			}
			// The trimmed content text becomes the format's XML before InitializeFormatValue runs.
			this.SetFormatXmlDoc(this.currentFormat, this.TrimText(this.GetControlText(this.contentTextBox)));
			this.InitializeFormatValue(this.currentFormat);
		}

		/// <summary>
		/// Returns a new control for each of the seven listed types and null for any other type.
		/// </summary>
		private WeiXin.Config.UCMessageFormat.UCMessageFormatBase CreateMessageFormat(WeiXin.Models.MsgType type)
		{
			switch (type)
			{
				case WeiXin.Models.MsgType.text:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendTextMessage();
				case WeiXin.Models.MsgType.image:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendImageMessage();
				case WeiXin.Models.MsgType.news:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendArticleMessage();
				case WeiXin.Models.MsgType.music:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendMusicMessage();
				case WeiXin.Models.MsgType.voice:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendVoiceMessage();
				case WeiXin.Models.MsgType.video:
					return new WeiXin.Config.UCMessageFormat.UCReceiveSendVideoMessage();
				case WeiXin.Models.MsgType.mpnews:
					return new WeiXin.Config.UCMessageFormat.UCMassArticleMessage();
				default:
					return null;
			}
		}

		#endregion
	}
}
