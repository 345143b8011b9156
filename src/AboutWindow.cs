/*
 * Shows a fixed-size window with one label that fills it and lists, one per line, the product
 * name, the formatted version (tagged RC for a prerelease), the publisher, and the credits taken
 * from the splash window.
 */
namespace Polaris
{
    using AvForm;
    using LoadResources;
    using System.Windows.Forms;
    /// <summary>
    /// A propos : produit, version, éditeur et intervenants
    /// </summary>
    public class AboutWindow : VForm
    {
        //-------------------------------------------------------------------------
        public AboutWindow()
        {
            Text = LoadPack.Translate("A propos...");
            ClientSize = new System.Drawing.Size(400, 300);
            // With no prerelease the format still puts a space before the empty tag, giving
            // "Version 0.9.000.0000 \n".
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = LoadPack.ProductName + "\n"
                    + LoadPack.StringFormat("Version {0} {1}", LoadPack.ProductVersionToString(), (LoadPack.Beta ? "RC" : "")) + "\n"
                    + LoadPack.PublisherName + "\n\n"
                    + string.Join("\n", SplashWindow.GetIntervenants()),
            });
        }
    }
}
