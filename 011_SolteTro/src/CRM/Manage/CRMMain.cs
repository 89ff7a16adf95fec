/*
 * Completes main-window startup after a background load and builds the CRM function toolbar.
 * OnLoadCompleted takes the worker's two-part result, adds the returned buttons to MainToolStrip,
 * shows the database status for the returned edit name and starts a download sync. It then calls
 * LoadToolBars or starts RefreshTimer, depending on whether FuncConfigMap has entries, and renders
 * a welcome page. LoadFuncButtons rebuilds FuncConfigMap from the permission configs and replaces
 * the toolstrip items with one button per kept entry. When running as admin, it also adds a
 * recovery entry.
 */
using CRM.Common;
using CRM.Models;
using SolteTro.LR;
using FuncType = WeiXin.Models.FuncType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class CRMMain : Form
    {
        //加载菜单完成事件
        private void OnLoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves the form untouched and logs nothing.
            if (e.Cancelled)
                return;
            try
            {
                // Worker exceptions arrive here and are shown to the user instead of being
                // rethrown.
                if (e.Error != null)
                {
                    ShowMessage(e.Error.Message);
                    return;
                }
                if (e.Result == null)
                {
                    ShowMessage(GetDefaultSettings());
                    return;
                }

                var results = (object[])e.Result;
                // The result must be exactly two items: a button list, then an edit name. A result
                // that is not an object[] throws on the cast above and is only logged.
                if (results.Length != 2)
                {
                    ShowMessage(GetDefaultSettings());
                    return;
                }

                var buttons = (List<ToolStripButton>)results[0];

                //创建菜单按钮
                for (var i = 0; i < buttons.Count; i++)
                {
                    MainToolStrip.Items.Add(buttons[i]);
                }

                // A null second item throws here, so the sync, toolbar and page steps below are
                // skipped and the exception is only logged.
                var editName = results[1].ToString();
                ShowdbStatus(editName);
                SetSyncAllDataBase(API.SyncCRMDataBaseManage, true);
                RunDownloadSync(API.SyncCRMDataBaseManage);
                // An empty map means no function buttons are loaded yet, so toolbars are built.
                // Otherwise the refresh timer takes over.
                if (this.FuncConfigMap.Count <= 0)
                {
                    LoadToolBars();
                }
                else
                {
                    this.RefreshTimer.Start();
                }
                // This needs at least 11 images in ButtonImages. With fewer, the throw skips the
                // page and view refresh that follow.
                this.ActionButton.Image = this.ButtonImages.Images[10];

                BuildPageHtml();
                Html = PageHtml;
                CurrentPageLabel.Text = CurrentPage.ToString();
                TotalPageLabel.Text = TotalPages.ToString();
                RefreshUCDataView(TaskConfigControl);
                RefreshUCDataView(CurrentEdit);
                // If editName is already a key, Add throws. Because this is the last step, only
                // the log entry results.
                EditPages.Add(editName, CurrentEdit);
            }
            catch (Exception err)
            {
                // Any failure above stops the remaining steps and is logged without a message to
                // the user.
                WSCRMLog.LogHelper.WriteCRMLog(err);
            }
        }

        //默认加载
        private void BuildPageHtml()
        {
            // A list of six or more '|'-separated parts overrides the defaults. Part 4 is the font
            // family, 1 the welcome text, and 2, 0, 5 and 3 are the four link labels in page
            // order. For example, "a|b|c|d|e" has five parts, so every built-in value is used.
            var fonts = PublicData.Instance.fonts.Split('|');
            // An empty part falls back to its built-in label, but an empty part 4 is still written
            // as the font family. Each link passes a colon-separated code to the page's onInit
            // script.
            Browser.DocumentText = @"<style>*{color:#006400 !important;font-size:12px !important;font-family:" + (fonts.Length > 5 ? fonts[4] : "Microsoft Yahei,Arial") + @"}body{text-align:center;padding-top:200px}a{font-size:13px !important;color:#006400;cursor:pointer;}</style><body>   
                            " + (fonts.Length > 5 && !string.IsNullOrEmpty(fonts[1]) ? "<div><font>" + fonts[1] + "</font></div>" : "欢迎登录车之链CRM") + @"
                               <div>     
                               <a onclick='onInit(""ttCrm:01:LeftNav_TTCRM:ShowMyCustomerList"")'>" + (fonts.Length > 5 && !string.IsNullOrEmpty(fonts[2]) ? fonts[2] : "我的客户") + @"</a>                     
                               <a onclick='onInit(""ttCrm:02:LeftNav_TTCRM:ShowMyOrderList"")'>" + (fonts.Length > 5 && !string.IsNullOrEmpty(fonts[0]) ? fonts[0] : "业绩跟踪") + @"</a>        
                               <a onclick='onInit(""ttCrm:05:LeftNav_TTCRM:ShowMyRecycleList"")'>" + (fonts.Length > 5 && !string.IsNullOrEmpty(fonts[5]) ? fonts[5] : "线索库") + @"</a>
                               <a onclick='onInit(""ttCrm:12:LeftNav_TTCRM:ShowDialPhoneList"")'>" + (fonts.Length > 5 && !string.IsNullOrEmpty(fonts[3]) ? fonts[3] : "外拨电话") + @"</a>                               
                               </div></body>";
        }

        //初始化功能配置       
        private void LoadFuncButtons()
        {
            try
            {
                // The map is replaced on each call, so entries from an earlier load are dropped.
                this.FuncConfigMap = new Dictionary<string, FuncConfig>();
                var configs = FuncPermissionConfigManage.GetCRMFuncConfigs();


                if (configs != null)
                {
                    for (var i = 0; i < configs.Count; i++)
                    {
                        var item = configs[i];
                        // Configs for which GetFuncFlag returns true are left out. A duplicate
                        // Code throws before the toolstrip is cleared, leaving the old buttons in
                        // place.
                        if (!GetFuncFlag(item))
                            this.FuncConfigMap.Add(item.Code, item);
                    }
                }

                // With no kept configs, the toolstrip stays unchanged and no status is shown.
                if (this.FuncConfigMap != null && this.FuncConfigMap.Count > 0)
                {
                    this.MainToolStrip.Items.Clear();

                    string tmp = string.Empty;
                    foreach (var item in this.FuncConfigMap.Values)
                    {
                        var button = new ToolStripButton();
                        button.Image = this.ButtonImages2.Images[1];
                        // The bound is Count > IconIndex + 1, so the last image is never picked.
                        // With 5 images, IconIndex 3 is used, but IconIndex 4 falls back to image
                        // 1.
                        if (item.IconIndex > 0 && this.ButtonImages2.Images.Count > item.IconIndex + 1)
                        {
                            button.Image = this.ButtonImages2.Images[item.IconIndex];
                        }
                        button.Tag = item.Code;

                        button.ImageScaling = ToolStripItemImageScaling.None;
                        button.ImageTransparentColor = Color.Magenta;
                        // The function code is kept in Tag, while Name prefixes it with
                        // ImageBasePath.
                        button.Name = this.ImageBasePath + item.Code;
                        button.Size = new System.Drawing.Size(114, 34);
                        button.Text = item.Name;
                        button.TextDirection = ToolStripTextDirection.Horizontal;
                        button.ImageScaling = ToolStripItemImageScaling.None;

                        this.MainToolStrip.Items.Add(button);

                        // This records the code of the first button in dictionary order.
                        if (string.IsNullOrEmpty(tmp))
                        {
                            tmp = item.Code;
                        }
                    }
                    //有客户恢复功能
                    if (IsRunningAsAdmin())
                    {
                        // If a loaded config already uses code "sys", the Add below throws after
                        // the other buttons were added, and ShowdbStatus is skipped.
                        var funcRecovery = new FuncConfig();
                        funcRecovery.Code = "sys";
                        funcRecovery.Comment = "";
                        funcRecovery.CreateTime = DateTime.MinValue;
                        funcRecovery.FuncNamespace = "CRM.Manage.UC.UCRecoveryClientInFoManage";
                        funcRecovery.FuncType = FuncType.Base;
                        funcRecovery.IconIndex = 10;
                        funcRecovery.Id = 99;
                        funcRecovery.ImpowerEndTime = DateTime.MinValue;
                        funcRecovery.IsFunc = false;
                        funcRecovery.ModuleName = "";
                        funcRecovery.Name = "客户恢复";
                        funcRecovery.OrderNumber = 99;
                        funcRecovery.PermissionUserList = "";
                        funcRecovery.Status = true;
                        funcRecovery.Version = "CRM.Manage.Statics.Images.ck.ico";
                        this.FuncConfigMap.Add(funcRecovery.Code, funcRecovery);

                        var button = new ToolStripButton();
                        // IconIndex 10 set above is not applied here, so this button always shows
                        // image 1.
                        button.Image = this.ButtonImages2.Images[1];
                        button.Tag = funcRecovery.Code;
                        button.ImageScaling = ToolStripItemImageScaling.None;
                        button.ImageTransparentColor = Color.Magenta;
                        button.Name = this.ImageBasePath + funcRecovery.Code;
                        button.Size = new System.Drawing.Size(114, 34);
                        button.Text = funcRecovery.Name;
                        button.TextDirection = ToolStripTextDirection.Horizontal;
                        button.ImageScaling = ToolStripItemImageScaling.None;

                        this.MainToolStrip.Items.Add(button);
                    }
                    // The status shown is for the first function button's code.
                    ShowdbStatus(tmp);
                }
            }
            catch (Exception err)
            {
                WSCRMLog.LogHelper.WriteCRMLog(err);
            }
        }
    }
}
