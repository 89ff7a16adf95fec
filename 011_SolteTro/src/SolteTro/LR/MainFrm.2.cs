/*
 * RebuildTabs resets MainTabs to its first five pages and then adds pages again based on language,
 * operator permission checks and helper flags. It then reads an XML file under My Documents and
 * adds one page per child element, storing each page's final URL in its Tag and selecting the
 * first such page. UpdateTabSelection jumps to the page whose Name was set from
 * LookupById(1009734) during that rebuild. BuildMenu turns an XML element tree into nested
 * context-menu items, and OnMenuItemClick passes a clicked leaf item's Tag to IsHelperFlagSet.
 * Exceptions are either logged or swallowed, so a failure only stops the current method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using SolteTro.LR.Dialog;
using BindingControls;
namespace SolteTro.LR
{
    public partial class MainFrm : System.Windows.Forms.Form
    {
        private void RebuildTabs()
        {
            try
            {
                // Takes the first three characters of the website id, upper-cased, so "abc123"
                // gives "ABC". An id shorter than three characters makes Substring throw, and the
                // outer catch then ends the rebuild before any page is changed.
                string siteCode = ((string)GetWebsiteId(GetSettingsDefault())).Substring(0, 3).ToUpper();
                // Any nonzero result from CheckOperatorPurview2 counts as true.
                bool isAdmin = CheckOperatorPurview2(SetOperatorFrm.operatorkind.k2) != 0L;
                SetOperatorFrm.operatorkind operatorKind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicData()).quanxianint;
                // Keeps pages at indexes 0 to 4. Each RemoveAt(5) shifts later pages down, so
                // eight pages take three removals, and pages added by an earlier rebuild are
                // cleared.
                while (MainTabs.TabPages.Count > 5)
                {
                    MainTabs.TabPages.RemoveAt(5);
                }
                // The Contains check stops a repeat rebuild from inserting tRGw1beubEo twice.
                // Inserting at index 4 places it before the fifth kept page.
                if ((string)GetLanguage(GetSettingsDefault()) == (string)LookupById(0) && !MainTabs.TabPages.Contains(tRGw1beubEo))
                {
                    MainTabs.TabPages.Insert(4, tRGw1beubEo);
                }
                // ScriptTab and stopButton are shown together only when the helper flag holds and
                // one of the two permission checks passes. The else branch reverses both, so the
                // tab and the button stay in step.
                if (IsHelperArgValid((Access.BrowserStartupHelper.PageFlags)2097152L) && (isAdmin || (operatorKind & SetOperatorFrm.operatorkind.k31) != 0))
                {
                    if (!MainTabs.TabPages.Contains(ScriptTab))
                    {
                        MainTabs.TabPages.Add(ScriptTab);
                    }
                    stopButton.Enabled = true;
                    stopButton.Visible = true;
                }
                else
                {
                    if (MainTabs.TabPages.Contains(ScriptTab))
                    {
                        MainTabs.TabPages.Remove(ScriptTab);
                    }
                    stopButton.Enabled = false;
                    stopButton.Visible = false;
                }
                // thirdTabPage is taken out on every rebuild, before the conditional
                // AddTabToControl call.
                MainTabs.TabPages.Remove(thirdTabPage);
                if (IsSiteIdMgfValid())
                {
                    AddTabToControl(MainTabs);
                }
                if (((string)GetLanguage(GetSettingsDefault()) == (string)LookupById(0) || (string)GetLanguage(GetSettingsDefault()) == (string)LookupById(70686)) && (operatorKind & SetOperatorFrm.operatorkind.k2) != 0)
                {
                    // A new login-log page is built on each call. Because it is appended after the
                    // fifth page, the trim at the top of the next rebuild removes it.
                    TabPage loginLogPage = new TabPage((string)GetDataServiceRecord());
                    loginLogPage.ImageIndex = 2;
                    loginLogPage.Name = (string)GetDataServiceRecord();
                    UserControl_LoginLog loginLog = new UserControl_LoginLog();
                    loginLogPage.Controls.Add(loginLog);
                    loginLog.Dock = DockStyle.Fill;
                    MainTabs.TabPages.Add(loginLogPage);
                }
                // The path joins looked-up fragments with siteCode and the language. If no file
                // exists there, no XML pages are added and the current selection is left alone.
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + (string)LookupById(37790) + (string)GetRemoteServiceInfo() + (string)LookupById(453308) + siteCode + (string)LookupById(453362) + (string)GetLanguage(GetSettingsDefault()) + (string)LookupById(453350);
                if (File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    TabPage firstPage = null;
                    XmlNodeList nodes = doc.DocumentElement.ChildNodes;
                    // The loop casts each child to XmlElement and reads two attributes. A
                    // non-element child or a missing attribute throws, which ends the loop through
                    // the outer catch.
                    foreach (XmlElement node in nodes)
                    {
                        string tabName = node.Attributes[(string)LookupById(8792)].InnerXml;
                        string url = node.Attributes[(string)LookupById(34556)].InnerXml;
                        // URLs containing any of these three fragments get no page at all.
                        if (url.IndexOf((string)LookupById(1009506)) > -1 || url.IndexOf((string)LookupById(1009542)) > -1 || url.IndexOf((string)LookupById(1009592)) > -1)
                        {
                            continue;
                        }
                        TabPage page = new TabPage(tabName);
                        // The three URL checks run in order, so a later match overwrites the Name
                        // and ImageIndex set by an earlier one.
                        if (url.IndexOf((string)LookupById(1009674)) > -1 && ((string)GetWebsiteId(GetSettingsDefault())).IndexOf((string)LookupById(1009724)) <= -1)
                        {
                            page.Name = (string)LookupById(1009734);
                            page.ImageIndex = 1;
                        }
                        if (url.IndexOf((string)LookupById(1009750)) > -1)
                        {
                            page.Name = (string)LookupById(1009806);
                            page.ImageIndex = 8;
                            int hideTip = 0;
                            if (ShouldHideNewVersionTip())
                            {
                                hideTip = 1;
                            }
                            // The whole URL is replaced by a looked-up prefix followed by 0 or 1,
                            // depending on ShouldHideNewVersionTip.
                            url = (string)LookupById(1009822) + hideTip;
                        }
                        if (url.IndexOf((string)LookupById(1009890)) > -1)
                        {
                            page.Name = (string)LookupById(1009960);
                            page.ImageIndex = 13;
                        }
                        Uri result;
                        System.Uri.TryCreate(url, System.UriKind.Absolute, out result);
                        // The two branches append the same site id, SN and encoded login name and
                        // differ only in the leading separator, chosen by whether the URL already
                        // has a query.
                        if (result.Query == "")
                        {
                            url = url + (string)LookupById(237432) + (string)GetWebsiteId(GetSettingsDefault()) + (string)LookupById(363818) + (string)GetSnInfo(GetPublicData()) + (string)LookupById(2346) + (string)UrlEncodeText(GetLoginName(GetSettingsDefault()));
                        }
                        else
                        {
                            url = url + (string)LookupById(1009986) + (string)GetWebsiteId(GetSettingsDefault()) + (string)LookupById(363818) + (string)GetSnInfo(GetPublicData()) + (string)LookupById(2346) + (string)UrlEncodeText(GetLoginName(GetSettingsDefault()));
                        }
                        // Only the URL is stored on the page; nothing here adds content controls
                        // to it.
                        page.Tag = url;
                        MainTabs.TabPages.Add(page);
                        // Remembers the first page added from the XML so that it can be selected
                        // after the loop.
                        if (firstPage == null)
                        {
                            firstPage = page;
                        }
                    }
                    if (firstPage != null)
                    {
                        if (MainTabs.TabPages.Contains(firstPage))
                        {
                            MainTabs.SelectedTab = firstPage;
                        }
                    }
                    else
                    {
                        // This is reached only when the file exists but produced no page.
                        if (MainTabs.TabPages.Count > 0)
                        {
                            MainTabs.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Pages already removed or added before the failure stay as they are.
                LogDebug((string)LookupById(1010002) + ex.ToString());
            }
        }

        private void UpdateTabSelection(object sender, EventArgs e)
        {
            try
            {
                // IndexOfKey matches the Name assigned from LookupById(1009734) in RebuildTabs and
                // returns -1 when no such page exists, in which case the selection is left
                // unchanged.
                if (MainTabs.TabPages.IndexOfKey((string)LookupById(1009734)) > -1)
                {
                    MainTabs.SelectedIndex = MainTabs.TabPages.IndexOfKey((string)LookupById(1009734));
                }
            }
            catch (Exception ex)
            {
                LogDebug((string)LookupById(1010026) + ex.ToString());
            }
        }

        /// <summary>
        /// An element with children becomes a submenu, filled by one recursive call per child, and
        /// a childless element becomes a clickable item. Each call has its own catch, so a faulty
        /// element drops only itself and its subtree while its siblings are still built.
        /// </summary>
        private void BuildMenu(System.Xml.XmlElement a, ContainerContextMenu b)
        {
            try
            {
                string r1 = a.Attributes[(string)LookupById(8792)].InnerXml;
                string href = a.Attributes[(string)LookupById(34556)].InnerXml;
                string AddSeparator = a.Attributes[(string)LookupById(1010058)].InnerXml;
                System.Xml.XmlNodeList c = a.ChildNodes;
                if (c.Count > 0)
                {
                    // When the separator attribute equals the looked-up value, the separator goes
                    // before the item, in both the submenu and the leaf branch.
                    if (AddSeparator == (string)LookupById(238122))
                    {
                        var separator = new System.Windows.Forms.ToolStripSeparator();
                        b.Items.Add(separator);
                    }
                    ContainerContextMenu subMenu = new ContainerContextMenu(components);
                    ToolStripMenuItem d = new ToolStripMenuItem();
                    d.DropDown = subMenu;
                    d.Name = r1;
                    d.Text = r1;
                    b.Items.Add(d);
                    // OwnerItem links the dropdown back to the item that opens it.
                    subMenu.OwnerItem = d;
                    foreach (XmlElement e in c)
                    {
                        BuildMenu(e, subMenu);
                    }
                }
                else
                {
                    if (AddSeparator == (string)LookupById(238122))
                    {
                        var separator = new System.Windows.Forms.ToolStripSeparator();
                        b.Items.Add(separator);
                    }
                    ToolStripMenuItem d = new ToolStripMenuItem();
                    d.Name = r1;
                    d.Text = r1;
                    d.Tag = href;
                    b.Items.Add(d);
                    // Only leaf items get the click handler, and their Tag holds the href read
                    // above.
                    d.Click += new System.EventHandler(OnMenuItemClick);
                }
            }
            catch
            {
            }
        }

        private void OnMenuItemClick(object a, System.EventArgs b)
        {
            try
            {
                ToolStripMenuItem w = a as ToolStripMenuItem;
                // If the sender is not a ToolStripMenuItem, w is null, so reading Tag throws and
                // the empty catch ignores the click.
                IsHelperFlagSet(CheckStringValue(w.Tag));
            }
            catch
            {
            }
        }

    }
}
