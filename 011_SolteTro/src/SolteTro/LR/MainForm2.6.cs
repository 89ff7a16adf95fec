/*
 * Applies colors to two grids and moves browser controls between tab pages as the user changes
 * tabs. BuildListStyle reads a pipe-separated color setting and falls back to six built-in colors
 * when it has fewer than six entries. ShowSelectedTabPage chooses a branch by tab index or
 * identity: it reparents the shared webBrowser1, reuses or creates one MyWebBrowser for the
 * remaining tabs, and builds that browser's URL from the tab's Tag. HashString supplies the hashed
 * value in the URL for the tab named "MainTab".
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Common;
using SolteTro.LR.Dialog;


namespace SolteTro.LR
{
  public partial class MainForm2 : System.Windows.Forms.Form
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuildListStyle()
    {
      string[] buildListStyle;
      CellStyle oddRowStyle;
      Color color;
      // Only the first grid is null-checked. The second grid is used below without a check.
      if (zi06iilCEiN == null)
        return;
      // A null setting is first saved as an empty string. Splitting "" yields one element, so the
      // defaults below are used.
      if (HII9b8TlhljxtAPTYAWq(NWfNapT2MHUtISWKd3aK()) == null)
        wUDr72TlLdSN91PrkI7o(NWfNapT2MHUtISWKd3aK(), "");
      buildListStyle = HII9b8TlhljxtAPTYAWq(NWfNapT2MHUtISWKd3aK()).Split('|');
      if (buildListStyle.Length < 6)
      {
        string[] defaultStyle = new string[6];
        defaultStyle[0] = "#F7FFF7";
        defaultStyle[1] = "#FFF7F7";
        defaultStyle[2] = "#FFF0F7";
        defaultStyle[3] = "#C0D8FF";
        defaultStyle[4] = "#F7FAFF";
        defaultStyle[5] = "#F7F7FF";
        buildListStyle = defaultStyle;
      }
      // Entry 1 is applied to two styles on both grids.
      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239548)].BackColor = color = ColorTranslator.FromHtml(buildListStyle[1]);
      E5h6fmBkZBv.Styles[(string)pHaYxoToIcMst3wBbSa3(239548)].BackColor = color;
      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239526)].BackColor = color;
      E5h6fmBkZBv.Styles[(string)pHaYxoToIcMst3wBbSa3(239526)].BackColor = color;

      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239562)].BackColor = color = ColorTranslator.FromHtml(buildListStyle[0]);
      E5h6fmBkZBv.Styles[(string)pHaYxoToIcMst3wBbSa3(239562)].BackColor = color;

      // Entries 2, 4 and 5 are applied only to the first grid. Entries 0, 1 and 3 are applied to
      // both grids.
      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239584)].BackColor = ColorTranslator.FromHtml(buildListStyle[2]);

      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239606)].BackColor = color = ColorTranslator.FromHtml(buildListStyle[3]);
      E5h6fmBkZBv.Styles[(string)pHaYxoToIcMst3wBbSa3(239606)].BackColor = color;

      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239628)].BackColor = ColorTranslator.FromHtml(buildListStyle[4]);
      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239650)].BackColor = ColorTranslator.FromHtml(buildListStyle[5]);

      // This style's color comes from a fixed looked-up value, not from the setting.
      E5h6fmBkZBv.Styles[(string)pHaYxoToIcMst3wBbSa3(239672)].BackColor = color = ColorTranslator.FromHtml((string)pHaYxoToIcMst3wBbSa3(239694));
      zi06iilCEiN.Styles[(string)pHaYxoToIcMst3wBbSa3(239672)].BackColor = color;

      oddRowStyle = zi06iilCEiN.Styles["OddRow"];
      if (oddRowStyle == null)
        return;
      // All four settings must be non-empty, but only the fourth is used, as the OddRow fore
      // color.
      if (string.IsNullOrEmpty(tRuRuhTlJRTCsXodxwix(NWfNapT2MHUtISWKd3aK()))
        || string.IsNullOrEmpty(QPh9SfTlucfQMMRliTMT(NWfNapT2MHUtISWKd3aK()))
        || string.IsNullOrEmpty(h7FQ6eTlxeEQISfBlnQb(NWfNapT2MHUtISWKd3aK()))
        || string.IsNullOrEmpty(KyZCMTTlf0ejZ8LwphDF(NWfNapT2MHUtISWKd3aK())))
        return;
      oddRowStyle.ForeColor = ColorTranslator.FromHtml(KyZCMTTlf0ejZ8LwphDF(NWfNapT2MHUtISWKd3aK()));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TabControl_SelectedIndexChanged(object sender, EventArgs ex)
    {
      ShowSelectedTabPage();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowSelectedTabPage()
    {
      Control activeBrowserCtrl;
      MyWebBrowser browser = null;
      TabPage tabPage = null;
      string url;
      string[] args;
      // Indices 0 to 2 share the single webBrowser1. It is detached from its current parent and
      // added to the selected page. If SelectedTab is null, the method returns before the
      // visibility update at the end.
      if (o2i6i8ctMoS.SelectedIndex <= 2)
      {
        activeBrowserCtrl = webBrowser1.Parent;
        activeBrowserCtrl.Controls.Remove(webBrowser1);
        if (o2i6i8ctMoS.SelectedTab == null)
          return;
        o2i6i8ctMoS.SelectedTab.Controls.Add(webBrowser1);
        EAC6O54FpX0(null);
      }
      else if (o2i6i8ctMoS.SelectedTab == G9v6vTekyP0 || o2i6i8ctMoS.SelectedTab == jns6v0tATn1)
      {
        EAC6O54FpX0(null);
      }
      else if (o2i6i8ctMoS.SelectedIndex == 3)
      {
        activeBrowserCtrl = webBrowser1.Parent;
        activeBrowserCtrl.Controls.Remove(webBrowser1);
        // At index 3, the shared browser is hosted in a group box of another control instead of in
        // the tab page.
        iTR6vdFcMdD.groupBox3.Controls.Add(webBrowser1);
        EAC6O54FpX0(null);
      }
      else
      {
        // Tabs with either of these two titles get no browser. The method also returns early, so
        // the visibility update at the end is skipped.
        if (o2i6i8ctMoS.SelectedTab != null
          && (string.Compare(o2i6i8ctMoS.SelectedTab.Text, HHRpu9TvaeBvksU3pWU9()) == 0
            || string.Compare(o2i6i8ctMoS.SelectedTab.Text, SH15X7TlMeO8iTqZ2RcI()) == 0))
          return;
        // Only one MyWebBrowser is kept for tabs from index 5 on. The loop finds the first such
        // tab whose first control is a MyWebBrowser, so that browser can be moved rather than
        // created again.
        for (int j = 5; j < o2i6i8ctMoS.TabCount; j++)
        {
          if (o2i6i8ctMoS.TabPages[j].Controls.Count <= 0)
            continue;
          tabPage = o2i6i8ctMoS.TabPages[j];
          browser = tabPage.Controls[0] as MyWebBrowser;
          if (browser != null)
            break;
        }
        // A new browser is created only when no tab holds one, and the DocumentCompleted handler
        // is attached only at creation. Reusing the browser therefore never attaches the handler
        // twice.
        if (browser == null)
        {
          browser = new MyWebBrowser();
          browser.Dock = DockStyle.Fill;
          PBtS8kTkXJum7BHb8pZ4(browser, false);
          FBSHdITkwfYWE8biJ0OA(browser, dNB6fwNLigq);
          iYCJfLTk8kIPW3vPs1OG(browser, false);
          sHjfWFTkVC4oIGNj96Pa(browser, true);
          browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wgf6w9AnTqA);
        }
        if (tabPage != null)
          tabPage.Controls.Remove(browser);
        if (o2i6i8ctMoS.SelectedTab == null)
          return;
        o2i6i8ctMoS.SelectedTab.Controls.Add(browser);
        if (o2i6i8ctMoS.SelectedTab.Name != "MainTab")
        {
          // Appending DateTime.Now.Ticks makes each URL differ from the last, so the page is
          // fetched again on every visit.
          browser.Url = new Uri(o2i6i8ctMoS.SelectedTab.Tag.ToString() + "&cloudid=" + DateTime.Now.Ticks);
        }
        else
        {
          args = new string[5];
          args[0] = o2i6i8ctMoS.SelectedTab.Tag.ToString();
          args[1] = "&nMsgMode=0&cMsgCode=";
          args[2] = ((PublicData)kPcEH6T2nv4dPsNx4uqI()).currentsessionid;
          args[3] = (string)pHaYxoToIcMst3wBbSa3(239760);
          // The URL ends with the session id, a looked-up string and the hex hash of a setting.
          args[4] = HashString(AAVL9cT2ITMb9VEK9uWh(NWfNapT2MHUtISWKd3aK()));
          url = string.Concat(args);
          browser.Url = new Uri(url);
        }
      }
      // When another tab is selected, the two controls are shown only if a tab with the looked-up
      // key exists. When that tab is itself selected, both controls are hidden.
      if (o2i6i8ctMoS.SelectedTab == null || string.Compare(o2i6i8ctMoS.SelectedTab.Name, (string)pHaYxoToIcMst3wBbSa3(239328)) != 0)
      {
        bool visible = o2i6i8ctMoS.TabPages.IndexOfKey((string)pHaYxoToIcMst3wBbSa3(239328)) > -1;
        sjo6vwcQwso.Visible = visible;
        LAn6vOrpV3u.Visible = visible;
      }
      else
      {
        LAn6vOrpV3u.Visible = sjo6vwcQwso.Visible = false;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string HashString(string str)
    {
      // The string is encoded with the encoding returned by the helper, then hashed with the
      // algorithm named by a looked-up string.
      byte[] bytes = DBqY0lTlnIT0tZVrhVVt().GetBytes(str);
      byte[] hash = HashAlgorithm.Create((string)pHaYxoToIcMst3wBbSa3(239806)).ComputeHash(bytes);
      // BitConverter.ToString gives uppercase hex pairs joined by hyphens. A looked-up string is
      // removed and the result is lowercased.
      return BitConverter.ToString(hash).Replace((string)pHaYxoToIcMst3wBbSa3(89520), "").ToLower();
    }
  }
}
