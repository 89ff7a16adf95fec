/*
 * Builds and starts the main window and manages its global hotkey and taskbar alert. InitMainForm
 * runs the whole startup in a fixed order: it creates the message client and attaches its
 * handlers, shapes menus, tray and title from the configured edition and user, fills the user and
 * group combo boxes, loads operator, common and local data, and only then starts the timers and
 * the client. The edition string read through GetEdition(GetConfig()) selects many of these
 * branches. RegCustomHotKey and UnRegCustomHotKey share hotkey id 1000, and every failure in them
 * is logged rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using SolteTro;

namespace SolteTro.LR
  {
    using System.Runtime.CompilerServices;

    
    public partial class MainForm2 : System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitMainForm()
        {
          string trayText;
          string titleSuffix;
          string[] friendNames;

          // The first periodic check is scheduled two minutes after startup time.
          nextCheckTime = GetNow().AddMinutes(2d);
          cachedReply = null;
          TaskList = new System.Collections.ArrayList();

          messageClient = new MessageClient();
          // Handlers are attached here, before messageClient.Start near the end, so no early data
          // or status event is missed.
          messageClient.DataReceived += new MessageClient.DataReceivedHandler(messageClient_DataReceived);
          messageClient.StatusChanged += new MessageClient.StatusChangedHandler(messageClient_StatusChanged);

          // The edition must be at least three characters long, or Substring throws and startup
          // stops; only its first three characters choose the third menu.
          bulidthirdmenu(NormalizeCode(GetEdition(GetConfig()).Substring(0, 3)));

          // Removing and re-adding an existing item moves it to the end of the toolbar.
          if (mainToolStrip.Items.IndexOf(movableToolItem) > -1)
          {
            mainToolStrip.Items.Remove(movableToolItem);
            mainToolStrip.Items.Add(movableToolItem);
          }
          CheckOperatorPurview();

          if (GetEdition(GetConfig()) == GetString(242588) || GetEdition(GetConfig()) == GetString(242614))
          {
            extraToolButton.Visible = true;
          }
          notifyIcon1.ContextMenuStrip = GetTrayMenu();

          trayText = string.Format(GetTrayTextFormat(), new object[] { GetProductName(), GetEdition(GetConfig()), GetUserName(GetConfig()), GetVersionText() });
          // When the formatted tray text reaches 63 characters, a shorter text without the user
          // name is used instead.
          if (trayText.Length >= 63)
          {
            notifyIcon1.Text = GetProductName() + GetString(26488) + GetEdition(GetConfig()) + GetString(176824) + GetVersionText();
          }
          else
          {
            notifyIcon1.Text = trayText;
          }

          this.Text = GetTitlePrefix() + GetString(176824) + GetEdition(GetConfig()) + GetString(0) + GetUserName(GetConfig());
          titleSuffix = GetTitleSuffix();
          // The separator and suffix are appended only when the suffix is non-empty, so the title
          // never ends in a bare separator.
          this.Text = this.Text + (string.IsNullOrEmpty(titleSuffix) ? "" : GetTitleSeparator() + titleSuffix);

          notifyIcon1.ContextMenuStrip = GetTrayMenu();
          productMenuItem.Text = GetProductMenuText();
          userMenuItem.Text = GetUserName(GetConfig()) + GetString(0) + GetVersionText();
          infoMenuItem.Text = GetInfoText();

          InitPanels();
          SetComboValue(comboBox3, GetGroupName(GetConfig()));

          comboBox2.Items.Clear();
          comboBox2.Items.Add(GetAllUsersText());
          comboBox2.Items.Add(GetUserName(GetConfig()));
          // Friend names are pipe-separated; empty entries and the user's own name are skipped
          // because both already appear or mean nothing, but repeated names are not filtered.
          friendNames = GetPublicData().friends.Split(new char[] { '|' });
          for (int o = 0; o < friendNames.Length; o++)
          {
            string friendName = friendNames[o];
            if (friendName != "" && friendName != GetUserName(GetConfig()))
            {
              comboBox2.Items.Add(friendName);
            }
          }
          // Index 0 is the all-users entry, so index 1 selects the current user; the change
          // handlers are attached afterwards, so this selection does not trigger them.
          comboBox2.SelectedIndex = 1;
          comboBox2.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
          comboBox3.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);

          InitCannNode();
          buildDocumentText();
          GetPublicData().maxwordid = -1;
          GetPublicData().maxotick = -1;
          LoadOperatorData(GetPublicData(), GetUserName(GetConfig()), 3);

          refreshTimer.Enabled = true;
          statusTimer.Enabled = true;
          // The chat-end timer runs only when the feature is switched on and its time is positive;
          // a time of zero keeps it off.
          chatEndTimer.Enabled = GetPublicData().chatend_on && GetPublicData().chatendtime > 0;
          messageClient.Start();

          toolItemA1.Enabled = true;
          toolItemA2.Enabled = true;
          toolItemA3.Enabled = true;
          // The B group starts disabled while all other tool items start enabled; RefreshToolItems
          // then adjusts them.
          toolItemB1.Enabled = false;
          toolItemB2.Enabled = false;
          toolItemB3.Enabled = false;
          toolItemC1.Enabled = true;
          toolItemC2.Enabled = true;
          toolItemC3.Enabled = true;
          toolItemD1.Enabled = true;
          toolItemD2.Enabled = true;
          toolItemD3.Enabled = true;

          RefreshToolItems();
          LogStep(GetString(242640));

          // The list layout is adjusted only when the customer list holds more than five items.
          if (CountItems(GetItems(customerList)) > 5)
          {
            AdjustListLayout();
          }
          // The free-tel button appears only when a tel_id is set.
          htmlEditor.freetel_toolStripButton1.Visible = !string.IsNullOrEmpty(GetPublicData().tel_id);

          // Advanced mode needs the group to match one specific name and the edition to compare
          // equal to one of twelve listed editions or one further edition; the negated chain of
          // "not equal" tests is true exactly when any one listed edition matches.
          SetAdvancedMode(htmlEditor, GetGroupName(GetConfig()) == GetString(63752) && (!(CompareText(GetEdition(GetConfig()), GetString(242652)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242678)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242704)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242730)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242756)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242782)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242808)) != 0 && CompareText(GetEdition(GetConfig()), GetString(242834)) != 0 && !string.Equals(GetEdition(GetConfig()), GetString(242860), System.StringComparison.OrdinalIgnoreCase) && CompareText(GetEdition(GetConfig()), GetString(242870)) != 0 && CompareText(GetEdition(GetConfig()), GetString(63700)) != 0 && CompareText(GetEdition(GetConfig()), GetString(238962)) != 0) || CompareText(GetEdition(GetConfig()), GetString(242896)) == 0));
          SetEditorLocked(htmlEditor, false);
          HookEditorEvent(htmlEditor, new System.EventHandler(htmlEditor_Event));
          HookSendEvent(htmlEditor, new HtmlEdit2.OnWXSendHandler(htmlEditor_WXSend));
          // The same handler serves both the send and sent events, so it runs for each of them.
          HookSentEvent(htmlEditor, new HtmlEdit2.OnWXSendHandler(htmlEditor_WXSend));

          tipPanel.Visible = false;
          SyncCoopRecords();
          LoadCommonData();
          LoadLocalData();
          lastSelectedIndex = -1;
          InitStatus();

          if (HasFeature(FeatureFlags.Extended))
          {
            // With the extended feature on, a non-zero license type selects the licensed layout
            // and zero selects the default one.
            if (GetLicenseType(GetPublicData()) != 0)
            {
              ApplyLicensedLayout();
            }
            else
            {
              ApplyDefaultLayout();
            }
          }
          expiryLabel.Visible = false;

          // DateTime.MinValue means no expiry date, and the label then stays hidden.
          if (GetPublicData().expired != System.DateTime.MinValue)
          {
            expiryLabel.Visible = true;
            expiryLabel.Margin = new System.Windows.Forms.Padding(10, 0, 110, 0);
            expiryLabel.Text = GetExpiryPrefix() + GetPublicData().expired.ToShortDateString();
            // An expiry earlier than one month from now is shown in the warning color; for
            // example, today plus three weeks warns while today plus two months does not.
            if (IsBefore(GetPublicData().expired, GetNow().AddMonths(1)))
            {
              expiryLabel.ForeColor = GetWarningColor();
            }
            else
            {
              expiryLabel.ForeColor = GetNormalColor();
            }
          }

          if (NormalizeCode(GetEdition(GetConfig())) == GetString(238882))
          {
            // The URL-weight function is added for one edition code only.
            AppendFunction_UrlWeight();
          }
          // CompleteStartup runs last, after all data, timers and the client are in place.
          CompleteStartup();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncCoopRecords()
        {
          if (IsCoopEnabled(GetPublicData()))
          {
            // When cooperation is enabled, records are synced over the full range from
            // DateTime.MinValue to now.
            SyncRecords(GetString(120876), System.DateTime.MinValue, GetNow());
          }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegCustomHotKey(bool unreg)
        {
          try
          {
            if (unreg)
            {
              // Passing unreg first releases id 1000, so re-registering replaces the previous key
              // combination instead of clashing with it.
              UnRegCustomHotKey();
            }
            // A hotkey code of zero means no hotkey is configured, and nothing is registered.
            if (GetHotKeyCode(GetConfig()) != 0)
            {
              PInvoke.RegisterHotKey(this.Handle, 1000, (uint)GetHotKeyModifiers(GetConfig()), (uint)GetHotKeyCode(GetConfig()));
            }
          }
          catch (System.Exception a)
          {
            WriteLog(GetString(242922) + a.ToString());
          }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AlertIfInactive()
        {
          try
          {
            // The taskbar flashes only when the form is visible, not minimized and not the active
            // window, that is, when the user may miss new activity.
            if (this.Visible && this.WindowState != System.Windows.Forms.FormWindowState.Minimized && GetActiveWindow() != this.Handle)
            {
              FlashTaskbar(flashTarget);
            }
          }
          catch (System.Exception a)
          {
            WriteLog(GetString(242978) + a.ToString());
          }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnRegCustomHotKey()
        {
          try
          {
            // The id must match the 1000 used in RegCustomHotKey, or the registered key stays
            // active.
            PInvoke.UnregisterHotKey(this.Handle, 1000);
          }
          catch (System.Exception a)
          {
            WriteLog(GetString(243034) + a.ToString());
          }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm2_KeyDown(object a, System.Windows.Forms.KeyEventArgs b)
        {
        }
    }
}
