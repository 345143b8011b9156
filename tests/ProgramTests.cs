/*
 * Tests startup and the help menu windows with real Windows Forms objects. Program.Start builds
 * the menu bar from the extensions, Open clicks an entry and returns the newest form of a type,
 * and Until pumps messages until a condition holds. Tests in the assembly run one at a time, since
 * they share Application.OpenForms, the UI culture, and files in the base directory and the system
 * folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AvForm;
using Polaris.Utilitaires;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polaris.Tests
{
    /// <summary>
    /// Le démarrage, la fenêtre de démarrage, la barre de menus et les fenêtres du menu d'aide
    /// </summary>
    public class ProgramTests
    {
        //-------------------------------------------------------------------------
        /// <summary>
        /// Traite les messages de l'interface jusqu'à ce que la condition soit vraie
        /// </summary>
        internal static void Until(Func<bool> done)
        {
            // The loop allows up to 500 rounds of 20 ms, about ten seconds. The condition is
            // checked before each round, so a condition that is already true costs nothing.
            for (int i = 0; i < 500 && !done(); i++)
            {
                // Pumping messages runs callbacks posted to this thread, such as RepStream link
                // state changes.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // A timeout fails the assertion instead of returning silently.
            Assert.True(done());
        }

        //-------------------------------------------------------------------------
        private static string[] Items(ToolStripItemCollection items)
        {
            // Separators read as "-", so a separator followed by About gives { "-", "&A propos..."
            // }.
            return items.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "-" : i.Text).ToArray();
        }

        //-------------------------------------------------------------------------
        private static ToolStripItem Entry(MainWindow main, string menu, string text)
        {
            // Matching is on the exact text, & mnemonic included; First throws when nothing
            // matches.
            ToolStripMenuItem top = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == menu);
            return top.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        //-------------------------------------------------------------------------
        internal static T Open<T>(MainWindow main, string menu, string text) where T : Form
        {
            // For a VFormPluginEntry, the click shows a new window, and the last open form of the
            // type is that one.
            Entry(main, menu, text).PerformClick();
            return Application.OpenForms.OfType<T>().Last();
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void StartBuildsTheMenuBarFromTheExtensionsByPriority()
        {
            // The remote assistance entry is expected only when msra.exe exists in the system
            // folder.
            string msra = Environment.GetFolderPath(Environment.SpecialFolder.System).TrimEnd('/') + "/msra.exe";
            using (MainWindow main = Program.Start())
            {
                // Top menus are created in the order their first entries arrive, so this order
                // follows the extensions' priorities.
                Assert.Equal(new[] { "&Applications web", "&?" }, Items(main.MainMenuStrip.Items));
                string[] help = { "-", "&A propos...", "&Informations sur la licence...", "-" };
                if (File.Exists(msra))
                    help = new[] { "&Assistance à distance..." }.Concat(help).ToArray();
                Assert.Equal(help, Items(((ToolStripMenuItem)main.MainMenuStrip.Items[1]).DropDownItems));
                Assert.Equal(new[] { "Inventaire par code-barres", "Sortie de stock", "Entrée de stock", "Rayonnage", "Compagnon" },
                    Items(((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems));
            }
            Assert.Empty(Application.OpenForms.OfType<SplashWindow>());
        }

        //-------------------------------------------------------------------------
        private class Splash : SplashWindow
        {
            public string Label(string name) { return Controls[name].Text; }
            public bool Credits() { return Controls["labelDevs"].Visible; }
            /// <summary>
            /// ProcessCmdKey is protected, so the subclass calls it with an empty message to
            /// simulate a key press.
            /// </summary>
            public void Key(Keys keys) { Message msg = new Message(); ProcessCmdKey(ref msg, keys); }
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void SplashShowsTheLoadingAndTheCreditsOnCtrlD()
        {
            using (Splash splash = new Splash())
            {
                splash.Show();
                Assert.Equal("Démarrage du programme en cours...", splash.Label("labelPlugin"));
                // Setting PluginLoaded replaces the startup text with the extension name between
                // guillemets.
                splash.PluginLoaded = "Aidesystem";
                Assert.Equal("Chargement de l'extension : \n«Aidesystem»", splash.Label("labelPlugin"));
                splash.Key(Keys.D);
                // D alone leaves the credits hidden; only Ctrl+D shows them.
                Assert.False(splash.Credits());
                splash.Key(Keys.D | Keys.Control);
                Assert.True(splash.Credits());
                Assert.Equal("\nDÉVELOPPEMENT :\n            Lucas FAURE, Marc DELORME, Hugo BERNIER, Thomas RIVAL"
                    + "\n\nGRAPHISMES :\n            Claire DUVAL, Pierre LANDRY, Antoine MOREL"
                    + "\n\nQUALITÉ :\n            Sophie GARNIER, Élodie PERRIN.", splash.Label("labelDevs"));
            }
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void MenuTextsComeFromTheLanguageFile()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pack");
            // The file goes in the Pack folder that LoadPack reads, and the folder is deleted in
            // finally.
            Directory.CreateDirectory(dir);
            // The first line's key "&A propos" lacks the dots before its tab, so it does not match
            // "&A propos..."; the second line turns that entry into "&About...".
            File.WriteAllText(Path.Combine(dir, "en.txt"), "&A propos\tX\n&A propos...\t&About...\n");
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // The UI culture chooses the language file, so it is saved first and restored in
            // finally.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            try
            {
                using (MainWindow main = Program.Start())
                    Assert.Equal("&About...", Entry(main, "&?", "&About...").Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Directory.Delete(dir, true);
            }
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void EntriesTheUserHasNoRightToAreLeftOut()
        {
            // Un droit qu'aucun utilisateur n'a
            IOLicence.CSTRights none = (IOLicence.CSTRights)2;
            // Flag 2 lies outside the current rights, which are only ADMIN or NONE, so A and C are
            // filtered out. N then gets no allowed entry and is never created, leaving one top
            // menu M that holds only B.
            using (MainWindow main = new MainWindow(new PlugIns.PluginEntry[]
            {
                new VFormPluginEntry("", "M|A", "", typeof(AboutWindow), none),
                new VFormPluginEntry("", "M|B", "", typeof(AboutWindow)),
                new VFormPluginEntry("", "N|C", "", typeof(AboutWindow), none),
            }))
                Assert.Equal(new[] { "B" }, Items(((ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single()).DropDownItems));
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void AboutShowsTheProductTheVersionAndTheCredits()
        {
            using (MainWindow main = Program.Start())
            using (AboutWindow about = Open<AboutWindow>(main, "&?", "&A propos..."))
                Assert.StartsWith("Polaris\nVersion 0.9.000.0000 \nPolaris\n\nDÉVELOPPEMENT :\nLucas FAURE\n", about.Controls[0].Text);
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void LicenceShowsWhatTheProgramHoldsAndTheRights()
        {
            // The test expects empty category and certificate metadata and a run under an
            // administrator account.
            using (MainWindow main = Program.Start())
            using (LicenceOptions licence = Open<LicenceOptions>(main, "&?", "&Informations sur la licence..."))
                Assert.Equal("Catégorie : \nCertificat : \nDroits : ADMIN", licence.Controls[0].Text);
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void RemoteAssistanceStartsMsraAsNovice()
        {
            string msra = Environment.GetFolderPath(Environment.SpecialFolder.System).TrimEnd('/') + "/msra.exe";
            // A shell script takes the place of msra.exe and writes its arguments to a temp file,
            // so the click can be checked.
            string args = Path.GetTempFileName();
            // Any existing content is kept here and written back in finally.
            string kept = File.Exists(msra) ? File.ReadAllText(msra) : null; // la copie du README
            File.WriteAllText(msra, "#!/bin/sh\necho \"$@\" > " + args + "\n");
            try
            {
                // RemoteAssistance starts the file without the shell, so the script must be
                // executable.
                System.Diagnostics.Process.Start("chmod", "+x " + msra).WaitForExit();
                using (MainWindow main = Program.Start())
                {
                    Assert.Equal("&Assistance à distance...", ((ToolStripMenuItem)main.MainMenuStrip.Items[1]).DropDownItems[0].Text);
                    Entry(main, "&?", "&Assistance à distance...").PerformClick();
                    // The process runs on its own, so the test waits for echo to write "/novice"
                    // followed by a newline.
                    Until(() => File.ReadAllText(args) == "/novice\n");
                    // RemoteAssistance closes itself in OnLoad, so every such form is disposed
                    // once shown.
                    Assert.True(Application.OpenForms.OfType<RemoteAssistance>().All(f => f.IsDisposed));
                }
            }
            finally
            {
                // If no file existed before, the script is deleted; otherwise the former content
                // is put back.
                if (kept == null)
                    File.Delete(msra);
                else
                    File.WriteAllText(msra, kept);
                File.Delete(args);
            }
        }
    }
}
