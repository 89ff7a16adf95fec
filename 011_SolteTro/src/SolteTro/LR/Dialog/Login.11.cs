/*
 * Static pass-through helpers for the Login form. Each method takes its arguments as object or as
 * a plain value, casts them to one concrete type, makes a single library or application call, and
 * returns that result unchanged. The calls cover message boxes, control visibility and size, the
 * WeChat verify and SMS forms, combo-box key input, context menus, directory removal and settings
 * persistence. No fields or shared state exist, so call order never matters. A wrong argument type
 * throws InvalidCastException at the cast. A null reference argument throws NullReferenceException
 * once a member is used on it. The DEBUG define keeps the Debug.WriteLine call in WriteDebugLine
 * compiled in, because Debug methods are conditional on that symbol.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
	public partial class Login : System.Windows.Forms.Form
	{

		/// <summary>
		/// Returns local wall-clock time rather than UTC, so values move with time-zone and
		/// daylight-saving changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		/// <summary>
		/// A null argument passes the string cast and reaches PublicData.SaveSiteidUserSets as
		/// null; any non-string object throws before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSiteIdUserSets(object a)
		{
			PublicData.SaveSiteidUserSets((string)a);
		}

		/// <summary>
		/// The value from VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE comes back typed as object, so
		/// the caller must cast it to its real type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsValue1()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.JHeSrguNlme();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsValue2()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.gE2SvDbvY24();
		}

		/// <summary>
		/// Argument a becomes the message box owner through the IWin32Window cast, so a Form can be
		/// passed directly; the button the user clicks comes back as the DialogResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f)
		{
			return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, f);
		}

		/// <summary>
		/// Returns the bool from PasswordStrength.PasswordCheck unchanged, with no handling of its
		/// own for null or empty text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckPasswordStrength(object a)
		{
			return PasswordStrength.PasswordCheck((string)a);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object a) => ((Control)a).Hide();

        /// <summary>
        /// On a form shown with ShowDialog, setting DialogResult to any value other than None
        /// closes the form and makes ShowDialog return that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(object a, DialogResult b) => ((Form)a).DialogResult = b;

        /// <summary>
        /// Each GetResourceValue method calls a parameterless static on
        /// WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR and keeps no cache, so every call runs the
        /// target again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue01()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Jo7SQPadG38();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue02()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.OwLSQ1vAFwP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue03()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.coTSIoDP3KW();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue04()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.TsvStZHeCpw();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue05()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.cngStPlwdA7();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue06()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.S53SIWKQ7jD();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsValue3()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.FnWSrYsMtLV();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue07()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.kWeSI16j0Nf();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue08()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.MMJSIw18Ckk();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue09()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.j1HSIRTNbY1();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue10()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.t6OSVdcqkPN();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue11()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.wGNSIi4cp6T();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue12()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.K0DStKZW19J();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue13()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.Cr6StV2G8ZC();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue14()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.t0jSt1YKnTr();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue15()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.eVNStFfmmfx();
		}

        /// <summary>
        /// WeChatVerifyFrm and WeChatSMSFrm get separate SiteID and OName setters because each cast
        /// accepts only its own form type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerifySiteId(object a, object b) => ((WeChatVerifyFrm)a).SiteID = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerifyOName(object a, object b) => ((WeChatVerifyFrm)a).OName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue16()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.q8tStCsO7hH();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmsSiteId(object a, object b) => ((WeChatSMSFrm)a).SiteID = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmsOName(object a, object b) => ((WeChatSMSFrm)a).OName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object a) => ((Control)a).Show();

        /// <summary>
        /// OAuthToken and NickName are returned as object; the caller casts them back after the SMS
        /// or verify form has filled them in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSmsOAuthToken(object a) => ((WeChatSMSFrm)a).OAuthToken;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSmsNickName(object a) => ((WeChatSMSFrm)a).NickName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVerifyOAuthToken(object a) => ((WeChatVerifyFrm)a).OAuthToken;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVerifyNickName(object a) => ((WeChatVerifyFrm)a).NickName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue17()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.vDJSVKo84FL();
		}

		/// <summary>
		/// The comparison argument controls case and culture. For example, "abc" against "AB" gives
		/// true with OrdinalIgnoreCase and false with Ordinal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWithText(object a, object b, StringComparison c)
		{
			return ((string)a).StartsWith((string)b, c);
		}

		/// <summary>
		/// Passes all four arguments unchanged and in order to
		/// hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.FkjEj5TnqtM.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallHelper(object a, object b, object c, object d)
		{
			hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.FkjEj5TnqtM(a, b, c, d);
		}

		/// <summary>
		/// Produces output only while DEBUG is defined, which the define at the top of this file
		/// ensures; a null argument writes an empty line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebugLine(object a)
		{
			Debug.WriteLine((string)a);
		}

        /// <summary>
        /// SetControlHeight and ResizeControlHeight do the same thing: both assign Height directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlHeight(object a, int b) => ((Control)a).Height = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetControlLocation(object a) => ((Control)a).Location;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object a) => ((Control)a).Height;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResizeControlHeight(object a, int b) => ((Control)a).Height = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a) => ((Control)a).Tag;

        /// <summary>
        /// Math.Abs(-5) gives 5, but Math.Abs(int.MinValue) throws OverflowException because its
        /// positive value does not fit in an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int a)
		{
			return Math.Abs(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPropertiesResource()
		{
			return SolteTro.LR.Properties.Resources.E9Q1U1O51O();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue18()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.CVkSty5egut();
		}

        /// <summary>
        /// OwnedForms is a Form array of the forms this form owns, returned as object; it is empty
        /// when the form owns none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwnedForms(object a) => ((Form)a).OwnedForms;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a) => ((Control)a).Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object a) => ((Control)a).BringToFront();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object a) => ((Form)a).Activate();

        /// <summary>
        /// TopMost keeps the form above non-topmost windows until it is set back to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopMost(object a, bool b) => ((Form)a).TopMost = b;

        /// <summary>
        /// An index outside the tab range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedTabIndex(object a, int b) => ((TabControl)a).SelectedIndex = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFormWithOwner(object a, object b) => ((Form)a).Show((IWin32Window)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetKeyChar(object a) => ((KeyPressEventArgs)a).KeyChar;

        /// <summary>
        /// Used together with ToUpperChar to uppercase typed letters. For example, 'a' passes
        /// IsLower and ToUpper turns it into 'A', using the current culture's casing rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLowerChar(char a)
		{
			return char.IsLower(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char ToUpperChar(char a)
		{
			return char.ToUpper(a);
		}

        /// <summary>
        /// SelectedText replaces the highlighted text in the combo box's edit area with b, or
        /// inserts b at the caret when nothing is highlighted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboSelectedText(object a, object b) => ((ComboBox)a).SelectedText = (string)b;

        /// <summary>
        /// Setting Handled to true stops the control from inserting the original key character,
        /// which lets a replacement inserted through SelectedText stand alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyHandled(object a, bool b) => ((KeyPressEventArgs)a).Handled = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboSelectedItem(object a) => ((ComboBox)a).SelectedItem;

        /// <summary>
        /// For example, "data" and "cache.db" become "data\cache.db" on Windows; if b is a rooted
        /// path, Path.Combine returns b and drops a.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object a, object b)
		{
			return Path.Combine((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue19()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.WShSIzXjXjH();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue20()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.oY8St62CLtm();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue21()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.OQGStS3BERB();
		}

        /// <summary>
        /// With b true, the directory and everything inside it are removed; with b false, a
        /// non-empty directory throws IOException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteDirectory(object a, bool b) => ((DirectoryInfo)a).Delete(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue22()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.fGeSt80qtft();
		}

        /// <summary>
        /// Contains matches items with Equals; Remove deletes the first match and does nothing when
        /// no item matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ComboItemsContain(object a, object b) => ((ComboBox.ObjectCollection)a).Contains(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveComboItem(object a, object b) => ((ComboBox.ObjectCollection)a).Remove(b);

        /// <summary>
        /// Save writes the current values of the settings object to its backing store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettings(object a) => ((SettingsBase)a).Save();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue23()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.giPStNl8bS9();
		}

        /// <summary>
        /// Menu construction runs as ClearMenuItems followed by AddMenuItem calls; each Add creates
        /// an item with the given text, image and click handler and returns it as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearMenuItems(object a) => ((ToolStripItemCollection)a).Clear();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue24()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.SjtStX0Odcu();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddMenuItem(object a, object b, object c, object d) => ((ToolStripItemCollection)a).Add((string)b, (Image)c, (EventHandler)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue25()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.nHySthJN1IF();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceValue26()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.yobStIopoL0();
		}

        /// <summary>
        /// A menu index outside the collection's range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuItem(object a, int b) => ((ToolStripItemCollection)a)[b];

        /// <summary>
        /// A Size set while AutoSize is true can be replaced by the computed size at layout, so
        /// SetMenuItemAutoSize(false) is what lets a fixed size stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuItemAutoSize(object a, bool b) => ((ToolStripItem)a).AutoSize = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMenuItemImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;

        /// <summary>
        /// Control.MousePosition is in screen coordinates. ConvertToClientPoint turns it into
        /// coordinates relative to a control, and ShowDropDown uses that point to open the menu at
        /// the cursor over that control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMousePosition()
		{
			return Control.MousePosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point ConvertToClientPoint(object a, Point b)
		{
			return ((Control)a).PointToClient(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDown(object a, object b, Point c)
		{
			((ToolStripDropDown)a).Show((Control)b, c);
		}

        /// <summary>
        /// Item text is returned as object; a click handler can read it to tell which menu entry
        /// was chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuItemText(object a) => ((ToolStripItem)a).Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceValue27()
		{
			return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.IC2St2H6GNS();
		}
	}
}
