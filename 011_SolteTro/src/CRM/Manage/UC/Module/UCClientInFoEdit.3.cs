/*
 * Runs the side features of the customer edit control: a WeChat configuration dialog, a row of
 * coloured label buttons, a label-editing dialog and a user-authorisation dialog. Button clicks
 * are routed by the clicked button's Name. Every feature reads CurrentClientInFo. The dialogs
 * first check IsBrowse or CurrentOperationType. While the operation type is Create, the label and
 * authorisation dialogs open only after the user agrees and Save() returns true. LoadClientLabels
 * rebuilds the label panel from the cached SQLite context, and it runs again whenever the label
 * dialog returns OK.
 */
using CRM.Manage.DataManage;
using CRM.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CRM.Manage.UC.Module
{
    /// <summary>
    /// 客户信息编辑控件
    /// </summary>
    public partial class UCClientInFoEdit :UCEditBase
    {
        /// <summary>
        /// 执行并记录异常
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunGuarded(object value)
        {
            // Any exception thrown by IsTxAdvertValid is caught here and passed to DebugLog as a
            // loaded prefix followed by ex.ToString(), so the caller never sees it.
            try
            {
                IsTxAdvertValid(value);
            }
            catch (Exception ex)
            {
                DebugLog((string)LoadItemById(720556) + ex.ToString());
            }
        }

        /// <summary>
        /// 微信配置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenWeiXinEditor()
        {
            // The dialog opens only outside browse mode; in browse mode the user gets an
            // information box asking to save the customer first.
            if (!IsBrowse)
            {
                // The dialog is built from the current customer's WeChat token code and client
                // code, both read through helpers on CurrentClientInFo; ShowDialog blocks until
                // the dialog closes, and its result is not used.
                WeiXin.Config.WeiXinClientInFoEdit vClientWeiXinEdit = new WeiXin.Config.WeiXinClientInFoEdit((string)GetWeiXinTokenCode(CurrentClientInFo), (string)GetClientCode(CurrentClientInFo));
                vClientWeiXinEdit.ShowDialog();
            }
            else
            {
                MessageBox.Show("请先保存客户，再进行微信配置。", "微信配置", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 绑定客户标签信息
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadClientLabels()
        {
            // All the work below sits inside a try whose catch swallows every exception, so a
            // failing query or colour parse leaves the panel partly built and shows no message.
            try
            {
                //清空标签项
                ucSLFPLabel.Controls.Clear();
                // After the panel is cleared, igecoicOiZl goes back in as its first child; the
                // count check at the end depends on it, since a count of 1 means no label button
                // was added.
                ucSLFPLabel.Controls.Add(igecoicOiZl);
                //获取客户标签
                if (CurrentClientInFo != null)
                {
                    List<ClientLabelInFo> vClientLabelInfoList = new List<ClientLabelInFo>();
                    string vSql = "";
                    string vClientIDSql = "";
                    vSql += " where 1=1 ";
                    // The filter is " where 1=1" plus a ClientID equality with single quotes
                    // doubled, and then a loaded suffix is appended; a null ID becomes an empty
                    // string, so an ID of ab'c gives ClientID ='ab''c'.
                    vClientIDSql = string.Format(" and ClientID ='{0}'", (this.CurrentClientInFo.ID ?? "").Replace("'", "''"));
                    vSql += vClientIDSql;
                    vSql += (string)LoadItemById(532202);
                    // The context is disposed as soon as the query returns; only the returned list
                    // is used after this block.
                    using (var dbContext = (SQLiteCRMDbContext)GetCacheCrmBaseDbContext())
                    {
                        vClientLabelInfoList = dbContext.ClientLabelInFoModel.Get(vSql);
                    }
                    if (vClientLabelInfoList != null && vClientLabelInfoList.Count > 0)
                    {
                        foreach (var item in vClientLabelInfoList)
                        {
                            // A label with no matching configuration is skipped and gets no
                            // button.
                            var vLabelConfig = GetLabelConfig(item);
                            if (vLabelConfig == null)
                            {
                                continue;
                            }
                            var vDynamicButton = new Button();
                            vDynamicButton.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
                            vDynamicButton.AutoSize = true;
                            vDynamicButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                            vDynamicButton.Text = (string)GetClientLabelConfigTitle(vLabelConfig);
                            // The tooltip text depends on the config status. When the status is
                            // true, the text is a prefix and the label's own comment (or the
                            // config comment if the label's comment is empty), then the creator
                            // name and the creation time. When it is false, the text is a comment
                            // part and the creation time, with no creator.
                            string text = string.Empty;
                            string vComment = (string)GetLabelComment(item);
                            if (GetClientLabelConfigStatus(vLabelConfig))
                            {
                                if (!string.IsNullOrEmpty(vComment))
                                {
                                    text = (string)LoadItemById(10278) + vComment;
                                }
                                else
                                {
                                    text = (string)LoadItemById(10278) + GetClientLabelConfigComment(vLabelConfig);
                                }
                                text += (string)LoadItemById(720730) + GetCreateUserName(item);
                                text += (string)LoadItemById(720744) + GetClientLabelInfoCreateTime(item).ToString();
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(vComment))
                                {
                                    text = (string)LoadItemById(720052) + vComment;
                                }
                                else
                                {
                                    text = (string)LoadItemById(720760) + GetClientLabelConfigComment(vLabelConfig);
                                }
                                text += (string)LoadItemById(720066) + GetClientLabelInfoCreateTime(item).ToString();
                            }
                            // Tag holds the same text that the tooltip shows.
                            vDynamicButton.Tag = text;
                            // Each button gets its own ToolTip, titled with the label title.
                            ToolTip toolTip = new ToolTip();
                            toolTip.ToolTipTitle = vDynamicButton.Text;
                            string vColorValue = (string)GetClientLabelConfigColorValue(vLabelConfig);
                            // An empty colour value gives a white button with black text.
                            // Otherwise the value is parsed as an HTML colour, such as #FF0000,
                            // for the background of both the button and the tooltip, with white
                            // text.
                            if (string.IsNullOrEmpty(vColorValue))
                            {
                                vDynamicButton.BackColor = Color.White;
                                vDynamicButton.ForeColor = Color.Black;
                            }
                            else
                            {
                                vDynamicButton.BackColor = ColorTranslator.FromHtml(vColorValue);
                                vDynamicButton.ForeColor = Color.White;
                                toolTip.BackColor = ColorTranslator.FromHtml(vColorValue);
                                toolTip.ForeColor = Color.White;
                            }
                            toolTip.SetToolTip(vDynamicButton, text);
                            UCScrollFlowLayoutPanel vControl = null;
                            vControl = this.ucSLFPLabel;
                            if (vControl != null)
                            {
                                vControl.Controls.Add(vDynamicButton);
                            }
                        }
                    }
                }
                // If no label button was added, including when CurrentClientInFo is null, a "+"
                // button wired to butAddLabel_Click is added, so the panel is never left with only
                // its first child.
                if (ucSLFPLabel.Controls.Count == 1)
                {//没有客户标签，默认添加一个白色的空白按钮
                    var vDynamicButton = new Button();
                    vDynamicButton.Click += new EventHandler(butAddLabel_Click);
                    vDynamicButton.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
                    vDynamicButton.AutoSize = true;
                    vDynamicButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    vDynamicButton.Text = "+";
                    ucSLFPLabel.Controls.Add(vDynamicButton);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 编辑客户标签
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveLabelChanges()
        {
            // In browse mode, label editing is blocked with an information box and no dialog
            // opens.
            if (IsBrowse)
            {
                MessageBox.Show((string)LoadItemById(720798), "客户标签", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // For a new customer the user must agree to save first; a No answer or a failed Save()
            // returns here, so the label dialog opens only for a customer that Save() accepted.
            if (CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show("请先保存客户，再编辑服务标签。", "客户标签", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                if (Save() == false)
                {
                    return;
                }
            }
            // The label manager receives the current customer and its labels are loaded through
            // InvokeLoadClientLabel; only an OK result makes LoadClientLabels rebuild the panel.
            var vClientType = new ClientLabelInFoManage();
            vClientType.CurrentClientInFo = CurrentClientInFo;
            InvokeLoadClientLabel(vClientType);
            if (vClientType.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {//编辑保存后返回OK,刷新标签项
                LoadClientLabels();
            }
        }

        /// <summary>
        /// 校验输入内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ValidateInput(TextBox textBox)
        {
            // The result starts as true, and any earlier error on the box is cleared before the
            // check runs.
            bool vResult = true;
            InputValidation.SetError(textBox, "");
            // Blank input, judged after trimming, passes. Only the box whose Name matches a loaded
            // value gets an error message, and the method still returns true, so that error does
            // not stop the caller.
            if (string.IsNullOrEmpty(textBox.Text.Trim()))
            {
                if (textBox.Name == (string)LoadItemById(187884))
                {
                    InputValidation.SetError(textBox, (string)LoadItemById(721056));
                }
                return vResult;
            }
            string vValue = "";
            string vMessage = "";
            List<ClientInFo> vClientInfoList = new List<ClientInFo>();
            if (string.IsNullOrEmpty(vValue))
            {
                return vResult;
            }
            string vSql = (string)LoadItemById(720906)
                + (CurrentClientInFo.ID ?? "").Replace("'", "''")
                + (string)LoadItemById(720372)
                + vValue.Replace("'", "''")
                + (string)LoadItemById(11560);
            using (var dbContext = (SQLiteCRMDbContext)GetCacheCrmBaseDbContext())
            {
                vClientInfoList = dbContext.ClientInFoModel.Get(vSql);
            }
            if (vClientInfoList == null || vClientInfoList.Count <= 0)
            {
                return vResult;
            }
            if (vClientInfoList[0].ID == CurrentClientInFo.ID)
            {
                return vResult;
            }
            vResult = false;
            vMessage += (string)LoadItemById(720954);
            vMessage += (string)LoadItemById(720976) + vClientInfoList[0].Name;
            vMessage += (string)LoadItemById(720992) + GetCard(vClientInfoList[0]);
            vMessage += (string)LoadItemById(721008) + GetPersonInChargeName(vClientInfoList[0]);
            vMessage += (string)LoadItemById(721022) + GetPersonInChargeName(vClientInfoList[0]) + (string)LoadItemById(721048);
            InputValidation.SetError(textBox, vMessage);
            return vResult;
        }

        /// <summary>
        /// 授权用户
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AuthorizeUser()
        {
            // The same save-first rule as for label editing applies: during a Create operation,
            // declining or a failed Save() ends the method here.
            if (CurrentOperationType == DataOperationType.Create)
            {
                if (MessageBox.Show("请先保存客户，再授权用户。", "授权用户", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                if (Save() == false)
                {
                    return;
                }
            }
            var vClientType = new ClientAuthorizeUserManage();
            vClientType.CurrentClientInFo = CurrentClientInFo;
            // The authorisation dialog's result is not checked, and nothing is refreshed
            // afterwards.
            LoadAuthorizeClientLabel(vClientType);
            vClientType.ShowDialog();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleEventStub(object sender, EventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DoWorkSafely(object sender, DoWorkEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// 事件:按钮被点击
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnButtonClick(object sender, EventArgs e)
        {
            // Only Button senders are handled; the switch keys on the button's Name, and an
            // unknown name does nothing.
            if (!(sender is Button))
            {
                return;
            }
            var vName = (sender as Button).Name;
            switch (vName)
            {
                // The WeChat dialog opens only when butClientType shows a particular loaded text;
                // otherwise the click is ignored.
                case "Weixin":
                    //微信配置
                    if (butClientType.Text == (string)LoadItemById(719754))
                    {
                        this.OpenWeiXinEditor();
                    }
                    break;
                case "授权用户":
                    //授权用户
                    this.AuthorizeUser();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 客户编辑控件加载
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UCClientInFoEdit_Load(object sender, EventArgs e)
        {
        }
    }
}
