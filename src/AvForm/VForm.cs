namespace AvForm
{
    using System.Windows.Forms;
    /// <summary>
    /// Fenêtre de base du programme
    /// </summary>
    public class VForm : Form
    {
        /// <summary>
        /// Bulles d'aide des contrôles de la fenêtre
        /// </summary>
        protected ToolTip vToolTip = new ToolTip();
    }
}
