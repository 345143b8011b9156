/*
 * Adds five menu entries under one translated top menu, each opening a web application window.
 * They require no rights, so every user sees them. The extension announces itself as "Applications
 * web" with priority 100 when extensions load.
 */
namespace Polaris
{
    using AvForm;
    using LoadResources;
    /// <summary>
    /// Extension des applications internes web
    /// </summary>
    public class WebAppPlugin : PlugIns.Plugin
    {
        //-------------------------------------------------------------------------
        protected override int GetPriority() { return 100; }
        //-------------------------------------------------------------------------
        protected override string GetName() { return "Applications web"; }
        //-------------------------------------------------------------------------
        protected override PlugIns.PluginEntry[] GetEntries()
        {
            // The trailing "|" splits each path into a top menu and an entry text; for example,
            // "&Applications web|Rayonnage" becomes the item Rayonnage under &Applications web.
            string menu = LoadPack.Translate("&Applications web") + "|";
            return new PlugIns.PluginEntry[]
            {
                new VFormPluginEntry("", menu + LoadPack.Translate("Inventaire par code-barres"), "", typeof(WebAppInvBar)),
                new VFormPluginEntry("", menu + LoadPack.Translate("Sortie de stock"), "", typeof(WebAppSortieBar)),
                new VFormPluginEntry("", menu + LoadPack.Translate("Entrée de stock"), "", typeof(WebAppEntreeBar)),
                new VFormPluginEntry("", menu + LoadPack.Translate("Rayonnage"), "", typeof(WebAppRayonnage)),
                new VFormPluginEntry("", menu + LoadPack.Translate("Compagnon"), "", typeof(WebAppCompagnon)),
            };
        }
    }
}
