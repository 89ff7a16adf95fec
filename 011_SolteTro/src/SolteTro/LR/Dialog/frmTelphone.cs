/*
 * Declares the fields of a Windows Forms dialog: two tab pages, OK and cancel buttons, a status
 * strip with a progress bar, a web browser, a background worker, tree views, a list box, text
 * boxes and a combo box. It also holds mail subject and text strings, two string lists, a flag and
 * a language ID. Dispose releases the component container and then the form itself.
 */
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class frmTelphone : Form
    {
        /// <summary>
        /// Starts as null, so Dispose must check it before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.WebBrowser webEmail;
        private System.ComponentModel.BackgroundWorker bgwProcEmail;
        private System.Windows.Forms.TextBox txbsmsPhonenum;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txbROBinPhone;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TreeView tvw_sms_usergoup;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnAddPhone;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnPhone0;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TreeView tvw_sms_Dept;
        private System.Windows.Forms.TreeView tvw_sms_Vendor;
        private System.Windows.Forms.TextBox txbsmsPotentialNum;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txbsmsCustomerNum;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ListBox lstReceivedUser;
        private System.Windows.Forms.Button btnClearallsmsUser;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Declared as a ComboBox, not a TextBox.
        /// </summary>
        private System.Windows.Forms.ComboBox txbsmsUser;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// These strings have no initializer, so they stay null until assigned.
        /// </summary>
        private string strMailText;
        private string strMailSubject;
        private string strSupplierMgmtMailText;
        private string strSupplierMgmtMailSubject;
        private string strMailUserTxt;
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private System.Collections.Generic.List<string> lstMtEMail;
        private string strDrMgMailSubject;
        private string strDrMgMailText;
        private System.Collections.Generic.List<string> lstLaMtEMail;
        /// <summary>
        /// Defaults to false; _currentLanguageID defaults to 0.
        /// </summary>
        private bool isMKLang;
        private int _currentLanguageID;

        /// <summary>
        /// Stops the JIT compiler from inlining this override.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, so managed components are
            // released only then and never from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the form's own resources are always released.
            base.Dispose(disposing);
        }
    }
}
