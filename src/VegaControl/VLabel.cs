namespace VegaControl
{
    using System.Windows.Forms;
    /// <summary>
    /// Etiquette du programme
    /// </summary>
    public class VLabel : Label
    {
        /// <summary>
        /// Couleur fixe
        /// </summary>
        public bool ColorFix { get; set; }
    }
}
