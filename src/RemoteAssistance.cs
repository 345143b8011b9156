namespace Polaris
{
    using AvForm;
    using System;
    using System.Diagnostics;
    using System.IO;
    /// <summary>
    /// Assistance à distance : lance msra.exe du dossier système pour inviter quelqu'un à aider
    /// </summary>
    public class RemoteAssistance : VForm
    {
        //-------------------------------------------------------------------------
        public RemoteAssistance()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.System).TrimEnd(Path.DirectorySeparatorChar);
            Process.Start(new ProcessStartInfo(dir + Path.DirectorySeparatorChar + "msra.exe", "/novice") { UseShellExecute = false });
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// L'assistance lancée, la fenêtre n'a plus rien à faire
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Close();
        }
    }
}
