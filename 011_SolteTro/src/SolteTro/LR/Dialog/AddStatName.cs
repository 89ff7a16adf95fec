/*
 * Lets the user define or edit a named statistic made of a name, an ordered list of checked
 * columns and an operator kind. The constructor fills the kind combo box with ten fixed entries,
 * then adds entries that depend on modules and permissions. The Load handler reads statname,
 * statvalue and radiokind, which the caller sets beforehand, and the owning RecordsColumnFrm's
 * allcols table to preselect the kind and list the columns. Buttons reorder, tick and untick
 * columns. OK validates the input and encodes the checked columns and the kind into one
 * pipe-separated string, then either adds a row to the owner's texts table or passes the values
 * back through the public fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolteTro.LR;


namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// Summary description for AddStatName.
	/// </summary>
	public partial class AddStatName : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.CheckedListBox checkcols;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnup;
        private System.Windows.Forms.Button btndown;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnCancelAll;
        private Button btnOK;
        private Label label3;
        private ComboBox ctl_cboOperatorKind;
        /// <summary>
        /// Empty means a new statistic is being created; otherwise the dialog is in edit mode, and
        /// on OK this holds the trimmed name.
        /// </summary>
        public string statname;
        /// <summary>
        /// Encoded form such as "|a|b||3": Load reads it to pre-check columns, and OK writes it
        /// back in edit mode.
        /// </summary>
        public string statvalue;
        /// <summary>
        /// Holds the operator kind code, not the combo index; Load maps the code to a combo
        /// position and OK maps it back.
        /// </summary>
        public int radiokind =0;

        public AddStatName()
		{
            SetOperatorFrm.operatorkind quanxian;
            bool flag = false;

			InitializeComponent();

            this.Font = AppEnv.UiFont();
            AppEnv.ApplyInputStyle(this.txtName);
            // The first ten entries sit at positions 0 to 9, which Load and OK map to kind codes
            // 0, 1, 2, 6, 10, 11, 4, 3, 5 and 13, so this order must match both mappings.
            this.ctl_cboOperatorKind.Items.Clear();
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind0());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind1());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind2());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind6());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind10());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind11());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind4());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind3());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind5());
            this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind13());
            quanxian = (SetOperatorFrm.operatorkind)((PublicData)PublicData.Instance).quanxianint;
            // Optional entries follow the fixed ten, so their positions depend on which modules
            // are present.
            if (AppEnv.HasModule(AppEnv.Module.StatKind7))
            {
                this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind7());
            }
            // The Kind8 entry needs the StatKind8 module and either an admin user or the k42 bit
            // set in the user's permission value.
            if (!AppEnv.HasModule(AppEnv.Module.StatKind8))
            {
                flag = false;
            }
            else if (((PublicData)PublicData.Instance).IsAdmin)
            {
                flag = true;
            }
            else if ((quanxian & SetOperatorFrm.operatorkind.k42) == 0)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            if (flag == true)
            {
                this.ctl_cboOperatorKind.Items.Add(StatTexts.Kind8());
            }
            if (!AppEnv.HasModule(AppEnv.Module.StatKind14))
            {
                return;
            }
            // The custom entry is located by its text in Load and OK rather than by a fixed index.
            this.ctl_cboOperatorKind.Items.Add(CustomStatTexts.CustomKind());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddStatName));
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.checkcols = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnup = new System.Windows.Forms.Button();
            this.btndown = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnCancelAll = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_cboOperatorKind = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // checkcols
            // 
            this.checkcols.FormattingEnabled = true;
            resources.ApplyResources(this.checkcols, "checkcols");
            this.checkcols.Name = "checkcols";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnup
            // 
            resources.ApplyResources(this.btnup, "btnup");
            this.btnup.Name = "btnup";
            this.btnup.UseVisualStyleBackColor = true;
            this.btnup.Click += new System.EventHandler(this.btnup_Click);
            // 
            // btndown
            // 
            resources.ApplyResources(this.btndown, "btndown");
            this.btndown.Name = "btndown";
            this.btndown.UseVisualStyleBackColor = true;
            this.btndown.Click += new System.EventHandler(this.btndown_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnCancelAll
            // 
            resources.ApplyResources(this.btnCancelAll, "btnCancelAll");
            this.btnCancelAll.Name = "btnCancelAll";
            this.btnCancelAll.UseVisualStyleBackColor = true;
            this.btnCancelAll.Click += new System.EventHandler(this.btnCancelAll_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ctl_cboOperatorKind
            // 
            this.ctl_cboOperatorKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cboOperatorKind.FormattingEnabled = true;
            resources.ApplyResources(this.ctl_cboOperatorKind, "ctl_cboOperatorKind");
            this.ctl_cboOperatorKind.Name = "ctl_cboOperatorKind";
            // 
            // AddStatName
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ctl_cboOperatorKind);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnCancelAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btndown);
            this.Controls.Add(this.btnup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkcols);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddStatName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddStatName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Reverse lookup: returns the key of the first entry whose value equals value, ignoring
		/// case, or an empty string if none matches. If several entries match, the result depends
		/// on Hashtable enumeration order.
		/// </summary>
		private string All(string value, Hashtable ht)
		{
			string sRet = "";
			foreach(System.Collections.DictionaryEntry One in ht)
			{
				if(String.Compare(One.Value.ToString(), value, true) == 0)
				{
					sRet = One.Key.ToString();
					break;
				}
			}
			return sRet;
		}

		private void btnup_Click(object sender, System.EventArgs e)
		{
			// Swaps both the text and the checked state with the row above, then moves the
			// selection so repeated clicks keep moving the same item. Order matters because OK
			// writes checked columns in list order. Nothing happens with no selection (-1) or on
			// the first row.
			int nRow = checkcols.SelectedIndex;
			if(nRow >0)
			{
				object o = checkcols.Items[nRow];
				bool b = checkcols.GetItemChecked(nRow);
				object oo = checkcols.Items[nRow-1];
				bool bb = checkcols.GetItemChecked(nRow-1);
				checkcols.Items[nRow-1] = o;
				checkcols.SetItemChecked(nRow-1,b);
				checkcols.Items[nRow] = oo;
				checkcols.SetItemChecked(nRow,bb);
				checkcols.SelectedIndex = nRow-1;
			}
		}

		private void btndown_Click(object sender, System.EventArgs e)
		{
			int nRow = checkcols.SelectedIndex;
			// The bounds keep the swap inside the list, so nothing happens with no selection or on
			// the last row.
			if(nRow >=0 && nRow < checkcols.Items.Count - 1)
			{
				object o = checkcols.Items[nRow];
				bool b = checkcols.GetItemChecked(nRow);
				object oo = checkcols.Items[nRow+1];
				bool bb = checkcols.GetItemChecked(nRow+1);
				checkcols.Items[nRow+1] = o;
				checkcols.SetItemChecked(nRow+1,b);
				checkcols.Items[nRow] = oo;
				checkcols.SetItemChecked(nRow,bb);
				checkcols.SelectedIndex = nRow+1;
			}
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0;i<checkcols.Items.Count;i++)
			{
				checkcols.SetItemChecked(i,true);
			}
		}

		private void btnCancelAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0;i<checkcols.Items.Count;i++)
			{
				checkcols.SetItemChecked(i,false);
			}
		}

		/// <summary>
		/// Expects the owner to be a RecordsColumnFrm, since its allcols table supplies the column
		/// names.
		/// </summary>
		private void AddStatName_Load(object sender, System.EventArgs e)
		{
			RecordsColumnFrm cols = this.Owner as RecordsColumnFrm;
			this.txtName.Text = statname;
			// Maps the stored kind code to a combo position. Codes 7 and 8 fall back to the first
			// entry when the combo has too few items, code 14 is found by text with 0 as fallback,
			// and any other code leaves nothing selected.
			switch (radiokind)
			{
				case 0:
					this.ctl_cboOperatorKind.SelectedIndex = 0;
					break;
				case 1:
					this.ctl_cboOperatorKind.SelectedIndex = 1;
					break;
				case 2:
					this.ctl_cboOperatorKind.SelectedIndex = 2;
					break;
				case 6:
					this.ctl_cboOperatorKind.SelectedIndex = 3;
					break;
				case 10:
					this.ctl_cboOperatorKind.SelectedIndex = 4;
					break;
				case 11:
					this.ctl_cboOperatorKind.SelectedIndex = 5;
					break;
				case 4:
					this.ctl_cboOperatorKind.SelectedIndex = 6;
					break;
				case 3:
					this.ctl_cboOperatorKind.SelectedIndex = 7;
					break;
				case 5:
					this.ctl_cboOperatorKind.SelectedIndex = 8;
					break;
				case 13:
					this.ctl_cboOperatorKind.SelectedIndex = 9;
					break;
				case 7:
					if (this.ctl_cboOperatorKind.Items.Count <= 10)
						this.ctl_cboOperatorKind.SelectedIndex = 0;
					else
						this.ctl_cboOperatorKind.SelectedIndex = 10;
					break;
				case 8:
					if (this.ctl_cboOperatorKind.Items.Count <= 11)
						this.ctl_cboOperatorKind.SelectedIndex = 0;
					else
						this.ctl_cboOperatorKind.SelectedIndex = 11;
					break;
				case 14:
					int nIndex = this.ctl_cboOperatorKind.Items.IndexOf(CustomStatTexts.CustomKind());
					if (nIndex < 0)
						nIndex = 0;
					this.ctl_cboOperatorKind.SelectedIndex = nIndex;
					break;
			}
			if (!string.IsNullOrEmpty(statvalue))
			{
				// Example: "|a|b||3" splits into "", "a", "b", "", "3". The loop skips the first
				// and last parts and the empty part, so a and b are mapped back to display names
				// and added checked in stored order. Values with no matching column are dropped.
				string[] parts = statvalue.Split('|');
				for (int n = 1; n < parts.Length - 1; n++)
				{
					if (string.IsNullOrEmpty(parts[n]))
						continue;
					string S = All(parts[n], cols.allcols);
					if (!string.IsNullOrEmpty(S))
					{
						checkcols.Items.Add(S, true);
					}
				}
			}
			// The remaining columns are appended unchecked, so each column appears once, with the
			// stored ones first.
			foreach (System.Collections.DictionaryEntry One in cols.allcols)
			{
				if (!checkcols.Items.Contains(One.Key))
				{
					checkcols.Items.Add(One.Key);
				}
			}
		}


        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed and written back before the checks, so the saved name has no
            // surrounding spaces.
            this.txtName.Text = this.txtName.Text.Trim();
            if (String.Compare(this.txtName.Text, "") == 0)
            {
                MessageBox.Show(StatTexts.NameEmpty());
                this.txtName.Focus();
                return;
            }
            // '|' is rejected because it separates the parts of the encoded value.
            if (this.txtName.Text.IndexOf("|") != -1)
            {
                MessageBox.Show(StatTexts.NameHasSeparator());
                this.txtName.Focus();
                return;
            }
            RecordsColumnFrm cols = this.Owner as RecordsColumnFrm;
            // Each checked display name is converted to its allcols value and followed by '|'; for
            // example, values a and b give "|a|b|". A string still equal to "|" means nothing was
            // checked.
            string sValue = "|";
            for (int i = 0; i < checkcols.Items.Count; i++)
            {
                if (checkcols.GetItemChecked(i))
                {
                    sValue = sValue + cols.allcols[checkcols.Items[i]] + "|";
                }
            }
            if (String.Compare(sValue, "|") == 0)
            {
                MessageBox.Show(StatTexts.NoColumnChecked());
                checkcols.Focus();
                return;
            }
            // Reverses the Load mapping from combo index to kind code. No selection or an
            // unmatched index gives 0. The custom entry is recognised by its text only when no
            // earlier index branch matched.
            radiokind = 0;
            if (ctl_cboOperatorKind.SelectedIndex == 1)
            {
                radiokind = 1;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 2)
            {
                radiokind = 2;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 3)
            {
                radiokind = 6;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 4)
            {
                radiokind = 10;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 5)
            {
                radiokind = 11;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 6)
            {
                radiokind = 4;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 7)
            {
                radiokind = 3;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 8)
            {
                radiokind = 5;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 9)
            {
                radiokind = 13;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 10)
            {
                radiokind = 7;
            }
            else if (ctl_cboOperatorKind.SelectedIndex == 11)
            {
                radiokind = 8;
            }
            else if (String.Compare(ctl_cboOperatorKind.Text, CustomStatTexts.CustomKind()) == 0)
            {
                radiokind = 14;
            }
            // Adds one more '|' and the code, so "|a|b|" with kind 3 becomes "|a|b||3", the form
            // Load parses.
            sValue = sValue + "|" + radiokind.ToString();

            // For a new statistic, the name must not already exist in the owner's texts table, and
            // the row is added directly to the owner's dataset. In edit mode only the public
            // fields are updated for the caller, with no duplicate check.
            if (string.IsNullOrEmpty(statname))
            {
                DataRow row = cols.textDS1.texts.FindByname(this.txtName.Text);
                if (row != null)
                {
                    MessageBox.Show(StatTexts.NameExists());
                    this.txtName.Focus();
                    return;
                }
                cols.textDS1.texts.AddtextsRow(this.txtName.Text, sValue);
            }
            else
            {
                statname = (string)this.txtName.Text;
                statvalue = sValue;
            }

            // Setting DialogResult closes the modal dialog with OK; failed checks return earlier
            // and leave it open.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            return;
        }
    }
}
