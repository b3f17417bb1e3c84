/*
 * These tests check that two update paths reach the alcohol register's certificates through one
 * update request handler: the update centre, and the update step run at start. The constructor
 * opens a localhost WCF host that serves the certificate service with two certificates. It builds
 * an activity set over a lock mock that always grants the lock. It then subscribes the handler on
 * the shared event aggregator, so requests published through UpdateRequestService reach those
 * activities. Both tests finish by comparing the thumbprint settings with the server's
 * certificates. Dispose closes the host and removes the installed certificates from the user's
 * store. xunit builds a fresh instance per test, so each test gets its own port, server and
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.LogicLayer.Settings;
using LANBEREL.Fsrar.Module.Activities;
using LANBEREL.Fsrar.Module.EventHandling;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Activities.Entities.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    /// <summary>
    /// The update centre and the start's update step reach the alcohol register's certificates
    /// through the module's update request handler, subscribed as the module subscribes it, against
    /// an update server answered on localhost.
    /// </summary>
    public class FsrarUpdateCentreTests : IDisposable
    {
        /// <summary>
        /// One dictionary serves both settings interfaces, so the handler, the activities and the
        /// WCF factory read and write the same values, and the assertions read back what the update
        /// saved.
        /// </summary>
        private sealed class Settings : Dictionary<string, object>, IFsrarSettingsRepository, IApplicationSettingsService
        {
            public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
            /// <summary>
            /// A missing name gives the default. A stored value is cast to T, so reading a value as
            /// another type throws InvalidCastException.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { this[name] = value; }
        }

        private readonly Settings _settings;
        /// <summary>
        /// Its Fsrar and Authority certificates are the ones the server hands out and the ones the
        /// thumbprint assertions compare against.
        /// </summary>
        private readonly FsrarCertificatesTests.UpdateServer _server;
        private readonly ServiceHost _host;
        /// <summary>
        /// Shared by the subscription made in the constructor and by the centre and bootstrapper
        /// handler, which publish their requests on it.
        /// </summary>
        private readonly EventAggregator _events = new EventAggregator();

        public FsrarUpdateCentreTests()
        {
            // The port is chosen once because the settings the client reads and the host it
            // connects to must agree on it.
            var port = LocalUpdateServer.FreePort();
            // Both thumbprints start empty, which lets the first test show that a check alone
            // installs nothing.
            _settings = new Settings
            {
                { "inf:UpdateServerHost", "localhost" }, { "inf:UpdateServerPort", port }, { "inf:ProxyUsage", (int)ProxyUsage.NoProxy },
                { "inf:AutoUpdateConnectionsSettings", true },
                { "fsrar:FsrarCertificateThumbprint", string.Empty }, { "fsrar:AuthorityCertificateThumbprint", string.Empty }
            };
            _server = new FsrarCertificatesTests.UpdateServer { Fsrar = FsrarTransportTests.Rsa("FSRAR"), Authority = FsrarTransportTests.Rsa("Authority") };
            _host = LocalUpdateServer.Open(_server, typeof(IFsrarCertificatesService), port);
            // Any GraspLock for FsrarConnectionParams, whatever its expiry, returns true and hands
            // out the same lock, so the activity always gets the lock.
            var held = Mock.Of<IUpdateLock>();
            var locks = new Mock<IUpdateLockRepository>();
            locks.Setup(l => l.GraspLock(It.IsAny<int>(), UpdateLockType.FsrarConnectionParams, out held)).Returns(true);
            // Only the settings, the WCF factory over those settings, the two unit-of-work mocks
            // and a facade whose UpdateLockRepository is the lock mock are real. Every other
            // argument is null.
            var activities = new FsrarActivitiesSet(null, new Mock<IFsrarDalFacade>().Object, new Mock<IFsrarUoWService>().Object, null, null, null, _settings,
                null, null, new WcfFactory(_settings), new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                Mock.Of<IInfrastructureDalFacade>(f => f.Repositories.UpdateLockRepository == locks.Object), null, null, null, null, null, null, null);
            // Without this subscription the update requests published on _events reach no
            // activities, and both tests fail.
            _events.GetEvent<UpdateActivityReqeustEvent>().Subscribe(new UpdateActivityReqeustEventHandler(_settings, activities));
        }

        public void Dispose()
        {
            _host.Close();
            // The certificates are removed by thumbprint from the current user's AddressBook
            // store, so a later run starts without them. Passing false to Find matches them
            // whether or not their chain validates.
            var store = new X509Store(StoreName.AddressBook, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            foreach (var cert in new[] { _server.Fsrar, _server.Authority })
                store.RemoveRange(store.Certificates.Find(X509FindType.FindByThumbprint, cert.Thumbprint, false));
            store.Close();
        }

        /// <summary>
        /// The update counts as done only when both saved thumbprints equal those of the
        /// certificates the server holds.
        /// </summary>
        private void AssertCertificatesUpdated()
        {
            Assert.Equal(_server.Fsrar.Thumbprint, _settings["fsrar:FsrarCertificateThumbprint"]);
            Assert.Equal(_server.Authority.Thumbprint, _settings["fsrar:AuthorityCertificateThumbprint"]);
        }

        [Fact]
        public void CheckAll_FindsTheCertificatesInTheConnectionGroup_WhoseUpdateInstallsThem()
        {
            // The program's update scheduler, with the progress of what it runs kept here: the
            // centre writes its protocol through Dispatcher.Invoke, which Mono's WindowsBase lacks.
            var real = new UpdateActivityScheduler(Mock.Of<ILoggerFacade>());
            // Each member the centre uses is forwarded to the real scheduler. Only Shedule's
            // progress argument is swapped for an empty mock, so the scheduler never writes to the
            // centre's report.
            var scheduler = new Mock<IUpdateActivityScheduler>();
            scheduler.Setup(s => s.GroupActivitiesBy(It.IsAny<Func<ISheduledItem<IUpdateActivity>, UpdateActivityGroupName>>()))
                .Callback<Func<ISheduledItem<IUpdateActivity>, UpdateActivityGroupName>>(real.GroupActivitiesBy);
            scheduler.Setup(s => s.Shedule(It.IsAny<IEnumerable<IUpdateActivity>>(), It.IsAny<IShedulProgressReport>()))
                .Callback<IEnumerable<IUpdateActivity>, IShedulProgressReport>((a, p) => real.Shedule(a, Mock.Of<IShedulProgressReport>()));
            scheduler.Setup(s => s.Start()).Callback(real.Start);
            scheduler.Setup(s => s.Clear()).Callback(real.Clear);
            // SetupAdd forwards each event subscription to the real scheduler, so the centre's
            // handlers fire when real work finishes.
            scheduler.SetupAdd(s => s.WorkDone += It.IsAny<EventHandler>()).Callback<EventHandler>(h => real.WorkDone += h);
            scheduler.SetupAdd(s => s.ActivityCompleted += It.IsAny<EventHandler<ActivityCompletedEventArgs<IUpdateActivity>>>())
                .Callback<EventHandler<ActivityCompletedEventArgs<IUpdateActivity>>>(h => real.ActivityCompleted += h);
            scheduler.SetupAdd(s => s.ActivityGroupCompleted += It.IsAny<EventHandler<ActivityGroupEventArgs>>())
                .Callback<EventHandler<ActivityGroupEventArgs>>(h => real.ActivityGroupCompleted += h);
            var centre = new UpdateCenterUpdatesViewModel(_settings, _events, new UpdateRequestService(_events), null, null, null,
                Mock.Of<IVariableResources>(), scheduler.Object, null);
            var group = centre.UpdateGroups[UpdateActivityGroupName.Connection];
            // Polls every 10 ms until neither the centre is busy nor the scheduler is active. It
            // gives up after 60 seconds without failing, which leaves the assertions that follow
            // to report a hang.
            Action waitDone = () =>
            {
                var deadline = DateTime.Now.AddSeconds(60);
                while ((centre.IsBusy || real.IsActive) && DateTime.Now < deadline) Thread.Sleep(10);
            };

            // CheckAll only checks: the group becomes ReadyToUpdate with a count of 2 for the
            // certificate request, and the thumbprint setting stays empty.
            centre.Commands["CheckAll"].Execute(null);
            waitDone();

            Assert.Equal(ActivityGroupProcessigState.ReadyToUpdate, group.State);
            Assert.Equal(2, group.Updates[UpdateRequestNames.UpdateCertificatesFsrar]);
            Assert.Equal(string.Empty, _settings["fsrar:FsrarCertificateThumbprint"]);

            // The command takes the group itself as its parameter. Only this step installs the
            // certificates and moves the group to Updated.
            group.ProcessCommand.Execute(group);
            waitDone();

            Assert.Equal(ActivityGroupProcessigState.Updated, group.State);
            AssertCertificatesUpdated();
        }

        [Fact]
        public void StartsUpdateStep_UpdatesTheCertificates()
        {
            var splash = new Mock<ISplashScreenManager>();
            // The splash mock runs each activity at once on the calling thread with a mock report,
            // so Handle returns only after the update step has finished.
            splash.Setup(s => s.WaitWhileProcessActivity(It.IsAny<IActivity>())).Callback<IActivity>(a => a.Run(new Mock<IProgressReport>().Object));

            // Handle publishes the start's update request through UpdateRequestService on _events,
            // where the subscribed handler runs the certificate update.
            new Infrastructure.Module.EventHandlers.BootstrapperModulesInitializedEventHandler(null, _events, _settings, Mock.Of<IVariableResources>(), new UpdateRequestService(_events),
                splash.Object, null).Handle(null);

            AssertCertificatesUpdated();
        }
    }
}
