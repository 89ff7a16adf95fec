/*
 * Switches the main form's work area to the function picked by a type key, keeping toolbar
 * buttons, status item, split panels and embedded browser in step with it. ShowPanel looks the key
 * up in FuncConfigMap, restyles every toolbar button, preloads editors for buttons with a matching
 * code, then gets or builds the editor and puts it in ContentPanel. Editors are built by type
 * name, from this assembly or from a module file under Global.ModelsFilePath, and are cached in
 * EditPages by function code. The other methods flip the status item and split-panel states that
 * ShowPanel also sets.
 */
using CRM.Models;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolteTro.LR;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using mshtml;
using CRM.Manage.UC;
using System.Web.Services.Description;
using Newtonsoft.Json;
using System.Security.Cryptography;
using C1.C1Zip;
using System.Web.Services.Protocols;
using Newtonsoft.Json.Linq;
using SolteTro.LR.DuanXinSystem;
namespace CRM.Manage
{
    public partial class CRMMain : System.Windows.Forms.Form
    {
        #region=============按钮事件==========
        #region 按钮函数集合

        private void ShowPanel(string type)
        {
            // One stored key bypasses the config map and the last-target check: it opens a fresh
            // DX_Main on every call.
            if (type != null && AreStringsEqual(type, GetStoredValue(5646)))
            {
                DX_Main smsMain = new DX_Main();
                if (IsPermitted(smsMain))
                    return;
                DisplayControl(smsMain);
                return;
            }

            // Repeated requests for the panel already shown return here. LastTarget is set before
            // the config lookup, so a key that fails the lookup below is still recorded.
            if (IsStringValueEqual(type, LastTarget))
                return;
            LastTarget = type;

            if (FuncConfigMap == null || !FuncConfigMap.ContainsKey(type))
            {
                ShowMessage(GetStoredValue(5758));
                return;
            }

            if (MainToolStrip.Items != null && MainToolStrip.Items.Count > 0)
            {
                // Every tagged ToolStripButton is restyled on each switch, so only the button
                // whose tag equals the requested key ends up checked.
                foreach (object obj in MainToolStrip.Items)
                {
                    if (!(obj is System.Windows.Forms.ToolStripButton))
                        continue;
                    System.Windows.Forms.ToolStripButton toolStripButton = obj as System.Windows.Forms.ToolStripButton;
                    if (GetToolStripItemTag(toolStripButton) == null)
                        continue;
                    FuncConfig buttonConfig = FuncConfigMap[GetToolStripItemTag(toolStripButton).ToString()];
                    // Image 0 marks the checked button, so an icon index must lie strictly between
                    // 0 and the image count. With 8 images, index 5 gives image 5, while 0 or 8
                    // falls back to image 1.
                    if (GetFuncIconIndex(buttonConfig) <= 0 || GetFuncIconIndex(buttonConfig) >= GetImageListCount(GetImageListImages(ButtonImages2)))
                        SetToolStripItemImage(toolStripButton, GetImageListImageAt(GetImageListImages(ButtonImages2), 1));
                    else
                        SetToolStripItemImage(toolStripButton, GetImageListImageAt(GetImageListImages(ButtonImages2), GetFuncIconIndex(buttonConfig)));
                    SetToolButtonChecked(toolStripButton, false);
                    if (GetToolStripItemTag(toolStripButton) != null && IsStringValueEqual(GetToolStripItemTag(toolStripButton).ToString(), type))
                    {
                        SetToolButtonChecked(toolStripButton, true);
                        SetToolStripItemImage(toolStripButton, GetImageListImageAt(GetImageListImages(ButtonImages2), 0));
                    }

                    // Only buttons whose function code matches one stored value get their editor
                    // built ahead of time. Codes already in EditPages are skipped, so each is
                    // created once.
                    string buttonCode = (string)GetFuncCode(buttonConfig);
                    if (buttonCode == null || !AreStringsEqual(buttonCode, GetStoredValue(5606)))
                        continue;
                    if (EditPages.ContainsKey((string)GetFuncCode(buttonConfig)))
                        continue;
                    if (IsStringNullOrEmpty(GetFuncModuleName(buttonConfig)))
                    {
                        // With no module name, the namespace value is used as a type name in the
                        // running assembly. A result that is not a UCEditBase becomes null and is
                        // skipped below.
                        CurrentEdit = CreateInstanceByName(GetExecutingAssembly(), GetFuncNamespace(buttonConfig)) as UCEditBase;
                    }
                    else
                    {
                        string modulePath = Global.ModelsFilePath;
                        // ModelsFilePath acts as a format pattern, and the module name is filled
                        // in to give the file to load.
                        modulePath = (string)FormatString(modulePath, GetFuncModuleName(buttonConfig));
                        if (!FileExists(modulePath))
                        {
                            // A missing module file stops the whole switch, not only this button,
                            // and leaves the content panel unchanged.
                            ShowMessageBox(ConcatThreeStrings(GetStoredValue(5656), GetFuncName(buttonConfig), GetStoredValue(5662)), GetStoredValue(5696), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        CurrentEdit = CreateInstanceByName(LoadAssemblyFrom(modulePath), GetFuncNamespace(buttonConfig)) as UCEditBase;
                    }
                    if (CurrentEdit == null)
                        continue;
                    EditPages.Add((string)GetFuncCode(buttonConfig), CurrentEdit);
                    SetControlParent(CurrentEdit, this);
                    // TaskConfigControl gets null unless the preloaded editor is a
                    // UCTaskConfigManage.
                    TaskConfigControl = CurrentEdit as UCTaskConfigManage;
                }
            }

            FuncConfig config = FuncConfigMap[type];
            // An editor already in EditPages is reused. Otherwise one is built the same way as in
            // the preload loop, but it is not added to EditPages here.
            if (!EditPages.ContainsKey(type))
            {
                CurrentEdit = null;
                if (IsStringNullOrEmpty(GetFuncModuleName(config)))
                {
                    CurrentEdit = CreateInstanceByName(GetExecutingAssembly(), GetFuncNamespace(config)) as UCEditBase;
                }
                else
                {
                    string filePath = Global.ModelsFilePath;
                    filePath = (string)FormatString(filePath, GetFuncModuleName(config));
                    if (!FileExists(filePath))
                    {
                        ShowMessageBox(ConcatThreeStrings(GetStoredValue(5656), GetFuncName(config), GetStoredValue(5662)), GetStoredValue(5696), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    CurrentEdit = CreateInstanceByName(LoadAssemblyFrom(filePath), GetFuncNamespace(config)) as UCEditBase;
                }
            }
            else
            {
                CurrentEdit = EditPages[type];
            }

            BuildPageHtml();
            if (!FuncConfigMap.ContainsKey(type))
            {
                RefreshLayout();
                SetControlLabel(ActionButton, ConcatThreeStrings(GetStoredValue(717634), type, GetStoredValue(46750)));
                Html = (string)GetStoredValue(717648);
            }
            else
            {
                BuildPageHtml();
                SetControlLabel(ActionButton, GetFuncName(FuncConfigMap[type]).ToString());
                string pageAddress = GetFuncComment(FuncConfigMap[type]).ToString();
                // The function's comment text is either an address or literal markup. If its
                // lower-cased form starts with the stored prefix, the browser navigates there and
                // Html is cleared; otherwise the text itself becomes Html.
                if (StringStartsWith(ToLowerString(pageAddress), GetStoredValue(58972)))
                {
                    Html = "";
                    NavigateWebBrowser(Browser, pageAddress);
                }
                else
                {
                    Html = pageAddress;
                }
            }

            // A null editor, from a failed type lookup or a wrong type, ends with a message after
            // the label and page have already been updated.
            if (CurrentEdit == null)
            {
                ShowMessage(GetStoredValue(5712));
                return;
            }
            SetToolStripItemLabel(StatusMenuItem, GetStoredValue(717692));
            SetSplitPanel1Collapsed(MainSplitter, true);
            // Clearing first keeps exactly one editor in ContentPanel.
            ClearControls(GetControlCollection(ContentPanel));
            AddControl(GetControlCollection(ContentPanel), CurrentEdit);
        }
        //按钮函数集合
        #endregion
        #region 二级菜单
        /// <summary>
        /// 切换二级菜单按钮的显示与隐藏
        /// </summary>
        private void SetSpePanel1Collapsed()
        {
            // The status item's trimmed text records the current state. Each call flips both the
            // text and Panel1, so the label always names the other state.
            if(IsStringValueEqual(TrimString(GetToolStripItemText(StatusMenuItem)), GetStoredValue(717708)))
            {
                SetToolStripItemLabel(StatusMenuItem, GetStoredValue(717692));
                SetSplitPanel1Collapsed(MainSplitter, true);
            }
            else{SetToolStripItemLabel(StatusMenuItem, GetStoredValue(717708));
                SetSplitPanel1Collapsed(MainSplitter, false);
            }
            
        }

        /// <summary>
        /// 恢复默认布局
        /// </summary>
        private void RefreshLayout()
        {
            // Restores the default status image, expands Panel1 and hides Panel2, whatever state
            // the toggles left.
            SetToolStripItemImage(StatusMenuItem, GetImageListImageAt(GetImageListImages(ButtonImages2), 1));
            SetToolStripItemLabel(StatusMenuItem, GetStoredValue(717708));
            SetSplitPanel1Collapsed(MainSplitter, false);
            SetPanel2Collapsed(MainSplitter, true);
        }
        #endregion
        #region===================================


        /// <summary>
        /// 显示菜单图标箭头
        /// </summary>
        private void ToggleDetailPanel()
        {
            // Flips Panel2 and swaps ActionButton's image between ButtonImages entries 11 (shown)
            // and 10 (hidden), so the image always matches the panel's state.
            if (MainSplitter.Panel2Collapsed)
            {
                SetPanel2Collapsed(MainSplitter, false);
                SetButtonImage(ActionButton, GetImageListImageAt(GetImageListImages(ButtonImages), 11));
            }
            else
            {
                SetPanel2Collapsed(MainSplitter, true);
                SetButtonImage(ActionButton, GetImageListImageAt(GetImageListImages(ButtonImages), 10));
            }
        }

        #endregion
        #endregion

    }
}
