namespace PlugIns
{
    /// <summary>
    /// Entrée de menu d'une extension ; son chemin sépare les menus par "|", la dernière partie
    /// est le texte de l'entrée
    /// </summary>
    public class PluginEntry
    {
        /// <summary>
        /// Chemin de l'entrée dans la barre de menus
        /// </summary>
        public string Menu { get; private set; }

        //-------------------------------------------------------------------------
        public PluginEntry(string menu)
        {
            Menu = menu;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// L'entrée est-elle permise à l'utilisateur courant ?
        /// </summary>
        public virtual bool Allowed { get { return true; } }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Action de l'entrée quand on la choisit
        /// </summary>
        public virtual void Run() { }
    }
}
