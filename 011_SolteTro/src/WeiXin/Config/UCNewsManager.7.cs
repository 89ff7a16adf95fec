/*
 * Stateless static helpers on the news manager control. Each casts an object argument to a
 * concrete WinForms, XML or model type and forwards one property get or set, or one method call,
 * returning the result as object or a primitive. The getters compose: GetGridRows, GetRowAt,
 * GetRowCells, GetCellByName and GetCellValue read one grid cell, and GetSelectedGridRows pairs
 * with GetBaseCollectionCount and GetSelectedRowAt. A mismatched argument type throws
 * InvalidCastException at the cast. A null target casts fine and then throws
 * NullReferenceException at the member access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;
using WeiXin.Common;
using SolteTro.LR;
namespace WeiXin.Config
{
	public partial class UCNewsManager : UCWeiXinConfigBase
	{
		/// <summary>
		/// A null member is passed through as null, and the list then shows each item's ToString.
		/// </summary>
		internal static void SetDisplayMember(object control, object member)
		{
			((ListControl)control).DisplayMember = (string)member;
		}
		/// <summary>
		/// After a DataSource is bound, a name that is not a property of the items makes this
		/// setter throw ArgumentException.
		/// </summary>
		internal static void SetValueMember(object control, object member)
		{
			((ListControl)control).ValueMember = (string)member;
		}
		/// <summary>
		/// Binding discards items added by hand. Members set before this call take effect as soon
		/// as it binds.
		/// </summary>
		internal static void SetComboBoxDataSource(object comboBox, object dataSource)
		{
			((ComboBox)comboBox).DataSource = dataSource;
		}
		/// <summary>
		/// Yields a string[] typed as object. Adjacent separators leave empty strings, so "x;;y" on
		/// ';' gives {"x", "", "y"}. A null or empty separator array splits on white space.
		/// </summary>
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}
		internal static void SetGroupCount(object group, int value)
		{
			((WeiXinGroup)group).Count = value;
		}
		internal static void SetGroupId(object group, int value)
		{
			((WeiXinGroup)group).ID = value;
		}
		internal static void SetGroupName(object group, object name)
		{
			((WeiXinGroup)group).Name = (string)name;
		}
		/// <summary>
		/// A non-Exception argument throws InvalidCastException before the logger is called.
		/// </summary>
		internal static void LogException(object exception)
		{
			DebugLogger.debug((Exception)exception);
		}
		internal static void ShowControl(object control)
		{
			((Control)control).Show();
		}
		internal static bool IsRadioChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}
		internal static void SetNewsStatus(object news, bool value)
		{
			((NewsInFo)news).Status = value;
		}
		internal static void SetNewsScope(object news, OAuthScope value)
		{
			((NewsInFo)news).Scope = value;
		}
		internal static decimal GetNumericValue(object numericUpDown)
		{
			// Returns the decimal Value. DecimalToInt converts it for int-typed setters such as
			// SetIntervalTime.
			return ((NumericUpDown)numericUpDown).Value;
		}
		internal static int DecimalToInt(decimal value)
		{
			// Rounds half to even: 4.5 gives 4, 5.5 gives 6, 7.2 gives 7. Anything beyond the int
			// range throws OverflowException.
			return Convert.ToInt32(value);
		}
		internal static void SetIntervalTime(object news, int value)
		{
			((NewsInFo)news).IntervalTime = value;
		}
		internal static void SetGrantRule(object news, GrantRuleMode value)
		{
			((NewsInFo)news).GrantRule = value;
		}
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}
		internal static void SetHaveRedPacketTitle(object news, object title)
		{
			((NewsInFo)news).HaveRedPacketTitle = (string)title;
		}
		internal static void SetNoRedPacketTitle(object news, object title)
		{
			((NewsInFo)news).NoRedPacketTitle = (string)title;
		}
		internal static void SetStartTime(object news, DateTime value)
		{
			((NewsInFo)news).StartTime = value;
		}
		internal static void SetEndTime(object news, DateTime value)
		{
			((NewsInFo)news).EndTime = value;
		}
		internal static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Non-string text or caption fails the cast before any box is shown. The DialogResult
			// returned names the button that closed it.
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}
		internal static DialogResult ShowFormDialog(object form)
		{
			// Modal: returns only after the form closes. An already visible form makes ShowDialog
			// throw InvalidOperationException.
			return ((Form)form).ShowDialog();
		}
		internal static int GetResponseMessageCount(object list)
		{
			// Only List<ResponseMessageConfig> passes the cast; other collection types fail even
			// with the same contents.
			return ((List<ResponseMessageConfig>)list).Count;
		}
		internal static object GetResponseMessage(object config)
		{
			return ((ResponseMessageConfig)config).ResponseMessage;
		}
		internal static int GetArticleCount(object list)
		{
			return ((List<ResponseArticles>)list).Count;
		}
		internal static void SetRecordBrowseLog(object config, bool value)
		{
			((ResponseMessageConfig)config).RecordBrowseLog = value;
		}
		/// <summary>
		/// The article getters return strings typed as object, and each news setter casts back to
		/// string, so a value read here can be passed directly to a setter such as SetNewsTitle.
		/// </summary>
		internal static object GetArticleUrl(object article)
		{
			return ((ResponseArticles)article).Url;
		}
		internal static void SetNewsUrl(object news, object url)
		{
			((NewsInFo)news).NewsUrl = (string)url;
		}
		internal static object GetArticlePicUrl(object article)
		{
			return ((ResponseArticles)article).PicUrl;
		}
		internal static void SetLogoUrl(object news, object url)
		{
			((NewsInFo)news).LogoUrl = (string)url;
		}
		internal static object GetArticleTitle(object article)
		{
			return ((ResponseArticles)article).Title;
		}
		internal static void SetNewsTitle(object news, object title)
		{
			((NewsInFo)news).Title = (string)title;
		}
		internal static object GetArticleDescription(object article)
		{
			return ((ResponseArticles)article).Description;
		}
		internal static void SetNewsDescription(object news, object description)
		{
			((NewsInFo)news).Description = (string)description;
		}
		internal static void SetNewsCount(object news, int value)
		{
			((NewsInFo)news).Count = value;
		}
		internal static object GetXmlInnerXml(object node)
		{
			// Returns only the children's markup: for <p><q/></p> the result is "<q/>".
			return ((XmlNode)node).InnerXml;
		}
		internal static void SetNewsXmlContent(object news, object content)
		{
			((NewsInFo)news).NewsXmlContent = (string)content;
		}
		internal static void RefreshConfigGrid(object configBase)
		{
			((UCWeiXinConfigBase)configBase).RefreshDataGridView();
		}
		internal static object GetCurrentRedPacketInfo(object view)
		{
			return ((NewsRedPacketView)view).CurrentRedPacketInFo;
		}
		internal static object GetRedPacketId(object redPacket)
		{
			return ((RedPacketInFo)redPacket).ID;
		}
		internal static object EncodeEntities(object text)
		{
			return EntityCodingExtend.ToEncode((string)text);
		}
		internal static int GetGrantNumber(object redPacket)
		{
			return ((RedPacketInFo)redPacket).GrantNumber;
		}
		internal static object GetNewsRedPacketId(object news)
		{
			return ((NewsInFo)news).RedPacketID;
		}
		internal static bool TextEquals(object left, object right)
		{
			// Case-sensitive ordinal match, so "Id" against "ID" gives false. A null right side
			// gives false, and a null left side throws NullReferenceException.
			return ((string)left).Equals((string)right);
		}
		internal static void SetDefaultRedPacket(object redPacket, bool value)
		{
			((RedPacketInFo)redPacket).DefaultRedPacket = value;
		}
		internal static int GetRedPacketCount(object list)
		{
			return ((List<RedPacketInFo>)list).Count;
		}
		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}
		internal static int GetEventRowIndex(object args)
		{
			// A header-cell event reports RowIndex -1, so check it before indexing rows.
			return ((DataGridViewCellEventArgs)args).RowIndex;
		}
		internal static object GetGridRows(object grid)
		{
			return ((DataGridView)grid).Rows;
		}
		internal static object GetRowAt(object rows, int index)
		{
			// Throws ArgumentOutOfRangeException for an index below 0 or at or above Count.
			return ((DataGridViewRowCollection)rows)[index];
		}
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}
		internal static object GetCellByName(object cells, object name)
		{
			// Indexes by column Name; an unknown name throws ArgumentException.
			return ((DataGridViewCellCollection)cells)[(string)name];
		}
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}
		internal static void SetPictureImageLocation(object pictureBox, object location)
		{
			((PictureBox)pictureBox).ImageLocation = (string)location;
		}
		internal static object GetSelectedGridRows(object grid)
		{
			// The selected-rows collection derives from BaseCollection, so GetBaseCollectionCount
			// and GetSelectedRowAt can count and index it.
			return ((DataGridView)grid).SelectedRows;
		}
		internal static int GetBaseCollectionCount(object collection)
		{
			return ((BaseCollection)collection).Count;
		}
		internal static object GetSelectedRowAt(object rows, int index)
		{
			return ((DataGridViewSelectedRowCollection)rows)[index];
		}
		internal static object GetSelectedTreeNode(object treeView)
		{
			return ((TreeView)treeView).SelectedNode;
		}
		/// <summary>
		/// Compares Ticks, ignoring DateTimeKind. Equal values return false.
		/// </summary>
		internal static bool IsBeforeDate(DateTime left, DateTime right)
		{
			return left < right;
		}
		internal static object GetEventTreeNode(object args)
		{
			return ((TreeViewEventArgs)args).Node;
		}
		internal static void SetTreeNodeChecked(object node, bool value)
		{
			((TreeNode)node).Checked = value;
		}
		/// <summary>
		/// Expands the whole subtree under the node, not only its direct children.
		/// </summary>
		internal static void ExpandTreeNode(object node)
		{
			((TreeNode)node).ExpandAll();
		}
		internal static void StartTimer(object timer)
		{
			((System.Windows.Forms.Timer)timer).Start();
		}
		internal static void StopTimer(object timer)
		{
			((System.Windows.Forms.Timer)timer).Stop();
		}
		internal static object GetCellAt(object cells, int index)
		{
			return ((DataGridViewCellCollection)cells)[index];
		}
		internal static int GetEventColumnIndex(object args)
		{
			// A row-header click reports ColumnIndex -1.
			return ((DataGridViewCellEventArgs)args).ColumnIndex;
		}
		internal static object GetEnumeratorOf(object enumerable)
		{
			// The non-generic enumerator starts before the first element; call MoveNext before
			// reading Current.
			return ((IEnumerable)enumerable).GetEnumerator();
		}
		internal static void SetCellValue(object cell, object value)
		{
			((DataGridViewCell)cell).Value = value;
		}
		internal static void SetNewsRedPacketId(object news, object id)
		{
			((NewsInFo)news).RedPacketID = (string)id;
		}
		/// <summary>
		/// Maps the int token to a RuntimeTypeHandle, which ToTypeFromHandle converts into a Type.
		/// </summary>
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}
		/// <summary>
		/// An empty handle returns null instead of throwing.
		/// </summary>
		internal static Type ToTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}
		/// <summary>
		/// Suspensions stack and need a matching number of ResumeLayout calls. PauseControlLayout
		/// performs the identical call.
		/// </summary>
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}
		internal static object GetSplitPanel1(object splitContainer)
		{
			return ((SplitContainer)splitContainer).Panel1;
		}
		internal static object GetSplitPanel2(object splitContainer)
		{
			return ((SplitContainer)splitContainer).Panel2;
		}
		/// <summary>
		/// Each BeginInit is paired with an EndInit under ISupportInitialize; property values may
		/// be applied only at EndInit.
		/// </summary>
		internal static void BeginInitialize(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}
		internal static void PauseControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}
		internal static void SetPanelBorderStyle(object panel, BorderStyle style)
		{
			((Panel)panel).BorderStyle = style;
		}
		internal static object GetControlCollection(object control)
		{
			return ((Control)control).Controls;
		}
		internal static void AddControlToCollection(object collection, object control)
		{
			((Control.ControlCollection)collection).Add((Control)control);
		}
		internal static void SetControlLocation(object control, Point location)
		{
			((Control)control).Location = location;
		}
		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}
		internal static void SetControlSize(object control, Size size)
		{
			((Control)control).Size = size;
		}
		internal static void SetControlTabIndex(object control, int tabIndex)
		{
			((Control)control).TabIndex = tabIndex;
		}
		internal static void SetButtonVisualStyle(object button, bool value)
		{
			((ButtonBase)button).UseVisualStyleBackColor = value;
		}
		internal static void SetControlAutoSize(object control, bool value)
		{
			((Control)control).AutoSize = value;
		}
		internal static Color GetRedColor()
		{
			return Color.Red;
		}
		internal static void SetControlForeColor(object control, Color color)
		{
			((Control)control).ForeColor = color;
		}
		internal static void SetToolStripGripStyle(object toolStrip, ToolStripGripStyle style)
		{
			((ToolStrip)toolStrip).GripStyle = style;
		}
		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}
		/// <summary>
		/// Requires a ToolStripItem[]; any other collection type fails the cast.
		/// </summary>
		internal static void AddToolStripItems(object collection, object items)
		{
			((ToolStripItemCollection)collection).AddRange((ToolStripItem[])items);
		}
		internal static void SetToolStripItemAlignment(object item, ToolStripItemAlignment alignment)
		{
			((ToolStripItem)item).Alignment = alignment;
		}
		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}
		internal static void SetToolStripItemSize(object item, Size size)
		{
			((ToolStripItem)item).Size = size;
		}
		internal static void SetSplitDock(object splitContainer, DockStyle dock)
		{
			((SplitContainer)splitContainer).Dock = dock;
		}
		internal static void SetSplitFixedPanel(object splitContainer, FixedPanel fixedPanel)
		{
			((SplitContainer)splitContainer).FixedPanel = fixedPanel;
		}
		/// <summary>
		/// Pixels from the left or top edge. A value that conflicts with the panel minimum sizes or
		/// the container size raises an exception.
		/// </summary>
		internal static void SetSplitterDistance(object splitContainer, int distance)
		{
			((SplitContainer)splitContainer).SplitterDistance = distance;
		}
		internal static void SetGridAllowAddRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToAddRows = value;
		}
		internal static void SetGridAllowDeleteRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToDeleteRows = value;
		}
		internal static void SetGridAllowOrderColumns(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToOrderColumns = value;
		}
		internal static void SetGridAllowResizeRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToResizeRows = value;
		}
		internal static Color GetSilverColor()
		{
			return Color.Silver;
		}
		internal static void SetCellStyleBackColor(object style, Color color)
		{
			((DataGridViewCellStyle)style).BackColor = color;
		}
		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}
		internal static void SetCellStyleForeColor(object style, Color color)
		{
			((DataGridViewCellStyle)style).ForeColor = color;
		}
		internal static Color GetDodgerBlueColor()
		{
			return Color.DodgerBlue;
		}
		internal static void SetCellStyleSelectionBackColor(object style, Color color)
		{
			((DataGridViewCellStyle)style).SelectionBackColor = color;
		}
		internal static void SetCellStyleSelectionForeColor(object style, Color color)
		{
			((DataGridViewCellStyle)style).SelectionForeColor = color;
		}
		/// <summary>
		/// Applies to rows at odd indexes, overriding the default cell style on those rows.
		/// </summary>
		internal static void SetGridAlternatingCellStyle(object grid, object style)
		{
			((DataGridView)grid).AlternatingRowsDefaultCellStyle = (DataGridViewCellStyle)style;
		}
		/// <summary>
		/// Valid heights run from 4 to 32768 pixels, and they only stick when
		/// ColumnHeadersHeightSizeMode allows manual sizing.
		/// </summary>
		internal static void SetGridColumnHeadersHeight(object grid, int height)
		{
			((DataGridView)grid).ColumnHeadersHeight = height;
		}
		internal static object GetGridColumns(object grid)
		{
			return ((DataGridView)grid).Columns;
		}
		/// <summary>
		/// Appends the columns in array order, which becomes their display order unless
		/// DisplayIndex is changed.
		/// </summary>
		internal static void AddGridColumns(object columns, object items)
		{
			((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])items);
		}
	}
}
