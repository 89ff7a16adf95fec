/*
 * Event handlers for a form that edits recipient lists, an attachment list, a progress bar and an
 * HTML body. The two recipient lists are mirrored into the StringCollection settings
 * EmailToHistory and EmailCcHistory: each update clears the collection, or creates it when null,
 * and refills it from the list's items in display order. Attachments are kept as a list of file
 * paths without duplicates. A timer drives a progress value that slows as it nears 100. Two
 * buttons swap between htmlEdit21 and bXq6XeHPNaL, copying the markup across on each switch.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Collections.Specialized;
    using System.Windows.Forms;

    public partial class frmSendEmail : Form
    {
        /// <summary>
        /// Drops the entry matching the current text, then selects the first remaining item so the
        /// text is never a removed entry, and rebuilds EmailToHistory from what is left.
        /// </summary>
        private void lnkRemoveTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.dbQ6XErx3Gq.Items.Contains(this.dbQ6XErx3Gq.Text))
            {
                this.dbQ6XErx3Gq.Items.Remove(this.dbQ6XErx3Gq.Text);
            }
            if (this.dbQ6XErx3Gq.Items.Count > 0)
            {
                this.dbQ6XErx3Gq.SelectedIndex = 0;
            }
            else
            {
                this.dbQ6XErx3Gq.Text = "";
            }

            if (Properties.Settings.Default.EmailToHistory != null)
            {
                Properties.Settings.Default.EmailToHistory.Clear();
            }
            else
            {
                Properties.Settings.Default.EmailToHistory = new StringCollection();
            }
            // After SelectedIndex = 0 the text equals the first item, so this insert only adds
            // text that is not already listed.
            if (!this.dbQ6XErx3Gq.Items.Contains(this.dbQ6XErx3Gq.Text))
            {
                this.dbQ6XErx3Gq.Items.Insert(0, this.dbQ6XErx3Gq.Text);
            }
            if (this.dbQ6XErx3Gq.Items.Count == 0)
            {
                return;
            }
            foreach (string text in this.dbQ6XErx3Gq.Items)
            {
                Properties.Settings.Default.EmailToHistory.Add(text);
            }
        }

        /// <summary>
        /// Each chosen path that is not yet listed is inserted at index 0, so with A then B
        /// selected the list reads B, A; the first item is selected even when the dialog is
        /// cancelled.
        /// </summary>
        private void lnkAddAttachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.nDQ6XYcnu6a.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = this.nDQ6XYcnu6a.FileNames;
                for (int i = 0; i < fileNames.Length; i++)
                {
                    string str = fileNames[i];
                    if (!this.i606XPHK2a9.Items.Contains(str))
                    {
                        this.i606XPHK2a9.Items.Insert(0, str);
                    }
                }
            }
            if (this.i606XPHK2a9.Items.Count > 0)
            {
                this.i606XPHK2a9.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Removes the entry matching the current text and selects the first remaining item, if
        /// any.
        /// </summary>
        private void lnkRemoveAttachment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.i606XPHK2a9.Items.Contains(this.i606XPHK2a9.Text))
            {
                this.i606XPHK2a9.Items.Remove(this.i606XPHK2a9.Text);
            }
            if (this.i606XPHK2a9.Items.Count > 0)
            {
                this.i606XPHK2a9.SelectedIndex = 0;
            }
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            this.AdvanceProgress();
        }

        /// <summary>
        /// iFq6epsZP1h is the fractional accumulator behind the bar's integer Value, and the step
        /// size shrinks in bands by the current Value. From 0, thirteen ticks of 5.2 give 67.6,
        /// shown as 68, so later ticks add only 1.6; at a Value of 100 nothing changes.
        /// </summary>
        private void AdvanceProgress()
        {
            if (this.QWm6X8ipk1c.Value < 65)
            {
                this.iFq6epsZP1h += 5.2;
            }
            else if (this.QWm6X8ipk1c.Value < 85)
            {
                this.iFq6epsZP1h += 1.6;
            }
            else if (this.QWm6X8ipk1c.Value < 95)
            {
                this.iFq6epsZP1h += 0.2;
            }
            else if (this.QWm6X8ipk1c.Value < 100)
            {
                this.iFq6epsZP1h += 0.04;
            }
            else
            {
                return;
            }

            // The accumulator is assigned only while it is at most 100, which keeps Value from
            // being set above 100.
            if (this.iFq6epsZP1h <= 100d)
            {
                this.QWm6X8ipk1c.Value = Convert.ToInt32(this.iFq6epsZP1h);
            }
        }

        /// <summary>
        /// Shows the markup in bXq6XeHPNaL for direct editing; the BodyHtml assignment replaces the
        /// BodyText one just before it.
        /// </summary>
        private void btnSource_Click(object sender, EventArgs e)
        {
            this.htmlEdit21.Visible = false;
            this.bXq6XeHPNaL.Visible = true;
            this.bXq6XeHPNaL.Text = this.htmlEdit21.BodyText;
            this.bXq6XeHPNaL.Text = this.htmlEdit21.BodyHtml;
            this.bXq6XeHPNaL.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Writes the edited markup back into BodyHtml before the HTML editor is shown again.
        /// </summary>
        private void btnDesign_Click(object sender, EventArgs e)
        {
            this.htmlEdit21.Visible = true;
            this.bXq6XeHPNaL.Visible = false;
            if (this.bXq6XeHPNaL.Text != null)
            {
                this.htmlEdit21.BodyHtml = this.bXq6XeHPNaL.Text.ToString();
            }
            this.htmlEdit21.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// tXf6ef3gJBA is released together with the form.
        /// </summary>
        private void frmSendEmail_Disposed(object sender, EventArgs e)
        {
            tXf6ef3gJBA.Dispose();
        }

        private void lnkSpare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Same steps as the To handler, applied to XI16XH3Mxn0 and EmailCcHistory.
        /// </summary>
        private void lnkRemoveCc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.XI16XH3Mxn0.Items.Contains(this.XI16XH3Mxn0.Text))
            {
                this.XI16XH3Mxn0.Items.Remove(this.XI16XH3Mxn0.Text);
            }
            if (this.XI16XH3Mxn0.Items.Count > 0)
            {
                this.XI16XH3Mxn0.SelectedIndex = 0;
            }
            else
            {
                this.XI16XH3Mxn0.Text = "";
            }

            if (Properties.Settings.Default.EmailCcHistory != null)
            {
                Properties.Settings.Default.EmailCcHistory.Clear();
            }
            else
            {
                Properties.Settings.Default.EmailCcHistory = new StringCollection();
            }
            if (!this.XI16XH3Mxn0.Items.Contains(this.XI16XH3Mxn0.Text))
            {
                this.XI16XH3Mxn0.Items.Insert(0, this.XI16XH3Mxn0.Text);
            }
            if (this.XI16XH3Mxn0.Items.Count == 0)
            {
                return;
            }
            foreach (string text in this.XI16XH3Mxn0.Items)
            {
                Properties.Settings.Default.EmailCcHistory.Add(text);
            }
        }

        /// <summary>
        /// When focus leaves, typed text that is new goes to the top of the list, and
        /// EmailToHistory is rebuilt in list order. Only the in-memory setting changes; nothing
        /// here calls Save.
        /// </summary>
        private void cmbTo_Leave(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.EmailToHistory != null)
            {
                Properties.Settings.Default.EmailToHistory.Clear();
            }
            else
            {
                Properties.Settings.Default.EmailToHistory = new StringCollection();
            }
            if (!this.dbQ6XErx3Gq.Items.Contains(this.dbQ6XErx3Gq.Text))
            {
                this.dbQ6XErx3Gq.Items.Insert(0, this.dbQ6XErx3Gq.Text);
            }
            if (this.dbQ6XErx3Gq.Items.Count == 0)
            {
                return;
            }
            foreach (string text in this.dbQ6XErx3Gq.Items)
            {
                Properties.Settings.Default.EmailToHistory.Add(text);
            }
        }
    }
}
