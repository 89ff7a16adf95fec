using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CRM.Manage.UC;
using SolteTro.LR.DS;
using SolteTro.LR.MaliceVisit;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite : System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckSiteAndCommitData()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CommitDataToCustomCRM();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseCurrentAccountForced(object uCClientInFoMainPage, bool value) => ((UCClientInFoMainPage)uCClientInFoMainPage).IsUseCurrentAccountForced = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCidChecked(object historyMaliceVisit, bool value) => ((HistoryMaliceVisit)historyMaliceVisit).rbCIDChecked = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRulesButtonEnabled(object historyMaliceVisit, bool value) => ((HistoryMaliceVisit)historyMaliceVisit).btnSetRulesEnable = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetDateTimePickerValue(object dateTimePicker) => ((DateTimePicker)dateTimePicker).Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIpChecked(object historyMaliceVisit, bool value) => ((HistoryMaliceVisit)historyMaliceVisit).rbIPChecked = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentControl(object control) => ((Control)control).Parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object control) => ((Control)control).Controls;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControlFromCollection(object controlCollection, object control) => ((Control.ControlCollection)controlCollection).Remove((Control)control);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitPanel1(object splitContainer) => ((SplitContainer)splitContainer).Panel1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object controlCollection, object control) => ((Control.ControlCollection)controlCollection).Add((Control)control);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRecordCount(object dictionary) => ((Dictionary<int, DataRowView>)dictionary).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItemAt(object objectCollection, int index) => ((ComboBox.ObjectCollection)objectCollection)[index];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboItemImageIndex(object imageComboItem) => ((ImageComboItem)imageComboItem).ImageIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedItem(object x, object value) => ((ComboBox)x).SelectedItem = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object objectCollection) => ((ComboBox.ObjectCollection)objectCollection).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListSelectedIndex(object listControl) => ((ListControl)listControl).SelectedIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCustomerBatchMode(object customerClassificationFrm, bool value) => ((CustomerClassificationFrm)customerClassificationFrm).IsBatchSetData = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboSelectedItem(object comboBox) => ((ComboBox)comboBox).SelectedItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboItemText(object imageComboItem) => ((ImageComboItem)imageComboItem).Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetRecordValueCount(object valueCollection) => ((Dictionary<int, DataRowView>.ValueCollection)valueCollection).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemId(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).id = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemCid(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).cid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemSid(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).sid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemChatKind(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).chatkind = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemVTimeTick(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).vtimetick = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemTgKindType(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).tgkindtype = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemQudaoUid(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).qudaouid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorItemQudaoSid(object modelUpdateColorItem, object value) => ((ModelUpdateColorItem)modelUpdateColorItem).qudaosid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearRecords(object dictionary) => ((Dictionary<int, DataRowView>)dictionary).Clear();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindBatchMode(object setChatKindFrm, bool value) => ((SetChatKindFrm)setChatKindFrm).IsBatchSetData = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemId(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).id = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemCid(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).cid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemSid(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).sid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemChatKind(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).chatkind = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemVTimeTick(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).vtimetick = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemTgKindType(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).tgkindtype = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemQudaoUid(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).qudaouid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChatKindItemQudaoSid(object modelUpdateChatKindItem, object value) => ((ModelUpdateChatKindItem)modelUpdateChatKindItem).qudaosid = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMappedObject(int num) => HistoryReports.ReportBuilder.GetTimestampTicks(num);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellPaintRowIndex(object e) => ((DataGridViewCellPaintingEventArgs)e).RowIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellPaintColumnIndex(object e) => ((DataGridViewCellPaintingEventArgs)e).ColumnIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellPaintValue(object e) => ((DataGridViewCellPaintingEventArgs)e).Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCell(object dataGridView, object value, int index) => ((DataGridView)dataGridView)[(string)value, index];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetCellPaintBounds(object e) => ((DataGridViewCellPaintingEventArgs)e).CellBounds;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PaintCellBackground(object e, Rectangle cellBounds, bool value) => ((DataGridViewCellPaintingEventArgs)e).PaintBackground(cellBounds, value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellPaintGraphics(object e) => ((DataGridViewCellPaintingEventArgs)e).Graphics;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawCellImage(object graphics, object image, int num, int num2, int num3, int num4) => ((Graphics)graphics).DrawImage((Image)image, num, num2, num3, num4);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCellPaintStyle(object e) => ((DataGridViewCellPaintingEventArgs)e).CellStyle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetCellStyleForeColor(object dataGridViewCellStyle) => ((DataGridViewCellStyle)dataGridViewCellStyle).ForeColor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGenericStringFormat() => StringFormat.GenericDefault;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawTextString(object graphics, object value2, object value3, object value4, float num, float num2, object value5) => ((Graphics)graphics).DrawString((string)value2, (Font)value3, (Brush)value4, num, num2, (StringFormat)value5);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEventHandled(object e, bool value) => ((HandledEventArgs)e).Handled = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChatKindImageName(object publicData, object value) => ((PublicData)publicData).ChatKindImageName((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DrawChatKindIcon(object value) => PublicData.drawchatkind((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBestChatKind(object settings) => ((Settings)settings).Chatkind_Best;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertDecimalToInt(decimal value) => (int)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGoodChatKind(object settings) => ((Settings)settings).Chatkind_Good;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNormalChatKind(object settings) => ((Settings)settings).Chatkind_Normal;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue1() => DataHelpers.AppInfo.LocalizedString12216();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue2() => DataHelpers.AppInfo.LocalizedString12196();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue3() => DataHelpers.AppInfo.LocalizedString12176();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExternalRecordsValue() => CacheServices.CacheHelper.GetCachedValue();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue4() => DataHelpers.AppInfo.LocalizedString12256();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue5() => DataHelpers.AppInfo.LocalizedString12096();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue6() => DataHelpers.AppInfo.LocalizedString12116();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue7() => DataHelpers.AppInfo.LocalizedString12136();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue8() => DataHelpers.AppInfo.LocalizedString12156();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue9() => DataHelpers.AppInfo.LocalizedString12276();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue10() => DataHelpers.AppInfo.LocalizedString422264();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue11() => DataHelpers.AppInfo.LocalizedString12296();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue12() => DataHelpers.AppInfo.LocalizedString12316();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue13() => DataHelpers.AppInfo.LocalizedString12336();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue14() => DataHelpers.AppInfo.LocalizedString12356();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue15() => DataHelpers.AppInfo.LocalizedString12376();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue16() => DataHelpers.AppInfo.LocalizedString12396();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue17() => DataHelpers.AppInfo.LocalizedString12416();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue18() => DataHelpers.AppInfo.LocalizedString12436();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue19() => DataHelpers.AppInfo.LocalizedString12456();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue20() => DataHelpers.AppInfo.LocalizedString421670();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatName(object settings) => ((Settings)settings).Statname;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue21() => DataHelpers.AppInfo.LocalizedString422286();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue22() => DataHelpers.AppInfo.LocalizedString424908();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue23() => DataHelpers.AppInfo.LocalizedString422352();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecordsValue24() => DataHelpers.AppInfo.LocalizedString422330();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetXstReportNameChanged(object settings) => ((Settings)settings).HasChangedXSTReportName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetXstReportNameChanged(object settings, object value) => ((Settings)settings).HasChangedXSTReportName = (StringCollection)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object str) => ((string)str).ToUpper();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsStatColumn(object stringCollection, object value) => ((StringCollection)stringCollection).Contains((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatCols(object settings) => ((Settings)settings).StatCols;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyStatColsTo(object stringCollection, object array, int num) => ((StringCollection)stringCollection).CopyTo((string[])array, num);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStatCols(object stringCollection) => ((StringCollection)stringCollection).Clear();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddStatCol(object stringCollection, object value) => ((StringCollection)stringCollection).Add((string)value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettings(object settingsBase) => ((SettingsBase)settingsBase).Save();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStatCols(object settings, object value) => ((Settings)settings).StatCols = (StringCollection)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultRecordsColumns() => RecordsColumnFrm.GetDefaultList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTextDsTexts(object textDS) => ((TextDS)textDS).texts;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataCollectionEnumerator(object internalDataCollectionBase) => ((InternalDataCollectionBase)internalDataCollectionBase).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object dataRow, int num) => ((DataRow)dataRow)[num];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip) => ((ToolStrip)toolStrip).Items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveToolStripItemAt(object toolStripItemCollection, int num) => ((ToolStripItemCollection)toolStripItemCollection).RemoveAt(num);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetArrangedElementCount(object arrangedElementCollection) => ((System.Windows.Forms.Layout.ArrangedElementCollection)arrangedElementCollection).Count;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatColsEnumerator(object stringCollection) => ((StringCollection)stringCollection).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringEnumeratorCurrent(object stringEnumerator) => ((StringEnumerator)stringEnumerator).Current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemTag(object toolStripItem, object value) => ((ToolStripItem)toolStripItem).Tag = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripMenuItemChecked(object toolStripMenuItem, bool value) => ((ToolStripMenuItem)toolStripMenuItem).Checked = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItemClickHandler(object toolStripItem, object value) => ((ToolStripItem)toolStripItem).Click += (EventHandler)value;
    }
}
