/*
 * Clips a WinForms control to the given rectangle with all corners rounded at radius 8.
 * ApplyRoundedRegion gets the path from GraphicsPathHelper, disposes any region the control
 * already has, assigns a new Region built from that path, and then disposes the path in a finally
 * block. The small helpers take object arguments and cast them, so passing the wrong type throws
 * InvalidCastException.
 */
using SolteTro.LR.CaptureTool;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RoundedRegions
{
	internal static class RoundedRegionHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyRoundedRegion(object control, Rectangle bounds)
		{
			GraphicsPath path = (GraphicsPath)CreateRoundedPath(bounds, 8, RoundStyle.All, false);
			try
			{
				// Disposing the old region before replacing it means each call leaves the control
				// holding only the new region.
				if (GetControlRegion(control) != null)
				{
					DisposeRegion(GetControlRegion(control));
				}
				SetControlRegion(control, new Region(path));
			}
			finally
			{
				if (path != null)
				{
					DisposeObject(path);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRoundedPath(Rectangle rect, int radius, RoundStyle style, bool correction)
		{
			return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlRegion(object control)
		{
			return ((Control)control).Region;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeRegion(object region)
		{
			((Region)region).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlRegion(object control, object region)
		{
			((Control)control).Region = (Region)region;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object value)
		{
			((IDisposable)value).Dispose();
		}
	}
}
