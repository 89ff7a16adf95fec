/*
 * Exposes JavaScript-callable functions on a Chromium JS object and routes each call to a C#
 * handler that acts on the main WinForms window or answers the page. The constructor registers
 * seven functions, each name looked up by numeric id and paired with one handler. Handlers answer
 * in one of two ways: they set a return value on the call's event args, or they run a script in
 * the form's Chromium browser built from a looked-up prefix, a payload and a looked-up suffix. The
 * stored form is the shared state, and most handlers skip their work when it is null. Each static
 * helper wraps one cast and one member access.
 */
namespace ChromiumHostBridge
{
    internal partial class JsBridge : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// Holds the main form as a plain object. The constructor assigns it and the handlers read
        /// it; helpers cast it to Form or HtmlUIForm as each call needs.
        /// </summary>
        private object form;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal JsBridge(TalleRel.frmMain mainForm)
        {
            // Runs before everything else in the constructor, so its Warmup call happens before
            // the JS object is initialized and before any function name is looked up.
            StopBackgroundTasks();
            InitializeJsObject(this);
            // Assigned before any handler is bound, so a handler that fires finds the form already
            // set.
            form = mainForm;
            // Each of these seven lines adds a function to this JS object under a looked-up name
            // and subscribes one handler to that function's Execute event; the returned function
            // object is used only for the binding.
            BindExecuteHandler(AddJsFunction(this, LookupString(13546)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnShowDevTools));
            BindExecuteHandler(AddJsFunction(this, LookupString(13574)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnGetSystemInfo));
            BindExecuteHandler(AddJsFunction(this, LookupString(13606)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnMinimize));
            BindExecuteHandler(AddJsFunction(this, LookupString(13628)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnMaximize));
            BindExecuteHandler(AddJsFunction(this, LookupString(13650)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnClose));
            BindExecuteHandler(AddJsFunction(this, LookupString(13676)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnIsOpenSuccess));
            BindExecuteHandler(AddJsFunction(this, LookupString(13718)), new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnSendRequest));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMinimize(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            // With no form there is nothing to minimize, so the call does nothing and sets no
            // return value.
            if (form != null)
            {
                SetWindowState(form, System.Windows.Forms.FormWindowState.Minimized);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMaximize(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if (form == null)
            {
                return;
            }
            // Toggles between two states: Maximized goes to Normal, and any other state, Minimized
            // included, goes to Maximized. Example: a minimized window becomes maximized, and a
            // second call restores it to Normal.
            if (!(GetWindowState(form) == System.Windows.Forms.FormWindowState.Maximized))
            {
                SetWindowState(form, System.Windows.Forms.FormWindowState.Maximized);
            }
            else
            {
                SetWindowState(form, System.Windows.Forms.FormWindowState.Normal);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClose(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if (form != null)
            {
                // Exits the processing-tasks thread reached through PublicData.Instance, then
                // InitData, then ProcessingTasks, before the form is closed. If any link in that
                // chain is null, Exit throws a NullReferenceException, the exception leaves the
                // handler, and Close is not reached.
                ExitTasksThread(GetProcessingTasks(GetInitData(GetPublicData())));
                CloseForm(form);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnShowDevTools(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if ((form != null))
            {
                // Depends on the form being an HtmlUIForm; otherwise the cast inside the helper
                // throws InvalidCastException.
                ShowDevTools3(form);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnGetSystemInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                // Builds a JSON object with three fields, Siteid, CompanyMsxTime and Version,
                // under looked-up key names; each value goes through ToJToken and so must be a
                // string.
                Newtonsoft.Json.Linq.JObject result = new Newtonsoft.Json.Linq.JObject();
                AddJsonField(result, LookupString(238), ToJToken(TalleRel.Common.SystemPara.Siteid));
                AddJsonField(result, LookupString(408), ToJToken(TalleRel.Common.SystemPara.CompanyMsxTime));
                AddJsonField(result, LookupString(13754), ToJToken(TalleRel.Common.SystemPara.Version));
                // Returns the result by running prefix + JSON + suffix as script.
                // JObject.ToString() with no arguments produces indented JSON, unlike the compact
                // form used in OnSendRequest.
                ExecuteScript(GetChromiumBrowser(form), ConcatStrings(LookupString(13772), result.ToString(), LookupString(164)));
            }
            catch (System.Exception ex)
            {
                // On any exception, the message is wrapped between a different looked-up prefix
                // and the same suffix and run as script; OnIsOpenSuccess reports errors with this
                // same prefix.
                ExecuteScript(GetChromiumBrowser(form), ConcatStrings(LookupString(13812), GetExceptionMessage(ex), LookupString(164)));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnIsOpenSuccess(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                // Answers synchronously, with the flag as the function's return value rather than
                // through a script; ToV8Value casts it to string first.
                SetReturnValue2(args, ToV8Value(TalleRel.Common.SystemPara.BisSuccessOpenFunction));
            }
            catch (System.Exception ex)
            {
                ExecuteScript(GetChromiumBrowser(form), ConcatStrings(LookupString(13812), GetExceptionMessage(ex), LookupString(164)));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSendRequest(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            // hasArg becomes true only when the argument array exists and holds exactly two
            // values.
            Newtonsoft.Json.Linq.JObject result = null;
            bool hasArg = false;
            try
            {
                if (GetArguments(args) != null)
                {
                    hasArg = ((System.Array)GetArguments(args)).Length == 2;
                }
                // Any other count, such as one or three arguments, returns a looked-up message
                // string and exits early, so nothing is sent.
                if (!hasArg)
                {
                    SetReturnValue2(args, ToV8Value(LookupString(13860)));
                    return;
                }
                // Builds the outgoing payload with five fields: Siteid, UserName, a fixed
                // looked-up string, then the string values of the first and second JS arguments in
                // that order.
                result = new Newtonsoft.Json.Linq.JObject();
                AddJsonField(result, LookupString(238), ToJToken(TalleRel.Common.SystemPara.Siteid));
                AddJsonField(result, LookupString(10004), ToJToken(TalleRel.Common.SystemPara.UserName));
                AddJsonField(result, LookupString(10020), ToJToken(LookupString(13874)));
                AddJsonField(result, LookupString(13888), ToJToken(GetStringValue(((object[])GetArguments(args))[0])));
                AddJsonField(result, LookupString(13906), ToJToken(GetStringValue(((object[])GetArguments(args))[1])));
                // Serializes compactly with Formatting.None and no converters, then sends it by
                // SendCopyData to the SendappId target along with two looked-up strings. The empty
                // return value that follows is set only after the send finishes without throwing.
                WindowMessaging.MessageSender.SendCopyData(TalleRel.Common.SystemPara.SendappId, LookupString(13934), ToJsonString(result, Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter[0]), (string)LookupString(13976));
                SetReturnValue2(args, ToV8Value(""));
            }
            catch (System.Exception ex)
            {
                // If the send or payload building throws, no return value is set and the page
                // instead gets a script with its own error prefix and the exception message.
                ExecuteScript(GetChromiumBrowser(form), ConcatStrings(LookupString(14036), GetExceptionMessage(ex), LookupString(164)));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StopBackgroundTasks()
        {
            M4lY8ybBvAZZA8RQbV.YPRSU5iZAlUygPAOLM.Warmup();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupString(int id)
        {
            // Maps a numeric id to its string through CryptoHelper.DecryptString. Callers cast the
            // result to string, so every id used here must yield a string.
            return App.Hashing.CryptoHelper.DecryptString(id);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object AddJsFunction(object jsObject, object name)
        {
            // Returns the newly added function so BindExecuteHandler can attach its handler.
            return ((Net.HtmlUI.ChromiumCore.JSObject)jsObject).AddFunction((string)name);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BindExecuteHandler(object function, object handler)
        {
            ((Net.HtmlUI.ChromiumCore.JSFunction)function).Execute += (Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler)handler;
        }
        /// <summary>
        /// Setting WindowState on the Form applies the new state directly; GetWindowState below
        /// reads it back for the maximize toggle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object target, System.Windows.Forms.FormWindowState state)
        {
            ((System.Windows.Forms.Form)target).WindowState = state;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.FormWindowState GetWindowState(object target)
        {
            return ((System.Windows.Forms.Form)target).WindowState;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPublicData()
        {
            // Starts the chain OnClose follows to reach the processing-tasks thread: Instance,
            // then InitData, then ProcessingTasks.
            return TalleRel.Common.PublicData.Instance;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInitData(object publicData)
        {
            return ((TalleRel.Common.PublicData)publicData).InitData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProcessingTasks(object initData)
        {
            return ((TalleRel.Model.FastAppInitData)initData).ProcessingTasks;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ExitTasksThread(object tasks)
        {
            ((TalleRel.BusinessLogic.ProcessingTasksThread)tasks).Exit();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseForm(object target)
        {
            ((System.Windows.Forms.Form)target).Close();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowDevTools3(object target)
        {
            ((Net.HtmlUI.HtmlUIForm)target).ShowDevTools();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJToken(object value)
        {
            // Casts to string first, so a non-string value throws InvalidCastException before any
            // JToken conversion.
            return (Newtonsoft.Json.Linq.JToken)(string)value;
        }
        /// <summary>
        /// JObject.Add throws ArgumentException if the object already holds a property with that
        /// name, so each key within one payload must be distinct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddJsonField(object json, object name, object value)
        {
            ((Newtonsoft.Json.Linq.JObject)json).Add((string)name, (Newtonsoft.Json.Linq.JToken)value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetChromiumBrowser(object target)
        {
            // Gives the browser that ExecuteScript runs its scripts in; every handler's script
            // reply goes through here.
            return ((Net.HtmlUI.HtmlUIForm)target).Chromium;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second, object third)
        {
            // string.Concat treats a null part as empty, so a null message still yields prefix +
            // suffix.
            return string.Concat((string)first, (string)second, (string)third);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ExecuteScript(object browser, object script)
        {
            // Returns whether ExecuteJavascript accepted the script; no handler in this class
            // checks the result.
            return ((Net.HtmlUI.ChromiumCore.ChromiumBrowser)browser).ExecuteJavascript((string)script);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((System.Exception)exception).Message;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToV8Value(object value)
        {
            // Same string-first cast as ToJToken, applied to a V8 value for a function's return
            // value.
            return (Chromium.Remote.CfrV8Value)(string)value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReturnValue2(object args, object value)
        {
            ((Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs)args).SetReturnValue((Chromium.Remote.CfrV8Value)value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetArguments(object args)
        {
            // OnSendRequest casts this to Array to count the arguments and to object[] to index
            // them.
            return ((Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs)args).Arguments;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetStringValue(object value)
        {
            // Reads a V8 argument as its string value; OnSendRequest uses it for both of its
            // arguments.
            return ((Chromium.Remote.CfrV8Value)value).StringValue;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToJsonString(object token, Newtonsoft.Json.Formatting formatting, object converters)
        {
            // Serializes with the given formatting and converters; OnSendRequest passes
            // Formatting.None and an empty converter array.
            return ((Newtonsoft.Json.Linq.JToken)token).ToString(formatting, (Newtonsoft.Json.JsonConverter[])converters);
        }
    }
}
