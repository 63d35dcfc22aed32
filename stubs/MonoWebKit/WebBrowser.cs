// A stand-in for the browser engine (renderer) that Mono's WebBrowser loads when
// MONO_BROWSER_ENGINE=webkit. It draws nothing: the real work (loading, CSS, scripts)
// is handed to AngleSharp, AngleSharp.Css and AngleSharp.Js.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Io;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;
using ADocument = AngleSharp.Dom.IDocument;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        internal static System.Exception NI() => new NotImplementedException();

        static readonly IConfiguration config = Configuration.Default
            .WithDefaultLoader(new LoaderOptions { IsResourceLoadingEnabled = true })
            .With(new FileRequester()).WithCss().WithJs();

        SynchronizationContext ui;                  // posts load results to the UI thread
        System.Windows.Forms.WebBrowser host;       // the control that created this engine
        WebBrowserNavigatingEventArgs navigating;   // what the control's Navigating handlers saw
        CancellationTokenSource pending;            // the load in progress, if any
        int loadId;
        readonly Document doc;
        readonly Window window;

        internal ADocument Current;                 // the document shown now
        internal string CurrentUrl = "about:blank";

        public WebBrowser()
        {
            doc = new Document(this);
            window = new Window(this);
            Current = BrowsingContext.New(config).GetService<AngleSharp.Html.Parser.IHtmlParser>().ParseDocument("");
        }

        // Called once, from the WebBrowserBase constructor. A later call keeps the document.
        public bool Load(IntPtr handle, int width, int height)
        {
            if (ui != null) return true;
            ui = new WindowsFormsSynchronizationContext();
            host = Control.FromHandle(handle) as System.Windows.Forms.WebBrowser;
            // Mono raises Navigating from LoadStarted but does not hand Cancel back: watch it here.
            if (host != null) host.Navigating += (s, e) => navigating = e;
            return true;
        }

        // Called when the control is disposed (not when it moves to another parent).
        public void Shutdown() => Cancel();

        public bool Initialized => ui != null;
        public IWindow Window => window;
        public IDocument Document => doc;
        public INavigation Navigation => this;
        public bool Offline { get; set; }

        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }

        public void Render(byte[] data) => Render(Encoding.UTF8.GetString(data));
        public void Render(string html) => Begin("about:blank", html);
        public void Render(string html, string uri, string contentType) => Begin(uri ?? "about:blank", html);
        public void ExecuteScript(string script) => doc.InvokeScript(script);

        // INavigation
        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public int HistoryCount => 0;
        // No history: Mono's control has marked itself busy before these calls; undo that.
        public bool Back() { Restore(); return false; }
        public bool Forward() { Restore(); return false; }
        public void Home() => Restore();
        public void Reload() => Go(CurrentUrl);
        public void Reload(ReloadOption option) => Go(CurrentUrl);
        public void Go(int offset) { }
        public void Go(int offset, bool relative) { }
        public void Go(string url, LoadFlags flags) => Go(url);

        public void Go(string url)
        {
            url = Uri.TryCreate(url, UriKind.Absolute, out Uri u) ? u.AbsoluteUri : new Uri(Path.GetFullPath(url)).AbsoluteUri;
            var e = new LoadStartedEventArgs(url, "");
            navigating = null;
            LoadStarted?.Invoke(this, e);
            if (e.Cancel || (navigating != null && navigating.Cancel))
                Restore();
            else
                Begin(url, null);
        }

        public void Stop()
        {
            Cancel();
            Restore();
        }

        void Cancel()
        {
            Interlocked.Increment(ref loadId);
            Interlocked.Exchange(ref pending, null)?.Cancel();
        }

        // A cancelled or stopped load leaves the old document; Mono's control has already
        // marked itself busy (Document null) and would stay so, since no LoadFinished follows.
        void Restore()
        {
            if (pending != null || host == null) return;
            try
            {
                const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(WebBrowserBase).GetField("documentReady", f)?.SetValue(host, true);
                typeof(System.Windows.Forms.WebBrowser).GetField("readyState", f)?.SetValue(host, WebBrowserReadyState.Complete);
            }
            catch { }
        }

        // As a browser does, starts fetching once the UI thread is back in its message loop, so
        // that the caller can still write the files the page uses. Loads off the UI thread (no
        // synchronization context there, so nothing waits on the UI thread), then swaps the
        // document and raises the events on the UI thread.
        void Begin(string url, string html)
        {
            Cancel();
            var cts = pending = new CancellationTokenSource();
            int id = loadId;
            var sync = ui ?? new WindowsFormsSynchronizationContext();
            sync.Post(_ => Task.Run(async () =>
            {
                if (cts.IsCancellationRequested) return;
                var context = BrowsingContext.New(config);
                ADocument d = null;
                try
                {
                    d = html != null
                        ? await context.OpenAsync(r => r.Content(html).Address(url), cts.Token)
                        : await context.OpenAsync(url, cts.Token);
                }
                catch { }
                if (cts.IsCancellationRequested) return;
                if (d == null)
                    d = await context.OpenAsync(r => r.Content("").Address(url));
                sync.Post(__ => Finish(id, cts, d, url), null);
            }), null);
        }

        void Finish(int id, CancellationTokenSource cts, ADocument d, string url)
        {
            if (id != loadId || cts.IsCancellationRequested) return;
            pending = null;
            Current = d;
            CurrentUrl = url;
            doc.Reset();
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick,
            MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    // Serves file: URLs (pages and their style sheets and scripts) from the disk, read at once
    // and without locking the file, as a browser does.
    sealed class FileRequester : BaseRequester
    {
        public override bool SupportsProtocol(string protocol) => protocol == "file";

        protected override Task<IResponse> PerformRequestAsync(Request request, CancellationToken cancel)
        {
            string path = new Uri(request.Address.Href).LocalPath;
            bool found = File.Exists(path);
            var content = new MemoryStream();
            if (found)
                using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    file.CopyTo(content);
            content.Position = 0;
            return Task.FromResult<IResponse>(new DefaultResponse
            {
                Address = request.Address,
                StatusCode = found ? HttpStatusCode.OK : HttpStatusCode.NotFound,
                Content = content,
            });
        }
    }
}
