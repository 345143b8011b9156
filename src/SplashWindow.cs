/*
 * Startup form that paints a loaded image, or plain white, inside a one-pixel black border, and
 * shows version and publisher text. The host reports progress through PluginLoaded while
 * extensions load. The constructor builds the contributor list into labelDevs, but that label
 * stays hidden until Ctrl+D is pressed.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
namespace Polaris
{
    /// <summary>
    /// Fenêtre de démarrage
    /// </summary>
    public class SplashWindow : Form
    {
        /// <summary>
        /// Charge une image 
        /// </summary>
        Image _SplashImg = null;

        private System.ComponentModel.IContainer components = null;
        private VegaControl.VLabel labelEditor;
        private VegaControl.VLabel labelVersion;
        private VegaControl.VLabel labelThx;
        private VegaControl.VLabel labelThxList;
        private VegaControl.VLabel labelPlugin;
        private VegaControl.VLabel labelDevs;

        /// <summary>
        /// L'extension en cours de réalisation
        /// </summary>
        public string PluginLoaded
        {
            set
            {
                // An empty string selects the generic startup message; any other value is shown in
                // guillemets as the extension being loaded.
                if (value == "")
                    labelPlugin.Text = LoadPack.Translate("Démarrage du programme en cours...");
                else
                    labelPlugin.Text = LoadPack.StringFormat("Chargement de l'extension : \n«{0}»", value);
                // Pending messages are processed here so the new text is painted even while the
                // caller's loading loop holds the UI thread.
                Application.DoEvents();
            }
        }

        #region Constructeurs

        /// <summary>
        /// Tableau contenant les noms des intervenants
        /// </summary>
        /// <returns></returns>
        public static string[] GetIntervenants()
        {
            // Order matters: each name is grouped under the nearest heading (entry ending in ':')
            // before it when the constructor builds the text.
            return new string[]
            {
                "DÉVELOPPEMENT :",
                "Lucas FAURE", "Marc DELORME", "Hugo BERNIER", "Thomas RIVAL",
                "GRAPHISMES :",
                "Claire DUVAL", "Pierre LANDRY", "Antoine MOREL",
                "QUALITÉ :",
                "Sophie GARNIER", "Élodie PERRIN"
            };
        }

        /// <summary>
        /// Constructeur principal du SplashWindow
        /// </summary>
        public SplashWindow()
        {
            InitializeComponent();
            // If the image cannot be loaded, the failure is swallowed and _SplashImg stays null,
            // so OnPaintBackground falls back to a white fill.
            try
            {
                _SplashImg = LoadPack.GetImage("splash");
            }
            catch { }

            // Setting the property here shows the startup message before any extension is
            // reported.
            PluginLoaded = "";
            labelEditor.Text = LoadPack.StringFormat("{0} est développé, édité par la société {1} et distribué par NORDIS DIFFUSION. Tous droits réservés, {2}.", LoadPack.ProductName, LoadPack.PublisherName, DateTime.Now.Year);
            // "RC" is inserted only for beta builds; category and certificate are concatenated
            // with no separator between them.
            labelVersion.Text = LoadPack.StringFormat("Version {0} {1} Certificat {2}{3}", LoadPack.ProductVersionToString(), (LoadPack.Beta ? "RC" : ""), LoadPack.Categorie, LoadPack.Certificat);

            StringBuilder str = new StringBuilder();
            // Counts names written since the last heading; it is used only to decide whether a
            // comma is needed before the next name.
            int cpt = 0;
            foreach (string intervenant in GetIntervenants())
            {
                // Entries ending in ':' are section headings. Each starts a new paragraph followed
                // by an indented line, and resets the counter so the first name after it gets no
                // leading comma. This gives e.g. "QUALITÉ :\n            Sophie GARNIER, Élodie
                // PERRIN". An empty entry would throw on intervenant[intervenant.Length - 1].
                if (intervenant[intervenant.Length - 1] == ':')
                {
                    str.Append("\n");
                    // A blank line precedes a heading only when names were written since the
                    // previous one, so the first heading gets a single leading newline.
                    if (cpt != 0)
                        str.Append("\n");
                    cpt = 0;
                    str.Append(intervenant);
                    str.Append("\n            ");
                    continue;
                }
                if (cpt != 0)
                    str.Append(", ");
                cpt++;
                str.Append(intervenant);

            }
            // Only the last group is closed with a period; earlier groups end at the line break
            // before the next heading.
            str.Append(".");
            labelDevs.Visible = false;
            labelDevs.Text = str.ToString();
        }
        #endregion

        /// <summary>
        /// Affiche une image
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The image is drawn at its own size from the top-left corner, with no scaling to the
            // 640x400 client area.
            if (_SplashImg != null)
                e.Graphics.DrawImage(_SplashImg, new Point());
            else
                e.Graphics.Clear(Color.White);
        }
        /// <summary>
        /// Bordure noire autour de la fenêtre
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The pen covers one pixel past the given width and height, so subtracting 1 keeps the
            // right and bottom edges inside the form.
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// Permet de voir la liste des intervenants
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the exact Ctrl+D combination matches; the key is still passed on to the base
            // handling.
            if (keyData == (Keys.D | Keys.Control))
                labelDevs.Visible = true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelDevs = new VegaControl.VLabel();
            this.labelPlugin = new VegaControl.VLabel();
            this.labelThxList = new VegaControl.VLabel();
            this.labelThx = new VegaControl.VLabel();
            this.labelVersion = new VegaControl.VLabel();
            this.labelEditor = new VegaControl.VLabel();
            this.SuspendLayout();
            // 
            // labelDevs
            // 
            this.labelDevs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDevs.BackColor = System.Drawing.Color.Transparent;
            this.labelDevs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevs.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDevs.Location = new System.Drawing.Point(12, 75);
            this.labelDevs.Name = "labelDevs";
            this.labelDevs.Size = new System.Drawing.Size(407, 204);
            this.labelDevs.TabIndex = 8;
            this.labelDevs.UseWaitCursor = true;
            // 
            // labelPlugin
            // 
            this.labelPlugin.BackColor = System.Drawing.Color.Transparent;
            this.labelPlugin.ColorFix = true;
            this.labelPlugin.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlugin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelPlugin.Location = new System.Drawing.Point(240, 279);
            this.labelPlugin.Name = "labelPlugin";
            this.labelPlugin.Size = new System.Drawing.Size(230, 42);
            this.labelPlugin.TabIndex = 6;
            this.labelPlugin.Text = "Chargement plugin.";
            this.labelPlugin.UseWaitCursor = true;
            // 
            // labelThxList
            // 
            this.labelThxList.BackColor = System.Drawing.Color.Transparent;
            this.labelThxList.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThxList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelThxList.Location = new System.Drawing.Point(31, 47);
            this.labelThxList.Name = "labelThxList";
            this.labelThxList.Size = new System.Drawing.Size(240, 28);
            this.labelThxList.TabIndex = 5;
            this.labelThxList.Text = "PostgreSQL, NpgSQL, Tao/OpenGL, PDFReport, SharpZipLib, TortoiseSVN, Gimp,  Mono, SSH.NET";
            this.labelThxList.UseWaitCursor = true;
            // 
            // labelThx
            // 
            this.labelThx.BackColor = System.Drawing.Color.Transparent;
            this.labelThx.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelThx.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelThx.Location = new System.Drawing.Point(13, 9);
            this.labelThx.Name = "labelThx";
            this.labelThx.Size = new System.Drawing.Size(258, 29);
            this.labelThx.TabIndex = 4;
            this.labelThx.Text = "Nous utilisons les implémentations libres ou assimilées de technologies suivantes :";
            this.labelThx.UseWaitCursor = true;
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelVersion.Location = new System.Drawing.Point(12, 329);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(315, 20);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "Version 0.9.000.0000";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelVersion.UseWaitCursor = true;
            // 
            // labelEditor
            // 
            this.labelEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEditor.BackColor = System.Drawing.Color.Transparent;
            this.labelEditor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelEditor.Location = new System.Drawing.Point(12, 363);
            this.labelEditor.Name = "labelEditor";
            this.labelEditor.Size = new System.Drawing.Size(396, 30);
            this.labelEditor.TabIndex = 1;
            this.labelEditor.Text = "-";
            this.labelEditor.UseWaitCursor = true;
            // 
            // SplashWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.ControlBox = false;
            this.Controls.Add(this.labelDevs);
            this.Controls.Add(this.labelPlugin);
            this.Controls.Add(this.labelThxList);
            this.Controls.Add(this.labelThx);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
        }
    }
}
