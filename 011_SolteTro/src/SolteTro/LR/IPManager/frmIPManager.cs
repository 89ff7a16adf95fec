/*
 * Lists custom IP records by city in a grid and runs each load or export job on a background
 * worker so the form stays responsive. The constructor fills the city drop-down and preselects the
 * hotel's own city. Load starts the first search. Each job follows the same order: set the act
 * field to name the job, call BeginWork to lock the controls, then call RunWorkerAsync. EndWork
 * unlocks the controls and recomputes the edit rights from the license and the operator's
 * permission values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR.DS;
using SolteTro.LR.PMS.WSHMS;
using SolteTro.LR.Reserve.WS;
using SolteTro.LR.PMS;
using SolteTro.LR.ParametersSetting;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.IPManager
{
    public partial class frmIPManager : System.Windows.Forms.Form
    {
        public bool Cancel = false;
        /// <summary>
        /// Names the job for the next background run. It is set to "search" on load and to
        /// "getemails" for the storage export, always before RunWorkerAsync is called.
        /// </summary>
        public string act = string.Empty;
        private string searchKey = string.Empty;
        private string storagePath = string.Empty;
        private string cityCode = string.Empty;
        private string lastQuery = string.Empty;
        /// <summary>
        /// Recomputed in EndWork, which enables or disables every edit button and menu item from
        /// this one value.
        /// </summary>
        private bool canEdit = false;
        private double scrollRatio = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton actionsDropDown;
        private System.Windows.Forms.ToolStripMenuItem optionMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionMenuItem2;
        private System.Windows.Forms.ToolStripButton actionButton1;
        private System.Windows.Forms.ToolStripButton actionButton2;
        private System.Windows.Forms.ToolStripButton actionButton3;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.DataGridView dataGridView;
        private SolteTro.LR.Reserve.MyToolStrip waitStrip;
        private SolteTro.LR.DS.DSCustomIP dsCustomIP;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Timer progressTimer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SolteTro.LR.ParametersSetting.CityRelocation cityRelocation;
        private System.Windows.Forms.ToolStripLabel cityLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripComboBox cityComboBox;
        private System.Windows.Forms.ToolStripLabel searchLabel;
        private System.Windows.Forms.ToolStripTextBox searchTextBox;
        private System.Windows.Forms.ToolStripButton searchButton;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;

        /// <summary>
        /// Sets the form font, hides the wait strip, and lists every city row's display value in
        /// the drop-down, in table order.
        /// </summary>
        public frmIPManager()
        {

            tCfESC64BbD();

            this.Font = this.statusStrip.Font = R_function.FormFont;
            
            waitStrip.Hide(100);

            foreach (DataRow dr in R_function.tblAllKindCty.Rows)
            {
                cityComboBox.Items.Add(dr["flddata"]);
            }


            // The combo items were added in the same row order, so i is the row index and also the
            // combo index. For example, with three rows and the hotel code in the second row, i
            // stops at 1 and item 1 is selected. With no match, the loop leaves i at 3, which is
            // not below 3, so nothing is selected and cityCode keeps its initial value.
            int i = 0;
            foreach (DataRow dr in R_function.tblAllKindCty.Rows)
            {
                if (dr["citycode"].ToString() == setLocationBasic.hotelcode)
                {
                    cityCode = (string)setLocationBasic.hotelcode;
                    break;
                }
                i++;
            }
            if (i < cityComboBox.Items.Count)
                cityComboBox.SelectedIndex = i;
        }

        private void frmIPManager_Load(object sender, EventArgs e)
        {
            statusLabel.Text = SolteTro.LR.MultipleLanguages.Strings.RoomManager_gettingsetting;

            // The link is shown only when the AMS24H license feature is off.
            linkLabel.Visible = !Condition.LicenseState(LicenseStates.FUNC_AMS24H);

            searchTextBox.ToolTipText = SolteTro.LR.MultipleLanguages.Strings.IPManager_SearchTip;
            searchTextBox.Text = SolteTro.LR.MultipleLanguages.Strings.IPManager_SearchHint;
            cityRelocation.CityChanged += new EventHandler(cityRelocation_CityChanged);
            // The first search starts before the user touches anything, so the controls are locked
            // by BeginWork before the worker is started.
            act = "search";
            waitStrip.Show(1);
            BeginWork();
            backgroundWorker.RunWorkerAsync();
        }

        private void cityRelocation_CityChanged(object sender, EventArgs e)
        {
            // A city change in the relocation panel unlocks the form through the same path as a
            // finished job.
            EndWork();
        }

        /// <summary>
        /// Disables searching, city selection, the tab control and every edit action, so no second
        /// job can be requested while one runs. It also resets the progress bar to zero and starts
        /// the progress timer.
        /// </summary>
        private void BeginWork()
        {
            tabControl.Enabled = false;
           
            progressTimer.Start();
            progressBar.Visible = true;
            progressBar.Value = 0;

            searchTextBox.Enabled = false;
            cityComboBox.Enabled = false;
            searchButton.Enabled = false;

            optionMenuItem1.Enabled =
            optionMenuItem2.Enabled =
            actionButton1.Enabled =
            actionButton2.Enabled =
            actionButton3.Enabled =
            actionsDropDown.Enabled = false;

            this.UseWaitCursor = true;
        }

        /// <summary>
        /// Only the edit buttons and menu items depend on canEdit. Search, city selection, tabs and
        /// the action drop-down are always re-enabled.
        /// </summary>
        private void EndWork()
        {
            progressTimer.Stop();

            cityComboBox.Enabled = true;
            searchTextBox.Enabled = true;
            searchButton.Enabled = true;
            tabControl.Enabled = true;

            // The relocation panel accepts data only when the IP manager license feature is on and
            // the operator's k2 value is positive or k56 is nonzero.
            cityRelocation.DataIsAllRight = Condition.LicenseState(LicenseStates.FUNC_IPMANAGER) && (Convert.ToInt64(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) > 0 || Convert.ToInt64(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k56) != 0);
            actionsDropDown.Enabled = true;

            PwtES5b17g7();

            // When AMS24H is licensed, editing needs the same operator rights as above. Without
            // that license, anyone can edit. For example, with AMS24H on, k2 = 0 and k56 = 0,
            // canEdit is false.
            canEdit = !Condition.LicenseState(LicenseStates.FUNC_AMS24H) || (Condition.LicenseState(LicenseStates.FUNC_AMS24H) && (Convert.ToInt64(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) > 0 || Convert.ToInt64(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k56) != 0));

            actionButton3.Enabled = canEdit;
            actionButton1.Enabled = canEdit;
            actionButton2.Enabled = canEdit;
            optionMenuItem2.Enabled = canEdit;
            optionMenuItem1.Enabled = canEdit;

            this.statusLabel.Text = SolteTro.LR.MultipleLanguages.Strings.readytoshow;
            progressBar.Visible = false;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Combines the selected city with the search text. Each of the five localized city names
        /// overwrites cityCode with a fixed literal, and any other name keeps the current cityCode.
        /// </summary>
        private string BuildFilter()
        {
            string city = cityComboBox.Text;
            if (string.Compare(city, SolteTro.LR.MultipleLanguages.Strings.IPManager_City1) == 0)
                cityCode = "";
            else if (string.Compare(city, SolteTro.LR.MultipleLanguages.Strings.IPManager_City2) == 0)
                cityCode = "";
            else if (string.Compare(city, SolteTro.LR.MultipleLanguages.Strings.IPManager_City3) == 0)
                cityCode = "";
            else if (string.Compare(city, SolteTro.LR.MultipleLanguages.Strings.IPManager_City4) == 0)
                cityCode = "";
            else if (string.Compare(city, SolteTro.LR.MultipleLanguages.Strings.IPManager_City5) == 0)
                cityCode = "";

            string filter = string.Empty;
            filter = "" + cityCode + "";

            string text = searchTextBox.Text.Trim();
            // A blank box, or one still showing the hint text placed there on load, means no text
            // search, so only the city part is returned.
            if (string.IsNullOrEmpty(text) || string.Compare(text, SolteTro.LR.MultipleLanguages.Strings.IPManager_SearchHint) == 0)
                return filter;

            // The trimmed search text is inserted four times between fixed literals after the city
            // part, so the same word is checked in four places.
            return string.Concat(new string[] { filter, "", text, "", text, "", text, "", text, "" });
        }

        private void StoreEmails()
        {
            // RunWorkerAsync throws InvalidOperationException if the worker is already running, so
            // a request made during a job is ignored.
            bool busy = backgroundWorker.IsBusy;

            if (busy == true)
            {
                return;
            }

            act = "getemails";
            statusLabel.Text = SolteTro.LR.MultipleLanguages.Strings.Storage;
            BeginWork();
            waitStrip.Show(1);
            storagePath = "../Temp/IPstorageemail";

            // The argument is passed by position: the wait strip's size, then its location, the
            // search key and the output path. The order of the four slots must stay as it is.
            object[] arrayObject = new object[4];
            arrayObject[0] = waitStrip.Size;
            arrayObject[1] = waitStrip.Location;
            arrayObject[2] = searchKey;
            arrayObject[3] = storagePath;
            backgroundWorker.RunWorkerAsync(arrayObject);
        }
    }
}
