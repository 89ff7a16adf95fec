/*
 * A dialog for producing two-dimensional barcodes: the constructor sets the output-switch check
 * boxes from the configured destination path, builds the command arrays, fills the label,
 * destination and key-type lists, wires change handlers and shows the first preview. MakeCommand
 * picks the output directory from the selected tab and its check box, then rebuilds the three
 * command arrays and the input/output file boxes from it. Every change to an output-switch check
 * box runs MakeCommand and then RefreshPreview, in that order, so the preview always sees freshly
 * built commands.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 二次元バーコード作成ダイアログクラス
    /// </summary>
    public partial class MakeCode : Form
    {
        /// <summary>
        /// Command-line parts rebuilt on every MakeCommand call; m_CommandCore4 and
        /// m_CommandBarTender each hold five entries, the last one empty.
        /// </summary>
        private string[] m_CommandCore;
        private string[] m_CommandCore4;
        private string[] m_CommandBarTender;
        private string m_Text = Strings.Get(122728);
        /// <summary>作成場所選択フォルダ</summary>
        private string m_OutDir;

        /// <summary>
        /// Public tables that start empty in the constructor; nothing in this class adds to them.
        /// </summary>
        public Hashtable ImgTb;

        public Hashtable TextTb;

        private IContainer components = null;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TextBox textBox1;
        private Panel panelButtons;
        private Button button1;
        private Button button2;
        private Button button3;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private ComboBox cmbLabel1;
        private Label label1;
        private TabPage tabPage6;
        private Button button4;
        private Label label2;
        private CheckBox checkBox1;
        private ComboBox cmbDest1;
        private Label label3;
        private LinkLabel linkLabel1;
        private GroupBox groupBox1;
        private LinkLabel linkLabel2;
        private LinkLabel linkLabel3;
        private ComboBox comboBox1;
        private GroupBox groupBox2;
        private ComboBox comboBox2;
        private LinkLabel linkLabel4;
        private LinkLabel linkLabel5;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private Label label4;
        private TextBox textBox2;
        private Label label5;
        private ComboBox cmbDest2;
        private Label label6;
        private ComboBox cmbLabel2;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private ComboBox cmbDest3;
        private Label label13;
        private ComboBox cmbLabel3;
        private Label label14;
        private TextBox txtOutputFile;
        private Label label15;
        private TextBox txtInputFile;
        private Label label16;
        private TextBox textBox3;
        private Label label17;
        private TextBox textBox4;
        private Label label18;
        private Label label19;
        private TextBox textBox5;
        private Label label20;
        private WebBrowser webBrowser1;
        private Label label21;
        private Label label22;
        private TextBox textBox6;
        private Label label23;
        private CheckBox checkBox4;
        private TabPage tabPage7;
        private CheckBox chkAltOutput0;
        private CheckBox chkAltOutput5;
        private CheckBox chkAltOutput6;
        private TextBox textBox7;
        private Label label24;
        private TextBox textBox8;
        private Label label25;
        private Label label26;
        private ComboBox cb_keytype;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MakeCode()
        {
            InitializeComponent();

            Icon = WS_Atlas.AppIcon;

            Common.InitTextBox(textBox1);
            Common.InitTextBox(textBox6);
            Common.InitTextBox(textBox2);
            Common.InitTextBox(textBox5);

            // Truth table for the two flags: exists and custom checks and enables tabs 5 and 6;
            // exists and not custom leaves them enabled but unchecked; a missing custom path
            // leaves them disabled and unchecked. The tab 0 box is always enabled.
            bool exists = Directory.Exists(WS_Atlas.Ini.DestPath);
            bool custom = IsCustomDestination();

            chkAltOutput6.Enabled = exists || !custom;
            chkAltOutput5.Enabled = exists || !custom;
            // These Checked values are set before any CheckedChanged handler is attached, so
            // AltOutput_CheckedChanged does not fire here.
            chkAltOutput6.Checked = exists && custom;
            chkAltOutput5.Checked = exists && custom;
            chkAltOutput0.Checked = exists && custom;
            chkAltOutput0.Enabled = true;

            // Runs before the TextChanged handlers are registered, so filling txtInputFile and
            // txtOutputFile here does not trigger Setting_Changed.
            MakeCommand();

            ImgTb = new Hashtable();
            TextTb = new Hashtable();

            // The table is copied so the blank row added next stays out of the shared label table.
            DataTable table = WS_Atlas.ToPublicData().LabelTable.Copy();
            // The new row has an empty display value and a DBNull key, giving each label combo a
            // selectable blank choice.
            table.Rows.Add(new object[] { "", DBNull.Value });

            cmbLabel1.DataSource = table;
            cmbLabel1.DisplayMember = Strings.Get(20844);
            cmbLabel1.ValueMember = Strings.Get(17804);
            cmbLabel1.Text = "";

            cmbLabel2.DataSource = table;
            cmbLabel2.DisplayMember = Strings.Get(20844);
            cmbLabel2.ValueMember = Strings.Get(17804);
            cmbLabel2.Text = "";

            cmbLabel3.DataSource = table;
            cmbLabel3.DisplayMember = Strings.Get(20844);
            cmbLabel3.ValueMember = Strings.Get(17804);
            cmbLabel3.Text = "";

            cmbDest1.Items.Add(WS_Atlas.Ini.DestPath);
            cmbDest1.SelectedIndex = 0;
            cmbDest2.Items.Add(WS_Atlas.Ini.DestPath);
            cmbDest2.SelectedIndex = 0;
            cmbDest3.Items.Add(WS_Atlas.Ini.DestPath);
            cmbDest3.SelectedIndex = 0;

            // ODSからキーコード一覧を取得
            cb_keytype.Items.Clear();
            // The blank first entry lets the user choose no key type.
            cb_keytype.Items.Add("");

            // Each row of the ods table adds one key-type entry, in row order.
            foreach (DataRow dr in WS_Atlas.ToPublicData().ods.Rows)
            {
                cb_keytype.Items.Add(dr[Strings.Get(39570)]);
            }

            // イベント登録
            cb_keytype.SelectedIndexChanged += new EventHandler(Setting_Changed);
            // Handlers are attached only after every control has its initial value, so setup
            // changes do not reach Setting_Changed.
            cmbLabel1.SelectedIndexChanged += new EventHandler(Setting_Changed);
            cmbDest1.Validating += new CancelEventHandler(DestPath_Validating);
            cmbDest1.TextChanged += new EventHandler(Setting_Changed);
            cmbLabel2.SelectedIndexChanged += new EventHandler(Setting_Changed);
            cmbDest2.Validating += new CancelEventHandler(DestPath_Validating);
            cmbDest2.TextChanged += new EventHandler(Setting_Changed);
            cmbLabel3.SelectedIndexChanged += new EventHandler(Setting_Changed);
            cmbDest3.Validating += new CancelEventHandler(DestPath_Validating);
            cmbDest3.TextChanged += new EventHandler(Setting_Changed);
            textBox6.TextChanged += new EventHandler(Setting_Changed);
            textBox2.TextChanged += new EventHandler(Setting_Changed);
            textBox4.TextChanged += new EventHandler(Setting_Changed);
            textBox3.TextChanged += new EventHandler(Setting_Changed);
            txtOutputFile.TextChanged += new EventHandler(Setting_Changed);
            txtInputFile.TextChanged += new EventHandler(Setting_Changed);
            textBox5.TextChanged += new EventHandler(Setting_Changed);
            textBox7.TextChanged += new EventHandler(Setting_Changed);
            textBox8.TextChanged += new EventHandler(Setting_Changed);
            checkBox1.CheckedChanged += new EventHandler(Setting_Changed);
            // The output-switch boxes use their own handler because they change the output
            // directory and so need MakeCommand before the preview refreshes.
            chkAltOutput0.CheckedChanged += new EventHandler(AltOutput_CheckedChanged);
            chkAltOutput5.CheckedChanged += new EventHandler(AltOutput_CheckedChanged);
            chkAltOutput6.CheckedChanged += new EventHandler(AltOutput_CheckedChanged);

            RefreshPreview();
        }

        /// <summary>
        /// 出力先が既定の出力先以外かどうか
        /// </summary>
        /// <returns>true/false</returns>
        private bool IsCustomDestination()
        {
            // The destination counts as default only when it equals one of these two strings,
            // ignoring case; any other value, including an empty path, returns true.
            string[] list = new string[] { Strings.Get(122708), Strings.Get(122718) };

            foreach (string pattern in list)
            {
                if (string.Equals(WS_Atlas.Ini.DestPath, pattern, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 出力切替チェック変更時処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void AltOutput_CheckedChanged(object sender, EventArgs e)
        {
            MakeCommand();
            RefreshPreview();
        }

        /// <summary>
        /// 作成コマンドの組み立て
        /// </summary>
        private void MakeCommand()
        {
            bool useDefault;

            // Tab 0 and tab 5 use the alternate directory only when their box is checked; tab 6
            // follows its box directly. Every other tab, or tab 0 or 5 with the box unchecked,
            // falls through to the default directory.
            if (tabControl.SelectedIndex == 0 && chkAltOutput0.Checked)
            {
                useDefault = false;
            }
            else if (tabControl.SelectedIndex == 5 && chkAltOutput5.Checked)
            {
                useDefault = false;
            }
            else if (tabControl.SelectedIndex == 6)
            {
                useDefault = !chkAltOutput6.Checked;
            }
            else
            {
                useDefault = true;
            }

            if (useDefault)
            {
                // The directory part of DestPath is kept and one substring is swapped for another.
                // The alternate branch swaps in the other direction, so the two branches map
                // between the same pair of directory forms. Path.GetDirectoryName returns null for
                // a root path, and Replace then throws.
                m_OutDir = Path.GetDirectoryName(WS_Atlas.Ini.DestPath).Replace(Strings.Get(29174), Strings.Get(29140));
            }
            else
            {
                m_OutDir = Path.GetDirectoryName(WS_Atlas.Ini.DestPath).Replace(Strings.Get(29140), Strings.Get(29174));
            }

            // Rebuilt from current WS_Atlas values on every call, so later changes to those
            // settings take effect at the next MakeCommand.
            m_CommandCore = new string[] {
                WS_Atlas.ConvertToolPath,
                Strings.Get(9930),
                WS_Atlas.ConvertDir + WS_Atlas.ConvertFileName,
                WS_Atlas.ConvertOption,
            };

            // One model value is replaced by another string before it is used to build the file
            // names below.
            string model = WS_Atlas.Ini.Model.ToString();

            if (model == Strings.Get(65802))
            {
                model = Strings.Get(122734);
            }

            // The first two entries are built with the same concatenation as txtInputFile and
            // txtOutputFile below, so the command and the text boxes name the same files.
            m_CommandCore4 = new string[] {
                m_OutDir + Strings.Get(122742) + model + Strings.Get(122780),
                m_OutDir + Strings.Get(122794) + model + Strings.Get(122780),
                WS_Atlas.MakeOption,
                WS_Atlas.PrintOption,
                "",
            };

            // Same layout as m_CommandCore4, but the first two paths come directly from WS_Atlas
            // and do not depend on m_OutDir.
            m_CommandBarTender = new string[] {
                WS_Atlas.InputDataPath,
                WS_Atlas.OutputDataPath,
                WS_Atlas.MakeOption,
                WS_Atlas.PrintOption,
                "",
            };

            // After the constructor has run, these assignments raise TextChanged and so call
            // Setting_Changed.
            txtInputFile.Text = m_OutDir + Strings.Get(122742) + model + Strings.Get(122780);
            txtOutputFile.Text = m_OutDir + Strings.Get(122794) + model + Strings.Get(122780);
        }
    }
}
