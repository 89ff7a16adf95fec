/*
 * Static one-line helpers for the classification query dialog. Each casts its object arguments to
 * a WinForms, ADO.NET, string or project type, then reads or writes one member, makes one call, or
 * forwards to another class and returns that class's result as object. Callers therefore chain
 * them, for example getting a combo's Items collection and then passing it to GetComboItemCount,
 * GetComboItemAt or AddComboItem. The file declares no fields and keeps no state; a call touches
 * only its arguments and the static sources it reads. Every member is marked NoInlining, so each
 * stays a separate call.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.DS;
using System.Collections.Generic;

namespace SolteTro.LR.Dialog
{
  public partial class ClassificationQueryFrm : Form
  {
        /// <summary>
        /// An argument that is not a CheckBox throws InvalidCastException; null throws
        /// NullReferenceException when Checked is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetCheckBoxChecked(object checkBox) => ((CheckBox)checkBox).Checked;

        /// <summary>
        /// Returns a constant; because of NoInlining, callers get it through a real call rather
        /// than a value substituted in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false;

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckBoxChecked(object checkBox, bool value) => ((CheckBox)checkBox).Checked = value;

        /// <summary>
        /// Disabling a container also leaves its child controls unusable, whatever their own
        /// Enabled value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;

        /// <summary>
        /// Returns Text typed as object, so callers cast it back, for instance through
        /// AreStringsEqual or IsStringEmpty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control) => ((Control)control).Text;

        /// <summary>
        /// The integer id is passed unchanged to ResourceHost.ResourceLookup.GetValue, and its
        /// result comes back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLookupValue(int id) {
            return ResourceHost.ResourceLookup.GetValue(id);
        }

        /// <summary>
        /// String == compares by value and ordinal: two nulls are equal, null and "" are not, and
        /// "A" differs from "a". A non-string argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object first, object second) {
            return (string)first == (string)second;
        }

        /// <summary>
        /// Text that RecordsSqliteFrm.Chatkind_toInt does not recognise gets whatever that method
        /// returns; this wrapper adds no handling. ChatKindToString below calls the matching
        /// Chatkind_toString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ChatKindToInt(object text) {
            return RecordsSqliteFrm.Chatkind_toInt((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StartKindToInt(object text) {
            return RecordsSqliteFrm.Startkind_toInt((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int EndKindToInt(object text) {
            return RecordsSqliteFrm.Endkind_toInt((string)text);
        }

        /// <summary>
        /// ListControl covers both ComboBox and ListBox. The result is -1 when nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListSelectedIndex(object list) => ((ListControl)list).SelectedIndex;

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboSelectedItem(object comboBox) => ((ComboBox)comboBox).SelectedItem;

        /// <summary>
        /// Works together with GetTypeFromHandle: a metadata token becomes a RuntimeTypeHandle
        /// here, and GetTypeFromHandle turns that handle into a Type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Reads the index of the item's image in its ImageCombo's ImageList, the list returned by
        /// GetImageComboImageList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetImageComboItemIndex(object item) => ((ImageComboItem)item).ImageIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageComboItemText(object item) => ((ImageComboItem)item).Text;

        /// <summary>
        /// When ValueMember is set, this is that member's value on the selected item; with no
        /// selection it is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListSelectedValue(object list) => ((ListControl)list).SelectedValue;

        /// <summary>
        /// The raw object goes to CheckData.Check_Int, and its integer result is returned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CheckInt(object value) {
            return CheckData.Check_Int(value);
        }

        /// <summary>
        /// A non-string object throws InvalidCastException before any assignment happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object control, object text) => ((Control)control).Text = (string)text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ChatKindToString(object value) {
            return RecordsSqliteFrm.Chatkind_toString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartKindToString(object value) {
            return RecordsSqliteFrm.Startkind_toString(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EndKindToString(object value) {
            return RecordsSqliteFrm.Endkind_toString(value);
        }

        /// <summary>
        /// Passing -1 clears the selection; an index at or beyond the item count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListSelectedIndex(object list, int index) => ((ListControl)list).SelectedIndex = index;

        /// <summary>
        /// True for both null and "", so callers need no separate null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEmpty(object text) {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// The collection returned here is the one the ClearComboItems, AddComboItem,
        /// AddComboItemRange, GetComboItemAt and GetComboItemCount helpers expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItems(object comboBox) => ((ComboBox)comboBox).Items;

        /// <summary>
        /// The index must lie between 0 and Count minus 1. With three items, 0, 1 and 2 are valid
        /// and 3 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItemAt(object items, int index) => ((ComboBox.ObjectCollection)items)[index];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedItem(object comboBox, object item) => ((ComboBox)comboBox).SelectedItem = item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object items) => ((ComboBox.ObjectCollection)items).Count;

        /// <summary>
        /// Setting SelectedValue needs a non-empty ValueMember, so SetListValueMember must run
        /// first; otherwise WinForms throws InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListSelectedValue(object list, object value) => ((ListControl)list).SelectedValue = value;

        /// <summary>
        /// Takes nothing and returns nothing. Its only effect is whatever
        /// RuntimeSupport.Bootstrap.Preload does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetUiState() {
            RuntimeSupport.Bootstrap.Preload();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object control, bool value) => ((Control)control).Visible = value;

        /// <summary>
        /// Returns the result of BrowserStartupHelper.CreateFallbackFont. SetControlFont casts its
        /// argument to Font, so only a Font result can be passed on to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoadedData() {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object control, object font) => ((Control)control).Font = (Font)font;

        /// <summary>
        /// Hands the control to BrowserStartupHelper.ApplyInputMode; nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ProcessLoadedData(object control) {
            Access.BrowserStartupHelper.ApplyInputMode(control);
        }

        /// <summary>
        /// Removes every item. Items already selected or counted by callers are no longer valid
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearComboItems(object items) => ((ComboBox.ObjectCollection)items).Clear();

        /// <summary>
        /// This getter and the similar ones below take no arguments. Each returns the string from
        /// one numbered LocalizedStrings method, typed as object, and does nothing else with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryResult() {
            return DataHelpers.LocalizedStrings.LocalizedString12256();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12096();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSecondQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12116();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetThirdQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12136();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFourthQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12156();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFifthQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12176();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSixthQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12196();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSeventhQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12216();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEighthQueryValue() {
            return DataHelpers.LocalizedStrings.LocalizedString12276();
        }

        /// <summary>
        /// Returns the shared PublicData.Instance. IsAdminUser, GetLanguageTable and GetDSChatKind
        /// all take this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance() {
            return PublicData.Instance;
        }

        /// <summary>
        /// A non-PublicData argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAdminUser(object publicData) => ((PublicData)publicData).IsAdmin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryRows() {
            return DataHelpers.LocalizedStrings.LocalizedString422264();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryColumns() {
            return DataHelpers.LocalizedStrings.LocalizedString12296();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryFilter() {
            return DataHelpers.LocalizedStrings.LocalizedString12316();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryOrder() {
            return DataHelpers.LocalizedStrings.LocalizedString12336();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryLimit() {
            return DataHelpers.LocalizedStrings.LocalizedString422836();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryOffset() {
            return DataHelpers.LocalizedStrings.LocalizedString422858();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryGroup() {
            return DataHelpers.LocalizedStrings.LocalizedString422880();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryHaving() {
            return DataHelpers.LocalizedStrings.LocalizedString12356();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryJoin() {
            return DataHelpers.LocalizedStrings.LocalizedString12376();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryAlias() {
            return DataHelpers.LocalizedStrings.LocalizedString12396();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryTitle() {
            return DataHelpers.LocalizedStrings.LocalizedString12436();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryLabel() {
            return DataHelpers.LocalizedStrings.LocalizedString12456();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetQueryCaption() {
            return DataHelpers.LocalizedStrings.LocalizedString421670();
        }

        /// <summary>
        /// Reads the LngTb member of the PublicData passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageTable(object publicData) => ((PublicData)publicData).LngTb;

        /// <summary>
        /// DataTable.Copy duplicates both schema and rows. Rows added to the copy, for example
        /// through AddDataRow, leave the source table unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyDataTable(object table) => ((DataTable)table).Copy();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableRows(object table) => ((DataTable)table).Rows;

        /// <summary>
        /// Values fill columns in order. An array longer than the column count throws
        /// ArgumentException; a shorter one leaves the remaining columns at their defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDataRow(object rows, object values) => ((DataRowCollection)rows).Add((object[])values);

        /// <summary>
        /// Setting DataSource replaces any items added through the Items collection. DisplayMember
        /// and ValueMember then choose which column is shown and which is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDataSource(object comboBox, object dataSource) => ((ComboBox)comboBox).DataSource = dataSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListDisplayMember(object list, object member) => ((ListControl)list).DisplayMember = (string)member;

        /// <summary>
        /// Must name an existing column of the bound source before SetListSelectedValue is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListValueMember(object list, object member) => ((ListControl)list).ValueMember = (string)member;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorName(object operatorData) => ((OperatorDS)operatorData).Operatortb;

        /// <summary>
        /// InternalDataCollectionBase is the base of DataRowCollection and DataColumnCollection, so
        /// this one helper counts either kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDataCollectionCount(object collection) => ((InternalDataCollectionBase)collection).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowAt(object rows, int index) => ((DataRowCollection)rows)[index];

        /// <summary>
        /// Looks up the column by name. A name the table lacks throws ArgumentException, and a
        /// database null comes back as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object row, object column) => ((DataRow)row)[(string)column];

        /// <summary>
        /// Used together with GetArrayUpperBound for inclusive loops. For a four-element zero-based
        /// array, dimension 0 gives 0 here and 3 there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayLowerBound(object array, int dimension) => ((Array)array).GetLowerBound(dimension);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrayUpperBound(object array, int dimension) => ((Array)array).GetUpperBound(dimension);

        /// <summary>
        /// Returns a new object[] in list order, which is the shape AddComboItemRange casts to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ArrayListToArray(object list) => ((System.Collections.ArrayList)list).ToArray();

        /// <summary>
        /// Appends items in array order after any items already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddComboItemRange(object items, object range) => ((ComboBox.ObjectCollection)items).AddRange((object[])range);

        /// <summary>
        /// Passes the text to CheckData.above65520 and returns its answer unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAbove65520(object text) {
            return CheckData.above65520((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboAutoCompleteMode(object comboBox, AutoCompleteMode mode) => ((ComboBox)comboBox).AutoCompleteMode = mode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDSChatKind(object publicData) => ((PublicData)publicData).DSChatKind;

        /// <summary>
        /// Reads chatkindtb from the object that GetDSChatKind returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindValue(object chatKindData) => ((ChatKindDS)chatKindData).chatkindtb;

        /// <summary>
        /// The new row has the table's columns but is not in Rows until InsertDataRowAt or another
        /// add places it there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataRow(object table) => ((DataTable)table).NewRow();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;

        /// <summary>
        /// With three rows, inserting at 0 puts the new row first and moves the old rows to 1
        /// through 3; an index past the end appends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertDataRowAt(object rows, object row, int index) => ((DataRowCollection)rows).InsertAt((DataRow)row, index);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageListImages(object imageList) => ((ImageList)imageList).Images;

        /// <summary>
        /// Returns the project resource of that name, typed as object; AddImageToList casts it to
        /// Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceImage() {
            return SolteTro.LR.Properties.Resources.S5jZlE0jxM;
        }

        /// <summary>
        /// String concatenation treats null as empty, so "ab" plus null gives "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second) {
            return (string)first + (string)second;
        }

        /// <summary>
        /// Returns null when the ResourceManager has no object of that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name) => ((System.Resources.ResourceManager)resources).GetObject((string)name);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddImageToList(object images, object image) => ((ImageList.ImageCollection)images).Add((System.Drawing.Image)image);

        /// <summary>
        /// Returns Messages2.StatusMessages.GetMessage07 as object. GetSecondImageResource does the
        /// same with GetMessage01.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFirstImageResource() {
            return Messages2.StatusMessages.GetMessage07();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSecondImageResource() {
            return Messages2.StatusMessages.GetMessage01();
        }

        /// <summary>
        /// Empty parts are kept: "a,b,,c" split on ',' gives four parts, the third of them "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object text, object separators) => ((string)text).Split((char[])separators);

        /// <summary>
        /// Both "+" and "%20" decode to a space, and other percent escapes become their characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeString(object text) {
            return HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// "abcdef" with start 2 and length 3 gives "cde". A range past the end throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringAt(object text, int start, int length) => ((string)text).Substring(start, length);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImageComboImageList(object imageCombo) => ((ImageCombo)imageCombo).ImageList;

        /// <summary>
        /// Forwards the string to the static PublicData.draw and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DrawPublicText(object text) {
            return PublicData.draw((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object disposable) => ((IDisposable)disposable).Dispose();

        /// <summary>
        /// Calls the form's own Dispose(bool). A true argument releases managed components as well
        /// as unmanaged resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeForm(object form, bool disposing) => ((ClassificationQueryFrm)form).Dispose(disposing);

        /// <summary>
        /// SuspendLayout calls nest. Each one, including those from SuspendLayoutForControl, needs
        /// a matching ResumeLayout before layout runs again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendLayoutForControl(object control) => ((Control)control).SuspendLayout();

        /// <summary>
        /// Sets where the combo takes its completion suggestions from; it is used with the mode set
        /// by SetComboAutoCompleteMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboAutoCompleteSource(object comboBox, AutoCompleteSource source) => ((ComboBox)comboBox).AutoCompleteSource = source;

        /// <summary>
        /// DropDownList limits the combo to its items, while DropDown also allows free typing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboDropDownStyle(object comboBox, ComboBoxStyle style) => ((ComboBox)comboBox).DropDownStyle = style;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetListFormattingEnabled(object list, bool value) => ((ListControl)list).FormattingEnabled = value;

        /// <summary>
        /// Assigns every resource whose key is the given name followed by a property name, such as
        /// Text or Location, to that property of the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyComponentResources(object resources, object component, object name) => ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(component, (string)name);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

        /// <summary>
        /// The depth is best set before images are added, because changing it later clears the
        /// list's images.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageListColorDepth(object imageList, ColorDepth depth) => ((ImageList)imageList).ColorDepth = depth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() {
            return System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Pixels of this color in added images are drawn see-through; the color comes from
        /// GetTransparentColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageListTransparentColor(object imageList, System.Drawing.Color color) => ((ImageList)imageList).TransparentColor = color;

        /// <summary>
        /// With UseMnemonic false, an ampersand in the label text is shown literally instead of
        /// underlining the next letter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelUseMnemonic(object label, bool value) => ((Label)label).UseMnemonic = value;

        /// <summary>
        /// True paints the button with the current visual style background rather than its
        /// BackColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonUseVisualStyleBackColor(object button, bool value) => ((ButtonBase)button).UseVisualStyleBackColor = value;

        /// <summary>
        /// Returns null when no string resource has that name, so callers must allow for a null
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resources, object name) => ((System.Resources.ResourceManager)resources).GetString((string)name);
    }
}
