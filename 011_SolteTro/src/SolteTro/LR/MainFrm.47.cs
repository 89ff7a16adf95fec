/*
 * Thin static wrappers that each take their arguments as object, cast them to a concrete control,
 * grid, resource or page type, and then set one property, read one member or attach one event
 * handler. The casts fix the real types at run time, so a wrong type throws InvalidCastException
 * and a null target throws NullReferenceException when its member is used. Getters such as
 * GetChildControls, GetGridRows, GetGridTree, GetToolStripItems and GetImageListImages return
 * collections that callers pass back into the matching add or set wrappers, so those calls pair up
 * as get, then modify. No wrapper keeps state of its own; each acts only on the objects it is
 * handed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using SolteTro.LR.MaliceVisit;

namespace SolteTro.LR
{ 
    /// <summary>
    /// 客服人员界面
    /// </summary>
    public partial class MainFrm : Form
    {
        /// <summary>
        /// SuspendLayout defers layout on this one control until a matching ResumeLayout. This
        /// wrapper only suspends, so layout stays deferred unless the same control is resumed
        /// later.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static object LookupById(int id)
        {
            // Passes the id straight to ResourceHost.ResourceLookup.rU6wnu7gqmO and returns its
            // result untyped. What each id yields is decided entirely by that method.
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }

        /// <summary>
        /// ApplyResources copies the resource entries keyed by name onto the matching properties of
        /// target. The resources must be a ComponentResourceManager, not any ResourceManager, and
        /// name must be a string or null, or the casts throw.
        /// </summary>
        internal static void ApplyControlResources(object resources, object target, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(target, (string)name);
        }

        /// <summary>
        /// FixedPanel chooses which panel keeps its size when the SplitContainer is resized; the
        /// other panel takes up the change.
        /// </summary>
        internal static void SetSplitFixedPanel(object split, FixedPanel value)
        {
            ((SplitContainer)split).FixedPanel = value;
        }

        internal static void SetControlName2(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static object GetChildControls(object control)
        {
            // Returns the control's live ControlCollection, not a snapshot, so AddChildControl on
            // the result changes this control's children directly.
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Adding a child sets its Parent to the collection's owner. A child that already has
        /// another parent is moved, not duplicated.
        /// </summary>
        internal static void AddChildControl(object controls, object child)
        {
            ((Control.ControlCollection)controls).Add((Control)child);
        }

        /// <summary>
        /// AllowEditing lives on C1FlexGridBase, while SetAllowMerging casts to the derived
        /// C1FlexGrid, so merging needs the full grid type and a base-only grid would throw there.
        /// </summary>
        internal static void SetAllowEditing(object grid, bool value)
        {
            ((C1FlexGridBase)grid).AllowEditing = value;
        }

        internal static void SetAllowMerging(object grid, AllowMergingEnum value)
        {
            ((C1FlexGrid)grid).AllowMerging = value;
        }

        internal static void SetContextMenu(object control, object menu)
        {
            ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
        }

        internal static void SetExtendLastCol(object grid, bool value)
        {
            ((C1FlexGridBase)grid).ExtendLastCol = value;
        }

        internal static object GetGridRows(object grid)
        {
            // The RowCollection returned here is what SetRowCount and SetDefaultRowSize expect, so
            // they are called with this result, not with the grid.
            return ((C1FlexGridBase)grid).Rows;
        }

        /// <summary>
        /// Resizes the grid's row collection to value rows, adding or dropping rows to match.
        /// </summary>
        internal static void SetRowCount(object rows, int value)
        {
            ((RowCollection)rows).Count = value;
        }

        /// <summary>
        /// DefaultSize is the height given to rows that have no explicit height of their own.
        /// </summary>
        internal static void SetDefaultRowSize(object rows, int value)
        {
            ((RowCollection)rows).DefaultSize = value;
        }

        internal static void SetSelectionMode(object grid, SelectionModeEnum value)
        {
            ((C1FlexGridBase)grid).SelectionMode = value;
        }

        internal static object GetResourceString(object resources, object name)
        {
            // GetString returns null when name is missing and throws if the entry exists but is
            // not a string. The result is boxed back to object for untyped callers.
            return ((ResourceManager)resources).GetString((string)name);
        }

        /// <summary>
        /// Replaces the grid's whole CellStyleCollection in one step rather than editing single
        /// styles.
        /// </summary>
        internal static void SetCellStyles(object grid, object styles)
        {
            ((C1FlexGridBase)grid).Styles = (CellStyleCollection)styles;
        }

        internal static object GetGridTree(object grid)
        {
            // The GridTree returned here is the target for SetTreeColumn, SetNodeCollapsedImage
            // and SetNodeExpandedImage.
            return ((C1FlexGridBase)grid).Tree;
        }

        /// <summary>
        /// Picks the column index in which the grid draws its outline tree.
        /// </summary>
        internal static void SetTreeColumn(object tree, int value)
        {
            ((GridTree)tree).Column = value;
        }

        internal static object GetResourceImage()
        {
            // Returned untyped from Properties.Resources. The image setters below cast to Image,
            // so whatever this yields must be an Image or null.
            return Properties.Resources.oh5zpSyDK7();
        }

        /// <summary>
        /// The collapsed and expanded node images are set by separate calls, so a tree can end up
        /// with only one of the two set.
        /// </summary>
        internal static void SetNodeCollapsedImage(object tree, object image)
        {
            ((GridTree)tree).NodeImageCollapsed = (Image)image;
        }

        internal static object GetResourceIcon()
        {
            return Properties.Resources.ATfzJpFy3v();
        }

        internal static void SetNodeExpandedImage(object tree, object image)
        {
            ((GridTree)tree).NodeImageExpanded = (Image)image;
        }

        /// <summary>
        /// Handlers are attached with +=, so attaching the same delegate twice makes it run twice
        /// per event. BeforeRowColChange is raised before the cursor moves and AfterRowColChange
        /// after.
        /// </summary>
        internal static void AddBeforeRowColChangeHandler(object grid, object handler)
        {
            ((C1FlexGridBase)grid).BeforeRowColChange += (RangeEventHandler)handler;
        }

        /// <summary>
        /// GridError lets a handler deal with grid errors, such as failed data conversions, as an
        /// event.
        /// </summary>
        internal static void AddGridErrorHandler(object grid, object handler)
        {
            ((C1FlexGridBase)grid).GridError += (GridErrorEventHandler)handler;
        }

        internal static void AddAfterRowColChangeHandler(object grid, object handler)
        {
            ((C1FlexGridBase)grid).AfterRowColChange += (RangeEventHandler)handler;
        }

        /// <summary>
        /// KeyDown, MouseDown, MouseMove and DoubleClick are base Control events, so these wrappers
        /// work on any control, grid or otherwise.
        /// </summary>
        internal static void AddKeyDownHandler(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        internal static void AddMouseDownHandler(object control, object handler)
        {
            ((Control)control).MouseDown += (MouseEventHandler)handler;
        }

        internal static void AddMouseMoveHandler(object control, object handler)
        {
            ((Control)control).MouseMove += (MouseEventHandler)handler;
        }

        internal static void AddDoubleClickHandler(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            // Returns the ToolStrip's live item collection for AddToolStripItems.
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// The range must really be a ToolStripItem[]; an object[] or a list of items fails the
        /// cast even if every element is a ToolStripItem.
        /// </summary>
        internal static void AddToolStripItems(object items, object range)
        {
            ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        }

        /// <summary>
        /// Opening passes CancelEventArgs, so a handler can set Cancel to stop the drop-down from
        /// showing.
        /// </summary>
        internal static void AddOpeningHandler(object dropDown, object handler)
        {
            ((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
        }

        internal static void SetToolStripItemName(object item, object name)
        {
            ((ToolStripItem)item).Name = (string)name;
        }

        internal static void AddClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static object GetResourceBitmap()
        {
            // Another untyped resource getter; the value must be an Image or null before
            // SetToolStripItemImage will accept it.
            return Properties.Resources.TYVH8ohXcu();
        }

        internal static void SetToolStripItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        /// <summary>
        /// A ToolStripItem raises DoubleClick only while DoubleClickEnabled is true; otherwise two
        /// clicks arrive as two Click events.
        /// </summary>
        internal static void SetDoubleClickEnabled(object item, bool value)
        {
            ((ToolStripItem)item).DoubleClickEnabled = value;
        }

        /// <summary>
        /// DropDownList blocks free text, while DropDown and Simple allow typing.
        /// </summary>
        internal static void SetDropDownStyle(object comboBox, ComboBoxStyle value)
        {
            ((ComboBox)comboBox).DropDownStyle = value;
        }

        internal static void SetFormattingEnabled(object listControl, bool value)
        {
            ((ListControl)listControl).FormattingEnabled = value;
        }

        /// <summary>
        /// Validated fires only after Validating completes without being cancelled, so a handler
        /// here sees input that has passed validation.
        /// </summary>
        internal static void AddValidatedHandler(object control, object handler)
        {
            ((Control)control).Validated += (EventHandler)handler;
        }

        /// <summary>
        /// TextChanged also fires when Text is set from code, not only on typing.
        /// </summary>
        internal static void AddTextChangedHandler(object control, object handler)
        {
            ((Control)control).TextChanged += (EventHandler)handler;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        /// <summary>
        /// WinForms throws ArgumentException when a control is given a transparent BackColor and
        /// does not support one, so pairing this with GetTransparentColor depends on the target
        /// control.
        /// </summary>
        internal static void SetBackColor(object control, Color value)
        {
            ((Control)control).BackColor = value;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetMinimumSize(object control, Size value)
        {
            ((Control)control).MinimumSize = value;
        }

        internal static void SetTabImageList(object tabControl, object imageList)
        {
            ((TabControl)tabControl).ImageList = (ImageList)imageList;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged only for handlers already attached.
        /// Calling this before AddSelectedTabChangedHandler changes the tab without running the
        /// handler.
        /// </summary>
        internal static void SetSelectedTabIndex(object tabControl, int value)
        {
            ((TabControl)tabControl).SelectedIndex = value;
        }

        internal static void AddSelectedTabChangedHandler(object tabControl, object handler)
        {
            ((TabControl)tabControl).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static Color CreateColorFromArgb(int red, int green, int blue)
        {
            // This overload takes red, green and blue with alpha fixed at 255; each must be 0–255
            // or FromArgb throws. For example, (240, 240, 240) gives an opaque light gray.
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// With true, a TabPage draws its background using the current visual style instead of
        /// BackColor.
        /// </summary>
        internal static void SetUseVisualStyleBackColor(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }

        /// <summary>
        /// With false, the browser loads its first document but ignores later navigations.
        /// </summary>
        internal static void SetAllowNavigation(object browser, bool value)
        {
            ((WebBrowser)browser).AllowNavigation = value;
        }

        internal static void SetAllowWebBrowserDrop(object browser, bool value)
        {
            ((WebBrowser)browser).AllowWebBrowserDrop = value;
        }

        /// <summary>
        /// Requires the custom MyWebBrowser, not a plain WebBrowser, and a delegate of type
        /// MyWebBrowser.CheckBlockEnter; either wrong type throws on cast.
        /// </summary>
        internal static void SetBlockEnterCheck(object browser, object check)
        {
            ((MyWebBrowser)browser).FnCheckBlockEnter = (MyWebBrowser.CheckBlockEnter)check;
        }

        internal static void SetContextMenuEnabled(object browser, bool value)
        {
            ((WebBrowser)browser).IsWebBrowserContextMenuEnabled = value;
        }

        /// <summary>
        /// With true, script errors in loaded pages produce no error dialogs.
        /// </summary>
        internal static void SetScriptErrorsSuppressed(object browser, bool value)
        {
            ((WebBrowser)browser).ScriptErrorsSuppressed = value;
        }

        internal static void AddSizeChangedHandler(object control, object handler)
        {
            ((Control)control).SizeChanged += (EventHandler)handler;
        }

        /// <summary>
        /// DocumentCompleted can fire once per frame, so a page with frames may raise it several
        /// times.
        /// </summary>
        internal static void AddDocumentCompletedHandler(object browser, object handler)
        {
            ((WebBrowser)browser).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)handler;
        }

        internal static Color GetWhiteSmokeColor()
        {
            return Color.WhiteSmoke;
        }

        /// <summary>
        /// The UCClientInFoMainPage setters each assign one member and do not depend on each other
        /// here; any order the page itself needs must be kept by the caller.
        /// </summary>
        internal static void SetCacheDoTaskManage(object page, object taskManage)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).CacheDoTaskManage = (CRM.Manage.ClientDoTaskManage)taskManage;
        }

        internal static void SetCurrentClientInFo(object page, object clientInFo)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).CurrentClientInFo = (CRM.Models.ClientInFo)clientInFo;
        }

        internal static void SetCurrentOperationType(object page, CRM.Models.DataOperationType value)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).CurrentOperationType = value;
        }

        internal static void SetCurrentTaskConfig(object page, object taskConfig)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).CurrentTaskConfig = (CRM.Models.TaskConfig)taskConfig;
        }

        internal static void SetHistoryCacheDataSet(object page, object dataSet)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).historyCacheDS = (HistoryCacheDS)dataSet;
        }

        /// <summary>
        /// The table must be a Hashtable; other dictionary types fail the cast.
        /// </summary>
        internal static void SetTelephoneMap(object page, object table)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).htTel = (Hashtable)table;
        }

        internal static void SetIsMain(object page, bool value)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).IsMain = value;
        }

        internal static void SetIsUseCurrentAccountForced(object page, bool value)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).IsUseCurrentAccountForced = value;
        }

        internal static void SetStayTime(object page, object stayTime)
        {
            ((CRM.Manage.UC.UCClientInFoMainPage)page).StayTime = (string)stayTime;
        }

        /// <summary>
        /// SystemColors.Control follows the user's Windows theme, unlike the fixed named colors
        /// above.
        /// </summary>
        internal static Color GetControlColor()
        {
            return SystemColors.Control;
        }

        /// <summary>
        /// The Realtimefeydj setters each write one member with no checks, so states such as the
        /// two radio flags are not kept consistent with each other here.
        /// </summary>
        internal static void SetGongjiButtonEnabled(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).btnGongjiEnable = value;
        }

        internal static void SetCancelButtonEnabled(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).btnQuxiaoEnable = value;
        }

        internal static void SetRulesButtonEnabled(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).btnSetRulesEnable = value;
        }

        internal static void SetUpdateButtonEnabled(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).btnUpdateEnable = value;
        }

        internal static void SetHtml(object analysis, object html)
        {
            ((feydj.Realtimefeydj)analysis).Html = (string)html;
        }

        internal static void SetInfoLabelText(object analysis, object text)
        {
            ((feydj.Realtimefeydj)analysis).lblInfo_Text = (string)text;
        }

        internal static void SetCidRadioChecked(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).rbCIDChecked = value;
        }

        internal static void SetIpRadioChecked(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).rbIPChecked = value;
        }

        internal static void SetCidOrIpText(object analysis, object text)
        {
            ((feydj.Realtimefeydj)analysis).txbCIDOrIPText = (string)text;
        }

        internal static void SetWebBrowserVisible(object analysis, bool value)
        {
            ((feydj.Realtimefeydj)analysis).webBrowser_Visible = value;
        }

        internal static void SetWebBrowserDocumentText(object analysis, object text)
        {
            ((feydj.Realtimefeydj)analysis).webBrowser1_DocumentText = (string)text;
        }

        /// <summary>
        /// Uses +=, so repeated calls add the handler again and OnSetRules then runs it once per
        /// attach.
        /// </summary>
        internal static void AddSetRulesHandler(object analysis, object handler)
        {
            ((feydj.Realtimefeydj)analysis).OnSetRules += (feydj.Realtimefeydj.OnSetRulesHandler)handler;
        }

        internal static object GetResourceValue(object resources, object name)
        {
            // GetObject returns null for a missing name; SetImageListStreamer then sets
            // ImageStream to null.
            return ((ResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// Assigning ImageStream replaces the images in the list, so SetImageKeyName must be called
        /// after it, or keys set earlier refer to images that are gone.
        /// </summary>
        internal static void SetImageListStreamer(object imageList, object streamer)
        {
            ((ImageList)imageList).ImageStream = (ImageListStreamer)streamer;
        }

        internal static void SetImageListTransparentColor(object imageList, Color value)
        {
            ((ImageList)imageList).TransparentColor = value;
        }

        internal static object GetImageListImages(object imageList)
        {
            return ((ImageList)imageList).Images;
        }

        /// <summary>
        /// SetKeyName tags the image at index so it can be looked up by string key. The index must
        /// lie within the current Images count.
        /// </summary>
        internal static void SetImageKeyName(object images, int index, object name)
        {
            ((ImageList.ImageCollection)images).SetKeyName(index, (string)name);
        }

        internal static Color GetRedColor()
        {
            return Color.Red;
        }

        internal static void SetForeColor(object control, Color value)
        {
            ((Control)control).ForeColor = value;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        /// <summary>
        /// ReadOnly on TextBoxBase covers both TextBox and RichTextBox; text can still be changed
        /// from code.
        /// </summary>
        internal static void SetReadOnly(object textBox, bool value)
        {
            ((TextBoxBase)textBox).ReadOnly = value;
        }

        /// <summary>
        /// The HtmlEdit2 setters each toggle one feature flag independently; none of them checks or
        /// resets another.
        /// </summary>
        internal static void SetCanCapture(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanCapture = value;
        }

        internal static void SetCanCode(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanCode = value;
        }

        internal static void SetCanInsertPicture(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanInsertPic = value;
        }

        internal static void SetCanSend(object editor, bool value)
        {
            ((HtmlEdit2)editor).CannSend = value;
        }

        internal static void SetCanSendFile(object editor, bool value)
        {
            ((HtmlEdit2)editor).CannSendFile = value;
        }

        internal static void SetCanPushFileImage(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanPushFileImage = value;
        }

        internal static void SetCanRecordSound(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanRecordSound = value;
        }

        internal static void SetCanRunVisitorFastApp(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanRunVisitorFastApp = value;
        }

        internal static void SetCanSendFacePicture(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanSendFacePic = value;
        }

        internal static void SetCanSendTsbReplies(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanSendtsbReplys = value;
        }

        internal static void SetCanSetWordStyle(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanSetWordStyle = value;
        }

        internal static void SetCanTranslate(object editor, bool value)
        {
            ((HtmlEdit2)editor).CanTranslate = value;
        }

        /// <summary>
        /// ChatEditKind is an unconstrained int here; any value is passed straight to the editor.
        /// </summary>
        internal static void SetChatEditKind(object editor, int value)
        {
            ((HtmlEdit2)editor).ChatEditKind = value;
        }

        internal static void SetImmediateSend(object editor, bool value)
        {
            ((HtmlEdit2)editor).ImmediateSend = value;
        }

        /// <summary>
        /// Sets the enabled state of the editor's invitation menu item through its
        /// InvitationToolStripMenuItemEnabled property.
        /// </summary>
        internal static void SetInvitationMenuItemEnabled(object editor, bool value)
        {
            ((HtmlEdit2)editor).InvitationToolStripMenuItemEnabled = value;
        }
    }
}
