using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.DrabeNix.Util;
using SolteTro.LR.DS;
namespace SolteTro.LR.feydj
{
	public partial class Frm_MaliciousVisitors : Form
	{
		#region Fields

		private IContainer components;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripProgressBar toolStripProgressBar1;
		private GroupBox groupBox1;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private Label label1;
		private Panel panel1;
		private SplitContainer splitContainer1;
		private GroupBox groupBox2;
		private DataGridView dataGridView1;
		private Button button1;
		private Button button2;
		private Button button3;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private MyWebBrowser webBrowser1;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private TabPage tabPage5;
		private BackgroundWorker backgroundWorker1;
		private BindingSource bindingSource1;
		private System.Windows.Forms.Timer timer1;
		private ds_gongji dsGongji1;
		private DataGridViewTextBoxColumn column1;
		private DataGridViewTextBoxColumn column2;
		private DataGridViewTextBoxColumn column3;
		private DataGridViewTextBoxColumn column4;
		private DataGridViewTextBoxColumn column5;
		private DataGridViewTextBoxColumn column6;
		private DataGridViewTextBoxColumn column7;
		private DataGridViewTextBoxColumn column8;
		private DataGridViewTextBoxColumn column9;
		private HistoryCacheDS historyCacheDS1;
		private Button button4;
		private Label label2;
		public DateTimePicker dateTimePicker2;
		public DateTimePicker dateTimePicker3;
		private Label label3;
		private string selectedValue;
		private Hashtable visitorTable;
		private double progressValue;

		#endregion


		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

	}
}
