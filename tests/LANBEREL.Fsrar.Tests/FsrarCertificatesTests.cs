/*
 * Runs the certificate update end to end against an update service hosted in-process on a free
 * localhost port, which serves two freshly generated certificates. One dictionary acts as both
 * settings interfaces, so it points the program's WCF factory at that port and also receives the
 * thumbprints the update writes. The update request handler is asked for the certificate update,
 * and the single activity it yields is run with a progress report that collects errors. Afterwards
 * the test expects no errors, a released lock, both thumbprints stored and each certificate
 * present once in the current user's AddressBook store.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.Module.Activities;
using LANBEREL.Fsrar.Module.EventHandling;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using Moq;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    /// <summary>
    /// The update of the alcohol register's encryption certificates, asked of the module's update
    /// request handler, over the program's WCF factory and update client, against an update server
    /// answered in-process on localhost.
    /// </summary>
    public class FsrarCertificatesTests
    {
        /// <summary>
        /// WCF hosts a given service object only in single instance mode, so the one UpdateServer
        /// carrying the test's certificates answers every call.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public sealed class UpdateServer : IFsrarCertificatesService
        {
            public X509Certificate2 Fsrar, Authority;
            /// <summary>
            /// This is served in lower case, while the assertions compare the stored setting with
            /// the certificate's own Thumbprint, which .NET gives as upper-case hex; storing the
            /// served string unchanged would fail them.
            /// </summary>
            public string GetFsrarCertThumbprint() { return Fsrar.Thumbprint.ToLowerInvariant(); }
            public string GetExecutiveAuthorityCertThumbprint() { return Authority.Thumbprint.ToLowerInvariant(); }
            public byte[] GetFsrarCert() { return Fsrar.RawData; }
            public byte[] GetExecutiveAuthorityCert() { return Authority.RawData; }
        }

        private sealed class Settings : Dictionary<string, object>, IFsrarSettingsRepository, IApplicationSettingsService
        {
            public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
            /// <summary>
            /// A missing key gives defaultValue. A present one is unboxed, which needs the stored
            /// object to be exactly T, so an int stored under a key that is read as long throws
            /// InvalidCastException.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { this[name] = value; }
        }

        private sealed class Locks : IUpdateLockRepository
        {
            public IUpdateLock Held;
            public bool GraspLock(int secoundsToExpire, UpdateLockType type, out IUpdateLock updatelock)
            {
                updatelock = Held = Mock.Of<IUpdateLock>();
                return true;
            }
            /// <summary>
            /// Only releasing the very object granted last clears Held, so the final Assert.Null
            /// shows the grant was given back.
            /// </summary>
            public void ReleaseLock(IUpdateLock updatelock) { if (Held == updatelock) Held = null; }
        }

        [Fact]
        public void CertificatesUpdate_InstallsBothReceiversCertificatesAndStoresTheirThumbprints()
        {
            var port = LocalUpdateServer.FreePort();
            // Both thumbprints start empty, so the assertions at the end can pass only if the
            // update writes them.
            var settings = new Settings
            {
                { "inf:UpdateServerHost", "localhost" }, { "inf:UpdateServerPort", port }, { "inf:ProxyUsage", (int)ProxyUsage.NoProxy },
                { "fsrar:FsrarCertificateThumbprint", string.Empty }, { "fsrar:AuthorityCertificateThumbprint", string.Empty }
            };
            var server = new UpdateServer { Fsrar = FsrarTransportTests.Rsa("FSRAR"), Authority = FsrarTransportTests.Rsa("Authority") };
            var host = LocalUpdateServer.Open(server, typeof(IFsrarCertificatesService), port);
            var errors = new List<Exception>();
            var locks = new Locks();
            try
            {
                var infrastructure = Mock.Of<IInfrastructureDalFacade>(f => f.Repositories.UpdateLockRepository == locks);
                var activities = new FsrarActivitiesSet(null, new Mock<IFsrarDalFacade>().Object, new Mock<IFsrarUoWService>().Object, null, null, null, settings,
                    null, null, new WcfFactory(settings), new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object, infrastructure,
                    null, null, null, null, null, null, null);
                var request = new UpdateActivityReqeustEventArgs(UpdateRequestNames.UpdateCertificatesFsrar, UpdateMode.Update);
                new UpdateActivityReqeustEventHandler(settings, activities).Handle(request);

                Assert.Single(request.UpdateActivities).Run(new CustomProgressReport(m => { }, errors.Add));

                Assert.Empty(errors);
                Assert.Null(locks.Held);
                Assert.Equal(server.Fsrar.Thumbprint, settings["fsrar:FsrarCertificateThumbprint"]);
                Assert.Equal(server.Authority.Thumbprint, settings["fsrar:AuthorityCertificateThumbprint"]);
                // validOnly is false because self-signed certificates do not chain to a trusted
                // root and would otherwise not be found.
                foreach (var cert in new[] { server.Fsrar, server.Authority })
                    Store(s => Assert.Single(s.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false)));
            }
            finally
            {
                host.Close();
                // This runs after failed assertions too, so no certificate stays in the user's
                // store; when nothing is found, RemoveRange removes nothing.
                foreach (var cert in new[] { server.Fsrar, server.Authority })
                    Store(s => s.RemoveRange(s.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false)));
            }
        }

        private static void Store(Action<X509Store> action)
        {
            // The current user's AddressBook store is where the assertions look for both
            // certificates; it is opened read-write so the cleanup can remove them.
            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            try { action(store); }
            finally { store.Close(); }
        }
    }
}
