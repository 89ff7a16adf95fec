/*
 * Settings-dialog handlers that write user choices into Settings.Default and push them to the
 * owning MainForm2. AutoStartRegistry reads and writes the current user's Run key, using
 * ClsRunningDesk.ProductName as the value name. The two picture-click handlers share one pattern.
 * They walk a container's PictureBox controls and reload each image from resources by a numeric
 * suffix. They frame only the clicked box and store its index-derived setting. Then they ask the
 * owner to repaint. Each handler assumes Owner is a MainForm2.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.Entity.Data;
    using SolteTro.LR;
    using SolteTro.LR.AutoMessenger;
    using SolteTro.LR.Properties;
    using SolteTro.LR.Tasks;
    using SolteTro.LR.UTILLib;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public partial class UserSetting : Form
    {
        /// <summary>
        /// True when the current user's Run key holds a value named after
        /// ClsRunningDesk.ProductName. Setting it adds or removes that value.
        /// </summary>
        public static bool AutoStartRegistry
        {
            get
            {
                try
                {
                    // Only the presence of the value is checked, not its contents. Any exception,
                    // including a missing key, is traced and reported as false.
                    return (Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true).GetValue(ClsRunningDesk.ProductName) != null);
                }
                catch
                {
                    Trace.WriteLine(MethodBase.GetCurrentMethod());
                    return false;
                }
            }
            set
            {
                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    // DeleteValue with false as its second argument does not throw when the value
                    // is already absent, so turning auto-start off twice is harmless.
                    if (!value)
                    {
                        key.DeleteValue(ClsRunningDesk.ProductName, false);
                    }
                    else
                    {
                        // The stored command is the startup folder, then a SMwjrkhlRFeGwv12eoZi
                        // string, then the product name, then another SMwjrkhlRFeGwv12eoZi string,
                        // all joined with no added separators.
                        key.SetValue(ClsRunningDesk.ProductName, string.Concat(Application.StartupPath, SMwjrkhlRFeGwv12eoZi(74808), ClsRunningDesk.ProductName, SMwjrkhlRFeGwv12eoZi(119958)));
                    }
                }
                catch
                {
                    // Failures are only traced, so the caller cannot tell whether the write
                    // happened.
                    Trace.WriteLine(MethodBase.GetCurrentMethod());
                }
            }
        }

        /// <summary>
        /// Gives the clicked skin thumbnail a border, stores its index in SkinIndex and sets the
        /// four skin colours for that index.
        /// </summary>
        private void SkinPicture_Click(object sender, EventArgs e)
        {
            PictureBox selected = sender as PictureBox;
            foreach (Control control in DDjCrtm3he.Controls)
            {
                // An exact type check, so subclasses of PictureBox are skipped as well as other
                // controls.
                if (control.GetType() != typeof(PictureBox))
                {
                    continue;
                }
                PictureBox pictureBox = control as PictureBox;
                int index;
                // The index comes from the control name with a prefix removed. For example, a name
                // that is the prefix plus "3" yields 3. Names that leave no integer are skipped
                // without being touched.
                if (!int.TryParse(pictureBox.Name.Replace(SMwjrkhlRFeGwv12eoZi(119694), ""), out index))
                {
                    continue;
                }
                // Every thumbnail, selected or not, gets its image reloaded from Resources under a
                // prefix plus its index.
                pictureBox.Image = (Bitmap) Resources.ResourceManager.GetObject(SMwjrkhlRFeGwv12eoZi(119702) + index);
                // Selection is matched by control name, not by reference, so the clicked box must
                // share a name with one in DDjCrtm3he.
                if (!string.Equals(pictureBox.Name, selected.Name))
                {
                    pictureBox.BorderStyle = BorderStyle.None;
                    continue;
                }
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                Settings.Default.SkinIndex = index;
                // In every case the back and fore colours get the same two strings. Title and
                // border always share one string per index. Index 0 and any index outside 1 to 6
                // use the same colours.
                switch (Settings.Default.SkinIndex)
                {
                    case 1:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119756);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119756);
                        break;
                    case 2:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119774);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119774);
                        break;
                    case 3:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119792);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119792);
                        break;
                    case 4:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119810);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119810);
                        break;
                    case 5:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119828);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119828);
                        break;
                    case 6:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119846);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119846);
                        break;
                    case 0:
                    default:
                        Settings.Default.SkinTitleColor = SMwjrkhlRFeGwv12eoZi(119718);
                        Settings.Default.SkinBackColor = SMwjrkhlRFeGwv12eoZi(119728);
                        Settings.Default.SkinForeColor = SMwjrkhlRFeGwv12eoZi(119742);
                        Settings.Default.SkinBorderColor = SMwjrkhlRFeGwv12eoZi(119718);
                        break;
                }
            }
            // The skin is applied after the loop, once all colour settings are in place.
            MainForm2 form = Owner as MainForm2;
            form.ApplySkin();
        }

        private void IgnoredEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works like SkinPicture_Click but for tabPage4 thumbnails. It loads images and the
        /// ChatTheme string from OrQCZSXROy instead of Resources.
        /// </summary>
        private void ThemePicture_Click(object sender, EventArgs e)
        {
            PictureBox selected = sender as PictureBox;
            foreach (Control control in tabPage4.Controls)
            {
                if (control.GetType() != typeof(PictureBox))
                {
                    continue;
                }
                PictureBox pictureBox = control as PictureBox;
                int index;
                if (!int.TryParse(pictureBox.Name.Replace(SMwjrkhlRFeGwv12eoZi(119648), ""), out index))
                {
                    continue;
                }
                pictureBox.Image = (Bitmap) OrQCZSXROy.GetObject(SMwjrkhlRFeGwv12eoZi(119672) + index);
                if (!string.Equals(pictureBox.Name, selected.Name))
                {
                    pictureBox.BorderStyle = BorderStyle.None;
                    continue;
                }
                pictureBox.BorderStyle = BorderStyle.FixedSingle;
                // The theme value is a resource string looked up by a prefix plus the index. For
                // example, index 2 reads the entry named prefix plus "2".
                Settings.Default.ChatTheme = OrQCZSXROy.GetString(SMwjrkhlRFeGwv12eoZi(97662) + index);
            }
            // ApplySkin, UpdateTheme and RefreshView are called in that order, after ChatTheme is
            // set.
            MainForm2 form = Owner as MainForm2;
            form.ApplySkin();
            form.UpdateTheme();
            form.RefreshView();
        }

        /// <summary>
        /// Edits the first hotkey. The owner is told editing has started before the dialog opens.
        /// </summary>
        private void ButtonHotkey_Click(object sender, EventArgs e)
        {
            FormHotkey key = new FormHotkey(FormHotkey.GetHotkeyText(Settings.Default.HotkeyModifiers, Settings.Default.HotkeyKey));
            MainForm2 form = (MainForm2) Owner;
            form.SetHotkeyEditing(true);
            if (key.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The dialog's modifier and key values are stored as ints.
            Settings.Default.HotkeyModifiers = (int) key.m_Modifiers;
            Settings.Default.HotkeyKey = (int) key.key;
            // Editing is marked finished, and the label is refreshed from the stored settings
            // rather than from the dialog.
            form.SetHotkeyEditing(false);
            bWHCfYXgTl.Text = FormHotkey.GetHotkeyText(Settings.Default.HotkeyModifiers, Settings.Default.HotkeyKey);
        }

        /// <summary>
        /// Edits the second hotkey. Unlike the first, it does not mark editing on the owner, and it
        /// re-registers the hotkey through the static MainForm2.RegisterHotkey2.
        /// </summary>
        private void ButtonHotkey2_Click(object sender, EventArgs e)
        {
            FormHotkey key = new FormHotkey(FormHotkey.GetHotkeyText(Settings.Default.Hotkey2Modifiers, Settings.Default.Hotkey2Key));
            if (key.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            Settings.Default.Hotkey2Modifiers = (int) key.m_Modifiers;
            Settings.Default.Hotkey2Key = (int) key.key;
            A2kDKjkVY6.Text = FormHotkey.GetHotkeyText(Settings.Default.Hotkey2Modifiers, Settings.Default.Hotkey2Key);
            // Registration runs after both settings are written, so it sees the new combination.
            MainForm2.RegisterHotkey2();
        }

        /// <summary>
        /// tZ0Cv2cTRt is usable only while k1UDNhIHna is checked. Its text switches between two
        /// SMwjrkhlRFeGwv12eoZi strings to match.
        /// </summary>
        private void OptionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            tZ0Cv2cTRt.Enabled = k1UDNhIHna.Checked;
            if (k1UDNhIHna.Checked)
            {
                tZ0Cv2cTRt.Text = SMwjrkhlRFeGwv12eoZi(119970);
            }
            else
            {
                tZ0Cv2cTRt.Text = SMwjrkhlRFeGwv12eoZi(9930);
            }
        }
    }
}
