/*
 * Declares part of a Windows Forms window that holds a status bar with a progress bar, a split
 * view pairing a data grid with tabbed pages (one of which hosts a browser control), toolbars,
 * nine text grid columns, a background worker, a timer, a binding source and two typed datasets.
 * Three private fields keep the form's own state: a selected key, a hashtable and a zoom factor.
 * The only behaviour shown is disposal, which releases the component container before handing off
 * to the base form.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Web.Services;
using System.Management;
using System.Data.SQLite;
using System.ComponentModel;
using System.Collections;
using System.Web;

namespace SolteTro.LR.feydj
{
    public partial class frmMaliciousVisitors : Form
    {
        /// <summary>
        /// Container whose contents are released together in Dispose; it may stay null, so Dispose
        /// checks it first.
        /// </summary>
        private IContainer components;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripProgressBar progressBar;
        private Panel panelMain;
        private SplitContainer splitContainer;
        private DataGridView dgvVisitors;
        private TabControl tabControl;
        private TabPage tabPageBrowser;
        private MyWebBrowser webBrowser;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private BackgroundWorker backgroundWorker;
        private BindingSource bindingSource;
        private Timer timer;
        private ds_gongji dsGongji;
        private SolteTro.LR.DS.HistoryCacheDS historyCacheDS;
        private ToolStrip toolStripTop;
        private ToolStripButton toolStripButton1;
        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButton7;
        private ToolStripComboBox toolStripComboBox;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;

        private string selectedKey;
        /// <summary>
        /// Created with the form, so it is never null at construction; keys and values are untyped
        /// objects.
        /// </summary>
        private Hashtable visitorTable = new Hashtable();
        /// <summary>
        /// Starts at 1.0 each time the form is constructed.
        /// </summary>
        private double zoomFactor = 1.0;
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal (disposing true), since
            // during finalization they may already have been collected.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the base form always releases its own resources.
            base.Dispose(disposing);
        }
        #endregion
    }
}
