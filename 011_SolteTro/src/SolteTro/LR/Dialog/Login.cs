using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing;
namespace SolteTro.LR.Dialog
{
	public partial class Login : Form
	{
		private IContainer components;
		private Panel panel1;
		private GroupBox groupBox1;
		private Label label1;
		private TextBox textBox1;
		private Label label2;
		private TextBox textBox2;
		private Label label3;
		private CheckBox checkBox1;
		private CheckBox checkBox2;
		private Button button1;
		private Button button2;
		private Button button3;
		private Timer timer1;
		private BackgroundWorker backgroundWorker1;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripProgressBar toolStripProgressBar1;
		private Button button4;
		private ComboBox comboBox1;
		private BackgroundWorker backgroundWorker2;
		private LinkLabel linkLabel1;
		private TextBox textBox3;
		private Button button5;
		private LinkLabel linkLabel2;
		private LinkLabel linkLabel3;
		private Button button6;

		/// <summary>
		/// Because it is static, the value is shared by every Login instance and outlives the
		/// closed dialog.
		/// </summary>
		public static string strState;

		private string value1;

		private string value2;

		private string value3;

		private string value4;

		private bool flag1;

		private string value5;

		private string value6;

		private string value7;

		private double number1;

		private string value8;

		private string value9;

		private long longValue1;

		private Image image1;

		private Image image2;

		private Image image3;

		public string sms;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Only dispose the container on an explicit Dispose call, not from the finalizer. It
			// stays null when the designer added no components.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// This runs on both paths, so the form's own handle and child controls are released
			// even when components is null.
			base.Dispose(disposing);
		}
	}
}
