/*
 * Declares the state of a Windows Forms dialog. A few data holders (a string-to-string dictionary,
 * two untyped hashtables, a flag and a double) sit alongside references to its controls: tabs,
 * panels, buttons, radio buttons, checked lists, a tree view, a status strip with progress bar, a
 * timer and a background worker.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperator1 : Form
	{
		private Dictionary<string, string> userrepozone;

		private string currentuser;

		/// <summary>
		/// Hashtable is untyped, so values read from it come back as object and must be cast before
		/// use.
		/// </summary>
		private Hashtable oplv;

		private Hashtable isclick;

		private bool that;

		private double iBtnActive;

		private IContainer components;

		private Panel userPanel;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private TabPage tabPage3;

		private Panel panel2;

		private Button button24;

		private Button button32;

		private Button button33;

		private Panel panel1;

		private Button button34;

		/// <summary>
		/// BackgroundWorker runs its work off the UI thread, so that work must not touch these
		/// controls directly.
		/// </summary>
		private BackgroundWorker backgroundWorker1;

		private StatusStrip StS1;

		private ToolStripStatusLabel StL1;

		private ToolStripProgressBar StPB1;

		/// <summary>
		/// This is the Windows Forms timer, whose Tick event runs on the UI thread.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Public, so code outside this dialog can read or replace it directly.
		/// </summary>
		public OperatorsDS1 operatorsDS1;

		private Button button9;

		private Button button26;

		private Button button19;

		private Label label6;

		private Panel panel3;

		private Panel panel6;

		private Label label9;

		private ComboBox cmbGroupUsers;

		private Panel panelStatiscal;

		private Button button7;

		private Button button16;

		private Button button17;

		private CheckedListBox clbOperations;

		private Panel panelZone;

		private RadioButton rbSelfZone;

		private RadioButton rbDownloadTimer;

		private RadioButton rbMinute;

		private RadioButton rbHour;

		private Label label2;

		private Panel panel4;

		private Panel panel5;

		private Panel panel13;

		private Label label1;

		private Button button53;

		private Button button10;

		private TabPage tabPage4;

		private RadioButton rbOperator;

		private RadioButton rbName;

		private TextBox tbStatiscalFilter;

		public CheckedListBox checkedListBox3;

		private Button button12;

		private TextBox tbFilter;

		private RadioButton rbDefault;

		private ImageList imageList3;

		public TreeView tvOList;

		private Button button3;

		private RadioButton rbOperatorRepozone;

		private Label label7;

		private Label label3;

		private TextBox textBox1;

		private Panel panel7;

		private ToolTip ToolTip1;
	}
}
