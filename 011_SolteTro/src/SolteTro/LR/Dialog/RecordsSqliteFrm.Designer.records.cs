// RecordsSqliteFrm's designer fields: RecordsSqliteFrm.Designer.cs creates and lays out these controls in
// InitializeComponents but declares none of them; declared here with the types it creates them as.
namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        private System.ComponentModel.IContainer components;
        private BindingControls.ContainerContextMenu browserContextMenu, dropDownMenu, gridContextMenu;
        private CRM.Manage.UC.UCClientInFoMainPage clientInfoPage;
        private HistoryReplay replayView;
        private MyWebBrowser browser;
        private SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite viewDSSqlite1;
        private SolteTro.LR.DS.HistoryCacheDS historyCacheData;
        private SolteTro.LR.MaliceVisit.HistoryMaliceVisit maliceVisit;
        private System.ComponentModel.BackgroundWorker dataLoadWorker;
        private System.Windows.Forms.BindingSource recordsBindingSource;
        private System.Windows.Forms.DataGridView recordsGrid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn column1;
        private System.Windows.Forms.DataGridViewLinkColumn column26, column41, column42, column76, column80, column86;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2, column3, column4, column5, column6, column7,
            column8, column9, column10, column11, column12, column13, column14, column15, column16, column17, column18,
            column19, column20, column21, column22, column23, column24, column25, column27, column28, column29,
            column30, column31, column32, column33, column34, column35, column36, column37, column38, column39,
            column40, column43, column44, column45, column46, column47, column48, column49, column50, column51,
            column52, column53, column54, column55, column56, column57, column58, column59, column60, column61,
            column62, column63, column64, column65, column66, column67, column68, column69, column70, column71,
            column72, column73, column74, column75, column77, column78, column79, column81, column82, column83,
            column84, column85, column87, column88, column89, column90, column91, column92, column93, column94,
            column95, column96;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Panel tabPanel, messagePanel;
        private System.Windows.Forms.SplitContainer gridSplitContainer, splitContainer;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage browserTabPage, replayTabPage, extraTabPage, spareTabPage, recordsTabPage,
            visitTabPage;
        private System.Windows.Forms.Timer busyTimer;
        private System.Windows.Forms.ToolStrip actionToolStrip, queryToolStrip, pagingToolStrip;
        private System.Windows.Forms.ToolStripButton button10, button1, columnsButton, button8, chatKindButton, button4,
            button5, filterButton, queryStatusButton, scoreButton, button6, button7, button9, button13, button11,
            button3, button12, waitButton, button14, button15, button16, refreshButton;
        private System.Windows.Forms.ToolStripComboBox comboBox1, comboBox2;
        private System.Windows.Forms.ToolStripDropDownButton button2, dropDownButton1;
        private System.Windows.Forms.ToolStripLabel label1, label2, label3, label4, label5, label6, label7, label8;
        private System.Windows.Forms.ToolStripMenuItem linkMenuItem, openLinkMenuItem, copyTextMenuItem,
            selectionMenuItem, saveMenuItem, reloadMenuItem, dropDownMenuItem1, dropDownMenuItem2, dropDownMenuItem3,
            gridMenuItem1, gridMenuItem2;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripSeparator menuSeparator, separator1, separator2;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripTextBox pageLinkBox, searchTextBox;
        private UserControl_MyContactsHistory contactsHistory;
    }
}
