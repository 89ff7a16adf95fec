/*
 * Gives the partial UCWeiXinClientInFoManage class a set of static helpers. Each helper takes
 * loosely typed object arguments, casts them to a concrete WinForms, paging, request or
 * client-model type, and performs one property read or write, event subscription, string operation
 * or library call. The helpers hold no state of their own, and the only shared values they read
 * are static members of Global and WeiXinGlobalToken. Because object arguments are cast
 * explicitly, an object of the wrong type fails with InvalidCastException at the cast, and a null
 * target fails with NullReferenceException when its member is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MeltaTia.DataBase.ORDataBase;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;
using WeiXin.Common;
using Newtonsoft.Json;
using System.Web.Services.Description;

namespace WeiXin.Config
{
    public partial class UCWeiXinClientInFoManage : UCWeiXinConfigBase
    {
        /// <summary>
        /// Assigning Dock makes the parent container lay the control out again, so docking several
        /// siblings depends on their z-order.
        /// </summary>
        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// PageIndex, PageSize, PageTotal and RowTotal are written by separate helpers, and nothing
        /// here keeps them consistent with one another, so callers must update them together.
        /// </summary>
        internal static void SetPagingPageIndex(object paging, int value)
        {
            ((PagingParam)paging).PageIndex = value;
        }

        internal static void SetPagingPageSize(object paging, int value)
        {
            ((PagingParam)paging).PageSize = value;
        }

        internal static void SetPagingPageTotal(object paging, int value)
        {
            ((PagingParam)paging).PageTotal = value;
        }

        /// <summary>
        /// Returns Global.UserID boxed as object, read again on every call rather than cached.
        /// </summary>
        internal static object GetGlobalUserId()
        {
            return Global.UserID;
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        /// <summary>
        /// Event subscription does not check for duplicates, so adding the same delegate twice
        /// makes it run twice per click; a delegate of another type fails the cast.
        /// </summary>
        internal static void AddToolStripItemClickedHandler(object toolStrip, object handler)
        {
            ((ToolStrip)toolStrip).ItemClicked += (ToolStripItemClickedEventHandler)handler;
        }

        internal static void AddControlClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void AddControlKeyDownHandler(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        internal static void AddControlDoubleClickHandler(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        internal static void AddToolStripControlHostKeyDownHandler(object host, object handler)
        {
            ((ToolStripControlHost)host).KeyDown += (KeyEventHandler)handler;
        }

        internal static bool GetGlobalIsAdmin()
        {
            return Global.IsAdmin;
        }

        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        /// <summary>
        /// Removing a handler that was never added does nothing in .NET, so this is harmless to
        /// call before AddDataGridViewSelectionChangedHandler.
        /// </summary>
        internal static void RemoveDataGridViewSelectionChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).SelectionChanged -= (EventHandler)handler;
        }

        internal static void SetToolStripItemText(object item, object text)
        {
            ((ToolStripItem)item).Text = (string)text;
        }

        internal static object GetDataBaseApiUrl()
        {
            return Global.DataBaseAPIUrl;
        }

        internal static object GetCacheWeiXinToken()
        {
            return WeiXinGlobalToken.CacheWeiXinToken;
        }

        /// <summary>
        /// The args object must really be an object[]; for example, format "{0}-{1}" with new
        /// object[] { "a", 1 } yields "a-1", while too few arguments throws FormatException.
        /// </summary>
        internal static object FormatString(object format, object args)
        {
            return string.Format((string)format, (object[])args);
        }

        internal static int GetPagingPageSize(object paging)
        {
            return ((PagingParam)paging).PageSize;
        }

        /// <summary>
        /// Together with GetPagingPageSize, this lets a caller copy paging state from a PagingParam
        /// into a DataSelectRequestParam before a query.
        /// </summary>
        internal static void SetDataSelectRequestPageSize(object request, int value)
        {
            ((DataSelectRequestParam)request).PageSize = value;
        }

        internal static int GetPagingPageIndex(object paging)
        {
            return ((PagingParam)paging).PageIndex;
        }

        internal static void SetDataSelectRequestPageIndex(object request, int value)
        {
            ((DataSelectRequestParam)request).PageIndex = value;
        }

        /// <summary>
        /// Where is stored as the raw string given, and no escaping or validation happens here.
        /// </summary>
        internal static void SetDataSelectRequestWhere(object request, object where)
        {
            ((DataSelectRequestParam)request).Where = (string)where;
        }

        internal static object GetToolStripItemText(object item)
        {
            return ((ToolStripItem)item).Text;
        }

        /// <summary>
        /// A null string throws NullReferenceException here, so callers should check for null
        /// first.
        /// </summary>
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }

        /// <summary>
        /// Only null and "" return true, and "  " returns false, so whitespace input needs
        /// TrimString first.
        /// </summary>
        internal static bool IsNullOrEmptyString(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object GetDataSelectRequestWhere(object request)
        {
            return ((DataSelectRequestParam)request).Where;
        }

        /// <summary>
        /// string.Concat treats null elements as empty, so { "a", null, "b" } gives "ab".
        /// </summary>
        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        internal static object ConcatTwoStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static bool GetRadioButtonChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static bool GetCheckBoxChecked(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static DateTime GetDateTimePickerValue(object picker)
        {
            return ((DateTimePicker)picker).Value;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// SelectedText is the text highlighted in the combo box's edit portion, which is different
        /// from SelectedItem or the control's Text.
        /// </summary>
        internal static object GetComboBoxSelectedText(object comboBox)
        {
            return ((ComboBox)comboBox).SelectedText;
        }

        internal static object GetListControlSelectedValue(object listControl)
        {
            return ((ListControl)listControl).SelectedValue;
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for null, parses numeric strings such as "12", throws
        /// FormatException for non-numeric text, and rounds doubles to even, so 2.5 becomes 2 and
        /// 3.5 becomes 4.
        /// </summary>
        internal static int ToInt32Value(object value)
        {
            return Convert.ToInt32(value);
        }

        internal static object GetComboBoxSelectedItem(object comboBox)
        {
            return ((ComboBox)comboBox).SelectedItem;
        }

        internal static int GetListControlSelectedIndex(object listControl)
        {
            return ((ListControl)listControl).SelectedIndex;
        }

        internal static int GetQrcodeSceneId(object qrcode)
        {
            return ((QrcodeInFo)qrcode).SceneID;
        }

        /// <summary>
        /// NumericUpDown.Value is a decimal kept within the control's Minimum and Maximum.
        /// </summary>
        internal static decimal GetNumericUpDownValue(object numericUpDown)
        {
            return ((NumericUpDown)numericUpDown).Value;
        }

        /// <summary>
        /// The argument stays typed as object here, whereas EncodeString casts it to string first,
        /// so the two helpers can bind to different ToEncode overloads.
        /// </summary>
        internal static object EncodeEntity(object entity)
        {
            return EntityCodingExtend.ToEncode(entity);
        }

        /// <summary>
        /// The url and post data must be strings; the proxy flag is passed through unchanged to
        /// HttpHelper.HttpPost.
        /// </summary>
        internal static object HttpPostRequest(object url, object postData, bool isUseGlobalDefaultWebProxy)
        {
            return HttpHelper.HttpPost((string)url, (string)postData, isUseGlobalDefaultWebProxy);
        }

        internal static void DecodeEntity(object entity, object text)
        {
            EntityCodingExtend.ToDecode(entity, (string)text);
        }

        /// <summary>
        /// Reads the SumCount reported by a DataSelectRequestReturn, which SetPagingRowTotal can
        /// then store in a PagingParam.
        /// </summary>
        internal static int GetDataSelectSumCount(object result)
        {
            return ((DataSelectRequestReturn)result).SumCount;
        }

        internal static void SetPagingRowTotal(object paging, int value)
        {
            ((PagingParam)paging).RowTotal = value;
        }

        internal static object GetDataSelectContent(object result)
        {
            return ((DataSelectRequestReturn)result).Content;
        }

        internal static void SetWeiXinClientCode(object client, object code)
        {
            ((WeiXinClientInFo)client).WeiXinCode = (string)code;
        }

        internal static object GetWeiXinClientGroup(object client)
        {
            return ((WeiXinClientInFo)client).Group;
        }

        internal static object GetWeiXinClientAddress(object client)
        {
            return ((WeiXinClientInFo)client).Address;
        }

        internal static object GetWeiXinClientOpenId(object client)
        {
            return ((WeiXinClientInFo)client).OpenID;
        }

        /// <summary>
        /// With AutoGenerateColumns false, a bound DataSource fills only the columns already
        /// defined on the grid, and no columns are added for the source's properties.
        /// </summary>
        internal static void SetDataGridViewAutoGenerateColumns(object grid, bool value)
        {
            ((DataGridView)grid).AutoGenerateColumns = value;
        }

        internal static void SetDataGridViewDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        internal static object EncodeString(object text)
        {
            return EntityCodingExtend.ToEncode((string)text);
        }

        internal static double ToDoubleValue(object text)
        {
            return Convert.ToDouble((string)text);
        }

        /// <summary>
        /// Setting NumberDecimalDigits throws InvalidOperationException on a read-only
        /// NumberFormatInfo and ArgumentOutOfRangeException outside 0 to 99.
        /// </summary>
        internal static void SetNumberDecimalDigits(object formatInfo, int digits)
        {
            ((System.Globalization.NumberFormatInfo)formatInfo).NumberDecimalDigits = digits;
        }

        internal static void AddDataGridViewSelectionChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).SelectionChanged += (EventHandler)handler;
        }

        internal static int GetPagingRowTotal(object paging)
        {
            return ((PagingParam)paging).RowTotal;
        }

        internal static int GetPagingPageTotal(object paging)
        {
            return ((PagingParam)paging).PageTotal;
        }

        /// <summary>
        /// RowCount includes the blank new-row placeholder when AllowUserToAddRows is true, so it
        /// can be one more than the number of data rows.
        /// </summary>
        internal static int GetDataGridViewRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        /// <summary>
        /// The == operator compares strings ordinally and treats two nulls as equal, unlike
        /// StringEqualsValue, which throws when its first argument is null.
        /// </summary>
        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        internal static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        internal static void RefreshConfigDataGridView(object configControl)
        {
            ((UCWeiXinConfigBase)configControl).RefreshDataGridView();
        }

        /// <summary>
        /// A negative TimeSpan results when first is earlier than second; for example, 10:00 minus
        /// 10:05 gives minus five minutes.
        /// </summary>
        internal static TimeSpan SubtractDateTimes(DateTime first, DateTime second)
        {
            return first - second;
        }

        internal static void LogDebugMessage(object message)
        {
            // This passes a string message, while LogException passes an Exception object to the
            // same logger method name.
            SolteTro.LR.DebugLogger.debug((string)message);
        }

        internal static void SetRadioButtonChecked(object radioButton, bool value)
        {
            ((RadioButton)radioButton).Checked = value;
        }

        internal static void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static void SetSplitContainerPanel1Collapsed(object splitContainer, bool collapsed)
        {
            ((SplitContainer)splitContainer).Panel1Collapsed = collapsed;
        }

        /// <summary>
        /// SplitterDistance must fit within the container's current size and its panel minimum
        /// sizes, or WinForms throws.
        /// </summary>
        internal static void SetSplitterDistance(object splitContainer, int distance)
        {
            ((SplitContainer)splitContainer).SplitterDistance = distance;
        }

        internal static void ShowControl(object control)
        {
            ((Control)control).Show();
        }

        internal static bool IsClientInfoEditChanged(object editForm)
        {
            // Reads the edit form's IsChanges flag, which lets the caller decide whether the list
            // needs refreshing after editing.
            return ((WeiXinClientInFoEdit)editForm).IsChanges;
        }

        internal static Point GetControlLocation(object control)
        {
            return ((Control)control).Location;
        }

        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        internal static void SetControlLocation(object control, Point location)
        {
            ((Control)control).Location = location;
        }

        /// <summary>
        /// Contains compares ordinally and is case-sensitive, and a null value throws
        /// ArgumentNullException.
        /// </summary>
        internal static bool StringContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        internal static object GetWeiXinClientHeadUrl(object client)
        {
            return ((WeiXinClientInFo)client).HeadUrl;
        }

        /// <summary>
        /// Assigning null or an empty string clears the picture, and any other string is loaded as
        /// a path or URL.
        /// </summary>
        internal static void SetPictureBoxImageLocation(object pictureBox, object location)
        {
            ((PictureBox)pictureBox).ImageLocation = (string)location;
        }

        /// <summary>
        /// Application.OpenForms is a live collection, so its count and order change as forms open
        /// and close between calls.
        /// </summary>
        internal static object GetOpenForms()
        {
            return Application.OpenForms;
        }

        internal static object GetOpenFormAt(object forms, int index)
        {
            return ((FormCollection)forms)[index];
        }

        /// <summary>
        /// FormCollection derives from ReadOnlyCollectionBase, so the result of GetOpenForms can be
        /// counted here and indexed with GetOpenFormAt from 0 to Count minus 1.
        /// </summary>
        internal static int GetReadOnlyCollectionCount(object collection)
        {
            return ((System.Collections.ReadOnlyCollectionBase)collection).Count;
        }

        internal static object GetWeiXinClientNickName(object client)
        {
            return ((WeiXinClientInFo)client).NickName;
        }

        /// <summary>
        /// Forwards the client id, time range, two string filters and the OffDateTime flag to
        /// SelectSessionInFoByClientID on the history view, unchanged.
        /// </summary>
        internal static void QuerySessionsByClientId(object view, object clientId, DateTime StartTime, DateTime EndTime, object first, object second, bool OffDateTime)
        {
            ((WeiXinHistoryMessageView)view).SelectSessionInFoByClientID((string)clientId, StartTime, EndTime, (string)first, (string)second, OffDateTime);
        }

        internal static object GetDataGridViewSelectedRows(object grid)
        {
            return ((DataGridView)grid).SelectedRows;
        }

        /// <summary>
        /// DataGridViewSelectedRowCollection derives from BaseCollection, which is why selected
        /// rows are counted through this helper.
        /// </summary>
        internal static int GetBaseCollectionCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        internal static object GetSelectedRowAt(object rows, int index)
        {
            return ((DataGridViewSelectedRowCollection)rows)[index];
        }

        internal static object GetDataGridViewRowCells(object row)
        {
            return ((DataGridViewRow)row).Cells;
        }

        internal static object GetCellAt(object cells, int index)
        {
            return ((DataGridViewCellCollection)cells)[index];
        }

        internal static object GetDataGridViewCellValue(object cell)
        {
            return ((DataGridViewCell)cell).Value;
        }

        /// <summary>
        /// Index is the row or column position in the grid, and shared rows report -1.
        /// </summary>
        internal static int GetDataGridViewBandIndex(object band)
        {
            return ((DataGridViewBand)band).Index;
        }

        /// <summary>
        /// With cutOverflow true, the returned rectangle is clipped to the visible part of the
        /// cell, and an off-screen cell yields an empty rectangle.
        /// </summary>
        internal static Rectangle GetCellDisplayRectangle2(object grid, int columnIndex, int rowIndex, bool cutOverflow)
        {
            return ((DataGridView)grid).GetCellDisplayRectangle(columnIndex, rowIndex, cutOverflow);
        }

        internal static void SetComboBoxDataSource(object comboBox, object dataSource)
        {
            ((ComboBox)comboBox).DataSource = dataSource;
        }

        internal static object GetComboBoxItems(object comboBox)
        {
            return ((ComboBox)comboBox).Items;
        }

        internal static object GetComboBoxItemAt(object items, int index)
        {
            return ((ComboBox.ObjectCollection)items)[index];
        }

        /// <summary>
        /// Equals compares ordinally, and a null first argument throws NullReferenceException.
        /// </summary>
        internal static bool StringEqualsValue(object text, object value)
        {
            return ((string)text).Equals((string)value);
        }

        /// <summary>
        /// An index of -1 clears the selection; any other value must lie within the item count, or
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        internal static void SetListControlSelectedIndex(object listControl, int index)
        {
            ((ListControl)listControl).SelectedIndex = index;
        }

        internal static int GetComboBoxItemCount(object items)
        {
            return ((ComboBox.ObjectCollection)items).Count;
        }

        /// <summary>
        /// A date outside the picker's MinDate and MaxDate throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetDateTimePickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }

        internal static void SetWeiXinGroupCount(object group, int value)
        {
            ((WeiXinGroup)group).Count = value;
        }

        internal static void SetWeiXinGroupId(object group, int value)
        {
            ((WeiXinGroup)group).ID = value;
        }

        internal static void SetWeiXinGroupName(object group, object name)
        {
            ((WeiXinGroup)group).Name = (string)name;
        }

        /// <summary>
        /// DisplayMember and ValueMember name properties of the bound items, and a name that does
        /// not match a property raises an error once data is bound.
        /// </summary>
        internal static void SetListControlDisplayMember(object listControl, object member)
        {
            ((ListControl)listControl).DisplayMember = (string)member;
        }

        internal static void SetListControlValueMember(object listControl, object member)
        {
            ((ListControl)listControl).ValueMember = (string)member;
        }

        internal static void LogException(object exception)
        {
            SolteTro.LR.DebugLogger.debug((Exception)exception);
        }

        internal static int GetQrcodeListCount(object list)
        {
            return ((List<QrcodeInFo>)list).Count;
        }

        /// <summary>
        /// For example, with five codes, CopyTo(2, array, 0, 3) copies items 2 to 4 into array[0]
        /// to array[2]; a range that overruns either side throws ArgumentException.
        /// </summary>
        internal static void CopyQrcodeListTo(object list, int index, object array, int arrayIndex, int count)
        {
            ((List<QrcodeInFo>)list).CopyTo(index, (QrcodeInFo[])array, arrayIndex, count);
        }
    }
}
