/*
 * A user control that keeps a list of sites and raises events carrying two stored values,
 * xjrSz3Lv8bW and R4ESzid5vpw. On load, LoadSiteHistory rebuilds the site table gQDSzRjtD9u and
 * the SiteHistory setting from the culture-specific "SiteList" resource. The add and delete
 * buttons change the table and that setting together, each time as a "name,id" string. ShowSearch
 * enables OXqE9jaJeeE whenever the table has rows. SetGuestState switches between edit and view
 * mode, so that only one of btnGongji and btnQuxiao/btnUpdate is usable at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using Microsoft.VisualBasic;
using ICSharpCode.SharpZipLib.Zip;
using C1.Win.C1FlexGrid;
using Microsoft.Win32;
using SolteTro;

namespace SolteTro.LR.feydj
{
    public partial class Historyfeydj : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Subscribers are stored in the delegate field oyASzpW7m8H, which BtnQuxiaoClick invokes.
        /// </summary>
        public event OnQuxiaoHandler OnQuxiao
        {
            add
            {
                oyASzpW7m8H += value;
            }
            remove
            {
                oyASzpW7m8H -= value;
            }
        }

        private void BtnQuxiaoClick(object sender, EventArgs e)
        {
            try
            {
                // Checking for null first means a click with no subscribers does nothing instead
                // of throwing.
                if (oyASzpW7m8H != null)
                {
                    // The handler receives the same two values that the radio buttons copy into
                    // txbCIDOrIP.
                    oyASzpW7m8H(this, new GongJiEventArgs(xjrSz3Lv8bW, R4ESzid5vpw));

                }
            }
            catch (Exception ex)
            {
                All_Share.ExceptionExit(ex);
            }
        }

        /// <summary>
        /// サイトの追加
        /// </summary>
        private void btnAddSite_Click(object sender, EventArgs e)
        {
            try
            {
                Frm_SetSearchSite frm = new Frm_SetSearchSite();
                // If the dialog is cancelled, the method returns before the table or the settings
                // change.
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                gQDSzRjtD9u.Rows.Add(new object[] { frm.GetSiteName, frm.GetSiteID });
                comboBox1.Text = frm.GetSiteName;
                // The entry is stored as "name,id", the format that btnDeleteSite_Click rebuilds
                // to remove it again.
                Properties.Settings.Default.SiteHistory.Add(frm.GetSiteName + "," + frm.GetSiteID);
                comboBox1.Focus();
                // The changed list is saved right away, so an added site is kept even if the
                // control closes without further action.
                PublicData.siteid.Save();
                ShowSearch();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 選択サイトの削除
        /// </summary>
        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            try
            {
                // 表示データの取得
                DataRow Dr = gQDSzRjtD9u.Rows.Find(comboBox1.SelectedValue.ToString());

                // Rows.Find looks the row up by the table's primary key, using the combo box's
                // SelectedValue; if no row matches, nothing is removed.
                if (Dr != null)
                {
                    Properties.Settings.Default.SiteHistory.Remove(Dr["SiteName"] + "," + Dr["SiteID"]);
                    gQDSzRjtD9u.Rows.Remove(Dr);
                    PublicData.siteid.Save();
                }
                // After a delete, OXqE9jaJeeE is disabled once the last site is gone.
                OXqE9jaJeeE.Enabled = gQDSzRjtD9u.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 履歴データの読込
        /// </summary>
        private void LoadSiteHistory()
        {
            try
            {
                // The table and the setting are both emptied first, so reloading never leaves
                // duplicate entries.
                gQDSzRjtD9u.Rows.Clear();

                if (Properties.Settings.Default.SiteHistory != null)
                {
                    Properties.Settings.Default.SiteHistory.Clear();
                }
                else
                {
                    Properties.Settings.Default.SiteHistory = new StringCollection();
                }

                // The site list is read in the culture named by the Language setting.
                string str = Properties.Resources.ResourceManager.GetString(
                    "SiteList",
                    new CultureInfo(Properties.Settings.Default.Language.ToString()));
                // A resource such as "X|A,1|B,2" splits into three segments, and empty segments
                // between pipes are dropped.
                string[] datas = str.Split(
                    new char[] { '|' },
                    StringSplitOptions.RemoveEmptyEntries);

                if (datas != null && datas.Length != 0)
                {
                    // The loop starts at index 1, so the first segment is skipped; in the example
                    // above, only A,1 and B,2 become rows.
                    for (int i = 1; i < datas.Length; i++)
                    {
                        string[] _item = datas[i].Split(
                            new char[] { ',' },
                            StringSplitOptions.RemoveEmptyEntries);

                        if (_item == null)
                        {
                            continue;
                        }
                        if (_item.Length == 0)
                        {
                            continue;
                        }
                        // The first field becomes the site name and the second the site ID.
                        gQDSzRjtD9u.Rows.Add(new object[] { _item[0], _item[1] });
                        Properties.Settings.Default.SiteHistory.Add(_item[0] + "," + _item[1]);
                    }
                    ShowSearch();
                }
                // Selects the first site, so the combo box always shows an entry after loading.
                comboBox1.SelectedIndex = 0;
                PublicData.siteid.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void Historyfeydj_Load(object sender, EventArgs e)
        {
            LoadSiteHistory();
        }

        private void ShowSearch()
        {
            // 履歴のデータの存在チェック
            if (gQDSzRjtD9u.Rows.Count > 0)
            {
                OXqE9jaJeeE.Enabled = true;
            }
            else
            {
                OXqE9jaJeeE.Enabled = false;
            }
        }
        /// <summary>
        /// Removes every ASCII space from the text of the control being validated.
        /// </summary>
        private void Cmb_Site_Validating(object sender, CancelEventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Replace(" ", "");
        }
        /// <summary>
        /// If the field is empty, a message is shown for whichever type is selected and focus is
        /// moved back; e.Cancel is not set.
        /// </summary>
        private void txbCIDOrIP_Validating(object sender, CancelEventArgs e)
        {
            if (txbCIDOrIP.Text != "")
            {
                return;
            }
            if (rbcid.Checked == true)
            {
                All_Share.ShowOKMessageBox(AllMessage.KanriId);
            }
            else
            {
                All_Share.ShowOKMessageBox(AllMessage.IpAddress);
            }
            txbCIDOrIP.Focus();
        }

        /// <summary>
        /// When checked, the field is filled with xjrSz3Lv8bW; rbip_Click fills it with
        /// R4ESzid5vpw.
        /// </summary>
        private void rbcid_CheckStateChanged(Object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                txbCIDOrIP.Text = xjrSz3Lv8bW;
            }
        }

        private void rbip_Click(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                txbCIDOrIP.Text = R4ESzid5vpw;
            }
        }

        private void btnGongji_Click(object sender, EventArgs e)
        {
            try
            {
                if (H26SzoG0Wql != null)
                {
                    // Raises the H26SzoG0Wql event with the same arguments that the cancel button
                    // sends.
                    H26SzoG0Wql(this, new GongJiEventArgs(xjrSz3Lv8bW, R4ESzid5vpw));
                }
            }
            catch (Exception ex)
            {
                All_Share.ExceptionExit(ex);
            }
        }

        /// <summary>
        /// 閲覧・編集モード変更
        /// </summary>
        /// <param name="IsTrue">true = 編集モード / false = 閲覧モード</param>
        public void SetGuestState(bool IsTrue)
        {

            // In edit mode the label turns red, btnGongji is disabled, and cancel and update are
            // enabled; view mode reverses all three.
            if (IsTrue == true)
            {
                xuvE9ZroEfI.ForeColor = Color.Red;
                xuvE9ZroEfI.Text = AllMessage.EditMode;

                btnGongji.Enabled = false;
                btnQuxiao.Enabled = true;
                btnUpdate.Enabled = true;
            }
            else
            {
                xuvE9ZroEfI.ForeColor = Color.Black;
                xuvE9ZroEfI.Text = AllMessage.GuestMode;

                btnGongji.Enabled = true;
                btnQuxiao.Enabled = false;
                btnUpdate.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // L88Szz4Iva6 is disposed only on an explicit Dispose, not during finalization.
            if (disposing && L88Szz4Iva6 != null)
            {
                L88Szz4Iva6.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
