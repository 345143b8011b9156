namespace Polaris
{
    using AvForm;
    using LoadResources;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    /// <summary>
    /// Fenêtre principale : la barre de menus des extensions
    /// </summary>
    public class MainWindow : VForm
    {
        //-------------------------------------------------------------------------
        /// <summary>
        /// Construit la barre de menus ; les entrées que l'utilisateur n'a pas le droit d'utiliser
        /// en sont écartées
        /// </summary>
        public MainWindow(IEnumerable<PlugIns.PluginEntry> entries)
        {
            MenuStrip menu = new MenuStrip();
            foreach (PlugIns.PluginEntry entry in entries.Where(e => e.Allowed))
            {
                string[] parts = entry.Menu.Split('|');
                ToolStripItemCollection items = menu.Items;
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    ToolStripMenuItem item = items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == parts[i]);
                    if (item == null)
                        items.Add(item = new ToolStripMenuItem(parts[i]));
                    items = item.DropDownItems;
                }
                // Une dernière partie vide marque une ligne de séparation
                if (parts[parts.Length - 1] == "")
                    items.Add(new ToolStripSeparator());
                else
                    items.Add(parts[parts.Length - 1], null, (s, e) => entry.Run());
            }
            MainMenuStrip = menu;
            Controls.Add(menu);
            Text = LoadPack.ProductName;
            ClientSize = new System.Drawing.Size(800, 500);
        }
    }
}
