/*
 * Builds the help menu entries this plugin hands to the host, each labelled as the translated "&?"
 * text plus "|" and its own translated label. The list optionally opens with a remote assistance
 * entry, then a separator, the about window, the licence window (requiring ADMIN rights) and a
 * closing separator.
 */
namespace Polaris
{
	using AvForm;
	using LoadResources;
	using Polaris.Utilitaires;
	using System;
	using System.Collections.Generic;
	using System.IO;
	/// <summary>
    /// Classe d'entrée dans l'interface graphique
    /// </summary>
    public class AidePlugin : PlugIns.Plugin
    {
        //-------------------------------------------------------------------------
        protected override int GetPriority() { return 10000; }
        //-------------------------------------------------------------------------
        protected override string GetName() { return "Aidesystem"; }
        //-------------------------------------------------------------------------
        protected override PlugIns.PluginEntry[] GetEntries()
        {
            string menu = LoadPack.Translate("&?") + "|";
            // A trailing separator is trimmed so the join on the next check does not produce a
            // doubled separator.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.System).TrimEnd(Path.DirectorySeparatorChar);
            List<PlugIns.PluginEntry> list = new List<PlugIns.PluginEntry>();
            // Remote assistance is offered only when msra.exe exists in the system folder;
            // otherwise the list starts at the separator.
            if (File.Exists(dir + Path.DirectorySeparatorChar + "msra.exe"))
                list.Add(new VFormPluginEntry("", menu + LoadPack.Translate("&Assistance à distance..."), "", typeof(RemoteAssistance)));
            list.AddRange(new PlugIns.PluginEntry[]
            {
                new PluginMenuSeparator(menu),
                new VFormPluginEntry("", menu + LoadPack.Translate("&A propos..."), "", typeof(AboutWindow)),
                new VFormPluginEntry("", menu + LoadPack.Translate("&Informations sur la licence..."), "", typeof(LicenceOptions), IOLicence.CSTRights.ADMIN),
                new PluginMenuSeparator(menu),
            });
            return list.ToArray();
        }
    }
}
