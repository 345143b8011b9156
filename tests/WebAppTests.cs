/*
 * Tests the replication link against a loopback TcpListener that the tests raise and drop at will.
 * Each test installs a Windows Forms synchronization context, so RepStream posts its state changes
 * to the test thread, where Until pumps them. FreePort picks a port, Up listens and accepts one
 * connection into _Link, and Down waits for that connection, then closes it and the listener.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RepClient;
using Xunit;

namespace Polaris.Tests
{
    /// <summary>
    /// Le lien de réplication, avec un serveur sur cette machine, et les applications web qui le lisent
    /// </summary>
    public class WebAppTests
    {
        private TcpListener _Server;
        private TcpClient _Link;

        //-------------------------------------------------------------------------
        private int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system choose a free port, which is read back before stopping so Up
            // can listen there later.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        //-------------------------------------------------------------------------
        private void Up(int port)
        {
            _Server = new TcpListener(IPAddress.Loopback, port);
            // ReuseAddress lets Up listen again on the same port right after Down stopped the
            // previous listener.
            _Server.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _Server.Start();
            // Only one connection is accepted for each Up, and the callback runs on a pool thread.
            _Server.BeginAcceptTcpClient(r => _Link = _Server.EndAcceptTcpClient(r), null);
        }

        //-------------------------------------------------------------------------
        private void Down()
        {
            // Waiting for the accepted client keeps Down from stopping while a connection is still
            // pending.
            ProgramTests.Until(() => _Link != null);
            _Link.Close();
            _Link = null;
            _Server.Stop();
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void TheLinkNoticesADropAndReconnects()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            int port = FreePort();
            Up(port);
            RepStream link = new RepStream();
            int changes = 0;
            link.LinkStatusChange += l => changes++;
            link.Open("tcp://127.0.0.1:" + port, "http://127.0.0.1:1");
            // Expects three changes in order: open, then closed once the server drops the
            // connection, then open again after the link's one-second retry.
            ProgramTests.Until(() => link.LinkState == REPTYPE_LINKSTATE.OPEN && changes == 1);
            Down();
            // Closing the server side makes the client's read return 0, which marks the link
            // closed.
            ProgramTests.Until(() => link.LinkState == REPTYPE_LINKSTATE.CLOSED && changes == 2);
            Up(port);
            ProgramTests.Until(() => link.LinkState == REPTYPE_LINKSTATE.OPEN && changes == 3);
            Down();
        }

        //-------------------------------------------------------------------------
        [Fact]
        public void AWebAppShowsTheServersAppWhileTheLinkIsOpen()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            int port = FreePort();
            LienSGBDM.SGBDM.Replicateur.Open("tcp://127.0.0.1:" + port, "http://127.0.0.1:8091/");
            using (MainWindow main = Program.Start())
            using (WebAppInvBar app = ProgramTests.Open<WebAppInvBar>(main, "&Applications web", "Inventaire par code-barres"))
            {
                Control view = app.Controls[0];
                Assert.Equal("https://www.microsoft.com/", view.Text);
                Up(port);
                ProgramTests.Until(() => view.Text == "http://127.0.0.1:8091/invbar");
                Down();
                // After the drop the view is expected to show about:blank.
                ProgramTests.Until(() => view.Text == "about:blank");
            }
            // The event's backing field is read by reflection to check that disposing the app left
            // no handler on the shared replicator.
            Assert.Null(typeof(RepStream).GetField("LinkStatusChange", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LienSGBDM.SGBDM.Replicateur));
        }
    }
}
