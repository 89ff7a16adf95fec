/*
 * Sets up a contact-storage dialog and drives a progress bar while data loads in the background.
 * The constructor resets the shared progress accumulator, reads stored settings, fills the
 * operator list and then calls lYE6JUajrJV. UpdateRecordingList disables the controls and starts
 * the background worker, and each tick handler call runs Progress, which moves the bar forward in
 * ever smaller steps.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace SolteTro.LR.Dialog
{
    public partial class SetContact : System.Windows.Forms.Form
    {
        public SetContact()
        {
            #region Init
            // The fractional accumulator for Progress must start at zero so the bar begins empty.
            jph6HfRRfBw = 0.0;
            Ogx6HveFqrV = true;
            XUq6Hil3Csp = new Hashtable();
            okg6HLbHWHn = (string)BRANEREXData.Tools.Settings.getSetting(PS.SDCommon.Common.RegistryLocation.CurrentContactStoragLocation);

            InitializeComponent();

            MKI6JpbibsQ.Font = Fonts.FontManager.StatusLine;
            // The form takes the label's font after InitializeComponent, so it overrides the
            // designer's font.
            this.Font = MKI6JpbibsQ.Font;

            this.WUg6HspvNY4 = true;
            amk6HQJcTkC.Items.Clear();
            amk6HQJcTkC.Items.Add(System.IO.Path.GetFileNameWithoutExtension(BRANEREXData.Tools.Settings.getSetting(PS.SDCommon.Common.RegistryLocation.PhoneOperator).ToString()).ToString());

            this.DLX6JrLUTph.SetToolTip(this.VjX6J3Ish04, "Press 'Tab' to view the contact storage location list.\r\n\r\nContact entries are stored in '.op' files.\r\nDouble-click on an entry on the list to go to the selected file's folder.");

            lYE6JUajrJV();
            #endregion Init
        }

        #region Window Progression
        private void Progress()
        {
            #region ProgressBar
            Boolean performExit = this.ACU6H9ZZnvV.Value >= 100;

            if (performExit)
                return;

            // The steps shrink as the bar fills. Below 65 each tick adds 5.2, but from 95 it adds
            // only 0.04, so one whole percent takes about 25 ticks.
            if (this.ACU6H9ZZnvV.Value >= 95) { jph6HfRRfBw += 0.04; }
            else if (this.ACU6H9ZZnvV.Value >= 85) { jph6HfRRfBw += 0.2; }
            else if (this.ACU6H9ZZnvV.Value >= 65) { jph6HfRRfBw += 1.6; }
            else { jph6HfRRfBw += 5.2; }

            // The accumulator can pass 100, for example 98 plus 5.2, so this check keeps the bar
            // from being set above 100.
            if (jph6HfRRfBw <= 100d) { this.ACU6H9ZZnvV.Value = Convert.ToInt32(jph6HfRRfBw); }
            #endregion ProgressBar
        }
        #endregion Window Progression

        #region DataLoadingMethods

        private void UpdateRecordingsProgressTimer_Tick(Object sender, EventArgs e)
        {
            Progress();
        }

        private void UpdateRecordingList_Handler(object sender, EventArgs e)
        {
            UpdateRecordingList();
        }

        private void UpdateRecordingList()
        {
            #region Load
            // Returns early while the worker is busy, so a second load never starts over one still
            // running.
            if (this.Kn36H62O4HV.IsBusy)
                return;

            this.BX66HqwZisH = new OperatorsDS1();
            this.ToggleControlState(false);
            // This control is turned back on after ToggleControlState(false) disables the others,
            // so it stays usable during loading.
            this.HFx6JC5pAOX.Enabled = true;
            this.ACU6H9ZZnvV.Value = 0;

            this.lwo6HFBiQPY = "";
            this.Kn36H62O4HV.RunWorkerAsync();
            
            this.ACU6H9ZZnvV.Visible = true;
            this.INT6Jz4748D.Text = "Loading...";
            #endregion Load
        }

        #endregion DataLoadingMethods
    }
}
