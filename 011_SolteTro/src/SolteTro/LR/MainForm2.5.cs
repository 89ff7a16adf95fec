/*
 * Builds the main form's tab pages and context menus at run time from values read through
 * DiskIo.GetRegValue, operator flags and XML files. LoadTabPages cuts the tab control back to its
 * first five pages and adds pages by condition. It then adds one page for each element of a
 * per-user XML task file, storing the final URL in the page's Tag. A URL containing {reload} names
 * its page "tabpage_web" and turns on two reload buttons, whose handler selects that page.
 * BuildMenu turns nested XML elements into menu items, and menuitem_Link_Click starts the URL
 * stored in a clicked leaf item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data.SQLite;
using SolteTro.LR.Dialog;

namespace SolteTro.LR
{
    /// <summary>
    /// Defines a form that represents the main form of the application.
    /// </summary>
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Build the tab pages of the main tab control from the settings and the user's tab file.
        /// </summary>
        private void LoadTabPages()
        {
            try
            {
                // Takes the first three characters of O. A shorter value throws, and the catch
                // block at the end reports it.
                string strOn = DiskIo.GetRegValue("O").Substring(0, 3);
                bool bK2 = PublicReservedData.K2dr != 0L;
                // The value is read as a flags enumeration, so the checks below test single bits
                // with &.
                SetOperatorFrm.operatorkind k = (SetOperatorFrm.operatorkind)PD.quanxianint;

                while (o2i6i8ctMoS.TabPages.Count > 5) o2i6i8ctMoS.TabPages.RemoveAt(5);
                // The loop above removes every page from index 5 on, so repeated calls start from
                // the same five pages. When N is "9", G9v6vTekyP0 goes back at index 4 unless it
                // is already there.
                if (DiskIo.GetRegValue("N") == "9") if (!o2i6i8ctMoS.TabPages.Contains(G9v6vTekyP0)) o2i6i8ctMoS.TabPages.Insert(4, G9v6vTekyP0);
                // jns6v0tATn1 is shown only when the feature check passes and either K2dr is
                // nonzero or bit k31 is set. The Contains checks keep adding and removing from
                // doubling up across calls.
                if (Functions.IsFeatureEnabled(2097152L) && (bK2 || (k & SetOperatorFrm.operatorkind.k31) != 0))
                {
                    if (!o2i6i8ctMoS.TabPages.Contains(jns6v0tATn1))
                    {
                        o2i6i8ctMoS.TabPages.Add(jns6v0tATn1);
                        r9k6fvKnIFU.Visible = true;
                        r9k6fvKnIFU.Enabled = true;
                    }
                }
                else
                {
                    if (o2i6i8ctMoS.TabPages.Contains(jns6v0tATn1))
                    {
                        o2i6i8ctMoS.TabPages.Remove(jns6v0tATn1);
                        r9k6fvKnIFU.Visible = false;
                        r9k6fvKnIFU.Enabled = false;
                    }
                }
                // Each placeholder page gets its Tag from the U or V template, with "{0}" replaced
                // by a 14-digit yyyyMMddHHmmss timestamp. These pages sit after index 5, so the
                // next call's trim removes them again.
                if (DiskIo.GetRegValue("O") == "110" || DiskIo.GetRegValue("O") == "121")
                {
                    TabPage tabpageA = new TabPage("none");
                    tabpageA.Tag = DiskIo.GetRegValue("U").Replace("{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    tabpageA.Name = "tabpage_extra1";
                    o2i6i8ctMoS.TabPages.Add(tabpageA);
                    TabPage tabpageB = new TabPage("none");
                    tabpageB.Tag = DiskIo.GetRegValue("V").Replace("{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
                    tabpageB.Name = "tabpage_extra2";
                    o2i6i8ctMoS.TabPages.Add(tabpageB);
                }
                // The login-log page needs N of "9" or "105" and bit k2 set. Its control is docked
                // to fill the page.
                if ((DiskIo.GetRegValue("N") == "9" || DiskIo.GetRegValue("N") == "105") && (k & SetOperatorFrm.operatorkind.k2) != 0)
                {
                    TabPage tabpageA = new TabPage(Text_Log);
                    tabpageA.Name = Text_Log;
                    UserControl_LoginLog c = new UserControl_LoginLog();
                    tabpageA.Controls.Add(c);
                    c.Dock = System.Windows.Forms.DockStyle.Fill;
                    o2i6i8ctMoS.TabPages.Add(tabpageA);
                }
                // Both reload buttons start disabled. Only an XML entry whose URL contains
                // {reload} turns them on.
                LAn6vOrpV3u.Enabled = sjo6vwcQwso.Enabled = false;
                LAn6vOrpV3u.Text = sjo6vwcQwso.Text = Text_WindowReload;

                // The file path is built from the Documents folder, the J value, the first three
                // characters of O and the N value, for example
                // Documents\SolteTro\Task_<J>\<O>_<N>.xml.
                string fp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
                    + @"\SolteTro\Task_" + DiskIo.GetRegValue("J") + @"\" + strOn
                    + "_" + DiskIo.GetRegValue("N") + ".xml";
                // Without the file no XML pages are added, and the current selection is left as it
                // is.
                if (File.Exists(fp))
                {
                    XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(fp);
                    System.Windows.Forms.TabPage tabpage = null;
                    foreach (XmlElement node in doc.DocumentElement.ChildNodes)
                    {
                        // Each child must be an element with name and url attributes. A missing
                        // attribute or a non-element node throws, which the catch block reports.
                        string szA = node.Attributes["name"].Value;
                        string szB = node.Attributes["url"].Value;
                        TabPage tp = new TabPage(szA);
                        // If several URLs contain {reload}, they all share the name "tabpage_web",
                        // and IndexOfKey finds the first.
                        if (szB.IndexOf("{reload}") > -1)
                        {
                            tp.Name = "tabpage_web";
                            LAn6vOrpV3u.Enabled = sjo6vwcQwso.Enabled = true;
                            tp.ImageIndex = 6;
                            // Removing the handler before adding it keeps exactly one subscription
                            // however many times this method runs.
                            LAn6vOrpV3u.Click -= new EventHandler(toolstripbutton_ReloadURL_Click);
                            LAn6vOrpV3u.Click += new EventHandler(toolstripbutton_ReloadURL_Click);
                            sjo6vwcQwso.Click -= new EventHandler(toolstripbutton_ReloadURL_Click);
                            sjo6vwcQwso.Click += new EventHandler(toolstripbutton_ReloadURL_Click);
                        }
                        Uri result;
                        // Appends the query parameters. For example, /page?id=1 becomes
                        // /page?id=1&o=<O>&sn=<sn>&k=<5>, while /page gets "?o=" instead because
                        // its Query is empty.
                        Uri.TryCreate(szB, UriKind.Absolute, out result);
                        szB = szB + (result.Query != "" ? "&o=" : "?o=") + DiskIo.GetRegValue("O")
                            + "&sn=" + PD.sn + "&k=" + DiskIo.GetRegValue("5");
                        tp.Tag = szB;
                        o2i6i8ctMoS.TabPages.Add(tp);
                        // Remembers the first XML page so it can be selected after the loop.
                        if (tabpage == null) tabpage = tp;
                    }
                    // With no XML entries, the first remaining page is selected if there is one.
                    if (tabpage != null)
                    {
                        if (o2i6i8ctMoS.TabPages.Contains(tabpage))
                        {
                            o2i6i8ctMoS.SelectedTab = tabpage;
                        }
                    }
                    else if (o2i6i8ctMoS.TabPages.Count > 0) o2i6i8ctMoS.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                // Pages added before the failure stay in place. The full exception text is shown.
                MessageBox.Show("Error while loading the tab pages: " + e.ToString());
            }
        }
        /// <summary>
        /// Select the reloadable web tab page, if there is one.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        private void toolstripbutton_ReloadURL_Click(object sender, EventArgs e)
        {
            // IndexOfKey returns -1 when no page has that name, and then the selection stays
            // unchanged.
            if (o2i6i8ctMoS.TabPages.IndexOfKey("tabpage_web") <= -1) return;
            o2i6i8ctMoS.SelectedIndex = o2i6i8ctMoS.TabPages.IndexOfKey("tabpage_web");
        }
        /// <summary>
        /// Add the menu items described by an XML element, and its children as sub menus.
        /// </summary>
        private void BuildMenu(XmlElement element, ContextMenuStripEx menu)
        {
            string name = element.Attributes["name"].Value;
            string url = element.Attributes["url"].Value;
            string type = element.Attributes["type"].Value;
            XmlNodeList children = element.ChildNodes;
            ToolStripMenuItem item;
            // An element with no children becomes a clickable item carrying its url in Tag. With
            // type "separator", a separator is inserted first and the item is still added.
            if (children.Count <= 0)
            {
                if (type == "separator") menu.Items.Add(new ToolStripSeparator());
                item = new ToolStripMenuItem();
                item.Name = name;
                item.Text = name;
                item.Tag = url;
                menu.Items.Add(item);
                item.Click += new EventHandler(menuitem_Link_Click);
                return;
            }
            if (type == "separator") menu.Items.Add(new ToolStripSeparator());
            // An element with children becomes an item that opens a sub menu. That item gets no
            // Tag or click handler, and each child is added to the sub menu by recursion.
            ContextMenuStripEx subMenu = new ContextMenuStripEx(xi963XpiHZq);
            item = new ToolStripMenuItem();
            item.DropDown = subMenu;
            item.Name = name;
            item.Text = name;
            menu.Items.Add(item);
            // Links the sub menu back to the item that opens it.
            subMenu.OwnerItem = item;
            foreach (XmlElement child in children)
            {
                BuildMenu(child, subMenu);
            }
        }
        /// <summary>
        /// Open the link stored in the clicked menu item.
        /// </summary>
        private void menuitem_Link_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Only leaf items get this handler, so Tag holds the element's url attribute, which is
            // passed to Process.Start.
            System.Diagnostics.Process.Start(item.Tag.ToString());
        }
    }
}
