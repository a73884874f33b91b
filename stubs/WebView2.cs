// Stand-in for the WebView2 browser control (Microsoft.Web.WebView2), whose native runtime loader
// cannot run here: a plain browser that downloads a page (http or file) and shows its text, with
// only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>
    /// Unlike the real WebView2, which renders pages as a browser does, this stub is a read-only
    /// text box that shows the downloaded page text.
    /// </summary>
    public class WebView2 : TextBox
    {
        public WebView2()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Task EnsureCoreWebView2Async()
        {
            // Creates the core at once on the first call, while the real method starts the browser
            // runtime asynchronously.
            CoreWebView2 ??= new CoreWebView2(this);
            return Task.CompletedTask;
        }

        internal void ShowPage(string text, bool isSuccess)
        {
            Text = text;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = isSuccess });
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2WebResourceResponse
    {
        public int StatusCode { get; internal set; }
        public string ReasonPhrase { get; internal set; }
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            return new CoreWebView2WebResourceResponse { StatusCode = statusCode, ReasonPhrase = reasonPhrase };
        }
    }

    public class CoreWebView2
    {
        readonly WinForms.WebView2 view;
        // The stand-in loads documents alone, so a filter of any context applies to them.
        readonly List<Regex> filters = new List<Regex>();

        internal CoreWebView2(WinForms.WebView2 view) { this.view = view; }

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();

        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            // resourceContext is ignored here, while the real filter matches only requests of that
            // context.
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        public async void Navigate(string uri)
        {
            if (filters.Any(f => f.IsMatch(uri)))
            {
                var args = new CoreWebView2WebResourceRequestedEventArgs();
                WebResourceRequested?.Invoke(this, args);
                if (args.Response != null)
                {
                    view.ShowPage(args.Response.StatusCode + " " + args.Response.ReasonPhrase, false);
                    return;
                }
            }
            string text;
            bool isSuccess = true;
            try
            {
                using (var web = new WebClient { Encoding = Encoding.UTF8 })
                    text = await web.DownloadStringTaskAsync(uri);
            }
            catch (Exception ex)
            {
                text = ex.Message;
                isSuccess = false;
            }
            view.ShowPage(text, isSuccess);
        }
    }
}
