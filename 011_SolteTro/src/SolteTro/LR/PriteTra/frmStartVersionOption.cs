/*
 * A borderless dialog that offers two choices and a close area, and reports the pick through
 * nStartOption and DialogResult. The constructor builds the controls with InitializeComponent. It
 * then resizes and places them as fractions of a fixed 415×295 form, sets their images and, if a
 * RunPlug check passes, relabels the first option. Hover handlers swap each option panel's
 * background image. Click handlers on each panel and its label set nStartOption to 1 or 2 with OK,
 * or to 0 with Cancel from the close area. MouseDown and MouseMove together let the user drag the
 * form by its own surface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.PriteTra
{
    public class frmAnalysisVersionOption : Form
    {
        #region constructor and destructor
        private IContainer components;

        private Panel pb_False;

        private Panel pb_Ture;

        private Panel lClose;

        private Label lbTFalse;

        private Label lbTture;

        /// <summary>
        /// Choice recorded as the dialog closes: 0 for the close area, 1 for the first option, 2
        /// for the second; it stays 0 if nothing is clicked.
        /// </summary>
        public int nStartOption = 0;

        /// <summary>
        /// Offset of the cursor inside the form, captured on MouseDown and subtracted on MouseMove.
        /// </summary>
        public Point mPoint = new Point();

        /// <summary>
        /// 构造函数
        /// </summary>
        public frmAnalysisVersionOption()
        {
            try
            {
                InitializeComponent();

                // Fixed outer size; every control size and position below is computed from it, so
                // changing it rescales the whole layout and overrides the sizes set in
                // InitializeComponent.
                this.Size = new System.Drawing.Size(415, 295);
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;//显示在屏幕中央
                this.BackgroundImage = SolteTro.LR.Properties.Resources.kSW1xklVgy();
                this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

                //设置《取消》按钮的大小和坐标位置
                this.lClose.Cursor = System.Windows.Forms.Cursors.Hand;
                this.lClose.BackColor = System.Drawing.Color.Transparent;
                // Convert.ToInt32 rounds to nearest: 415×0.13=53.95 gives 54 wide and 295×0.2
                // gives 59 high; the next line places the area at (357, 3), near the top-right
                // corner.
                this.lClose.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.13), Convert.ToInt32(this.Height * 0.2));//用代码方式设置控件的大小
                this.lClose.Location = new System.Drawing.Point(Convert.ToInt32(this.Width * 0.86), Convert.ToInt32(this.Height * 0.01));
                this.lClose.Click += new EventHandler(this.lClose_Click);

                //设置选项一按钮的大小和坐标位置
                this.pb_Ture.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pb_Ture.BackColor = System.Drawing.Color.Transparent;
                this.pb_Ture.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.35), Convert.ToInt32(this.Height * 0.2));//用代码方式设置控件的大小
                // 415×0.12=49.8 gives 50 and 295×0.71=209.45 gives 209, so the first option sits
                // at (50, 209) with the 145×59 size from the line above.
                this.pb_Ture.Location = new System.Drawing.Point(Convert.ToInt32(this.Width * 0.12), Convert.ToInt32(this.Height * 0.71));
                // The label offset is relative to its parent panel: 145×0.16=23.2 gives 23 and
                // 59×0.28=16.52 gives 17.
                this.lbTture.Location = new System.Drawing.Point(Convert.ToInt32(this.pb_Ture.Width * 0.16), Convert.ToInt32(this.pb_Ture.Height * 0.28));
                this.pb_Ture.BackgroundImage = SolteTro.LR.Properties.Resources.HAX1T14NdC();//背景图片
                this.pb_Ture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                // When RunPlug.CheckNetVerExisit returns true for the string with id 40532, the
                // label text set in InitializeComponent is replaced with string 40540.
                if (RunPlug.CheckNetVerExisit(GetString(40532)))
                {
                    this.lbTture.Text = GetString(40540);
                }
                // Handlers go on both the panel and its label because the label covers part of the
                // panel and would otherwise take the hover and click events itself.
                this.pb_Ture.MouseHover += new EventHandler(this.OKYes_MouseENTER);
                this.lbTture.MouseHover += new EventHandler(this.OKYes_MouseENTER);
                this.pb_Ture.MouseLeave += new EventHandler(this.OKYes_MouseNoInto);
                this.lbTture.MouseLeave += new EventHandler(this.OKYes_MouseNoInto);
                this.pb_Ture.Click += new EventHandler(this.pb_Ture_Click);
                this.lbTture.Click += new EventHandler(this.lbTture_Click);

                //设置选项二按钮的大小和坐标位置
                this.pb_False.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pb_False.BackColor = Color.Transparent;
                this.pb_False.Size = new System.Drawing.Size(Convert.ToInt32(this.Width * 0.35), Convert.ToInt32(this.Height * 0.2));//用代码方式设置控件的大小
                // 415×0.52=215.8 gives 216, so the second option is at (216, 209): the same row
                // and size as the first option.
                this.pb_False.Location = new System.Drawing.Point(Convert.ToInt32(this.Width * 0.52), Convert.ToInt32(this.Height * 0.71));
                this.lbTFalse.Location = new System.Drawing.Point(Convert.ToInt32(this.pb_False.Width * 0.16), Convert.ToInt32(this.pb_False.Height * 0.28));
                this.pb_False.BackgroundImage = SolteTro.LR.Properties.Resources.HAX1T14NdC(); //背景图片
                this.pb_False.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                this.pb_False.MouseHover += new EventHandler(this.Out_MouseENTER);
                this.lbTFalse.MouseHover += new EventHandler(this.Out_MouseENTER);
                this.pb_False.MouseLeave += new EventHandler(this.Out_MouseNoInto);
                this.lbTFalse.MouseLeave += new EventHandler(this.Out_MouseNoInto);
                this.pb_False.Click += new EventHandler(this.pb_False_Click);
                this.lbTFalse.Click += new EventHandler(this.lbTFalse_Click);

                // Only the form's own surface is wired for dragging, so pressing on the panels or
                // labels does not move the window.
                this.MouseMove += new MouseEventHandler(this.WindowMouseMove);//窗体拖动效果
                this.MouseDown += new MouseEventHandler(this.WindowMouseDown);//窗体拖动效果
            }
            catch (Exception ex)
            {
                // A setup failure is logged and the result is preset to Cancel, so the form
                // reports Cancel unless a later click replaces it.
                MyDeBug.debug(ex);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">如果是托管资源，为true，非托管资源为false</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed state is being released and it exists; base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 取得界面文字
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static string GetString(int id)
        {
            // Every control name, font name and caption on this form is fetched here by numeric
            // id, and the result is cast to string.
            return (string)TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
        }

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        private void InitializeComponent()
        {
            this.pb_False = new System.Windows.Forms.Panel();
            this.lbTFalse = new System.Windows.Forms.Label();
            this.pb_Ture = new System.Windows.Forms.Panel();
            this.lbTture = new System.Windows.Forms.Label();
            this.lClose = new System.Windows.Forms.Panel();
            this.pb_False.SuspendLayout();
            this.pb_Ture.SuspendLayout();
            this.SuspendLayout();
            // 
            // pb_False
            // 
            this.pb_False.BackColor = System.Drawing.Color.DarkGray;
            this.pb_False.Controls.Add(this.lbTFalse);
            this.pb_False.Location = new System.Drawing.Point(247, 123);
            this.pb_False.Name = GetString(40320);
            this.pb_False.Size = new System.Drawing.Size(167, 47);
            this.pb_False.TabIndex = 5;
            // 
            // lbTFalse
            // 
            this.lbTFalse.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lbTFalse.AutoSize = true;
            this.lbTFalse.Font = new System.Drawing.Font(GetString(40344), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTFalse.ForeColor = Color.White;
            this.lbTFalse.Location = new System.Drawing.Point(35, 12);
            this.lbTFalse.Name = GetString(40376);
            this.lbTFalse.Size = new System.Drawing.Size(97, 23);
            this.lbTFalse.TabIndex = 9;
            this.lbTFalse.Text = GetString(40392);
            // 
            // pb_Ture
            // 
            this.pb_Ture.BackColor = System.Drawing.Color.Silver;
            this.pb_Ture.Controls.Add(this.lbTture);
            this.pb_Ture.Location = new System.Drawing.Point(0, 4);
            this.pb_Ture.Name = GetString(40410);
            this.pb_Ture.Size = new System.Drawing.Size(158, 47);
            this.pb_Ture.TabIndex = 4;
            // 
            // lbTture
            // 
            this.lbTture.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lbTture.AutoSize = true;
            this.lbTture.Font = new System.Drawing.Font(GetString(40344), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTture.ForeColor = Color.White;
            this.lbTture.Location = new System.Drawing.Point(31, 12);
            this.lbTture.Name = GetString(40434);
            this.lbTture.Size = new System.Drawing.Size(97, 23);
            this.lbTture.TabIndex = 8;
            this.lbTture.Text = GetString(40450);
            // 
            // lClose
            // 
            this.lClose.BackColor = System.Drawing.Color.White;
            this.lClose.Location = new System.Drawing.Point(326, 43);
            this.lClose.Name = GetString(40468);
            this.lClose.Size = new System.Drawing.Size(49, 47);
            this.lClose.TabIndex = 3;
            // 
            // frmStartVersionOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 261);
            this.Controls.Add(this.pb_False);
            this.Controls.Add(this.pb_Ture);
            this.Controls.Add(this.lClose);
            this.Name = GetString(40486);
            this.ShowInTaskbar = false;
            this.Text = GetString(40486);
            this.pb_False.ResumeLayout(false);
            this.pb_False.PerformLayout();
            this.pb_Ture.ResumeLayout(false);
            this.pb_Ture.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region  Controll Show ENTER
        /// <summary>
        /// 鼠标移上选项一按钮时出现效果
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void OKYes_MouseENTER(object a, EventArgs b)
        {
            // Shows the hover image; leaving the panel or its label restores the idle image.
            pb_Ture.BackgroundImage = SolteTro.LR.Properties.Resources.lld1kZv0XD();
        }

        /// <summary>
        /// 鼠标移离选项一按钮时没有效果
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void OKYes_MouseNoInto(object a, EventArgs b)
        {
            // Restores the same image the constructor set, so the idle look matches the startup
            // look.
            pb_Ture.BackgroundImage = SolteTro.LR.Properties.Resources.HAX1T14NdC();
        }

        /// <summary>
        /// 鼠标移上选项二按钮时出现效果
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void Out_MouseENTER(object a, EventArgs b)
        {
            // Same hover swap as the first option, applied to the second panel.
            pb_False.BackgroundImage = SolteTro.LR.Properties.Resources.lld1kZv0XD();
        }

        /// <summary>
        /// 鼠标移离选项二按钮时没有效果
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void Out_MouseNoInto(object a, EventArgs b)
        {
            // Restores the second panel's idle image.
            pb_False.BackgroundImage = SolteTro.LR.Properties.Resources.HAX1T14NdC();
        }
        #endregion

        #region Mouse Eent
        /// <summary>
        /// 鼠标点击拖拽窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseDown(object sender, MouseEventArgs e)
        {
            // The position is relative to the form; with no border this is the offset from the
            // form's top-left corner.
            mPoint.X = e.X;
            mPoint.Y = e.Y;
        }

        /// <summary>
        /// 鼠标移动拖拽窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseMove(object sender, MouseEventArgs e)
        {
            // Moving without the left button held does nothing, so only a drag repositions the
            // form.
            if (e.Button == MouseButtons.Left)
            {
                // Subtracting the stored offset keeps the grabbed point under the cursor: grabbing
                // at (20, 10) with the cursor at screen (500, 300) moves the form to (480, 290).
                System.Drawing.Point mousePos = Control.MousePosition;
                mousePos.Offset(-mPoint.X, -mPoint.Y);
                this.Location = mousePos;
            }
        }

        /// <summary>
        /// 点击《取消》按钮
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void lClose_Click(object a, EventArgs b)
        {
            nStartOption = 0;
            // nStartOption is set before DialogResult, because setting DialogResult on a modal
            // form closes it; the value is therefore ready when the dialog returns.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 点击选项一按钮触发的事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void pb_Ture_Click(object a, EventArgs b)
        {
            // Panel and label clicks for each option set identical values, so the whole button
            // area acts as one target.
            nStartOption = 1;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击选项一标签触发的事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void lbTture_Click(object a, EventArgs b)
        {
            nStartOption = 1;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击选项二标签触发的事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void lbTFalse_Click(object a, EventArgs b)
        {
            // The second option reports 2 with OK, matching pb_False_Click.
            nStartOption = 2;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击选项二按钮触发的事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void pb_False_Click(object a, EventArgs b)
        {
            nStartOption = 2;
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
