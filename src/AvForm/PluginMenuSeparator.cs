namespace AvForm
{
    /// <summary>
    /// Ligne de séparation dans un menu : le chemin finit par "|", le texte est vide
    /// </summary>
    public class PluginMenuSeparator : PlugIns.PluginEntry
    {
        //-------------------------------------------------------------------------
        public PluginMenuSeparator(string menu)
            : base(menu)
        {
        }
    }
}
