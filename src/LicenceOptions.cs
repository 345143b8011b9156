/*
 * Shows a fixed-size window whose label gives the licence category and certificate from LoadPack,
 * and the current user's rights from IOLicence, which are ADMIN for an administrator account and
 * NONE otherwise.
 */
namespace Polaris
{
    using AvForm;
    using LoadResources;
    using Polaris.Utilitaires;
    using System.Windows.Forms;
    /// <summary>
    /// Informations sur la licence que le programme porte et droits de l'utilisateur courant
    /// </summary>
    public class LicenceOptions : VForm
    {
        //-------------------------------------------------------------------------
        public LicenceOptions()
        {
            Text = LoadPack.Translate("Informations sur la licence...");
            ClientSize = new System.Drawing.Size(400, 120);
            // Fill docking stretches the label over the whole 400 by 120 client area set just
            // above.
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = LoadPack.StringFormat("Catégorie : {0}\nCertificat : {1}\nDroits : {2}", LoadPack.Categorie, LoadPack.Certificat, IOLicence.Rights),
            });
        }
    }
}
