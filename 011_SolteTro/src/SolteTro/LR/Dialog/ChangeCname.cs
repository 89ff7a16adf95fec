/*
 * Dialog form for editing a visitor's name and note. The VisitorNote property and the constructor
 * test the same condition: specialId is non-empty and equals the lowercased Global.SiteId. When it
 * holds, two extra boxes (web name and history source) are shown below the name and packed into
 * the note as pipe-separated parts. Otherwise the note is only textBox2.
 */
using SolteTro.LR.Dai;
using SolteTro.LR.Model;
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ChangeCname : Form
    {
        string specialId = "";
        string extraInfo = "";
        public string Id1 = null;
        public string Cid = null;
        string[] values = null;
        public string guid = "";
        public int rowid = 0;
        public string Operators = string.Empty;
        public DataRowView HistoryRow = null;
        public string OVisitorName = string.Empty, OVisitorNote = string.Empty;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private Label lblName;
        private Button btnCancel;
        private Label label_Classify;
        private Button btnOK;
        public TextBox textBox1;
        public TextBox textBox2;
        private Label label3;
        public LinkLabel linkLabel_ManageContacts;
        private System.ComponentModel.BackgroundWorker CData;
        private Label label_ClassifyTitle;
        private TextBox textBox_WebName;
        private TextBox textBox_HistoryFrom;
        private Label label_Demo;

        public string VisitorName
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public string VisitorNote
        {
            get
            {
                // The compare is case-sensitive and only the site id is lowercased, so a match
                // needs specialId itself in lower case. Example: web name A, history B and note C
                // give A|B|C.
                if (string.IsNullOrEmpty(specialId) || string.Compare(Global.SiteId.ToLower(), specialId) != 0)
                    return textBox2.Text;
                return textBox_WebName.Text + "|" + textBox_HistoryFrom.Text + "|" + textBox2.Text;
            }
            set
            {
                if (string.IsNullOrEmpty(specialId) || string.Compare(Global.SiteId.ToLower(), specialId) != 0)
                {
                    textBox2.Text = value;
                    return;
                }
                string[] parts = value.Split('|');
                // With two parts, the web name and history are filled and the note box keeps its
                // old text. Parts past the third are dropped, so the D in A|B|C|D is lost.
                if (parts.Length == 1)
                {
                    textBox2.Text = parts[0];
                }
                else if (parts.Length > 1)
                {
                    textBox_WebName.Text = parts[0];
                    textBox_HistoryFrom.Text = parts[1];
                    if (parts.Length > 2)
                        textBox2.Text = parts[2];
                }
            }
        }

        public ChangeCname()
        {
            InitializeComponent();
            this.Icon = Global.AppIcon;
            if (Global.HasRight(SolteTro.LR.Model.Right.ManageContacts))
                linkLabel_ManageContacts.Visible = true;
            else
                linkLabel_ManageContacts.Visible = false;
            (this).textBox1.Focus();
            textBox2.Focus();
            // Aligns the extra boxes and labels with the name row so that they line up once shown.
            textBox_WebName.Left = textBox_HistoryFrom.Left = textBox1.Left;
            label_ClassifyTitle.Width = label_Demo.Width = lblName.Width;
            textBox_WebName.Width = textBox_HistoryFrom.Width = textBox1.Width;
            // When the condition fails, the extra controls are not moved and the base layout
            // stays.
            if (string.IsNullOrEmpty(specialId) || string.Compare(Global.SiteId.ToLower(), specialId) != 0)
                return;
            label_Demo.Visible = label_ClassifyTitle.Visible = textBox_HistoryFrom.Visible = textBox_WebName.Visible = true;
            // Each row is 21 pixels high plus a 6 pixel gap, 27 in all. Web name sits 27 below the
            // name box, history 54 below and the note 81 below.
            textBox_WebName.Top = textBox1.Top + 21 + 6;
            textBox_HistoryFrom.Top = textBox1.Top + 21 + 6 + 21 + 6;
            label_ClassifyTitle.Top = lblName.Top + 21 + 6;
            label_Demo.Top = lblName.Top + 21 + 6 + 21 + 6;
            textBox2.Top = textBox1.Top + 21 + 6 + 21 + 6 + 21 + 6;
            label3.Top = lblName.Top + 21 + 6 + 21 + 6 + 21 + 6;
            // Shrinks the note box by the 54 pixels taken by the two inserted rows.
            textBox2.Height = textBox2.Height - 54;
        }
    }
}
