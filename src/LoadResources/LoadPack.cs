/*
 * Reads program resources from a Pack folder beside the executable, and product facts from
 * attributes of the assembly that holds this class. Translate looks a text up in a tab-separated
 * file for the current language, and StringFormat formats the translated pattern. GetImage loads
 * PNG files from the same folder. Version, prerelease flag and metadata come from assembly
 * attributes.
 */
namespace LoadResources
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    /// <summary>
    /// Ressources du programme : le dossier Pack et les informations du produit
    /// </summary>
    public static class LoadPack
    {
        /// <summary>
        /// This is the assembly that contains LoadPack itself, not necessarily the entry assembly.
        /// </summary>
        private static readonly Assembly _Assembly = typeof(LoadPack).Assembly;
        private static readonly string _Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pack");

        //-------------------------------------------------------------------------
        /// <summary>
        /// Traduit un texte par Pack/langue.txt (lignes "texte TAB traduction"), sinon le rend tel quel
        /// </summary>
        public static string Translate(string text)
        {
            // The file is chosen from the UI culture and read again on each call, so a culture
            // change takes effect at once; for example, culture "en" reads Pack/en.txt.
            string file = Path.Combine(_Dir, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".txt");
            // The prefix includes the tab, so the key "&A propos" does not match a line for "&A
            // propos...". For text "&A propos..." and line "&A propos...\t&About...", the result
            // is "&About...". The first matching line wins.
            if (File.Exists(file))
                foreach (string line in File.ReadLines(file))
                    if (line.StartsWith(text + "\t", StringComparison.Ordinal))
                        return line.Substring(text.Length + 1);
            // A missing file or a missing line returns the text unchanged.
            return text;
        }

        //-------------------------------------------------------------------------
        public static string StringFormat(string format, params object[] args)
        {
            // The pattern is translated before formatting, so language lines are keyed by the
            // format string, {0} placeholders included.
            return string.Format(Translate(format), args);
        }

        //-------------------------------------------------------------------------
        public static Image GetImage(string name)
        {
            return Image.FromFile(Path.Combine(_Dir, name + ".png"));
        }

        //-------------------------------------------------------------------------
        public static string ProductName { get { return _Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product; } }

        //-------------------------------------------------------------------------
        public static string PublisherName { get { return _Assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company; } }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Version du programme, sous la forme 0.9.000.0000
        /// </summary>
        public static string ProductVersionToString()
        {
            Version v = _Assembly.GetName().Version;
            return string.Format("{0}.{1}.{2:000}.{3:0000}", v.Major, v.Minor, v.Build, v.Revision);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Préversion : la version porte une étiquette (0.9.0-rc)
        /// </summary>
        public static bool Beta { get { return _Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion.Split('+')[0].Contains("-"); } }

        //-------------------------------------------------------------------------
        public static string Categorie { get { return Metadata("Categorie"); } }

        //-------------------------------------------------------------------------
        public static string Certificat { get { return Metadata("Certificat"); } }

        //-------------------------------------------------------------------------
        private static string Metadata(string key)
        {
            // First throws InvalidOperationException when no metadata attribute has the key; if
            // several have it, the first one wins.
            return _Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
        }
    }
}
