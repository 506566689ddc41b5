// Stand-in for the Microsoft.Web.WebView2.Core types that ActivityForm uses: Edge WebView2 is a browser
// engine that exists only on Windows, so nothing here renders or runs a page. The page that the form
// navigates to is kept (Page), every script the form runs is kept in order (Scripts) and answers "null",
// and PostMessageFromPage delivers a message as the page's window.chrome.webview.postMessage would.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        private readonly WinForms.WebView2 _owner;
        private readonly List<string> _scripts = new List<string>();

        internal CoreWebView2(WinForms.WebView2 owner) => _owner = owner;

        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();

        /// <summary>The HTML of the last NavigateToString.</summary>
        public string? Page { get; private set; }

        /// <summary>The scripts given to ExecuteScriptAsync, in order.</summary>
        public IReadOnlyList<string> Scripts => _scripts;

        public void NavigateToString(string htmlContent)
        {
            Page = htmlContent;
            _owner.RaiseNavigationCompleted(new CoreWebView2NavigationCompletedEventArgs());
        }

        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            _scripts.Add(javaScript);
            return Task.FromResult("null");
        }

        /// <summary>Delivers a message as the page would post it (raises WebMessageReceived).</summary>
        public void PostMessageFromPage(string message)
        {
            _owner.RaiseWebMessageReceived(new CoreWebView2WebMessageReceivedEventArgs(message));
        }
    }

    public class CoreWebView2Settings
    {
        public bool AreDefaultContextMenusEnabled { get; set; } = true;

        public bool AreDevToolsEnabled { get; set; } = true;

        public bool IsZoomControlEnabled { get; set; } = true;
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string? browserExecutableFolder = null,
            string? userDataFolder = null, CoreWebView2EnvironmentOptions? options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string _message;

        internal CoreWebView2WebMessageReceivedEventArgs(string message) => _message = message;

        public string TryGetWebMessageAsString() => _message;
    }

    public class WebView2RuntimeNotFoundException : Exception
    {
    }
}
