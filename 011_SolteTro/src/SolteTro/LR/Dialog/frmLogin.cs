/*
 * Restores saved login fields onto a partial login form, places one control transparently over
 * another, works out a machine identifier, and advances a progress bar in shrinking steps.
 * LoadLoginSettings copies values from Properties.Settings.Default into controls and resizes the
 * form. ResolveMachineId compares device identifiers from DeviceIds with a '|'-separated
 * registered list. Its result goes into LoginContext.Current.MachineId, and it leaves
 * Properties.Settings.Default.PendingMachineId either set or cleared for the next call.
 * ProgressBarThreadDelegate keeps a running double in tUA6haQCRtv between calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.Global;

namespace SolteTro.LR.Dialog
{
    public partial class frmLogin : Form
    {
        private void LoadLoginSettings()
        {
            try
            {
                // Y9j6ncBerd8 and ISN6n8AUNY6 take o7B6nMi1jbB's bounds so the three controls
                // overlap exactly.
                base.ClientSize = new Size(376, 380);
                this.Y9j6ncBerd8.Location = this.o7B6nMi1jbB.Location;
                this.ISN6n8AUNY6.Location = this.o7B6nMi1jbB.Location;
                this.Y9j6ncBerd8.Size = this.o7B6nMi1jbB.Size;
                this.ISN6n8AUNY6.Size = this.o7B6nMi1jbB.Size;
                this.DrZ6hr5gMCP.Checked = Properties.Settings.Default.SaveLogin;
                this.e4E6hzwHjgW.Checked = Properties.Settings.Default.AutoLogin;
                this.nMY6nQQ5uSI.Text = Properties.Settings.Default.Password;
                Algorithms.ImageTextboxSetText(this.nMY6nQQ5uSI, Properties.Settings.Default.Password);

                // A null LoginId throws on Length and ends in the catch's message box. Any length
                // other than 11 returns early, which leaves C6x6n19vJsT and agE6nVtH2R4 untouched.
                string loginId = Properties.Settings.Default.LoginId;
                if (loginId.Length != 11)
                {
                    return;
                }

                if (this.DrZ6hr5gMCP.Checked)
                {
                    string displayName = Properties.Settings.Default.DisplayName;
                    string prefix = Properties.Settings.Default.LoginIdPrefix;
                    // The first condition is negated, so displayName is shown when ValueCheckNull
                    // rejects it or accepts either of the other values. Otherwise the label is the
                    // prefix plus the first three characters of the id, for example prefix "X"
                    // with loginId "12345678901" gives "X123".
                    if (!Algorithms.ValueCheckNull(displayName)
                        || Algorithms.ValueCheckNull(prefix)
                        || Algorithms.ValueCheckNull(loginId)
                        || loginId.Length != 11)
                    {
                        this.C6x6n19vJsT.Text = displayName;
                    }
                    else
                    {
                        this.C6x6n19vJsT.Text = prefix + loginId.Substring(0, 3);
                    }
                }

                this.agE6nVtH2R4.Text = loginId;
            }
            catch (Exception ex)
            {
                MessageBox.Show("LoadLoginSettings: " + ex.ToString());
            }
        }

        /// <summary>
        /// WinForms paints a Transparent BackColor with the parent's background. This means the
        /// child must be reparented onto the control it sits over, not left on the form, and then
        /// raised above it.
        /// </summary>
        private void SetTransparentOn(Control child, Control parent)
        {
            parent.SendToBack();
            child.BackColor = Color.Transparent;
            child.Parent = parent;
            child.BringToFront();
        }

        /// <summary>
        /// Each exception is shown in a message box instead of being rethrown, so a failure can
        /// leave MachineId and PendingMachineId partly updated.
        /// </summary>
        private void ResolveMachineId(string registeredIds)
        {
            try
            {
                string primaryId = DeviceIds.GetPrimaryId();
                string secondaryId = DeviceIds.GetSecondaryId();
                string tertiaryId = DeviceIds.GetTertiaryId();

                // When there is no registered list, a fresh id is made. "N" formatting gives 32
                // hex digits with no hyphens, and Left keeps the first 10.
                if (Algorithms.ValueCheckNull(registeredIds))
                {
                    Guid guid = Guid.NewGuid();
                    LoginContext.Current.MachineId = Microsoft.VisualBasic.Strings.Left(guid.ToString("N"), 10);

                    // With nothing pending, both available device ids are reported. The generated
                    // id is stored, minus any MachineIdSuffix text, so the next call takes the
                    // pending branch below.
                    if (Algorithms.ValueCheckNull(Properties.Settings.Default.PendingMachineId))
                    {
                        if (Algorithms.ValueCheckNotNull(primaryId))
                        {
                            DeviceIds.Report(primaryId);
                        }
                        if (Algorithms.ValueCheckNotNull(secondaryId))
                        {
                            DeviceIds.Report(secondaryId);
                        }
                        Properties.Settings.Default.PendingMachineId = LoginContext.Current.MachineId.Replace(LoginContext.Current.MachineIdSuffix, string.Empty);
                        return;
                    }

                    // A stored pending value replaces the fresh GUID, with the suffix added back.
                    LoginContext.Current.MachineId = Properties.Settings.Default.PendingMachineId + LoginContext.Current.MachineIdSuffix;
                    if (Algorithms.ValueCheckNotNull(primaryId) && primaryId != LoginContext.Current.MachineId)
                    {
                        DeviceIds.Report(primaryId);
                        Properties.Settings.Default.PendingMachineId = LoginContext.Current.MachineId.Replace(LoginContext.Current.MachineIdSuffix, string.Empty);
                        if (Algorithms.ValueCheckNotNull(secondaryId))
                        {
                            DeviceIds.Report(secondaryId);
                        }
                    }

                    // Secondary is reported only when present and different from the current
                    // MachineId, and the pending value is stored again.
                    if (!Algorithms.ValueCheckNotNull(secondaryId) || secondaryId == LoginContext.Current.MachineId)
                    {
                        return;
                    }
                    DeviceIds.Report(secondaryId);
                    Properties.Settings.Default.PendingMachineId = LoginContext.Current.MachineId.Replace(LoginContext.Current.MachineIdSuffix, string.Empty);
                    return;
                }

                // Empty segments are dropped, so "A|B||C" yields three ids and "|" yields none.
                // When no ids are left, the method returns without changing MachineId.
                string[] ids = registeredIds.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (ids.Length == 0)
                {
                    return;
                }

                // The first registered id is the fallback when neither device id matches.
                LoginContext.Current.MachineId = ids[0];
                // Without either device id there is nothing to match, so any pending value is
                // cleared.
                if (!Algorithms.ValueCheckNotNull(primaryId) && !Algorithms.ValueCheckNotNull(secondaryId))
                {
                    Properties.Settings.Default.PendingMachineId = "";
                    return;
                }

                bool found = false;
                if (Algorithms.ValueCheckNotNull(primaryId))
                {
                    for (int i = 0; i < ids.Length; i++)
                    {
                        if (primaryId == ids[i])
                        {
                            LoginContext.Current.MachineId = ids[i];
                            Properties.Settings.Default.PendingMachineId = "";
                            found = true;
                            break;
                        }
                    }
                    // When primary is not in the list, the pending value plus suffix is tried as
                    // the id. This also leaves MachineId set to that value even if it doesn't
                    // match.
                    if (!found && !Algorithms.ValueCheckNull(Properties.Settings.Default.PendingMachineId))
                    {
                        LoginContext.Current.MachineId = Properties.Settings.Default.PendingMachineId + LoginContext.Current.MachineIdSuffix;
                        if (primaryId == LoginContext.Current.MachineId)
                        {
                            found = true;
                            Properties.Settings.Default.PendingMachineId = "";
                        }
                    }
                    if (!found)
                    {
                        DeviceIds.Report(primaryId);
                    }
                }

                // Tertiary is reported only after primary matched and only when it differs from
                // the chosen id.
                if (Algorithms.ValueCheckNotNull(tertiaryId) && found && tertiaryId != LoginContext.Current.MachineId)
                {
                    DeviceIds.Report(tertiaryId);
                }
                // The flag is reset so that the secondary search below is judged on its own. A
                // secondary match overrides the MachineId chosen from primary.
                found = false;

                if (!Algorithms.ValueCheckNotNull(secondaryId))
                {
                    return;
                }
                for (int i = 0; i < ids.Length; i++)
                {
                    if (secondaryId == ids[i])
                    {
                        LoginContext.Current.MachineId = ids[i];
                        Properties.Settings.Default.PendingMachineId = "";
                        found = true;
                        break;
                    }
                }
                if (!found && !Algorithms.ValueCheckNull(Properties.Settings.Default.PendingMachineId))
                {
                    LoginContext.Current.MachineId = Properties.Settings.Default.PendingMachineId + LoginContext.Current.MachineIdSuffix;
                    if (secondaryId == LoginContext.Current.MachineId)
                    {
                        found = true;
                        Properties.Settings.Default.PendingMachineId = "";
                    }
                }
                if (!found)
                {
                    DeviceIds.Report(secondaryId);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ResolveMachineId: " + ex.ToString());
            }
        }

        /// <summary>
        /// Each call adds a step that shrinks as the bar fills: 5.2 below 65, 1.6 from 65 to 84,
        /// 0.2 from 85 to 94, 0.04 from 95 to 99, and nothing at 100. Starting from 0, twelve calls
        /// reach 62.4 (62) and the thirteenth reaches 67.6 (68). After that the 1.6 steps apply.
        /// </summary>
        private void ProgressBarThreadDelegate()
        {
            if (this.hxE6nYMZASG.Value >= 65)
            {
                if (this.hxE6nYMZASG.Value >= 85)
                {
                    if (this.hxE6nYMZASG.Value >= 95)
                    {
                        if (this.hxE6nYMZASG.Value >= 100)
                        {
                            return;
                        }
                        this.tUA6haQCRtv += 0.04;
                    }
                    else
                    {
                        this.tUA6haQCRtv += 0.2;
                    }
                }
                else
                {
                    this.tUA6haQCRtv += 1.6;
                }
            }
            else
            {
                this.tUA6haQCRtv += 5.2;
            }

            // The double keeps fractional progress between calls so the small steps still add up.
            // Past 100 the value is left unassigned, so Value is never set above 100.
            if (this.tUA6haQCRtv > 100.0)
            {
                return;
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour, rather than truncating.
            this.hxE6nYMZASG.Value = Convert.ToInt32(this.tUA6haQCRtv);
        }
    }
}
