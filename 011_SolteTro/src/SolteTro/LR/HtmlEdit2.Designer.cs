using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BindingControls;
using Controls;

namespace SolteTro.LR
{
	public partial class HtmlEdit2 : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(GetTypeFromHandle(GetTypeHandleFromToken(33554507)));
			toolStrip = new ToolStrip();
			sendSplitButton = new ToolStripSplitButton();
			sendContextMenu = new ContainerContextMenu(components);
			sendMenuItem1 = new ToolStripMenuItem();
			StateMenuItem = new ToolStripMenuItem();
			sendSubMenuItem = new ToolStripMenuItem();
			sendMenuItem2 = new ToolStripMenuItem();
			sendMenuItem3 = new ToolStripMenuItem();
			sendMenuItem4 = new ToolStripMenuItem();
			dropDownButton = new ToolStripDropDownButton();
			dropDownMenuItem = new ToolStripMenuItem();
			toolButton1 = new ToolStripButton();
			runVisitorButton = new ToolStripButton();
			toolButton2 = new ToolStripButton();
			toolButton3 = new ToolStripButton();
			toolButton4 = new ToolStripButton();
			toolButton5 = new ToolStripButton();
			toolButton6 = new ToolStripButton();
			captureButton = new ToolStripButton();
			tsbReplys = new ToolStripButton();
			smileButton = new ToolStripButton();
			freetel_toolStripButton1 = new ToolStripButton();
			toolButton7 = new ToolStripButton();
			saveButton = new ToolStripButton();
			moreDropDownButton = new ToolStripDropDownButton();
			moreMenuItem1 = new ToolStripMenuItem();
			moreMenuItem2 = new ToolStripMenuItem();
			moreMenuItem3 = new ToolStripMenuItem();
			completeButton = new ToolStripButton();
			separator1 = new ToolStripSeparator();
			fontButton = new ToolStripButton();
			commandButton1 = new ToolStripButton();
			commandButton2 = new ToolStripButton();
			commandButton3 = new ToolStripButton();
			commandButton4 = new ToolStripButton();
			commandButton5 = new ToolStripButton();
			commandButton6 = new ToolStripButton();
			commandButton7 = new ToolStripButton();
			commandButton8 = new ToolStripButton();
			separator2 = new ToolStripSeparator();
			commandButton9 = new ToolStripButton();
			commandButton10 = new ToolStripButton();
			deleteButton = new ToolStripButton();
			commandButton11 = new ToolStripButton();
			commandButton12 = new ToolStripButton();
			commandButton13 = new ToolStripButton();
			commandButton14 = new ToolStripButton();
			commandButton15 = new ToolStripButton();
			commandButton16 = new ToolStripButton();
			commandButton17 = new ToolStripButton();
			commandButton18 = new ToolStripButton();
			commandButton19 = new ToolStripButton();
			toolButton8 = new ToolStripButton();
			commandButton20 = new ToolStripButton();
			toolButton9 = new ToolStripButton();
			toolButton10 = new ToolStripButton();
			toolButton11 = new ToolStripButton();
			toolButton12 = new ToolStripButton();
			toolButton13 = new ToolStripButton();
			toolButton14 = new ToolStripButton();
			EditorContent = new CustomTextBox();
			EditorBrowser = new MyWebBrowser();
			SuspendControlLayout(toolStrip);
			SuspendControlLayout(sendContextMenu);
			SuspendContainerLayout(this);
			SetToolStripGripStyle(toolStrip, ToolStripGripStyle.Hidden);
			AddToolStripItems(GetToolStripItems(toolStrip), new ToolStripItem[]
			{
				sendSplitButton,
				dropDownButton,
				toolButton1,
				runVisitorButton,
				toolButton2,
				toolButton3,
				toolButton4,
				toolButton5,
				toolButton6,
				captureButton,
				tsbReplys,
				smileButton,
				freetel_toolStripButton1,
				toolButton7,
				saveButton,
				moreDropDownButton,
				completeButton,
				separator1,
				fontButton,
				commandButton1,
				commandButton2,
				commandButton3,
				commandButton4,
				commandButton5,
				commandButton6,
				commandButton7,
				commandButton8,
				separator2,
				commandButton9,
				commandButton10,
				deleteButton,
				commandButton11,
				commandButton12,
				commandButton13,
				commandButton14,
				commandButton15,
				commandButton16,
				commandButton17,
				commandButton18,
				commandButton19,
				toolButton8,
				commandButton20,
				toolButton9,
				toolButton10,
				toolButton11,
				toolButton12,
				toolButton13,
				toolButton14
			});
			ApplyResourcesTo(componentResourceManager, toolStrip, GetResourceById(4814));
			SetControlIdentifier(toolStrip, GetResourceById(4814));
			SetDropDown(sendSplitButton, sendContextMenu);
			ApplyResourcesTo(componentResourceManager, sendSplitButton, GetResourceById(1370));
			SetItemMargin(sendSplitButton, new Padding(0, 1, 5, 2));
			SetToolStripItemName(sendSplitButton, GetResourceById(1370));
			AddButtonClickHandler(sendSplitButton, new EventHandler(SendContent));
			AddToolStripItems(GetToolStripItems(sendContextMenu), new ToolStripItem[]
			{
				sendMenuItem1,
				sendMenuItem2,
				sendMenuItem3,
				sendMenuItem4
			});
			SetControlIdentifier(sendContextMenu, GetResourceById(4626));
			SetOwnerItem(sendContextMenu, sendSplitButton);
			ApplyResourcesTo(componentResourceManager, sendContextMenu, GetResourceById(4626));
			AddToolStripItems(GetDropDownItems(sendMenuItem1), new ToolStripItem[]
			{
				StateMenuItem,
				sendSubMenuItem
			});
			SetToolStripItemName(sendMenuItem1, GetResourceById(4668));
			ApplyResourcesTo(componentResourceManager, sendMenuItem1, GetResourceById(4668));
			SetToolStripItemName(StateMenuItem, GetResourceById(4734));
			ApplyResourcesTo(componentResourceManager, StateMenuItem, GetResourceById(4734));
			AddClickHandler(StateMenuItem, new EventHandler(UpdateToolbarState));
			SetToolStripItemName(sendSubMenuItem, GetResourceById(4504));
			ApplyResourcesTo(componentResourceManager, sendSubMenuItem, GetResourceById(4504));
			AddClickHandler(sendSubMenuItem, new EventHandler(SendSubMenuItemClick));
			SetToolStripItemName(sendMenuItem2, GetResourceById(4434));
			ApplyResourcesTo(componentResourceManager, sendMenuItem2, GetResourceById(4434));
			AddClickHandler(sendMenuItem2, new EventHandler(SendMenuItem2Click));
			SetToolStripItemName(sendMenuItem3, GetResourceById(4238));
			ApplyResourcesTo(componentResourceManager, sendMenuItem3, GetResourceById(4238));
			AddClickHandler(sendMenuItem3, new EventHandler(SendMenuItem3Click));
			ApplyResourcesTo(componentResourceManager, sendMenuItem4, GetResourceById(37144));
			SetToolStripItemName(sendMenuItem4, GetResourceById(37144));
			AddClickHandler(sendMenuItem4, new EventHandler(SendMenuItem4Click));
			SetDisplayStyle(dropDownButton, ToolStripItemDisplayStyle.Image);
			AddToolStripItems(GetDropDownItems(dropDownButton), new ToolStripItem[]
			{
				dropDownMenuItem
			});
			SetToolStripItemName(dropDownButton, GetResourceById(37190));
			ApplyResourcesTo(componentResourceManager, dropDownButton, GetResourceById(37190));
			SetDisplayStyle(dropDownMenuItem, ToolStripItemDisplayStyle.Image);
			SetToolStripItemName(dropDownMenuItem, GetResourceById(37224));
			ApplyResourcesTo(componentResourceManager, dropDownMenuItem, GetResourceById(37224));
			AddClickHandler(dropDownMenuItem, new EventHandler(DropDownMenuItemClick));
			SetDisplayStyle(toolButton1, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, toolButton1, GetResourceById(37264));
			SetToolStripItemName(toolButton1, GetResourceById(37264));
			AddClickHandler(toolButton1, new EventHandler(ToolButton1Click));
			SetDisplayStyle(runVisitorButton, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, runVisitorButton, GetResourceById(37294));
			SetToolStripItemName(runVisitorButton, GetResourceById(37294));
			AddClickHandler(runVisitorButton, new EventHandler(RaiseRunVisitor));
			SetDisplayStyle(toolButton2, ToolStripItemDisplayStyle.Image);
			ApplyResourcesTo(componentResourceManager, toolButton2, GetResourceById(37336));
			SetItemMargin(toolButton2, new Padding(0, 1, 5, 2));
			SetToolStripItemName(toolButton2, GetResourceById(37336));
			AddClickHandler(toolButton2, new EventHandler(ToolButton2Click));
			SetDisplayStyle(toolButton3, ToolStripItemDisplayStyle.Image);
			SetForeColor(toolButton3, GetRedColor());
			ApplyResourcesTo(componentResourceManager, toolButton3, GetResourceById(37364));
			SetToolStripItemName(toolButton3, GetResourceById(37364));
			AddClickHandler(toolButton3, new EventHandler(ToolButton3Click));
			SetDisplayStyle(toolButton4, ToolStripItemDisplayStyle.Image);
			SetForeColor(toolButton4, GetRedColor());
			ApplyResourcesTo(componentResourceManager, toolButton4, GetResourceById(1348));
			SetToolStripItemName(toolButton4, GetResourceById(1348));
			AddClickHandler(toolButton4, new EventHandler(ToolButton4Click));
			ApplyResourcesTo(componentResourceManager, toolButton5, GetResourceById(4296));
			SetItemMargin(toolButton5, new Padding(0, 1, 5, 2));
			SetToolStripItemName(toolButton5, GetResourceById(4296));
			AddClickHandler(toolButton5, new EventHandler(ToolButton5Click));
			ApplyResourcesTo(componentResourceManager, toolButton6, GetResourceById(4336));
			SetItemMargin(toolButton6, new Padding(0, 1, 5, 2));
			SetToolStripItemName(toolButton6, GetResourceById(4336));
			AddClickHandler(toolButton6, new EventHandler(ToolButton6Click));
			ApplyResourcesTo(componentResourceManager, captureButton, GetResourceById(1402));
			SetItemMargin(captureButton, new Padding(0, 1, 5, 2));
			SetToolStripItemName(captureButton, GetResourceById(1402));
			AddClickHandler(captureButton, new EventHandler(CaptureImage));
			SetDisplayStyle(tsbReplys, ToolStripItemDisplayStyle.Image);
			SetForeColor(tsbReplys, GetRedColor());
			SetToolStripItemName(tsbReplys, GetResourceById(37402));
			ApplyResourcesTo(componentResourceManager, tsbReplys, GetResourceById(37402));
			AddClickHandler(tsbReplys, new EventHandler(ToggleSplitContainer));
			ApplyResourcesTo(componentResourceManager, smileButton, GetResourceById(4838));
			SetItemMargin(smileButton, new Padding(0, 1, 5, 2));
			SetToolStripItemName(smileButton, GetResourceById(4838));
			AddClickHandler(smileButton, new EventHandler(InsertSmile));
			ApplyResourcesTo(componentResourceManager, freetel_toolStripButton1, GetResourceById(4942));
			SetItemMargin(freetel_toolStripButton1, new Padding(0, 1, 5, 2));
			SetToolStripItemName(freetel_toolStripButton1, GetResourceById(4942));
			AddClickHandler(freetel_toolStripButton1, new EventHandler(FreetelButtonClick));
			ApplyResourcesTo(componentResourceManager, toolButton7, GetResourceById(1440));
			SetItemMargin(toolButton7, new Padding(0, 1, 5, 2));
			SetToolStripItemName(toolButton7, GetResourceById(1440));
			AddClickHandler(toolButton7, new EventHandler(ToolButton7Click));
			ApplyResourcesTo(componentResourceManager, saveButton, GetResourceById(1472));
			SetItemMargin(saveButton, new Padding(0, 1, 5, 2));
			SetToolStripItemName(saveButton, GetResourceById(1472));
			AddClickHandler(saveButton, new EventHandler(SaveContent));
			AddToolStripItems(GetDropDownItems(moreDropDownButton), new ToolStripItem[]
			{
				moreMenuItem1,
				moreMenuItem2,
				moreMenuItem3
			});
			ApplyResourcesTo(componentResourceManager, moreDropDownButton, GetResourceById(4098));
			SetToolStripItemName(moreDropDownButton, GetResourceById(4098));
			AddClickHandler(moreDropDownButton, new EventHandler(MoreDropDownButtonClick));
			SetToolStripItemName(moreMenuItem1, GetResourceById(3772));
			ApplyResourcesTo(componentResourceManager, moreMenuItem1, GetResourceById(3772));
			AddClickHandler(moreMenuItem1, new EventHandler(MoreMenuItem1Click));
			SetToolStripItemName(moreMenuItem2, GetResourceById(3712));
			ApplyResourcesTo(componentResourceManager, moreMenuItem2, GetResourceById(3712));
			AddClickHandler(moreMenuItem2, new EventHandler(MoreMenuItem2Click));
			SetToolStripItemName(moreMenuItem3, GetResourceById(3654));
			ApplyResourcesTo(componentResourceManager, moreMenuItem3, GetResourceById(3654));
			AddClickHandler(moreMenuItem3, new EventHandler(MoreMenuItem3Click));
			ApplyResourcesTo(componentResourceManager, completeButton, GetResourceById(37424));
			SetToolStripItemName(completeButton, GetResourceById(37424));
			AddClickHandler(completeButton, new EventHandler(RaiseCompleted));
			SetToolStripItemName(separator1, GetResourceById(5030));
			ApplyResourcesTo(componentResourceManager, separator1, GetResourceById(5030));
			SetDisplayStyle(fontButton, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, fontButton, GetResourceById(5072));
			SetItemMargin(fontButton, new Padding(0, 1, 5, 2));
			SetToolStripItemName(fontButton, GetResourceById(5072));
			AddClickHandler(fontButton, new EventHandler(ShowFontDialog));
			SetDisplayStyle(commandButton1, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton1, GetResourceById(5138));
			SetItemMargin(commandButton1, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton1, GetResourceById(5138));
			AddClickHandler(commandButton1, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton2, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton2, GetResourceById(5196));
			SetItemMargin(commandButton2, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton2, GetResourceById(5196));
			AddClickHandler(commandButton2, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton3, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton3, GetResourceById(5234));
			SetItemMargin(commandButton3, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton3, GetResourceById(5234));
			AddClickHandler(commandButton3, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton4, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton4, GetResourceById(5274));
			SetItemMargin(commandButton4, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton4, GetResourceById(5274));
			AddClickHandler(commandButton4, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton5, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton5, GetResourceById(5316));
			SetItemMargin(commandButton5, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton5, GetResourceById(5316));
			AddClickHandler(commandButton5, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton6, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton6, GetResourceById(5356));
			SetItemMargin(commandButton6, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton6, GetResourceById(5356));
			AddClickHandler(commandButton6, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton7, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton7, GetResourceById(5400));
			SetItemMargin(commandButton7, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton7, GetResourceById(5400));
			AddClickHandler(commandButton7, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton8, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton8, GetResourceById(4180));
			SetItemMargin(commandButton8, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton8, GetResourceById(4180));
			AddClickHandler(commandButton8, new EventHandler(ExecuteToolCommand));
			SetToolStripItemName(separator2, GetResourceById(4138));
			ApplyResourcesTo(componentResourceManager, separator2, GetResourceById(4138));
			SetDisplayStyle(commandButton9, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton9, GetResourceById(3008));
			SetItemMargin(commandButton9, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton9, GetResourceById(3008));
			AddClickHandler(commandButton9, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton10, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton10, GetResourceById(3078));
			SetItemMargin(commandButton10, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton10, GetResourceById(3078));
			AddClickHandler(commandButton10, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(deleteButton, ToolStripItemDisplayStyle.ImageAndText);
			SetItemImage(deleteButton, GetDeleteImage());
			ApplyResourcesTo(componentResourceManager, deleteButton, GetResourceById(3152));
			SetToolStripItemName(deleteButton, GetResourceById(3152));
			AddClickHandler(deleteButton, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton11, ToolStripItemDisplayStyle.ImageAndText);
			SetItemImage(commandButton11, GetResourceObjectA());
			ApplyResourcesTo(componentResourceManager, commandButton11, GetResourceById(3204));
			SetToolStripItemName(commandButton11, GetResourceById(3204));
			AddClickHandler(commandButton11, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton12, ToolStripItemDisplayStyle.ImageAndText);
			SetItemImage(commandButton12, GetResourceObjectB());
			ApplyResourcesTo(componentResourceManager, commandButton12, GetResourceById(2968));
			SetToolStripItemName(commandButton12, GetResourceById(2968));
			AddClickHandler(commandButton12, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton13, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton13, GetResourceById(2912));
			SetItemMargin(commandButton13, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton13, GetResourceById(2912));
			AddClickHandler(commandButton13, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton14, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton14, GetResourceById(2850));
			SetItemMargin(commandButton14, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton14, GetResourceById(2850));
			AddClickHandler(commandButton14, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton15, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton15, GetResourceById(2632));
			SetItemMargin(commandButton15, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton15, GetResourceById(2632));
			AddClickHandler(commandButton15, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton16, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton16, GetResourceById(2690));
			SetItemMargin(commandButton16, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton16, GetResourceById(2690));
			AddClickHandler(commandButton16, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton17, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton17, GetResourceById(2792));
			SetItemMargin(commandButton17, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton17, GetResourceById(2792));
			AddClickHandler(commandButton17, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton18, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton18, GetResourceById(3244));
			SetItemMargin(commandButton18, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton18, GetResourceById(3244));
			AddClickHandler(commandButton18, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(commandButton19, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton19, GetResourceById(3294));
			SetItemMargin(commandButton19, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton19, GetResourceById(3294));
			AddClickHandler(commandButton19, new EventHandler(ExecuteToolCommand));
			SetDisplayStyle(toolButton8, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, toolButton8, GetResourceById(3884));
			SetItemMargin(toolButton8, new Padding(0, 1, 5, 2));
			SetToolStripItemName(toolButton8, GetResourceById(3884));
			AddClickHandler(toolButton8, new EventHandler(ToolButton8Click));
			SetDisplayStyle(commandButton20, ToolStripItemDisplayStyle.ImageAndText);
			ApplyResourcesTo(componentResourceManager, commandButton20, GetResourceById(2740));
			SetItemMargin(commandButton20, new Padding(0, 1, 5, 2));
			SetToolStripItemName(commandButton20, GetResourceById(2740));
			AddClickHandler(commandButton20, new EventHandler(ExecuteToolCommand));
			ApplyResourcesTo(componentResourceManager, toolButton9, GetResourceById(4024));
			SetToolStripItemName(toolButton9, GetResourceById(4024));
			AddClickHandler(toolButton9, new EventHandler(ToolButton9Click));
			ApplyResourcesTo(componentResourceManager, toolButton10, GetResourceById(3398));
			SetToolStripItemName(toolButton10, GetResourceById(3398));
			AddClickHandler(toolButton10, new EventHandler(ToolButton10Click));
			ApplyResourcesTo(componentResourceManager, toolButton11, GetResourceById(3474));
			SetToolStripItemName(toolButton11, GetResourceById(3474));
			AddClickHandler(toolButton11, new EventHandler(ToolButton11Click));
			ApplyResourcesTo(componentResourceManager, toolButton12, GetResourceById(3546));
			SetToolStripItemName(toolButton12, GetResourceById(3546));
			AddClickHandler(toolButton12, new EventHandler(ToolButton12Click));
			ApplyResourcesTo(componentResourceManager, toolButton13, GetResourceById(3618));
			SetToolStripItemName(toolButton13, GetResourceById(3618));
			AddClickHandler(toolButton13, new EventHandler(ToolButton13Click));
			SetItemImage(toolButton14, GetResourceObjectC());
			SetToolStripItemName(toolButton14, GetResourceById(37456));
			ApplyResourcesTo(componentResourceManager, toolButton14, GetResourceById(37456));
			AddClickHandler(toolButton14, new EventHandler(ToolButton14Click));
			SetAcceptsReturn(EditorContent, true);
			ApplyResourcesTo(componentResourceManager, EditorContent, GetResourceById(4794));
			SetControlIdentifier(EditorContent, GetResourceById(4794));
			AddTextChangedHandler(EditorContent, new EventHandler(EditorContentTextChanged));
			AddKeyDownHandler(EditorContent, new KeyEventHandler(EditorContentKeyDown));
			AddLeaveHandler(EditorContent, new EventHandler(EditorContentLeave));
			AddEnterHandler(EditorContent, new EventHandler(EditorContentEnter));
			SetAllowNavigation(EditorBrowser, false);
			SetAllowWebBrowserDrop(EditorBrowser, false);
			ApplyResourcesTo(componentResourceManager, EditorBrowser, GetResourceById(5452));
			SetCheckBlockEnter(EditorBrowser, null);
			SetMinimumSize(EditorBrowser, new Size(23, 25));
			SetControlIdentifier(EditorBrowser, GetResourceById(5452));
			SetTabStop(EditorBrowser, false);
			AddDocumentCompletedHandler(EditorBrowser, new WebBrowserDocumentCompletedEventHandler(EditorBrowserDocumentCompleted));
			SetAutoScaleMode(this, AutoScaleMode.None);
			AddControl(GetControls(this), EditorContent);
			AddControl(GetControls(this), EditorBrowser);
			AddControl(GetControls(this), toolStrip);
			SetControlName(this, GetResourceById(37504));
			ApplyResourcesTo(componentResourceManager, this, GetResourceById(37108));
			AddLoadHandler(this, new EventHandler(HtmlEdit2Load));
			ResumeControlLayout(toolStrip, false);
			PerformControlLayout(toolStrip);
			ResumeControlLayout(sendContextMenu, false);
			ResumeContainerLayout(this, false);
			PerformContainerLayout(this);
		}
	}
}
