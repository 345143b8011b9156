/*
 * Defines a menu entry that opens a window. Run creates the given form type through its
 * parameterless constructor and shows it, and Allowed is true only when the current rights contain
 * every flag the entry requires.
 */
namespace AvForm
{
    using Polaris.Utilitaires;
    using System;
    /// <summary>
    /// Entrée de menu qui ouvre une nouvelle fenêtre, réservée aux utilisateurs qui ont les droits
    /// </summary>
    public class VFormPluginEntry : PlugIns.PluginEntry
    {
        /// <summary>
        /// The type must derive from VForm and have a parameterless constructor, or Run throws.
        /// </summary>
        private Type _Form;
        /// <summary>
        /// NONE is zero, so (Rights &amp; 0) == 0 and the entry is always allowed. With ADMIN
        /// required, a NONE user gets 0 != 1 and the entry is left out of the menu.
        /// </summary>
        private IOLicence.CSTRights _Rights;

        //-------------------------------------------------------------------------
        public VFormPluginEntry(string name, string menu, string description, Type form)
            : this(name, menu, description, form, IOLicence.CSTRights.NONE)
        {
        }

        //-------------------------------------------------------------------------
        public VFormPluginEntry(string name, string menu, string description, Type form, IOLicence.CSTRights rights)
            : base(menu)
        {
            _Form = form;
            _Rights = rights;
        }

        //-------------------------------------------------------------------------
        public override bool Allowed { get { return (IOLicence.Rights & _Rights) == _Rights; } }

        //-------------------------------------------------------------------------
        public override void Run()
        {
            ((VForm)Activator.CreateInstance(_Form)).Show();
        }
    }
}
