namespace LienSGBDM
{
    /// <summary>
    /// Liens du programme avec le serveur
    /// </summary>
    public static class SGBDM
    {
        /// <summary>
        /// Le lien de réplication du programme, ouvert au démarrage
        /// </summary>
        public static readonly RepClient.RepStream Replicateur = new RepClient.RepStream();
    }
}
