/*
 * Wraps WinForms and GDI+ members in static methods that take loosely typed object arguments, cast
 * each one to the expected type, and forward the call. The methods cover text measurement and
 * drawing, pen styling, shape and image drawing, file-dialog and image-format handling, form
 * opacity, event wiring, resize cursors, and integer math. No wrapper keeps state or checks its
 * arguments. A wrong type throws InvalidCastException at the cast, and a null reaching a member
 * access throws NullReferenceException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using App.Records;
using SolteTro.LR.CaptureTool;
namespace SolteTro.LR.CaptureTool
{
	public partial class CaptureImageTool : Form
	{
		/// <summary>
		/// Casts the format to string and passes two arguments, so the format may use only
		/// placeholders {0} and {1}. A higher index makes string.Format throw FormatException.
		/// </summary>
		internal static object FormatString(object a, object b, object c)
		{
			return string.Format((string)a, b, c);
		}

		/// <summary>
		/// Uses GDI text measurement (TextRenderer), which pairs with DrawTextLabel. Sizes from it
		/// can differ from text drawn with Graphics.DrawString in DrawTextInRect.
		/// </summary>
		internal static Size MeasureTextSize(object a, object b)
		{
			return TextRenderer.MeasureText((string)a, (Font)b);
		}

		/// <summary>
		/// Returns the full bounds of the screen that holds the largest part of the control, not
		/// its working area, so this works on multi-monitor setups.
		/// </summary>
		internal static Rectangle GetScreenBounds(object a)
		{
			return Screen.GetBounds((Control)a);
		}

		/// <summary>
		/// Brushes.Black is a shared system brush, so callers must not dispose the returned object.
		/// </summary>
		internal static object GetBlackBrush()
		{
			return Brushes.Black;
		}

		internal static Color GetWhiteColor()
		{
			return Color.White;
		}

		internal static void DrawTextLabel(object a, object b, object c, Rectangle d, Color e)
		{
			TextRenderer.DrawText((IDeviceContext)a, (string)b, (Font)c, d, e);
		}

		/// <summary>
		/// Takes edges, not size: arguments (10, 20, 50, 80) give a rectangle at (10, 20) with
		/// width 40 and height 60.
		/// </summary>
		internal static Rectangle RectangleFromEdges(int a, int b, int c, int d)
		{
			return Rectangle.FromLTRB(a, b, c, d);
		}

		internal static void DrawEllipseOutline(object a, object b, Rectangle c)
		{
			((Graphics)a).DrawEllipse((Pen)b, c);
		}

		internal static void SetPenEndCap(object a, LineCap b)
		{
			((Pen)a).EndCap = b;
		}

		internal static void SetPenCustomEndCap(object a, object b)
		{
			((Pen)a).CustomEndCap = (CustomLineCap)b;
		}

		internal static void DrawLineSegment(object a, object b, Point c, Point d)
		{
			((Graphics)a).DrawLine((Pen)b, c, d);
		}

		internal static void SetPenDashStyle(object a, DashStyle b)
		{
			((Pen)a).DashStyle = b;
		}

		internal static void SetPenDashCap(object a, DashCap b)
		{
			((Pen)a).DashCap = b;
		}

		/// <summary>
		/// Fills the array in place from the static data behind the field handle. The array's
		/// element type and length must match that data, or the runtime throws.
		/// </summary>
		internal static void InitializeArrayFromHandle(object a, RuntimeFieldHandle b)
		{
			RuntimeHelpers.InitializeArray((Array)a, b);
		}

		internal static void SetPenDashPattern(object a, object b)
		{
			((Pen)a).DashPattern = (float[])b;
		}

		internal static int GetPointListCount(object a)
		{
			return ((List<Point>)a).Count;
		}

		/// <summary>
		/// ToArray returns a new array, so later changes to the list do not affect a point array
		/// that has already been drawn.
		/// </summary>
		internal static object ToPointArray(object a)
		{
			return ((List<Point>)a).ToArray();
		}

		internal static void DrawPolyline(object a, object b, object c)
		{
			((Graphics)a).DrawLines((Pen)b, (Point[])c);
		}

		internal static Color ReadColor(object a)
		{
			return ((ColoredRecord)a).Color;
		}

		internal static object GetElementText(object a)
		{
			return ((Annotations.CaptureItem)a).Text;
		}

		internal static Rectangle GetElementBounds(object a)
		{
			return ((Annotations.CaptureItem)a).GetBounds();
		}

		internal static object GetElementData(object a)
		{
			return ((Annotations.CaptureItem)a).GetData();
		}

		/// <summary>
		/// Uses the built-in implicit Rectangle-to-RectangleF conversion, which keeps all four
		/// values unchanged.
		/// </summary>
		internal static RectangleF ToRectangleF(Rectangle a)
		{
			return a;
		}

		internal static void DrawTextInRect(object a, object b, object c, object d, RectangleF e)
		{
			((Graphics)a).DrawString((string)b, (Font)c, (Brush)d, e);
		}

		internal static int GetControlWidth(object a)
		{
			return ((Control)a).Width;
		}

		internal static int GetControlHeight(object a)
		{
			return ((Control)a).Height;
		}

		/// <summary>
		/// The Graphics returned here draws into the image and owns native resources. Pair it with
		/// DisposeGraphics once drawing is finished.
		/// </summary>
		internal static object CreateGraphicsFromImage(object a)
		{
			return Graphics.FromImage((Image)a);
		}

		internal static void SetInterpolationMode(object a, InterpolationMode b)
		{
			((Graphics)a).InterpolationMode = b;
		}

		internal static object GetBackgroundImage(object a)
		{
			return ((Control)a).BackgroundImage;
		}

		internal static void DrawImageAtPoint(object a, object b, Point c)
		{
			((Graphics)a).DrawImage((Image)b, c);
		}

		internal static void FlushGraphics(object a)
		{
			((Graphics)a).Flush();
		}

		/// <summary>
		/// Copies only the source rectangle e of the image, measured in unit g, and draws it with
		/// its top-left at (c, d).
		/// </summary>
		internal static void DrawImageScaled(object a, object b, int c, int d, Rectangle e, GraphicsUnit g)
		{
			((Graphics)a).DrawImage((Image)b, c, d, e, g);
		}

		internal static void DisposeGraphics(object a)
		{
			((Graphics)a).Dispose();
		}

		internal static void ResetColorSelector(object a)
		{
			((ColorSelector)a).Reset();
		}

		internal static void ChangeColorSelectorToFontStyle(object a)
		{
			((ColorSelector)a).ChangeToFontStyle();
		}

		internal static DialogResult ShowCommonDialog(object a)
		{
			return ((CommonDialog)a).ShowDialog();
		}

		internal static object GetDialogFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}

		/// <summary>
		/// Returns -1 when the character is absent. Passing that to SubstringOf as a start index
		/// would throw ArgumentOutOfRangeException.
		/// </summary>
		internal static int LastIndexOfChar(object a, char b)
		{
			return ((string)a).LastIndexOf(b);
		}

		internal static int GetStringLength(object a)
		{
			return ((string)a).Length;
		}

		/// <summary>
		/// The third argument is a length, not an end index, and start plus length must not exceed
		/// the string length.
		/// </summary>
		internal static object SubstringOf(object a, int b, int c)
		{
			return ((string)a).Substring(b, c);
		}

		/// <summary>
		/// ToLower uses the current culture, so under some cultures the lowered text may not match
		/// an ASCII comparison string.
		/// </summary>
		internal static object ToLowerText(object a)
		{
			return ((string)a).ToLower();
		}

		internal static object GetBmpFormat()
		{
			return ImageFormat.Bmp;
		}

		/// <summary>
		/// String == compares by value and returns true when both are null. It is ordinal and
		/// case-sensitive, so lower-case text first when the comparison must ignore case.
		/// </summary>
		internal static bool AreStringsEqual(object a, object b)
		{
			return (string)a == (string)b;
		}

		internal static object GetJpegFormat()
		{
			return ImageFormat.Jpeg;
		}

		internal static object GetPngFormat()
		{
			return ImageFormat.Png;
		}

		internal static object GetGifFormat()
		{
			return ImageFormat.Gif;
		}

		internal static void SaveImageToFile(object a, object b, object c)
		{
			((Image)a).Save((string)b, (ImageFormat)c);
		}

		internal static object GetFormOwner(object a)
		{
			return ((Form)a).Owner;
		}

		/// <summary>
		/// Sets the same property as ApplyFormOpacity. 0.0 is fully transparent and 1.0 is opaque.
		/// </summary>
		internal static void SetFormOpacity(object a, double b)
		{
			((Form)a).Opacity = b;
		}

		internal static bool IsParentHidden(object a)
		{
			return ((DrawToolsControl)a).HideParent;
		}

		internal static void ApplyFormOpacity(object a, double b)
		{
			((Form)a).Opacity = b;
		}

		/// <summary>
		/// Application.DoEvents runs queued window messages right away. Event handlers, including
		/// paint and click handlers, can re-enter this form during the call.
		/// </summary>
		internal static void ProcessPendingEvents()
		{
			Application.DoEvents();
		}

		internal static void SetControlBounds(object a, Rectangle b)
		{
			((Control)a).Bounds = b;
		}

		internal static void SetKeyPreview(object a, bool b)
		{
			((Form)a).KeyPreview = b;
		}

		/// <summary>
		/// Casts to this form's own type because SetStyle is protected and can only be called from
		/// inside the class.
		/// </summary>
		internal static void SetControlStyle(object a, ControlStyles b, bool c)
		{
			((CaptureImageTool)a).SetStyle(b, c);
		}

		internal static void SetControlVisible(object a, bool b)
		{
			((Control)a).Visible = b;
		}

		/// <summary>
		/// Each call adds the handler again, so repeated calls make it fire several times per
		/// event. The same holds for the other Add...Handler wrappers.
		/// </summary>
		internal static void AddLostFocusHandler(object a, object b)
		{
			((Control)a).LostFocus += (EventHandler)b;
		}

		internal static void AddColorChangedHandler(object a, object b)
		{
			((ColorSelector)a).ColorChanged += (EventHandler)b;
		}

		internal static void AddButtonExitClickHandler(object a, object b)
		{
			((DrawToolsControl)a).ButtonExitClick += (EventHandler)b;
		}

		internal static void AddButtonAcceptClickHandler(object a, object b)
		{
			((DrawToolsControl)a).ButtonAcceptClick += (EventHandler)b;
		}

		internal static void AddButtonSaveClickHandler(object a, object b)
		{
			((DrawToolsControl)a).ButtonSaveClick += (EventHandler)b;
		}

		internal static void AddButtonRedoClickHandler(object a, object b)
		{
			((DrawToolsControl)a).ButtonRedoClick += (EventHandler)b;
		}

		internal static void AddButtonDrawStyleClickHandler(object a, object b)
		{
			((DrawToolsControl)a).ButtonDrawStyleClick += (EventHandler)b;
		}

		internal static void AddCheckBoxHideClickHandler(object a, object b)
		{
			((DrawToolsControl)a).CheckBoxHideClick += (EventHandler)b;
		}

		/// <summary>
		/// The HDC locks the Graphics against GDI+ drawing until ReleaseGraphicsHdc gets the same
		/// handle. Any Graphics drawing before that throws.
		/// </summary>
		internal static IntPtr GetGraphicsHdc(object a)
		{
			return ((Graphics)a).GetHdc();
		}

		internal static void ReleaseGraphicsHdc(object a, IntPtr b)
		{
			((Graphics)a).ReleaseHdc(b);
		}

		/// <summary>
		/// The cursor objects come from the shared Cursors class, so they must not be disposed.
		/// </summary>
		internal static object GetSizeNwseCursor()
		{
			return Cursors.SizeNWSE;
		}

		internal static object GetSizeNeswCursor()
		{
			return Cursors.SizeNESW;
		}

		internal static object GetSizeNsCursor()
		{
			return Cursors.SizeNS;
		}

		internal static object GetSizeWeCursor()
		{
			return Cursors.SizeWE;
		}

		internal static object GetSizeAllCursor()
		{
			return Cursors.SizeAll;
		}

		internal static int MinInt(int a, int b)
		{
			return Math.Min(a, b);
		}

		/// <summary>
		/// Math.Abs(int.MinValue) throws OverflowException because the positive value does not fit
		/// in an int.
		/// </summary>
		internal static int AbsInt(int a)
		{
			return Math.Abs(a);
		}

		internal static int MaxInt(int a, int b)
		{
			return Math.Max(a, b);
		}

		internal static int GetWidthOfControl(object a)
		{
			return ((Control)a).Width;
		}

		internal static int GetHeightOfControl(object a)
		{
			return ((Control)a).Height;
		}

		internal static void SetDockStyle(object a, DrawToolsDockStyle value)
		{
			((DrawToolsControl)a).DrawToolsDockStyle = value;
		}

		internal static void ResetDrawStyle2(object a)
		{
			((DrawToolsControl)a).ResetDrawStyle();
		}

		internal static Rectangle GetControlBounds(object a)
		{
			return ((Control)a).Bounds;
		}

		internal static DrawToolsDockStyle GetDockStyle(object a)
		{
			return ((DrawToolsControl)a).DrawToolsDockStyle;
		}

		/// <summary>
		/// Sets Bounds exactly as SetControlBounds does. The control moves and resizes in one step,
		/// so it raises a single layout pass instead of one for location and one for size.
		/// </summary>
		internal static void MoveControlBounds(object a, Rectangle b)
		{
			((Control)a).Bounds = b;
		}

		internal static object GetFontFamily(object a)
		{
			return ((Font)a).FontFamily;
		}

		internal static bool FocusControl(object a)
		{
			return ((Control)a).Focus();
		}

		/// <summary>
		/// Forwards the account, the color and an untyped fourth argument to the setter without
		/// checking any of them.
		/// </summary>
		internal static void SetColorProperty(object a, Accounts.Account b, Color c, object d)
		{
			((ColorPropertySetter)a).SetColor(b, c, d);
		}

		internal static object GetControlFont(object a)
		{
			return ((Control)a).Font;
		}

		internal static Point GetControlLocation(object a)
		{
			return ((Control)a).Location;
		}

		internal static object GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		/// <summary>
		/// Returns the whole screen area, taskbar included. This matches GetScreenBounds for the
		/// primary monitor.
		/// </summary>
		internal static Rectangle GetScreenRectangle(object a)
		{
			return ((Screen)a).Bounds;
		}
	}
}
