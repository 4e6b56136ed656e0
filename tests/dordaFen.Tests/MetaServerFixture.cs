using System;
using System.Net;
using System.Net.Sockets;
using MetaServer;

namespace dordaFen.Tests
{
    /// <summary>
    /// Starts the search service stand-in on a free port and makes it the default proxy, as the
    /// program is pointed at it.
    /// </summary>
    public class MetaServerFixture : IDisposable
    {
        private readonly Server server;

        private readonly IWebProxy previousProxy = WebRequest.DefaultWebProxy;

        public MetaServerFixture()
        {
            var port = FreePort();
            server = new Server(port, AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = previousProxy;
            server.Dispose();
        }
    }
}
