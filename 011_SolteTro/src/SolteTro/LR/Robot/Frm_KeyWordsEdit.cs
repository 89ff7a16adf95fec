/*
 * A Windows Forms dialog that edits one keyword reply row. The constructor parses pipe-separated
 * kind records into a local dataset table and selects a language. Changing the language filters
 * the kind list by it. The caller assigns a row through DR, which copies that row's fields into
 * the controls. OK checks the inputs and writes them back into that same row, so DR must be set
 * before OK is pressed.
 */
namespace SolteTro.LR.Robot
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Resources;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;

  public class Frm_KeyWordsEdit : Form
  {
    private IContainer components;
    private Label label1;
    private Panel panel2;
    private Label label2;
    private Label label3;
    private TextBox tb_Code;
    private TextBox tb_MenuStr;
    private HtmlEdit2 htb_Str;
    private Label label7;
    private Button btn_OK;
    private ComboBox cb_Kind;
    private Label label5;
    private Label label9;
    public ComboBox comboBox1;
    public dsKeyWordKind dsKeyWordKind;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel3;
    private NumericUpDown nup_Sort;
    private Label label6;
    private Label label4;
    private Button btn_Close;
    /// <summary>
    /// Status given to the constructor. With 0, OK stamps both UpdateTime and CreateTime. With 1,
    /// the DR setter also loads the row's language. Any other value does neither.
    /// </summary>
    private int Kws_statut;
    /// <summary>
    /// The row handed in through DR. OK writes into this object itself, so the caller reads the
    /// edits from its own row.
    /// </summary>
    private DataRow _dr;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(Frm_KeyWordsEdit));
      this.label1 = new Label();
      this.panel2 = new Panel();
      this.label4 = new Label();
      this.label6 = new Label();
      this.nup_Sort = new NumericUpDown();
      this.tb_Code = new TextBox();
      this.htb_Str = new HtmlEdit2();
      this.label5 = new Label();
      this.label9 = new Label();
      this.cb_Kind = new ComboBox();
      this.label7 = new Label();
      this.comboBox1 = new ComboBox();
      this.tb_MenuStr = new TextBox();
      this.label2 = new Label();
      this.label3 = new Label();
      this.btn_Close = new Button();
      this.btn_OK = new Button();
      this.dsKeyWordKind = new dsKeyWordKind();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.panel3 = new Panel();
      this.panel2.SuspendLayout();
      ((ISupportInitialize)(this.nup_Sort)).BeginInit();
      ((ISupportInitialize)(this.dsKeyWordKind)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel3.SuspendLayout();
      base.SuspendLayout();
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      this.panel2.AccessibleDescription = null;
      this.panel2.AccessibleName = null;
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.BackgroundImage = null;
      this.panel2.Controls.Add(this.label4);
      this.panel2.Controls.Add(this.label6);
      this.panel2.Controls.Add(this.nup_Sort);
      this.panel2.Controls.Add(this.tb_Code);
      this.panel2.Controls.Add(this.htb_Str);
      this.panel2.Controls.Add(this.label5);
      this.panel2.Controls.Add(this.label9);
      this.panel2.Controls.Add(this.cb_Kind);
      this.panel2.Controls.Add(this.label7);
      this.panel2.Controls.Add(this.comboBox1);
      this.panel2.Controls.Add(this.tb_MenuStr);
      this.panel2.Controls.Add(this.label2);
      this.panel2.Controls.Add(this.label3);
      this.panel2.Controls.Add(this.label1);
      this.panel2.Font = null;
      this.panel2.Name = "panel2";
      this.label4.AccessibleDescription = null;
      this.label4.AccessibleName = null;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Font = null;
      this.label4.Name = "label4";
      this.label6.AccessibleDescription = null;
      this.label6.AccessibleName = null;
      resources.ApplyResources(this.label6, "label6");
      this.label6.Font = null;
      this.label6.ForeColor = Color.Red;
      this.label6.Name = "label6";
      this.nup_Sort.AccessibleDescription = null;
      this.nup_Sort.AccessibleName = null;
      resources.ApplyResources(this.nup_Sort, "nup_Sort");
      this.nup_Sort.Font = null;
      this.nup_Sort.Maximum = 10000M;
      this.nup_Sort.Name = "nup_Sort";
      this.nup_Sort.Validating += new CancelEventHandler(this.TbSort_Validating);
      this.tb_Code.AccessibleDescription = null;
      this.tb_Code.AccessibleName = null;
      resources.ApplyResources(this.tb_Code, "tb_Code");
      this.tb_Code.BackgroundImage = null;
      this.tb_Code.Font = null;
      this.tb_Code.Name = "tb_Code";
      this.tb_Code.Validated += new EventHandler(this.TBCode_Validated);
      this.htb_Str.AccessibleDescription = null;
      this.htb_Str.AccessibleName = null;
      resources.ApplyResources(this.htb_Str, "htb_Str");
      this.htb_Str.BackgroundImage = null;
      this.htb_Str.CanInsertPic = false;
      this.htb_Str.CannSend = false;
      this.htb_Str.CannSendFile = false;
      this.htb_Str.CanTranslate = false;
      this.htb_Str.ChatEditKind = 0;
      this.htb_Str.Name = "htb_Str";
      this.htb_Str.ShowZDY = false;
      this.label5.AccessibleDescription = null;
      this.label5.AccessibleName = null;
      resources.ApplyResources(this.label5, "label5");
      this.label5.Font = null;
      this.label5.Name = "label5";
      this.label9.AccessibleDescription = null;
      this.label9.AccessibleName = null;
      resources.ApplyResources(this.label9, "label9");
      this.label9.Font = null;
      this.label9.Name = "label9";
      this.cb_Kind.AccessibleDescription = null;
      this.cb_Kind.AccessibleName = null;
      resources.ApplyResources(this.cb_Kind, "cb_Kind");
      this.cb_Kind.BackgroundImage = null;
      this.cb_Kind.DropDownStyle = ComboBoxStyle.DropDownList;
      this.cb_Kind.Font = null;
      this.cb_Kind.FormattingEnabled = true;
      this.cb_Kind.Name = "cb_Kind";
      this.label7.AccessibleDescription = null;
      this.label7.AccessibleName = null;
      resources.ApplyResources(this.label7, "label7");
      this.label7.Font = null;
      this.label7.ForeColor = Color.Red;
      this.label7.Name = "label7";
      this.comboBox1.AccessibleDescription = null;
      this.comboBox1.AccessibleName = null;
      resources.ApplyResources(this.comboBox1, "comboBox1");
      this.comboBox1.BackgroundImage = null;
      this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBox1.Font = null;
      this.comboBox1.FormattingEnabled = true;
      this.comboBox1.Name = "comboBox1";
      this.comboBox1.SelectedIndexChanged += new EventHandler(this.cb_Kind1_SelectedIndexChanged);
      this.tb_MenuStr.AccessibleDescription = null;
      this.tb_MenuStr.AccessibleName = null;
      resources.ApplyResources(this.tb_MenuStr, "tb_MenuStr");
      this.tb_MenuStr.BackgroundImage = null;
      this.tb_MenuStr.Font = null;
      this.tb_MenuStr.Name = "tb_MenuStr";
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      this.btn_Close.AccessibleDescription = null;
      this.btn_Close.AccessibleName = null;
      resources.ApplyResources(this.btn_Close, "btn_Close");
      this.btn_Close.BackgroundImage = null;
      this.btn_Close.DialogResult = DialogResult.Cancel;
      this.btn_Close.Font = null;
      this.btn_Close.Name = "btn_Close";
      this.btn_Close.UseVisualStyleBackColor = true;
      this.btn_OK.AccessibleDescription = null;
      this.btn_OK.AccessibleName = null;
      resources.ApplyResources(this.btn_OK, "btn_OK");
      this.btn_OK.BackgroundImage = null;
      this.btn_OK.Font = null;
      this.btn_OK.Name = "btn_OK";
      this.btn_OK.UseVisualStyleBackColor = true;
      this.btn_OK.Click += new EventHandler(this.btnOK_Click);
      this.dsKeyWordKind.DataSetName = "dsKeyWordKind";
      this.dsKeyWordKind.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
      this.tableLayoutPanel1.AccessibleDescription = null;
      this.tableLayoutPanel1.AccessibleName = null;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.BackgroundImage = null;
      this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
      this.tableLayoutPanel1.Font = null;
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.panel3.AccessibleDescription = null;
      this.panel3.AccessibleName = null;
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.BackgroundImage = null;
      this.panel3.Controls.Add(this.btn_OK);
      this.panel3.Controls.Add(this.btn_Close);
      this.panel3.Font = null;
      this.panel3.Name = "panel3";
      base.AccessibleDescription = null;
      base.AccessibleName = null;
      base.AutoScaleMode = AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      base.BackgroundImage = null;
      base.Controls.Add(this.tableLayoutPanel1);
      base.FormBorderStyle = FormBorderStyle.FixedDialog;
      base.Icon = null;
      base.Name = "Frm_KeyWordsEdit";
      base.ShowIcon = false;
      base.ShowInTaskbar = false;
      base.Load += new EventHandler(this.Frm_KeyWordsEdit_Load);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      ((ISupportInitialize)(this.nup_Sort)).EndInit();
      ((ISupportInitialize)(this.dsKeyWordKind)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      base.ResumeLayout(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnOK_Click(object sender, EventArgs e)
    {
      // Checks run in this order, and the first empty field gets focus and ends the save.
      if (this.cb_Kind.Text.Trim() == "")
      {
        MessageBox.Show(MsgStr.KindEmpty(), MsgStr.Caption());
        this.cb_Kind.Focus();
        return;
      }
      if (this.tb_MenuStr.Text.Trim() == "")
      {
        MessageBox.Show(MsgStr.MenuEmpty(), MsgStr.Caption());
        this.tb_MenuStr.Focus();
        return;
      }
      if (this.tb_Code.Text.Trim() == "")
      {
        MessageBox.Show(MsgStr.CodeEmpty(), MsgStr.Caption());
        this.tb_Code.Focus();
        return;
      }
      if (this.htb_Str.Html.Trim() == "")
      {
        MessageBox.Show(MsgStr.ReplyEmpty(), MsgStr.Caption());
        this.htb_Str.Focus();
        return;
      }
      // Entries are compared exactly as typed, with spaces kept. "a,a" is rejected but "a, a" is
      // not. "a,,,b" is also rejected, because it yields two empty entries.
      string[] strArray = this.tb_Code.Text.Split(new char[] { ',' });
      for (int i = 0; i < strArray.Length; i++)
      {
        for (int j = i + 1; j < strArray.Length; j++)
        {
          if (strArray[i] == strArray[j])
          {
            MessageBox.Show(MsgStr.CodeRepeat(), MsgStr.Caption());
            return;
          }
        }
      }
      try
      {
        this._dr["MenuStr"] = this.tb_MenuStr.Text;
        this._dr["Code"] = this.tb_Code.Text;
        this._dr["Str"] = this.htb_Str.Html;
        // With any status but 0, neither timestamp is touched here.
        if (this.Kws_statut == 0)
        {
          this._dr["UpdateTime"] = DateTime.Now;
          this._dr["CreateTime"] = DateTime.Now;
        }
        this._dr["SortNo"] = this.nup_Sort.Value;
        this._dr["Lng"] = this.comboBox1.SelectedValue;
        this._dr["KindID"] = this.cb_Kind.SelectedValue;
        // This closes the modal dialog with OK. It is reached only if every assignment above
        // succeeds. Otherwise the error text is shown and the dialog stays open.
        this.DialogResult = DialogResult.OK;
      }
      catch (Exception exception)
      {
        MessageBox.Show(exception.Message);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cb_Kind1_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.resetcbkind1();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void resetcbkind1()
    {
      // Only kinds whose Lng equals the selected language are shown, ordered by Sort. Rebinding
      // replaces the kind list, so the earlier kind choice is not kept.
      DataView view = new DataView(this.dsKeyWordKind.DataTable1, "Lng = '" + this.comboBox1.SelectedValue + "'", "Sort", DataViewRowState.CurrentRows);
      this.cb_Kind.DataSource = view;
      this.cb_Kind.DisplayMember = "KindName";
      this.cb_Kind.ValueMember = "ID";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Frm_KeyWordsEdit_Load(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Frm_KeyWordsEdit(int Status, ArrayList arry)
    {
      this.InitializeComponent();
      this.Font = UIHelper.GetDefaultFont();
      foreach (Control control in this.Controls)
      {
        UIHelper.ApplyFont(control);
      }
      // Field i of each entry goes to column i. An entry with fewer fields than the table has
      // columns throws. Extra fields are ignored.
      for (int i = 0; i < arry.Count; i++)
      {
        string[] strArray = arry[i].ToString().Split(new char[] { '|' });
        DataRow row = this.dsKeyWordKind.DataTable1.NewRow();
        for (int index = 0; index < this.dsKeyWordKind.DataTable1.Columns.Count; index++)
        {
          row[index] = strArray[index];
        }
        this.dsKeyWordKind.DataTable1.Rows.Add(row);
      }
      // Marks the loaded kinds as unchanged rows.
      this.dsKeyWordKind.AcceptChanges();
      this.comboBox1.DataSource = PublicData.Instance.LngTb;
      this.comboBox1.DisplayMember = "LngName";
      this.comboBox1.ValueMember = "LngID";
      // num ends as the index of the first language row whose LngID matches the code for the saved
      // language setting.
      int num = 0;
      foreach (DataRow row2 in PublicData.Instance.LngTb.Rows)
      {
        if (row2["LngID"].ToString() == UIHelper.GetLngCode(Properties.Settings.Default.lng))
        {
          break;
        }
        num++;
      }
      this.comboBox1.SelectedIndex = num;
      this.Kws_statut = Status;
      // Binds the kind list to the languages chosen above, using the same filter as resetcbkind1.
      DataView view = new DataView(this.dsKeyWordKind.DataTable1, "Lng = '" + this.comboBox1.SelectedValue + "'", "Sort", DataViewRowState.CurrentRows);
      this.cb_Kind.DataSource = view;
      this.cb_Kind.DisplayMember = "KindName";
      this.cb_Kind.ValueMember = "ID";
    }

    public DataRow DR
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._dr;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._dr = value;
        if (this.Kws_statut == 1)
        {
          // The language is set before the kind. The language change fires SelectedIndexChanged,
          // which rebinds cb_Kind, and that rebind would drop a kind chosen earlier.
          this.comboBox1.SelectedValue = this._dr["Lng"];
        }
        this.cb_Kind.SelectedValue = this._dr["KindID"].ToString();
        this.tb_MenuStr.Text = this._dr["MenuStr"].ToString();
        this.tb_Code.Text = this._dr["Code"].ToString();
        this.htb_Str.Html = this._dr["Str"].ToString();
        this.nup_Sort.Value = CheckData.Check_Decimal(this._dr["SortNo"]);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TBCode_Validated(object sender, EventArgs e)
    {
      // Full-width commas and both kinds of semicolon become ASCII commas, so the duplicate check
      // in btnOK_Click splits on them. For example, "a；b" becomes "a,b".
      this.tb_Code.Text = this.tb_Code.Text.Replace("，", ",").Replace("；", ",").Replace(";", ",");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TbSort_Validating(object sender, CancelEventArgs e)
    {
      decimal num = this.nup_Sort.Value;
      int sort;
      // A value with a fraction, such as 1.5, fails the integer parse. That value, or a negative
      // one, cancels validation and keeps focus on the field.
      if (!int.TryParse(num.ToString(), out sort))
      {
        MessageBox.Show(MsgStr.SortError(), MsgStr.Caption());
        e.Cancel = true;
        return;
      }
      if (sort < 0)
      {
        MessageBox.Show(MsgStr.SortError(), MsgStr.Caption());
        e.Cancel = true;
      }
    }
  }
}
