/*
 * These tests run the application update check in CheckOnly mode against an in-process WCF update
 * server on a free localhost port. The activity is looked up by name and built with Activator. It
 * gets a real WCF factory and settings, a lock repository that remembers the held lock, a notify
 * builder mock, and the product info of this assembly. Each test opens its own host, runs the
 * check and closes the host in finally. The unreachable case opens none. Errors are collected
 * through the progress report, and a null Held lock shows that the lock was released.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Logging;
using Moq;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using TORDALOR.Utility.Misc;
using Xunit;
using Text = LANBEREL.Resources.Infrastructure.Text;

// The release (RTM) version the update check sends: the product version of this test assembly.
[assembly: AssemblyInformationalVersion("1.0.0")]

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The application update check, over the program's WCF factory and client, against an update
    /// server answered in-process on localhost. The activity set takes the product from the entry
    /// assembly, which xunit's test domain has not, so the activity is built with the set's
    /// arguments over the product of this assembly.
    /// </summary>
    public class AppUpdateTests
    {
        /// <summary>
        /// Single instance mode is required when ServiceHost is given an instance. It also keeps
        /// Calls and AskedRtm on the object the test reads afterwards.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        public sealed class UpdateServer : IUpdateService
        {
            /// <summary>
            /// Records, in order, the product name of each update-info and critical-version call,
            /// plus any Ping.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public Version AskedRtm;
            public string CriticalVersion;
            public Version Version = new Version(99, 0, 0, 0);
            public void Ping() { Calls.Add("Ping"); }
            public UpdateInfo GetUpdateInfoRTM(string productName, Version rtmVersion) { Calls.Add(productName); AskedRtm = rtmVersion; return new UpdateInfo { Version = Version }; }
            /// <summary>
            /// A null CriticalVersion makes the call fail with a FaultException, which reaches the
            /// client as a fault.
            /// </summary>
            public string GetCriticalVersion(string productName) { Calls.Add(productName); if (CriticalVersion == null) throw new FaultException("no critical version"); return CriticalVersion; }
            /// <summary>
            /// If the check called any of these members, the NotSupportedException would surface at
            /// the client as a fault.
            /// </summary>
            public UpdateContent GetUpdateContent(string productName, UpdateInfo updateInfo, long offset) { throw new NotSupportedException(); }
            public CertificateList GetCertificates(CertificateList requested) { throw new NotSupportedException(); }
            public NewsItem[] WhatNewByDate(string productName, DateTime date) { throw new NotSupportedException(); }
            public SonoDictionaryElement[] GetTaxAllDepartmentCodes() { throw new NotSupportedException(); }
            public string GetDictionaryHash(string dictionaryName) { throw new NotSupportedException(); }
            public byte[] GetDictionaryContent(string dictionaryName) { throw new NotSupportedException(); }
        }

        private sealed class Settings : IApplicationSettingsService
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return Values.TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { Values[name] = value; }
        }

        private sealed class Lock : IUpdateLock { public string Key { get; set; } public UpdateLockType Type { get; set; } }

        private sealed class LockRepository : IUpdateLockRepository
        {
            public IUpdateLock Held;
            public bool GraspLock(int secoundsToExpire, UpdateLockType type, out IUpdateLock updatelock)
            {
                // The first grasp creates and keeps a lock. A grasp while one is held yields null
                // and false.
                updatelock = Held == null ? (Held = new Lock { Key = "update", Type = type }) : null;
                return updatelock != null;
            }
            /// <summary>
            /// Only the held instance is released, so a null Held after a run means the activity
            /// gave back the lock it got.
            /// </summary>
            public void ReleaseLock(IUpdateLock updatelock) { if (Held == updatelock) Held = null; }
        }

        private readonly Settings _settings = new Settings();
        private readonly LockRepository _locks = new LockRepository();
        /// <summary>
        /// Status and Message return the builder itself, so chained calls end at Notify, which the
        /// tests count.
        /// </summary>
        private readonly Mock<INotifyMessageBuilder> _notify = new Mock<INotifyMessageBuilder>();
        private readonly IAppUpdateActivity _check;
        private readonly List<Exception> _errors = new List<Exception>();
        private readonly IProgressReport _report;
        private readonly int _port;

        public AppUpdateTests()
        {
            _port = LocalUpdateServer.FreePort();
            _settings.SaveSetting("inf:UpdateServerHost", "localhost");
            _settings.SaveSetting("inf:UpdateServerPort", _port);
            _settings.SaveSetting("inf:ProxyUsage", (int)ProxyUsage.NoProxy);

            _notify.Setup(n => n.Status(It.IsAny<NotifyIconStatus>())).Returns(_notify.Object);
            _notify.Setup(n => n.Message(It.IsAny<string>())).Returns(_notify.Object);
            var notifier = new Mock<INotifyIconBuilderFactory>();
            notifier.Setup(f => f.CreateNotifyBuilder()).Returns(_notify.Object);

            // Passing true makes GetType throw if the type is missing. The Activator arguments are
            // positional and must follow the constructor's order.
            var type = typeof(InfrastructureActivitiesSet).Assembly.GetType("LANBEREL.Infrastructure.LogicLayer.Activities.AppUpdateActivity", true);
            // The product info of this assembly makes the check send its informational version:
            // "1.0.0" arrives at the server as Version(1, 0, 0).
            _check = (IAppUpdateActivity)Activator.CreateInstance(type, UpdateMode.CheckOnly, new WcfFactory(_settings), _settings, false, notifier.Object,
                Mock.Of<ILoggerFacade>(), _locks, new InfrastructureUoWService(new ObservedFactory()), new ProductInfo(typeof(AppUpdateTests).Assembly));
            // Progress messages are dropped. Errors the activity reports instead of throwing are
            // kept in _errors.
            _report = new CustomProgressReport(m => { }, e => _errors.Add(e));
        }

        private ServiceHost Host(UpdateServer server)
        {
            return LocalUpdateServer.Open(server, typeof(IUpdateService), _port);
        }

        [Fact]
        public void CheckWhereTheServerHasANewerVersion_SavesTheCriticalVersionAndNotifies()
        {
            var server = new UpdateServer { CriticalVersion = "1.2.3.4" };
            var host = Host(server);
            try
            {
                _check.Run(_report);

                Assert.Empty(_errors);
                Assert.True(_check.NeedUpdate);
                Assert.Equal(1, _check.UpdatesCount);
                Assert.Equal("1.2.3.4", _settings.Values["inf:CriticalVersion"]);
                _notify.Verify(n => n.Notify(), Times.Once());
                Assert.Null(_locks.Held);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CheckWhereTheServerHasNoNewerVersion_NeedsNoUpdate()
        {
            // The server reports this assembly's own version, so nothing is newer: no update is
            // counted and no notification is sent.
            var server = new UpdateServer { CriticalVersion = "1.2.3.4", Version = typeof(AppUpdateTests).Assembly.GetName().Version };
            var host = Host(server);
            try
            {
                _check.Run(_report);

                Assert.Empty(_errors);
                Assert.False(_check.NeedUpdate);
                Assert.Equal(0, _check.UpdatesCount);
                _notify.Verify(n => n.Notify(), Times.Never());
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CheckWhereTheServerHasNoCriticalVersion_ReportsItAndReleasesTheLock()
        {
            var server = new UpdateServer();
            var host = Host(server);
            try
            {
                _check.Run(_report);

                // The update-info call is recorded first, then the critical-version call under the
                // product name with its suffix. No Ping is recorded.
                Assert.Equal(new[] { "SPS.Client4", "SPS.Client4.CriticalVersion" }, server.Calls);
                Assert.Equal(new Version(1, 0, 0), server.AskedRtm);
                Assert.Equal(new Version(99, 0, 0, 0), _check.UpdateInfo.Version);
                // The critical-version fault does not end the run. It is reported once, with the
                // resource text, and the update info already fetched is kept.
                Assert.Equal(Text.ErrorGetCriticalVersionFromServer, Assert.Single(_errors).Message);
                Assert.False(_settings.Values.ContainsKey("inf:CriticalVersion"));
                _notify.Verify(n => n.Notify(), Times.Never());
                Assert.Null(_locks.Held);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void CheckWithTheServerUnreachable_FailsAndReleasesTheLock()
        {
            // No host listens on the port, so the call fails with a CommunicationException, which
            // the run lets through. The lock is still released and nothing is notified.
            Assert.ThrowsAny<CommunicationException>(() => _check.Run(_report));

            Assert.Null(_locks.Held);
            _notify.Verify(n => n.Notify(), Times.Never());
        }
    }
}
