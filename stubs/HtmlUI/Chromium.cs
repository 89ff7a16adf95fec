// STAND-IN, not the real library: the Chromium object model (Chromium, Chromium.Remote, Chromium.Event,
// Chromium.Remote.Event, Chromium.WebBrowser) that the parts call, with only the called members. There is no
// renderer here: a frame logs each script it is asked to run on the form that owns it (see HtmlUI.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using Net.HtmlUI.ChromiumCore;

namespace Chromium.Remote
{
    /// <summary>A value crossing between page and program: string, bool, int, double, or null.</summary>
    public class CfrV8Value
    {
        internal ChromiumBrowser Owner;
        internal string FunctionName;
        public object Value { get; }
        public CfrV8Value(object value) { Value = value; }

        public static CfrV8Value CreateString(string value) => new CfrV8Value(value);
        public static CfrV8Value CreateBool(bool value) => new CfrV8Value(value);
        public static CfrV8Value CreateInt(int value) => new CfrV8Value(value);
        public static CfrV8Value CreateDouble(double value) => new CfrV8Value(value);
        public static CfrV8Value CreateNull() => new CfrV8Value(null);
        public static CfrV8Value CreateUndefined() => new CfrV8Value(null);

        public bool IsNull => Value == null;
        public bool IsString => Value is string;
        public bool IsFunction => FunctionName != null;
        public string StringValue => Value == null ? null : Convert.ToString(Value, CultureInfo.InvariantCulture);
        public int IntValue => Value == null ? 0 : Convert.ToInt32(Value, CultureInfo.InvariantCulture);
        public double DoubleValue => Value == null ? 0 : Convert.ToDouble(Value, CultureInfo.InvariantCulture);
        public bool BoolValue => Value != null && Convert.ToBoolean(Value, CultureInfo.InvariantCulture);

        /// <summary>Calls a page callback: the call is logged on the page it came from.</summary>
        public CfrV8Value ExecuteFunction(CfrV8Value thisObject, CfrV8Value[] arguments)
        {
            var parts = new List<string>();
            foreach (var a in arguments ?? new CfrV8Value[0]) parts.Add(Newtonsoft.Json.JsonConvert.SerializeObject(a?.Value));
            Owner?.Log(null, (FunctionName ?? StringValue ?? "callback") + "(" + string.Join(",", parts) + ")");
            return CreateUndefined();
        }

        public CfrV8Value ExecuteFunction(params object[] arguments) =>
            ExecuteFunction(null, Array.ConvertAll(arguments ?? new object[0], a => a as CfrV8Value ?? new CfrV8Value(a)));

        public static implicit operator CfrV8Value(string value) => new CfrV8Value(value);
        public static implicit operator CfrV8Value(bool value) => CreateBool(value);
        public static explicit operator string(CfrV8Value value) => value?.StringValue;

        public override string ToString() => StringValue ?? "";
    }

    public class CfrV8Exception { public string Message { get; set; } }
    public class CfrV8Context { }
    public class CfrV8Handler { }

    /// <summary>A named frame of the page; scripts run in it are logged with the frame's name.</summary>
    public class CfrFrame
    {
        internal ChromiumBrowser Owner;
        public string Name { get; internal set; }
        public string Url { get; set; } = "";
        public bool IsMain => string.IsNullOrEmpty(Name);
        public void ExecuteJavaScript(string code) => Owner?.Log(Name, code);
        public void ExecuteJavaScript(string code, string scriptUrl, int startLine) => ExecuteJavaScript(code);
        public void ExecuteJavascript(string code) => ExecuteJavaScript(code);
        public void ExecuteJavaScriptAsync(string code) => ExecuteJavaScript(code);
        public void EvaluateScript(string code) => ExecuteJavaScript(code);
        public void ExecuteFunction(string function, params object[] args)
        {
            var parts = new List<string>();
            foreach (var a in args) parts.Add(Newtonsoft.Json.JsonConvert.SerializeObject(a));
            ExecuteJavaScript(function + "(" + string.Join(",", parts) + ")");
        }
        public void CallFunction(string function, params object[] args) => ExecuteFunction(function, args);
        public object GetProperty(string name) => null;
    }
}

namespace Chromium.Remote.Event
{
    using Chromium.Remote;

    public delegate void CfrV8HandlerExecuteEventHandler(object sender, CfrV8HandlerExecuteEventArgs e);

    public class CfrV8HandlerExecuteEventArgs : EventArgs
    {
        public CfrV8HandlerExecuteEventArgs(string name, CfrV8Value[] arguments, CfrFrame frame)
        {
            Name = name; Arguments = arguments ?? new CfrV8Value[0]; Frame = frame;
        }
        public string Name { get; }
        public CfrV8Value[] Arguments { get; }
        public CfrFrame Frame { get; }
        public object ReturnValue { get; private set; }
        public void SetReturnValue(CfrV8Value value) => ReturnValue = value?.Value;
        public void SetReturnValue(object value) => ReturnValue = value is CfrV8Value v ? v.Value : value;
    }
}

namespace Chromium
{
    using Chromium.Remote;

    public class CfxFrame : CfrFrame { }

    public class CfxBrowserHost { public void NotifyMoveOrResizeStarted() { } }

    public class CfxBrowser
    {
        internal ChromiumBrowser Owner;
        readonly Dictionary<string, CfxFrame> frames = new Dictionary<string, CfxFrame>();
        public CfxBrowserHost Host { get; } = new CfxBrowserHost();
        public bool IsLoaded => true;
        public CfxFrame MainFrame => GetFrame("");
        public CfxFrame GetMainFrame() => MainFrame;
        public CfxFrame GetFrame(string name)
        {
            name = name ?? "";
            lock (frames)
            {
                if (!frames.TryGetValue(name, out var f)) frames[name] = f = new CfxFrame { Owner = Owner, Name = name };
                return f;
            }
        }
    }

    public static class CfxRuntime { public static void Shutdown() { } }

    public enum CfxContextMenuMediaType { None, Image, Video, Audio, File, Plugin }

    public class CfxRequest { public string Url { get; set; } public string HttpMethod { get; set; } = "GET"; }
    public class CfxResponse { public string MimeType { get; set; } public int Status { get; set; } public string StatusText { get; set; } public int StatusCode { get => Status; set => Status = value; } }
    public class CfxCallback { public void Continue() { } public void Cancel() { } }

    /// <summary>A page resource served by the program; with no renderer nothing asks for one.</summary>
    public class CfxResourceHandler
    {
        public event Chromium.Event.CfxProcessRequestEventHandler ProcessRequest;
        public event Chromium.Event.CfxGetResponseHeadersEventHandler GetResponseHeaders;
        public event Chromium.Event.CfxReadResponseEventHandler ReadResponse;
    }
}

namespace Chromium.Event
{
    public class CfxMenuModel
    {
        readonly List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
        public int Count => items.Count;
        public void Clear() => items.Clear();
        public void AddItem(int commandId, string label) => items.Add(new KeyValuePair<int, string>(commandId, label));
        public void AddSeparator() => items.Add(new KeyValuePair<int, string>(-1, ""));
    }
    public class CfxContextMenuParams
    {
        public CfxContextMenuMediaType MediaType { get; set; }
        public string SourceUrl { get; set; }
        public string SelectionText { get; set; }
        public string LinkUrl { get; set; }
    }
    public class CfxOnBeforeContextMenuEventArgs : EventArgs
    {
        public CfxMenuModel Model { get; } = new CfxMenuModel();
        public CfxContextMenuParams Params { get; } = new CfxContextMenuParams();
    }
    public class CfxOnContextMenuCommandEventArgs : EventArgs
    {
        public int CommandId { get; set; }
        public CfxContextMenuParams Params { get; } = new CfxContextMenuParams();
    }
    public class CfxOnResourceResponseEventArgs : EventArgs { public CfxRequest Request { get; set; } public CfxResponse Response { get; set; } }
    public class CfxOnResourceLoadCompleteEventArgs : EventArgs { public CfxRequest Request { get; set; } public CfxResponse Response { get; set; } public long ReceivedContentLength { get; set; } }
    public class CfxOnLoadEndEventArgs : EventArgs { public Chromium.Remote.CfrFrame Frame { get; set; } }
    public class CfxGetResourceHandlerEventArgs : EventArgs
    {
        public CfxRequest Request { get; set; }
        public CfxResourceHandler ReturnValue { get; private set; }
        public void SetReturnValue(CfxResourceHandler handler) => ReturnValue = handler;
    }
    public class CfxProcessRequestEventArgs : EventArgs
    {
        public CfxRequest Request { get; set; }
        public CfxCallback Callback { get; set; } = new CfxCallback();
        public bool ReturnValue { get; private set; }
        public void SetReturnValue(bool value) => ReturnValue = value;
    }
    public class CfxGetResponseHeadersEventArgs : EventArgs
    {
        public CfxResponse Response { get; set; } = new CfxResponse();
        public long ResponseLength { get; set; }
        public void SetResponseLength(long length) => ResponseLength = length;
    }
    public class CfxReadResponseEventArgs : EventArgs
    {
        public IntPtr DataOut { get; set; }
        public int BytesToRead { get; set; }
        public int BytesRead { get; set; }
        public bool ReturnValue { get; private set; }
        public void SetReturnValue(bool value) => ReturnValue = value;
    }
    public class CfxOnBeforeCommandLineProcessingEventArgs : EventArgs { }

    public delegate void CfxProcessRequestEventHandler(object sender, CfxProcessRequestEventArgs e);
    public delegate void CfxGetResponseHeadersEventHandler(object sender, CfxGetResponseHeadersEventArgs e);
    public delegate void CfxReadResponseEventHandler(object sender, CfxReadResponseEventArgs e);
    public delegate void CfxOnBeforeContextMenuEventHandler(object sender, CfxOnBeforeContextMenuEventArgs e);
    public delegate void CfxOnContextMenuCommandEventHandler(object sender, CfxOnContextMenuCommandEventArgs e);
    public delegate void CfxOnResourceResponseEventHandler(object sender, CfxOnResourceResponseEventArgs e);
    public delegate void CfxOnResourceLoadCompleteEventHandler(object sender, CfxOnResourceLoadCompleteEventArgs e);
    public delegate void CfxOnLoadEndEventHandler(object sender, CfxOnLoadEndEventArgs e);
}
