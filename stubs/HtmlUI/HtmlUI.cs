// STAND-IN, not the real library: the embedded-browser layer (Net.HtmlUI over Chromium) is a renderer that
// can't run here. HtmlUIForm is a plain Form that shows the address it was given, a read-only log of every
// script the program runs in the page (with the frame's name), and a one-line box where a person types a page
// call, `name(args)` or `object.name(args)` with JSON arguments. The call reaches the function registered under
// that name with AddFunction, and its return value is logged. When HTMLUI_SCRIPT names a file, its lines are
// run as typed calls once the form is shown, the log goes to standard output, and the form closes after the
// last line. PageCall is the same call, public, for tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Chromium;
using Chromium.Event;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI.ChromiumCore.Event;
using Newtonsoft.Json.Linq;

namespace Net.HtmlUI.ChromiumCore.Event
{
    public class OnBeforeCfxInitializeEventArgs : EventArgs { }
}

namespace Net.HtmlUI
{
    public static class HtmlUILauncher
    {
        /// <summary>Schemes registered by the program, with the assembly that serves them.</summary>
        public static readonly Dictionary<string, Assembly> Schemes = new Dictionary<string, Assembly>();

        public static bool InitializeChromium() => true;
        public static bool InitializeChromium(Action<OnBeforeCfxInitializeEventArgs> beforeInitialize,
            Action<CfxOnBeforeCommandLineProcessingEventArgs> beforeCommandLine) => true;
        public static void RegisterEmbeddedScheme(Assembly assembly, string scheme) => RegisterEmbeddedScheme(assembly, scheme, null);
        public static void RegisterEmbeddedScheme(Assembly assembly, string scheme, string domain) => Schemes[scheme ?? ""] = assembly;
    }

    public class ContextMenuHandler
    {
        public event CfxOnBeforeContextMenuEventHandler OnBeforeContextMenu;
        public event CfxOnContextMenuCommandEventHandler OnContextMenuCommand;
    }

    public class RequestHandler
    {
        public event CfxOnResourceResponseEventHandler OnResourceResponse;
        public event CfxOnResourceLoadCompleteEventHandler OnResourceLoadComplete;
        public event EventHandler<CfxGetResourceHandlerEventArgs> GetResourceHandler;
    }

    public class LoadHandler
    {
        public event CfxOnLoadEndEventHandler OnLoadEnd;
        internal void RaiseLoadEnd(object sender, CfrFrame frame) => OnLoadEnd?.Invoke(sender, new CfxOnLoadEndEventArgs { Frame = frame });
    }

    public class HtmlUIForm : Form
    {
        public HtmlUIForm() : this(null, true) { }
        public HtmlUIForm(string url) : this(url, true) { }
        public HtmlUIForm(string url, bool captionBar)
        {
            Chromium = new ChromiumBrowser(url) { Dock = DockStyle.Fill };
            Controls.Add(Chromium);
            Size = new Size(900, 600);
            CaptionBar = captionBar;
            Shown += (s, e) => { LoadHandler.RaiseLoadEnd(this, Chromium.Browser.MainFrame); Chromium.RunScriptFile(this); };
        }

        public ChromiumBrowser Chromium { get; }
        public bool CaptionBar { get; set; }
        public bool Resizable { get => FormBorderStyle == FormBorderStyle.Sizable; set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        public JSObject GlobalObject => Chromium.GlobalObject;
        public ContextMenuHandler ContextMenuHandler => Chromium.ContextMenuHandler;
        public RequestHandler RequestHandler => Chromium.RequestHandler;
        public LoadHandler LoadHandler => Chromium.LoadHandler;

        public void ExecuteJavascript(string code) => Chromium.ExecuteJavascript(code);
        public void ExecuteJavascript(string code, string frameName) => Chromium.Browser.GetFrame(frameName).ExecuteJavaScript(code);
        public void EvaluateJavascript(string code, Action<CfrV8Value, CfrV8Exception> callback)
        {
            Chromium.ExecuteJavascript(code);
            callback?.Invoke(CfrV8Value.CreateUndefined(), null);
        }
        public void LoadUrl(string url) => Chromium.LoadUrl(url);
        public void ShowDevTools() => Chromium.Log(null, "[devtools]");

        /// <summary>The page's side of a call: `name(args)` or `object.name(args)`; returns the return value.</summary>
        public object PageCall(string call) => Chromium.PageCall(call);
    }
}

namespace Net.HtmlUI.ChromiumCore
{
    public class JSFunctionEventArgs : EventArgs { public string FunctionName { get; set; } }

    public class JSFunction
    {
        public JSFunction(string name) { Name = name; }
        public string Name { get; }
        public event CfrV8HandlerExecuteEventHandler Execute;
        internal object Invoke(object sender, CfrV8Value[] arguments, CfrFrame frame)
        {
            var e = new CfrV8HandlerExecuteEventArgs(Name, arguments, frame);
            Execute?.Invoke(sender, e);
            return e.ReturnValue;
        }
    }

    /// <summary>An object of the page's global scope, holding named functions and values.</summary>
    public class JSObject
    {
        internal readonly Dictionary<string, object> Members = new Dictionary<string, object>();
        internal JSObject Parent;
        internal ChromiumBrowser OwnBrowser;
        public ChromiumBrowser Browser => OwnBrowser ?? Parent?.Browser;

        public JSFunction AddFunction(string name)
        {
            var f = new JSFunction(name);
            lock (Members) Members[name] = f;
            return f;
        }

        public void Add(string name, object value)
        {
            if (value is JSObject child) child.Parent = this;
            lock (Members) Members[name] = value;
        }

        /// <summary>A member of the page's scope as a value; calling it is logged as a script.</summary>
        public CfrV8Value GetValue(string name)
        {
            lock (Members) if (Members.TryGetValue(name, out var v) && !(v is JSFunction) && !(v is JSObject)) return new CfrV8Value(v) { Owner = Browser };
            return new CfrV8Value(null) { Owner = Browser, FunctionName = name };
        }

        internal object Find(string path)
        {
            object current = this;
            foreach (var part in path.Split('.'))
            {
                if (!(current is JSObject o)) return null;
                lock (o.Members) if (!o.Members.TryGetValue(part, out current)) return null;
            }
            return current;
        }
    }

    /// <summary>The browser control: frames, the page's global objects, and the log of what the program ran.</summary>
    public class ChromiumBrowser : UserControl
    {
        readonly Label address = new Label { Dock = DockStyle.Top, AutoEllipsis = true };
        readonly TextBox log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        readonly TextBox input = new TextBox { Dock = DockStyle.Bottom };
        readonly Dictionary<string, JSObject> frameObjects = new Dictionary<string, JSObject>();
        bool toStdout;

        public ChromiumBrowser() : this(null) { }
        public ChromiumBrowser(string url)
        {
            Browser = new CfxBrowser { Owner = this };
            GlobalObject = new JSObject { OwnBrowser = this };
            Controls.Add(log);
            Controls.Add(input);
            Controls.Add(address);
            input.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter || input.Text.Trim().Length == 0) return;
                string call = input.Text;
                input.Clear();
                e.SuppressKeyPress = true;
                PageCall(call);
            };
            LoadUrl(url);
        }

        public string Url { get; private set; }
        public CfxBrowser Browser { get; }
        public CfxBrowserHost BrowserHost => Browser.Host;
        public JSObject GlobalObject { get; }
        public ContextMenuHandler ContextMenuHandler { get; } = new ContextMenuHandler();
        public RequestHandler RequestHandler { get; } = new RequestHandler();
        public LoadHandler LoadHandler { get; } = new LoadHandler();
        /// <summary>Every line logged: scripts the program ran ("frame> script") and page calls with their results.</summary>
        public List<string> ScriptLog { get; } = new List<string>();

        public CfxBrowser GetBrowser() => Browser;
        public void LoadUrl(string url) { Url = url; address.Text = url ?? ""; }
        /// <summary>Runs a script in the main frame; true once it is handed to the page.</summary>
        public bool ExecuteJavascript(string code) { Browser.MainFrame.ExecuteJavaScript(code); return true; }

        public JSObject GlobalObjectForFrame(string frameName)
        {
            lock (frameObjects)
            {
                if (!frameObjects.TryGetValue(frameName ?? "", out var o)) frameObjects[frameName ?? ""] = o = new JSObject { OwnBrowser = this };
                return o;
            }
        }

        public void Log(string frameName, string script)
        {
            string line = (string.IsNullOrEmpty(frameName) ? "main" : frameName) + "> " + script;
            lock (ScriptLog) ScriptLog.Add(line);
            if (toStdout) Console.Out.WriteLine(line);
            if (!IsHandleCreated) { log.AppendText(line + Environment.NewLine); return; }
            if (InvokeRequired) BeginInvoke(new Action(() => log.AppendText(line + Environment.NewLine)));
            else log.AppendText(line + Environment.NewLine);
        }

        static readonly Regex CallPattern = new Regex(@"^\s*([\w$.\[\]:]+)\s*\((.*)\)\s*;?\s*$", RegexOptions.Singleline);

        /// <summary>Runs a page call `name(args)`, `object.name(args)` or `frame:object.name(args)`; returns its return value.</summary>
        public object PageCall(string call)
        {
            string frameName = "";
            int colon = call.IndexOf(':');
            if (colon > 0 && colon < call.IndexOf('(') && Regex.IsMatch(call.Substring(0, colon), @"^[\w-]+$"))
            {
                frameName = call.Substring(0, colon);
                call = call.Substring(colon + 1);
            }
            var m = CallPattern.Match(call);
            if (!m.Success) { Log("page", "not a call: " + call); return null; }
            string name = m.Groups[1].Value;
            object target = null;
            lock (frameObjects) if (frameObjects.TryGetValue(frameName, out var fo)) target = fo.Find(name);
            if (target == null) target = GlobalObject.Find(name);
            if (!(target is JSFunction function)) { Log("page", name + " is not a function"); return null; }
            var args = new List<CfrV8Value>();
            foreach (var token in JArray.Parse("[" + m.Groups[2].Value + "]"))
                args.Add(ToValue(token));
            Log("page", "call " + call.Trim());
            object result = function.Invoke(this, args.ToArray(), Browser.GetFrame(frameName));
            Log("page", "return " + Newtonsoft.Json.JsonConvert.SerializeObject(result));
            return result;
        }

        CfrV8Value ToValue(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.String: return new CfrV8Value((string)token) { Owner = this };
                case JTokenType.Integer: return new CfrV8Value((int)(long)token) { Owner = this };
                case JTokenType.Float: return new CfrV8Value((double)token) { Owner = this };
                case JTokenType.Boolean: return new CfrV8Value((bool)token) { Owner = this };
                case JTokenType.Null: case JTokenType.Undefined: return new CfrV8Value(null) { Owner = this };
                default: return new CfrV8Value(token.ToString(Newtonsoft.Json.Formatting.None)) { Owner = this };
            }
        }

        internal void RunScriptFile(Form form)
        {
            string file = Environment.GetEnvironmentVariable("HTMLUI_SCRIPT");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            toStdout = true;
            lock (ScriptLog) foreach (var line in ScriptLog) Console.Out.WriteLine(line);
            foreach (var line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                try { PageCall(line); }
                catch (Exception ex) { Log("page", "error " + ex.GetType().Name + ": " + ex.Message); }
            }
            var timer = new Timer { Interval = 1500 };
            timer.Tick += (s, e) => { timer.Stop(); Console.Out.Flush(); form.Close(); };
            timer.Start();
        }
    }
}

namespace Chromium.WebBrowser
{
    public interface IWebBrowser
    {
        JSObject GlobalObject { get; }
    }

    /// <summary>The browser control under its other name: the same log and page calls as ChromiumBrowser.</summary>
    public class ChromiumWebBrowser : ChromiumBrowser, IWebBrowser
    {
        public ChromiumWebBrowser() : base(null) { }
        public ChromiumWebBrowser(string url) : base(url) { }
        public CfxFrame GetMainFrame() => Browser.MainFrame;
    }
}
