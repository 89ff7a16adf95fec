/*
 * Static one-statement forwarders for the login form, each marked NoInlining so it stays a
 * separate method. Most take their targets as object, cast them to a WinForms type, a Json.NET
 * token, a BackgroundWorker, a ResourceManager, an HttpHandler or one of the project's dialogs and
 * user controls, and then do one thing: read a property, set a property, call a method or
 * subscribe an event handler. The rest return a DataHub.DataProvider member, a
 * Properties.Resources member or a fixed color, typed as object where the source is a reference.
 * None of them keep state between calls. Passing an object of the wrong type throws
 * InvalidCastException at the cast.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Common.Base;
using SolteTro.LR.Api;
using CSkin;
using SolteTro.LR.CommonHandler;
using SolteTro.LR.UserControls;
using SolteTro.LR.ServiceReference;
using Common.Value;
using System.Drawing.Text;
using System.Web;
using System.Security.Cryptography;
using SolteTro.LR.Model.Api;
using SolteTro.LR.Validate;
using System.Threading;
using Zoos_Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SolteTro.LR.Cache;
using SolteTro.LR.Model;
using SolteTro.LR.Facade;
using SolteTro.LR.Ddos;
using SolteTro.LR.Helper;
using MSWinAPI.MWinAPI;

namespace SolteTro.LR.Dialog
{
	public partial class LoginFrm_Ext : Form
	{
		/// <summary>
		/// Show makes the control visible. Any Control subclass is accepted, including a Form,
		/// because the cast is to the Control base type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowControl(object a) => ((System.Windows.Forms.Control)a).Show();

		/// <summary>
		/// The token comes back boxed as object, so the caller casts it back. The same instance is
		/// not checked or stored here, so every call reads the form's current value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWeChatLoginToken(object a) => ((SolteTro.LR.Dialog.WeChatLoginAuthFrm)a).Logintoken;

		/// <summary>
		/// Works like GetWeChatLoginToken but reads NickName, and needs a WeChatLoginAuthFrm in the
		/// same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetWeChatNickName(object a) => ((SolteTro.LR.Dialog.WeChatLoginAuthFrm)a).NickName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionUserValue()
		{
			// Hands back whatever this DataProvider member yields, typed as object. Nothing here
			// checks, converts or caches it, so each call goes back to the provider.
			return DataHub.DataProvider.hUEwGpa1Uy5();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionToken()
		{
			// A direct pass-through to another DataProvider member, with no caching or null check.
			// The result is only as current as the provider's value at the moment of the call.
			return DataHub.DataProvider.Sy7wrMWQDG0();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetIdentifyCodeTipInstance()
		{
			// Reads the static Instance property at call time and does not hold it, so callers
			// that need the same tip form twice should keep the returned reference.
			return IdentifyCodeTipFrm.Instance;
		}

		/// <summary>
		/// The argument must be the tip form itself, for example the object returned by
		/// GetIdentifyCodeTipInstance, or the cast fails.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FadeOutIdentifyCodeTip(object a) => ((SolteTro.LR.Dialog.IdentifyCodeTipFrm)a).Fadeout();

		/// <summary>
		/// Once set, pressing Enter on the form clicks the given button. b must implement
		/// IButtonControl. A null b casts without error and clears the accept button.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormAcceptButton(object a, object b) => ((System.Windows.Forms.Form)a).AcceptButton = (System.Windows.Forms.IButtonControl)b;

		/// <summary>
		/// Point is a struct, so the caller gets a copy, and changing it does not move the form.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Point GetFormLocation(object a) => ((System.Windows.Forms.Form)a).Location;

		/// <summary>
		/// Width is in pixels and includes the control's borders.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object a) => ((System.Windows.Forms.Control)a).Width;

		/// <summary>
		/// The point is passed through unchanged. Where the tip appears is decided by Fadein, not
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FadeInIdentifyCodeTip(object a, System.Drawing.Point p) => ((SolteTro.LR.Dialog.IdentifyCodeTipFrm)a).Fadein(p);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemA()
		{
			// Returns this resource member as object. Callers cast it to the type they expect, for
			// example Image before handing it to SetButtonImage.
			return SolteTro.LR.Properties.Resources.a82Lgk197f();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueB()
		{
			return DataHub.DataProvider.vBQw4YoWkiO();
		}

		/// <summary>
		/// c is cast to string, so a null caption passes through to SetToolTip rather than failing
		/// the cast. b must be a Control and a must be a ToolTip.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlToolTip(object a, object b, object c) => ((System.Windows.Forms.ToolTip)a).SetToolTip((System.Windows.Forms.Control)b, (string)c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemB()
		{
			return SolteTro.LR.Properties.Resources.hFvLig77pg();
		}

		/// <summary>
		/// The window argument only has to implement IWin32Window, which every Control does, so a
		/// control can be passed as b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void HideToolTipFor(object a, object b) => ((System.Windows.Forms.ToolTip)a).Hide((System.Windows.Forms.IWin32Window)b);

		/// <summary>
		/// Setting Minimized, Maximized or Normal takes effect straight away on a visible form.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetFormWindowState(object a, System.Windows.Forms.FormWindowState b) => ((System.Windows.Forms.Form)a).WindowState = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemC()
		{
			return SolteTro.LR.Properties.Resources.zMULnxfoL0();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueC()
		{
			return DataHub.DataProvider.dFfw4oM2fGO();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemD()
		{
			return SolteTro.LR.Properties.Resources.uQKLMdqv46();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemE()
		{
			return SolteTro.LR.Properties.Resources.vK7L2nnFSm();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueD()
		{
			return DataHub.DataProvider.vW3w4OEYqdt();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemF()
		{
			return SolteTro.LR.Properties.Resources.DhjLAx8pqJ();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemG()
		{
			return SolteTro.LR.Properties.Resources.FquLrR6KcC();
		}

		/// <summary>
		/// b must be an Image or null. A null b removes the picture from the button.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonImage(object a, object b) => ((System.Windows.Forms.ButtonBase)a).Image = (System.Drawing.Image)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemH()
		{
			return SolteTro.LR.Properties.Resources.ir7La1LrFT();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueE()
		{
			return DataHub.DataProvider.S0ZwrGGl89R();
		}

		/// <summary>
		/// Color is a struct, so each call returns its own copy of the value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetRedColor()
		{
			return System.Drawing.Color.Red;
		}

		/// <summary>
		/// Usually paired with GetRedColor or GetGreenColor to colour a control's text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlForeColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.Control)a).ForeColor = b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueF()
		{
			return DataHub.DataProvider.BvlwGn1Ib8x();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueG()
		{
			return DataHub.DataProvider.E0CwGznSYQu();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueH()
		{
			return DataHub.DataProvider.Mw2w4QY2gxM();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetGreenColor()
		{
			return System.Drawing.Color.Green;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueI()
		{
			return DataHub.DataProvider.NyCwGYShfYX();
		}

		/// <summary>
		/// Control.Invoke runs the delegate on the thread that owns the control's handle and blocks
		/// until it returns, then passes back the delegate's own return value. c is the argument
		/// array for the delegate and must match its parameter list. If the delegate throws, the
		/// exception surfaces in the calling thread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeControlDelegate(object a, object b, object c) => ((System.Windows.Forms.Control)a).Invoke((System.Delegate)b, (object[])c);

		/// <summary>
		/// InvokeRequired is true when the caller runs on a different thread from the one that
		/// created the handle. In that case control members should be reached through
		/// InvokeControlDelegate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsControlInvokeRequired(object a) => ((System.Windows.Forms.Control)a).InvokeRequired;

		/// <summary>
		/// Disposing is true only while Dispose is running, not after it has finished.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsControlDisposing(object a) => ((System.Windows.Forms.Control)a).Disposing;

		/// <summary>
		/// Reads the same Disposing property as IsControlDisposing and follows the same rules.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsControlBeingDisposed(object a) => ((System.Windows.Forms.Control)a).Disposing;

		/// <summary>
		/// Whatever GetUrl produces comes back as object, so the caller casts it. b is cast to
		/// string, so a null b passes the cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetHttpUrl(object a, object b) => ((Zoos_Http.HttpHandler)a).GetUrl((string)b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object DeserializeJsonText(object a)
		{
			// With no target type, Json.NET builds a LINQ-to-JSON tree: a JSON object such as
			// {"ok":true} becomes a JObject that GetJsonProperty can read, an array becomes a
			// JArray, and a bare value becomes a JValue. Malformed text throws a
			// JsonReaderException.
			return Newtonsoft.Json.JsonConvert.DeserializeObject((string)a);
		}

		/// <summary>
		/// The JObject string indexer returns null when the key is absent. Callers must handle a
		/// null result before reading it, for example with "ok" against {"code":0}.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetJsonProperty(object a, object b) => ((Newtonsoft.Json.Linq.JObject)a)[(string)b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckBoolValue(object a)
		{
			// The argument goes to Check_Bool as it is, and its result is returned unchanged.
			return SolteTro.LR.CommonHandler.CheckData.Check_Bool(a);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueJ()
		{
			// Another DataProvider pass-through. The result is returned exactly as the provider
			// gives it.
			return DataHub.DataProvider.ndXw4EAO1T5();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueK()
		{
			return DataHub.DataProvider.C1Fw4pmKuCT();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueL()
		{
			return DataHub.DataProvider.WVBw4JWXo83();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueM()
		{
			return DataHub.DataProvider.aEmw4KyYOuY();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueN()
		{
			return DataHub.DataProvider.atcw4q5mDf8();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueO()
		{
			return DataHub.DataProvider.XpIw4c3jt18();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CheckStringValue(object a)
		{
			// The argument goes to Check_String as it is, and its result is returned boxed as
			// object.
			return SolteTro.LR.CommonHandler.CheckData.Check_String(a);
		}

		/// <summary>
		/// Sets the handler's HandleCookies flag. Calls made through GetHttpUrl on the same handler
		/// afterwards run with that setting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHttpCookieHandling(object a, bool value) => ((Zoos_Http.HttpHandler)a).HandleCookies = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueP()
		{
			// Returns this DataProvider member untouched, typed as object.
			return DataHub.DataProvider.uxYw4ySYvrR();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueQ()
		{
			return DataHub.DataProvider.fbjw4WZn36w();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueR()
		{
			return DataHub.DataProvider.rENw4udmc41();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueS()
		{
			return DataHub.DataProvider.LrFw4rT6xOR();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueT()
		{
			return DataHub.DataProvider.YO6w4Gtd8fG();
		}

		/// <summary>
		/// Count is the number of direct children. A JArray [1,2,3] gives 3, and a JObject
		/// {"a":1,"b":2} gives 2, one for each property rather than for nested values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetJsonContainerCount(object a) => ((Newtonsoft.Json.Linq.JContainer)a).Count;

		/// <summary>
		/// First is the first direct child, or null when there are none. On a JObject it is a
		/// JProperty, not the property's value, so reading the value takes one more step.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetJsonTokenFirst(object a) => ((Newtonsoft.Json.Linq.JToken)a).First;

		/// <summary>
		/// The object key is handed to the token's own indexer. A JObject expects a string name,
		/// and a JArray expects an int, so [10,20] with a boxed 1 gives 20. A key of the wrong kind
		/// throws, and so does indexing a JValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetJsonTokenByKey(object a, object b) => ((Newtonsoft.Json.Linq.JToken)a)[b];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueU()
		{
			// A plain pass-through to another DataProvider member, returned as object.
			return DataHub.DataProvider.iiHwGx4joPy();
		}

		/// <summary>
		/// Reads the site ID from the site-choosing dialog, typed as object. The value is whatever
		/// that dialog holds when the call is made.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSelectedSiteId(object a) => ((SolteTro.LR.Dialog.SiteListChooseFrm)a).SeletedSiteID;

		/// <summary>
		/// The property name is used exactly as the dialog class declares it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSelectedLoginName(object a) => ((SolteTro.LR.Dialog.SiteListChooseFrm)a).SelectedLonginName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetDarkGrayColor()
		{
			// Returned by value like the other colors here, ready for SetControlForeColor.
			return System.Drawing.Color.DarkGray;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueV()
		{
			return DataHub.DataProvider.MNGwGJD8BoZ();
		}

		/// <summary>
		/// The control must be a QRCodeToLogin. Any effect beyond the call itself belongs to
		/// RenovateQRCode.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RenewQRCode(object a) => ((SolteTro.LR.UserControls.QRCodeToLogin)a).RenovateQRCode();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemI()
		{
			// Returns this resource member as object, cast by the caller.
			return SolteTro.LR.Properties.Resources.XTPLKOaM3W();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemJ()
		{
			return SolteTro.LR.Properties.Resources.sO4LJLiPLj();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueW()
		{
			return DataHub.DataProvider.w6Xw4gEjUPh();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueX()
		{
			return DataHub.DataProvider.wi5w4DSPkLq();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueY()
		{
			return DataHub.DataProvider.yOCwrEq0N1d();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueZ()
		{
			return DataHub.DataProvider.LfYwrKCRDHM();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueAA()
		{
			return DataHub.DataProvider.eUrwrqrIDci();
		}

		/// <summary>
		/// Calls through the interface, so it works on any IDisposable. A later use of the released
		/// object may throw ObjectDisposedException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReleaseDisposable(object a) => ((System.IDisposable)a).Dispose();

		/// <summary>
		/// This can reach the protected Dispose(bool) because it lives in the same class. Under the
		/// standard dispose pattern, true also releases managed components, while false releases
		/// only unmanaged ones.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeFormResources(object a, bool b) => ((SolteTro.LR.Dialog.LoginFrm_Ext)a).Dispose(b);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) {
			// Turns an int into a RuntimeTypeHandle through MetadataResolver. The handle is only a
			// key, so GetTypeFromHandleValue is needed to get a usable Type from it.
			return global::MetadataHandles.MetadataResolver.GetTypeHandle(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Type GetTypeFromHandleValue(System.RuntimeTypeHandle a) {
			// Type.GetTypeFromHandle maps a handle to its Type. A default handle yields null
			// rather than an exception.
			return global::System.Type.GetTypeFromHandle(a);
		}

		/// <summary>
		/// SuspendLayout holds off layout until a matching ResumeLayout. The calls nest by count,
		/// so each suspend needs its own resume before layout runs again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object a) => ((System.Windows.Forms.Control)a).SuspendLayout();

		/// <summary>
		/// BeginInit must be balanced by EndInit on the same component. Properties set in between
		/// are applied together when initialization ends.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BeginComponentInit(object a) => ((System.ComponentModel.ISupportInitialize)a).BeginInit();

		/// <summary>
		/// Does the same work as SuspendControlLayout and follows the same nesting rule.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayoutPass(object a) => ((System.Windows.Forms.Control)a).SuspendLayout();

		/// <summary>
		/// Each call adds another subscription, so adding the same handler twice makes it run twice
		/// on every tick. A WinForms timer raises Tick on the UI thread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddTimerTickHandler(object a, object b) => ((System.Windows.Forms.Timer)a).Tick += (System.EventHandler)b;

		/// <summary>
		/// CancelAsync throws InvalidOperationException unless this flag is true, so it must be set
		/// before cancellation is requested.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(object a, bool b) => ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;

		/// <summary>
		/// DoWork runs on a thread-pool thread, so any control access inside the handler has to go
		/// through IsControlInvokeRequired and InvokeControlDelegate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddWorkerDoWorkHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;

		/// <summary>
		/// RunWorkerCompleted fires after DoWork ends normally, throws or is cancelled. When the
		/// worker was started from the UI thread, the handler runs on that thread.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddWorkerCompletedHandler(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;

		/// <summary>
		/// b is cast to string, so null passes through and clears the description.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlAccessibleDescription(object a, object b) => ((System.Windows.Forms.Control)a).AccessibleDescription = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlAccessibleName(object a, object b) => ((System.Windows.Forms.Control)a).AccessibleName = (string)b;

		/// <summary>
		/// ApplyResources reads entries keyed by the object name plus a property name and assigns
		/// them. With c set to "btnLogin", for example, an entry "btnLogin.Text" would become the
		/// Text of b.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ApplyComponentResources(object a, object b, object c) => ((System.ComponentModel.ComponentResourceManager)a).ApplyResources(b, (string)c);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetControlLightLightColor()
		{
			// This is a system color, so it follows the user's Windows theme instead of a fixed
			// RGB value.
			return System.Drawing.SystemColors.ControlLightLight;
		}

		/// <summary>
		/// Name is the key that ApplyComponentResources and control lookups use. Changing it alters
		/// which resource entries match the control.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlIdentifier(object a, object b) => ((System.Windows.Forms.Control)a).Name = (string)b;

		/// <summary>
		/// ResourceManager.GetString returns null for a missing key, and throws if the named entry
		/// is not a string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceString(object a, object b) => ((System.Resources.ResourceManager)a).GetString((string)b);

		/// <summary>
		/// When TabStop is false, the Tab key skips the control, though it can still receive focus
		/// by click.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlTabStop(object a, bool b) => ((System.Windows.Forms.Control)a).TabStop = b;

		/// <summary>
		/// When UseVisualStyleBackColor is true, the visual-style background is drawn instead of
		/// the control's BackColor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonVisualStyleBackColor(object a, bool b) => ((System.Windows.Forms.ButtonBase)a).UseVisualStyleBackColor = b;

		/// <summary>
		/// The handler is raised on the UI thread when a link area in the label is clicked.
		/// Subscribing twice runs it twice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddLinkClickedHandler(object a, object b) => ((System.Windows.Forms.LinkLabel)a).LinkClicked += (System.Windows.Forms.LinkLabelLinkClickedEventHandler)b;

		/// <summary>
		/// The control must be an ImageCombox. This setter and the ones after it pass their value
		/// straight into its properties.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxSize(object a, System.Drawing.Size value) => ((SolteTro.LR.UserControls.ImageCombox)a).CurrentSize = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Color GetDodgerBlueColor()
		{
			// Typically fed to SetImageComboxEnterColor or SetImageTextBoxEnterColor.
			return System.Drawing.Color.DodgerBlue;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxEnterColor(object a, System.Drawing.Color value) => ((SolteTro.LR.UserControls.ImageCombox)a).EnterColor = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxLeaveColor(object a, System.Drawing.Color value) => ((SolteTro.LR.UserControls.ImageCombox)a).LeaveColor = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxPictureBoxClickToHide(object a, bool value) => ((SolteTro.LR.UserControls.ImageCombox)a).PictureBoxClickToHide = value;

		/// <summary>
		/// The width is an int in pixels, passed through without any range check here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxPictureBoxWidth(object a, int value) => ((SolteTro.LR.UserControls.ImageCombox)a).PictureBoxWidth = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSessionValueAB()
		{
			return DataHub.DataProvider.mqrw4MjVUHG();
		}

		/// <summary>
		/// b is cast to string, so a null placeholder passes the cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxPlaceHolderText(object a, object b) => ((SolteTro.LR.UserControls.ImageCombox)a).PlaceHolderText = (string)b;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetResourceItemK()
		{
			return SolteTro.LR.Properties.Resources.BymjxWSGf4();
		}

		/// <summary>
		/// b must be an Image or null, or the cast to Image fails.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageComboxTitleImage(object a, object b) => ((SolteTro.LR.UserControls.ImageCombox)a).TitleImage = (System.Drawing.Image)b;

		/// <summary>
		/// From here on the target must be an ImageTextBox. Passing an ImageCombox fails the cast
		/// even where the property names match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxSize(object a, System.Drawing.Size value) => ((SolteTro.LR.UserControls.ImageTextBox)a).CurrentSize = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxDefaultExtend(object a, bool value) => ((SolteTro.LR.UserControls.ImageTextBox)a).DefaultExtend = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxEnterColor(object a, System.Drawing.Color value) => ((SolteTro.LR.UserControls.ImageTextBox)a).EnterColor = value;

		/// <summary>
		/// Only sets the IsPassword flag. How the text is masked is handled by ImageTextBox.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxIsPassword(object a, bool value) => ((SolteTro.LR.UserControls.ImageTextBox)a).IsPassword = value;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxLeaveColor(object a, System.Drawing.Color value) => ((SolteTro.LR.UserControls.ImageTextBox)a).LeaveColor = value;

		/// <summary>
		/// The last setter for ImageTextBox, taking a bool that is stored without change.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetImageTextBoxPictureBoxClickToHide(object a, bool value) => ((SolteTro.LR.UserControls.ImageTextBox)a).PictureBoxClickToHide = value;
	}
}
