using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using SolteTro.LR.CustomMade;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New : CCSkinMain
    {
        /// <summary>
        /// Every helper takes object and casts inside. A wrong type throws InvalidCastException at
        /// the cast, and a null target throws NullReferenceException on member access. NoInlining
        /// stops the JIT from inlining the helper, so each call keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileMark(object a, object b, bool isAdd)
        {
            CustomMadeMethod.BiaoJiFile((string)a, (string)b, isAdd);
        }

        /// <summary>
        /// The settings setters only change the in-memory values. Nothing reaches the user config
        /// until SaveSettings calls Save, so call that after setting save_pwd, auto_login, pwd,
        /// login_code and loginstate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSavePassword(object a, bool value) => ((Properties.Settings)a).save_pwd = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoLogin(object a, bool value) => ((Properties.Settings)a).auto_login = value;

        /// <summary>
        /// A null b is stored as null, because casting null to string never throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPassword(object a, object b) => ((Properties.Settings)a).pwd = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoginCode(object a, object b) => ((Properties.Settings)a).login_code = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoginState(object a, object b) => ((Properties.Settings)a).loginstate = (string)b;

        /// <summary>
        /// This is local time, not UTC, so comparisons made across a daylight-saving change can be
        /// off by an hour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow() => DateTime.Now;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSiteId(object a)
        {
            PublicData.SaveSiteidUserSets((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSessionData() => ApiFacade.SessionProvider.XvxFQjAQRqr();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSessionState() => ApiFacade.SessionProvider.IlcFQT54YZ7();

        /// <summary>
        /// Passing the window as the owner keeps the box modal to it and centred over it. A null
        /// owner is allowed, and then the box has no owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton g)
            => MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, g);

        /// <summary>
        /// A null password is passed straight through, so handling null is up to PasswordCheck.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsPasswordStrong(object a) => PasswordStrength.PasswordCheck((string)a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideControl(object a) => ((Control)a).Hide();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDialogResult(object a, DialogResult b) => ((Form)a).DialogResult = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginList() => DataHub.DataProvider.WN1w4al4OIP();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginHistory() => DataHub.DataProvider.kmWw4X4PTqR();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserRoles() => DataHub.DataProvider.mjqwrmuSKSn();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSiteList() => DataHub.DataProvider.jrdwNuaB2JN();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOrderList() => DataHub.DataProvider.oTkwNawmgZP();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductList() => DataHub.DataProvider.odcwrDils2d();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVersionInfo() => ApiFacade.SessionProvider.dmmFFaFWelv();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRecentItems() => DataHub.DataProvider.qiiwrr7V5dx();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageList() => DataHub.DataProvider.YTywrYvMGuj();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuItems() => DataHub.DataProvider.p3DwroOOg1m();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPriceList() => DataHub.DataProvider.MtAwGEDBGp5();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegionList() => DataHub.DataProvider.J9RwrOWoedW();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTemplateList() => DataHub.DataProvider.z1BwNpNksM3();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusList() => DataHub.DataProvider.nx0wNAV9smv();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTypeList() => DataHub.DataProvider.PfuwNX5WtFZ();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryList() => DataHub.DataProvider.bQswNgNpOCl();

        /// <summary>
        /// SiteID and OName are set on the dialog before it is shown, so it has the site and
        /// operator when verification runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerifySiteId(object a, object b) => ((WeChatVerifyFrm)a).SiteID = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVerifyOName(object a, object b) => ((WeChatVerifyFrm)a).OName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWeChatConfig() => DataHub.DataProvider.yQmwNnqj5HY();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmsSiteId(object a, object b) => ((WeChatSMSFrm)a).SiteID = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSmsOName(object a, object b) => ((WeChatSMSFrm)a).OName = (string)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object a) => ((Control)a).Show();

        /// <summary>
        /// Read the token and nickname only after the dialog has closed with a result. Before that
        /// they hold whatever the dialog last set.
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
        internal static object GetOnlineUsers() => DataHub.DataProvider.hUEwGpa1Uy5();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOfflineUsers() => DataHub.DataProvider.Sy7wrMWQDG0();

        /// <summary>
        /// A null prefix throws ArgumentNullException. An empty prefix always matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object a, object b, StringComparison c) => ((string)a).StartsWith((string)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLog(object a, object b, object c, object d)
        {
            Access.BrowserStartupHelper.SaveReportConfig(a, b, c, d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultSite() => DataHub.DataProvider.jS3wNJgb2Du();

        /// <summary>
        /// OwnedForms returns an array snapshot, so forms shown after this call are not in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOwnedForms(object a) => ((Form)a).OwnedForms;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object a) => ((Control)a).Name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object a) => ((Control)a).BringToFront();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ActivateForm(object a) => ((Form)a).Activate();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopMost(object a, bool b) => ((Form)a).TopMost = b;

        /// <summary>
        /// The index must be from -1 to TabCount-1, or ArgumentOutOfRangeException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabSelectedIndex(object a, int b) => ((TabControl)a).SelectedIndex = b;

        /// <summary>
        /// An owned form stays above its owner and is minimized and closed together with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFormOwned(object a, object b) => ((Form)a).Show((IWin32Window)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlTag(object a) => ((Control)a).Tag;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetKeyChar(object a) => ((KeyPressEventArgs)a).KeyChar;

        /// <summary>
        /// Lower-case and upper-case checks use the current culture. For example, under a Turkish
        /// culture 'i' becomes 'İ', not 'I'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsLowerChar(char a) => char.IsLower(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ToUpperChar(char a) => char.ToUpper(a);

        /// <summary>
        /// Setting Handled to true drops the typed character, so the control never inserts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetKeyHandled(object a, bool b) => ((KeyPressEventArgs)a).Handled = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedItem(object a) => ((ComboBox)a).SelectedItem;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombinePath(object a, object b) => Path.Combine((string)a, (string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDataPath() => DataHub.DataProvider.d3nwrj00MFl();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTempPath() => DataHub.DataProvider.qcfwrz1GKXQ();

        /// <summary>
        /// With b false, a directory that is not empty throws IOException. With true, its whole
        /// contents are deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteDirectory(object a, bool b) => ((DirectoryInfo)a).Delete(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserData() => DataHub.DataProvider.L91wNyKfDiJ();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsItem(object a, object b) => ((ComboBox.ObjectCollection)a).Contains(b);

        /// <summary>
        /// Removing an item that is not in the list does nothing. If the removed item was selected,
        /// the selection is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItem(object a, object b) => ((ComboBox.ObjectCollection)a).Remove(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveSettings(object a) => ((SettingsBase)a).Save();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentSite() => DataHub.DataProvider.qXswNWTiFQ3();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object a) => ((ToolStrip)a).Items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearToolStripItems(object a) => ((ToolStripItemCollection)a).Clear();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMenuRoot() => DataHub.DataProvider.hv1wNKEicAL();

        /// <summary>
        /// Returns the created ToolStripItem. A null handler gives an item that does nothing when
        /// clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddToolStripItem(object a, object b, object c, object d) => ((ToolStripItemCollection)a).Add((string)b, (Image)c, (EventHandler)d);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolBarItems() => DataHub.DataProvider.K6jwN7HMnnG();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusBarItems() => DataHub.DataProvider.bf7wN2dWAOD();

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemAt(object a, int b) => ((ToolStripItemCollection)a)[b];

        /// <summary>
        /// The new Size is overridden while AutoSize is true, so turn AutoSize off before setting
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object a, Size b) => ((ToolStripItem)a).Size = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemAutoSize(object a, bool b) => ((ToolStripItem)a).AutoSize = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemImageScaling(object a, ToolStripItemImageScaling b) => ((ToolStripItem)a).ImageScaling = b;

        /// <summary>
        /// MousePosition is in screen coordinates. Convert it with ToClientPoint before using it as
        /// a point relative to a control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point GetMousePosition() => Control.MousePosition;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ToClientPoint(object a, Point b) => ((Control)a).PointToClient(b);

        /// <summary>
        /// The point c is in client coordinates of control b, not screen coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDropDown(object a, object b, Point c) => ((ToolStripDropDown)a).Show((Control)b, c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemText(object a) => ((ToolStripItem)a).Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSkinTheme() => DataHub.DataProvider.iKRwNv2XCKC();

        /// <summary>
        /// X and Y are relative to the control that raised the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseX(object a) => ((MouseEventArgs)a).X;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMouseY(object a) => ((MouseEventArgs)a).Y;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static MouseButtons GetMouseButton(object a) => ((MouseEventArgs)a).Button;

        /// <summary>
        /// For a top-level form, Location is in screen coordinates. Dragging code has to add the
        /// mouse offset taken from GetMouseX and GetMouseY.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormLocation(object a, Point b) => ((Form)a).Location = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowVisibleControl(object a) => ((Control)a).Show();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSelectionStart(object a) => ((ComboBox)a).SelectionStart;

        /// <summary>
        /// A negative start or length throws ArgumentOutOfRangeException. A start past the end of
        /// the text is clamped to the text length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionStart(object a, int b) => ((ComboBox)a).SelectionStart = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionLength(object a, int b) => ((ComboBox)a).SelectionLength = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlEnabled(object a) => ((Control)a).Enabled;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseResource(object a)
        {
            Access.BrowserStartupHelper.RunShutdownSequence(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable)a).Dispose();

        /// <summary>
        /// True releases managed resources as well as unmanaged ones. Calling Dispose on a disposed
        /// form again does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeSkinMain(object a, bool b) => ((LoginFrm_New)a).Dispose(b);

        /// <summary>
        /// Each SuspendLayout needs a matching ResumeLayout, or layout stays suspended and anchored
        /// children do not move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a) => ((Control)a).SuspendLayout();

        /// <summary>
        /// BeginInit must be paired with EndInit before the control is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitialize(object a) => ((ISupportInitialize)a).BeginInit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendParentLayout(object a) => ((Control)a).SuspendLayout();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchor(object a, AnchorStyles b) => ((Control)a).Anchor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTransparentColor() => Color.Transparent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object a, Color b) => ((Control)a).BackColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinBaseColor(object a, Color b) => ((SkinButton)a).BaseColor = b;

        /// <summary>
        /// ControlState is set together with BaseColor and DownBack so the button draws in that
        /// state with the skin images.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinControlState(object a, CCWin.SkinClass.ControlState b) => ((SkinButton)a).ControlState = b;

        /// <summary>
        /// GetObject returns null when the name is not in the resource set. DownBack then gets
        /// null, which casts without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b) => ((ResourceManager)a).GetObject((string)b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinDownImage(object a, object b) => ((SkinButton)a).DownBack = (Image)b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinDrawType(object a, CCWin.SkinControl.DrawStyle b) => ((SkinButton)a).DrawType = b;
    }
}
