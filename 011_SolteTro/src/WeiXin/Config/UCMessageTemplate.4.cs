/*
 * Static helpers for the message-template page: most take their arguments as object, cast them to
 * a concrete WinForms, HTML, XML, string or model type, and then do one property read or write,
 * event subscription or library call. No method here keeps state of its own; the only shared state
 * is reached through static members of Global, PublicData, WeiXinGlobalToken and the Settings
 * singleton. A wrong argument type fails at the cast with InvalidCastException, while a null
 * argument passes the cast and fails at the first member access with NullReferenceException.
 */
using SolteTro.LR;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Dialog;
using System.Data.SQLite;
using WeiXin.Models;
using WeiXin.Config.ConfigModel;
using WeiXin.Config.ConfigHelper;
using System.Text.RegularExpressions;
using System.Resources;
using SolteTro.LR.Properties;

namespace WeiXin.Config
{
    public partial class UCMessageTemplate : WeiXin.Config.UCWeiXinConfigBase
    {
        /// <summary>
        /// The resource accessor's result is returned untyped, so the caller must cast it back to
        /// its real type before use.
        /// </summary>
        internal static object GetResourceFirst()
        {
            return SolteTro.LR.Properties.Resources.UUvzMWTuvx();
        }

        internal static object GetResourceSecond()
        {
            return SolteTro.LR.Properties.Resources.Eyizn4vcx1();
        }

        internal static object GetResourceThird()
        {
            return SolteTro.LR.Properties.Resources.Fw8zvPOft6();
        }

        internal static void SetToolStripImageSize(object toolStrip, Size size)
        {
            ((ToolStrip)toolStrip).ImageScalingSize = size;
        }

        internal static void SetToolStripItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        /// <summary>
        /// The cast targets ToolStripComboBox, not ComboBox, so passing a plain ComboBox throws
        /// InvalidCastException here, even though both expose the same style properties.
        /// </summary>
        internal static void SetComboDropDownStyle(object combo, ComboBoxStyle style)
        {
            ((ToolStripComboBox)combo).DropDownStyle = style;
        }

        internal static void SetComboFlatStyle(object combo, FlatStyle style)
        {
            ((ToolStripComboBox)combo).FlatStyle = style;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static Color GetDefaultBackColor()
        {
            return Color.White;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        /// <summary>
        /// The live ControlCollection is returned, not a snapshot, so changes made through it, such
        /// as ClearControlCollection, act on the control itself.
        /// </summary>
        internal static object GetControlChildren(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlSize2(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        /// <summary>
        /// Passing true also runs any layout queued while layout was suspended; false only lifts
        /// the suspension. ResumeLayoutSuspended has the same body.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// The component must implement ISupportInitialize; a control that does not will throw at
        /// the cast rather than silently skip the call.
        /// </summary>
        internal static void EndComponentInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeLayoutSuspended(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformLayoutPass(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// The WebBrowser returns null here while no document has been loaded yet, so
        /// GetDocumentBody would then fail on the null.
        /// </summary>
        internal static object GetBrowserDocument(object browser)
        {
            return ((WebBrowser)browser).Document;
        }

        internal static object GetDocumentBody(object document)
        {
            return ((HtmlDocument)document).Body;
        }

        /// <summary>
        /// Both sides are cast first so that HtmlElement's own equality operator is used; compared
        /// as plain object, two wrappers for the same DOM node would count as different.
        /// </summary>
        internal static bool IsDifferentElement(object left, object right)
        {
            return (HtmlElement)left != (HtmlElement)right;
        }

        internal static object GetElementInnerHtml(object element)
        {
            return ((HtmlElement)element).InnerHtml;
        }

        /// <summary>
        /// A null argument casts to a null string and yields true, so null and "" are treated
        /// alike.
        /// </summary>
        internal static bool IsEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// The pattern is a regular expression and the replacement may use $ substitutions; for
        /// example, input "a1b22" with pattern "\d+" and replacement "#" gives "a#b#".
        /// </summary>
        internal static object ReplaceByPattern(object input, object pattern, object replacement)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement);
        }

        internal static object ReplaceByPatternWithOptions(object input, object pattern, object replacement, RegexOptions options)
        {
            return Regex.Replace((string)input, (string)pattern, (string)replacement, options);
        }

        internal static void SetElementInnerHtml(object element, object html)
        {
            ((HtmlElement)element).InnerHtml = (string)html;
        }

        /// <summary>
        /// Throws if text is null, while a null other simply yields false; the comparison mode,
        /// such as OrdinalIgnoreCase, is decided by the caller.
        /// </summary>
        internal static bool TextEqualsWithComparison(object text, object other, StringComparison comparison)
        {
            return ((string)text).Equals((string)other, comparison);
        }

        internal static Rectangle GetElementScrollRectangle(object element)
        {
            return ((HtmlElement)element).ScrollRectangle;
        }

        /// <summary>
        /// ScrollTop is an offset in pixels from the top of the element's scrollable content, read
        /// alongside ScrollRectangle above.
        /// </summary>
        internal static void SetElementScrollTop(object element, int value)
        {
            ((HtmlElement)element).ScrollTop = value;
        }

        internal static void SetControlTag(object control, object tag)
        {
            ((Control)control).Tag = tag;
        }

        /// <summary>
        /// string.Concat treats a null part as empty, so ("x", null) gives "x" rather than
        /// throwing.
        /// </summary>
        internal static object ConcatTexts(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static void WriteDebugLog(object message)
        {
            DebugLogger.debug((string)message);
        }

        internal static void RunAppStartup()
        {
            RuntimeSupport.Bootstrap.Preload();
        }

        /// <summary>
        /// The paging setters store values as given, with no range checks, so any consistency
        /// between index, size and totals must come from the caller.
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

        internal static object GetComboItems(object combo)
        {
            return ((ToolStripComboBox)combo).Items;
        }

        /// <summary>
        /// Add returns the index the item received; on an empty collection the first call returns
        /// 0. ToolStripComboBox.Items is this same collection type, so results from GetComboItems
        /// and GetComboBoxItems both fit here.
        /// </summary>
        internal static int AddComboItem(object items, object item)
        {
            return ((ComboBox.ObjectCollection)items).Add(item);
        }

        internal static object GetComboBoxItems(object combo)
        {
            return ((ComboBox)combo).Items;
        }

        internal static void ClearComboItems(object items)
        {
            ((ComboBox.ObjectCollection)items).Clear();
        }

        /// <summary>
        /// Setting -1 clears the selection, and an index at or past the item count throws
        /// ArgumentOutOfRangeException. A change of index raises SelectedIndexChanged, so handlers
        /// attached through AddComboSelectionChangedHandler run inside this call.
        /// </summary>
        internal static void SetComboSelectedIndex(object combo, int index)
        {
            ((ToolStripComboBox)combo).SelectedIndex = index;
        }

        /// <summary>
        /// The image indexer throws ArgumentOutOfRangeException for an index outside the list.
        /// </summary>
        internal static object GetImageAt(object images, int index)
        {
            return ((ImageList.ImageCollection)images)[index];
        }

        internal static void SetToolItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        internal static void SetSplitPanel1Collapsed(object split, bool collapsed)
        {
            ((SplitContainer)split).Panel1Collapsed = collapsed;
        }

        /// <summary>
        /// The handler must already be a KeyEventHandler; a delegate of another type with a
        /// matching signature still fails the cast. Adding the same handler twice makes it run
        /// twice per event.
        /// </summary>
        internal static void AddControlHostKeyDown(object host, object handler)
        {
            ((ToolStripControlHost)host).KeyDown += (KeyEventHandler)handler;
        }

        internal static void AddGridCellClickHandler(object grid, object handler)
        {
            ((DataGridView)grid).CellClick += (DataGridViewCellEventHandler)handler;
        }

        internal static void AddControlDoubleClickHandler(object control, object handler)
        {
            ((Control)control).DoubleClick += (EventHandler)handler;
        }

        internal static void AddControlKeyDownHandler(object control, object handler)
        {
            ((Control)control).KeyDown += (KeyEventHandler)handler;
        }

        internal static void AddComboSelectionChangedHandler(object combo, object handler)
        {
            ((ToolStripComboBox)combo).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static void AddTabSelectionChangedHandler(object tabs, object handler)
        {
            ((TabControl)tabs).SelectedIndexChanged += (EventHandler)handler;
        }

        internal static void AddBrowserDocumentCompletedHandler(object browser, object handler)
        {
            ((WebBrowser)browser).DocumentCompleted += (WebBrowserDocumentCompletedEventHandler)handler;
        }

        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        /// <summary>
        /// Adjacent separators produce empty entries; for example "a,,b" split on ',' gives three
        /// parts, "a", "" and "b". A null or empty separator array splits on white space.
        /// </summary>
        internal static object SplitText(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }

        internal static object GetHubPrimaryService()
        {
            return DataHelpers.AccountDataHelper.LocalizedString424868();
        }

        internal static object GetHubSecondaryService()
        {
            return DataHelpers.AccountDataHelper.LocalizedString424848();
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        internal static object GetFontName(object font)
        {
            return ((Font)font).Name;
        }

        /// <summary>
        /// The parts array is joined in order with no separator, and null elements count as empty.
        /// </summary>
        internal static object ConcatTextArray(object parts)
        {
            return string.Concat((string[])parts);
        }

        /// <summary>
        /// The new page loads asynchronously, so the DocumentCompleted handlers attached through
        /// AddBrowserDocumentCompletedHandler fire after this method returns, not during it.
        /// </summary>
        internal static void SetBrowserDocumentText(object browser, object text)
        {
            ((WebBrowser)browser).DocumentText = (string)text;
        }

        /// <summary>
        /// Removes one subscription of the given delegate; if it was never added, nothing happens.
        /// </summary>
        internal static void RemoveGridSelectionChangedHandler(object grid, object handler)
        {
            ((DataGridView)grid).SelectionChanged -= (EventHandler)handler;
        }

        internal static object GetDataBaseApiUrl()
        {
            return Global.DataBaseAPIUrl;
        }

        internal static object GetCachedWeiXinToken()
        {
            return WeiXinGlobalToken.CacheWeiXinToken;
        }

        /// <summary>
        /// Because string arrays are object arrays, a string[] passes the cast. For example,
        /// "{0}-{1}" with {"a","b"} gives "a-b", while too few arguments for the placeholders throw
        /// FormatException.
        /// </summary>
        internal static object FormatText(object format, object args)
        {
            return string.Format((string)format, (object[])args);
        }

        internal static int GetPagingPageSize(object paging)
        {
            return ((PagingParam)paging).PageSize;
        }

        internal static void SetRequestPageSize(object request, int value)
        {
            ((DataSelectRequestParam)request).PageSize = value;
        }

        internal static int GetPagingPageIndex(object paging)
        {
            return ((PagingParam)paging).PageIndex;
        }

        internal static void SetRequestPageIndex(object request, int value)
        {
            ((DataSelectRequestParam)request).PageIndex = value;
        }

        /// <summary>
        /// Each operand goes through ToString and null counts as empty, so ("page", 3) gives
        /// "page3".
        /// </summary>
        internal static object ConcatObjects(object first, object second)
        {
            return string.Concat(first, second);
        }

        internal static void SetRequestWhere(object request, object where)
        {
            ((DataSelectRequestParam)request).Where = (string)where;
        }

        internal static object GetRequestWhere(object request)
        {
            return ((DataSelectRequestParam)request).Where;
        }

        internal static object GetToolItemText(object item)
        {
            return ((ToolStripItem)item).Text;
        }

        internal static object TrimText(object text)
        {
            return ((string)text).Trim();
        }

        internal static bool IsAdminUser()
        {
            return Global.IsAdmin;
        }

        internal static object GetCurrentUserId()
        {
            return Global.UserID;
        }

        internal static object ConcatFourTexts(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Since arg is typed object, the single-argument Format overload is chosen, so an object[]
        /// passed here fills only {0} and prints as its type name instead of being spread over
        /// several placeholders.
        /// </summary>
        internal static object FormatTextWithArg(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        internal static object EncodeEntity(object entity)
        {
            return EntityCodingExtend.ToEncode(entity);
        }

        /// <summary>
        /// The third argument is passed straight to HttpPost; what it returns is handed back
        /// untyped.
        /// </summary>
        internal static object PostHttpRequest(object url, object data, bool isUseGlobalDefaultWebProxy)
        {
            return HttpHelper.HttpPost((string)url, (string)data, isUseGlobalDefaultWebProxy);
        }

        internal static bool TextContains(object text, object value)
        {
            return ((string)text).Contains((string)value);
        }

        internal static void DecodeEntity(object entity, object text)
        {
            EntityCodingExtend.ToDecode(entity, (string)text);
        }

        /// <summary>
        /// The result must be a DataSelectRequestReturn; SumCount and Content below come from the
        /// same object.
        /// </summary>
        internal static int GetRequestSumCount(object result)
        {
            return ((DataSelectRequestReturn)result).SumCount;
        }

        internal static void SetPagingRowTotal(object paging, int value)
        {
            ((PagingParam)paging).RowTotal = value;
        }

        internal static object GetReturnContent(object result)
        {
            return ((DataSelectRequestReturn)result).Content;
        }

        internal static int GetTemplateId(object template)
        {
            return ((MessageTemplate)template).ID;
        }

        internal static void SetGridAutoGenerateColumns(object grid, bool value)
        {
            ((DataGridView)grid).AutoGenerateColumns = value;
        }

        internal static void SetGridDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        internal static void AddGridSelectionChangedHandler(object grid, object handler)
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

        internal static int GetGridRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        /// <summary>
        /// String equality compares content with ordinal rules, so two nulls are equal while null
        /// and "" are not.
        /// </summary>
        internal static bool TextValueEquals(object left, object right)
        {
            return (string)left == (string)right;
        }

        /// <summary>
        /// Local time is used, so differences taken with SubtractDateTimes can be skewed across a
        /// daylight-saving change.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The cast is to the base config page, so any page derived from it can be refreshed
        /// through this one helper.
        /// </summary>
        internal static void RefreshConfigGrid(object page)
        {
            ((UCWeiXinConfigBase)page).RefreshDataGridView();
        }

        /// <summary>
        /// The result is negative when left is earlier; for example, 10:00:05 minus 10:00:00 gives
        /// five seconds.
        /// </summary>
        internal static TimeSpan SubtractDateTimes(DateTime left, DateTime right)
        {
            return left - right;
        }

        internal static void SetCheckBoxChecked(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        /// <summary>
        /// Clear detaches the controls without disposing them, so they keep their handles until
        /// disposed elsewhere.
        /// </summary>
        internal static void ClearControlCollection(object controls)
        {
            ((Control.ControlCollection)controls).Clear();
        }

        /// <summary>
        /// Settings.Default is one shared instance for the process, so GetLoginName reads the same
        /// stored value for every caller.
        /// </summary>
        internal static object GetAppSettings()
        {
            return Settings.Default;
        }

        internal static object GetLoginName(object settings)
        {
            return ((Settings)settings).loginname;
        }

        /// <summary>
        /// The template setters below assign fields directly with no validation; a
        /// non-MessageTemplate argument throws at the cast.
        /// </summary>
        internal static void SetTemplateUserId(object template, object userId)
        {
            ((MessageTemplate)template).UserID = (string)userId;
        }

        internal static void SetTemplateUserName(object template, object userName)
        {
            ((MessageTemplate)template).UserName = (string)userName;
        }

        internal static void SetTemplateCreateTime(object template, DateTime value)
        {
            ((MessageTemplate)template).CreateTime = value;
        }

        internal static void SetTemplateOrderNumber(object template, int value)
        {
            ((MessageTemplate)template).OrderNumber = value;
        }

        internal static void SetTemplateMsgType(object template, MsgType value)
        {
            ((MessageTemplate)template).MsgType = value;
        }

        internal static void SetTemplateName(object template, object name)
        {
            ((MessageTemplate)template).Name = (string)name;
        }

        internal static void SetTemplateComment(object template, object comment)
        {
            ((MessageTemplate)template).Comment = (string)comment;
        }

        /// <summary>
        /// InnerXml is the markup of the node's children, without the node's own start and end
        /// tags.
        /// </summary>
        internal static object GetXmlInnerXml(object node)
        {
            return ((System.Xml.XmlNode)node).InnerXml;
        }

        internal static void SetTemplateContent(object template, object content)
        {
            ((MessageTemplate)template).Content = (string)content;
        }

        /// <summary>
        /// The template getters mirror the setters above and read straight from the MessageTemplate
        /// instance.
        /// </summary>
        internal static object GetTemplateContent(object template)
        {
            return ((MessageTemplate)template).Content;
        }

        internal static object GetTemplateName(object template)
        {
            return ((MessageTemplate)template).Name;
        }

        internal static object GetTemplateComment(object template)
        {
            return ((MessageTemplate)template).Comment;
        }

        internal static object GetTemplateUserName(object template)
        {
            return ((MessageTemplate)template).UserName;
        }

        internal static int GetTemplateOrderNumber(object template)
        {
            return ((MessageTemplate)template).OrderNumber;
        }
    }
}
