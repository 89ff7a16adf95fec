/*
 * Main form startup and menu handlers. On load it wires handlers to sSY6vmOmxkW's events, adjusts
 * the toolbar and either starts a background request or hides two panels. Menu clicks either queue
 * a request in TaskList or hand it straight to mrD6ifDLm9v.RunWorkerAsync, using HttpRequestPM
 * objects that carry a cmd name and an otherdata payload. Two static helpers open a SQLite file
 * with a key in the connection string to test or change its password. A submenu is rebuilt from an
 * XML file whose path depends on the chosen service and pd.OS.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing;
using System.Xml;
using System.Net.Sockets;
using Microsoft.Reporting.WinForms;
using SolteTro.LR.source;
using System.Management;
using SolteTro.LR.Dialog.SetOperator1;
using ICSharpCode.SharpZipLib.Zip;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void MainForm2_Load(object sender, EventArgs e)
        {
            HttpRequestPM rq;
            ReG_mouseCapture_Hotkey(false);
            sSY6vmOmxkW.OnGongJj += m946RGadIfO;
            sSY6vmOmxkW.OnEditGongji += Vyr6RBbYp7f;
            sSY6vmOmxkW.OnQuxiao += EJT6RFcM0bi;
            sSY6vmOmxkW.OnViewTel += nuM6RafW6tJ;
            EaI6igb6gqK.Visible = true;
            EaI6igb6gqK.Enabled = true;
            EaI6igb6gqK.BringToFront();
            EaI6igb6gqK.ReadOnly = string.Compare(Application.ProductName, "") == 0;
            if (pd.OS == "")
            {
                // Only ToolStripButton items are switched to image-only display, so their text
                // labels disappear; separators and other item kinds are left as they are.
                foreach (ToolStripItem item in CBL63b0Q3Gj.Items)
                {
                    if (item is ToolStripButton)
                        item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }
            if (pd.softwareId.ToLower() == "")
                AppendFunction_UrlWeight();
            // When eSJ6rNe8dI9 is set, the startup request runs on the background worker so
            // loading is not blocked; otherwise the two panels it would fill are hidden and
            // WM16rc8jNrW is recoloured.
            if (eSJ6rNe8dI9)
            {
                rq = new HttpRequestPM();
                rq.cmd = "";
                rq.otherdata = false;
                mrD6ifDLm9v.RunWorkerAsync(rq);
            }
            else
            {
                MeK6r8Nun64.Visible = false;
                WM16rc8jNrW.Visible = false;
                jhm63d2gCMq(WM16rc8jNrW, Color.FromArgb(234, 241, 247));
            }
            tYQ6rgYl4GG.Visible = pd.softwareId == "" || pd.softwareId == "";
        }

        /// <summary>
        /// The clicked item's Tag holds the OS value to switch to, so choosing the current OS does
        /// nothing and shows no prompt.
        /// </summary>
        private void OsMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            string message;
            string caption;
            MessageBoxButtons messButton = MessageBoxButtons.YesNo;
            DialogResult dr;
            HttpRequestPM rq = new HttpRequestPM();
            if (pd.OS.Trim() == tsmi.Tag.ToString())
                return;
            caption = Application.ProductName;
            message = string.Concat(SwitchOsPrompt, tsmi.Text, Environment.NewLine, Environment.NewLine);
            dr = MessageBox.Show(this, message, caption, messButton, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (dr != DialogResult.Yes)
                return;
            // zth6rXmMVPO is stopped and pd.OS is changed before the table-creation request is
            // queued, so that request sees the new OS.
            zth6rXmMVPO.Stop();
            pd.OS = tsmi.Tag.ToString();
            rq.cmd = "create_CallInfo_table";
            rq.otherdata = "0";
            // The request is added to TaskList instead of being run here, and Contains guards
            // against queuing an equal request twice.
            if (!TaskList.Contains(rq))
                TaskList.Add(rq);
        }

        /// <summary>
        /// This is a substring test, not an exact match. It returns true if any item's text
        /// contains key and false for an empty collection. The loop does not stop at the first hit.
        /// </summary>
        public bool ItemExist(ToolStripItemCollection items, string key)
        {
            bool r = false;
            foreach (ToolStripItem item in items)
            {
                if (item.Text.Contains(key))
                    r = true;
            }
            return r;
        }
        public void AppendFunction_UrlWeight()
        {
            ToolStripMenuItem menuitem;
            // The item is added only while the parent menu is enabled. The ItemExist check keeps
            // repeated calls from inserting a duplicate at the top.
            if (!eqe634i7h3k.Enabled)
                return;
            if (ItemExist(eqe634i7h3k.DropDownItems, LHw6rePJ5n5))
                return;
            menuitem = new ToolStripMenuItem(LHw6rePJ5n5, null, UrlWeightMenuItem_Click);
            eqe634i7h3k.DropDownItems.Insert(0, menuitem);
        }

        private void UrlWeightMenuItem_Click(object sender, EventArgs e)
        {
            SolteTro.LR.Dialog.FrmSetWeight f = new SolteTro.LR.Dialog.FrmSetWeight();
            string weight;
            HttpRequestPM rq = new HttpRequestPM();
            if (f.ShowDialog() != DialogResult.OK)
                return;
            weight = f._submitList;
            // An empty or null weight list from the dialog sends nothing.
            if (string.IsNullOrEmpty(weight))
                return;
            rq.cmd = "update_Url_weight";
            rq.otherdata = weight;
            mrD6ifDLm9v.RunWorkerAsync(rq);
        }

        public static bool ReSetPWD(string f, string np, string op)
        {
            try
            {
                ci();
                string connstr = string.Format(@"Data Source={0}", f);
                connstr = connstr + ";Pooling=true;FailIfMissing=false;PRAGMA key=" + op;
                using (SQLiteConnection conn = new SQLiteConnection(connstr))
                {
                    conn.Open();
                    conn.ChangePassword(np);
                    conn.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cd();
            }
        }

        /// <summary>
        /// The result is true only when Open completes without an exception. With
        /// FailIfMissing=false, a path with no file is created on open rather than rejected.
        /// </summary>
        public static bool CheckPWD(string f, string p)
        {
            try
            {
                ci();
                string connstr = string.Format(@"Data Source={0}", f);
                connstr = connstr + ";Pooling=true;FailIfMissing=false;PRAGMA key=" + p;
                using (SQLiteConnection conn = new SQLiteConnection(connstr))
                {
                    conn.Open();
                    conn.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cd();
            }
        }

        #region   生成第三方菜单
        public void bulidthirdmenu(string ser)
        {
            string path;
            XmlDocument doc = new XmlDocument();
            XmlNodeList node;
            xPm6fWgxIKu.Visible = false;
            // Items are removed from the front until none remain, so the menu is rebuilt from
            // scratch on each call.
            while (Nfl6fOelGgu.Items.Count > 0)
                Nfl6fOelGgu.Items.RemoveAt(0);
            // The path is the user's Personal folder plus these segments joined with no separator
            // added. ser and pd.OS choose which config.xml is read.
            string[] nstring = { Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"\frm\App", Application.CompanyName, @"\frm\", ser, "\\app", pd.OS, "\\config.xml" };
            //读配置文件
            path = string.Concat(nstring);
            // With no config file the menu stays hidden and empty.
            if (!File.Exists(path))
                return;
            xPm6fWgxIKu.Visible = true;
            doc.Load(path);
            if (doc.DocumentElement == null)
                return;
            // The root element's group attribute becomes the menu caption, and each child element
            // is expanded into items under Nfl6fOelGgu by GenerateItems.
            xPm6fWgxIKu.Text = doc.DocumentElement.Attributes["group"].InnerText;
            node = doc.DocumentElement.ChildNodes;
            foreach (XmlElement nm in node)
            {
                string nam = (string)nm.Attributes["title"].InnerText;
                GenerateItems(nm, Nfl6fOelGgu);
            }
        }
        #endregion
    }
}
