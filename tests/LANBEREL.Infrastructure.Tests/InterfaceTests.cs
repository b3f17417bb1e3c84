/*
 * Checks the WCF factory's proxy setup, its switch to an alternative info server, and the sync
 * client's chunked sending. Settings live in an in-memory dictionary. The factory is built in the
 * constructor from those settings and an endpoint made in code. xUnit makes a new instance for
 * each test, so values a test writes do not carry over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tests;
using Moq;
using TORDALOR.Utility.Misc;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class InterfaceTests
    {
        /// <summary>
        /// Settings held in memory, under the names the program stores them.
        /// </summary>
        private sealed class MemorySettings : IApplicationSettingsService
        {
            /// <summary>
            /// Public so a test can write values directly under the names the factory reads.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public T GetSetting<T>(string settingName)
            {
                return GetSetting(settingName, default(T));
            }

            public T GetSetting<T>(string settingName, T defaultValue)
            {
                object value;
                // A missing name returns the default. A present value is unboxed straight to T, so
                // a value stored with a different type throws InvalidCastException; values must be
                // stored with the exact type that is read.
                return Values.TryGetValue(settingName, out value) ? (T)value : defaultValue;
            }

            public void SaveSetting<T>(string name, T value)
            {
                Values[name] = value;
            }
        }

        /// <summary>
        /// A sync client over a fake service, sending content as every sync client does.
        /// </summary>
        private sealed class SyncClient : BaseWCFSyncClient<InfoServiceClient, IInfoService>
        {
            /// <summary>
            /// The base gets a factory for a client over a fake service, with the other two
            /// arguments null.
            /// </summary>
            public SyncClient() : base(() => FakeWcfClients.Client<InfoServiceClient, IInfoService>(new Mock<IInfoService>()), null, null) { }

            /// <summary>
            /// Exposes the protected SendContent; the third delegate always returns false.
            /// </summary>
            public void Send(Stream content, Action<byte[]> send) { SendContent(content, send, () => false); }
        }

        private readonly MemorySettings _settings = new MemorySettings();

        private readonly WcfFactory _factory;

        public InterfaceTests()
        {
            // The timeout is stored as an int and the interval as a double, matching the unboxing
            // rule above.
            _settings.Values["inf:WCFPingTimeoutSeconds"] = 5;
            _settings.Values["inf:WCFPingIntervalSeconds"] = 60.0;
            // The endpoint and the InfoService clients are made in code, as the factory's second
            // constructor allows, so no configuration file is read.
            var endpoint = new ChannelEndpointElement
            {
                Address = new Uri("http://localhost/InfoService.svc"),
                Contract = "InfoService.IInfoService",
                Name = "BasicHttpBinding_IInfoService",
                Binding = "basicHttpBinding"
            };
            // Proxies are built as InfoServiceClient on a basic HTTP binding at the address the
            // factory computes, and every contract gets the same endpoint element.
            _factory = new WcfFactory(_settings,
                (name, address) => new WCFProxyHelper<InfoServiceClient, IInfoService>(new InfoServiceClient(new BasicHttpBinding(), new EndpointAddress(address))),
                null, null, contract => endpoint, false);
        }

        [Fact]
        public void WcfFactory_CustomProxy_GoesOnTheBindingWithBasicLogin()
        {
            // UseCustom makes the factory take the host, port, login and password stored below.
            _settings.Values["inf:ProxyUsage"] = (int)ProxyUsage.UseCustom;
            _settings.Values["inf:ProxyServerHost"] = "proxy.local";
            _settings.Values["inf:ProxyServerPort"] = 3128;
            _settings.Values["inf:ProxyServerLogin"] = "user";
            _settings.Values["inf:ProxyServerPass"] = "secret";

            // Primary host and port only, with no alternative server; the helper is disposed after
            // the checks.
            using (var helper = _factory.CreateInfoServiceProxy("sos.local", 8080, null, null))
            {
                var binding = (BasicHttpBinding)helper.Proxy.Endpoint.Binding;

                // The address combines the given host and port with the endpoint's path.
                Assert.Equal(new Uri("http://sos.local:8080/InfoService.svc"), helper.Proxy.Endpoint.Address.Uri);
                Assert.False(binding.UseDefaultWebProxy);
                Assert.Equal(new Uri("http://proxy.local:3128"), binding.ProxyAddress);
                // Proxy login needs TransportCredentialOnly with Basic proxy credentials, and the
                // stored login and password land on the client credentials.
                Assert.Equal(BasicHttpSecurityMode.TransportCredentialOnly, binding.Security.Mode);
                Assert.Equal(HttpProxyCredentialType.Basic, binding.Security.Transport.ProxyCredentialType);
                Assert.Equal("user", helper.Proxy.ClientCredentials.UserName.UserName);
                Assert.Equal("secret", helper.Proxy.ClientCredentials.UserName.Password);
            }
        }

        [Fact]
        public void SyncClient_ContentOverOneChunk_IsSentByteForByte()
        {
            // 4 MiB plus 10 bytes, valued i mod 251 so the pattern never lines up with
            // power-of-two chunk edges; a chunk that is dropped, repeated or misplaced changes the
            // bytes.
            var content = Enumerable.Range(0, 4096 * 1024 + 10).Select(i => (byte)(i % 251)).ToArray();
            var sent = new List<byte>();

            // AddRange appends every chunk the client sends, in order.
            new SyncClient().Send(new MemoryStream(content), sent.AddRange);

            Assert.Equal(content, sent.ToArray());
        }

        [Fact]
        public void WcfFactory_UnreachableInfoServer_SwitchesToTheAlternativeOne()
        {
            _settings.Values["inf:ProxyUsage"] = (int)ProxyUsage.NoProxy;
            // Port 0 lets the system choose a free port; stopping the listener at once leaves that
            // port closed.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The primary server is unreachable, so the helper is expected to point at the
            // alternative host and port.
            using (var helper = _factory.CreateInfoServiceProxy("127.0.0.1", closedPort, "alt.local", 8081))
            {
                Assert.Equal(new Uri("http://alt.local:8081/InfoService.svc"), helper.Proxy.Endpoint.Address.Uri);
                // NoProxy keeps the default web proxy off on the alternative binding as well.
                Assert.False(((BasicHttpBinding)helper.Proxy.Endpoint.Binding).UseDefaultWebProxy);
            }
        }
    }
}
