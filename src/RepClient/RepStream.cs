namespace RepClient
{
    using System;
    using System.Net.Sockets;
    using System.Threading;
    /// <summary>
    /// Etats du lien de réplication
    /// </summary>
    [Flags]
    public enum REPTYPE_LINKSTATE
    {
        CLOSED = 0,
        OPEN = 1,
    }

    /// <summary>
    /// Changement d'état du lien de réplication
    /// </summary>
    public delegate void RepClientEventHandler(RepStream Replicateur);

    /// <summary>
    /// API web du serveur de réplication
    /// </summary>
    public class WebAPI
    {
        private string _Address;

        //-------------------------------------------------------------------------
        public WebAPI(string address)
        {
            _Address = address.TrimEnd('/');
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Adresse d'une application web du serveur : l'adresse de l'API suivie du chemin
        /// </summary>
        public Uri CreateURIWebApp(string path)
        {
            return new Uri(_Address + path);
        }
    }

    /// <summary>
    /// Lien de réplication : une connexion TCP au serveur, rétablie quand elle tombe
    /// </summary>
    public class RepStream
    {
        private Uri _Server;
        private SynchronizationContext _UI;

        /// <summary>
        /// Etat du lien, mis à jour dans le fil de l'interface
        /// </summary>
        public REPTYPE_LINKSTATE LinkState { get; private set; }

        public WebAPI WebAPI { get; private set; }

        /// <summary>
        /// Levé dans le fil de l'interface à chaque changement d'état du lien
        /// </summary>
        public event RepClientEventHandler LinkStatusChange;

        //-------------------------------------------------------------------------
        /// <summary>
        /// Ouvre le lien vers le serveur (tcp://hôte:port) ; à appeler depuis le fil de l'interface
        /// </summary>
        public void Open(string server, string webAPI)
        {
            _Server = new Uri(server);
            WebAPI = new WebAPI(webAPI);
            _UI = SynchronizationContext.Current ?? new SynchronizationContext();
            new Thread(Run) { IsBackground = true }.Start();
        }

        //-------------------------------------------------------------------------
        private void Run()
        {
            byte[] buffer = new byte[256];
            while (true)
            {
                bool open = false;
                try
                {
                    using (TcpClient client = new TcpClient(_Server.Host, _Server.Port))
                    {
                        open = true;
                        SetState(REPTYPE_LINKSTATE.OPEN);
                        // Le serveur ne parle pas sur ce lien : la lecture ne rend 0 que quand il le ferme
                        while (client.GetStream().Read(buffer, 0, buffer.Length) > 0) { }
                    }
                }
                catch (Exception) { }
                if (open)
                    SetState(REPTYPE_LINKSTATE.CLOSED);
                Thread.Sleep(1000);
            }
        }

        //-------------------------------------------------------------------------
        private void SetState(REPTYPE_LINKSTATE state)
        {
            _UI.Post(s =>
            {
                LinkState = state;
                if (LinkStatusChange != null)
                    LinkStatusChange(this);
            }, null);
        }
    }
}
