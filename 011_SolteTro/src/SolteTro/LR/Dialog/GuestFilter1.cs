/*
 * Loads the chat-list and guest filter settings from application settings into the dialog's
 * controls, and writes them back when OK is pressed. The constructor decodes the stored integers
 * and string collections into check, radio, combo and text states. btnOK_Click validates the
 * minute boxes, encodes the controls back into the same settings and saves them per website id.
 * The CheckedChanged handlers enable or disable groups and fields, and btnOK_Click relies on those
 * Enabled states to decide which minute box to validate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class GuestFilterFrm : Form
    {
        public GuestFilterFrm(): base()
        {
            int i;
            SetOperatorFrm.operatorkind kind;
            System.Collections.Specialized.StringCollection infos, tracks;
            string strtext;

            // This must run first: it creates the controls and wires their CheckedChanged
            // handlers, so the Checked assignments below also run the enabling handlers.
            this.InitializeComponent();
            this.Font = UIStyle.GetDialogFont();
            UIStyle.SetupTextBox(this.txtInfos);
            UIStyle.SetupTextBox(this.txtTracks);

            // The chat filter box is checked when any stored chat setting is active: filter above
            // 0, minute not 0, hide-no-message equal to 1, or show-only-visit equal to 1. With all
            // four at 0 it stays unchecked.
            this.chkChatFilter.Checked = !(Properties.Settings.Default.ChatlistFilter <= 0 && Properties.Settings.Default.ChatlistFilterMinute == 0 && Properties.Settings.Default.ChatlistFilterHideNoMsg != 1) || Properties.Settings.Default.ChatlistFilterShowOnlyVisit == 1;
            this.rdoChatFilter.Checked = Properties.Settings.Default.ChatlistFilter > 0;
            this.chkHideInvite.Checked = Properties.Settings.Default.ChatlistFilterHideInvite > 0;
            this.chkShowOnlyVisit.Checked = Properties.Settings.Default.ChatlistFilterShowOnlyVisit == 1;
            // A stored 2 selects index 0, and any other value (0 or 1) selects index 1;
            // btnOK_Click maps index 0 back to 2 and index 1 to 1.
            this.cmbChatFilter.SelectedIndex = Properties.Settings.Default.ChatlistFilter == 2 ? 0 : 1;

            // The sign of the stored minute picks the radio, and the box shows its magnitude: 30
            // fills the after box with "30", -15 fills the before box with "15", and 0 checks
            // neither.
            this.rdoMinuteAfter.Checked = Properties.Settings.Default.ChatlistFilterMinute > 0;
            if (this.rdoMinuteAfter.Checked)
            {
                this.txtMinuteAfter.Text = AbsValue(Properties.Settings.Default.ChatlistFilterMinute).ToString();
            }

            this.rdoMinuteBefore.Checked = Properties.Settings.Default.ChatlistFilterMinute < 0;
            if (this.rdoMinuteBefore.Checked)
            {
                this.txtMinuteBefore.Text = AbsValue(Properties.Settings.Default.ChatlistFilterMinute).ToString();
            }

            this.chkHideNoMsg.Checked = Properties.Settings.Default.ChatlistFilterHideNoMsg == 1;

            kind = (SetOperatorFrm.operatorkind)PublicData.Instance.quanxianint;
            // The guest filter can be switched only by an admin, or when the permission value has
            // no k35 bit set.
            this.chkGuestFilter.Enabled = PublicData.Instance.IsAdmin || (kind & SetOperatorFrm.operatorkind.k35) == 0;
            this.chkGuestFilter.Checked = Properties.Settings.Default.GuestFilter_kind > 0;

            // For kind 0 or 2, rdoGuestKind2 stays checked from its designer default.
            if (Properties.Settings.Default.GuestFilter_kind > 0)
            {
                this.rdoGuestKind1.Checked = Properties.Settings.Default.GuestFilter_kind == 1;
            }

            infos = (System.Collections.Specialized.StringCollection)Properties.Settings.Default.ChatlistFilter_infos;
            tracks = (System.Collections.Specialized.StringCollection)Properties.Settings.Default.ChatlistFilter_tracks;

            // Element 0 holds the combo index as text and the rest are joined with commas into the
            // text box; {"1","a","b"} gives index 1 and text "a,b". A null collection selects
            // index 0 and leaves the box empty.
            if (infos != null)
            {
                this.cmbInfos.SelectedIndex = CheckData.Check_Int(infos[0]);
                strtext = "";
                for (i = 1; i < infos.Count; i++)
                {
                    strtext = strtext + infos[i] + ",";
                }
                if (strtext.EndsWith(","))
                {
                    strtext = strtext.Remove(strtext.Length - 1);
                }
                this.txtInfos.Text = strtext;
            }
            else
            {
                this.cmbInfos.SelectedIndex = 0;
            }

            if (tracks != null)
            {
                this.cmbTracks.SelectedIndex = CheckData.Check_Int(tracks[0]);
                strtext = "";
                for (i = 1; i < tracks.Count; i++)
                {
                    strtext = strtext + tracks[i] + ",";
                }
                if (strtext.EndsWith(","))
                {
                    strtext = strtext.Remove(strtext.Length - 1);
                }
                this.txtTracks.Text = strtext;
            }
            else
            {
                this.cmbTracks.SelectedIndex = 0;
            }
        }

        private int AbsValue(int value)
        {
            if (value < 0)
                return -value;
            return value;
        }

        /// <summary>
        /// Trims the text and accepts only whole numbers in Int32 range, so "", "1.5" or "abc"
        /// fail.
        /// </summary>
        private bool IsNumber(string text)
        {
            int val;
            return int.TryParse(text.Trim(), out val);
        }

        void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if((e.Modifiers & Keys.Control) <= 0) 
                return;
            
            if (Keys.A != e.KeyCode) 
                return;

            TextBox textBox = sender as TextBox;
            textBox.SelectAll();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            int i;
            string strtext;
            string[] strref;
            System.Collections.Specialized.StringCollection infos = null, tracks = null;

            // The Enabled getter is false when the parent group is disabled, so a minute box is
            // only checked when the chat filter is on and its radio is selected. Junk text in an
            // inactive box does not block OK.
            if (this.txtMinuteAfter.Enabled && !IsNumber(this.txtMinuteAfter.Text))
            {
                MessageBox.Show(Messages.GetNumberErrorText());
                this.txtMinuteAfter.Focus();
                return;
            }

            if (this.txtMinuteBefore.Enabled && !IsNumber(this.txtMinuteBefore.Text))
            {
                MessageBox.Show(Messages.GetNumberErrorText());
                this.txtMinuteBefore.Focus();
                return;
            }

            // When the chat filter is off, all five chat settings are reset to 0.
            if (this.chkChatFilter.Checked)
            {
                if (this.rdoChatFilter.Checked)
                {
                    // Index 0 is stored as 2 and index 1 as 1, the reverse of the constructor's
                    // mapping.
                    Properties.Settings.Default.ChatlistFilter = this.cmbChatFilter.SelectedIndex == 0 ? 2 : 1;
                    Properties.Settings.Default.ChatlistFilterHideInvite = this.chkHideInvite.Checked ? 1 : 0;
                    Properties.Settings.Default.ChatlistFilterShowOnlyVisit = this.chkShowOnlyVisit.Checked ? 1 : 0;
                }
                else
                {
                    Properties.Settings.Default.ChatlistFilter = 0;
                    Properties.Settings.Default.ChatlistFilterHideInvite = 0;
                    Properties.Settings.Default.ChatlistFilterShowOnlyVisit = 0;
                }

                if (this.rdoMinuteAfter.Checked)
                {
                    // The after minutes are stored as a positive value and the before minutes are
                    // negated, so "15" in the before box is stored as -15. The constructor reads
                    // the sign back to pick the radio.
                    Properties.Settings.Default.ChatlistFilterMinute = CheckData.Check_Int(this.txtMinuteAfter.Text.Trim());
                }
                else if (this.rdoMinuteBefore.Checked)
                {
                    Properties.Settings.Default.ChatlistFilterMinute = -CheckData.Check_Int(this.txtMinuteBefore.Text.Trim());
                }
                else
                {
                    Properties.Settings.Default.ChatlistFilterMinute = 0;
                }

                Properties.Settings.Default.ChatlistFilterHideNoMsg = this.chkHideNoMsg.Checked ? 1 : 0;
            }
            else
            {
                Properties.Settings.Default.ChatlistFilter = 0;
                Properties.Settings.Default.ChatlistFilterMinute = 0;
                Properties.Settings.Default.ChatlistFilterHideNoMsg = 0;
                Properties.Settings.Default.ChatlistFilterHideInvite = 0;
                Properties.Settings.Default.ChatlistFilterShowOnlyVisit = 0;
            }

            // Each "(" becomes a comma and ",....)" becomes a comma before the split, and empty
            // pieces are skipped. "a,b(c,....)" becomes "a,b,c," and yields a, b, c. The
            // collection is created on the first non-empty piece with the combo index in front, so
            // a box with no values stores null and the index is lost.
            strtext = this.txtInfos.Text.Trim().Replace("(", ",").Replace(",....)", ",");
            if (strtext != null)
            {
                strref = strtext.Split(',');
                for (i = 0; i < strref.Length; i++)
                {
                    string strvalue = strref[i];

                    if (string.IsNullOrEmpty(strvalue))
                        continue;

                    if (infos == null)
                    {
                        infos = new System.Collections.Specialized.StringCollection();
                        infos.Add(this.cmbInfos.SelectedIndex.ToString());
                    }
                    infos.Add(strvalue);
                }
            }

            // Tracks are parsed the same way as infos, with cmbTracks' index as element 0.
            strtext = this.txtTracks.Text.Trim().Replace("(", ",").Replace(",....)", ",");
            if (strtext != null)
            {
                strref = strtext.Split(',');
                for (i = 0; i < strref.Length; i++)
                {
                    string strvalue = strref[i];

                    if (string.IsNullOrEmpty(strvalue))
                        continue;

                    if (tracks == null)
                    {
                        tracks = new System.Collections.Specialized.StringCollection();
                        tracks.Add(this.cmbTracks.SelectedIndex.ToString());
                    }
                    tracks.Add(strvalue);
                }
            }

            Properties.Settings.Default.ChatlistFilter_infos = infos;
            Properties.Settings.Default.ChatlistFilter_tracks = tracks;

            // The guest kind is 0 when unchecked, and otherwise 1 or 2 from the radios. It is
            // forced back to 0 when neither list has a value, so a filter with nothing to match is
            // saved as off.
            if (!this.chkGuestFilter.Checked)
            {
                Properties.Settings.Default.GuestFilter_kind = 0;
            }
            else
            {
                Properties.Settings.Default.GuestFilter_kind = this.rdoGuestKind1.Checked ? 1 : 2;
                if (infos == null && tracks == null)
                {
                    Properties.Settings.Default.GuestFilter_kind = 0;
                }
            }

            // The settings are saved under the current website id before OK is set as the dialog
            // result.
            PublicData.SaveSiteidUserSets(Properties.Settings.Default.websiteid);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disabling the group also disables every control inside it.
        /// </summary>
        void chkGuestFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.grpGuest.Enabled = this.chkGuestFilter.Checked;
        }

        void chkChatFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.grpChat.Enabled = this.chkChatFilter.Checked;
        }

        /// <summary>
        /// Shared by the three chat radios. Only the filter radio activates the combo and its two
        /// check boxes, and each minute box follows its own radio.
        /// </summary>
        void rdoChat_CheckedChanged(object sender, EventArgs e)
        {
            bool _val = this.rdoChatFilter.Checked;
            this.cmbChatFilter.Enabled = this.chkHideInvite.Enabled = this.chkShowOnlyVisit.Enabled = _val;

            this.txtMinuteAfter.Enabled = this.rdoMinuteAfter.Checked;
            this.txtMinuteBefore.Enabled = this.rdoMinuteBefore.Checked;
        }

        void GuestFilter1_Load(object sender, EventArgs e)
        {
        }
    }
}
