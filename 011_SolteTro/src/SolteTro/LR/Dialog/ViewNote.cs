/*
 * Declares the fields of a Windows Forms form, referencing date pickers, a data grid, a
 * MyWebBrowser, status and progress widgets, background workers, a timer and a binding source over
 * a NotesDS dataset. Its only behavior is Dispose, which releases the component container and then
 * defers to the Form base class.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SolteTro.Controls;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds non-control components; this is the only field Dispose releases directly, and it
		/// may be null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Label            labelFrom;
		private DateTimePicker   dateFrom;
		private Label labelTo;
		private DateTimePicker dateTo;
		private System.ComponentModel.BackgroundWorker loadWorker;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private ToolStripProgressBar progressBar;
		private SplitContainer splitContainer;
		private BindingSource notesBindingSource;
		private Panel topPanel;
		private Button refreshButton;
		private Panel buttonPanel;
		private Button button1;
		private Button button2;
		private Button button3;
		private Button button4;
		private Button button5;
		private Button button6;
		private NotesDS notesDS;
		private Timer refreshTimer;
		private Button button7;
		private Button button8;
		private DataGridView notesGrid;
		private NoteContextMenuStrip gridContextMenu;
		private ToolStripSeparator menuSeparator1;
		private ToolStripMenuItem   menuItem1;
		private MyWebBrowser noteBrowser;
		private NoteContextMenuStrip browserContextMenu;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private ToolStripSeparator menuSeparator2;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
		private ToolStripMenuItem menuItem7;
		private ToolStripMenuItem menuItem8;
		private Label labelInfo;
        private Button button9;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewLinkColumn linkColumn;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private DataGridViewTextBoxColumn column11;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private string currentText;
        private bool flag1;
        private bool flag2;

        /// <summary>
        /// Declared public, unlike the other fields, so code outside the form can read or replace
        /// this table.
        /// </summary>
        public System.Data.DataTable notekindtb;
        private BackgroundWorker auxWorker;
        private double progressValue;
        private string text1;
        private string text2;
        private string text3;
        private string text4;
        private string text5;
        private string text6;

        /// <summary>
        /// disposing is true when called through Dispose() and false from a finalizer; components
        /// are released only when it is true, because during finalization they may already have
        /// been collected.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            // The null check covers a container that was never assigned.
            if (disposing && (components != null))
			{
                components.Dispose();
			}
            // Runs on both paths, after the components are released, so the Form base class frees
            // its handle and child controls last.
            base.Dispose(disposing);
		}

	}
}
