// The control fields that MaliceVisitorFrm's InitializeComponent creates and no piece declares.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.SplitContainer MainSplit;
        private System.Windows.Forms.DataGridView ResultGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResultColumn9;
        private System.Windows.Forms.BindingSource ResultBindingSource;
        private SolteTro.LR.DS.AttackDS AttackData;
        private System.Windows.Forms.TabControl ResultTabs;
        private System.Windows.Forms.TabPage BrowserTabPage;
        private System.Windows.Forms.TabPage SecondTabPage;
        private System.Windows.Forms.TabPage ThirdTabPage;
        private System.Windows.Forms.TabPage FourthTabPage;
        private System.Windows.Forms.TabPage FifthTabPage;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.Panel MainPanel;
        private System.ComponentModel.BackgroundWorker Worker;
        private System.Windows.Forms.Timer PollTimer;
        private SolteTro.LR.DS.HistoryCacheDS HistoryCacheData;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton ExportResultsButton;
        private System.Windows.Forms.ToolStripButton StartButton;
        private System.Windows.Forms.ToolStripButton ExportButton;
        private System.Windows.Forms.ToolStripButton ClearButton;
        private System.Windows.Forms.ToolStripButton NewVisitorButton;
        private System.Windows.Forms.ToolStripButton PrintButton;
        private System.Windows.Forms.ToolStripButton FourthToolButton;
        private System.Windows.Forms.ToolStripButton ReloadButton;
        private System.Windows.Forms.ToolStripButton StopButton;
        private System.Windows.Forms.ToolStrip FilterToolStrip;
        private System.Windows.Forms.ToolStripLabel FirstFilterLabel;
        private System.Windows.Forms.ToolStripLabel SecondFilterLabel;
        private System.Windows.Forms.ToolStripLabel ThirdFilterLabel;
        private System.Windows.Forms.ToolStripButton FirstToolButton;
        private System.Windows.Forms.ToolStripComboBox FilterComboBox;
        private MyWebBrowser Browser;
    }
}
