// STAND-IN for Internet Explorer's interop libraries mshtml (the HTML document) and SHDocVw (the browser), which
// are a renderer that can't run here. The interfaces carry the members the callers use; HTMLDocument keeps what
// the code writes to it and reads it back; InternetExplorerClass records the address it is sent to, showing
// nothing. Under Mono, WebBrowser.Document.DomDocument is none of these, so the callers' null paths run.
using System;
using System.Collections.Generic;

namespace mshtml
{
    public interface IHTMLElement
    {
        string innerHTML { get; set; }
        string innerText { get; set; }
        string outerHTML { get; set; }
        string tagName { get; }
        string id { get; set; }
        object getAttribute(string name, int flags = 0);
        void setAttribute(string name, object value, int flags = 0);
    }

    public interface IHTMLAnchorElement
    {
        string href { get; set; }
        string name { get; set; }
        string target { get; set; }
    }

    public interface IHTMLTableCell { }

    public interface IHTMLTxtRange
    {
        string text { get; set; }
        string htmlText { get; }
        void pasteHTML(string html);
        bool execCommand(string command, bool showUI = false, object value = null);
        void select();
        object queryCommandValue(string command);
        bool queryCommandState(string command);
        void collapse(bool start = true);
    }

    public interface IHTMLSelectionObject
    {
        string type { get; }
        object createRange();
        void empty();
    }

    public interface IHTMLEventObj { IHTMLElement srcElement { get; } }
    public interface IHTMLWindow2 { IHTMLEventObj @event { get; } }

    public interface IHTMLDocument2
    {
        IHTMLElement activeElement { get; }
        IHTMLElement body { get; }
        IHTMLSelectionObject selection { get; }
        IHTMLWindow2 parentWindow { get; }
        string designMode { get; set; }
        string title { get; set; }
        string url { get; set; }
        object onclick { get; set; }
        void write(params object[] text);
        void close();
        bool execCommand(string command, bool showUI = false, object value = null);
    }

    /// <summary>An element that keeps its markup and attributes.</summary>
    public class HTMLElement : IHTMLElement, IHTMLAnchorElement, IHTMLTableCell
    {
        readonly Dictionary<string, object> attributes = new Dictionary<string, object>();
        public HTMLElement(string tagName) { this.tagName = tagName; }
        public string innerHTML { get; set; } = "";
        public string innerText { get => innerHTML; set => innerHTML = value; }
        public string outerHTML { get => "<" + tagName + ">" + innerHTML + "</" + tagName + ">"; set => innerHTML = value; }
        public string tagName { get; }
        public string href { get => getAttribute("href") as string; set => setAttribute("href", value); }
        public string name { get => getAttribute("name") as string; set => setAttribute("name", value); }
        public string id { get => getAttribute("id") as string; set => setAttribute("id", value); }
        public string target { get => getAttribute("target") as string; set => setAttribute("target", value); }
        public object getAttribute(string name, int flags = 0) => attributes.TryGetValue(name, out var v) ? v : null;
        public void setAttribute(string name, object value, int flags = 0) => attributes[name] = value;
    }

    /// <summary>A document that keeps what is written into its body.</summary>
    public class HTMLDocument : IHTMLDocument2
    {
        readonly HTMLElement bodyElement = new HTMLElement("BODY");
        public IHTMLElement activeElement => bodyElement;
        public IHTMLElement body => bodyElement;
        public IHTMLSelectionObject selection => null;
        public IHTMLWindow2 parentWindow => null;
        public string designMode { get; set; } = "Off";
        public string title { get; set; } = "";
        public string url { get; set; } = "about:blank";
        public object onclick { get; set; }
        public void write(params object[] text) { foreach (var t in text) bodyElement.innerHTML += Convert.ToString(t); }
        public void close() { }
        public bool execCommand(string command, bool showUI = false, object value = null) => false;
    }
}

namespace SHDocVw
{
    /// <summary>The external browser: it records where it is sent; no window opens here.</summary>
    public class InternetExplorerClass
    {
        public bool Visible { get; set; }
        public string LocationURL { get; private set; } = "";
        public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers) => LocationURL = url;
        public void Navigate2(ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers) => LocationURL = Convert.ToString(url);
        public void Quit() { }
    }
}
