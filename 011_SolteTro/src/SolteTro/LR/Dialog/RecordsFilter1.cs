/*
 * Shows a fixed dialog where the user picks or types a source address and enters keywords for
 * filtering records. The constructor builds the controls, then fills the address list from the
 * given filters. The recordsSearch property moves the two values between the controls and a
 * RecordsSearch object. The OK and Cancel buttons close the dialog with their DialogResult, also
 * bound to Enter and Escape.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// A class for setting filter parameters (keywords and source address)
	/// </summary>
	public partial class RecordsFilterFrm_Ext : Form
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private IContainer components = null;

		public ComboBox comboBox_ip;
		private Label label_from;
		public TextBox textBox_words;

		private Label label_keywords;
		private Button button_cancel;
		private Button button_ok;
		private Label label_logic;

		/// <summary>
		/// A constructor for the RecordsFilter1 class
		/// </summary>
		/// <param name="filters">filtering parameters</param>
		public RecordsFilterFrm_Ext(RecordsFilters filters)
		{
			// Must run first: it creates the controls that the following lines use.
			InitializeComponent();

			Font = GUI.DefaultFont;

			GUI.Decorate(comboBox_ip);
			GUI.Decorate(textBox_words);

			// Only fills the drop-down list, whose items also feed the suggestions; any other
			// address can still be typed.
			comboBox_ip.Items.AddRange(filters.ipfrom.ToArray());
		}

		#region Processing w/filters

		/// <summary>
		/// Get or sets filtering parameters
		/// </summary>
		public RecordsSearch recordsSearch
		{
			get
			{
				// Each read builds a new object from the current text, so editing the returned
				// object does not change the form.
				RecordsSearch search = new RecordsSearch();

				search.ipfrom = (string)comboBox_ip.Text;
				search.words = (string)textBox_words.Text;

				return search;
			}
			// Only ipfrom and words are copied into the controls.
			set
			{
				comboBox_ip.Text = value.ipfrom;
				textBox_words.Text = value.words;
			}
		}

		#endregion Processing w/filters

		/// <summary>
		/// Forcibly called by .NET Framework and performs the necessary actions
		/// when the form is being closed. Invokes  an object's  <c>Dispose()</c> method
		/// when the object is not needed anymore
		/// </summary>
		/// <param name="disposing">must have 'true' value if user explicitly disposes
		/// the form instance in code</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			// Runs whether or not disposing is true.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Body of the RecordsFilter1 constructor, never use
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsFilterFrm_Ext));
			this.comboBox_ip = new System.Windows.Forms.ComboBox();
			this.label_from = new System.Windows.Forms.Label();
			this.textBox_words = new System.Windows.Forms.TextBox();
			this.label_keywords = new System.Windows.Forms.Label();
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.label_logic = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// comboBox_ip
			// 
			this.comboBox_ip.AccessibleDescription = null;
			this.comboBox_ip.AccessibleName = null;
			resources.ApplyResources(this.comboBox_ip, "comboBox_ip");
			this.comboBox_ip.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.comboBox_ip.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBox_ip.BackgroundImage = null;
			this.comboBox_ip.Font = null;
			this.comboBox_ip.FormattingEnabled = true;
			this.comboBox_ip.Name = "comboBox_ip";
			// 
			// label_from
			// 
			this.label_from.AccessibleDescription = null;
			this.label_from.AccessibleName = null;
			resources.ApplyResources(this.label_from, "label_from");
			this.label_from.Font = null;
			this.label_from.Name = "label_from";
			// 
			// textBox_words
			// 
			this.textBox_words.AccessibleDescription = null;
			this.textBox_words.AccessibleName = null;
			resources.ApplyResources(this.textBox_words, "textBox_words");
			this.textBox_words.BackgroundImage = null;
			this.textBox_words.Font = null;
			this.textBox_words.Name = "textBox_words";
			// 
			// label_keywords
			// 
			this.label_keywords.AccessibleDescription = null;
			this.label_keywords.AccessibleName = null;
			resources.ApplyResources(this.label_keywords, "label_keywords");
			this.label_keywords.Font = null;
			this.label_keywords.Name = "label_keywords";
			// 
			// button_cancel
			// 
			this.button_cancel.AccessibleDescription = null;
			this.button_cancel.AccessibleName = null;
			resources.ApplyResources(this.button_cancel, "button_cancel");
			this.button_cancel.BackgroundImage = null;
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Font = null;
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// button_ok
			// 
			this.button_ok.AccessibleDescription = null;
			this.button_ok.AccessibleName = null;
			resources.ApplyResources(this.button_ok, "button_ok");
			this.button_ok.BackgroundImage = null;
			this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_ok.Font = null;
			this.button_ok.Name = "button_ok";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// label_logic
			// 
			this.label_logic.AccessibleDescription = null;
			this.label_logic.AccessibleName = null;
			resources.ApplyResources(this.label_logic, "label_logic");
			this.label_logic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label_logic.Font = null;
			this.label_logic.Name = "label_logic";
			// 
			// RecordsFilter1
			// 
			this.AcceptButton = this.button_ok;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.button_cancel;
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.label_logic);
			this.Controls.Add(this.textBox_words);
			this.Controls.Add(this.label_keywords);
			this.Controls.Add(this.comboBox_ip);
			this.Controls.Add(this.label_from);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Name = "RecordsFilter1";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
        }


        #endregion
    }
}
