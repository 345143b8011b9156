namespace Polaris
{
    using System;
    using System.Configuration;
    using System.Windows.Forms;
    /// <summary>
    /// Démarrage du programme
    /// </summary>
    public static class Program
    {
        //-------------------------------------------------------------------------
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            MainWindow main = Start();
            LienSGBDM.SGBDM.Replicateur.Open(ConfigurationManager.AppSettings["Replicateur"], ConfigurationManager.AppSettings["WebAPI"]);
            Application.Run(main);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Affiche la fenêtre de démarrage le temps de charger les extensions, puis rend la
        /// fenêtre principale avec leurs menus
        /// </summary>
        public static MainWindow Start()
        {
            SplashWindow splash = new SplashWindow();
            splash.Show();
            MainWindow main = new MainWindow(PlugIns.Plugin.LoadAll(name => splash.PluginLoaded = name));
            splash.Close();
            return main;
        }
    }
}
