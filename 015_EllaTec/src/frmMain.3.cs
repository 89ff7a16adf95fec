/*
 * Handles resizing of the main window: on maximize it clears pending chat notices, tells the page
 * script the size changed, remembers the last non-minimized state and sets the border style. It
 * also runs a bring-to-top call on the form's UI thread.
 */
using Net.HtmlUI;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EllaTec.Codes.Pool;

namespace EllaTec
{
	public partial class frmMain : HtmlUIForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMain_SizeChanged(object sender, EventArgs e)
		{
			bool flag = this.WindowState == FormWindowState.Maximized;
			if (flag)
			{
				this.StopNoticeFlash();
				// Maximizing stops the flash and drops the pending notice entry keyed by the
				// current chat's client id.
				AsApplication.NoticeMsgList.Remove(AsApplication.CurrentChatInfo.Clientid);
			}
			if (this.WindowState != FormWindowState.Minimized && !string.IsNullOrEmpty(AsApplication.CurrentChatInfo.Clientid))
			{
				// The script gets "max" for both the normal and the maximized state. The call is
				// skipped while minimized or when no chat is open.
				this.ExecuteJavascript(string.Format("GetJsWinSizeInterface('{0}','{1}')", AsApplication.CurrentChatInfo.Clientid, "max"), "console.log");
			}
			bool flag2 = this.WindowState != FormWindowState.Minimized;
			if (flag2)
			{
				// Minimized is never stored, so lastWindowState keeps the last normal or maximized
				// state.
				this.lastWindowState = this.WindowState;
			}
			bool flag3 = this.WindowState == FormWindowState.Maximized;
			if (flag3)
			{
				bool flag4 = this.IsHoldingMark;
				if (flag4)
				{
					// Maximized without IsHoldingMark leaves the border style as it was.
					this.FormBorderStyle = FormBorderStyle.FixedSingle;
					this.dgmx_office1.Refresh();
				}
			}
			else
			{
				this.FormBorderStyle = FormBorderStyle.Sizable;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenOtherFormTop(nint hWnd, bool fAltTab)
		{
			OpenFormTopHandler handler = new OpenFormTopHandler(this.SetOtherFormTop);
			// Invoke runs SetOtherFormTop on the thread that owns this form and blocks until it
			// returns.
			this.Invoke(handler, new object[] { hWnd, fAltTab });
		}
	}
}
