/*
 * Lets script in an embedded Chromium page call back into the host WinForms window, to minimize,
 * maximize or close it, open developer tools, read a flag, forward two strings to another window,
 * or receive site, time and version values as JSON. The constructor registers each function under
 * a name looked up by numeric id from a string table and binds it to a handler. Each handler
 * reaches the window through the single mainForm field. Handlers that can fail catch the exception
 * and run a script built from a prefix, the exception message and a suffix in the page. Most steps
 * go through small static helpers that take and return object and cast inside, so a wrong runtime
 * type surfaces as an InvalidCastException.
 */
using System;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Data.SqlClient;

using ObviNor.Common;
using Newtonsoft.Json.Linq;
using Net.HtmlUI;
using Newtonsoft.Json;
using System.Data.SQLite;
using Net.HtmlUI.ChromiumCore;
using System.Net.NetworkInformation;

using System.Runtime.CompilerServices;

namespace BrowserBridge
{
    internal partial class MainFormJsBridge : JSObject
    {
        /// <summary>
        /// Holds the host window as object. The helpers cast it to Form and to HtmlUIForm, so the
        /// window passed in must be both. It is set once in the constructor, and four handlers do
        /// nothing while it is null.
        /// </summary>
        private object mainForm;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal MainFormJsBridge(ObviNor.frmMain form)
        {
            InvokeStartupHook();
            QmQDufmnURlyfkpgJDD(this);
            mainForm=(object)form;
            // Each id is a key into the string table, and the string it returns is the function
            // name the page calls. Every registration attaches exactly one handler to that
            // function's Execute event.
            AddFunction((string)GetResourceString(8642)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnShowDevTools);
            AddFunction((string)GetResourceString(8670)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnMinimize);
            AddFunction((string)GetResourceString(8692)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnToggleMaximize);
            AddFunction((string)GetResourceString(8714)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnClose);
            AddFunction((string)GetResourceString(8740)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnGetOpenFunctionResult);
            AddFunction((string)GetResourceString(8782)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnSendData);
            AddFunction((string)GetResourceString(8818)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnSendSystemInfoToFrame);
            AddFunction((string)GetResourceString(8850)).Execute += new Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler(OnSendSystemInfo);
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMinimize(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if(mainForm==null)
                return;
            SetWindowState(mainForm,FormWindowState.Minimized);
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToggleMaximize(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if(mainForm==null)
                return;
            // Acts as a toggle: a Maximized window returns to Normal, and any other state,
            // including Minimized, becomes Maximized.
            if(GetWindowState(mainForm)==FormWindowState.Maximized)
                SetWindowState(mainForm,FormWindowState.Normal);
            else
                SetWindowState(mainForm,FormWindowState.Maximized);
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClose(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if(mainForm==null)
                return;
            // Reaches the processing-tasks thread through PublicData.Instance, then InitData, then
            // ProcessingTasks. Exit is called before Close, so the thread is told to stop before
            // the window starts closing.
            ExitTasksThread(GetProcessingTasks(GetInitData(GetPublicDataInstance())));
            CloseForm(mainForm);
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowDevTools(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            if(mainForm==null)
                return;
            ShowDevTools2(mainForm);
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGetOpenFunctionResult(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                // ToV8Value casts its input to string, so BisSuccessOpenFunction must hold a
                // string. Any other type throws InvalidCastException, which the catch below
                // reports to the page.
                SetReturnValue5(args,ToV8Value(ObviNor.Common.SystemPara.BisSuccessOpenFunction));
            }
            catch(Exception ex)
            {
                // The error report is the table prefix, the exception message and the table suffix
                // joined into one script and run in the main browser. Its boolean result is
                // discarded.
                ExecuteScript(GetChromium(mainForm),ConcatStrings((string)GetResourceString(8886),GetExceptionMessage(ex),(string)GetResourceString(1018)));
            }
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendData(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                // The call needs exactly two arguments. Null arguments, or a count such as one or
                // three, return an error string from the table to the script, and nothing is sent.
                bool hasTwoArguments=GetArguments(args)!=null && ((Array)GetArguments(args)).Length==2;
                if(!hasTwoArguments)
                {
                    SetReturnValue5(args,ToV8Value((string)GetResourceString(8934)));
                    return;
                }
                // Builds five properties: site id, user name, a fixed table value, and the two
                // script arguments. JObject.Add throws on a duplicate property name, so the five
                // table ids must map to distinct names.
                JObject data=new JObject();
                AddJsonProperty(data,(string)GetResourceString(622),ToJToken(ObviNor.Common.SystemPara.Siteid));
                AddJsonProperty(data,(string)GetResourceString(638),ToJToken(ObviNor.Common.SystemPara.UserName));
                AddJsonProperty(data,(string)GetResourceString(8948),ToJToken(GetResourceString(8966)));
                // Each argument is read through its V8 StringValue, and the same conversion is
                // applied to both arguments.
                AddJsonProperty(data,(string)GetResourceString(8980),ToJToken(GetStringValue(((object[])GetArguments(args))[0])));
                AddJsonProperty(data,(string)GetResourceString(8998),ToJToken(GetStringValue(((object[])GetArguments(args))[1])));
                // The object is serialized compactly (Formatting.None, no converters). It is
                // handed to SendDataToWindow together with SendappId and two further table
                // strings.
                ProcessReporting.WindowMessenger.SendDataToWindow(ObviNor.Common.SystemPara.SendappId,GetResourceString(9026),ToJsonString(data,Formatting.None,new JsonConverter[0]),(string)GetResourceString(9068));
                // An empty string tells the script the send succeeded. The early return above uses
                // a non-empty error text instead.
                SetReturnValue5(args,ToV8Value(""));
            }
            catch(Exception ex)
            {
                ExecuteScript(GetChromium(mainForm),ConcatStrings((string)GetResourceString(9128),GetExceptionMessage(ex),(string)GetResourceString(1018)));
            }
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendSystemInfoToFrame(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                // Builds the same three-field bundle as OnSendSystemInfo. The two handlers differ
                // only in where the resulting script runs.
                JObject info=new JObject();
                AddJsonProperty(info,(string)GetResourceString(622),ToJToken(ObviNor.Common.SystemPara.Siteid));
                AddJsonProperty(info,(string)GetResourceString(2810),ToJToken(ObviNor.Common.SystemPara.CompanyMsxTime));
                AddJsonProperty(info,(string)GetResourceString(9174),ToJToken(ObviNor.Common.SystemPara.Version));
                // Looks up a frame whose name comes from the table and runs the script inside that
                // frame rather than the main one. JObject.ToString() with no arguments produces
                // indented JSON.
                ExecuteFrameScript(GetNamedFrame(GetBrowser(GetChromium(mainForm)),(string)GetResourceString(934)),ConcatStrings((string)GetResourceString(9192),((object)info).ToString(),(string)GetResourceString(1018)));
            }
            catch(Exception ex)
            {
                ExecuteScript(GetChromium(mainForm),ConcatStrings((string)GetResourceString(8886),GetExceptionMessage(ex),(string)GetResourceString(1018)));
            }
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSendSystemInfo(object sender,Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs args)
        {
            try
            {
                JObject info=new JObject();
                AddJsonProperty(info,(string)GetResourceString(622),ToJToken(ObviNor.Common.SystemPara.Siteid));
                AddJsonProperty(info,(string)GetResourceString(2810),ToJToken(ObviNor.Common.SystemPara.CompanyMsxTime));
                AddJsonProperty(info,(string)GetResourceString(9174),ToJToken(ObviNor.Common.SystemPara.Version));
                // Runs the same prefix, JSON and suffix script in the browser's main context
                // instead of the named frame.
                ExecuteScript(GetChromium(mainForm),ConcatStrings((string)GetResourceString(9232),((object)info).ToString(),(string)GetResourceString(1018)));
            }
            catch(Exception ex)
            {
                ExecuteScript(GetChromium(mainForm),ConcatStrings((string)GetResourceString(8886),GetExceptionMessage(ex),(string)GetResourceString(1018)));
            }
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeStartupHook()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int id) => 
            ResourceLookup.StringTable.DPSMuvOn1G(id);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddJsFunction(object jsObject,object name)=>((JSObject)jsObject).AddFunction((string)name);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindExecuteHandler(object function,object handler) =>((JSFunction)function).Execute+=(Chromium.Remote.Event.CfrV8HandlerExecuteEventHandler)handler;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWindowState(object form,FormWindowState state) =>((Form)form).WindowState=state;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static FormWindowState GetWindowState(object form) =>((Form)form).WindowState;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance()
        {
            return ObviNor.Common.PublicData.Instance;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInitData(object publicData) =>((ObviNor.Common.PublicData)publicData).InitData;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessingTasks(object initData) =>((ObviNor.Model.FastAppInitData)initData).ProcessingTasks;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitTasksThread(object tasksThread) =>((ObviNor.BusinessLogic.ProcessingTasksThread)tasksThread).Exit();
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) =>((Form)form).Close();
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDevTools2(object form) =>((HtmlUIForm)form).ShowDevTools();
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToV8Value(object value)
        {
            // Converts in two steps: a cast to string, then the CfrV8Value conversion from string.
            // Any non-string input throws InvalidCastException at the first step.
            return (Chromium.Remote.CfrV8Value)(string)value;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReturnValue5(object args,object value) =>((Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs)args).SetReturnValue((Chromium.Remote.CfrV8Value)value);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChromium(object form) =>((HtmlUIForm)form).Chromium;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) =>((Exception)exception).Message;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first,object second,object third)
        {
            // Uses C# string concatenation, so a null part counts as empty. For example, ("a",
            // null, "c") yields "ac", and ("a", "b", "c") yields "abc".
            return (string)first+(string)second+(string)third;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ExecuteScript(object browser,object script) =>((ChromiumBrowser)browser).ExecuteJavascript((string)script);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetArguments(object args) =>((Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs)args).Arguments;
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToJToken(object value)
        {
            // Casts to string, then uses Json.NET's implicit conversion to a JValue. Values such
            // as Siteid, UserName or Version must therefore be strings.
            return (JToken)(string)value;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddJsonProperty(object jsonObject,object name,object value) =>((JObject)jsonObject).Add((string)name,(JToken)value);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringValue(object value) =>((Chromium.Remote.CfrV8Value)value).StringValue;
/// <summary>
/// With Formatting.None and an empty converter array, the output is single-line JSON produced by
/// the default serialization.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToJsonString(object token,Formatting formatting,object converters) =>((JToken)token).ToString(formatting,(JsonConverter[])converters);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBrowser(object chromium) =>((ChromiumBrowser)chromium).Browser;
/// <summary>
/// Looks up a frame by name on the underlying browser. ExecuteFrameScript then runs script only in
/// that frame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNamedFrame(object browser,object name) =>((Chromium.CfxBrowser)browser).GetFrame((string)name);
[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteFrameScript(object frame,object script)=>((Chromium.CfxFrame)frame).ExecuteJavaScript((string)script);
    }
}
