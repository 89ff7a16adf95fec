/*
 * Loads one response-message configuration into an editing form and saves it back after a
 * duplicate check against a remote data API. LoadMessageContent resets every control, then either
 * takes an existing entry from configCache (update) or builds a new entry with a fresh id, the
 * login name and an empty serialized message of the current msgType (create), and copies its
 * fields into the controls. SaveResponseMessages copies the controls back into currentConfig, asks
 * the server for entries with the same message type, key and user, and writes only if the server
 * returns none or one of them carries the same id. Both methods share currentConfig, operationType
 * and messageFormat, so a load must come before a save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolteTro.LR;
using WeiXin.Common;
using WeiXin.Config.ConfigModel;
using WeiXin.Models;

namespace WeiXin.Config
{
	public partial class UCResponseMessageConfig : UCWeiXinConfigBase
	{
		private void LoadMessageContent(string configKey)
		{
			try
			{
				// currentConfig is cleared first, so an update whose key is missing from
				// configCache leaves it null and the check below returns with the form blank.
				this.currentConfig = null;
				this.secondaryButton.Enabled = false;
				this.primaryButton.Enabled = false;
				this.typeComboBox.SelectedIndex = 0;
				this.nameComboBox.Text = string.Empty;
				this.sortNumber.Value = new decimal(1);
				this.isEnabledCheck.Checked = false;
				this.matchCheckBox.Checked = false;
				this.keyCheckBox.Checked = false;
				this.messagePanel.Controls.Clear();
				this.HtmlContent = "";
				this.contentTextBox.Text = string.Empty;
				// Every mode other than Create is forced to Update. The two buttons are enabled
				// only when the key is found in the cache.
				if (this.operationType != DataOperationType.Create)
				{
					this.operationType = DataOperationType.Update;
					if (this.configCache.ContainsKey(configKey))
					{
						this.currentConfig = this.configCache[configKey];
						this.secondaryButton.Enabled = true;
						this.primaryButton.Enabled = true;
					}
				}
				else
				{
					// In create mode the entry defaults to order 1 and type text. Its message is
					// the XML of an empty message object matching msgType; a msgType outside the
					// six cases leaves the message as the new object holds it.
					this.currentConfig = new ResponseMessageConfig();
					SetResponseConfigId(this.currentConfig, Guid.NewGuid().ToString());
					SetResponseUserId(this.currentConfig, GetSettingsLoginName(GetSettingsDefault()));
					SetResponseUserName(this.currentConfig, GetSettingsLoginName(GetSettingsDefault()));
					SetResponseCreateTime(this.currentConfig, DateTime.Now);
					SetResponseConfigOrder(this.currentConfig, 1);
					SetResponseMsgType(this.currentConfig, this.msgType);
					SetResponseMessageType(this.currentConfig, WeiXin.Models.MsgType.text);
					switch (this.msgType)
					{
					case WeiXin.Models.MsgType.text:
					{
						ResponseTextMessage textMessage = new ResponseTextMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseTextMessage>(textMessage)).ToString());
						break;
					}
					case WeiXin.Models.MsgType.image:
					{
						ResponseImageMessage imageMessage = new ResponseImageMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseImageMessage>(imageMessage)).ToString());
						break;
					}
					case WeiXin.Models.MsgType.news:
					{
						ResponseNewsMessage newsMessage = new ResponseNewsMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseNewsMessage>(newsMessage)).ToString());
						break;
					}
					case WeiXin.Models.MsgType.voice:
					{
						ResponseVoiceMessage voiceMessage = new ResponseVoiceMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseVoiceMessage>(voiceMessage)).ToString());
						break;
					}
					case WeiXin.Models.MsgType.video:
					{
						ResponseVideoMessage videoMessage = new ResponseVideoMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseVideoMessage>(videoMessage)).ToString());
						break;
					}
					case WeiXin.Models.MsgType.music:
					{
						ResponseMusicMessage musicMessage = new ResponseMusicMessage();
						SetResponseMessage(this.currentConfig, GetXmlNodeInnerXml(EntityXmlExtend.ToXml<ResponseMusicMessage>(musicMessage)).ToString());
						break;
					}
					}
					SetControlText(this.contentTextBox, GetResponseMessageText(this.currentConfig));
					// In create mode only the secondary button is enabled; the primary one stays
					// disabled from the reset above.
					this.secondaryButton.Enabled = true;
				}
				if (this.currentConfig == null)
				{
					return;
				}
				// Only text and Event move the type combo; any other type keeps index 0 from the
				// reset.
				WeiXin.Models.MsgType messageType = GetResponseMessageType(this.currentConfig);
				if (messageType == WeiXin.Models.MsgType.text)
				{
					this.typeComboBox.SelectedIndex = 0;
				}
				else if (messageType == WeiXin.Models.MsgType.Event)
				{
					this.typeComboBox.SelectedIndex = 1;
				}
				// Three fixed stored keys are shown as display names in the combo, and any other
				// key appears as raw text. The save method reverses this mapping.
				string messageKey = (string)GetResponseMessageKey(this.currentConfig);
				if (AreStringsEqual(messageKey, GetValueByIndex(275348)))
				{
					SetComboSelectedText(this.nameComboBox, GetValueByIndex(274968));
				}
				else if (AreStringsEqual(messageKey, GetValueByIndex(275370)))
				{
					SetComboSelectedText(this.nameComboBox, GetValueByIndex(274976));
				}
				else if (AreStringsEqual(messageKey, GetValueByIndex(275382)))
				{
					SetComboSelectedText(this.nameComboBox, GetValueByIndex(274988));
				}
				else
				{
					this.nameComboBox.Text = messageKey;
				}
				this.sortNumber.Value = ToDecimal(GetConfigOrder(this.currentConfig));
				this.isEnabledCheck.Checked = GetStatus(this.currentConfig);
				SetControlText(this.contentTextBox, GetResponseMessageText(this.currentConfig));
				this.matchCheckBox.Checked = GetIsDefault(this.currentConfig);
				this.keyCheckBox.Checked = GetRecordBrowseLog(this.currentConfig);
				// messageFormat is dropped so CreateMessageFormat rebuilds it from the entry just
				// loaded before the preview is refreshed.
				this.messageFormat = null;
				this.CreateMessageFormat();
				this.RefreshPreview();
			}
			catch (Exception ex)
			{
				// Any failure is only logged, so the form can be left partly filled.
				WriteDebugLog(ex.ToString());
			}
		}

		private void SaveResponseMessages()
		{
			if (this.currentConfig == null)
			{
				return;
			}
			// A missing or empty XML format stops the save and returns focus to the content box.
			if (this.messageFormat == null || IsStringNullOrEmpty(GetXmlDoc(this.messageFormat)))
			{
				ShowMessage(GetValueByIndex(207176));
				this.contentTextBox.Focus();
				return;
			}
			// If ApplyXmlValue fails the save stops. Otherwise its XML goes into the content box,
			// and that text is what is stored as the message further down.
			if (!ApplyXmlValue(this.messageFormat))
			{
				return;
			}
			SetControlText(this.contentTextBox, GetXmlDoc(this.messageFormat));
			// Index 0 maps to text and 1 to Event; any other index leaves the type unchanged.
			switch (this.typeComboBox.SelectedIndex)
			{
			case 0:
				SetResponseMessageType(this.currentConfig, WeiXin.Models.MsgType.text);
				break;
			case 1:
				SetResponseMessageType(this.currentConfig, WeiXin.Models.MsgType.Event);
				break;
			}
			string keyText = this.nameComboBox.Text.Trim();
			if (AreStringsEqual(keyText, GetValueByIndex(274968)))
			{
				SetMessageKey(this.currentConfig, GetValueByIndex(275348));
			}
			else if (AreStringsEqual(keyText, GetValueByIndex(274976)))
			{
				SetMessageKey(this.currentConfig, GetValueByIndex(275370));
			}
			else if (AreStringsEqual(keyText, GetValueByIndex(274988)))
			{
				SetMessageKey(this.currentConfig, GetValueByIndex(275382));
			}
			else
			{
				SetMessageKey(this.currentConfig, this.nameComboBox.Text.Trim());
			}
			// A missing id is regenerated only in create mode. An update without an id shows a
			// message and stops.
			if (IsStringNullOrEmpty(GetResponseConfigId(this.currentConfig)))
			{
				if (this.operationType != DataOperationType.Create)
				{
					ShowMessage(GetValueByIndex(275402));
					return;
				}
				SetResponseConfigId(this.currentConfig, Guid.NewGuid().ToString());
			}
			SetResponseConfigOrder(this.currentConfig, ToInt32Value(this.sortNumber.Value));
			SetStatus(this.currentConfig, this.isEnabledCheck.Checked);
			SetResponseMessage(this.currentConfig, this.contentTextBox.Text.Trim());
			// CreateTime is overwritten on every save, updates included.
			SetResponseCreateTime(this.currentConfig, DateTime.Now);
			SetResponseMsgType(this.currentConfig, this.msgType);
			SetIsDefault(this.currentConfig, this.matchCheckBox.Checked);
			SetRecordBrowseLog(this.currentConfig, this.keyCheckBox.Checked);
			string response = string.Empty;
			bool isDuplicate = true;
			this.requestBaseUrl = (string)GetDataBaseApiUrl();
			// The API URL template is filled with the cached token, WeiXinCode, the table name and
			// the number 5.
			this.requestBaseUrl = string.Format(this.requestBaseUrl, new object[]
			{
				GetCachedWeiXinToken(),
				this.WeiXinCode,
				DataTableType.ResponseMessageConfig.ToString(),
				5
			});
			string query = (string)GetValueByIndex(54676);
			// The query filters by msgType as an integer, the stored message key and the user id.
			query = string.Concat(query, GetValueByIndex(275430), (int)this.msgType);
			query = string.Concat(query, GetValueByIndex(275452), GetResponseMessageKey(this.currentConfig), GetValueByIndex(64904));
			query = string.Concat(query, GetValueByIndex(275280), GetUserId(this.currentConfig), GetValueByIndex(64904));
			query = string.Concat(query, GetValueByIndex(11560));
			response = (string)PostHttpRequest(this.requestBaseUrl, EncodeText(query), PublicData.IsUseGlobalProxyValue);
			// An empty response means nothing matches, so the entry is not a duplicate.
			if (string.IsNullOrEmpty(response))
			{
				isDuplicate = false;
			}
			else
			{
				try
				{
					List<ResponseMessageConfig> existingConfigs = new List<ResponseMessageConfig>();
					DecodeEntity(existingConfigs, response);
					// For example, if the server returns two entries and neither has this entry's
					// id, isDuplicate stays true and the save is refused. If one of them is this
					// same entry being edited, the save goes ahead.
					if (existingConfigs != null && existingConfigs.Count > 0)
					{
						foreach (ResponseMessageConfig existingConfig in existingConfigs)
						{
							if (StringEquals(GetResponseConfigId(existingConfig), GetResponseConfigId(this.currentConfig)))
							{
								isDuplicate = false;
								break;
							}
						}
					}
					else
					{
						isDuplicate = false;
					}
				}
				catch
				{
					// If the response cannot be decoded, it is shown in a message box and the save
					// stops.
					ShowMessageWithButtons(string.Concat(GetValueByIndex(275490), response), GetValueByIndex(208042), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			if (isDuplicate)
			{
				ShowMessageWithButtons(GetValueByIndex(275506), GetValueByIndex(208042), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// LoadConfigValue performs the write for the current mode. An empty result is treated
			// as failure; otherwise the owning grid is refreshed.
			response = this.LoadConfigValue(this.operationType);
			if (string.IsNullOrEmpty(response))
			{
				ShowMessageWithButtons(GetValueByIndex(208028), GetValueByIndex(208042), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			RefreshConfigGrid(this);
		}
	}
}
