/*
 * Runs the backup, restore and logs-to-support activities over a temporary folder. The database is
 * a plain file copied in and out, and settings and the backup lock live in memory. Each test gets
 * its own folder, named by a GUID and deleted in Dispose. Backup writes an archive under the
 * backups folder, and restore reads it back. The tests then check the database file and the data
 * files, or that errors were reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Bacup;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository.ProgressReport;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// Backup, restore and support-letter logs through the activity set the program uses.
    /// </summary>
    public class LogicLayerTests : IDisposable
    {
        private sealed class Settings : IApplicationSettingsService
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public T GetSetting<T>(string settingName) { return GetSetting(settingName, default(T)); }
            /// <summary>
            /// Unboxes straight to T, so each value must be stored with the exact type that is
            /// read.
            /// </summary>
            public T GetSetting<T>(string settingName, T defaultValue) { object v; return Values.TryGetValue(settingName, out v) ? (T)v : defaultValue; }
            public void SaveSetting<T>(string name, T value) { Values[name] = value; }
        }

        private sealed class Lock : IBackupLock { public string Key { get; set; } }

        private sealed class LockRepository : IBackupLockRepository
        {
            public IBackupLock Held;
            /// <summary>
            /// Grants only while no lock is held: the first call creates one and returns true, and
            /// later calls return false with a null lock. secoundsToExpire is ignored.
            /// </summary>
            public bool GraspLock(int secoundsToExpire, out IBackupLock backuplock)
            {
                backuplock = Held == null ? (Held = new Lock { Key = "backup" }) : null;
                return backuplock != null;
            }
            /// <summary>
            /// Releases only the lock this store handed out; any other lock leaves Held as it is.
            /// </summary>
            public void ReleaseLock(IBackupLock backuplock) { if (Held == backuplock) Held = null; }
        }

        /// <summary>The database server we lack: its backup is a file copy of a database file.</summary>
        private sealed class FileDatabase : IDalBackupManager
        {
            public string DbFile;
            public bool NeedRestoreWithRenameBD { get; set; }
            /// <summary>
            /// Checks only that the file exists; restoreWithrename is ignored.
            /// </summary>
            public bool CanRestore(string path, bool restoreWithrename = false) { return File.Exists(path); }
            /// <summary>
            /// Both directions overwrite: restore copies the given file over DbFile, and backup
            /// copies DbFile to the path.
            /// </summary>
            public void RestoreFrom(string parametr) { File.Copy(parametr, DbFile, true); }
            public void BackupTo(string path) { File.Copy(DbFile, path, true); }
        }

        /// <summary>
        /// A GUID-named folder per test instance, so tests never share files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "lanberel-logic-" + Guid.NewGuid().ToString("N"));
        private readonly Settings _settings = new Settings();
        private readonly FileDatabase _db = new FileDatabase();
        /// <summary>
        /// Tests cast BackupLockRepository back to LockRepository to read or set Held.
        /// </summary>
        private readonly SettingsOnlyFacade _facade = new SettingsOnlyFacade { BackupLockRepository = new LockRepository() };
        private readonly InfrastructureActivitiesSet _activities;
        private readonly List<string> _progress = new List<string>();
        private readonly List<Exception> _errors = new List<Exception>();
        private readonly IProgressReport _report;

        public LogicLayerTests()
        {
            Directory.CreateDirectory(_root);
            _db.DbFile = Path.Combine(_root, "db.mdf");
            File.WriteAllText(_db.DbFile, "database v1");
            _settings.SaveSetting("inf:BackupPath", Path.Combine(_root, "backups"));
            _settings.SaveSetting("inf:DatabaseDirrectoryPath", Path.Combine(_root, "data"));
            _settings.SaveSetting("inf:IsRewriteBackup", true);
            Directory.CreateDirectory(Path.Combine(_root, "data", "Documents"));
            File.WriteAllText(Path.Combine(_root, "data", "Documents", "report.xml"), "<report/>");
            // Gets the settings, the facade, a unit-of-work service over observed contexts and the
            // file database. The remaining services are null, so only activities that do not need
            // them can run here.
            _activities = new InfrastructureActivitiesSet(_settings, null, _facade, new InfrastructureUoWService(new ObservedFactory()), _db,
                null, null, null, null, null, null, null, null, null, null, null);
            // Collects progress messages and exceptions; the tests assert on _errors rather than
            // on thrown exceptions.
            _report = new LANBEREL.Repository.ProgressReport.CustomProgressReport(m => _progress.Add(m), e => _errors.Add(e));
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Single throws unless the backups folder holds exactly one file.
        /// </summary>
        private string BackupFile { get { return Directory.GetFiles(Path.Combine(_root, "backups")).Single(); } }

        [Fact]
        public void Backup_ThenRestore_BringsBackTheDatabaseAndTheDataFiles()
        {
            // After a backup, the lock must be released again.
            _activities.GetBackupActivity().Run(_report);
            Assert.Empty(_errors);
            Assert.Null(((LockRepository)_facade.BackupLockRepository).Held);

            // Changes the database and deletes a data file, so the restore has to bring back both.
            File.WriteAllText(_db.DbFile, "database v2");
            File.Delete(Path.Combine(_root, "data", "Documents", "report.xml"));

            _activities.GetRestoreBackupActivity(BackupFile, false).Run(_report);

            Assert.Empty(_errors);
            Assert.Equal("database v1", File.ReadAllText(_db.DbFile));
            Assert.Equal("<report/>", File.ReadAllText(Path.Combine(_root, "data", "Documents", "report.xml")));
        }

        [Fact]
        public void Backup_WhileAnotherHoldsTheLock_DoesNotWriteAnArchive()
        {
            ((LockRepository)_facade.BackupLockRepository).Held = new Lock { Key = "other" };

            // Another holder already has the lock, so no backups folder is expected to be created.
            _activities.GetBackupActivity().Run(_report);

            Assert.False(Directory.Exists(Path.Combine(_root, "backups")));
        }

        [Fact]
        public void Restore_KeepsALogsFolderInsideAClearedFolder()
        {
            // A log file under Documents/Logs is created before the backup.
            var log = Path.Combine(_root, "data", "Documents", "Logs", "app.log");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.WriteAllText(log, "log");
            _activities.GetBackupActivity().Run(_report);

            // Restore refills the Documents folder; the Logs folder inside it is expected to keep
            // its file.
            _activities.GetRestoreBackupActivity(BackupFile, false).Run(_report);

            Assert.Empty(_errors);
            Assert.Equal("log", File.ReadAllText(log));
            Assert.Equal("<report/>", File.ReadAllText(Path.Combine(_root, "data", "Documents", "report.xml")));
        }

        [Fact]
        public void Restore_OfADamagedArchive_IsRefusedAndLeavesTheDatabase()
        {
            _activities.GetBackupActivity().Run(_report);
            var bytes = File.ReadAllBytes(BackupFile);
            // Truncates the archive to half its length.
            File.WriteAllBytes(BackupFile, bytes.Take(bytes.Length / 2).ToArray());
            File.WriteAllText(_db.DbFile, "database v2");

            // Must report an error and leave the database at its second version.
            _activities.GetRestoreBackupActivity(BackupFile, false).Run(_report);

            Assert.NotEmpty(_errors);
            Assert.Equal("database v2", File.ReadAllText(_db.DbFile));
        }

        [Fact]
        public void Restore_OfAnArchiveWithoutDatabase_IsRefused()
        {
            var foreign = Path.Combine(_root, "foreign.zip");
            using (var zip = ZipFile.Create(foreign))
            {
                zip.BeginUpdate();
                // The archive's only entry, named backup.xml, holds the database file's text.
                zip.Add(new StaticDiskDataSource(_db.DbFile), "backup.xml");
                zip.CommitUpdate();
            }

            _activities.GetRestoreBackupActivity(foreign, false).Run(_report);

            Assert.NotEmpty(_errors);
            Assert.Equal("database v1", File.ReadAllText(_db.DbFile));
        }

        [Fact]
        public void LogsToSupport_PacksOnlyTheLogsOfThePeriod()
        {
            var logs = Path.Combine(_root, "logs");
            Directory.CreateDirectory(logs);
            // The period below is the first to the third; only the file dated the second falls
            // inside it.
            File.WriteAllText(Path.Combine(logs, "app.2020.01.02.log"), "in");
            File.WriteAllText(Path.Combine(logs, "app.2020.01.05.log"), "out");

            var activity = _activities.GetLogsToSupportActivity(new DateTime(2020, 1, 1), new DateTime(2020, 1, 3), logs);
            activity.Run(_report);

            Assert.Empty(_errors);
            using (var zip = new ZipFile(activity.LogsZipInfo.FullName))
                Assert.Equal(new[] { "app.2020.01.02.log" }, zip.Cast<ZipEntry>().Select(e => e.Name).ToArray());
        }

        [Fact]
        public void LogsToSupport_UpToToday_PacksTodaysUnnumberedLog()
        {
            var logs = Path.Combine(_root, "logs");
            Directory.CreateDirectory(logs);
            // Named with today's date in yyyy.MM.dd form.
            var name = "app." + DateTime.Today.ToString("yyyy.MM.dd") + ".log";
            File.WriteAllText(Path.Combine(logs, name), "in");

            // The period starts and ends today.
            var activity = _activities.GetLogsToSupportActivity(DateTime.Today, DateTime.Today, logs);
            activity.Run(_report);

            Assert.Empty(_errors);
            using (var zip = new ZipFile(activity.LogsZipInfo.FullName))
                Assert.Equal(new[] { name }, zip.Cast<ZipEntry>().Select(e => e.Name).ToArray());
        }

        [Fact]
        public void ErrorsHandler_AFailingFunction_EndsWithTheDefaultValue()
        {
            var handler = new ErrorsHandlerService(new EventAggregator(), Mock.Of<ILoggerFacade>(), null);
            // The wrapped function throws IOException when run; the handler should catch it and
            // return the default for string.
            var call = Task.Run(handler.CreateFunction<LogicLayerTests, string>(this, "Load", () => { throw new IOException("disk"); }));

            // Result rethrows if the task faulted; null is the default for string.
            Assert.True(call.Wait(TimeSpan.FromSeconds(10)));
            Assert.Null(call.Result);
        }
    }
}
