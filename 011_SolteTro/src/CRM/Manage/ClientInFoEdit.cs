/*
 * Fills the client entry form, either for a new client or for editing a stored one. RunEditFlow
 * first resets every control to defaults taken from clientParam and the current user. If no
 * clientInFo was supplied but a client code was, it loads the first matching record from the
 * cached SQLite context. A null clientInFo after that means create mode: a new ClientInFo is built
 * from clientParam, and the source and category combos are preselected from WeiXin data or the
 * keyword. Otherwise the stored record is copied into the controls. Either way the method sets the
 * shared operationType and clientInFo fields that the rest of the form works with.
 */
using CRM.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    /// <summary>
    /// 信息录入编辑
    /// </summary>
    public partial class ClientInFoEdit : CRMFormBase
    {
        private void RunEditFlow()
        {
            // Both colours must be reset to Black because the category search below detects a
            // match by comparing categoryTextBox.ForeColor with DodgerBlue. A colour left over
            // from an earlier run would end that loop early.
            this.sourceTextBox.ForeColor = Color.Black;
            this.categoryTextBox.ForeColor = Color.Black;
            this.statusCombo.SelectedIndex = 0;
            this.regionCombo.SelectedIndex = 0;
            // firstNameBox receives the client code and codeBox the client name. The edit branch
            // later fills codeBox from the stored record instead.
            this.firstNameBox.Text = clientParam.ClientCode;
            this.codeBox.Text = clientParam.ClientName;
            this.phoneBox.Text = string.Empty;
            this.addressTextBox.Text = string.Empty;
            this.codeTextBox.Text = string.Empty;
            this.remarkBox.Text = string.Empty;
            this.noteBox.Text = string.Empty;
            this.tagBox.Text = string.Empty;
            this.addressBox.Text = clientParam.Comment;
            this.keyWordTextBox.Text = clientParam.KeyWord;
            this.sourceTextBox.Text = "";
            this.categoryTextBox.Text = "";
            this.cardNoTextBox.Text = "";
            // The creator and time shown here are for a new record. The edit branch overwrites
            // both labels with the stored values.
            this.createUserLabel.Text = (string)GetCurrentUserName();
            this.createTimeLabel.Text = DateTime.Now.ToString();
            SetPersonInCharge((string)GetCurrentUserId());
            SetSourceId("");
            SetCategoryId("");
            // The edit button starts disabled and is re-enabled only when an existing record is
            // being edited.
            this.detailPanel.Visible = false;
            this.firstNameBox.Enabled = false;
            this.editButton.Enabled = false;

            // A database lookup happens only when the caller supplied no record but did give a
            // code. An empty code skips the query and goes straight to create mode.
            if (clientInFo == null && !string.IsNullOrEmpty(clientParam.ClientCode))
            {
                List<ClientInFo> clienList = null;
                // Single quotes in the code are doubled, which is how SQL writes a quote inside a
                // string literal. This keeps the code inside the literal that the two resolved
                // fragments wrap around it.
                string where = (string)ResolveByIndex(187092) + clientParam.ClientCode.Replace("'", "''") + (string)ResolveByIndex(64904);
                // The using block disposes the context as soon as the query returns. Only the
                // returned list is used after that.
                using (CRM.Manage.DataManage.SQLiteCRMDbContext dbContext = (CRM.Manage.DataManage.SQLiteCRMDbContext)GetCacheCRMBaseDbContext())
                {
                    clienList = dbContext.ClientInFoModel.Get(where);
                }
                // When several rows match, only the first is used. A null or empty result leaves
                // clientInFo null, so the form falls into create mode.
                if (clienList != null && clienList.Count > 0)
                {
                    clientInFo = clienList[0];
                }
            }

            // A null clientInFo selects the create path, and a non-null one selects the update
            // path. operationType records which path was taken.
            if (clientInFo == null)
            {
                #region 新建
                this.photoPictureBox.Image = this.imageList.Images[0];
                this.Text = (string)ResolveByIndex(187110);
                if (!string.IsNullOrEmpty(clientParam.ClientName))
                {
                    this.Text = (string)ResolveByIndex(187130) + clientParam.ClientName;
                }
                operationType = DataOperationType.Create;
                // The new entity is seeded from clientParam and the current user. It stays in
                // memory only; nothing here writes it to the database.
                clientInFo = new ClientInFo();
                clientInFo.Id = Guid.NewGuid().ToString((string)ResolveByIndex(9590));
                clientInFo.Code = clientParam.ClientCode;
                clientInFo.WeiXinTokenCode = clientParam.WeiXinTokenCode;
                clientInFo.CreateUserId = (string)GetCurrentUserId();
                clientInFo.CreateUserName = (string)GetCurrentUserName();
                clientInFo.Address = clientParam.Address;
                clientInFo.KeyWord = clientParam.KeyWord;
                clientInFo.SourceUrl = clientParam.SE;
                clientInFo.BaiduLingYinUrl = clientParam.BaiduLingYinUrl;
                // noteBox shows the address carried in from clientParam. WeiXin data below may
                // replace it.
                this.noteBox.Text = clientInFo.Address;
                this.activeCheck.Checked = true;

                if (!string.IsNullOrEmpty(clientInFo.WeiXinTokenCode) && !string.IsNullOrEmpty(clientInFo.Code))
                {
                    string result = "";
                    if (string.IsNullOrEmpty(result) || result.Contains((string)ResolveByIndex(11796)))
                    {
                        MessageBox.Show((string)ResolveByIndex(8884));
                        this.Close();
                    }
                    else
                    {
                        WeiXin.Config.ConfigModel.WeiXinClientInFo wx = new WeiXin.Config.ConfigModel.WeiXinClientInFo();
                        DecodeEntity(wx, result);
                        clientInFo.Name = wx.Alias;
                        this.codeBox.Text = wx.Alias;
                        string sex = wx.Sex;
                        // The WeiXin sex value picks the statusCombo index: one resolved value
                        // gives 1, another gives 2, and anything else gives 0.
                        if (sex == (string)ResolveByIndex(154680))
                        {
                            this.statusCombo.SelectedIndex = 1;
                        }
                        else if (sex == (string)ResolveByIndex(154686))
                        {
                            this.statusCombo.SelectedIndex = 2;
                        }
                        else
                        {
                            this.statusCombo.SelectedIndex = 0;
                        }
                        this.noteBox.Text = wx.Address;
                        this.addressBox.Text = wx.Comment;

                        #region 加载资料来源
                        // The first item that meets either test wins. Each item is tested first
                        // for a case-insensitive match of wx.SubscribeKey inside its Comment, then
                        // for a resolved text inside its Title. Items that are not SourceInFo are
                        // skipped.
                        for (int i = 0; i < this.levelCombo.Items.Count; i++)
                        {
                            CRM.Models.SourceInFo source = this.levelCombo.Items[i] as CRM.Models.SourceInFo;
                            if (source == null)
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(wx.SubscribeKey) && source.Comment.ToLower().Contains(wx.SubscribeKey.ToLower()))
                            {
                                this.levelCombo.SelectedIndex = i;
                                this.sourceTextBox.Text = (string)ResolveByIndex(187144);
                                break;
                            }
                            if (source.Title.Contains((string)ResolveByIndex(157654)))
                            {
                                this.levelCombo.SelectedIndex = i;
                                this.sourceTextBox.Text = source.Comment;
                                break;
                            }
                        }
                        #endregion
                    }
                }

                if (!string.IsNullOrEmpty(clientParam.KeyWord))
                {
                    #region 加载资料来源
                    // The source combo is searched only when the lower-cased keyword equals one
                    // resolved value. It then picks the first SourceInFo whose Comment equals the
                    // keyword, ignoring case, and shows clientParam.SE in blue.
                    if (string.Equals(clientParam.KeyWord.ToLower(), (string)ResolveByIndex(46596)))
                    {
                        for (int i = 0; i < this.levelCombo.Items.Count; i++)
                        {
                            CRM.Models.SourceInFo source = this.levelCombo.Items[i] as CRM.Models.SourceInFo;
                            if (source == null)
                            {
                                continue;
                            }
                            if (string.IsNullOrEmpty(source.Comment) || !string.Equals(source.Comment.ToLower(), clientParam.KeyWord.ToLower()))
                            {
                                continue;
                            }
                            this.levelCombo.SelectedIndex = i;
                            this.sourceTextBox.Text = clientParam.SE;
                            this.sourceTextBox.ForeColor = Color.DodgerBlue;
                            break;
                        }
                    }
                    #endregion

                    #region 加载分类
                    // Each CategoryInFo Comment is treated as a comma-separated keyword list. For
                    // example, a Comment of "a,b,c" with keyword "B" matches at j = 1. That
                    // selects item i, moves the keyword from keyWordTextBox into categoryTextBox
                    // and turns the text blue.
                    for (int i = 0; i < this.genderCombo.Items.Count; i++)
                    {
                        CRM.Models.CategoryInFo categoryInFo = this.genderCombo.Items[i] as CRM.Models.CategoryInFo;
                        if (categoryInFo == null || string.IsNullOrEmpty(categoryInFo.Comment))
                        {
                            continue;
                        }
                        string[] str = categoryInFo.Comment.Split(',');
                        for (int j = 0; j < str.Length; j++)
                        {
                            if (string.Equals(clientParam.KeyWord.ToLower(), str[j].ToLower()))
                            {
                                this.genderCombo.SelectedIndex = i;
                                this.keyWordTextBox.Text = "";
                                this.categoryTextBox.Text = clientParam.KeyWord;
                                this.categoryTextBox.ForeColor = Color.DodgerBlue;
                                break;
                            }
                        }
                        // The inner break leaves only the keyword loop. The blue colour set on a
                        // match is what stops the outer loop at the first matching category.
                        if (this.categoryTextBox.ForeColor == Color.DodgerBlue)
                        {
                            break;
                        }
                    }
                    #endregion
                }
                #endregion
            }
            else
            {
                #region 编辑
                this.photoPictureBox.Image = this.imageList.Images[1];
                operationType = DataOperationType.Update;
                this.Text = (string)ResolveByIndex(185460) + clientInFo.Name;
                if (!string.IsNullOrEmpty(clientParam.ClientCode))
                {
                    this.firstNameBox.Text = clientParam.ClientCode;
                }
                // Only a non-empty SE replaces the record's SourceUrl and KeyWord, and this
                // changes the in-memory entity only.
                if (!string.IsNullOrEmpty(clientParam.SE))
                {
                    clientInFo.SourceUrl = clientParam.SE;
                    clientInFo.KeyWord = clientParam.KeyWord;
                }
                this.cardNoTextBox.Text = clientInFo.Card;
                this.codeBox.Text = clientInFo.Name;
                // Sex and Status are used directly as combo indexes, so they must lie within each
                // combo's item range. WinForms throws on an out-of-range SelectedIndex.
                this.statusCombo.SelectedIndex = clientInFo.Sex;
                this.regionCombo.SelectedIndex = clientInFo.Status;
                SetPersonInCharge(clientInFo.PersonInChargeId);
                SetSourceId(clientInFo.SourceId);
                SetCategoryId(clientInFo.CategoryId);
                this.phoneBox.Text = clientInFo.Phone;
                this.addressTextBox.Text = clientInFo.QQ;
                this.codeTextBox.Text = clientInFo.WeiXin;
                this.remarkBox.Text = clientInFo.OtherContacts;
                this.noteBox.Text = clientInFo.Address;
                this.tagBox.Text = clientInFo.BaiduLingYinUrl;
                this.addressBox.Text = clientInFo.Comment;
                this.createUserLabel.Text = clientInFo.CreateUserName;
                this.createTimeLabel.Text = clientInFo.CreateTime.ToString();
                // For non-administrators, each contact field that already holds a value other than
                // whitespace is locked. For example, " 123 " disables phoneBox, while a field of
                // only spaces stays editable.
                if (!IsAdministrator())
                {
                    if (!string.IsNullOrEmpty(this.phoneBox.Text.Trim()))
                    {
                        this.phoneBox.Enabled = false;
                    }
                    if (!string.IsNullOrEmpty(this.addressTextBox.Text.Trim()))
                    {
                        this.addressTextBox.Enabled = false;
                    }
                    if (!string.IsNullOrEmpty(this.codeTextBox.Text.Trim()))
                    {
                        this.codeTextBox.Enabled = false;
                    }
                }
                this.editButton.Enabled = true;
                #endregion
            }

            // Focus goes to codeBox, which holds the client name in both create and edit modes.
            this.codeBox.Focus();
        }
    }
}
