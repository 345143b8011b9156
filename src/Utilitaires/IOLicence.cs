namespace Polaris.Utilitaires
{
    using System;
    using System.Security.Principal;
    /// <summary>
    /// Droits de l'utilisateur courant
    /// </summary>
    public static class IOLicence
    {
        /// <summary>
        /// Les droits
        /// </summary>
        [Flags]
        public enum CSTRights
        {
            NONE = 0,
            ADMIN = 1,
        }

        /// <summary>
        /// Droits de l'utilisateur courant : ADMIN pour un compte administrateur
        /// </summary>
        public static readonly CSTRights Rights =
            new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator) ? CSTRights.ADMIN : CSTRights.NONE;
    }
}
