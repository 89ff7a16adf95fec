/*
 * Drives a paged grid of message templates and the form that edits one template.
 * UpdatePagingControls derives the page count from the row total and page size, then shows the
 * counts and enables only the navigation buttons that can move. LoadPage moves the page index for
 * a named navigation button, reloads the grid through RefreshConfigGrid and shows how long that
 * took. ShowMessageTemplate clears the form and then fills it either from the stored template
 * whose key it is given or, in Create mode, from a new template with default XML content for the
 * current msgType.
 */
using System;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Config.ConfigModel;
using WeiXin.Config.UCMessageFormat;
using WeiXin.Models;

namespace WeiXin.Config
{
	public partial class UCMessageTemplate : UCWeiXinConfigBase
	{
		private void UpdatePagingControls()
		{
			// Ceiling division: with 45 rows and a page size of 20, 45 / 20 = 2 and the remainder
			// 5 adds one page, giving 3.
			SetPagingPageTotal(this.paging, GetPagingRowTotal(this.paging) / GetPagingPageSize(this.paging) + ((GetPagingRowTotal(this.paging) % GetPagingPageSize(this.paging) > 0) ? 1 : 0));
			this.lblTotalPages.Text = GetPagingPageTotal(this.paging).ToString();
			this.lblCurrentPage.Text = GetPagingPageIndex(this.paging).ToString();
			// Every button starts disabled and is re-enabled below by position, so no state from
			// an earlier page carries over.
			this.btnFirstPage.Enabled = false;
			this.btnPreviousPage.Enabled = false;
			this.btnNextPage.Enabled = false;
			this.btnLastPage.Enabled = false;
			// On page 1 only the forward buttons can apply, and only when there is more than one
			// page.
			if (GetPagingPageIndex(this.paging) == 1 && GetPagingPageTotal(this.paging) != 1)
			{
				this.btnNextPage.Enabled = true;
				this.btnLastPage.Enabled = true;
			}
			else if (GetPagingPageIndex(this.paging) > 1)
			{
				this.btnFirstPage.Enabled = true;
				this.btnPreviousPage.Enabled = true;
				// On the last page the forward buttons stay disabled while first and previous
				// remain on.
				if (GetPagingPageIndex(this.paging) != GetPagingPageTotal(this.paging))
				{
					this.btnNextPage.Enabled = true;
					this.btnLastPage.Enabled = true;
				}
			}
			// This is the number of rows now in the grid, not the row total used for the page
			// count.
			this.lblRowCount.Text = GetGridRowCount(this.templateGrid).ToString();
		}

		/// <summary>
		/// Each case clamps the new index: previous stops at 1 and next stops at the page total. An
		/// unknown name returns before any refresh.
		/// </summary>
		private void LoadPage(string toolStripItemName)
		{
			try
			{
				switch (toolStripItemName)
				{
				case "btnFirst":
					SetPagingPageIndex(this.paging, 1);
					break;
				case "btnPrev":
					if (GetPagingPageIndex(this.paging) > 1)
					{
						SetPagingPageIndex(this.paging, GetPagingPageIndex(this.paging) - 1);
					}
					break;
				case "btnNext":
					if (GetPagingPageIndex(this.paging) + 1 <= GetPagingPageTotal(this.paging))
					{
						SetPagingPageIndex(this.paging, GetPagingPageIndex(this.paging) + 1);
					}
					break;
				case "btnLast":
					SetPagingPageIndex(this.paging, GetPagingPageTotal(this.paging));
					break;
				default:
					return;
				}
				// The elapsed time covers only the grid reload and is shown in seconds.
				DateTime startTime = DateTime.Now;
				RefreshConfigGrid(this);
				this.lblElapsedSeconds.Text = (DateTime.Now - startTime).TotalSeconds.ToString();
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the page index may already have changed when a
				// refresh fails.
				WriteDebugLog(ex.ToString());
			}
		}

		/// <summary>
		/// messageFormat is the key into templates. It is used only when not in Create mode.
		/// </summary>
		private void ShowMessageTemplate(string messageFormat)
		{
			try
			{
				// Each field is reset first, so a failed or missing lookup leaves a blank form
				// with delete and save disabled.
				this.currentTemplate = null;
				this.btnDelete.Enabled = false;
				this.btnSave.Enabled = false;
				this.cmbType.Text = string.Empty;
				this.titleTextBox.Text = string.Empty;
				this.txtContent.Text = string.Empty;
				this.numOrder.Value = new decimal(1);
				this.chkEnabled.Checked = false;
				this.contentTextBox.Text = string.Empty;
				this.formPanel.Controls.Clear();
				this.HtmlContent = "";
				this.contentTextBox.Text = "";
				if (!this.operationType.Equals(DataOperationType.Create))
				{
					// An empty key or one not in templates leaves currentTemplate null, so none of
					// the fill step below runs.
					if (!IsEmptyText(messageFormat) && this.templates.ContainsKey(messageFormat))
					{
						this.currentTemplate = this.templates[messageFormat];
						this.btnDelete.Enabled = true;
						this.btnSave.Enabled = true;
					}
				}
				else
				{
					this.currentTemplate = new MessageTemplate();
					// The login name is stored as both the user id and the user name of the new
					// template.
					SetTemplateUserId(this.currentTemplate, GetLoginName(GetAppSettings()));
					SetTemplateUserName(this.currentTemplate, GetLoginName(GetAppSettings()));
					SetTemplateCreateTime(this.currentTemplate, DateTime.Now);
					SetTemplateOrderNumber(this.currentTemplate, 1);
					SetTemplateMsgType(this.currentTemplate, this.msgType);
					// Each case serializes a new, empty message object of the matching type and
					// stores its inner XML as the starting content. Any other msgType leaves the
					// name, comment and content unset.
					switch (this.msgType)
					{
					case MsgType.news:
					{
						SetTemplateName(this.currentTemplate, GetResourceString(583980));
						SetTemplateComment(this.currentTemplate, GetResourceString(583994));
						ReceiveSendNewsArticles receiveSendNewsArticles = new ReceiveSendNewsArticles();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendNewsArticles>(receiveSendNewsArticles)).ToString());
						break;
					}
					case MsgType.music:
					{
						SetTemplateName(this.currentTemplate, "音乐");
						SetTemplateComment(this.currentTemplate, GetResourceString(584090));
						ReceiveSendMusic receiveSendMusic = new ReceiveSendMusic();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendMusic>(receiveSendMusic)).ToString());
						break;
					}
					case MsgType.video:
					{
						SetTemplateName(this.currentTemplate, "视频");
						SetTemplateComment(this.currentTemplate, GetResourceString(584058));
						ReceiveSendVideo receiveSendVideo = new ReceiveSendVideo();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendVideo>(receiveSendVideo)).ToString());
						break;
					}
					case MsgType.text:
					{
						SetTemplateName(this.currentTemplate, "文本");
						SetTemplateComment(this.currentTemplate, GetResourceString(583930));
						ReceiveSendTextMessage receiveSendTextMessage = new ReceiveSendTextMessage();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendTextMessage>(receiveSendTextMessage)).ToString());
						break;
					}
					case MsgType.image:
					{
						SetTemplateName(this.currentTemplate, "图片");
						SetTemplateComment(this.currentTemplate, GetResourceString(583962));
						ReceiveSendImage receiveSendImage = new ReceiveSendImage();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendImage>(receiveSendImage)).ToString());
						break;
					}
					case MsgType.mpnews:
					{
						SetTemplateName(this.currentTemplate, "群发图文消息");
						SetTemplateComment(this.currentTemplate, GetResourceString(584124));
						MassNewsArticles massNewsArticles = new MassNewsArticles();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<MassNewsArticles>(massNewsArticles)).ToString());
						break;
					}
					case MsgType.voice:
					{
						SetTemplateName(this.currentTemplate, "语音");
						SetTemplateComment(this.currentTemplate, GetResourceString(584026));
						ReceiveSendVoice receiveSendVoice = new ReceiveSendVoice();
						SetTemplateContent(this.currentTemplate, GetXmlInnerXml(EntityXmlExtend.ToXml<ReceiveSendVoice>(receiveSendVoice)).ToString());
						break;
					}
					default:
						break;
					}
					this.contentTextBox.Text = GetTemplateContent(this.currentTemplate);
					// In Create mode only delete is enabled here, and save stays disabled.
					this.btnDelete.Enabled = true;
				}
				if (this.currentTemplate != null)
				{
					this.cmbType.Text = GetTemplateName(this.currentTemplate);
					this.titleTextBox.Text = GetTemplateComment(this.currentTemplate);
					// txtContent shows the template's user name, not its content.
					this.txtContent.Text = GetTemplateUserName(this.currentTemplate);
					this.numOrder.Value = GetTemplateOrderNumber(this.currentTemplate);
					this.chkEnabled.Checked = GetTemplateStatus(this.currentTemplate);
					this.contentTextBox.Text = GetTemplateContent(this.currentTemplate);
					this.activeCheckBox.Checked = GetTemplateShare(this.currentTemplate);
					// currentFormat is cleared so LoadMessageFormat and RenderPreview run from the
					// newly shown template.
					this.currentFormat = null;
					this.LoadMessageFormat();
					this.RenderPreview();
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and swallowed, leaving the form partly filled.
				WriteDebugLog(ex.ToString());
			}
		}
	}
}
