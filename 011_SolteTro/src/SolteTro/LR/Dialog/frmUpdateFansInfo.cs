/*
 * A modal WinForms dialog for viewing and editing one contact's details: a head image, a read-only
 * nickname, and editable remark name, age, mobile, wx code and remark. Callers set the public
 * properties before showing the form and read them back after it closes. The save button closes
 * the dialog with OK, and the close button closes it with Cancel.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class UpdateFansInfoFrm : Form
    {
        private IContainer components;
        private PictureBox HeadImg_pb;
        private Label lbNickName;
        private TextBox NickName_txt;
        private TextBox RemarkName_txt;
        private Label lbRemarkName;
        private TextBox Mobile_txt;
        private Label lbMoblie;
        private TextBox wxCode_txt;
        private Label lbWXCode;
        private TextBox Remark_txt;
        private Label lbRemark;
        private TextBox Age_txt;
        private Label lbAge;
        private Button SaveBtn;
        private Button close;

        public UpdateFansInfoFrm()
        {
            this.InitializeComponent();
            // The font is set after InitializeComponent, so it overrides any font the designer
            // code applied to the form.
            base.Font = LocalInfo.GetDefaultFont();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it and makes ShowDialog return OK; no
            // field is checked first.
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.HeadImg_pb = new PictureBox();
            this.lbNickName = new Label();
            this.NickName_txt = new TextBox();
            this.RemarkName_txt = new TextBox();
            this.lbRemarkName = new Label();
            this.Mobile_txt = new TextBox();
            this.lbMoblie = new Label();
            this.wxCode_txt = new TextBox();
            this.lbWXCode = new Label();
            this.Remark_txt = new TextBox();
            this.lbRemark = new Label();
            this.Age_txt = new TextBox();
            this.lbAge = new Label();
            this.SaveBtn = new Button();
            this.close = new Button();
            ((ISupportInitialize)this.HeadImg_pb).BeginInit();
            base.SuspendLayout();
            this.HeadImg_pb.Location = new Point(110, 9);
            this.HeadImg_pb.Name = "HeadImg_pb";
            this.HeadImg_pb.Size = new Size(300, 300);
            this.HeadImg_pb.SizeMode = PictureBoxSizeMode.Zoom;
            this.HeadImg_pb.TabIndex = 0;
            this.HeadImg_pb.TabStop = false;
            this.lbNickName.AutoSize = true;
            this.lbNickName.Location = new Point(0x35, 328);
            this.lbNickName.Name = "lbNickName";
            this.lbNickName.Size = new Size(0x2d, 15);
            this.lbNickName.TabIndex = 1;
            this.lbNickName.Text = "昵 称";
            this.NickName_txt.Location = new Point(0x6d, 0x144);
            this.NickName_txt.Name = "NickName_txt";
            this.NickName_txt.Enabled = false;
            this.NickName_txt.Size = new Size(300, 25);
            this.NickName_txt.TabIndex = 2;
            this.RemarkName_txt.Location = new Point(0x6d, 0x16c);
            this.RemarkName_txt.Name = "RemarkName_txt";
            this.RemarkName_txt.Size = new Size(300, 25);
            this.RemarkName_txt.TabIndex = 4;
            this.lbRemarkName.AutoSize = true;
            this.lbRemarkName.Location = new Point(23, 369);
            this.lbRemarkName.Name = "lbRemarkName";
            this.lbRemarkName.Size = new Size(75, 15);
            this.lbRemarkName.TabIndex = 3;
            this.lbRemarkName.Text = "备注名";
            this.Mobile_txt.Location = new Point(0x6d, 444);
            this.Mobile_txt.Name = "Mobile_txt";
            this.Mobile_txt.Size = new Size(300, 25);
            this.Mobile_txt.TabIndex = 8;
            this.lbMoblie.AutoSize = true;
            this.lbMoblie.Location = new Point(0x35, 450);
            this.lbMoblie.Name = "lbMoblie";
            this.lbMoblie.Size = new Size(0x2d, 15);
            this.lbMoblie.TabIndex = 7;
            this.lbMoblie.Text = "手机号";
            this.wxCode_txt.Location = new Point(0x6d, 484);
            this.wxCode_txt.Name = "wxCode_txt";
            this.wxCode_txt.Size = new Size(300, 25);
            this.wxCode_txt.TabIndex = 10;
            this.lbWXCode.AutoSize = true;
            this.lbWXCode.Location = new Point(23, 489);
            this.lbWXCode.Name = "lbWXCode";
            this.lbWXCode.Size = new Size(75, 15);
            this.lbWXCode.TabIndex = 9;
            this.lbWXCode.Text = "微信号";
            this.Remark_txt.Location = new Point(0x6d, 524);
            this.Remark_txt.Multiline = true;
            this.Remark_txt.Name = "Remark_txt";
            this.Remark_txt.Size = new Size(300, 0x4a);
            this.Remark_txt.TabIndex = 12;
            this.lbRemark.AutoSize = true;
            this.lbRemark.Location = new Point(0x35, 528);
            this.lbRemark.Name = "lbRemark";
            this.lbRemark.Size = new Size(0x2d, 15);
            this.lbRemark.TabIndex = 11;
            this.lbRemark.Text = "备注 ";
            this.Age_txt.Location = new Point(0x6d, 404);
            this.Age_txt.Name = "Age_txt";
            this.Age_txt.Size = new Size(300, 25);
            this.Age_txt.TabIndex = 6;
            this.lbAge.AutoSize = true;
            this.lbAge.Location = new Point(0x35, 409);
            this.lbAge.Name = "lbAge";
            this.lbAge.Size = new Size(0x2d, 15);
            this.lbAge.TabIndex = 5;
            this.lbAge.Text = "年龄 ";
            this.SaveBtn.Location = new Point(316, 622);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new Size(0x4b, 0x19);
            this.SaveBtn.TabIndex = 13;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new EventHandler(this.SaveBtn_Click);
            this.close.DialogResult = DialogResult.Cancel;
            this.close.Location = new Point(0x193, 622);
            this.close.Name = "close";
            this.close.Size = new Size(0x4b, 0x19);
            this.close.TabIndex = 14;
            this.close.Text = "关闭";
            this.close.UseVisualStyleBackColor = true;
            this.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x1f5, 0x293);
            base.Controls.Add(this.close);
            base.Controls.Add(this.SaveBtn);
            base.Controls.Add(this.Remark_txt);
            base.Controls.Add(this.lbRemark);
            base.Controls.Add(this.wxCode_txt);
            base.Controls.Add(this.lbWXCode);
            base.Controls.Add(this.Mobile_txt);
            base.Controls.Add(this.lbMoblie);
            base.Controls.Add(this.Age_txt);
            base.Controls.Add(this.lbAge);
            base.Controls.Add(this.RemarkName_txt);
            base.Controls.Add(this.lbRemarkName);
            base.Controls.Add(this.NickName_txt);
            base.Controls.Add(this.lbNickName);
            base.Controls.Add(this.HeadImg_pb);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmUpdateFansInfo";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "系统提示";
            ((ISupportInitialize)this.HeadImg_pb).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public string NickName
        {
            get
            {
                // Each text getter returns the box text trimmed, so "  abc " reads back as "abc";
                // setters store the value as given.
                return (this.NickName_txt.Text.Trim() as string);
            }
            set
            {
                this.NickName_txt.Text = value;
            }
        }

        public string RemarkName
        {
            get
            {
                return (this.RemarkName_txt.Text.Trim() as string);
            }
            set
            {
                this.RemarkName_txt.Text = value;
            }
        }

        public string Mobile
        {
            get
            {
                return (this.Mobile_txt.Text.Trim() as string);
            }
            set
            {
                this.Mobile_txt.Text = value;
            }
        }

        public string WXCode
        {
            get
            {
                return (this.wxCode_txt.Text.Trim() as string);
            }
            set
            {
                this.wxCode_txt.Text = value;
            }
        }

        public string Remark
        {
            get
            {
                return (this.Remark_txt.Text.Trim() as string);
            }
            set
            {
                this.Remark_txt.Text = value;
            }
        }

        public string Age
        {
            get
            {
                int dataInt = CheckData.Check_Int(this.Age_txt.Text.Trim());
                // When Check_Int yields 0, the getter returns an empty string, so that result
                // cannot be told apart from a blank box. Any other result is rebuilt from the int,
                // so a result of 25 reads back as "25".
                if (dataInt == 0)
                {
                    return "";
                }
                else
                {
                    return dataInt.ToString();
                }
            }
            set
            {
                this.Age_txt.Text = value.ToString();
            }
        }

        public string HeadImg
        {
            set
            {
                // The PictureBox loads the image from this location and shows it zoomed to fit its
                // 300×300 box; the getter returns the stored location.
                this.HeadImg_pb.ImageLocation = value;
            }
            get
            {
                return (this.HeadImg_pb.ImageLocation as string);
            }
        }
    }
}
