// A stand-in for the browser engine (renderer) that Mono's WebBrowser loads: the DOM side.
// It draws nothing; documents, elements, styles and scripts are handed to AngleSharp.
using System;
using System.Globalization;
using System.IO;
using AngleSharp.Css.Dom;
using AngleSharp.Scripting;
using Jint;
using Jint.Native;
using Mono.WebBrowser.DOM;
using static Mono.WebKit.WebBrowser;
using ANode = AngleSharp.Dom.INode;
using AElement = AngleSharp.Dom.IElement;

namespace Mono.WebKit
{
    // What Mono's INode asks of both the document and its elements.
    public abstract class Node : INode
    {
        protected abstract ANode N { get; }

        public string LocalName => N.NodeName.ToLowerInvariant();
        public NodeType Type => (NodeType)(int)N.NodeType;
        public string Value { get => N.NodeValue; set => N.NodeValue = value; }
        public override bool Equals(object obj) => obj is Node o && Equals(o.N, N);
        public override int GetHashCode() => N.GetHashCode();

        /// <summary>
        /// In this stub, walking or editing the tree through these members throws
        /// NotImplementedException, whereas the Gecko engine that Mono ships returns the real
        /// attributes, neighbours and owner and performs the edits.
        /// </summary>
        public IAttributeCollection Attributes => throw NI();
        public INodeList ChildNodes => throw NI();
        public INode FirstChild => throw NI();
        public INode LastChild => throw NI();
        public INode Next => throw NI();
        public INode Parent => throw NI();
        public INode Previous => throw NI();
        public IDocument Owner => throw NI();
        public IntPtr AccessibleObject => IntPtr.Zero;
        public INode InsertBefore(INode child, INode refChild) => throw NI();
        public INode ReplaceChild(INode child, INode oldChild) => throw NI();
        public INode RemoveChild(INode child) => throw NI();
        public INode AppendChild(INode child) => throw NI();
        /// <summary>
        /// Nothing is fired or attached in this stub, so handlers on these nodes and the events
        /// below never run; Mono's Gecko engine dispatches DOM events to them.
        /// </summary>
        public void FireEvent(string name) { }
        public void AttachEventHandler(string name, EventHandler handler) { }
        public void DetachEventHandler(string name, EventHandler handler) { }
        public void AttachEventHandler(string name, Delegate handler) { }
        public void DetachEventHandler(string name, Delegate handler) { }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown,
            MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
    }

    // One object per engine that always speaks for the current document, because Mono's
    // HtmlDocument keeps the IDocument it was made with (DocumentText loads no new one).
    public class Document : Node, IDocument
    {
        readonly WebBrowser b;
        string back;

        internal Document(WebBrowser browser) { b = browser; Reset(); }
        internal void Reset() => back = "#FFFFFFFF";
        protected override ANode N => b.Current;
        static IElement Wrap(WebBrowser b, AElement e) => e == null ? null : new Element(b, e);

        public IElement DocumentElement => Wrap(b, b.Current.DocumentElement);
        public IElement Body => Wrap(b, b.Current.Body);
        public IElement GetElementById(string id) => Wrap(b, b.Current.GetElementById(id));
        public IElement CreateElement(string tagName) => Wrap(b, b.Current.CreateElement(tagName));
        public string Title { get => b.Current.Title; set => b.Current.Title = value; }
        public string Url => b.CurrentUrl;
        public string Domain => b.Current.Domain;
        public string Charset { get => b.Current.CharacterSet; set { } }
        public string Cookie { get => b.Current.Cookie; set => b.Current.Cookie = value; }
        public IWindow Window => b.Window;
        public void Write(string text) => b.Current.Write(text);

        // Mono hands over an int (Color.ToArgb) and reads back "#AARRGGBB".
        public string BackColor
        {
            get => back;
            set
            {
                string css = value;
                if (int.TryParse(value, out int argb))
                {
                    back = "#" + argb.ToString("X8");
                    css = string.Format(CultureInfo.InvariantCulture, "rgba({0}, {1}, {2}, {3})",
                        (argb >> 16) & 255, (argb >> 8) & 255, argb & 255, ((argb >> 24) & 255) / 255.0);
                }
                else back = value;
                b.Current.Body?.GetStyle().SetProperty("background-color", css);
            }
        }

        // Mono sends `eval ('name("a","b")');`. The call inside is run as it stands, so that an
        // argument holding a single quote does not break the outer string. A failing script
        // (missing function, exception) and an undefined or null result give null.
        public string InvokeScript(string script)
        {
            if (script.StartsWith("eval ('", StringComparison.Ordinal) && script.EndsWith("');", StringComparison.Ordinal))
                script = script.Substring(7, script.Length - 10);
            try
            {
                // The page's own engine, as JsScriptingService.EvaluateScript uses it, but read
                // as a JsValue: EvaluateScript turns undefined into the text "undefined".
                var d = b.Current;
                var engine = d.Context.GetService<JsScriptingService>().GetOrCreateJint(d);
                JsValue r;
                lock (engine) r = engine.Evaluate(script);
                return r.IsUndefined() || r.IsNull() ? null : r.ToString();
            }
            catch { return null; }
        }

        /// <summary>
        /// These colours read back as an empty string and ignore what is set in this stub, unlike a
        /// real engine, which reads and writes the document's link, text and background colours.
        /// </summary>
        public IElement Active => null;
        public string ActiveLinkColor { get => ""; set { } }
        public string LinkColor { get => ""; set { } }
        public string VisitedLinkColor { get => ""; set { } }
        public string ForeColor { get => ""; set { } }
        public string Background { get => ""; set { } }
        public IElementCollection Anchors => throw NI();
        public IElementCollection Applets => throw NI();
        public IElementCollection Forms => throw NI();
        public IElementCollection Images => throw NI();
        public IElementCollection Links => throw NI();
        public IDocumentType DocType => throw NI();
        public IDOMImplementation Implementation => throw NI();
        public IStylesheetList Stylesheets => throw NI();
        public IAttribute CreateAttribute(string name) => throw NI();
        /// <summary>
        /// Always null in this stub, since nothing is laid out; a rendering engine returns the
        /// element drawn at that point.
        /// </summary>
        public IElement GetElement(int x, int y) => null;
        public IElementCollection GetElementsByTagName(string name) => throw NI();
        public event EventHandler LoadStopped;
    }

    public class Element : Node, IElement
    {
        readonly WebBrowser b;
        readonly AElement e;

        internal Element(WebBrowser browser, AElement element) { b = browser; e = element; }
        protected override ANode N => e;

        public string InnerHTML { get => e.InnerHtml; set => e.InnerHtml = value; }
        public string InnerText { get => e.TextContent; set => e.TextContent = value; }
        public string OuterText { get => e.TextContent; set => e.TextContent = value; }
        public string TagName => e.TagName;
        public string Style { get => e.GetAttribute("style"); set => e.SetAttribute("style", value); }
        public bool HasAttribute(string name) => e.HasAttribute(name);
        public string GetAttribute(string name) => e.GetAttribute(name);
        public void SetAttribute(string name, string value) => e.SetAttribute(name, value);

        // WebBrowser.DocumentText sets the root's OuterHTML: that loads the text as a new page.
        public string OuterHTML
        {
            get => e.OuterHtml;
            set { if (e == e.Owner.DocumentElement) b.Render(value); else e.OuterHtml = value; }
        }

        /// <summary>
        /// Sizes, offsets and scroll positions are always 0 and their setters do nothing in this
        /// stub, because no layout exists; a rendering engine reports measured pixels and scrolls
        /// the element.
        /// </summary>
        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get => 0; set { } }
        public int ScrollTop { get => 0; set { } }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => null;
        public int TabIndex { get => 0; set { } }
        public bool Disabled { get => e.HasAttribute("disabled"); set { } }
        public void Blur() { }
        public void Focus() { }
        public void ScrollIntoView(bool alignWithTop) { }
        public IElementCollection All => throw NI();
        public IElementCollection Children => throw NI();
        public Stream ContentStream => throw NI();
        public IElement AppendChild(IElement child) => throw NI();
        public IElementCollection GetElementsByTagName(string name) => throw NI();
    }

    public class Window : IWindow
    {
        readonly WebBrowser b;
        internal Window(WebBrowser browser) { b = browser; }

        public IDocument Document => b.Document;
        public string Name { get; set; } = "";
        public IWindow Parent => null;
        public IWindow Top => this;
        public string StatusText => "";
        public IWindowCollection Frames => throw NI();
        public IHistory History => throw NI();
        public void AttachEventHandler(string name, EventHandler handler) { }
        public void DetachEventHandler(string name, EventHandler handler) { }
        public void Focus() { }
        public void Open(string url) => b.Go(url);
        public void ScrollTo(int x, int y) { }
        public event EventHandler Load, Unload, OnFocus, OnBlur, Error, Scroll;
    }
}
