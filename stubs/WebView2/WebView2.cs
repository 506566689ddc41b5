// Stand-in for the Microsoft.Web.WebView2.WinForms control (see Core.cs): an empty control that
// draws nothing, with the members that ActivityForm and its designer use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        public bool AllowExternalDrop { get; set; }

        public CoreWebView2CreationProperties? CreationProperties { get; set; }

        public Color DefaultBackgroundColor { get; set; } = Color.White;

        public double ZoomFactor { get; set; } = 1;

        public CoreWebView2? CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs>? NavigationCompleted;

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs>? WebMessageReceived;

        /// <summary>
        /// Unlike the real control, this ignores the environment and completes at once, creating
        /// CoreWebView2 synchronously without starting any browser process.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment? environment = null)
        {
            CoreWebView2 ??= new CoreWebView2(this);
            return Task.CompletedTask;
        }

        internal void RaiseNavigationCompleted(CoreWebView2NavigationCompletedEventArgs e) => NavigationCompleted?.Invoke(this, e);

        internal void RaiseWebMessageReceived(CoreWebView2WebMessageReceivedEventArgs e) => WebMessageReceived?.Invoke(this, e);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CoreWebView2CreationProperties
    {
    }
}
