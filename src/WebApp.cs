/*
 * Form hosting a WebView2 control that shows a named web app served through the replication link's
 * web API; the derived classes only fix the title and app name. On Load it navigates if the link
 * is open and subscribes to link status changes: an open link reloads the app, any other state
 * blanks the page. Dispose removes the handler stored in _LinkChange. The designer's start URL is
 * replaced once a navigation succeeds.
 */
namespace Polaris
{
	using AvForm;
	using RepClient;
	using System;
	using System.Windows.Forms;
    /// <summary>
    /// applications internes web
    /// </summary>
    public class WebApp : VForm
    {
        /// <summary>
        /// Prefixed with "/" to form the app path, e.g. "invbar" gives "/invbar"; with the
        /// parameterless constructor it stays null and the path is just "/".
        /// </summary>
        private string _NameApp;
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        /// <summary>
        /// Kept so Dispose can remove the same delegate instance that was added.
        /// </summary>
        private RepClientEventHandler _LinkChange;

        //----------------------------------------------------------
        public WebApp()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------
        public WebApp(string Titre, string NameApp)
            : this()
        {
            Text = Titre;
            _NameApp = NameApp;
        }

		//-----------------------------------------------------------------------
		private void WebApp_Load(object sender, EventArgs e)
		{
            LoadApp();

            // Runs on every link state change for the life of the form: reopening the link reloads
            // the app, any other state blanks the view. The handler is detached when the form is disposed.
            LienSGBDM.SGBDM.Replicateur.LinkStatusChange += _LinkChange = new RepClientEventHandler((RepClient.RepStream Replicateur) =>
                {
                    // Before WebView2 has initialized, CoreWebView2 is null, so a link loss at
                    // that point leaves the view untouched.
                    if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.REPTYPE_LINKSTATE.OPEN) == RepClient.REPTYPE_LINKSTATE.OPEN)
                        LoadApp();
                    else
                        if (webView21.CoreWebView2 != null)
                            webView21.CoreWebView2.Navigate("about:blank");
                });
        }
		//-----------------------------------------------------------------------
		void LoadApp()
		{
            // Nothing happens unless the OPEN flag is set. Any failure while building the URI or
            // setting Source is swallowed, and the current page is left as is.
            if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.REPTYPE_LINKSTATE.OPEN) == RepClient.REPTYPE_LINKSTATE.OPEN)
                try
                {
                    webView21.Source = LienSGBDM.SGBDM.Replicateur.WebAPI.CreateURIWebApp("/" + _NameApp);
                }
                catch { }
        }

        //-----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Detaching ensures the replicator no longer references this form or calls into it
            // after disposal.
            if (disposing)
                LienSGBDM.SGBDM.Replicateur.LinkStatusChange -= _LinkChange;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-----------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
            this.SuspendLayout();
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView21.Location = new System.Drawing.Point(2, 2);
            this.webView21.Name = "webView21";
            this.webView21.Size = new System.Drawing.Size(780, 557);
            this.webView21.Source = new System.Uri("https://www.microsoft.com", System.UriKind.Absolute);
            this.webView21.TabIndex = 7;
            this.vToolTip.SetToolTip(this.webView21, "");
            this.webView21.ZoomFactor = 1D;
            // 
            // WebApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.webView21);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "WebApp";
            this.ShowInTaskbar = true;
            this.Text = "Form1";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.WebApp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Each subclass passes a fixed window title and app name, and adds no behaviour of its own.
    /// </summary>
    public class WebAppInvBar : WebApp
    {
        public WebAppInvBar() : base("Inventaire par code-barres", "invbar")
        {
        }
    }

    public class WebAppSortieBar : WebApp
    {
        public WebAppSortieBar() : base("Sortie de stock", "sortiebar")
        {
        }
    }

    public class WebAppEntreeBar : WebApp
    {
        public WebAppEntreeBar() : base("Entrée de stock", "entreebar")
        {
        }
    }

    public class WebAppRayonnage : WebApp
    {
        public WebAppRayonnage() : base("Rayonnage", "rayonnage")
        {
        }
    }

    public class WebAppCompagnon : WebApp
    {
        public WebAppCompagnon() : base("Compagnon", "compagnon")
        {
        }
    }
}
