using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;

namespace LANBEREL.Tests
{
    /// <summary>
    /// The update server, a host we lack, answered on this machine: a free port on localhost, which
    /// the test names in the settings (inf:UpdateServerHost, inf:UpdateServerPort), and the test's
    /// service opened there at the address that the WCF factory builds from them.
    /// </summary>
    public static class LocalUpdateServer
    {
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static ServiceHost Open(object server, Type contract, int port)
        {
            var host = new ServiceHost(server);
            host.AddServiceEndpoint(contract, new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly),
                string.Format("http://localhost:{0}/UpdateService.svc", port));
            host.Open();
            return host;
        }
    }
}
