using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using SolteTro.Common;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    public partial class PlaceOrder : Form
    {
        /// <summary>
        /// Holds components such as the timer and worker that are not child controls, so the form's
        /// Dispose can release them.
        /// </summary>
        private IContainer components;
        private Label label19;
        private Label label17;
        private Label label16;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label9;
        private Label label7;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label28;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label18;
        private Label label15;
        private Label label1;
        private Label label24;
        private Label label2;
        private Label label6;
        private Label label8;
        private Label label10;
        private TextBox txt_main_address;
        private TextBox txt_ip;
        private TextBox txt_main_account;
        private TextBox txt_main_host;
        private TextBox txt_chanel;
        private TextBox txt_main_password;
        private TextBox txt_ord_number;
        private TextBox txt_back_host;
        private TextBox txt_back_account;
        private TextBox txt_back_password;
        private TextBox txt_back_address;
        private TextBox txt_back_chanel;
        private TextBox txt_main_chanel;
        private TextBox txt_mac;
        private TextBox txt_hard_serial;
        private TextBox txt_main_port;
        private TextBox txt_back_port;
        private TextBox txt_note;
        private ComboBox cboVersion;
        private ComboBox comboBox2;
        private ComboBox cbo_main_address_type;
        private ComboBox cbo_back_address_type;
        private ComboBox cbo_ord_status;
        private ComboBox cbo_state;
        private Label label_version;
        private StatusStrip statusStrip1;
        private ComboBox cbo_cover_status;
        private Button button3;
        private Button button4;
        private BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer clear_status_timer;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel connection_status;
        private ComboBox cbo_config;
        private Label label_config;
        private double _progressValue;
        public string _UserAgent = "";
        /// <summary>
        /// Guards against starting the background worker again while a run is still in progress.
        /// </summary>
        private bool _isWorking;
        private string _resultMessage;

        /// <summary>
        /// Releases the designer-created components container along with the form; only on an
        /// explicit Dispose, not from the finalizer, since managed objects may already be gone
        /// then.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is null when no designer component was added, so the check avoids a
            // null dereference.
            if (disposing && (this.components != null))
                this.components.Dispose();
            // Called last and always, so the base Form frees its window handle and child controls
            // even when there is no container.
            base.Dispose(disposing);
        }
    }
}
