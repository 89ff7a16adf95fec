/*
 * Saves and deletes message templates for this config control and switches its preview layout.
 * SaveTemplate checks the current format, copies the form fields into currentTemplate and sends it
 * through SubmitTemplate. SubmitTemplate fills the database API URL with the cached token,
 * WeiXinCode, the table type and an action code, then posts the encoded template.
 * DeleteSelectedTemplates reuses SubmitTemplate for each selected row by repointing
 * currentTemplate. RenderPreview updates the content box or the HTML for the selected tab.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WeiXin.Config.ConfigModel;

namespace WeiXin.Config
{
    public partial class UCMessageTemplate : UCWeiXinConfigBase
    {
        private void SaveTemplate()
        {
            if (currentTemplate == null)
            {
                return;
            }
            // An empty format XML stops the save, shows a message and puts focus back in the
            // content box.
            if (currentFormat == null || IsEmptyText(GetFormatXmlDoc(currentFormat)))
            {
                ShowMessage(GetResourceString(207176));
                FocusControl(contentTextBox);
                return;
            }
            if (!SetFormatXmlValue(currentFormat))
            {
                return;
            }
            SetControlText(contentTextBox, GetFormatXmlDoc(currentFormat));
            SetTemplateName(currentTemplate, TrimText(GetControlText(cmbType)).ToString());
            SetTemplateComment(currentTemplate, TrimText(GetControlText(titleTextBox)).ToString());
            SetTemplateUserId(currentTemplate, GetCurrentUserId());
            SetTemplateUserName(currentTemplate, GetCurrentUserName());
            SetTemplateOrderNumber(currentTemplate, DecimalToInt(GetNumericValue(numOrder)));
            SetTemplateStatus(currentTemplate, IsCheckBoxChecked(chkEnabled));
            SetTemplateContent(currentTemplate, TrimText(GetControlText(contentTextBox)).ToString());
            SetTemplateShare(currentTemplate, IsCheckBoxChecked(activeCheckBox));
            // The operationType field picks the action code placed in the request URL.
            string result = SubmitTemplate(operationType);
            // An empty response counts as failure: a message is shown and the grid is not
            // refreshed.
            if (IsEmptyText(result))
            {
                ShowMessageWithOptions(GetResourceString(208028), GetResourceString(208042), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            RefreshConfigGrid(this);
        }

        private string SubmitTemplate(DataOperationType actionFlag)
        {
            if (currentTemplate == null)
            {
                return "";
            }
            apiUrlTemplate = (string)GetDataBaseApiUrl();
            // Placeholders are filled in this order: token, WeiXinCode, table type name, then the
            // action as its integer value.
            apiUrlTemplate = (string)FormatText(apiUrlTemplate, new object[] { GetCachedWeiXinToken(), WeiXinCode, DataTableType.MessageTemplate.ToString(), (int)actionFlag });
            return (string)PostHttpRequest(apiUrlTemplate, EncodeEntity(currentTemplate), SolteTro.LR.PublicData.IsUseGlobalProxyValue);
        }

        private void DeleteSelectedTemplates()
        {
            if (currentTemplate == null)
            {
                return;
            }
            DialogResult answer = ShowMessageWithOptions(GetResourceString(208056), GetResourceString(208076), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer != DialogResult.Yes)
            {
                return;
            }
            if (GetSelectedRows(templateGrid) == null)
            {
                return;
            }
            string result = string.Empty;
            // The enumerator is walked by hand and disposed in the finally block, the same as a
            // foreach loop would do.
            IEnumerator enumerator = (IEnumerator)GetItemEnumerator(GetSelectedRows(templateGrid));
            try
            {
                while (MoveToNextItem(enumerator))
                {
                    DataGridViewRow row = (DataGridViewRow)GetCurrentItem(enumerator);
                    string key = GetCellValue(GetCellAt(GetRowCells(row), 0)).ToString();
                    // A row whose first-cell key is not in templates is skipped and sends no
                    // request.
                    if (templates.ContainsKey(key))
                    {
                        // currentTemplate is overwritten for each matched row, so after the loop
                        // it holds the last template sent for deletion.
                        currentTemplate = templates[key];
                        result = SubmitTemplate(DataOperationType.Delete);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeObject(disposable);
                }
            }
            // Only the last response is kept. If it is empty, or no row matched, the grid is not
            // refreshed.
            if (IsEmptyText(result))
            {
                return;
            }
            RefreshConfigGrid(this);
            ShowMessageTemplate("");
            SetPreviewVisible(true);
        }

        private void SetPreviewVisible(bool visible)
        {
            // true collapses the first split panel and shows image 0 on the toolbar button. false
            // expands the panel and shows image 1.
            if (visible)
            {
                SetSplitPanel1Collapsed(mainSplitContainer, true);
                SetItemImage(toolbarButton, GetImageAt(GetImages(iconImageList), 0));
                SetItemText(toolbarButton, GetResourceString(193836));
            }
            else
            {
                SetSplitPanel1Collapsed(mainSplitContainer, false);
                SetItemImage(toolbarButton, GetImageAt(GetImages(iconImageList), 1));
                SetItemText(toolbarButton, GetResourceString(190478));
            }
        }

        private void RenderPreview()
        {
            switch (GetSelectedTabIndex(mainTabControl))
            {
                // Tab 0 reloads the format. Tab 1 syncs the format XML into the content box. Tab 2
                // does the same sync and then builds HtmlContent from the trimmed content.
                case 0:
                    LoadMessageFormat();
                    break;
                case 1:
                    if (currentFormat != null && SetFormatXmlValue(currentFormat))
                    {
                        SetControlText(contentTextBox, GetFormatXmlDoc(currentFormat));
                    }
                    break;
                case 2:
                    if (currentFormat != null && SetFormatXmlValue(currentFormat))
                    {
                        SetControlText(contentTextBox, GetFormatXmlDoc(currentFormat));
                    }
                    HtmlContent = (string)BuildTemplateHtml(WeiXinCode, msgType, TrimText(GetControlText(contentTextBox)));
                    break;
            }
        }
    }
}
