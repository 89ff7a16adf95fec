// The control fields that Realtimefeydj's InitializeComponent creates and no piece declares.
using System.ComponentModel;
using System.Windows.Forms;

namespace SolteTro.LR.feydj
{
    public partial class Realtimefeydj
    {
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Label lblBrowserTitle;
        private System.Windows.Forms.Label lblCaption1;
        private System.Windows.Forms.Label lblCaption2;
        private System.Windows.Forms.Button btnCommand1;
        private System.Windows.Forms.Label lblCaption3;
        private System.Windows.Forms.Button btnCommand2;
        private System.Windows.Forms.Label lblCaption4;
        private System.Windows.Forms.Label lblCaption5;
        private System.Windows.Forms.Button btnCommand3;
        private System.Windows.Forms.Label lblCaption6;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Label lblCaption7;
        private System.Windows.Forms.Button btnCommand4;
        private System.Windows.Forms.Button btnCommand5;
        private System.Windows.Forms.Button btnCommand6;
        private System.Windows.Forms.Panel panelContainer;
    }
}
