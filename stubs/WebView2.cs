// Stand-in for the browser control of the Microsoft.Web.WebView2 package, which needs Edge's
// runtime and does not paint under Mono: a plain control with the members WebApp uses, which
// shows the address it was sent to instead of the page. The build uses it off Windows only.
namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class WebView2 : Label, ISupportInitialize
    {
        private Uri _Source;

        public bool AllowExternalDrop { get; set; }
        public object CreationProperties { get; set; }
        public double ZoomFactor { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }
        public Color DefaultBackgroundColor { get { return BackColor; } set { BackColor = value; } }

        public Uri Source
        {
            get { return _Source; }
            set { _Source = value; Text = value.ToString(); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            CoreWebView2 = new CoreWebView2(this);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    using System;
    using System.Windows.Forms;

    public class CoreWebView2
    {
        private Control _View;

        public CoreWebView2(Control view) { _View = view; }

        // Shows the new address; like the real control, refuses what is not an absolute URI.
        public void Navigate(string uri) { _View.Text = new Uri(uri).AbsoluteUri; }
    }
}
