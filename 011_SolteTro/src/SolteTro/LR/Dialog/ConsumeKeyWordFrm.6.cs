/*
 * Thin forwarding helpers for the rest of the form's partial class. Most take untyped object
 * arguments, cast them to a concrete WinForms or GDI+ type and make one call. A wrong argument
 * type therefore throws InvalidCastException here rather than at the caller. The helpers cover
 * custom cell painting, mouse hit-testing and context menus, file dialogs and background work.
 * None of them keeps state, so they can be called in any order; the argument-free ones only return
 * a value fetched from another class.
 */
using C1.C1Zip;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class ConsumeKeyWordFrm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetActiveState()
		{
			return RopeDataHub.Current2.okG3ULwLQcJ();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnByName(object a, object b)
		{
			return ((DataGridViewColumnCollection)a)[(string)b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBandIndex(object a)
		{
			return ((DataGridViewBand)a).Index;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPaintColumnIndex(object a)
		{
			// In CellPainting args, a ColumnIndex of -1 means the row-header column is being
			// painted.
			return ((DataGridViewCellPaintingEventArgs)a).ColumnIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPaintRowIndex(object a)
		{
			// A RowIndex of -1 means the column-header row is being painted, so callers can tell
			// headers from data cells.
			return ((DataGridViewCellPaintingEventArgs)a).RowIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintValue(object a)
		{
			return ((DataGridViewCellPaintingEventArgs)a).Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetPaintCellBounds(object a)
		{
			return ((DataGridViewCellPaintingEventArgs)a).CellBounds;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PaintCellBackground(object a, Rectangle b, bool c)
		{
			((DataGridViewCellPaintingEventArgs)a).PaintBackground(b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintGraphics(object a)
		{
			return ((DataGridViewCellPaintingEventArgs)a).Graphics;
		}
		/// <summary>
		/// This overload draws the image at its physical size, derived from its DPI, so the drawn
		/// size can differ from its pixel dimensions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageAt(object a, object b, int c, int d)
		{
			((Graphics)a).DrawImage((Image)b, c, d);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object a)
		{
			return ((DataGridView)a).Rows;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object a, int b)
		{
			// An index outside 0..Count-1 throws ArgumentOutOfRangeException, so callers must not
			// pass -1 header indices from paint or hit-test args.
			return ((DataGridViewRowCollection)a)[b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBandSelected(object a)
		{
			return ((DataGridViewBand)a).Selected;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintCellStyle(object a)
		{
			return ((DataGridViewCellPaintingEventArgs)a).CellStyle;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellStyleFont(object a)
		{
			return ((DataGridViewCellStyle)a).Font;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetSelectionForeColor(object a)
		{
			return ((DataGridViewCellStyle)a).SelectionForeColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGenericStringFormat()
		{
			return StringFormat.GenericDefault;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawTextAt(object a, object b, object c, object d, float e, float g, object h)
		{
			((Graphics)a).DrawString((string)b, (Font)c, (Brush)d, e, g, (StringFormat)h);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetCellStyleForeColor(object a)
		{
			return ((DataGridViewCellStyle)a).ForeColor;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEventHandled(object a, bool b)
		{
			((HandledEventArgs)a).Handled = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClickButton(object a)
		{
			((Button)a).PerformClick();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MouseButtons GetMouseButton(object a)
		{
			return ((MouseEventArgs)a).Button;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseX(object a)
		{
			return ((MouseEventArgs)a).X;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMouseY(object a)
		{
			// X and Y are relative to the control that raised the event, which matches the client
			// coordinates that HitTestGrid expects when the event came from the same grid.
			return ((MouseEventArgs)a).Y;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object HitTestGrid(object a, int b, int c)
		{
			return ((DataGridView)a).HitTest(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DataGridViewHitTestType GetHitTestType(object a)
		{
			return ((DataGridView.HitTestInfo)a).Type;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHitTestRowIndex(object a)
		{
			// RowIndex is -1 when the hit type is None or a column header.
			return ((DataGridView.HitTestInfo)a).RowIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHitTestColumnIndex(object a)
		{
			// ColumnIndex is -1 when the hit type is None or a row header.
			return ((DataGridView.HitTestInfo)a).ColumnIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentCell(object a, object b)
		{
			((DataGridView)a).CurrentCell = (DataGridViewCell)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDownAt(object a, object b, Point c)
		{
			((ToolStripDropDown)a).Show((Control)b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEventCancel(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSessionInfo()
		{
			return CacheServices.CacheHelper.RTOyy6g44sD();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object a, object b)
		{
			((FileDialog)a).Filter = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFileDialog(object a)
		{
			// This call blocks until the dialog closes, and FileName is meaningful only after a
			// result of OK.
			return ((CommonDialog)a).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppDataStore()
		{
			return SessionHost2.Default2.PxpyS6Huwor();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartBackgroundJob(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerAsync(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedSettings()
		{
			return SessionHost2.Default2.GjEySI9O5HT();
		}
	}
}
