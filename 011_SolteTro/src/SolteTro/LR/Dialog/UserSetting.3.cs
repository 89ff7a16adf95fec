/*
 * Event handlers for a settings dialog. The OK handler copies control states into MainVar.Setting,
 * saves the values, applies them, and then has the owning MainForm2 reload its settings; it
 * reloads items only when the item retrieval mode changed. The Validating handlers keep focus in
 * numeric text boxes until their text parses as an int, which the OK handler depends on when it
 * converts that text. The CheckedChanged handlers enable or disable dependent controls.
 */
using System;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace SolteTro.LR.Dialog {
    public partial class UserSetting: System.Windows.Forms.Form {
        /// <summary>
        /// The order of steps matters here. Settings are written first, then saved, then applied by
        /// MainVar.ApplySetting, and only after that does the owner reload. That way the reload
        /// sees the applied values.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            int oldItemGetType;

            if (vHVDgKgfnA.Checked) 
                MainVar.Setting.NotShowTem = true;
            else
                MainVar.Setting.NotShowTem = false;

            // The first checked radio button wins. If none is checked, the value falls back to 0,
            // the same as the first option.
            if (G3nDdWJRht.Checked) 
                MainVar.Setting.ItemSortSetting = 0;
            else if (lyRDmPuDoN.Checked) 
                MainVar.Setting.ItemSortSetting = 1;
            else if (nYnD0XJtsr.Checked) 
                MainVar.Setting.ItemSortSetting = 2;
            else if (ekbDUSs1lg.Checked) 
                MainVar.Setting.ItemSortSetting = 3;
            else MainVar.Setting.ItemSortSetting = 0;

            MainVar.Setting.LogPatchForm = zAiD8gorim.Checked;

            MainVar.Setting.DontWriteLog = omSDcKPenE.Checked;

            // Conversions.ToInteger expects numeric text and raises an exception otherwise. The
            // numeric Validating handlers below keep non-integer text from leaving its box.
            MainVar.Setting.AutoRefreshTime = Conversions.ToInteger(tZ0Cv2cTRt.Text);
            MainVar.Setting.AutoRefresh = ofeD6r8M81.Checked;

            if (uBtDqdGLot.Checked) 
                MainVar.Setting.NotUsedScriptLog = true;
            else MainVar.Setting.NotUsedScriptLog = false;

            // When the box is unchecked, the value is stored as 0 whatever the text says. For
            // example, checked with "30" gives 30, and unchecked with "30" gives 0.
            MainVar.Setting.AutoCloseTime = GFWD9CEmR5.Checked ? Conversions.ToInteger(jiCCipMYqi.Text) : 0;
            MainVar.Setting.MainPathIndex = Conversions.ToInteger(K2sCUSFDWL.Text);

            MainVar.Setting.UseServer = wNPCVbKVoH.Checked;
            // The server fields are copied only when server use is on. When it is off, the
            // previously stored name, port, user, password and path stay as they were.
            if (wNPCVbKVoH.Checked) {
                MainVar.Setting.ServerName = nXDCIyBRbi.Text;
                MainVar.Setting.ServerPort = Conversions.ToInteger(JoFChcyeMK.Text);
                MainVar.Setting.ServerUser = GshCHgyRAp.Text;
                MainVar.Setting.ServerPassword = PlDCX3osvj.Text;
                MainVar.Setting.DBPath = snPCyvP6jA.Text;
            }

            if (xt6CzJKbph.Checked) 
                MainVar.Setting.FormActive = 0;
            else if (VG6CpUWXbP.Checked) 
                MainVar.Setting.FormActive = 1;
            else MainVar.Setting.FormActive = 2;

            // The stored value is the inverse of the box: a checked xu6CdHITPL means CheckUpdate
            // is false.
            MainVar.Setting.CheckUpdate = !xu6CdHITPL.Checked;

            if (oo3CmwMREJ.Checked) 
                MainVar.Setting.MinimizeOnPreview = true;
            else MainVar.Setting.MinimizeOnPreview = false;

            MainVar.Setting.ShowStatus = vNtC0ot80F.Checked;
            MainVar.Setting.LogWeb = NsKCkEUjHD.Checked;
            MainVar.Setting.ShowPopup = Uo0DZ4bmRq.Checked;
            MainVar.Setting.PopupTime = Conversions.ToInteger(xe9D7A7sSL.Text);

            if (JBSDPw0d9B.Checked) 
                MainVar.Setting.AutoLoadData = true;
            else
                MainVar.Setting.AutoLoadData = false;

            MainVar.Setting.LoadDays = Conversions.ToInteger(Sj3DxdmFR9.Text);

            MainVar.Setting.DontImportPharmacy = tpbDjkaaD1.Checked;

            // This captures the mode before the radio buttons overwrite it, so the comparison near
            // the end can detect a change.
            oldItemGetType = MainVar.Setting.ItemGetType;

            if (H4WDuHAinV.Checked) 
                MainVar.Setting.ItemGetType = 0;
            else if (bnyD1Vu7mG.Checked) 
                MainVar.Setting.ItemGetType = 1;
            else if (kUiDQIFTrU.Checked) 
                MainVar.Setting.ItemGetType = 2;
            else MainVar.Setting.ItemGetType = 0;

            MainVar.Setting.SaveLog = IFUD5sDI01.Checked;

            // An exception from saving or scheduling is caught and ignored. The settings are then
            // still applied and the dialog still closes.
            try {
                SettingFile.Save(MainVar.Setting.Values);

                // Scheduling runs only when update checking is on and UpdateCheck.Enabled accepts
                // its source. The start time passed is DateTime.MinValue.
                if (!xu6CdHITPL.Checked) {
                    if (UpdateCheck.Enabled(UpdateCheck.Source())) 
                        UpdateCheck.Schedule("UNREADABLE_STRING", DateTime.MinValue, UpdateCheck.Handler());
                }
            } catch {
            }

            MainVar.ApplySetting();

            var mainForm = this.Owner as MainForm2;
            mainForm.ReloadSetting();

            // Items are reloaded only on a real change of mode. For example, 0 to 2 triggers
            // ItemReload, while 1 to 1 does not.
            if (oldItemGetType != MainVar.Setting.ItemGetType) 
                mainForm.ReloadItems();

            Close();
        }

        /// <summary>
        /// Setting e.Cancel keeps focus in the box. For example, "12a" or an empty box beeps and
        /// blocks leaving, while "12" passes.
        /// </summary>
        private void txtNumeric_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            int value;

            if (int.TryParse(textBox.Text, out value)) 
                return;

            SystemSounds.Beep.Play();
            e.Cancel = true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void chkUseServer_CheckedChanged(object sender, System.EventArgs e) {
            // kjcCYDgBOI is enabled exactly while wNPCVbKVoH is checked.
            kjcCYDgBOI.Enabled = wNPCVbKVoH.Checked;
        }

        private void txtNumeric2_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            int value;

            if (int.TryParse(textBox.Text, out value)) 
                return;

            SystemSounds.Beep.Play();
            e.Cancel = true;
        }

        private void txtNumeric3_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
            int value;

            if (int.TryParse(textBox.Text, out value)) 
                return;

            SystemSounds.Beep.Play();
            e.Cancel = true;
        }

        private void chkAutoLoad_CheckedChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.CheckBox checkBox = sender as System.Windows.Forms.CheckBox;

            // Unchecking the sender disables JBSDPw0d9B and also clears it, so its unchecked state
            // reaches AutoLoadData on OK. Checking the sender only re-enables it and does not
            // re-check it.
            if (!checkBox.Checked) {
                JBSDPw0d9B.Enabled = false;
                JBSDPw0d9B.Checked = false;
            } else {
                JBSDPw0d9B.Enabled = true;
            }
        }

        private void lnkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            // gJjCxTgSH9 is disposed only on an explicit dispose (disposing is true) and only when
            // it is not null. The base form then disposes the rest.
            if (disposing) {
                if (gJjCxTgSH9 != null) 
                    gJjCxTgSH9.Dispose();
                
            }
            base.Dispose(disposing);
        }
    }
}
