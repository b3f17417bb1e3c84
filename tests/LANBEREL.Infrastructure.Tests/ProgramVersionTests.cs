/*
 * Runs the update activity against an in-process WCF update service on a free localhost port, and
 * checks the rename flag a backup manager sets on restore. The constructor puts the server
 * address, no-proxy mode and a data folder under a unique temp root into an in-memory settings
 * store that WcfFactory and the activity both read. Dispose closes the host and removes the root.
 * UpdateActivity builds AppUpdateActivity by reflection with mocked lock, logger and notify-icon
 * services. Run collects progress messages and errors so each test can assert that none occurred.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implementation;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Repository.Activities;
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

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The built program's version as the update check and sync send it, the update's download, and
    /// the restore of a copy made under another database name. The update activity is built with the
    /// set's arguments over the built main program (xunit's test domain has no entry assembly).
    /// </summary>
    public class ProgramVersionTests : IDisposable
    {
        /// <summary>
        /// Single instance mode lets the host serve this one object, so the fields set during calls
        /// can be read back by the test.
        /// </summary>
        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private sealed class UpdateServer : IUpdateService
        {
            /// <summary>
            /// Record the product name and RTM version sent by the last update check.
            /// </summary>
            public string AskedProduct;
            public Version AskedRtm;
            /// <summary>
            /// The default offer is the 3000-byte file below. The check test replaces it with a
            /// lower version that has no file.
            /// </summary>
            public UpdateInfo Update = new UpdateInfo { Version = new Version(99, 0, 0, 0), FileName = "update-setup.msp", Size = 3000 };
            /// <summary>
            /// The byte cast wraps around, so the content runs 0 to 255 and repeats; index 256
            /// holds 0.
            /// </summary>
            public readonly byte[] Content = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            public void Ping() { }
            public UpdateInfo GetUpdateInfoRTM(string productName, Version rtmVersion) { AskedProduct = productName; AskedRtm = rtmVersion; return Update; }
            public string GetCriticalVersion(string productName) { return "1.0.0.0"; }
            public UpdateContent GetUpdateContent(string productName, UpdateInfo updateInfo, long offset)
            {
                // Serves at most 1024 bytes from the offset. At offset 2048 it returns 952 bytes,
                // and RemainingBytesCount is 3000 - 2048 - 952 = 0, so a full download takes three
                // calls.
                var chunk = Content.Skip((int)offset).Take(1024).ToArray();
                return new UpdateContent { Content = chunk, RemainingBytesCount = Content.Length - offset - chunk.Length };
            }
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
            /// <summary>
            /// A name that was never saved gives the default. A stored value has to unbox to
            /// exactly T, so each setting must be read as the type it was saved with.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return Values.TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { Values[name] = value; }
        }

        private readonly string _root = Path.Combine(Path.GetTempPath(), "lanberel-version-" + Guid.NewGuid().ToString("N"));
        private readonly Settings _settings = new Settings();
        private readonly UpdateServer _server = new UpdateServer();
        private readonly ServiceHost _host;
        private readonly List<string> _progress = new List<string>();
        private readonly List<Exception> _errors = new List<Exception>();
        /// <summary>
        /// Loaded in a field initializer, so every test in the class needs the shell's release
        /// build, found two levels up from the test output folder.
        /// </summary>
        private readonly ProductInfo _program = new ProductInfo(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "LANBEREL.Infrastructure.Shell", "release", "LANBEREL.Infrastructure.Shell.exe")));

        public ProgramVersionTests()
        {
            // The port is picked first so that the saved settings and the opened host both use the
            // same one.
            var port = LocalUpdateServer.FreePort();
            _settings.SaveSetting("inf:UpdateServerHost", "localhost");
            _settings.SaveSetting("inf:UpdateServerPort", port);
            _settings.SaveSetting("inf:ProxyUsage", (int)ProxyUsage.NoProxy);
            _settings.SaveSetting("inf:DatabaseDirrectoryPath", Path.Combine(_root, "data"));
            _host = LocalUpdateServer.Open(_server, typeof(IUpdateService), port);
        }

        public void Dispose()
        {
            _host.Close();
            if (Directory.Exists(_root))
                Directory.Delete(_root, true);
        }

        private IAppUpdateActivity UpdateActivity(UpdateMode mode)
        {
            // Whatever id it is given, GraspLock for the Application lock succeeds and hands back
            // this mock lock through the out parameter.
            IUpdateLock held = Mock.Of<IUpdateLock>();
            var locks = new Mock<IUpdateLockRepository>();
            locks.Setup(l => l.GraspLock(It.IsAny<int>(), UpdateLockType.Application, out held)).Returns(true);
            // The type is found by name; passing true makes GetType throw if the name is not found
            // instead of returning null.
            var type = typeof(InfrastructureActivitiesSet).Assembly.GetType("LANBEREL.Infrastructure.LogicLayer.Activities.AppUpdateActivity", true);
            // Activator chooses the constructor from these arguments' types and order, so a change
            // to that constructor's parameters only shows up here at run time.
            return (IAppUpdateActivity)Activator.CreateInstance(type, mode, new WcfFactory(_settings), _settings, false, Mock.Of<INotifyIconBuilderFactory>(),
                Mock.Of<ILoggerFacade>(), locks.Object, new InfrastructureUoWService(new ObservedFactory()), _program);
        }

        private void Run(IAppUpdateActivity activity)
        {
            activity.Run(new CustomProgressReport(m => _progress.Add(m), e => _errors.Add(e)));
        }

        [Fact]
        public void UpdateCheck_ReachesTheServerWithTheBuiltProgramsVersion_WhichSyncSendsToo()
        {
            _server.Update = new UpdateInfo { Version = new Version(1, 0, 0, 0) };

            var check = UpdateActivity(UpdateMode.CheckOnly);
            Run(check);

            Assert.Empty(_errors);
            Assert.Equal("SPS.Client4", _server.AskedProduct);
            Assert.NotNull(_server.AskedRtm);
            // The RTM version sent is the one ProductInfo reads from the loaded shell assembly.
            Assert.Equal(_program.RTMVersion, _server.AskedRtm);
            Assert.False(check.NeedUpdate);
            // What sync sends as the client's version (WCFSynchronizationClientFactory), and the name shown with it.
            var resources = new VariableResources();
            // VariableResources reports the same version as a string, so it is parsed before
            // comparison.
            Assert.Equal(_server.AskedRtm, new Version(resources.ProductVersion));
            Assert.Equal(_program.Name, resources.ProductName);
        }

        [Fact]
        public void UpdateDownload_SavesTheServersFileInTheUpdatesFolder()
        {
            var update = UpdateActivity(UpdateMode.Update);
            // The installer is not started here: the download is halted once complete, as the update centre's cancel does.
            ((Activity)update).NeedDisplayPercent += (s, e) => { if (e.PercentComplete == 100) e.Activity.Halt(); };

            Run(update);

            Assert.Empty(_errors);
            // The data folder is <root>/data, and the download is expected in <root>/Updates,
            // beside the data folder.
            var file = Path.Combine(_root, "Updates", "update-setup.msp");
            Assert.Equal(_server.Content, File.ReadAllBytes(file));
            // At least one progress message must name the full path of the saved file.
            Assert.Contains(_progress, m => m.Contains(file));
        }

        [Fact]
        public void RestoreOfACopyMadeUnderAnotherDatabaseName_TakesThePendingSuffixAsTheRenameRequest()
        {
            // The database server named on this machine, where none answers.
            DAL.Implimentation.Properties.Settings.Default["SPS_Client3_DBConnectionString"] =
                "Data Source=localhost," + LocalUpdateServer.FreePort() + ";Initial Catalog=LANBEREL.DB;Integrated Security=True;Connect Timeout=2";
            var manager = new DalBackupManager();

            // The restore recorded as pending (CommonSettingsViewModel), handed on by the restore activity;
            // no database server is here, so the restore itself fails.
            Assert.ThrowsAny<Exception>(() => manager.RestoreFrom(Path.Combine(_root, "LANBEREL.DB.bak") + "?" + Text.NeedRenameDb));

            // The flag is still set after the failed restore, so it is taken from the suffix
            // before the database is contacted.
            Assert.True(manager.NeedRestoreWithRenameBD);
        }
    }
}
