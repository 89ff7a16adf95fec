/*
 * Part of the main form that picks a realtime mode from the current session's seed list, manages a
 * configurable global mouse-capture hotkey and saves canned content to per-user XML files. The
 * realtime mode depends on how many entries the session's config or seeds column holds. The hotkey
 * can be re-registered from settings or only disposed. Saving adds a row to the shared canned
 * dataset, moves any file from the older folder into the per-user folder and then writes the whole
 * dataset there.
 */
using System.IO;
using System.Data;
using System;
using System.Windows.Forms;
using System.Web;
using SolteTro.Class;
using SolteTro.LR.Dialog;
using ZoosHotKey;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        private void UpdateRealtimeMode()
        {
            try
            {
                // The session row is found by primary key; if no row matches, indexing the null
                // row throws and the catch below only logs it.
                DataRow sessionRow = ((PublicData)PubliConfigData()).ods.Rows.Find(((PublicData)PubliConfigData()).currentsessionid);
                // Only the text before the first space in the config column is parsed as a JSON
                // string array.
                string[] topicHash = sessionRow["config"].ToString().Split(new char[] { ' ' });
                string topicHash35 = topicHash[0];
                string[] seedsInfo = JsonConvert.DeserializeObject<string[]>(topicHash35);
                // The seeds column is used only when the config token parses to a null array.
                if (seedsInfo == null)
                {
                    seedsInfo = JsonConvert.DeserializeObject<string[]>(sessionRow["seeds"].ToString());
                }

                // More than seven entries passes true: eight entries gives true, exactly seven
                // gives false, and a null array from both columns gives false.
                bool lenghtThan7 = seedsInfo != null && seedsInfo.Length > 7;
                if (lenghtThan7)
                {
                    sSY6vmOmxkW.Start(true);
                }
                else
                {
                    sSY6vmOmxkW.Start(false);
                }
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
        }

        private void InitEditorAgent()
        {
            EaI6igb6gqK.agent();

            UpDateCannCodeOpenBtn(Properties.Settings.Default.cannuser);
        }

        public void ReG_mouseCapture_Hotkey(bool dispose)
        {
            // A modifier value of zero means no hotkey is configured, so nothing is registered or
            // disposed.
            if (Properties.Settings.Default.mousecapturevalue == 0)
            {
                return;
            }

            // A registered hotkey is always released first; with dispose true the method stops
            // here, otherwise a new one is built from the current settings. If none is registered,
            // the dispose flag is ignored and a hotkey is still created.
            if (mouseCapture_Hotkey0 != null && mouseCapture_Hotkey0.IsRegistered)
            {
                mouseCapture_Hotkey0.Dispose();
                if (dispose)
                {
                    return;
                }
            }

            mouseCapture_Hotkey0 = new ZoosHotKey.SystemHotkey();
            mouseCapture_Hotkey0.Pressed += new EventHandler(MouseCapture_Hotkey_Pressed);
            mouseCapture_Hotkey0.Modifiers = ((ZoosHotKey.Modifiers)Properties.Settings.Default.mousecapturevalue);
            mouseCapture_Hotkey0.KeyCode = ((System.Windows.Forms.Keys)Properties.Settings.Default.mousecapturekey);
            if (!mouseCapture_Hotkey0.IsRegistered)
            {
                MessageBox.Show(this, string.Concat(Properties.Resources.HotkeyRegisterFailed, Properties.Resources.MouseCaptureHotkey));
            }
        }

        private void MouseCapture_Hotkey_Pressed(object sender, EventArgs e)
        {
            Y9b6OO8B9W6();
        }

        private void UpLoadCannCodBtn_Click(object sender, EventArgs e)
        {
            string cannGroup = Properties.Settings.Default.canngroup;
            string cannUser = Properties.Settings.Default.cannuser;
            string cannType = Properties.Settings.Default.canntype;

            // When either combo box differs from the saved settings, it is reset to match and the
            // click ends, so the user must click again to save.
            if (comboBox2.Text != cannGroup)
            {
                comboBox2.Text = cannGroup;
                return;
            }
            if (Convert.ToString(comboBox3.SelectedItem) != cannType)
            {
                comboBox3.SelectedItem = cannType;
                return;
            }

            CannSave cannsave = new CannSave();
            if (cannsave.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The content is filled in only after the dialog returns OK, and the row is then added
            // to the first table.
            cannsave.dr["content"] = EaI6igb6gqK.Html;
            ((PublicData)PubliConfigData()).CannDS.Tables[0].Rows.Add(cannsave.dr);

            // Files from the older location directly under Cann are moved into the per-user
            // subfolder below.
            string fpath28 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Finder", Constant.configName, "Cann");
            if (!Directory.Exists(fpath28))
            {
                Directory.CreateDirectory(fpath28);
            }
            string fpath26 = Path.Combine(fpath28, cannUser, "My Finder");
            if (!Directory.Exists(fpath26))
            {
                Directory.CreateDirectory(fpath26);
            }

            string encodedType = HttpUtility.UrlEncode(cannType);
            string newFile = string.Concat(new string[] { fpath26, "\\", cannUser, "_", cannGroup, "_", encodedType, ".xml" });
            string oldFile = string.Concat(new string[] { fpath28, "\\", cannUser, "_", cannGroup, "_", encodedType, ".xml" });

            if (File.Exists(oldFile))
            {
                File.Copy(oldFile, newFile, true);
                File.Delete(oldFile);
            }

            // When the file already exists, its new write time is set to its previous write time
            // plus one second rather than the current time: a file last written at time T ends at
            // T plus one second.
            if (File.Exists(newFile))
            {
                DateTime fpath25 = File.GetLastWriteTime(newFile);
                ((PublicData)PubliConfigData()).CannDS.WriteXml(newFile);
                File.SetLastWriteTime(newFile, fpath25.AddSeconds(1));
            }
            else
            {
                ((PublicData)PubliConfigData()).CannDS.WriteXml(newFile);
            }

            // The canned tree is rebuilt so that it shows the added row.
            InitCannNode();
        }
    }
}
