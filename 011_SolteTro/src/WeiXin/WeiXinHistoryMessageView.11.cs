/*
 * Static forwarding helpers give callers untyped access to framework and helper members. Each one
 * takes object arguments, casts them directly to one concrete type, and reads, writes or calls a
 * single member. A wrong argument type throws InvalidCastException, and a null target throws
 * NullReferenceException once the member is touched. The helpers cover thread UI culture,
 * BackgroundWorker work and completion arguments, NPOIHelper spreadsheet output, text-file
 * writing, and a few WeiXin and WinForms members. NoInlining keeps each helper as its own call
 * rather than folded into its caller.
 */
using SolteTro.LR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WeiXin.Common;
using WeiXin.Models;

namespace WeiXin
{
	public partial class WeiXinHistoryMessageView : Form
	{
		/// <summary>
		/// Passing anything other than a List&lt;string&gt; throws here rather than returning zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListCount(object a) => ((List<string>)a).Count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread() => Thread.CurrentThread;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLanguage(object a) => ((SolteTro.LR.Properties.Settings)a).lng;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ForwardToConverter(object a) => Access.BrowserStartupHelper.GetDefaultSettingValue(a);

		/// <summary>
		/// The setter throws ArgumentNullException on a null culture, and the new culture only
		/// affects resource lookup on that one thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetThreadUICulture(object a, object b) => ((Thread)a).CurrentUICulture = (CultureInfo)b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a) => ((DoWorkEventArgs)a).Argument;

		/// <summary>
		/// This becomes true only after CancelAsync is called on a worker that has
		/// WorkerSupportsCancellation enabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a) => ((BackgroundWorker)a).CancellationPending;

		/// <summary>
		/// Setting Cancel to true inside DoWork makes the completion arguments report Cancelled as
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object a, bool b) => ((CancelEventArgs)a).Cancel = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSaveFile(object a, object b) => ((NPOIHelper)a).SaveFile = (string)b;

		/// <summary>
		/// The sheet name and cell text are cast to string, and row and col are forwarded
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteCell(object a, object b, int row, int col, object c) => ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnWidth(object a, object b, int width) => ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveWorkbook(object a) => ((NPOIHelper)a).SaveAsFile();

		/// <summary>
		/// The value set during DoWork is what the completed event later exposes as its Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b) => ((DoWorkEventArgs)a).Result = b;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValue2() => ApiFacade.SessionProvider.GetInstance();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a) => ((Exception)a).Message;

		/// <summary>
		/// File.CreateText overwrites any existing file and writes UTF-8, so the writer must be
		/// closed through CloseWriter to flush its text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTextWriter(object a) => File.CreateText((string)a);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object a, object b) => ((TextWriter)a).Write((string)b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteTextLine(object a, object b) => ((TextWriter)a).WriteLine((string)b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPrimaryValue() => DataHelpers.LocalizedStrings.LocalizedString12496();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSecondaryValue() => DataHelpers.LocalizedStrings.LocalizedString424548();

		/// <summary>
		/// Convert.ToInt32 of an int returns the same value, so 7 stays 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(int a) => Convert.ToInt32(a);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTertiaryValue() => DataHelpers.LocalizedStrings.LocalizedString424828();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object a) => ((TextWriter)a).Close();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a) => ((AsyncCompletedEventArgs)a).Cancelled;

		/// <summary>
		/// The error is non-null when DoWork threw, and Cancelled and Error are read separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a) => ((AsyncCompletedEventArgs)a).Error;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWeiXinCode(object a) => ((WeiXinGlobal)a).WeiXinCode;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StopHistorySync(object a) => ((SyncWeiXinHistory)a).StopSync();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemTag(object a) => ((ToolStripItem)a).Tag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object a) => ((ComboBox)a).Items;
	}
}
