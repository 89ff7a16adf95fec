using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Data.SQLite;
using SolteTro.LR.Dialog;

namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqlite : Form
	{
		/// <summary>
		/// Each helper takes object and casts it, so a wrong argument type throws
		/// InvalidCastException and a null target throws NullReferenceException. A null string
		/// value passes the cast and is stored as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientInfoKeyWord(object info, object value)
		{
			((CRM.ClientInFoParam)info).KeyWord = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientInfoComment(object info, object value)
		{
			((CRM.ClientInFoParam)info).Comment = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientInfoTrack(object info, object value)
		{
			((CRM.ClientInFoParam)info).Track = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClientInfoUserId(object info, object value)
		{
			((CRM.ClientInFoParam)info).UserID = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadClientInfoPage(object page)
		{
			((CRM.Manage.UC.UCClientInFoMainPage)page).LoadData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		/// <summary>
		/// Returns whatever NAWyJNGGt91JWSeouO5.hurEJBqhJfB returns, typed as object, so callers
		/// cast it. The other Get...Value helpers follow the same pattern with their own members.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoreValueA()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.hurEJBqhJfB();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoreValueB()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.Kn9EH3CMf12();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ParseDateText(object text)
		{
			// Parses with the current culture. Null text throws ArgumentNullException, unparseable
			// text throws FormatException, and a non-string argument throws InvalidCastException.
			return DateTime.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckBoxChecked(object checkBox, bool value)
		{
			((CheckBox)checkBox).Checked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetCheckBoxChecked(object checkBox)
		{
			return ((CheckBox)checkBox).Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoreValueC()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.xJNEHleAAdL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoreValueD()
		{
			return piMZGCG96mJgchUt1Sl.NAWyJNGGt91JWSeouO5.AGkEHkvvsD7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetGridRowCount(object grid)
		{
			// RowCount includes the empty new-row placeholder while AllowUserToAddRows is true.
			// Three data rows therefore read as 4 unless that flag is off.
			return ((DataGridView)grid).RowCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListValueA()
		{
			return pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.rok8JF8noc();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListValueB()
		{
			return pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.FmZ84RktX7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListValueC()
		{
			return pH1kTiw9YcSItQ0UIv.QA46DP0I4WgBcC5SQg.iKO8nxi2pb();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolComboItems(object combo)
		{
			return ((ToolStripComboBox)combo).Items;
		}

		/// <summary>
		/// A string[] also passes the object[] cast through array covariance. A null element throws
		/// ArgumentNullException, because the collection rejects null items.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboItemRange(object items, object values)
		{
			((ComboBox.ObjectCollection)items).AddRange((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolComboSelectedIndex(object combo, int index)
		{
			((ToolStripComboBox)combo).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuleValueA()
		{
			return ayTbvMTnlAWL7GSOcR.R0pjwfseweC6ZWSOTU.vqCgZkjPx3();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsToolItemVisible(object item)
		{
			return ((ToolStripItem)item).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindToolComboExact(object combo, object text)
		{
			// Returns -1 when no item matches the whole text, ignoring case. Passing that to
			// SetToolComboSelectedIndex clears the selection rather than throwing.
			return ((ToolStripComboBox)combo).FindStringExact((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttackByIp(object attack, bool value)
		{
			((feydj.gongji)attack).boolAttackIP = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttackByCid(object attack, bool value)
		{
			((feydj.gongji)attack).boolAttackCID = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttackAlert(object attack, object value)
		{
			((feydj.gongji)attack).gongji_Alert = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttackKind(object attack, object value)
		{
			((feydj.gongji)attack).gongji_Kind = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttackUrl(object attack, object value)
		{
			((feydj.gongji)attack).gongji_Url = (string)value;
		}

		/// <summary>
		/// The attack setters above only assign fields on the gongji instance. This is the step
		/// that hands them to EditGongjiInfo, so it has to come after all of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveAttackInfo(object attack)
		{
			((feydj.gongji)attack).EditGongjiInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAttackByCid(object attack)
		{
			return ((feydj.gongji)attack).boolAttackCID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHistoryUpdateEnabled(object history, bool value)
		{
			((feydj.Historyfeydj)history).btnUpdateEnable = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHistoryCancelEnabled(object history, bool value)
		{
			((feydj.Historyfeydj)history).btnQuxiaoEnable = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHistoryAttackEnabled(object history, bool value)
		{
			((feydj.Historyfeydj)history).btnGongjiEnable = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackValueA()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.wYwMg7C1G1v();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackKind(object attack)
		{
			return ((feydj.gongji)attack).gongji_Kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackAlert(object attack)
		{
			return ((feydj.gongji)attack).gongji_Alert;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackUrl(object attack)
		{
			return ((feydj.gongji)attack).gongji_Url;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackValueB()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.YG1Mgk0rH76();
		}

		/// <summary>
		/// IP and CID each have a separate enable flag and cancel flag. IsCancelIp and IsCancelCid
		/// read back only the cancel flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelEnableIp(object cancel, bool value)
		{
			((feydj.CancelAttack)cancel).EnableIP = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelIp(object cancel, bool value)
		{
			((feydj.CancelAttack)cancel).CancelIP = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelEnableCid(object cancel, bool value)
		{
			((feydj.CancelAttack)cancel).EnableCID = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancelCid(object cancel, bool value)
		{
			((feydj.CancelAttack)cancel).CancelCID = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackValueC()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.WweM8nBShSn();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackValueD()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.PtrM8t2ZIFd();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelIp(object cancel)
		{
			return ((feydj.CancelAttack)cancel).CancelIP;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelCid(object cancel)
		{
			return ((feydj.CancelAttack)cancel).CancelCID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuleValueB()
		{
			return ayTbvMTnlAWL7GSOcR.R0pjwfseweC6ZWSOTU.cSl8RKOQEy();
		}

		/// <summary>
		/// The start time maps to dateTimePicker2_Value and the end time to dateTimePicker3_Value.
		/// GetRulesStartTime and GetRulesEndTime read back the same two properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRulesStartTime(object rules, DateTime value)
		{
			((feydj.Frm_SetFeydjRules)rules).dateTimePicker2_Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRulesEndTime(object rules, DateTime value)
		{
			((feydj.Frm_SetFeydjRules)rules).dateTimePicker3_Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetRulesStartTime(object rules)
		{
			return ((feydj.Frm_SetFeydjRules)rules).dateTimePicker2_Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetRulesEndTime(object rules)
		{
			return ((feydj.Frm_SetFeydjRules)rules).dateTimePicker3_Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRulesByCid(object rules)
		{
			return ((feydj.Frm_SetFeydjRules)rules).rbcid_Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRulesByIp(object rules)
		{
			return ((feydj.Frm_SetFeydjRules)rules).rbIP_Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRuleValueC()
		{
			return ayTbvMTnlAWL7GSOcR.R0pjwfseweC6ZWSOTU.sGGgSNBMgQ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttackValueE()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.n5SM8pZllEK();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingValue()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.hNaSJnEQjmW();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPressedKeyValue(object args)
		{
			// KeyValue is the numeric KeyCode without modifier bits, for example 13 for Enter and
			// 27 for Escape.
			return ((KeyEventArgs)args).KeyValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object form, bool disposing)
		{
			((Form)form).Dispose(disposing);
		}

		/// <summary>
		/// SuspendLayout calls are counted, and layout runs again only after the same number of
		/// ResumeLayout calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendFormLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSplitPanel2(object split)
		{
			return ((SplitContainer)split).Panel2;
		}

		/// <summary>
		/// Every BeginInit needs a matching EndInit once the properties are set. Until then the
		/// component defers applying them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginComponentInit(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		/// <summary>
		/// Picks the resource entries whose keys start with name. For example, "grid1" applies
		/// "grid1.Size" and "grid1.Location" to target.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyControlResources(object resources, object target, object name)
		{
			((ComponentResourceManager)resources).ApplyResources(target, (string)name);
		}

		/// <summary>
		/// The fixed panel keeps its size when the container is resized, and the other panel
		/// absorbs the difference.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSplitFixedPanel(object split, FixedPanel value)
		{
			((SplitContainer)split).FixedPanel = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridAllowAddRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToAddRows = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridAllowDeleteRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToDeleteRows = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridAllowOrderColumns(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToOrderColumns = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridAllowResizeRows(object grid, bool value)
		{
			((DataGridView)grid).AllowUserToResizeRows = value;
		}

		/// <summary>
		/// With this false, the grid shows only the columns added through AddGridColumns. Each
		/// column fills from the property named by its DataPropertyName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridAutoGenerateColumns(object grid, bool value)
		{
			((DataGridView)grid).AutoGenerateColumns = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridHeaderSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode value)
		{
			((DataGridView)grid).ColumnHeadersHeightSizeMode = value;
		}

		/// <summary>
		/// A column can belong to only one grid. Adding one that already sits in a grid throws
		/// InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridColumns(object columns, object values)
		{
			((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(object grid, object source)
		{
			((DataGridView)grid).DataSource = source;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridMultiSelect(object grid, bool value)
		{
			((DataGridView)grid).MultiSelect = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridReadOnly(object grid, bool value)
		{
			((DataGridView)grid).ReadOnly = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridRowHeadersVisible(object grid, bool value)
		{
			((DataGridView)grid).RowHeadersVisible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRowTemplate(object grid)
		{
			return ((DataGridView)grid).RowTemplate;
		}

		/// <summary>
		/// When row is the grid's RowTemplate, the height applies only to rows created after this
		/// call, so it has to be set before the grid is bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowHeight(object row, int value)
		{
			((DataGridViewRow)row).Height = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridSelectionMode(object grid, DataGridViewSelectionMode value)
		{
			((DataGridView)grid).SelectionMode = value;
		}

		/// <summary>
		/// Each call adds one more subscription. Calling any of these Add...Handler helpers twice
		/// on the same grid makes the handler run twice per event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridSortedHandler(object grid, object handler)
		{
			((DataGridView)grid).Sorted += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellMouseLeaveHandler(object grid, object handler)
		{
			((DataGridView)grid).CellMouseLeave += (DataGridViewCellEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellMouseDownHandler(object grid, object handler)
		{
			((DataGridView)grid).CellMouseDown += (DataGridViewCellMouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellMouseMoveHandler(object grid, object handler)
		{
			((DataGridView)grid).CellMouseMove += (DataGridViewCellMouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellFormattingHandler(object grid, object handler)
		{
			((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellMouseEnterHandler(object grid, object handler)
		{
			((DataGridView)grid).CellMouseEnter += (DataGridViewCellEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellPaintingHandler(object grid, object handler)
		{
			((DataGridView)grid).CellPainting += (DataGridViewCellPaintingEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridDataErrorHandler(object grid, object handler)
		{
			((DataGridView)grid).DataError += (DataGridViewDataErrorEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridBindingCompleteHandler(object grid, object handler)
		{
			((DataGridView)grid).DataBindingComplete += (DataGridViewBindingCompleteEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddGridCellContentClickHandler(object grid, object handler)
		{
			((DataGridView)grid).CellContentClick += (DataGridViewCellEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnDataPropertyName(object column, object name)
		{
			((DataGridViewColumn)column).DataPropertyName = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnName(object column, object name)
		{
			((DataGridViewColumn)column).Name = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandReadOnly(object band, bool value)
		{
			((DataGridViewBand)band).ReadOnly = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandResizable(object band, DataGridViewTriState value)
		{
			((DataGridViewBand)band).Resizable = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode value)
		{
			((DataGridViewColumn)column).SortMode = value;
		}

		/// <summary>
		/// The format applies only to cell values that implement IFormattable. For example, "N2"
		/// shows 1234.5 as 1,234.50 under an en-US culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleFormat(object style, object format)
		{
			((DataGridViewCellStyle)style).Format = (string)format;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandDefaultCellStyle(object band, object style)
		{
			((DataGridViewBand)band).DefaultCellStyle = (DataGridViewCellStyle)style;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellStyleAlignment(object style, DataGridViewContentAlignment value)
		{
			((DataGridViewCellStyle)style).Alignment = value;
		}

		/// <summary>
		/// The member must name a list that the current DataSource exposes, such as a table in a
		/// DataSet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingDataMember(object binding, object member)
		{
			((BindingSource)binding).DataMember = (string)member;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingDataSource(object binding, object source)
		{
			((BindingSource)binding).DataSource = source;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddBindingCurrentChangedHandler(object binding, object handler)
		{
			((BindingSource)binding).CurrentChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSetName(object dataSet, object name)
		{
			((DataSet)dataSet).DataSetName = (string)name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSetSchemaMode(object dataSet, SchemaSerializationMode value)
		{
			((DataSet)dataSet).SchemaSerializationMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabSelectedIndex(object tabs, int index)
		{
			((TabControl)tabs).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTabSelectedIndexChangedHandler(object tabs, object handler)
		{
			((TabControl)tabs).SelectedIndexChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlForeColor(object control, Color value)
		{
			((Control)control).ForeColor = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageVisualStyle(object page, bool value)
		{
			((TabPage)page).UseVisualStyleBackColor = value;
		}
	}
}
