/*
 * Declares the window that shows contacts in a grid with toolbars for search, sort, export, upload
 * and settings. It holds a status strip with a progress bar, two tool strips, a grid whose columns
 * are bound through a binding source to a typed dataset, a background worker, a timer, and private
 * fields for find, filter and sort state. Its disposal override releases the component container
 * before the base form cleans up its own handle and child controls.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Web.Services;
using System.Runtime.CompilerServices;
using System.Threading;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for non-control components such as the timer; it is disposed along with the
        /// form, and it may be null when no such component has been added to it.
        /// </summary>
        private IContainer components;

        private StatusStrip statusStrip1;

        private ToolStripStatusLabel LableProgress;

        /// <summary>
        /// Progress bar shown in the status strip next to the progress label.
        /// </summary>
        private ToolStripProgressBar progressBar;

        private ToolStrip toolStrip1;

        private ToolStripButton btnPreview;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton btnExport;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripButton btnSearch;

        private ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// Grid that shows the bound rows; its column fields are declared below.
        /// </summary>
        private DataGridView dataGridView1;

        private ToolStripButton btnRefresh;

        private ToolStrip toolStrip2;

        private ToolStripLabel lblContacts;

        private ToolStripTextBox txtFind;

        private ToolStripSeparator toolStripSeparator4;

        private ToolStripLabel lblFind;

        private ToolStripSeparator toolStripSeparator5;

        private ToolStripTextBox txtAlpha;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripButton btnSetting;

        private ToolStripSeparator toolStripSeparator7;

        /// <summary>
        /// The worker's DoWork handler runs on a thread-pool thread, so that handler must not touch
        /// controls directly; ProgressChanged and RunWorkerCompleted are raised on the UI thread
        /// when the worker is started from it.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Named in full because System.Threading is also imported and has its own Timer type, so a
        /// plain Timer would be ambiguous; this Windows Forms timer raises Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        private ToolStripButton btnPage;

        private ToolStripSeparator toolStripSeparator8;

        private ToolStripButton btnDebug;

        private Panel pnFind;

        private Label lblFindtoEnter;

        private Panel panel1;

        private ToolStripDropDownButton btnSort;

        private ToolStripMenuItem menuSort5;

        /// <summary>
        /// Sits between the grid and the typed dataset, so sorting or filtering through it changes
        /// what the grid shows without altering the dataset tables.
        /// </summary>
        private BindingSource myContactsBindingSource;

        private SolteTro.LR.DS.MyContactsDS myContactsDS;

        private ToolStripButton btnCall;

        private ToolStripSeparator toolStripSeparator9;

        private DataGridViewTextBoxColumn F51;

        private DataGridViewTextBoxColumn F52;

        private DataGridViewTextBoxColumn F53;

        private DataGridViewTextBoxColumn F54;

        private DataGridViewTextBoxColumn F55;

        private DataGridViewTextBoxColumn F56;

        private DataGridViewTextBoxColumn F57;

        private DataGridViewTextBoxColumn F58;

        private DataGridViewTextBoxColumn F59;

        private DataGridViewTextBoxColumn F60;

        private DataGridViewTextBoxColumn F61;

        private DataGridViewTextBoxColumn F62;

        private DataGridViewTextBoxColumn F63;

        private DataGridViewTextBoxColumn F64;

        private DataGridViewTextBoxColumn F65;

        private DataGridViewTextBoxColumn F66;

        private DataGridViewTextBoxColumn F67;

        private DataGridViewTextBoxColumn F68;

        private DataGridViewTextBoxColumn F69;

        private DataGridViewTextBoxColumn F70;

        private DataGridViewTextBoxColumn F71;

        private DataGridViewTextBoxColumn F72;

        private DataGridViewTextBoxColumn F73;

        private DataGridViewTextBoxColumn F74;

        private DataGridViewTextBoxColumn F75;

        private DataGridViewTextBoxColumn F76;

        private DataGridViewTextBoxColumn F77;

        private DataGridViewTextBoxColumn F78;

        private DataGridViewTextBoxColumn F79;

        private DataGridViewTextBoxColumn F80;

        private DataGridViewTextBoxColumn F81;

        private DataGridViewTextBoxColumn F82;

        private ToolStripSeparator toolStripSeparator10;

        private ToolStripButton btnUpload;

        private ToolStripSeparator toolStripSeparator11;

        private ToolStripButton btnCheck;

        private ToolStripSeparator toolStripSeparator12;

        private ToolStripSeparator toolStripSeparator13;

        private ToolStripButton btn365;

        private ToolStripButton btn365Log;

        private ToolStripSeparator toolStripSeparator14;

        private ToolStripButton btnOpen;

        private ToolStripSeparator toolStripSeparator15;

        /// <summary>
        /// These two grid columns are check-box columns, unlike the text-box columns declared
        /// around them.
        /// </summary>
        private DataGridViewCheckBoxColumn F48;

        private DataGridViewCheckBoxColumn F50;

        private DataGridViewTextBoxColumn F1;

        private DataGridViewTextBoxColumn F2;

        private DataGridViewTextBoxColumn F3;

        private DataGridViewTextBoxColumn F4;

        private DataGridViewTextBoxColumn F5;

        private DataGridViewTextBoxColumn F6;

        private DataGridViewTextBoxColumn F7;

        private DataGridViewTextBoxColumn F8;

        private DataGridViewTextBoxColumn F9;

        private DataGridViewTextBoxColumn F10;

        private DataGridViewTextBoxColumn F11;

        private DataGridViewTextBoxColumn F12;

        private DataGridViewTextBoxColumn F13;

        private DataGridViewTextBoxColumn F14;

        private DataGridViewTextBoxColumn F15;

        private DataGridViewTextBoxColumn F16;

        private DataGridViewTextBoxColumn F17;

        private DataGridViewTextBoxColumn F18;

        private DataGridViewTextBoxColumn F19;

        private DataGridViewTextBoxColumn F20;

        private DataGridViewTextBoxColumn F21;

        private DataGridViewTextBoxColumn F22;

        private DataGridViewTextBoxColumn F23;

        private DataGridViewTextBoxColumn F24;

        private DataGridViewTextBoxColumn F25;

        private DataGridViewTextBoxColumn F26;

        private DataGridViewTextBoxColumn F27;

        private DataGridViewTextBoxColumn F28;

        private DataGridViewTextBoxColumn F29;

        private DataGridViewTextBoxColumn F30;

        private DataGridViewTextBoxColumn F31;

        private DataGridViewTextBoxColumn F32;

        /// <summary>
        /// None of these state fields has an initializer, so strings start as null and numbers as
        /// zero until code assigns them.
        /// </summary>
        private string gridSetting;

        private string findText;

        private int secondaryKey1;

        private int secondaryKey2;

        private int tick;

        private int secondaryKey;

        private string filterText;

        private string sortText;

        private double sortSeq;

        /// <summary>
        /// Stops the JIT compiler from inlining this override into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // disposing is true only when Dispose is called explicitly, not from the finalizer,
            // and managed components may be released only then; the null check covers a form that
            // never created a container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so the base Form still releases its window handle and its child
            // controls.
            base.Dispose(disposing);
        }
    }
}
