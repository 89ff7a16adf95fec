/*
 * Lets the user edit a set of extra search filters held in the public SearchData struct AdvSearch,
 * which the caller fills before showing the form and reads back after an OK result. On Load the
 * combo boxes are filled from the owning frmReserve's status table and from
 * ReserveData.LoadSearchData, and then each control is set from AdvSearch. The Validating handlers
 * reject age and number text that does not parse. findButton_Click rebuilds AdvSearch from the
 * controls and closes the form with DialogResult.OK.
 */
using SolteTro.LR.Dialog;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
  public class frmAdvSearch : Form
  {
    /// <summary>
    /// Set by the caller before the form loads. Because it is a struct, the caller must read this
    /// field back after the dialog closes to see the edited values.
    /// </summary>
    public SearchData AdvSearch;
    private IContainer components;
    private Button cancelButton;
    private Button findButton;
    private Label nameLabel;
    private ComboBox departmentComboBox;
    private Label departmentLabel;
    private ComboBox diseaseComboBox;
    private Label diseaseLabel;
    private ComboBox doctorComboBox;
    private Label doctorLabel;
    private ComboBox statusComboBox;
    private Label statusLabel;
    private TextBox uidTextBox;
    private Label uidLabel;
    private TextBox regionTextBox;
    private Label regionLabel;
    private TextBox pageUrlTextBox;
    private Label pageUrlLabel;
    private ComboBox sexComboBox;
    private Label sexLabel;
    private TextBox nameTextBox;
    private TextBox ageTextBox;
    private Label ageLabel;
    private TextBox telephoneTextBox;
    private Label telephoneLabel;
    private TextBox remarkTextBox;
    private Label remarkLabel;
    private TextBox numTextBox;
    private Label numLabel;
    private Label separatorLabel;
    private ComboBox operatorComboBox;
    private Label operatorLabel;

    public frmAdvSearch()
      : base()
    {
      this.components = (IContainer) null;
      this.InitializeComponent();
      // Runs after InitializeComponent, so it replaces the designer font. AutoScaleMode is None,
      // so the fixed layout is not rescaled to the new font.
      this.Font = (Font) FormFont.FF_SYS_21();
    }

    private void frmAdvSearch_Load(object sender, EventArgs e)
    {
      // The leading empty item lets the sex filter be cleared even though the box is DropDownList.
      this.sexComboBox.Items.AddRange((object[]) new string[3]
      {
        "",
        Resources.SexMale,
        Resources.SexFemale
      });
      // This cast requires Owner to be a frmReserve or null. Any other owner type throws
      // InvalidCastException.
      frmReserve frmReserve = (frmReserve) this.Owner;
      if (frmReserve != null && frmReserve.TBReserveStatus.Rows.Count > 0)
      {
        this.statusComboBox.Items.Clear();
        // Works on a copy so that the extra row added below never reaches the owner's table.
        DataTable dataTable = (DataTable) frmReserve.TBReserveStatus.Copy();
        DataRow dataRow = dataTable.NewRow();
        object[] objArray = new object[2];
        objArray[0] = (object) "不限定";
        objArray[1] = (object) "";
        dataRow.ItemArray = objArray;
        dataTable.Rows.Add(dataRow);
        // findButton_Click treats SelectedIndex 0 as "no status filter", so whichever row this
        // sort puts first acts as that choice.
        dataTable.DefaultView.Sort = "zhuangtaiksh";
        this.statusComboBox.DataSource = (object) dataTable.DefaultView;
        this.statusComboBox.ValueMember = "zhuangtaiksh";
        this.statusComboBox.DisplayMember = "状态";
      }
      string[] departmentList = (string[]) null;
      string[] diseaseList = (string[]) null;
      string[] doctorList = (string[]) null;
      string[] operatorList = (string[]) null;
      SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind) PublicData.Instance.quanxianint;
      // The permission flag is true for admins, or when the k33 bit is set in quanxianint.
      bool flag = PublicData.Instance.IsAdmin || (operatorkind & SetOperatorFrm.operatorkind.k33) != 0;
      // Any list left null is skipped below, which leaves that combo box with only free text.
      ReserveData.LoadSearchData(flag, ref departmentList, ref doctorList, ref diseaseList, ref operatorList);
      if (departmentList != null)
        this.departmentComboBox.Items.AddRange((object[]) departmentList);
      if (diseaseList != null)
        this.diseaseComboBox.Items.AddRange((object[]) diseaseList);
      if (doctorList != null)
        this.doctorComboBox.Items.AddRange((object[]) doctorList);
      if (operatorList != null)
        this.operatorComboBox.Items.AddRange((object[]) operatorList);
      this.departmentComboBox.Text = this.AdvSearch.department;
      this.doctorComboBox.Text = this.AdvSearch.doctor;
      this.diseaseComboBox.Text = this.AdvSearch.disease;
      // If no bound row has this value, no status is selected.
      this.statusComboBox.SelectedValue = (object) this.AdvSearch.status;
      this.uidTextBox.Text = this.AdvSearch.uid;
      this.regionTextBox.Text = this.AdvSearch.region;
      this.pageUrlTextBox.Text = this.AdvSearch.pageurl;
      this.remarkTextBox.Text = this.AdvSearch.remark;
      this.sexComboBox.Text = this.AdvSearch.sex;
      // An age of -1 means unset and leaves the box empty. num is shown only when it is above 0.
      if (this.AdvSearch.age > -1)
        this.ageTextBox.Text = this.AdvSearch.age.ToString();
      this.nameTextBox.Text = this.AdvSearch.name;
      this.telephoneTextBox.Text = this.AdvSearch.telephone;
      if (this.AdvSearch.num > 0)
        this.numTextBox.Text = this.AdvSearch.num.ToString();
      this.operatorComboBox.Text = this.AdvSearch.operatorname;
    }

    /// <summary>
    /// Blank input passes. Setting e.Cancel keeps focus in the box until the text parses as an int,
    /// which stops findButton_Click from reading unparsable age text.
    /// </summary>
    private void ageTextBox_Validating(object sender, CancelEventArgs e)
    {
      if (string.IsNullOrEmpty(this.ageTextBox.Text.Trim()))
        return;
      try
      {
        int num = 0;
        if (!int.TryParse(this.ageTextBox.Text.Trim(), out num))
        {
          int num2 = (int) MessageBox.Show(Resources.AgeNotNumeric, Resources.PromptTitle);
          e.Cancel = true;
        }
      }
      catch
      {
        int num = (int) MessageBox.Show(Resources.AgeNotNumeric, Resources.PromptTitle);
        e.Cancel = true;
      }
    }

    private void numTextBox_Validating(object sender, CancelEventArgs e)
    {
      if (string.IsNullOrEmpty(this.numTextBox.Text.Trim()))
        return;
      try
      {
        int num = 0;
        if (!int.TryParse(this.numTextBox.Text.Trim(), out num))
        {
          int num2 = (int) MessageBox.Show(Resources.NumNotNumeric, Resources.PromptTitle);
          e.Cancel = true;
        }
      }
      catch
      {
        int num = (int) MessageBox.Show(Resources.NumNotNumeric, Resources.PromptTitle);
        e.Cancel = true;
      }
    }

    private void findButton_Click(object sender, EventArgs e)
    {
      // Starts from a fresh struct so that no old value remains. age and status then get -1 as
      // their "not set" value.
      this.AdvSearch = default (SearchData);
      this.AdvSearch.age = -1;
      this.AdvSearch.status = -1;
      this.AdvSearch.department = this.departmentComboBox.Text;
      this.AdvSearch.doctor = this.doctorComboBox.Text;
      this.AdvSearch.disease = this.diseaseComboBox.Text;
      if (this.statusComboBox.SelectedValue != null && this.statusComboBox.SelectedIndex != 0)
        this.AdvSearch.status = CheckData.Check_Int((object) this.statusComboBox.SelectedValue);
      this.AdvSearch.uid = this.uidTextBox.Text.Trim();
      this.AdvSearch.region = this.regionTextBox.Text.Trim();
      this.AdvSearch.pageurl = this.pageUrlTextBox.Text.Trim();
      this.AdvSearch.remark = this.remarkTextBox.Text.Trim();
      this.AdvSearch.sex = this.sexComboBox.Text.Trim();
      if (!string.IsNullOrEmpty(this.ageTextBox.Text.Trim()))
        this.AdvSearch.age = CheckData.Check_Int((object) this.ageTextBox.Text.Trim());
      this.AdvSearch.name = this.nameTextBox.Text.Trim();
      this.AdvSearch.telephone = this.telephoneTextBox.Text.Trim();
      // Unlike age, num goes through Check_Int even when the box is empty, so it has no -1
      // sentinel.
      this.AdvSearch.num = CheckData.Check_Int((object) this.numTextBox.Text.Trim());
      this.AdvSearch.operatorname = this.operatorComboBox.Text.Trim();
      // Setting DialogResult closes the modal dialog. The cancel button closes it without writing
      // to AdvSearch.
      this.DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed-size layout and wires the Load, Click and Validating handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.cancelButton = new Button();
      this.findButton = new Button();
      this.nameLabel = new Label();
      this.departmentComboBox = new ComboBox();
      this.departmentLabel = new Label();
      this.diseaseComboBox = new ComboBox();
      this.diseaseLabel = new Label();
      this.doctorComboBox = new ComboBox();
      this.doctorLabel = new Label();
      this.statusComboBox = new ComboBox();
      this.statusLabel = new Label();
      this.uidTextBox = new TextBox();
      this.uidLabel = new Label();
      this.regionTextBox = new TextBox();
      this.regionLabel = new Label();
      this.pageUrlTextBox = new TextBox();
      this.pageUrlLabel = new Label();
      this.sexComboBox = new ComboBox();
      this.sexLabel = new Label();
      this.nameTextBox = new TextBox();
      this.ageTextBox = new TextBox();
      this.ageLabel = new Label();
      this.telephoneTextBox = new TextBox();
      this.telephoneLabel = new Label();
      this.remarkTextBox = new TextBox();
      this.remarkLabel = new Label();
      this.numTextBox = new TextBox();
      this.numLabel = new Label();
      this.separatorLabel = new Label();
      this.operatorComboBox = new ComboBox();
      this.operatorLabel = new Label();
      this.SuspendLayout();
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(263, 372);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(75, 25);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.Text = "取消";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.findButton.Location = new Point(182, 372);
      this.findButton.Name = "FindButton";
      this.findButton.Size = new Size(75, 25);
      this.findButton.TabIndex = 4;
      this.findButton.Text = "查找";
      this.findButton.UseVisualStyleBackColor = true;
      this.findButton.Click += new EventHandler(this.findButton_Click);
      this.nameLabel.AutoSize = true;
      this.nameLabel.Location = new Point(6, 259);
      this.nameLabel.Name = "nameLabel";
      this.nameLabel.Size = new Size(35, 12);
      this.nameLabel.TabIndex = 6;
      this.nameLabel.Text = "预约人";
      this.departmentComboBox.FormattingEnabled = true;
      this.departmentComboBox.Location = new Point(67, 6);
      this.departmentComboBox.Name = "comboboxdepartment";
      this.departmentComboBox.Size = new Size(241, 20);
      this.departmentComboBox.TabIndex = 8;
      this.departmentLabel.AutoSize = true;
      this.departmentLabel.Location = new Point(6, 10);
      this.departmentLabel.Name = "departmentLabel";
      this.departmentLabel.Size = new Size(35, 12);
      this.departmentLabel.TabIndex = 7;
      this.departmentLabel.Text = "体检类别";
      this.diseaseComboBox.FormattingEnabled = true;
      this.diseaseComboBox.Location = new Point(67, 62);
      this.diseaseComboBox.Name = "comboboxcombosubjoin";
      this.diseaseComboBox.Size = new Size(241, 20);
      this.diseaseComboBox.TabIndex = 19;
      this.diseaseLabel.AutoSize = true;
      this.diseaseLabel.Location = new Point(6, 65);
      this.diseaseLabel.Name = "diseaseLabel";
      this.diseaseLabel.Size = new Size(59, 12);
      this.diseaseLabel.TabIndex = 18;
      this.diseaseLabel.Text = "体检类别";
      this.doctorComboBox.FormattingEnabled = true;
      this.doctorComboBox.Location = new Point(67, 34);
      this.doctorComboBox.Name = "comboboxdoctor";
      this.doctorComboBox.Size = new Size(241, 20);
      this.doctorComboBox.TabIndex = 17;
      this.doctorLabel.AutoSize = true;
      this.doctorLabel.Location = new Point(6, 37);
      this.doctorLabel.Name = "doctorLabel";
      this.doctorLabel.Size = new Size(59, 12);
      this.doctorLabel.TabIndex = 16;
      this.doctorLabel.Text = "客户名称";
      this.statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.statusComboBox.FormattingEnabled = true;
      this.statusComboBox.Location = new Point(67, 90);
      this.statusComboBox.Name = "comboboxcombosubjoin";
      this.statusComboBox.Size = new Size(241, 20);
      this.statusComboBox.TabIndex = 21;
      this.statusLabel.AutoSize = true;
      this.statusLabel.Location = new Point(6, 93);
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Size = new Size(59, 12);
      this.statusLabel.TabIndex = 20;
      this.statusLabel.Text = "单位名称";
      this.uidTextBox.Location = new Point(67, 120);
      this.uidTextBox.Name = "TextPUIDAEdit";
      this.uidTextBox.Size = new Size(241, 21);
      this.uidTextBox.TabIndex = 23;
      this.uidLabel.AutoSize = true;
      this.uidLabel.Location = new Point(6, 123);
      this.uidLabel.Name = "uidLabel";
      this.uidLabel.Size = new Size(59, 12);
      this.uidLabel.TabIndex = 22;
      this.uidLabel.Text = "体检编号";
      this.regionTextBox.Location = new Point(67, 147);
      this.regionTextBox.Name = "TextrNoAEdit";
      this.regionTextBox.Size = new Size(241, 21);
      this.regionTextBox.TabIndex = 25;
      this.regionLabel.AutoSize = true;
      this.regionLabel.Location = new Point(6, 149);
      this.regionLabel.Name = "regionLabel";
      this.regionLabel.Size = new Size(59, 12);
      this.regionLabel.TabIndex = 24;
      this.regionLabel.Text = "性别";
      this.pageUrlTextBox.Location = new Point(67, 174);
      this.pageUrlTextBox.Name = "textBoxTXRAEdit";
      this.pageUrlTextBox.Size = new Size(241, 21);
      this.pageUrlTextBox.TabIndex = 27;
      this.pageUrlLabel.AutoSize = true;
      this.pageUrlLabel.Location = new Point(6, 176);
      this.pageUrlLabel.Name = "pageUrlLabel";
      this.pageUrlLabel.Size = new Size(59, 12);
      this.pageUrlLabel.TabIndex = 26;
      this.pageUrlLabel.Text = "页面链接";
      this.sexComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.sexComboBox.FormattingEnabled = true;
      this.sexComboBox.Location = new Point(67, 228);
      this.sexComboBox.Name = "ComboxDxAEdit";
      this.sexComboBox.Size = new Size(57, 20);
      this.sexComboBox.TabIndex = 29;
      this.sexLabel.AutoSize = true;
      this.sexLabel.Location = new Point(6, 232);
      this.sexLabel.Name = "sexLabel";
      this.sexLabel.Size = new Size(35, 12);
      this.sexLabel.TabIndex = 28;
      this.sexLabel.Text = "联系方式";
      this.nameTextBox.Location = new Point(67, 257);
      this.nameTextBox.Name = "TextNameAEdit";
      this.nameTextBox.Size = new Size(241, 21);
      this.nameTextBox.TabIndex = 30;
      this.ageTextBox.Location = new Point(251, 229);
      this.ageTextBox.Name = "Period12MaskedEdit";
      this.ageTextBox.Size = new Size(57, 21);
      this.ageTextBox.TabIndex = 32;
      this.ageTextBox.Validating += new CancelEventHandler(this.ageTextBox_Validating);
      this.ageLabel.AutoSize = true;
      this.ageLabel.Location = new Point(212, 232);
      this.ageLabel.Name = "ageLabel";
      this.ageLabel.Size = new Size(35, 12);
      this.ageLabel.TabIndex = 31;
      this.ageLabel.Text = "岁 到";
      this.telephoneTextBox.Location = new Point(67, 284);
      this.telephoneTextBox.Name = "PhoneReserveAEdit";
      this.telephoneTextBox.Size = new Size(241, 21);
      this.telephoneTextBox.TabIndex = 34;
      this.telephoneLabel.AutoSize = true;
      this.telephoneLabel.Location = new Point(6, 288);
      this.telephoneLabel.Name = "telephoneLabel";
      this.telephoneLabel.Size = new Size(35, 12);
      this.telephoneLabel.TabIndex = 33;
      this.telephoneLabel.Text = "编号";
      this.remarkTextBox.Location = new Point(67, 201);
      this.remarkTextBox.Name = "RemarkAEdit";
      this.remarkTextBox.Size = new Size(241, 21);
      this.remarkTextBox.TabIndex = 36;
      this.remarkLabel.AutoSize = true;
      this.remarkLabel.Location = new Point(6, 205);
      this.remarkLabel.Name = "remarkLabel";
      this.remarkLabel.Size = new Size(35, 12);
      this.remarkLabel.TabIndex = 35;
      this.remarkLabel.Text = "操作员";
      this.numTextBox.Location = new Point(67, 311);
      this.numTextBox.Name = "TextDxrAEdit";
      this.numTextBox.Size = new Size(241, 21);
      this.numTextBox.TabIndex = 38;
      this.numTextBox.Validating += new CancelEventHandler(this.numTextBox_Validating);
      this.numLabel.AutoSize = true;
      this.numLabel.Location = new Point(6, 315);
      this.numLabel.Name = "numLabel";
      this.numLabel.Size = new Size(47, 12);
      this.numLabel.TabIndex = 37;
      this.numLabel.Text = "体检地点";
      this.separatorLabel.BorderStyle = BorderStyle.Fixed3D;
      this.separatorLabel.Location = new Point(3, 366);
      this.separatorLabel.Name = "Label43";
      this.separatorLabel.Size = new Size(336, 1);
      this.separatorLabel.TabIndex = 39;
      this.operatorComboBox.FormattingEnabled = true;
      this.operatorComboBox.Location = new Point(67, 338);
      this.operatorComboBox.Name = "comboboxoperator";
      this.operatorComboBox.Size = new Size(241, 20);
      this.operatorComboBox.TabIndex = 41;
      this.operatorLabel.AutoSize = true;
      this.operatorLabel.Location = new Point(6, 341);
      this.operatorLabel.Name = "operatorLabel";
      this.operatorLabel.Size = new Size(59, 12);
      this.operatorLabel.TabIndex = 40;
      this.operatorLabel.Text = "备注";
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size(341, 400);
      this.Controls.Add((Control) this.operatorComboBox);
      this.Controls.Add((Control) this.operatorLabel);
      this.Controls.Add((Control) this.separatorLabel);
      this.Controls.Add((Control) this.numTextBox);
      this.Controls.Add((Control) this.numLabel);
      this.Controls.Add((Control) this.remarkTextBox);
      this.Controls.Add((Control) this.remarkLabel);
      this.Controls.Add((Control) this.telephoneTextBox);
      this.Controls.Add((Control) this.telephoneLabel);
      this.Controls.Add((Control) this.ageTextBox);
      this.Controls.Add((Control) this.ageLabel);
      this.Controls.Add((Control) this.nameTextBox);
      this.Controls.Add((Control) this.sexComboBox);
      this.Controls.Add((Control) this.sexLabel);
      this.Controls.Add((Control) this.pageUrlTextBox);
      this.Controls.Add((Control) this.pageUrlLabel);
      this.Controls.Add((Control) this.regionTextBox);
      this.Controls.Add((Control) this.regionLabel);
      this.Controls.Add((Control) this.uidTextBox);
      this.Controls.Add((Control) this.uidLabel);
      this.Controls.Add((Control) this.statusComboBox);
      this.Controls.Add((Control) this.statusLabel);
      this.Controls.Add((Control) this.diseaseComboBox);
      this.Controls.Add((Control) this.diseaseLabel);
      this.Controls.Add((Control) this.doctorComboBox);
      this.Controls.Add((Control) this.doctorLabel);
      this.Controls.Add((Control) this.departmentComboBox);
      this.Controls.Add((Control) this.departmentLabel);
      this.Controls.Add((Control) this.nameLabel);
      this.Controls.Add((Control) this.cancelButton);
      this.Controls.Add((Control) this.findButton);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Reserve_ZhongHe";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "其他查询条件";
      this.Load += new EventHandler(this.frmAdvSearch_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
