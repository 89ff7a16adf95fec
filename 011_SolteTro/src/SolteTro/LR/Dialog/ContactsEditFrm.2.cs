/*
 * Static helpers for the contacts edit dialog, most of which take and return plain object values,
 * cast them to a WinForms, ADO.NET or application type and perform one property read, assignment,
 * event subscription or call. A cast to the wrong type throws InvalidCastException, while a null
 * argument fails only when a member is used on it. The helpers group by use: combo boxes and image
 * lists, enumeration of operator, category and service-type rows, parsing and comparing text and
 * dates, message boxes and dialog results, forwarding category and service-type changes to a
 * ContactsFrm, and setting up form and control properties. Enumerator helpers depend on call
 * order: MoveNextItem must return true before GetCurrentItem is read, and DisposeItem ends the
 * walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.DS;
using System.Text.RegularExpressions;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsEditFrm : Form
    {
        internal static object LoadSessionData()
        {
            // The result is typed as object, so it can go to SetControlFont only if it is actually
            // a Font; otherwise that cast throws.
            return global::Access.BrowserStartupHelper.CreateFallbackFont();
        }

        internal static void SetControlFont(object control, object font)
        {
            ((Control)control).Font = (Font)font;
        }

        internal static void ReleaseSession(object control)
        {
            // The control is passed on unchanged; nothing is cast here, so any type reaches
            // ApplyInputMode.
            global::Access.BrowserStartupHelper.ApplyInputMode(control);
        }

        internal static void SetControlEnabled(object control, bool enabled)
        {
            ((Control)control).Enabled = enabled;
        }

        internal static object GetComboItems(object combo)
        {
            // Returns the live ObjectCollection, so ClearComboItems and AddComboItem on this value
            // change the combo box itself.
            return ((ComboBox)combo).Items;
        }

        internal static void ClearComboItems(object items)
        {
            ((ComboBox.ObjectCollection)items).Clear();
        }

        internal static int AddComboItem(object items, object item)
        {
            // Returns the zero-based index of the new item; if the combo box is sorted, this is
            // its sorted position rather than the end of the list.
            return ((ComboBox.ObjectCollection)items).Add(item);
        }

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        internal static object GetOperatorTable(object dataSet)
        {
            // Together with GetOperatorEnumerator, MoveNextItem, GetCurrentItem and DisposeItem,
            // this is how the operator table is walked row by row.
            return ((OperatorDS)dataSet).Operatortb;
        }

        internal static object GetOperatorEnumerator(object table)
        {
            return ((OperatorDS.OperatortbDataTable)table).GetEnumerator();
        }

        internal static object GetCurrentItem(object enumerator)
        {
            // Current is valid only after MoveNextItem has returned true; before the first move or
            // after the last, reading it is undefined for the enumerator.
            return ((IEnumerator)enumerator).Current;
        }

        internal static object GetRowValue(object row, object column)
        {
            // The column is looked up by name, so an unknown name throws ArgumentException, and a
            // null field comes back as DBNull.Value, not null.
            return ((DataRow)row)[(string)column];
        }

        internal static bool MoveNextItem(object enumerator)
        {
            return ((IEnumerator)enumerator).MoveNext();
        }

        internal static void DisposeItem(object item)
        {
            ((IDisposable)item).Dispose();
        }

        internal static object LoadQueryResult()
        {
            return global::Resources2.LocalizedStrings.ResourceText049();
        }

        internal static object LoadSecondaryQuery()
        {
            return global::Resources2.LocalizedStrings.ResourceText050();
        }

        internal static object GetImageListImages(object imageList)
        {
            // Returns the live ImageCollection that ClearImages and AddImage act on.
            return ((ImageList)imageList).Images;
        }

        internal static void ClearImages(object images)
        {
            ((ImageList.ImageCollection)images).Clear();
        }

        internal static object GetResourceObject()
        {
            return SolteTro.LR.Properties.Resources.S5jZlE0jxM;
        }

        internal static object ConcatStrings(object first, object second)
        {
            // A null part is treated as an empty string, so ("ab", null) gives "ab".
            return string.Concat((string)first, (string)second);
        }

        internal static object GetResourceByName(object manager, object name)
        {
            // Lookup is by exact resource name; a name with no resource gives null rather than an
            // exception.
            return ((ResourceManager)manager).GetObject((string)name);
        }

        internal static void AddImage(object images, object image)
        {
            ((ImageList.ImageCollection)images).Add((Image)image);
        }

        internal static object LoadPrimaryLookup()
        {
            return global::Messages2.StatusMessages.GetMessage07();
        }

        internal static object LoadSecondaryLookup()
        {
            return global::Messages2.StatusMessages.GetMessage01();
        }

        internal static object SplitText(object text, object separators)
        {
            // Empty entries are kept: "a,,b" split on ',' gives three parts, the middle one "". A
            // null or empty separator array splits on white space.
            return ((string)text).Split((char[])separators);
        }

        internal static bool IsEmptyText(object text)
        {
            // Both null and "" count as empty; white space alone does not.
            return string.IsNullOrEmpty((string)text);
        }

        internal static int ParseCheckedInt(object value)
        {
            return CheckData.Check_Int(value);
        }

        internal static object DecodeUrlText(object text)
        {
            // Percent escapes are decoded and '+' becomes a space, so "a+b%2Cc" gives "a b,c";
            // null text returns null.
            return HttpUtility.UrlDecode((string)text);
        }

        internal static object GetCategoryTable()
        {
            // CategoryTb is reached through the type name, so it is shared by every dialog
            // instance, and the same holds for ServiceTypeTb.
            return ContactsFrm.CategoryTb;
        }

        internal static object GetTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static object GetRowsEnumerator(object rows)
        {
            // Adding or removing rows while this enumerator is in use makes the next MoveNextItem
            // throw InvalidOperationException.
            return ((InternalDataCollectionBase)rows).GetEnumerator();
        }

        internal static object GetServiceTypeTable()
        {
            return ContactsFrm.ServiceTypeTb;
        }

        internal static void SetSelectedComboItem(object combo, object item)
        {
            ((ComboBox)combo).SelectedItem = item;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetSelectedIndex(object list, int index)
        {
            ((ListControl)list).SelectedIndex = index;
        }

        internal static void SetSelectedValue(object list, object value)
        {
            ((ListControl)list).SelectedValue = value;
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            // Ordinal, case-sensitive comparison: "A" and "a" differ, and two nulls are equal.
            return (string)first == (string)second;
        }

        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }

        internal static object SelectRows(object table, object filter)
        {
            // The filter uses DataTable expression syntax; no match gives an empty array, and a
            // malformed filter throws.
            return ((DataTable)table).Select((string)filter);
        }

        internal static object GetRowItemArray(object row)
        {
            return ((DataRow)row).ItemArray;
        }

        internal static DateTime ParseDate(object text)
        {
            // Parses with the current culture, so the same text can yield a different date on
            // another machine; bad text throws FormatException.
            return DateTime.Parse((string)text);
        }

        internal static DateTime GetCurrentDateTime()
        {
            // Local time, including the time of day, so a comparison against a date parsed without
            // a time sees that time part.
            return DateTime.Now;
        }

        internal static bool IsDateOnOrAfter(DateTime first, DateTime second)
        {
            // Equal values count as on or after; only the tick count is compared, not
            // DateTimeKind.
            return first >= second;
        }

        internal static void SetCheckedState(object checkBox, bool value)
        {
            ((CheckBox)checkBox).Checked = value;
        }

        internal static void SetPickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        internal static DialogResult ShowMessage(object text)
        {
            // Blocks until the box is closed and returns OK, the only button shown.
            return MessageBox.Show((string)text);
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        internal static object LoadAllQueryData()
        {
            return global::Resources2.LocalizedStrings.ResourceText017();
        }

        internal static DialogResult ShowMessageOwned(object owner, object text)
        {
            return MessageBox.Show((IWin32Window)owner, (string)text);
        }

        internal static bool FocusControl(object control)
        {
            // Returns false when the control cannot take focus, for example when it is hidden or
            // disabled.
            return ((Control)control).Focus();
        }

        internal static object GetSelectedComboItem(object combo)
        {
            // Null when nothing is selected.
            return ((ComboBox)combo).SelectedItem;
        }

        internal static void SetRowValue(object row, object column, object value)
        {
            ((DataRow)row)[(string)column] = value;
        }

        internal static int GetSelectedIndex(object list)
        {
            // -1 when nothing is selected.
            return ((ListControl)list).SelectedIndex;
        }

        internal static object GetSettingsDefault()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        internal static object GetLoginName(object settings)
        {
            // Reads the stored login name from the shared application settings instance.
            return ((SolteTro.LR.Properties.Settings)settings).loginname;
        }

        internal static bool GetCheckedState(object checkBox)
        {
            return ((CheckBox)checkBox).Checked;
        }

        internal static DateTime GetPickerValue(object picker)
        {
            // The value carries a time of day as well as a date, whatever the picker shows.
            return ((DateTimePicker)picker).Value;
        }

        internal static void SetDialogResult(object form, DialogResult result)
        {
            ((Form)form).DialogResult = result;
        }

        internal static bool MatchesPattern(object regex, object text)
        {
            // IsMatch looks for the pattern anywhere in the text unless it is anchored; null text
            // throws ArgumentNullException.
            return ((Regex)regex).IsMatch((string)text);
        }

        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static DialogResult ShowDialogForm(object form)
        {
            // Blocks until the form closes and returns the DialogResult it closed with.
            return ((Form)form).ShowDialog();
        }

        internal static void InvokeAddCategory(object owner, object name)
        {
            ((ContactsFrm)owner).AddCategory((string)name);
        }

        internal static void InvokeEditCategory(object owner, object oldName, object newName)
        {
            ((ContactsFrm)owner).EditCategory((string)oldName, (string)newName);
        }

        internal static void InvokeDeleteCategory(object owner, object name)
        {
            ((ContactsFrm)owner).DeleteCategory((string)name);
        }

        internal static void InvokeAddServiceType(object owner, object name)
        {
            ((ContactsFrm)owner).AddServiceType((string)name);
        }

        internal static void InvokeEditServiceType(object owner, object oldName, object newName)
        {
            ((ContactsFrm)owner).EditServiceType((string)oldName, (string)newName);
        }

        internal static void InvokeDeleteServiceType(object owner, object name)
        {
            ((ContactsFrm)owner).DeleteServiceType((string)name);
        }

        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SuspendFormLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static void SetAccessibleDescription(object control, object text)
        {
            ((Control)control).AccessibleDescription = (string)text;
        }

        internal static void SetAccessibleName(object control, object text)
        {
            ((Control)control).AccessibleName = (string)text;
        }

        internal static void ApplyControlResources(object resources, object target, object name)
        {
            ((ComponentResourceManager)resources).ApplyResources(target, (string)name);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetBackgroundImage(object control, object image)
        {
            ((Control)control).BackgroundImage = (Image)image;
        }

        internal static void SetReadOnly(object textBox, bool value)
        {
            ((TextBoxBase)textBox).ReadOnly = value;
        }

        internal static void SetUseVisualStyleBackColor(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void SubscribeClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static void SetButtonDialogResult(object button, DialogResult result)
        {
            ((Button)button).DialogResult = result;
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        internal static void SetDropDownStyle(object combo, ComboBoxStyle style)
        {
            ((ComboBox)combo).DropDownStyle = style;
        }

        internal static void SetFormattingEnabled(object list, bool value)
        {
            ((ListControl)list).FormattingEnabled = value;
        }

        internal static void SetCalendarFont(object picker, object font)
        {
            ((DateTimePicker)picker).CalendarFont = (Font)font;
        }

        internal static void SubscribeCheckedChanged(object checkBox, object handler)
        {
            ((CheckBox)checkBox).CheckedChanged += (EventHandler)handler;
        }

        internal static void SetColorDepth(object imageList, ColorDepth depth)
        {
            ((ImageList)imageList).ColorDepth = depth;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        internal static void SetTransparentColor(object imageList, Color color)
        {
            ((ImageList)imageList).TransparentColor = color;
        }

        internal static void SetLabelTabStop(object label, bool value)
        {
            ((Label)label).TabStop = value;
        }

        internal static void SubscribeLinkClicked(object link, object handler)
        {
            ((LinkLabel)link).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetAutoCompleteMode(object combo, AutoCompleteMode mode)
        {
            ((ComboBox)combo).AutoCompleteMode = mode;
        }

        internal static void SetAutoCompleteSource(object combo, AutoCompleteSource source)
        {
            ((ComboBox)combo).AutoCompleteSource = source;
        }

        internal static void SubscribeDropDown(object combo, object handler)
        {
            ((ComboBox)combo).DropDown += (EventHandler)handler;
        }

        internal static void SetDrawMode(object combo, DrawMode mode)
        {
            ((ComboBox)combo).DrawMode = mode;
        }

        internal static void SetImageComboImageList(object combo, object imageList)
        {
            ((ImageCombo)combo).ImageList = (ImageList)imageList;
        }

        internal static void SetDescriptionText(object control, object text)
        {
            ((Control)control).AccessibleDescription = (string)text;
        }

        internal static void SetNameText(object control, object text)
        {
            ((Control)control).AccessibleName = (string)text;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
        {
            ((ContainerControl)container).AutoScaleMode = mode;
        }

        internal static object GetChildControls(object control)
        {
            // Same collection as GetControls returns.
            return ((Control)control).Controls;
        }

        internal static void SetFormBorderStyle(object form, FormBorderStyle style)
        {
            ((Form)form).FormBorderStyle = style;
        }

        internal static void SetIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        internal static void SetMaximizeBox(object form, bool value)
        {
            ((Form)form).MaximizeBox = value;
        }

        internal static void SetComponentName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
    }
}
