/*
 * Declares the state of a partial Windows Forms window: private flags, strings and integers, a few
 * public fields that outside code can read or set directly, and the controls and components the
 * window is built from. The controls include a data grid with text and link columns, a binding
 * source, a tab control with six tab pages, several tool strips of buttons, labels, text boxes and
 * combo boxes, and a status strip with a progress bar. A timer and a background worker are the
 * only members that can run work outside direct user input. Each open window keeps its own copy of
 * every field except the single static string, which all instances share.
 */
namespace SolteTro.LR.Dialog
{
    using CRM.Manage.UC;
    using DS;
    using feydj;
    using HistoryData;
    using MUHeioQDwge53a8gjAq;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class RecordsSqlite : Form
    {
        private bool embedded;
        private string queryText;
        private string filterText;
        /// <summary>
        /// Public, so any code holding the form can set this value and currentName directly,
        /// without going through a method and without any event being raised.
        /// </summary>
        public int radiokind;
        public string currentName;
        private string[] chars;
        private int Yellow;
        private int Red;
        private int _Green;
        private int Tom;
        private int LightPurple;

        private bool tasker;

        private bool startSaved;

        private string[] invis;
        private Hashtable htTel;
        /// <summary>
        /// Non-generic Hashtable, so keys and values are typed as object and readers must cast
        /// them; reading an absent key through the indexer yields null rather than throwing.
        /// </summary>
        public Hashtable htTel1;
        private ToolStripLabel toolStripLabel4;
        private bool gridLoaded;
        /// <summary>
        /// Static, so one value is shared by every RecordsSqlite instance in the process; a write
        /// made through one window is seen by all the others.
        /// </summary>
        public static string YKTCols;
        /// <summary>
        /// Public flags that code outside the form can read and change at any time.
        /// </summary>
        public bool IsExactMatch;
        public bool deafultWELDELIA;
        public bool loadingdata;
        private double oldScrollbarPos;

        private RecordsSearch searchForm;
        private RecordsFilters recordsFilters;
        /// <summary>
        /// Designer-style container for components that are not controls; like every reference
        /// field here, it is null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A BindingSource sits between a data source and the controls bound to it; changing its
        /// DataSource or Filter refreshes every control bound through it.
        /// </summary>
        private BindingSource bindingSource1;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handlers may touch the
        /// controls directly, but a slow handler freezes the window while it runs.
        /// </summary>
        private Timer timer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// The progress bar's Value must stay between its Minimum and Maximum; setting a value
        /// outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        private ToolStripProgressBar toolStripProgressBar1;
        private DataGridView dataGridHist;
        private SplitContainer splitContainer1;
        private ouiJjDQlwkpT3RNUrtb contextMenuStrip;
        private ToolStripMenuItem copycidNameToolStripMenuItem4;
        private ToolStripMenuItem copyNameToolStripMenuItem4;
        private ToolStripMenuItem recordsSearchToolStripMenuItem;
        private ToolStripMenuItem restoreDefaultsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem columnsToolStripMenuItem;
        private ToolStripMenuItem addToOutdailerListToolStripMenuItem1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private ouiJjDQlwkpT3RNUrtb contextMenuStrip1;
        private ToolStripMenuItem addToOutdailerListToolStripMenuItem;
        private TabPage tabPage4;
        private HistoryCacheDS cacheDS;
        private ToolStrip webToolbar;
        private ToolStripButton ResetSearchButton;
        private ToolStripButton button13;
        private ToolStripButton SearchButton;
        private ToolStrip dateToolbar;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton DateFilterApplyButton;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripButton button9;
        /// <summary>
        /// These buttons are public, so code outside the form can enable, hide or relabel them
        /// directly.
        /// </summary>
        public ToolStripButton button3;
        public ToolStripButton button4;
        public ToolStripButton button8;
        public ToolStripButton button10;
        private ToolStrip customerToolbar;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripLabel toolStripLabel5;
        private ToolStripTextBox toolStripTextBox2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator15;
        private Panel panel1;
        private Label lblHint;
        private ToolStripLabel lTotal;
        private MyWebBrowser webBrowser;
        public ToolStripDropDownButton button2;
        private ToolStripMenuItem RecordsSeachItem;
        private ToolStripMenuItem RecordsReportItem;
        /// <summary>
        /// DoWork runs on a thread-pool thread and must not touch controls; ProgressChanged and
        /// RunWorkerCompleted are raised back on the thread that called RunWorkerAsync when that
        /// thread, like the UI thread, has a synchronization context. ReportProgress throws
        /// InvalidOperationException unless WorkerReportsProgress is true.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ViewDSSqlite viewDS;
        private TabPage tabPage5;
        private UserControl_MyContactsHistory ucTelManage1;
        private ToolStripButton IndialerButton;
        private TabPage tabPage6;
        private Panel panel2;
        private ToolStripButton toolStripButton1;
        private Historyfeydj historyfeydj1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        /// <summary>
        /// A ToolStripComboBox reports SelectedIndex as -1 while nothing is selected, so any code
        /// that reads its selection must handle that case.
        /// </summary>
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private UCClientInFoMainPage clientInfoMainPage1;
        private ToolStripComboBox toolStripComboBox2;
        private SplitContainer splitContainer2;
        private HistoryReplay historyReplay1;
        private ToolStripButton xTFButton;
        /// <summary>
        /// A grid column shows data only when its DataPropertyName matches a field of the bound
        /// source, and its on-screen position comes from DisplayIndex, not from the order of these
        /// declarations.
        /// </summary>
        private DataGridViewTextBoxColumn cidnumDataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn cidnameDataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn remotenumDataGridViewTextBoxColumn4;
        /// <summary>
        /// A link column draws its cell values as clickable links; a click raises the grid's
        /// CellContentClick event rather than an event on the column. The same holds for
        /// recfileDataGridViewTextBoxColumn, ZYCodeFix2DataGridViewTextBoxColumn and
        /// WQFile2DataGridViewTextBoxColumn, making four link columns among the grid columns.
        /// </summary>
        private DataGridViewLinkColumn recordidDataGridViewTextBoxColumn4;
        private DataGridViewLinkColumn recfileDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remarkidDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn remarkDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn issipDataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dialnumDataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn starttimeDataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn stoptimeDataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn calltimeDataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn remotebilltimsDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn remotebilltimexDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn localcfgidDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn productidDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn localcallidDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn localcidnumDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn localcidnameDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn localbilltimsDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn localbilltimexDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn remotetrunkidDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn remoteuseridDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn directionDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn originalcidnameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn conversionDataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn remotektsj1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektsj2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektls1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektls2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektns1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektns2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektlm1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn remotektlm2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn localktsj1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn localktsj2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn localktls1DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn localktls2DataGridViewTextBoxColumn;
        private DataGridViewLinkColumn ZYCodeFix2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ZYClickCountDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn WQRemarkDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn UserRemarkDataGridViewTextBoxColumn;
        private DataGridViewLinkColumn WQFile2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ldremotenumDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ldcidnumDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn lduniqueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn lddurationDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ldleaveDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn autoxrecordDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CCnumDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CCnameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn POIxnameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn POIxmobileDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn IdrecDataGridViewTextBoxColumn;
        private ToolStripButton button7;
    }
}
