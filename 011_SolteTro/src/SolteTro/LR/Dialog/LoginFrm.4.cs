/*
 * Static pass-through helpers for the login dialog. Each method is marked NoInlining, so the JIT
 * keeps it as its own call. Most take their arguments as object, cast them to the expected
 * WinForms, settings, file or string type, and forward to a single member or call. A wrong type
 * therefore throws InvalidCastException at the cast, and a null usually fails with
 * NullReferenceException on the member access. A large group simply returns the result of
 * parameterless DataHub.DataProvider or ApiFacade.SessionProvider methods, typed as object. Some
 * helpers are built to chain, such as assigning Settings properties and then calling
 * PersistSettings, or turning the mouse position into client coordinates before opening a
 * drop-down there.
 */
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm : Form
    {
		/// <summary>
		/// StartsWith without a StringComparison compares using the current culture, so a match can
		/// differ between cultures. An empty b always returns true, and a null b throws
		/// ArgumentNullException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsPrefixMatch(object a, object b) => ((string)a).StartsWith((string)b);
		/// <summary>
		/// Blocks until the form closes and returns its DialogResult, with b as the owner window.
		/// ShowDialog throws InvalidOperationException if the form is already visible.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult RunDialog(object a, object b) => ((Form)a).ShowDialog((IWin32Window)b);
		/// <summary>
		/// PerformClick raises Click only when the button can be selected, so a disabled or hidden
		/// button does nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClickButton(object a) => ((Button)a).PerformClick();
		/// <summary>
		/// Hands a CannDS and a path string to PublicData.WriteCann. LoadCannData below passes only
		/// a path to ReadCann and returns the result as object, so callers cast it back themselves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SaveCannData(object a, object b) { PublicData.WriteCann((CannDS)a, (string)b); }

		/// <summary>
		/// The time is applied as the file's UTC last-write time. A path that does not exist makes
		/// the call throw.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFileWriteTime(object a, DateTime b) { File.SetLastWriteTimeUtc((string)a, b); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LoadCannData(object a) { return PublicData.ReadCann((string)a); }

		/// <summary>
		/// This setter and the four after it only assign a property on the Settings instance.
		/// PersistSettings further down is the helper that calls SettingsBase.Save.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSavePassword(object a, bool value) => ((SolteTro.LR.Properties.Settings)a).save_pwd = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAutoLogin(object a, bool value) => ((SolteTro.LR.Properties.Settings)a).auto_login = value;

		/// <summary>
		/// Assigns the string b to pwd exactly as it is given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetStoredPassword(object a, object b) => ((SolteTro.LR.Properties.Settings)a).pwd = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetLoginCode(object a, object b) => ((SolteTro.LR.Properties.Settings)a).login_code = (string)b;

		/// <summary>
		/// Settings here resolves to the same SolteTro.LR.Properties.Settings type the setters
		/// above spell out in full.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetLoginState(object a, object b) => ((Settings)a).loginstate = (string)b;

		/// <summary>
		/// Returns local time, so the DateTime has Kind Local rather than Utc.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime() { return DateTime.Now; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SaveSiteUserSets(object a) { PublicData.SaveSiteidUserSets((string)a); }
		/// <summary>
		/// Returns SessionProvider.XvxFQjAQRqr() unchanged. The next helper does the same with
		/// IlcFQT54YZ7().
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRuntimeHostState() { return ApiFacade.SessionProvider.XvxFQjAQRqr(); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRuntimeHostInfo() { return ApiFacade.SessionProvider.IlcFQT54YZ7(); }
		/// <summary>
		/// a is the owner, b the text and c the caption. The return value is the button the user
		/// pressed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageDialog(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g) { return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, g); }
		/// <summary>
		/// Returns the boolean from PasswordStrength.PasswordCheck for the given string, which is
		/// passed on unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckPasswordStrength(object a) { return PasswordStrength.PasswordCheck((string)a); }

		/// <summary>
		/// Hide sets Visible to false. DisplayControl further down is its counterpart and sets
		/// Visible to true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ConcealControl(object a) => ((Control)a).Hide();

		/// <summary>
		/// On a form shown with ShowDialog, assigning any value other than None closes it, and that
		/// value becomes ShowDialog's return.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDialogResult(object a, DialogResult b) => ((Form)a).DialogResult = b;
		/// <summary>
		/// This getter and the similar ones below each return one DataHub.DataProvider method's
		/// result as object. No caching or null check happens here, whatever the Cache suffix in
		/// the name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountNameCache() { return DataHub.DataProvider.WN1w4al4OIP(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountPasswordCache() { return DataHub.DataProvider.kmWw4X4PTqR(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountTokenCache() { return DataHub.DataProvider.mjqwrmuSKSn(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountStateCache() { return DataHub.DataProvider.jrdwNuaB2JN(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountIdCache() { return DataHub.DataProvider.oTkwNawmgZP(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAccountCodeCache() { return DataHub.DataProvider.odcwrDils2d(); }

		/// <summary>
		/// Unlike its neighbours, this value comes from ApiFacade.SessionProvider rather than
		/// DataHub.DataProvider.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionCookieCache() { return ApiFacade.SessionProvider.dmmFFaFWelv(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeviceIdCache() { return DataHub.DataProvider.qiiwrr7V5dx(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDeviceNameCache() { return DataHub.DataProvider.YTywrYvMGuj(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetClientVersionCache() { return DataHub.DataProvider.p3DwroOOg1m(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetServerAddressCache() { return DataHub.DataProvider.MtAwGEDBGp5(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetServerPortCache() { return DataHub.DataProvider.J9RwrOWoedW(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProxyAddressCache() { return DataHub.DataProvider.z1BwNpNksM3(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProxyPortCache() { return DataHub.DataProvider.nx0wNAV9smv(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLanguageCache() { return DataHub.DataProvider.PfuwNX5WtFZ(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetThemeCache() { return DataHub.DataProvider.bQswNgNpOCl(); }

		/// <summary>
		/// The WeChatVerifyFrm and WeChatSMSFrm helpers mirror each other. SiteID and OName are
		/// written in as strings, and OAuthToken and NickName are read out, typed only as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVerifySiteId(object a, object b) => ((WeChatVerifyFrm)a).SiteID = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetVerifyOName(object a, object b) => ((WeChatVerifyFrm)a).OName = (string)b;

		/// <summary>
		/// Returns DataProvider.yQmwNnqj5HY() as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWeChatSiteKey() { return DataHub.DataProvider.yQmwNnqj5HY(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSmsSiteId(object a, object b) => ((WeChatSMSFrm)a).SiteID = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSmsOName(object a, object b) => ((WeChatSMSFrm)a).OName = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisplayControl(object a) => ((Control)a).Show();

		/// <summary>
		/// Reads OAuthToken from a WeChatSMSFrm. The Verify variant below reads the same property
		/// from a WeChatVerifyFrm.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSmsOAuthToken(object a) => ((WeChatSMSFrm)a).OAuthToken;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSmsNickName(object a) => ((WeChatSMSFrm)a).NickName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetVerifyOAuthToken(object a) => ((WeChatVerifyFrm)a).OAuthToken;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetVerifyNickName(object a) => ((WeChatVerifyFrm)a).NickName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPhoneNumberCache() { return DataHub.DataProvider.hUEwGpa1Uy5(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLastLoginCache() { return DataHub.DataProvider.Sy7wrMWQDG0(); }

		/// <summary>
		/// The comparison mode decides the match. For example, "Admin" starts with "adm" under
		/// OrdinalIgnoreCase but not under Ordinal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsPrefixMatchWithComparison(object a, object b, StringComparison c) => ((string)a).StartsWith((string)b, c);

		/// <summary>
		/// Passes all four arguments uncast to BrowserStartupHelper.SaveReportConfig, so any type
		/// checking happens in that method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RouteEvent(object a, object b, object c, object d) {
			ContextProvider.BrowserStartupHelper.SaveReportConfig(a, b, c, d);
		}

		/// <summary>
		/// Same body as ApplyControlHeight below. Height is in pixels and may be adjusted by the
		/// control's minimum and maximum size.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlHeight(object a, int b) => ((Control)a).Height = b;

		/// <summary>
		/// Point is a struct, so changing the returned value does not move the control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Point GetControlLocation(object a) => ((Control)a).Location;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetControlHeight(object a) => ((Control)a).Height;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ApplyControlHeight(object a, int b) => ((Control)a).Height = b;

		/// <summary>
		/// Tag can hold any object, including null, so callers must check before casting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlTag(object a) => ((Control)a).Tag;

		/// <summary>
		/// For example, -5 gives 5. int.MinValue throws OverflowException because +2147483648 does
		/// not fit in an int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetAbsoluteValue(int a) { return Math.Abs(a); }

		/// <summary>
		/// Returns Resources.KKZxwPMgui() as object, without a cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceImage() { return SolteTro.LR.Properties.Resources.KKZxwPMgui(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLoginConfig() { return DataHub.DataProvider.jS3wNJgb2Du(); }

		/// <summary>
		/// OwnedForms is a Form[] returned as object, and it is empty when the form owns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetOwnedFormsList(object a) => ((Form)a).OwnedForms;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlName(object a) => ((Control)a).Name;

		/// <summary>
		/// BringToFront changes only the z-order among sibling controls. ActivateForm below gives
		/// the whole form focus and brings it forward.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BringControlForward(object a) => ((Control)a).BringToFront();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object a) => ((Form)a).Activate();

		/// <summary>
		/// With true, the form stays above every window that is not top-most, even when it loses
		/// focus.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormTopMost(object a, bool b) => ((Form)a).TopMost = b;

		/// <summary>
		/// The setter throws ArgumentOutOfRangeException for values below -1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTabIndex(object a, int b) => ((TabControl)a).SelectedIndex = b;

		/// <summary>
		/// Unlike RunDialog this returns at once. The owned form stays above its owner and
		/// minimizes with it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowFormOwned(object a, object b) => ((Form)a).Show((IWin32Window)b);

		/// <summary>
		/// The key helpers can be combined to force upper case. Read KeyChar, test it with
		/// IsLowerCaseChar, convert it (for example 'a' becomes 'A'), insert the result with
		/// SetComboSelectedText, and set Handled to true so the original character is not inserted
		/// as well.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static char GetPressedKeyChar(object a) => ((KeyPressEventArgs)a).KeyChar;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsLowerCaseChar(char a) { return char.IsLower(a); }

		/// <summary>
		/// char.ToUpper uses the current culture, so the mapping of some letters depends on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static char ToUpperCaseChar(char a) { return char.ToUpper(a); }

		/// <summary>
		/// Replaces the selected text in the edit portion, or inserts at the caret when nothing is
		/// selected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetComboSelectedText(object a, object b) => ((ComboBox)a).SelectedText = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetKeyHandled(object a, bool b) => ((KeyPressEventArgs)a).Handled = b;

		/// <summary>
		/// Returns null when no item is selected.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetComboSelectedItem(object a) => ((ComboBox)a).SelectedItem;

		/// <summary>
		/// If b is rooted, Path.Combine returns b alone. For example, "C:\a" with "b.txt" gives
		/// "C:\a\b.txt", but "C:\a" with "D:\x" gives "D:\x".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CombinePaths(object a, object b) { return Path.Combine((string)a, (string)b); }

		/// <summary>
		/// This getter and the next two return DataProvider results unchanged, as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSecureCacheA() { return DataHub.DataProvider.d3nwrj00MFl(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSecureCacheB() { return DataHub.DataProvider.qcfwrz1GKXQ(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSecureCacheC() { return DataHub.DataProvider.QVJwNQmrOtk(); }

		/// <summary>
		/// With true, all files and subdirectories are removed too. With false, a directory that is
		/// not empty throws IOException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DeleteDirectoryTree(object a, bool b) => ((DirectoryInfo)a).Delete(b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTempStateCache() { return DataHub.DataProvider.L91wNyKfDiJ(); }

		/// <summary>
		/// Contains matches with Equals. RemoveComboItem below removes only the first equal item
		/// and does nothing when none is found, so checking first is not required.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ComboItemExists(object a, object b) => ((ComboBox.ObjectCollection)a).Contains(b);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveComboItem(object a, object b) => ((ComboBox.ObjectCollection)a).Remove(b);

		/// <summary>
		/// Settings assigned through the setters above are written through the settings providers
		/// only when this runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void PersistSettings(object a) => ((SettingsBase)a).Save();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetConfigCacheA() { return DataHub.DataProvider.qXswNWTiFQ3(); }

		/// <summary>
		/// Clearing and then calling AddToolStripItem for each entry rebuilds a menu. Add creates
		/// the item through the collection's owner and returns it as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearToolStripItems(object a) => ((ToolStripItemCollection)a).Clear();

		/// <summary>
		/// Returns DataProvider.hv1wNKEicAL() as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMenuCache() { return DataHub.DataProvider.hv1wNKEicAL(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddToolStripItem(object a, object b, object c, object d) => ((ToolStripItemCollection)a).Add((string)b, (Image)c, (EventHandler)d);

		/// <summary>
		/// Returns DataProvider.K6jwN7HMnnG() as object. The next getter does the same with
		/// bf7wN2dWAOD().
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCacheEntryA() { return DataHub.DataProvider.K6jwN7HMnnG(); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCacheEntryB() { return DataHub.DataProvider.bf7wN2dWAOD(); }

		/// <summary>
		/// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemAt(object a, int b) => ((ToolStripItemCollection)a)[b];

		/// <summary>
		/// While AutoSize is true the item recomputes its own size, so
		/// SetToolStripItemAutoSize(false) has to run before this for the size to last.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemAutoSize(object a, bool b) => ((ToolStripItem)a).AutoSize = b;

		/// <summary>
		/// SizeToFit scales the image to the item's image size, while None draws it at its own
		/// size.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetToolStripImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;

		/// <summary>
		/// Returns screen coordinates. The next two helpers turn them into a drop-down opened at
		/// the cursor. For example, a mouse at (500,300) over a control whose client origin is at
		/// screen (400,250) becomes (100,50), which Show treats as relative to that control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Point GetMouseScreenPosition() { return Control.MousePosition; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Point ConvertToClientPoint(object a, Point b) => ((Control)a).PointToClient(b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowDropDownAt(object a, object b, Point c) => ((ToolStripDropDown)a).Show((Control)b, c);

		/// <summary>
		/// Returns the item's Text as object, which callers cast back to string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetToolStripItemText(object a) => ((ToolStripItem)a).Text;

		/// <summary>
		/// Returns DataProvider.iKRwNv2XCKC() as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUserSessionCache() { return DataHub.DataProvider.iKRwNv2XCKC(); }
	}
}
