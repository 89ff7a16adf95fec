using Newtonsoft.Json.Linq;

namespace BrariRel
{
    public partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 更新后的跟踪代码记录（LRCounter_updatetagcode）
        /// </summary>
        protected JArray ExportData = new JArray();

        public frmMain()
        {
            InitializeComponent();
            this.ContextMenuHandler.OnBeforeContextMenu += ContextMenuHandler_OnBeforeContextMenu;
            this.ContextMenuHandler.OnContextMenuCommand += ContextMenuHandler_OnContextMenuCommand;
        }
    }
}
