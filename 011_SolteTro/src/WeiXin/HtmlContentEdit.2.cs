/*
 * Builds the editor window: a toolbar of buttons and menus above a browser control, plus a hidden
 * text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace WeiXin
{
    public partial class HtmlContentEdit : Form
    {
        /// <summary>
        /// Layout stays suspended until every item is configured and attached; only
        /// toolStripButton1 gets a click handler here.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlContentEdit));
            this.toolStripButton23 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton24 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton25 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton26 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton22 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton21 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton20 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton16 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton17 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton18 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton19 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton27 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton28 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton32 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton33 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton34 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton35 = new System.Windows.Forms.ToolStripButton();
            this.dropDownMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.dropDownMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dropDownMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton29 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton30 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton31 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
            this.contextMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.contextMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.stateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.contextMenu = new BindingControls.ContainerContextMenu(this.components);
            this.contextMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.modeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editor = new global::Controls.CustomTextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.freetel_toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.webBrowser = new SolteTro.LR.MyWebBrowser();
            this.contextMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButton23
            // 
            this.toolStripButton23.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton23.Image = GetToolStripButton23Image();
            this.toolStripButton23.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton23.Name = GetResourceString(2632);
            this.toolStripButton23.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton23.Text = GetResourceString(2680);
            // 
            // toolStripButton24
            // 
            this.toolStripButton24.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton24.Image = GetToolStripButton24Image();
            this.toolStripButton24.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton24.Name = GetResourceString(2690);
            this.toolStripButton24.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton24.Text = GetResourceString(2726);
            // 
            // toolStripButton25
            // 
            this.toolStripButton25.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton25.Image = GetToolStripButton25Image();
            this.toolStripButton25.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton25.Name = GetResourceString(2740);
            this.toolStripButton25.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton25.Text = GetResourceString(2778);
            // 
            // toolStripButton26
            // 
            this.toolStripButton26.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton26.Image = GetToolStripButton26Image();
            this.toolStripButton26.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton26.Name = GetResourceString(2792);
            this.toolStripButton26.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton26.Text = GetResourceString(2836);
            // 
            // toolStripButton22
            // 
            this.toolStripButton22.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton22.Image = GetToolStripButton22Image();
            this.toolStripButton22.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton22.Name = GetResourceString(2850);
            this.toolStripButton22.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton22.Text = GetResourceString(2900);
            // 
            // toolStripButton21
            // 
            this.toolStripButton21.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton21.Image = GetToolStripButton21Image();
            this.toolStripButton21.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton21.Name = GetResourceString(2912);
            this.toolStripButton21.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton21.Text = GetResourceString(2958);
            // 
            // toolStripButton20
            // 
            this.toolStripButton20.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton20.Image = GetToolStripButton20Image();
            this.toolStripButton20.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton20.Name = GetResourceString(2968);
            this.toolStripButton20.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton20.Text = GetResourceString(3000);
            this.toolStripButton20.Visible = false;
            // 
            // toolStripButton16
            // 
            this.toolStripButton16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton16.Image = GetToolStripButton16Image();
            this.toolStripButton16.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton16.Name = GetResourceString(3008);
            this.toolStripButton16.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton16.Text = GetResourceString(3066);
            // 
            // toolStripButton17
            // 
            this.toolStripButton17.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton17.Image = GetToolStripButton17Image();
            this.toolStripButton17.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton17.Name = GetResourceString(3078);
            this.toolStripButton17.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton17.Text = GetResourceString(3140);
            // 
            // toolStripButton18
            // 
            this.toolStripButton18.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton18.Image = GetToolStripButton18Image();
            this.toolStripButton18.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton18.Name = GetResourceString(3152);
            this.toolStripButton18.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton18.Text = GetResourceString(3188);
            this.toolStripButton18.Visible = false;
            // 
            // toolStripButton19
            // 
            this.toolStripButton19.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton19.Image = GetToolStripButton19Image();
            this.toolStripButton19.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton19.Name = GetResourceString(3204);
            this.toolStripButton19.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton19.Text = GetResourceString(3236);
            this.toolStripButton19.Visible = false;
            // 
            // toolStripButton27
            // 
            this.toolStripButton27.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton27.Image = GetToolStripButton27Image();
            this.toolStripButton27.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton27.Name = GetResourceString(3244);
            this.toolStripButton27.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton27.Text = GetResourceString(3280);
            // 
            // toolStripButton28
            // 
            this.toolStripButton28.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton28.Image = GetToolStripButton28Image();
            this.toolStripButton28.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton28.Name = GetResourceString(3294);
            this.toolStripButton28.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton28.Text = GetResourceString(3342);
            // 
            // toolStripButton32
            // 
            this.toolStripButton32.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3358))));
            this.toolStripButton32.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton32.Name = GetResourceString(3398);
            this.toolStripButton32.Size = new System.Drawing.Size(76, 21);
            this.toolStripButton32.Text = GetResourceString(3426);
            // 
            // toolStripButton33
            // 
            this.toolStripButton33.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3438))));
            this.toolStripButton33.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton33.Name = GetResourceString(3474);
            this.toolStripButton33.Size = new System.Drawing.Size(76, 21);
            this.toolStripButton33.Text = GetResourceString(3498);
            // 
            // toolStripButton34
            // 
            this.toolStripButton34.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3510))));
            this.toolStripButton34.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton34.Name = GetResourceString(3546);
            this.toolStripButton34.Size = new System.Drawing.Size(76, 21);
            this.toolStripButton34.Text = GetResourceString(3570);
            // 
            // toolStripButton35
            // 
            this.toolStripButton35.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3582))));
            this.toolStripButton35.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton35.Name = GetResourceString(3618);
            this.toolStripButton35.Size = new System.Drawing.Size(76, 21);
            this.toolStripButton35.Text = GetResourceString(3642);
            // 
            // dropDownMenuItem3
            // 
            this.dropDownMenuItem3.Name = GetResourceString(3654);
            this.dropDownMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.dropDownMenuItem3.Text = GetResourceString(3700);
            // 
            // dropDownMenuItem2
            // 
            this.dropDownMenuItem2.Name = GetResourceString(3712);
            this.dropDownMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.dropDownMenuItem2.Text = GetResourceString(3756);
            // 
            // dropDownMenuItem1
            // 
            this.dropDownMenuItem1.Name = GetResourceString(3772);
            this.dropDownMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.dropDownMenuItem1.Text = GetResourceString(3812);
            // 
            // toolStripButton29
            // 
            this.toolStripButton29.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton29.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3828))));
            this.toolStripButton29.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton29.Name = GetResourceString(3884);
            this.toolStripButton29.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton29.Text = GetResourceString(3928);
            // 
            // toolStripButton30
            // 
            this.toolStripButton30.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton30.ForeColor = GetToolStripButton30ForeColor();
            this.toolStripButton30.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3944))));
            this.toolStripButton30.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton30.Name = GetResourceString(1348);
            this.toolStripButton30.Size = new System.Drawing.Size(60, 21);
            this.toolStripButton30.Text = GetResourceString(3978);
            // 
            // toolStripButton31
            // 
            this.toolStripButton31.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(3990))));
            this.toolStripButton31.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton31.Name = GetResourceString(4024);
            this.toolStripButton31.Size = new System.Drawing.Size(76, 21);
            this.toolStripButton31.Text = GetResourceString(4046);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropDownMenuItem1,
            this.dropDownMenuItem2,
            this.dropDownMenuItem3});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(4058))));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = GetResourceString(4098);
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(85, 21);
            this.toolStripDropDownButton1.Text = GetResourceString(4126);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = GetResourceString(4138);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton15
            // 
            this.toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton15.Image = GetToolStripButton15Image();
            this.toolStripButton15.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton15.Name = GetResourceString(4180);
            this.toolStripButton15.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton15.Text = GetResourceString(4222);
            // 
            // contextMenuItem3
            // 
            this.contextMenuItem3.Name = GetResourceString(4238);
            this.contextMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.contextMenuItem3.Text = GetResourceString(4284);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = GetToolStripButton1Image();
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = GetResourceString(4296);
            this.toolStripButton1.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton1.Text = GetResourceString(4324);
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = GetToolStripButton2Image();
            this.toolStripButton2.Name = GetResourceString(4336);
            this.toolStripButton2.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton2.Text = GetResourceString(4364);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(4376))));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = GetResourceString(1402);
            this.toolStripButton3.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton3.Text = GetResourceString(4426);
            // 
            // contextMenuItem2
            // 
            this.contextMenuItem2.Name = GetResourceString(4434);
            this.contextMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.contextMenuItem2.Text = GetResourceString(4486);
            // 
            // stateMenuItem
            // 
            this.stateMenuItem.Name = GetResourceString(4504);
            this.stateMenuItem.Size = new System.Drawing.Size(191, 22);
            this.stateMenuItem.Text = GetResourceString(4538);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DropDown = this.contextMenu;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(4574))));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = GetResourceString(1370);
            this.toolStripSplitButton1.Size = new System.Drawing.Size(64, 22);
            this.toolStripSplitButton1.Text = GetResourceString(4618);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem1,
            this.contextMenuItem2,
            this.contextMenuItem3});
            this.contextMenu.Name = GetResourceString(4626);
            this.contextMenu.OwnerItem = this.toolStripSplitButton1;
            this.contextMenu.Size = new System.Drawing.Size(161, 70);
            // 
            // contextMenuItem1
            // 
            this.contextMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modeMenuItem,
            this.stateMenuItem});
            this.contextMenuItem1.Name = GetResourceString(4668);
            this.contextMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.contextMenuItem1.Text = GetResourceString(4718);
            // 
            // modeMenuItem
            // 
            this.modeMenuItem.Name = GetResourceString(4734);
            this.modeMenuItem.Size = new System.Drawing.Size(191, 22);
            this.modeMenuItem.Text = GetResourceString(4768);
            // 
            // editor
            // 
            this.editor.AcceptsTab = true;
            this.editor.Location = new System.Drawing.Point(286, 103);
            this.editor.Multiline = true;
            this.editor.Name = GetResourceString(4794);
            this.editor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.editor.Size = new System.Drawing.Size(183, 141);
            this.editor.TabIndex = 5;
            this.editor.Visible = false;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.freetel_toolStripButton1,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripSeparator1,
            this.toolStripButton7,
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripButton10,
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripButton13,
            this.toolStripButton14,
            this.toolStripButton15,
            this.toolStripSeparator2,
            this.toolStripButton16,
            this.toolStripButton17,
            this.toolStripButton18,
            this.toolStripButton19,
            this.toolStripButton20,
            this.toolStripButton21,
            this.toolStripButton22,
            this.toolStripButton23,
            this.toolStripButton24,
            this.toolStripButton25,
            this.toolStripButton26,
            this.toolStripButton27,
            this.toolStripButton28,
            this.toolStripButton29,
            this.toolStripButton30,
            this.toolStripButton31,
            this.toolStripDropDownButton1,
            this.toolStripButton32,
            this.toolStripButton33,
            this.toolStripButton34,
            this.toolStripButton35});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = GetResourceString(4814);
            this.toolStrip.Size = new System.Drawing.Size(584, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = GetResourceString(4814);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = GetToolStripButton4Image();
            this.toolStripButton4.Name = GetResourceString(4838);
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            // 
            // freetel_toolStripButton1
            // 
            this.freetel_toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(4878))));
            this.freetel_toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.freetel_toolStripButton1.Name = GetResourceString(4942);
            this.freetel_toolStripButton1.Size = new System.Drawing.Size(52, 22);
            this.freetel_toolStripButton1.Text = GetResourceString(4994);
            this.freetel_toolStripButton1.ToolTipText = GetResourceString(5002);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = GetToolStripButton5Image();
            this.toolStripButton5.Name = GetResourceString(1440);
            this.toolStripButton5.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton5.Text = GetResourceString(5014);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = GetToolStripButton6Image();
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = GetResourceString(1472);
            this.toolStripButton6.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton6.Text = GetResourceString(5022);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = GetResourceString(5030);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = GetToolStripButton7Image();
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = GetResourceString(5072);
            this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton7.Text = GetResourceString(5122);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = GetToolStripButton8Image();
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = GetResourceString(5138);
            this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton8.Text = GetResourceString(5180);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.Image = GetToolStripButton9Image();
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = GetResourceString(5196);
            this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton9.Text = GetResourceString(5226);
            this.toolStripButton9.Visible = false;
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton10.Image = GetToolStripButton10Image();
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = GetResourceString(5234);
            this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton10.Text = GetResourceString(5266);
            this.toolStripButton10.Visible = false;
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton11.Image = GetToolStripButton11Image();
            this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton11.Name = GetResourceString(5274);
            this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton11.Text = GetResourceString(5308);
            this.toolStripButton11.Visible = false;
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton12.Image = GetToolStripButton12Image();
            this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton12.Name = GetResourceString(5316);
            this.toolStripButton12.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton12.Text = GetResourceString(5348);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton13.Image = GetToolStripButton13Image();
            this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton13.Name = GetResourceString(5356);
            this.toolStripButton13.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton13.Text = GetResourceString(5392);
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton14.Image = GetToolStripButton14Image();
            this.toolStripButton14.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton14.Name = GetResourceString(5400);
            this.toolStripButton14.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton14.Text = GetResourceString(5442);
            // 
            // webBrowser
            // 
            this.webBrowser.AllowNavigation = false;
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            SetBlockEnterCallback(this.webBrowser, null);
            this.webBrowser.Location = new System.Drawing.Point(0, 25);
            this.webBrowser.MinimumSize = new System.Drawing.Size(23, 25);
            this.webBrowser.Name = GetResourceString(5452);
            this.webBrowser.Size = new System.Drawing.Size(584, 337);
            this.webBrowser.TabIndex = 6;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // HtmlContentEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.editor);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(GetResourceString(5478))));
            this.Name = GetResourceString(5502);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = GetResourceString(5536);
            this.contextMenu.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
