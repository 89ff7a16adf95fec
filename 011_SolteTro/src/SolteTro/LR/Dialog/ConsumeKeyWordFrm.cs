/*
 * Holds the controls and components of a partial Windows Forms dialog: seven buttons, a grid with
 * six text columns and a five-item context menu, a status strip with label and progress bar, a
 * timer, a background worker, an image list, and a binding source beside a ConsumeKeyWordDS data
 * set.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR.DS;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class ConsumeKeyWordFrm : Form
    {
        private Button ThirdButton;
        private DataGridViewTextBoxColumn FirstColumn;
        private ContextMenuStrip GridContextMenu;
        private DataGridViewTextBoxColumn SecondColumn;
        private DataGridViewTextBoxColumn FifthColumn;
        /// <summary>
        /// IContainer is IDisposable, so disposing it disposes every component added to it.
        /// </summary>
        private IContainer components;
        private Panel GridPanel;
        private Button FirstButton;
        private Button FifthButton;
        private BindingSource KeywordBindingSource;
        private ImageList ImageList;
        private GroupBox MainGroupBox;
        private ToolStripMenuItem AddMenuItem;
        private ToolStripMenuItem RemoveMenuItem;
        private ToolStripMenuItem FirstMenuItem;
        private ToolStripMenuItem SixthMenuItem;
        private DataGridView ResultsGrid;
        private ToolStripMenuItem FifthMenuItem;
        private Button SeventhButton;
        private ToolStripSeparator MenuSeparator;
        private Button FourthButton;
        private DataGridViewTextBoxColumn ThirdColumn;
        /// <summary>
        /// With these using directives this resolves to System.Windows.Forms.Timer, whose Tick runs
        /// on the UI thread.
        /// </summary>
        private Timer PollTimer;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel StatusLabel;
        private ToolStripProgressBar ProgressBar;
        private Button SixthButton;
        private Button SecondButton;
        /// <summary>
        /// DoWork runs off the UI thread, so it must not touch the controls above directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BackgroundLoader;
        private Label InfoLabel;
        private DataGridViewTextBoxColumn SixthColumn;
        private DataGridViewTextBoxColumn FourthColumn;
        private ConsumeKeyWordDS KeywordDataSet;
    }
}
