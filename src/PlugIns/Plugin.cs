namespace PlugIns
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    /// <summary>
    /// Extension du programme : un nom, une priorité et des entrées de menu
    /// </summary>
    public abstract class Plugin
    {
        //-------------------------------------------------------------------------
        protected abstract int GetPriority();
        //-------------------------------------------------------------------------
        protected abstract string GetName();
        //-------------------------------------------------------------------------
        protected abstract PluginEntry[] GetEntries();

        //-------------------------------------------------------------------------
        /// <summary>
        /// Charge les extensions du programme par priorité croissante, annonce le nom de chacune
        /// et rend toutes leurs entrées dans cet ordre
        /// </summary>
        public static List<PluginEntry> LoadAll(Action<string> loading)
        {
            List<PluginEntry> entries = new List<PluginEntry>();
            IEnumerable<Plugin> plugins = typeof(Plugin).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Plugin)) && !t.IsAbstract)
                .Select(t => (Plugin)Activator.CreateInstance(t))
                .OrderBy(p => p.GetPriority());
            foreach (Plugin plugin in plugins)
            {
                loading(plugin.GetName());
                entries.AddRange(plugin.GetEntries());
            }
            return entries;
        }
    }
}
