/*
 * Declares the controls and private state fields of a Windows Forms dialog, and on disposal
 * releases the component container before passing control to the base Form's own cleanup.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;
using System.Drawing.Printing;
using SolteTro.LR.Rpt;
using SolteTro.LR.UI;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Media;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SolteTro.LR.Dialog
{
    public partial class SetDistribute : Form
    {
        /// <summary>
        /// Container released as one unit in Dispose; it may be null, and Dispose checks for that
        /// before using it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton optJournal;
        private RadioButton optMessages;
        private Label label1;
        private Label label2;
        private TextBox txtMessage;
        private Label label3;
        private TextBox txtJournal;
        private ListBox lstTarget;
        private Button btnMessage;
        private Button btnNumber;
        private Button btnEmail;
        private Button btnGroup;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripProgressBar tlsPBarStatus;
        /// <summary>
        /// Fully qualified so the name cannot clash with a Timer type from another imported
        /// namespace, such as System.Web.UI.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckUnsentMessages;
        private BackgroundWorker bgWorkerUnsentMessages;
        private Button btnCancel;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Panel panel1;
        private Panel SelectTarget;
        private Panel panel2;
        private Label label6;
        private TextBox txtIKIName;
        private Label label7;
        private Label label8;
        private TextBox txtPU;
        private Label label9;
        private TabPage tabPage4;
        private Label lblKode;
        private Label label45;
        private TextBox txtKode;
        private Button btnImportContack;
        private Button btnSelectAllContact;
        private CheckedListBox lstEmailAdress;
        private Label lblAddGroup;
        private Button btnAddContactByQuery;
        private CheckBox chkNasabah;
        private CheckBox chkPegawai;
        private CheckBox chkInsider;
        private CheckBox chkBlacklist;
        private CheckBox chkCaller;
        private Label label47;
        private Label label42;
        private OperatorsDS1 operatorsDS11;
        private CheckBox chkInternal;
        private TabPage tabPage5;
        private Label label19;
        private Label label20;
        private TextBox txtBank;
        private Label label23;
        private Label label22;
        private TextBox txtPengirim;
        private ToolTip toolTip1;
        private CheckBox checkBox1;
        private CheckBox checkBox5;
        private CheckBox checkBox4;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private string Path_DistribusiBC;
        private bool _isInsider;
        private bool _isCaller;
        private bool _isPetugasDinas;
        /// <summary>
        /// Non-generic table: keys and values are typed as object, so each read needs a cast to its
        /// real type.
        /// </summary>
        private Hashtable htTableProperty;
        private bool _autoHide;
        private double _SODPercent;
        /// <summary>
        /// NoInlining keeps this method from being inlined by the JIT, so it always runs as its own
        /// stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, not from the finalizer, so
            // managed objects are released only then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not components existed, so the Form always releases its own
            // resources and child controls.
            base.Dispose(disposing);
        }
    }
}
