/*
 * Static helpers that each take WinForms objects typed as object, cast them to one concrete
 * control or component type, and do a single member access on it: set a property, attach an event
 * handler, read a value back, or call a layout or initialization method. Read helpers such as
 * GetFlatAppearance and GetControls return object, and that object is meant to go into a matching
 * helper that casts it back, for example a FlatButtonAppearance into the SetFlat helpers. A wrong
 * runtime type throws InvalidCastException inside the helper rather than failing at compile time,
 * and a null target throws NullReferenceException on the member access. The nested classes each
 * hold one control in a public field, and a delegate bound to their single instance method
 * forwards its argument to that control.
 */
using SolteTro.LR.Properties;
using SolteTro.LR.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class frmLogin : Form
	{
		/// <summary>
		/// NoInlining keeps each helper as a real call for the JIT, so it shows as its own frame in
		/// stack traces. Each added handler is combined into the event's multicast delegate, so
		/// adding the same handler twice makes it run twice per hover.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseHover(object a, object b)
		{
			checked
			{
				((Control)a).MouseHover += (EventHandler)b;
			}
		}

		/// <summary>
		/// Returns the button's FlatAppearance as object. WinForms uses these settings only while
		/// the button's FlatStyle is Flat.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFlatAppearance(object a)
		{
			// The checked block holds no integer arithmetic, so overflow checking changes nothing
			// in it or in the other checked blocks below.
			checked
			{
				return ((ButtonBase)a).FlatAppearance;
			}
		}

		/// <summary>
		/// Color is a struct, so each caller receives its own copy of the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetWhite()
		{
			return Color.White;
		}

		/// <summary>
		/// Expects the object returned by GetFlatAppearance, not the button itself; passing the
		/// button fails the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFlatBorderColor(object a, Color b)
		{
			checked
			{
				((FlatButtonAppearance)a).BorderColor = b;
			}
		}

		/// <summary>
		/// BorderSize is in pixels; zero draws a flat button with no border.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFlatBorderSize(object a, int b)
		{
			checked
			{
				((FlatButtonAppearance)a).BorderSize = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFlatCheckedBackColor(object a, Color b)
		{
			checked
			{
				((FlatButtonAppearance)a).CheckedBackColor = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFlatMouseDownBackColor(object a, Color b)
		{
			checked
			{
				((FlatButtonAppearance)a).MouseDownBackColor = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFlatMouseOverBackColor(object a, Color b)
		{
			checked
			{
				((FlatButtonAppearance)a).MouseOverBackColor = b;
			}
		}

		/// <summary>
		/// Sets the path or URL the PictureBox loads its image from. The object argument is cast to
		/// string, so null passes through and any non-string throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImageLocation(object a, object b)
		{
			checked
			{
				((PictureBox)a).ImageLocation = (string)b;
			}
		}

		/// <summary>
		/// TabStop on a PictureBox is hidden from the designer but can still be set, so the box can
		/// be made to take part in tab order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPictureBoxTabStop(object a, bool b)
		{
			checked
			{
				((PictureBox)a).TabStop = b;
			}
		}

		/// <summary>
		/// Returns the resource value typed as object, so callers must cast it to Image before use,
		/// as SetToolStripItemImage does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage1()
		{
			return Resources.CQrFmg8h2J();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage2()
		{
			return Resources.eMUan5I7f6();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue1()
		{
			// The value comes back untyped; its use depends on the helper that later receives it.
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.ShLSQady3E3();
		}

		/// <summary>
		/// These QRCodeToLogin setters forward each value unchanged to the control's property, and
		/// whatever the property does with it is decided by that control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrCurrentSize(object a, Size value)
		{
			checked
			{
				((QRCodeToLogin)a).CurrentSize = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrLoginName(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).LoginName = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrLoginToken(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).Logintoken = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrNickName(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).NickName = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrRenovateLinkLabel(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).RenovateLinkLabel = (LinkLabel)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrScanQRType(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).ScanQRType = (string)b;
			}
		}

		/// <summary>
		/// ScanType takes an int, while ScanQRType takes a string; the two are separate properties
		/// and are set separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrScanType(object a, int value)
		{
			checked
			{
				((QRCodeToLogin)a).ScanType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetQrWebsiteId(object a, object b)
		{
			checked
			{
				((QRCodeToLogin)a).WebsiteId = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage3()
		{
			return Resources.TXXB97Gkum();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage4()
		{
			return Resources.D43a3oU2Vy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage5()
		{
			return Resources.o0WapnCvam();
		}

		/// <summary>
		/// Appends every item in the array in array order; the argument must be a ToolStripItem
		/// array, not a single item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object a, object b)
		{
			checked
			{
				((ToolStripItemCollection)a).AddRange((ToolStripItem[])b);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemAccessibleDescription(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).AccessibleDescription = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemAccessibleName(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).AccessibleName = (string)b;
			}
		}

		/// <summary>
		/// BackgroundImage is painted behind the item, and Image is drawn as its icon; the two are
		/// set through separate helpers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemBackgroundImage(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).BackgroundImage = (Image)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage6()
		{
			return Resources.qVhaboPRRS();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).Image = (Image)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).Name = (string)b;
			}
		}

		/// <summary>
		/// Sets only the shortcut text shown in the menu; which keys trigger the item is governed
		/// separately by ShortcutKeys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShortcutKeyDisplayString(object a, object b)
		{
			checked
			{
				((ToolStripMenuItem)a).ShortcutKeyDisplayString = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue2()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.UrlSIFWaGZP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).Text = (string)b;
			}
		}

		/// <summary>
		/// As with the other event helpers, repeated registration of one handler makes it run once
		/// per registration on each click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItemClick(object a, object b)
		{
			checked
			{
				((ToolStripItem)a).Click += (EventHandler)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage7()
		{
			return Resources.hs9aqUYWNL();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage8()
		{
			return Resources.vhy1cmHHGd();
		}

		/// <summary>
		/// Assigning a ContextMenuStrip makes it open on right-click of that control; passing null
		/// detaches any menu.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenuStrip(object a, object b)
		{
			checked
			{
				((Control)a).ContextMenuStrip = (ContextMenuStrip)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage9()
		{
			return Resources.NfUBkITvWb();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage10()
		{
			return Resources.iilB7kgP29();
		}

		/// <summary>
		/// The three ToolTip delays are in milliseconds: AutoPopDelay is how long the tip stays
		/// shown, InitialDelay is the hover time before it appears, and ReshowDelay is the wait
		/// between tips when the pointer moves to another control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipAutoPopDelay(object a, int b)
		{
			checked
			{
				((ToolTip)a).AutoPopDelay = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipInitialDelay(object a, int b)
		{
			checked
			{
				((ToolTip)a).InitialDelay = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolTipReshowDelay(object a, int b)
		{
			checked
			{
				((ToolTip)a).ReshowDelay = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlack()
		{
			return Color.Black;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAccessibleDescription(object a, object b)
		{
			checked
			{
				((Control)a).AccessibleDescription = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAccessibleName(object a, object b)
		{
			checked
			{
				((Control)a).AccessibleName = (string)b;
			}
		}

		/// <summary>
		/// AutoScaleMode decides how the container rescales child controls when font or DPI differs
		/// from design time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(object a, AutoScaleMode b)
		{
			checked
			{
				((ContainerControl)a).AutoScaleMode = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage11()
		{
			return Resources.SPmGbl01NC();
		}

		/// <summary>
		/// Returns the live child collection typed as object, so adding to it after a cast changes
		/// the control itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object a)
		{
			checked
			{
				return ((Control)a).Controls;
			}
		}

		/// <summary>
		/// Setting the border style on a shown form can recreate its window handle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormBorderStyle(object a, FormBorderStyle b)
		{
			checked
			{
				((Form)a).FormBorderStyle = b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object a, object b)
		{
			checked
			{
				((Control)a).Name = (string)b;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormLoad(object a, object b)
		{
			checked
			{
				((Form)a).Load += (EventHandler)b;
			}
		}

		/// <summary>
		/// MouseDown uses MouseEventHandler, so the argument must have that delegate type, not
		/// EventHandler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDown(object a, object b)
		{
			checked
			{
				((Control)a).MouseDown += (MouseEventHandler)b;
			}
		}

		/// <summary>
		/// ResumeLayout(true) runs any pending layout at once, while false only lifts the
		/// suspension and leaves layout to the next trigger; it is meant to pair with an earlier
		/// SuspendLayout on the same control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(object a, bool b)
		{
			checked
			{
				((Control)a).ResumeLayout(b);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(object a)
		{
			checked
			{
				((Control)a).PerformLayout();
			}
		}

		/// <summary>
		/// Closes a BeginInit/EndInit pair on components such as PictureBox that batch property
		/// changes until initialization ends.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndInitialization(object a)
		{
			checked
			{
				((ISupportInitialize)a).EndInit();
			}
		}

		/// <summary>
		/// Same call as ResumeControlLayout, kept separate for resuming the form itself after its
		/// children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeFormLayout(object a, bool b)
		{
			checked
			{
				((Control)a).ResumeLayout(b);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformFormLayout(object a)
		{
			checked
			{
				((Control)a).PerformLayout();
			}
		}

		/// <summary>
		/// Holds one button so that a delegate bound to SetEnabled can toggle it later; btn must be
		/// assigned before the first call.
		/// </summary>
		private sealed class ButtonEnabledSetter
		{
			public Button btn;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetEnabled(bool x)
			{
				SetControlEnabled(btn, x);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetControlEnabled(object a, bool b)
			{
				checked
				{
					((Control)a).Enabled = b;
				}
			}
		}

		/// <summary>
		/// Holds one control for a focus delegate. SetFocus does not read its bool argument and
		/// always asks for focus.
		/// </summary>
		private sealed class ControlFocuser
		{
			public Control lbl;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetFocus(bool x)
			{
				FocusControl(lbl);
			}

			/// <summary>
			/// Control.Focus returns false when the control cannot take focus, for example while it
			/// is hidden or disabled; SetFocus discards that result.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool FocusControl(object a)
			{
				checked
				{
					return ((Control)a).Focus();
				}
			}
		}

		/// <summary>
		/// Holds one label so that a string delegate can update its text; the label must be
		/// assigned before SetText runs.
		/// </summary>
		private sealed class LabelTextSetter
		{
			public Label lbl;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetText(string x)
			{
				SetControlText(lbl, x);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetControlText(object a, object b)
			{
				checked
				{
					((Control)a).Text = (string)b;
				}
			}
		}

		/// <summary>
		/// Same pattern as LabelTextSetter for the label's foreground color; the Color value is
		/// copied on each call.
		/// </summary>
		private sealed class LabelForeColorSetter
		{
			public Label lbl;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetForeColor(Color x)
			{
				SetControlForeColor(lbl, x);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetControlForeColor(object a, Color b)
			{
				checked
				{
					((Control)a).ForeColor = b;
				}
			}
		}

		/// <summary>
		/// Holds any Control, not only labels, so that a bool delegate can show or hide it.
		/// </summary>
		private sealed class ControlVisibleSetter
		{
			public Control lbl;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetVisible(bool x)
			{
				SetControlVisible(lbl, x);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetControlVisible(object a, bool b)
			{
				checked
				{
					((Control)a).Visible = b;
				}
			}
		}
	}
}
